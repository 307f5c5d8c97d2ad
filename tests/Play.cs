// Test helper: a fresh game scene from the host, with its own save folder, run for game seconds.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public static class Play
	{
		// a new scene on a new (or the given) save folder; the splash's Start button is pressed for a new player
		public static string Boot(string data = null, bool start = true)
		{
			data = data ?? Path.Combine(Path.GetTempPath(), "game-test-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(data);
			EngineLoop.Reset();
			Application.persistentDataPath = data;
			Random.InitState(1);
			Host.Scene.BuildGame();
			if (start)
			{
				EngineLoop.Run(4);
				GameObject b = GameObject.Find("Btn_start");
				if (b != null && b.activeInHierarchy) NGUIHost.Click(b);
			}
			return data;
		}

		public static void Run(float seconds) { EngineLoop.Run(seconds); }
	}
}
