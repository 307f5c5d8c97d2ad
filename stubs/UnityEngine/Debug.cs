// Stand-in for the Unity engine (own code, not Unity's): Debug logging to stdout (Log) and stderr (warnings, errors).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(message ?? "Null"); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + (message ?? "Null")); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + (message ?? "Null")); }
	}
}
