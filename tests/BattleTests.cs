// The battle: heroes shoot, the map scrolls and paces, waves spawn, every enemy kind attacks, is
// hit and dies, the enemy bullet patterns hit or are dodged, big skill, drag steering, team exp,
// pickups and drops, damage numbers and effects: each run in the host's scene through the game's own classes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class BattleTests
	{
		[Fact]
		public void FirstBattleLoadsAndPlays()
		{
			Play.Boot();
			Play.Run(6);
			Assert.True(GameStateManager.Static.getIsGamePlaying());
			Assert.Equal(1, GuanKaInfo.Static.getCurrentPlayerStage());
			Assert.Equal("1", guanKaNumber.Static.GetComponentInChildren<UILabel>().text);   // the HUD's stage number
			Assert.Equal(3, playerManagerScript.Static.transform.childCount);
		}

		// ---- helpers ------------------------------------------------------------------------------------------------------

		const BindingFlags F = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		static float Num(object o, string name) { return Convert.ToSingle(Host.Kit.Get(o, name)); }

		// the first battle of a new save with the move and big-skill tutorials marked done (the map then paces by enemy distance)
		static void Battle() { Play.Battle(mainButton: false, untilTeam: true, seconds: 1); }

		// the stage's waves held on an endless empty place (STATE_EMPTY_CREATE) and the field cleared: a test spawns its own
		static void HoldWaves(bool clear = true)
		{
			GameEnemyCreate ec = GameEnemyCreate.Static;
			ec.currentState = 2;
			ec.enemyLengthCount = 0;
			ec.enemyLength = 1e6f;
			if (clear) for (int i = ec.transform.childCount - 1; i >= 0; i--) ec.transform.GetChild(i).SendMessage("toForceDead");
			if (clear) Play.Run(1);
		}

		// a normal enemy of that id through the creator's own spawn (z = camera + 24, its hp bar made and set)
		static GameObject SpawnA(string id, int level = 1)
		{
			GameEnemyCreate ec = GameEnemyCreate.Static;
			GameEnemyIniManager.Static.toLoadEnemyIni("e" + id);
			ec.enemyMouldList = new List<GameObject> { EnemyMouldManager.Static.getEnemyMould("e" + id) };
			ec.enemyLvList = new List<int> { level };
			ec.enemyScaleList = new List<float> { 1f };
			ec.normalCreateCount = 1;
			typeof(GameEnemyCreate).GetMethod("toCreateRandomEnemy", F).Invoke(ec, new object[] { 0f });
			return ec.transform.GetChild(ec.transform.childCount - 1).gameObject;
		}

		// a small boss through the creator's small-boss place (12 map units later it comes in at z 9.5 with the bossHp bar)
		static GameObject SpawnB(string id)
		{
			GameEnemyCreate ec = GameEnemyCreate.Static;
			Host.Kit.Set(ec, "smallBossMouldIndex", ec.addSmallBoss("s" + id));
			Host.Kit.Set(ec, "smallBossMouldLevel", 1);
			Host.Kit.Set(ec, "currentSmallBossState", 1);
			Host.Kit.Set(ec, "smallBossLengthCount", 12f);
			ec.currentState = 3;
			GameObject boss = null;
			Assert.True(Play.RunUntil(() => (boss = Child(ec.transform, "s" + id)) != null, 5));
			HoldWaves(false);
			return boss;
		}

		// the stage's big boss swapped for this id's, then the game's own way in: ready, warning, creation, camera, timer
		static GameObject SpawnC(string id)
		{
			Host.Kit.Set(GamePassManager.Static, "bigBossMould", EnemyMouldManager.Static.getEnemyBossMould("b" + id));
			Host.Kit.Set(GamePassManager.Static, "bossLevel", 1);
			GameEnemyCreate.Static.toStateReadyBigBoss();
			GameObject boss = null;
			Assert.True(Play.RunUntil(() => (boss = Child(GameEnemyCreate.Static.transform, "b" + id)) != null, 10));
			return boss;
		}

		static GameObject Child(Transform parent, string prefix)
		{
			for (int i = 0; i < parent.childCount; i++) if (parent.GetChild(i).name.StartsWith(prefix)) return parent.GetChild(i).gameObject;
			return null;
		}

		static MonoBehaviour Logic(GameObject g, string prefix)
		{
			foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>()) if (mb.GetType().Name.StartsWith(prefix)) return mb;
			return null;
		}

		static int EnemyBullets() { return EnemyBulletCreator.Static.GetComponentsInChildren<EnemyBulletInfo>().Length; }

		static bool InState(GameObject enemy, string clip)
		{
			return enemy.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).shortNameHash == Animator.StringToHash(clip);
		}

		static List<MonoBehaviour> Team()
		{
			var team = new List<MonoBehaviour>();
			Transform pm = playerManagerScript.Static.transform;
			for (int i = 0; i < pm.childCount; i++) team.Add(Logic(pm.GetChild(i).gameObject, "newHero"));
			return team;
		}
		static float Hp(MonoBehaviour hero) { object v = Host.Kit.Get(hero, "heroValueInfo"); return (float)v.GetType().GetMethod("getCurrentHp").Invoke(v, null); }
		const int HERO_STATE_JUMP = 161, HERO_STATE_SP = 171;

		// ---- waves and the team's fire ------------------------------------------------------------------------------------

		[Fact]
		public void StageOneWavesComeWithHpBarsAndTheTeamLocksOnAndShootsThemDown()
		{
			Play.Boot();
			Assert.True(Play.RunUntil(() => GameStateManager.Static.getIsGamePlaying() && playerManagerScript.Static.transform.childCount == 3, 10));
			var kinds = new HashSet<string>();
			bool locked = false, barSet = false, shot = false, sp = false, hpFromIni = true;
			int total = GamePassManager.Static.getGuanKaTotalEnemy();
			Play.RunUntil(() =>
			{
				Transform ec = GameEnemyCreate.Static.transform;
				for (int i = 0; i < ec.childCount; i++)
				{
					Transform e = ec.GetChild(i);
					if (!e.name.StartsWith("e")) continue;
					kinds.Add(e.name.Substring(0, 4));
					// the stage's level (guanKaEnemy.csv row 1: 1#1) picks the ini row: hp from eNNN.csv row 1
					hpFromIni &= Num(Logic(e.gameObject, "enemy"), "totalHp") == float.Parse(GameEnemyIniManager.Static.getLevelEnemy(e.name.Substring(0, 4), 1).Split(',')[0]);
					smallEnemyHpLogic bar = e.GetComponentInChildren<smallEnemyHpLogic>();
					barSet |= bar != null && bar.GetComponent<UISlider>().value < 1f && bar.GetComponent<UISlider>().value > 0f;
				}
				foreach (MonoBehaviour h in Team()) locked |= (int)Host.Kit.Get(h, "playerCurrentState") >= 141 && (int)Host.Kit.Get(h, "playerCurrentState") <= 143;
				foreach (PlayerBulletInfo b in PlayerBulletCreator.Static.GetComponentsInChildren<PlayerBulletInfo>()) shot |= b.transform.position.z > 8f;
				foreach (List<GameObject> pool in new[] { PlayerBulletCreator.Static.bulletHero01Sp_List, PlayerBulletCreator.Static.bulletHero02Sp_List, PlayerBulletCreator.Static.bulletHero05Sp_List })
					foreach (GameObject b in pool) sp |= b.activeSelf;
				return GamePassManager.Static.getGuanKaCurrentEnemy() <= total - 4 && sp;
			}, 40);
			Assert.Equal(new HashSet<string> { "e010", "e020" }, kinds);   // guanKaEnemy.csv row 1
			Assert.True(barSet, "a hit enemy's hp bar shows its hp");
			Assert.True(locked, "heroes lock on (stand/walk/back lock-enemy states)");
			Assert.True(shot, "hero bullets fly down the road");
			Assert.True(sp, "the SP gauge fills on attack and SP bullets fly");
			Assert.True(hpFromIni);
			Assert.True(GamePassManager.Static.getGuanKaCurrentEnemy() <= total - 4);
			Assert.Equal(GamePassManager.Static.getGuanKaCurrentEnemy().ToString("00"), GameObject.Find("enemyNumber").transform.GetChild(0).GetComponent<UILabel>().text);
		}

		// ---- the road scrolls, and stops for a near enemy -------------------------------------------------------------------

		[Fact]
		public void MapScrollsAndStopsWhileAnEnemyStandsInFront()
		{
			Battle();
			HoldWaves();
			PlayerBulletCreator.Static.isOpenPlayerBullet = false;
			float z0 = ((Vector3)Host.Kit.Get(GameMapController.Static, "firstBlockPosition")).z, length = GameInformationA.getOneMapLength();
			Play.Run(1);
			Assert.Equal(3.5f, MapMoveManager.Static.getMapMoveSpeed());
			float moved = z0 - ((Vector3)Host.Kit.Get(GameMapController.Static, "firstBlockPosition")).z;
			Assert.Equal(3.5f, (moved % length + length) % length, 1);   // the tiles come back 3.5 a second, the passed one recycled ahead

			GameObject e = SpawnA("010");
			Assert.True(Play.RunUntil(() => MapMoveManager.Static.getMapMoveSpeed() == 0f, 10));
			Assert.InRange(e.transform.position.z, 7f, 10.6f);   // changeMapSpeed runs every 0.5 s
			float stopped = ((Vector3)Host.Kit.Get(GameMapController.Static, "firstBlockPosition")).z;
			GameEnemyCreate ec = GameEnemyCreate.Static;
			int count = ec.transform.childCount;
			float travelled = ec.enemyLengthCount;
			Play.Run(2);
			Assert.Equal(stopped, ((Vector3)Host.Kit.Get(GameMapController.Static, "firstBlockPosition")).z);   // the tiles wait
			Assert.Equal(count, ec.transform.childCount);   // and so do the waves, paced by road travelled: no enemy comes in
			Assert.Equal(travelled, ec.enemyLengthCount);

			PlayerBulletCreator.Static.isOpenPlayerBullet = true;
			Assert.True(Play.RunUntil(() => MapMoveManager.Static.getMapMoveSpeed() == 3.5f, 10), "the road moves on once it is dead");
			Assert.True(Play.RunUntil(() => ec.enemyLengthCount > travelled, 1), "and the waves count the road again");
		}

		// ---- every enemy kind (A normal, B small boss, C big boss) cycles, attacks, is hit and dies ------------------------------

		public static IEnumerable<object[]> EnemyIds()
		{
			foreach (string id in new[] { "010", "020", "021", "022", "030", "040", "050", "060", "070", "080", "090", "100", "110",
				"120", "130", "140", "150", "160", "170", "180", "190", "200", "210", "220", "230" }) yield return new object[] { id };
		}

		[Theory]
		[MemberData(nameof(EnemyIds))]
		public void EnemyKindAttacksIsHitAndDies(string id)
		{
			Battle();
			HoldWaves();
			int errors = EngineLoop.exceptions.Count;
			int kills = GamePassManager.Static.getGuanKaCurrentEnemy();
			Fight(SpawnA(id), "enemy" + id + "LogicA", "attack1", () => { });
			Assert.Equal(kills - 1, GamePassManager.Static.getGuanKaCurrentEnemy());

			GameObject b = SpawnB(id);
			UISlider bar = bossHp.Static.GetComponent<UISlider>();
			Assert.True(bossHp.Static.gameObject.activeSelf);
			float lowest = 1f;
			Fight(b, "enemy" + id + "LogicB", "attack2", () => lowest = Math.Min(lowest, bar.value));
			Assert.True(lowest < 1f, "the small boss's hits show on its bossHp bar");
			Assert.False(bossHp.Static.gameObject.activeSelf, "and the bar hides when it dies");
			Assert.Equal(kills - 2, GamePassManager.Static.getGuanKaCurrentEnemy());

			if (id != "230")   // no enemy230LogicC in the game: boss/b230 names a class the code does not have
			{
				Fight(SpawnC(id), "enemy" + id + "LogicC", "attack", () => { });
				Assert.Equal(0, GameEnemyCreate.Static.transform.childCount);
			}
			Assert.Empty(EngineLoop.exceptions.GetRange(errors, EngineLoop.exceptions.Count - errors));
		}

		// on a device whose locale writes decimals with a comma, every enemy kind reads its level table's dot decimals as written
		[Fact]
		public void EnemyKindsReadTheirTablesAlikeOnACommaDecimalLocale()
		{
			Battle();
			HoldWaves();
			CultureInfo was = CultureInfo.CurrentCulture;
			try
			{
				foreach (object[] row in EnemyIds())
					foreach (string path in new[] { "enemy/e", "boss/s", "boss/b" })
					{
						string name = path.Substring(path.Length - 1) + row[0];
						GameEnemyIniManager.Static.toLoadEnemyIni(name);
						GameObject g = UnityEngine.Object.Instantiate((GameObject)Resources.Load(path + row[0]));
						MonoBehaviour logic = Logic(g, "enemy");
						if (logic == null) continue;   // b230: no enemy230LogicC
						var read = new List<object>[2];
						for (int i = 0; i < 2; i++)
						{
							CultureInfo.CurrentCulture = i == 0 ? CultureInfo.InvariantCulture : new CultureInfo("de-DE");
							g.SendMessage("loadLevelIni", 1);
							read[i] = new List<object>();
							foreach (FieldInfo f in logic.GetType().GetFields(F))
								if (f.FieldType == typeof(float) || f.FieldType == typeof(Vector3)) read[i].Add((name + "." + f.Name, f.GetValue(logic)));
						}
						CultureInfo.CurrentCulture = was;
						Assert.Equal(read[0], read[1]);
						UnityEngine.Object.Destroy(g);
					}
			}
			finally { CultureInfo.CurrentCulture = was; }
		}

		// the enemy fights the team with hero bullets held back until it has fired; then the team shoots it down
		static void Fight(GameObject enemy, string logicName, string attackClip, Action watch)
		{
			MonoBehaviour logic = Logic(enemy, "enemy");
			Assert.Equal(logicName, logic.GetType().Name);
			PlayerBulletCreator.Static.isOpenPlayerBullet = false;
			var clips = new HashSet<int>();
			bool fired = Play.RunUntil(() =>
			{
				clips.Add(enemy.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).shortNameHash);
				return enemy.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 0.6f
					&& (InState(enemy, attackClip) || InState(enemy, attackClip + "1") || InState(enemy, attackClip + "2")) && EnemyBullets() > 0;
			}, 25);
			Assert.True(fired, logicName + " attacks: its attack clip fires bullets");
			Assert.Contains(Animator.StringToHash("idle"), clips);
			float total = Num(logic, "totalHp");
			PlayerBulletCreator.Static.isOpenPlayerBullet = true;
			bool hurt = false;
			Assert.True(Play.RunUntil(() =>
			{
				watch();
				hurt |= Num(logic, "currentHp") < total && !(bool)Host.Kit.Get(logic, "isDead");
				return (bool)Host.Kit.Get(logic, "isDead");
			}, 40), logicName + " dies under the team's fire");
			Assert.True(hurt, logicName + " loses hp before it dies");
			Assert.True(Play.RunUntil(() => enemy == null, 8), "its body goes");
		}

		// a boss comes in facing the team: its first volley flies at the heroes (z falls), not away from them
		[Fact]
		public void SmallBossFirstVolleyFliesAtTheTeam()
		{
			Battle();
			HoldWaves();
			PlayerBulletCreator.Static.isOpenPlayerBullet = false;
			SpawnB("060");
			Assert.True(Play.RunUntil(() => EnemyBullets() > 0, 25));
			Play.Run(0.1f);
			var z = new Dictionary<EnemyBulletInfo, float>();
			foreach (EnemyBulletInfo b in EnemyBulletCreator.Static.GetComponentsInChildren<EnemyBulletInfo>()) z[b] = b.transform.position.z;
			Play.Run(0.3f);
			foreach (var kv in z) if (kv.Key != null && kv.Key.gameObject.activeSelf) Assert.True(kv.Key.transform.position.z < kv.Value, "bullet at z " + kv.Value + " flies away");
		}

		// ---- the ten enemy bullet patterns reach the team: a jump, or damage by the five elements --------------------------------

		[Theory]
		[InlineData("010", "zx")]
		[InlineData("020", "sx")]
		[InlineData("021", "tt")]
		[InlineData("022", "dc")]
		[InlineData("030", "gz")]
		[InlineData("040", "pwxA")]
		[InlineData("050", "pwxB")]
		[InlineData("060", "czxl")]
		[InlineData("070", "dd")]
		[InlineData("080", "hxb")]
		public void EnemyBulletPatternIsDodgedOrHurtsByElement(string id, string pattern)
		{
			Battle();
			HoldWaves();
			PlayerBulletCreator.Static.isOpenPlayerBullet = false;
			int errors = EngineLoop.exceptions.Count;
			GameObject e = SpawnA(id);
			MonoBehaviour logic = Logic(e, "enemy");
			Assert.StartsWith(pattern + "#", GameEnemyIniManager.Static.getLevelEnemy("e" + id, 1).Split(',')[19]);
			int element = id == "030" ? FIVE_ELEMENT.JIN : (int)logic.GetType().GetField("ownFiveElement", F).GetValue(null);   // e030's attack 1 is metal
			float attack = Num(logic, "attackValue");
			List<MonoBehaviour> team = Team();
			var hp = new Dictionary<MonoBehaviour, float>();
			foreach (MonoBehaviour h in team) hp[h] = Hp(h);
			int jumps = 0, hits = 0;
			var last = new Dictionary<MonoBehaviour, int>();
			Play.RunUntil(() =>
			{
				foreach (MonoBehaviour h in team)
				{
					int st = (int)Host.Kit.Get(h, "playerCurrentState");
					if (st == HERO_STATE_JUMP && last.TryGetValue(h, out int was) && was != HERO_STATE_JUMP) jumps++;
					last[h] = st;
					float now = Hp(h);
					if (now < hp[h])
					{
						object info = Host.Kit.Get(h, "heroValueInfo");
						float wound = (float)info.GetType().GetMethod("getWoundPercent").Invoke(info, null);
						int own = (int)h.GetType().GetField("ownFiveElement", F).GetValue(h);
						float one = FiveElementsManager.Static.getAttackValue(attack, element, own) * wound;
						float n = (hp[h] - now) / one;
						Assert.True(Math.Abs(n - Math.Round(n)) < 0.01f, h.name + " lost " + (hp[h] - now) + ", not a multiple of " + one);
						hits++;
						hp[h] = now;
					}
				}
				return hits > 0 && jumps > 0;
			}, 25);
			Assert.True(hits + jumps > 0, pattern + " bullets reach the team");
			Assert.Empty(EngineLoop.exceptions.GetRange(errors, EngineLoop.exceptions.Count - errors));
		}

		// dodge: under manual control (a finger on the screen) the jump gauge does not jump a hero out: the bullet hits
		[Fact]
		public void UnderManualControlHeroesTakeTheHitInsteadOfJumping()
		{
			Battle();
			HoldWaves();
			PlayerBulletCreator.Static.isOpenPlayerBullet = false;
			SpawnA("010");
			Input.SetMousePosition(new Vector3(640, 300, 0));
			Input.SetMouseButton(0, true);
			EngineLoop.Step();
			List<MonoBehaviour> team = Team();
			float before = 0;
			foreach (MonoBehaviour h in team) before += Hp(h);
			bool jumped = false;
			Assert.True(Play.RunUntil(() =>
			{
				float now = 0;
				foreach (MonoBehaviour h in team) { now += Hp(h); jumped |= (int)Host.Kit.Get(h, "playerCurrentState") == HERO_STATE_JUMP; }
				return now < before;
			}, 25), "the bullets hit");
			Assert.False(playerManagerScript.Static.getIsAutoControl());
			Assert.False(jumped);
			Input.SetMouseButton(0, false);
		}

		// under manual control a hero's special attack plays on instead of being turned back into a walk the next frame
		[Fact]
		public void UnderManualControlTheSpecialAttackPlaysOn()
		{
			Battle();
			Input.SetMousePosition(new Vector3(640, 300, 0));
			Input.SetMouseButton(0, true);
			EngineLoop.Step();
			List<MonoBehaviour> team = Team();
			foreach (MonoBehaviour h in team) Host.Kit.Set(h, "currentSpValueCount", 1f);
			MonoBehaviour sp = null;
			Assert.True(Play.RunUntil(() => (sp = team.Find(h => (int)Host.Kit.Get(h, "playerCurrentState") == HERO_STATE_SP)) != null, 10));
			Play.Run(0.3f);
			Assert.False(playerManagerScript.Static.getIsAutoControl());
			Assert.Equal(HERO_STATE_SP, (int)Host.Kit.Get(sp, "playerCurrentState"));
			Input.SetMouseButton(0, false);
		}

		// a bullet takes the middle hero's last hp: it dies, its portrait hp shows 0, the left hero takes the middle site
		[Fact]
		public void AHeroKilledByABulletLeavesTheMiddleToTheNext()
		{
			Battle();
			HoldWaves();
			PlayerBulletCreator.Static.isOpenPlayerBullet = false;
			GameObject middle = playerManagerScript.Static.playerMiddle, left = playerManagerScript.Static.playerLeft;
			foreach (MonoBehaviour h in Team())
			{
				object info = Host.Kit.Get(h, "heroValueInfo");
				info.GetType().GetMethod("setCurrentHp").Invoke(info, new object[] { 1f });
			}
			SpawnA("010");
			Input.SetMouseButton(0, true);   // a finger down: no jumping out
			EngineLoop.Step();
			Assert.True(Play.RunUntil(() => middle == null, 30), "the hero goes once its dead clip is over");
			Assert.Same(left, playerManagerScript.Static.playerMiddle);
			Assert.Equal(0f, playerUiManager.Static.transform.GetChild(0).Find("hp").GetComponent<UISlider>().value);
			Input.SetMouseButton(0, false);
		}

		// ---- a portrait touch: big skill, hurting the enemies in its range only; the camera moves, the map waits ------------------

		[Fact]
		public void PortraitTouchBigSkillHurtsEnemiesInRangeWhileTheMapWaits()
		{
			Battle();
			HoldWaves();
			PlayerBulletCreator.Static.isOpenPlayerBullet = false;
			GameObject near = SpawnA("010", 3);
			Assert.True(Play.RunUntil(() => MapMoveManager.Static.getMapMoveSpeed() == 0f, 10));
			GameObject far = SpawnA("020", 3);
			Play.Run(0.5f);
			MonoBehaviour nearLogic = Logic(near, "enemy"), farLogic = Logic(far, "enemy");
			float nearHp = Num(nearLogic, "currentHp");
			Assert.True(far.transform.position.z > 20f);

			GameObject portrait = playerUiManager.Static.transform.GetChild(0).gameObject;
			Assert.True(NGUIHost.Click(portrait));
			Play.Run(0.2f);
			Assert.NotEqual(181, (int)Host.Kit.Get(Logic(playerManagerScript.Static.playerMiddle, "newHero"), "playerCurrentState"));   // anger not full: nothing

			playerManagerScript.Static.toForceMiddlePlayerAngerFull();
			Assert.True(Play.RunUntil(() => playerUiManager.Static.getIsMiddlePlayerAngerFull(), 5));
			Assert.True(NGUIHost.Click(portrait));
			Play.Run(0.2f);
			Assert.Equal(181, (int)Host.Kit.Get(Logic(playerManagerScript.Static.playerMiddle, "newHero"), "playerCurrentState"));
			Assert.True(MapMoveManager.Static.getIsBigSkillWaiting());
			Assert.False(camerFollowScript.Static.getIsCanUseSkill(), "the camera is on the hero");
			bool nearHurt = false, effect = false;
			var extras = new HashSet<ExtraEffectDestroyLogic>();
			GameObject hero = playerManagerScript.Static.playerMiddle;
			Play.RunUntil(() =>
			{
				nearHurt |= near == null || Num(nearLogic, "currentHp") < nearHp;
				effect |= GameEffectCreator.Static.GetComponentsInChildren<EffectHero01BigSkillLogic>().Length > 0;
				extras.UnionWith(hero.GetComponentsInChildren<ExtraEffectDestroyLogic>());
				return !MapMoveManager.Static.getIsBigSkillWaiting();
			}, 10);
			Assert.True(nearHurt, "the enemy in range is hurt");
			Assert.True(effect, "hero01's big-skill effect (it deals the damage)");
			Assert.Single(extras);   // ExtraEffectManager's effect under the hero, once a big skill
			Assert.Empty(GameEffectCreator.Static.GetComponentsInChildren<EffectHero01BigSkillLogic>());   // gone after 1.5 s
			Assert.Equal(Num(farLogic, "totalHp"), Num(farLogic, "currentHp"));
			Assert.False(playerUiManager.Static.getIsMiddlePlayerAngerFull());
		}

		// the other way in: a double tap on the road while the map moves fires the first hero whose anger is full
		[Fact]
		public void DoubleTapWhileTheMapMovesFiresTheBigSkill()
		{
			Battle();
			HoldWaves();
			playerManagerScript.Static.toForceMiddlePlayerAngerFull();
			Assert.True(Play.RunUntil(() => playerUiManager.Static.getIsMiddlePlayerAngerFull(), 5));
			Assert.True(MapMoveManager.Static.getIsMapMoving());
			Input.SetMousePosition(new Vector3(640, 300, 0));
			foreach (bool down in new[] { true, false, true, false }) { Input.SetMouseButton(0, down); EngineLoop.Step(); EngineLoop.Step(); }
			Play.Run(0.2f);
			Assert.Equal(181, (int)Host.Kit.Get(Logic(playerManagerScript.Static.playerMiddle, "newHero"), "playerCurrentState"));
			Assert.True(MapMoveManager.Static.getIsBigSkillWaiting());
		}

		// ---- a drag steers the team; release returns it to auto ---------------------------------------------------------------

		[Fact]
		public void DragSteersTheTeamAndReleaseReturnsToAuto()
		{
			Battle();
			HoldWaves();
			Input.SetMousePosition(new Vector3(400, 300, 0));
			Input.SetMouseButton(0, true);
			EngineLoop.Step(); EngineLoop.Step();
			for (int x = 450; x <= 600; x += 50) { Input.SetMousePosition(new Vector3(x, 300, 0)); EngineLoop.Step(); EngineLoop.Step(); }
			Play.Run(1);
			Assert.False(playerManagerScript.Static.getIsAutoControl());
			float centre = 1.8f * 4.6f * 200f / Screen.width;   // roadScopeMax * fingerPowerValue * dx / width
			Assert.Equal(centre, playerManagerScript.Static.getPlayerMoveCenterPositionX(), 2);
			Assert.Equal(centre, playerManagerScript.Static.playerMiddle.transform.position.x, 1);
			Assert.Equal(centre, playerManagerScript.Static.playerLeft.transform.position.x, 1);   // the others file in behind

			Input.SetMouseButton(0, false);
			Play.Run(2);
			Assert.True(playerManagerScript.Static.getIsAutoControl());
			Assert.Equal(0f, playerManagerScript.Static.playerMiddle.transform.position.x, 1);
			Assert.Equal(-0.7f, playerManagerScript.Static.playerLeft.transform.position.x, 1);
		}

		// ---- kills raise team exp; heroes pick up coins and stones; an equipment drop goes into the bag -----------------------------

		[Fact]
		public void KillsRaiseTeamExpCoinsStonesAndDropEquipment()
		{
			Battle();
			Host.Kit.Set(GamePassManager.Static, "equipDropChance", 10000);
			float exp = DalmebexGameSaveManager.Static.getSmallTeamCurrentValue();
			float coin = PlayerInformationManager.Static.getGameCoin();
			float stone = DalmebexGameSaveManager.Static.getTotalStrengthenStone();
			int bag = SmeltManager.Static.getGameSmeltEquipList().Count;
			UILabel coinLabel = GameObject.Find("gameCoin").transform.GetChild(0).GetComponent<UILabel>();
			Assert.True(Play.RunUntil(() => PlayerInformationManager.Static.getGameCoin() > coin && DalmebexGameSaveManager.Static.getTotalStrengthenStone() > stone, 40));
			// each normal kill (a small boss gives none) drops one piece at chance 100% and gives the team its level's exp
			int killed = SmeltManager.Static.getGameSmeltEquipList().Count - bag;
			Assert.True(killed > 0);
			Assert.Equal(exp + killed * GameValueTools.Static.getEnemyDropExp(1), DalmebexGameSaveManager.Static.getSmallTeamCurrentValue(), 2);
			Play.Run(2.5f);
			Assert.Equal(GameValueTools.Static.getCoinLabelString(PlayerInformationManager.Static.getGameCoin()), coinLabel.text);

			// enough exp for the next level: level 2, the rest carried over, the level-up panel slides in
			float need = DalmebexGameSaveManager.Static.getSmallTeamTotalValue() - DalmebexGameSaveManager.Static.getSmallTeamCurrentValue();
			TeamManager.Static.toAddSmallTeamExp(need + 5f);
			Assert.Equal(2, DalmebexGameSaveManager.Static.getSmallTeamLevel());
			Assert.Equal(5f, DalmebexGameSaveManager.Static.getSmallTeamCurrentValue(), 2);
			Assert.Equal(TeamManager.Static.getTeamLevelUpNeedExpByLevel(2), DalmebexGameSaveManager.Static.getSmallTeamTotalValue());
			Assert.NotEqual(1, (int)Host.Kit.Get(xdsjUiManager.Static, "currentState"));   // STATE_NULL: hidden
		}

		// the coin counter animates from the coins it shows, not from 0, after setNumber (gameCoin.cs:27)
		[Fact]
		public void CoinLabelCountsUpFromTheShownValue()
		{
			Battle();
			gameCoin.Static.setNumber(1000f);
			gameCoin.Static.toAddCoin(1010f);
			UILabel label = gameCoin.Static.transform.GetChild(0).GetComponent<UILabel>();
			EngineLoop.Step();
			Assert.InRange(float.Parse(label.text), 1000f, 1010f);
			Play.Run(2.5f);
			Assert.Equal("1010", label.text);
		}

		// ---- damage numbers on a boss, hit effects that appear and go -------------------------------------------------------------

		[Fact]
		public void BossHitsShowDamageNumbersAndHitEffectsGo()
		{
			Battle();
			HoldWaves();
			GameObject boss = SpawnC("010");
			Transform normal = normalHurtLabelManager.Static.transform, crit = critHurtLabelManager.Static.transform;
			var shown = new HashSet<string>();
			int effects = 0;
			Play.RunUntil(() =>
			{
				foreach (Transform labels in new[] { normal, crit })
					for (int i = 0; i < labels.childCount; i++)
						if (labels.GetChild(i).gameObject.activeSelf) shown.Add(labels.GetChild(i).GetComponent<UILabel>().text);
				effects = Math.Max(effects, ActiveEffects());
				return shown.Count >= 3;
			}, 30);
			Assert.True(shown.Count >= 3, "damage numbers show on the boss's hits");
			foreach (string s in shown) Assert.True(int.Parse(s) > 0);
			Assert.True(effects > 0, "hit effects appear");
			PlayerBulletCreator.Static.isOpenPlayerBullet = false;
			Play.Run(3);
			for (int i = 0; i < normal.childCount; i++) Assert.False(normal.GetChild(i).gameObject.activeSelf);
			Assert.Equal(0, ActiveEffects());   // EffectHitLogic puts itself away after 2 s
		}

		static int ActiveEffects()
		{
			Transform fx = GameEffectCreator.Static.transform;
			int n = 0;
			for (int i = 0; i < fx.childCount; i++) if (fx.GetChild(i).gameObject.activeSelf && fx.GetChild(i).GetComponent<EffectHitLogic>() != null) n++;
			return n;
		}
	}
}
