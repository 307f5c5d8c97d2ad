// Stand-in for the Unity engine (own code, not Unity's): Input fed by the host.
//   Input.SetMouseButton(int button, bool down), Input.SetMousePosition(Vector3), Input.SetKey(KeyCode, bool down):
//   stand-in only. A change shows in GetKeyDown/GetKeyUp (GetMouseButtonDown/Up) during the next frame (EngineLoop.Step).
//   Mouse button n is also KeyCode.Mouse0 + n. There are no touches (touchCount is 0).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27, Home = 278, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325 }
	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input
	{
		class KeyState { public bool down; public int changedFrame = -1; }
		static Dictionary<KeyCode, KeyState> keys = new Dictionary<KeyCode, KeyState>();

		public static Vector3 mousePosition { get; private set; }
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }

		public static void SetMousePosition(Vector3 position) { mousePosition = position; }
		public static void SetMouseButton(int button, bool down) { SetKey(KeyCode.Mouse0 + button, down); }
		public static void SetKey(KeyCode key, bool down)
		{
			if (!keys.TryGetValue(key, out KeyState s)) keys[key] = s = new KeyState();
			if (s.down == down) return;
			s.down = down;
			s.changedFrame = EngineLoop.frameCount + 1;
		}
		internal static void Reset() { keys.Clear(); mousePosition = Vector3.zero; }

		public static bool GetKeyDown(KeyCode key) { return keys.TryGetValue(key, out KeyState s) && s.down && s.changedFrame == EngineLoop.frameCount; }
		public static bool GetKeyUp(KeyCode key) { return keys.TryGetValue(key, out KeyState s) && !s.down && s.changedFrame == EngineLoop.frameCount; }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
	}
}
