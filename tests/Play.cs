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

		// a touch on the object of that name (the button on the panel that shows)
		public static void Click(string name) { Assert.True(NGUIHost.Click(Host.Kit.Find(name)), "click " + name); }

		// frames until done() holds, at most maxSeconds of game time; whether it held
		public static bool RunUntil(System.Func<bool> done, float maxSeconds)
		{
			for (float t = 0; t < maxSeconds; t += Time.deltaTime)
			{
				if (done()) return true;
				EngineLoop.Step();
			}
			return done();
		}

		// the battle of a new (or the given) save: after the splash the stage is set as GuanKaInfo keeps it (if not 1) and its move and
		// big-skill tutorials (and the main button's, if mainButton) are marked done; Start is pressed (a returning player's
		// splash starts the battle itself); with untilTeam the battle must be playing with the three heroes within 10 s; then
		// the game runs `seconds` more
		public static string Battle(string data = null, int stage = 1, bool mainButton = true, bool untilTeam = false, float seconds = 3)
		{
			data = Boot(data, start: false);
			Run(4);
			if (stage != 1) GuanKaInfo.Static.setCurrentPlayerStage(stage);
			DalmebexGameSaveManager.Static.setTeachingPlayerMoveFinish();
			DalmebexGameSaveManager.Static.setTeachingPlayerBigSkillFinish();
			if (mainButton) DalmebexGameSaveManager.Static.setTeachingMainButtonFinish();
			NGUIHost.Click(GameObject.Find("Btn_start"));
			if (untilTeam) Assert.True(RunUntil(() => GameStateManager.Static.getIsGamePlaying() && playerManagerScript.Static.transform.childCount == 3, 10));
			Run(seconds);
			return data;
		}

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
