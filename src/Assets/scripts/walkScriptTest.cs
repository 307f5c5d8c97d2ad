/*
 * Declares an empty StateMachineBehaviour subclass that overrides no callbacks.
 */
using UnityEngine;

public class walkScriptTest : StateMachineBehaviour
{
}
