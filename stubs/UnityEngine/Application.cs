// Stand-in for the Unity engine (own code, not Unity's): Application, SystemInfo, Screen, and the few other statics the
// game touches. Stand-in only: persistentDataPath has a setter (the host and tests point it at a folder).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		static string persistent = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "Game");
		static string data = Path.Combine(AppContext.BaseDirectory, "Data");

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(persistent); return persistent; }
			set { persistent = value; }
		}
		public static string dataPath { get { return data; } }

		/// <summary>Stand-in only: the scene the game last asked to load (the host builds scenes), or null.</summary>
		public static string requestedLevel { get; set; }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			requestedLevel = name;
			Debug.Log("Application.LoadLevelAsync(\"" + name + "\")");
			return new AsyncOperation();
		}
		/// <summary>Stand-in only: true once the game called Application.Quit.</summary>
		public static bool quitRequested { get; set; }
		public static void Quit() { quitRequested = true; Debug.Log("Application.Quit()"); }
	}

	public class AsyncOperation : YieldInstruction
	{
	}

	public static class SystemInfo
	{
		static string id;
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (id == null)
				{
					byte[] h = SHA1.HashData(Encoding.UTF8.GetBytes("unity-standin:" + Environment.MachineName));
					id = Convert.ToHexString(h).ToLowerInvariant();
				}
				return id;
			}
		}
	}

	// a fixed 1280 x 720 screen (Input.mousePosition and Camera.ScreenPointToRay are in its pixels)
	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static bool Button(Rect position, string text) { return false; }
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend) { }
	}

	public sealed class WWW
	{
	}
}
