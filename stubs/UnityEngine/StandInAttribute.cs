// Stand-in for the Unity engine (not Unity's code): marks the stand-in's own component types (engine, NGUI, UI, Spine),
// so that Placeholders may fill a scene field of such a type with a blank object; the game's own scripts are never marked.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class StandInAttribute : Attribute
	{
	}
}
