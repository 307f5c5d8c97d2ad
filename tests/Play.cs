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
			data = data ?? Path.Combine(Root, System.Guid.NewGuid().ToString("N"));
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

		// the save folders of this run, removed when it ends
		public static readonly string Root = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Environment.ProcessId);
		static Play() { System.AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { Directory.Delete(Root, true); } catch (IOException) { } }; }

		// the game's own ad setting (ADmanager.IS_OPEN_AD), switched before a start as the host's --ads does; the ad manager's
		// static cool-down maps (filled at a start with ads on, or by a video watched) are emptied as a new process has them
		public static void Ads(bool on)
		{
			ADmanager.IS_OPEN_AD = on;
			foreach (string f in new[] { "AD_CDtime_Map", "AD_BeginTime_Map", "AD_Ready_Map", "AD_Time_Map" })
				((System.Collections.IDictionary)typeof(ADmanager).GetField(f, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null)).Clear();
		}
	}
}
