using UnityEngine;
using Xunit;

namespace Tests
{
	// The PK battle (the host's `pk` scene) and the stand-alone scripts (the host's `add SCRIPT`)
	public class PkTests
	{
		static void Host(params string[] command) { global::Host.Program.Do(command); }

		[Fact]
		public void PkTeamsWalkInThenStrafeFireDodgeAndAreHit()
		{
			Play.Boot(start: false);
			Host("pk");
			EngineLoop.exceptions.Clear();
			GameObject down = GameObject.Find("PkTeamDown"), up = GameObject.Find("PkTeamUp"), map = GameObject.Find("PkMapManager");
			Play.Run(4.9f);
			// the walk-in: the down team scrolls the road by getMapStopDistace (9.6) and the battle begins
			Assert.Equal(-9.6f, map.transform.position.z, 1);
			Assert.True(GameStateManager.Static.getIsGamePlaying());
			Assert.Equal(3, down.transform.childCount);
			Assert.Equal(3, up.transform.childCount);

			var startX = new float[6];
			for (int i = 0; i < 6; i++) startX[i] = Hero(down, up, i).position.x;
			bool downFired = false, upFired = false, hit = false, dodged = false;
			int jump = Animator.StringToHash("jumpDown");
			for (int f = 0; f < 300; f++)
			{
				EngineLoop.Step();
				foreach (Transform b in Children(pkPlayerBulletCreator.Static.transform))
					if (b.gameObject.activeSelf) { downFired |= b.tag == "pkBulletTeamDown"; upFired |= b.tag == "pkBulletTeamUp"; }
				foreach (Transform e in Children(pkEffectCreator.Static.transform)) hit |= e.gameObject.activeSelf;
				for (int i = 0; i < 6; i++) dodged |= Hero(down, up, i).GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).shortNameHash == jump;
			}
			int moved = 0;
			for (int i = 0; i < 6; i++)
			{
				Transform h = Hero(down, up, i);
				if (Mathf.Abs(h.position.x - startX[i]) > 0.1f) moved++;
				Assert.InRange(h.position.x, PkCalculateTools.Static.getPkScopeMinX(), PkCalculateTools.Static.getPkScopeMaxX());
			}
			Assert.True(moved >= 4, moved + " heroes strafed");
			Assert.True(downFired && upFired, "both teams fire");
			Assert.True(hit, "bullets hit (sparks)");
			Assert.True(dodged, "a hero dodged");
			Assert.Empty(EngineLoop.exceptions);
		}

		// each bullet path with the host's inspector values: where it is after t seconds (NaN: it removed itself)
		[Theory]
		[InlineData("DalmebexBulletPathA", 3f, float.NaN, 0, 0)]          // +z at 4/s from z 20, gone past z 30
		[InlineData("DalmebexBulletPathB", 2.5f, 0, 0.5f, 8)]             // arcs onto its target and stops
		[InlineData("DalmebexBulletPathC", 1f, 0, 0.5f, 6)]               // -z at 4/s from z 10
		[InlineData("DalmebexBulletPathBeeline", 2f, float.NaN, 0, 0)]    // -z at 6/s, gone past z -10
		[InlineData("DalmebexParabolaBulletPath", 1f, 0, -0.9f, 3)]       // y = 4t - 4.9t², z = 3t
		[InlineData("DalmebexThornBulletPath", 0.5f, 0, 0.5f, 5)]         // the spike out and standing
		[InlineData("enemyBulletThorn001Logic", 1.2f, float.NaN, 0, 0)]   // gone after 1 s
		public void BulletPathsMoveAsTheirCodeSays(string script, float seconds, float x, float y, float z)
		{
			Play.Boot();
			Play.Run(6);
			Host("add", script);
			GameObject g = GameObject.Find(script);
			Play.Run(seconds);
			if (float.IsNaN(x)) { Assert.True(g == null, script + " removed itself"); return; }
			Assert.Equal(x, g.transform.position.x, 1);
			Assert.Equal(y, g.transform.position.y, 1);
			Assert.Equal(z, g.transform.position.z, 1);
		}

		[Fact]
		public void BouncingAndCyclePathsTurnBackAtTheirLimits()
		{
			Play.Boot();
			Play.Run(6);
			Host("add", "DalmebexBouncingBulletPath");
			Host("add", "DalmebexParabolaCyclePath");
			int errors = EngineLoop.exceptions.Count;
			Host("add", "bulletAim");          // an aim mark and a bullet's particles: they find their parts and run
			Host("add", "bulletParEffect");
			Transform bounce = GameObject.Find("DalmebexBouncingBulletPath").transform, cycle = GameObject.Find("DalmebexParabolaCyclePath").transform;
			float minX = 0, maxX = 0, minY = 0;
			for (int f = 0; f < 180; f++)
			{
				EngineLoop.Step();
				minX = System.Math.Min(minX, bounce.position.x); maxX = System.Math.Max(maxX, bounce.position.x);
				minY = System.Math.Min(minY, cycle.position.y);
			}
			Assert.InRange(minX, -1.7f, -1.4f);     // back and forth between scopeMin -1.5 and scopeMax 1.5 (one frame over)
			Assert.InRange(maxX, 1.4f, 1.7f);
			Assert.InRange(minY, -0.2f, 0f);        // bounces off the ground instead of falling through
			Assert.Equal(9f, cycle.position.z, 1);  // 3 s at speedZ 3
			Assert.True(GameObject.Find("bulletParEffect").GetComponentInChildren<ParticleSystem>().isPlaying);
			Assert.Equal(errors, EngineLoop.exceptions.Count);
		}

		[Fact]
		public void SpawnersLaySpikesAndABlastWhereTheirCodeSays()
		{
			Play.Boot();
			Play.Run(6);
			Host("add", "EnemyBulletThornCreaterLogic");
			Host("add", "enemyBulletParabolaLogic001");
			GameObject creator = GameObject.Find("EnemyBulletThornCreaterLogic"), lob = GameObject.Find("enemyBulletParabolaLogic001");
			Transform spikes = GameObject.Find("gameEnemyBullet").transform;
			Play.Run(0.7f);
			// four spikes 1.5 apart from z 6 towards -z, one each 0.2 s; then the creator removes itself
			Assert.True(creator == null);
			Assert.Equal(4, spikes.childCount);
			for (int i = 0; i < 4; i++) Assert.Equal(6 - 1.5f * i, spikes.GetChild(i).position.z, 2);
			// the lob lands (y <= 0) and leaves a blast there
			Play.Run(0.5f);
			bool blast = false;
			foreach (Transform e in Children(GameEffectCreator.Static.transform))
				blast |= e.name.StartsWith("effectBigBang") && e.gameObject.activeSelf && Mathf.Abs(e.position.z - 5.4f) < 0.2f;
			Assert.True(blast);
			Play.Run(1.5f);
			Assert.Equal(0, spikes.childCount);     // each spike goes after 1 s
			Assert.True(lob == null);                // and the lob below y -10
		}

		[Fact]
		public void OldPanelsStartTheBattleLoadTheirSceneAndLevelUp()
		{
			Play.Boot(start: false);
			Play.Run(4);
			Application.requestedLevel = null;
			foreach (string s in new[] { "GameUiPanelManager", "mainMenuSetting", "renwushengji" }) Host("add", s);
			Play.Run(0.5f);
			GameObject.Find("mainMenuSetting").SendMessage("zhandouButtonClick");
			Assert.Equal("zhuzhuXiaDemo", Application.requestedLevel);
			int level = userDateManger.Static.getHeroLevelByID(1);
			GameObject.Find("renwushengji").SendMessage("btQianghuaClick");
			Assert.Equal(level + 1, userDateManger.Static.getHeroLevelByID(1));
			// the old start panel: A shown, B and C hidden; A's start button hides it and starts the battle
			Transform panels = GameObject.Find("GameUiPanelManager").transform;
			Assert.Equal(new[] { true, false, false }, new[] { panels.GetChild(0).gameObject.activeSelf, panels.GetChild(1).gameObject.activeSelf, panels.GetChild(2).gameObject.activeSelf });
			NGUIHost.Click(panels.GetChild(0).GetChild(1).gameObject);
			Play.Run(6);
			Assert.False(panels.GetChild(0).gameObject.activeSelf);
			Assert.True(GameStateManager.Static.getIsGamePlaying());
		}

		static Transform Hero(GameObject down, GameObject up, int i) { return (i < 3 ? down : up).transform.GetChild(i % 3); }
		static System.Collections.Generic.IEnumerable<Transform> Children(Transform t) { for (int i = 0; i < t.childCount; i++) yield return t.GetChild(i); }
	}
}
