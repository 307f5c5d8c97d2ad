// Stage flow: boss fight and stage pass, death, revive, fail and restart, idle rewards and the
// tutorials of a fresh save, each run in the host's scene through the game's own classes; then the rules they rest on.
using System;
using System.IO;
using System.Xml.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	public class StageFlowTests : IDisposable
	{
		// after each test, pass or fail: the process-wide switches a test here may leave set as a new process has them (the
		// ad manager's maps filled by the revive video; the UI guide left on by an unfinished tutorial)
		public void Dispose()
		{
			Play.Ads(false);
			GameDateShare.setIsUIGuide(false);
		}

		// ---- helpers ----------------------------------------------------------------------------------------------------------

		// the last kill of the stage comes from the battle itself: the counter is set to one enemy left
		static void ToBoss()
		{
			GamePassManager.Static.setGuanKaCurrentEnemy(1);
			Assert.True(Play.RunUntil(() => GameEnemyCreate.Static.transform.Find(GamePassManager.Static.getBigBossMould().name + "(Clone)") != null, 30));
		}

		// every hero of the team loses its last hp (the state their hit handler enters at hp 0)
		static void WipeTeam()
		{
			for (int i = 0; i < 3 && playerManagerScript.Static.playerMiddle != null; i++)
				playerManagerScript.Static.playerMiddle.SendMessage("toStateDead");
		}

		static int Heroes() { return playerManagerScript.Static.transform.childCount; }

		static float Diamonds { get { return DalmebexGameSaveManager.Static.getTotalDiamond(); } set { DalmebexGameSaveManager.Static.setTotalDiamond(value); } }

		// the ad table as an install would have it with the revive video closed (row 5 isOpen 0), read by the game's ad manager
		static string AdTableWithReviveVideoClosed()
		{
			string root = Resources.DataRoot;
			string copy = Path.Combine(Play.Root, "res-" + Guid.NewGuid().ToString("N"));
			foreach (string f in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
			{
				string to = Path.Combine(copy, Path.GetRelativePath(root, f));
				Directory.CreateDirectory(Path.GetDirectoryName(to));
				File.Copy(f, to);
			}
			string ad = Path.Combine(copy, "adInfo.csv");
			File.WriteAllText(ad, File.ReadAllText(ad).Replace("5,fuHuo,1,", "5,fuHuo,0,"));
			Resources.DataRoot = copy;
			DalmebexADManager.Static.toLoadAdInfoCsv();
			return root;
		}

		// ---- boss fight and stage pass --------------------------------------------------------------------------------------

		[Fact]
		public void BossBeatenInTimeDropsToTheSaveAndTheNextStagePlaysOnTheSameMapThenANewMap()
		{
			string data = Play.Battle(stage: 4);
			foreach (int stage in new[] { 4, 5 })
			{
				bool sameMap = GuanKaInfo.Static.judgeIsNextStageSameMap();
				Assert.Equal(stage == 4, sameMap);          // stages 1-5 share map 1, stage 6 opens map 2
				ToBoss();
				Assert.True(GameStateManager.Static.getCurrentStateIsBossFighting());
				Assert.True(Play.RunUntil(() => uiTimeLogic.Static.gameObject.activeSelf && uiTimeLogic.Static.getTotalSecond() < 60, 5));

				// the save just before the frame the boss falls (coins and stones picked up in the fight are not the drop)
				float diamond = 0, coin = 0, skill = 0, stone = 0;
				int bag = 0;
				Assert.True(Play.RunUntil(() =>
				{
					if (GameEnemyCreate.Static.currentState == 4) return true;      // STATE_READY_PASS: toKillBigBoss ran
					diamond = Diamonds; coin = DalmebexGameSaveManager.Static.getTotalCoin();
					skill = DalmebexGameSaveManager.Static.getTotalSkillStone(); stone = DalmebexGameSaveManager.Static.getTotalStrengthenStone();
					bag = SmeltManager.Static.getGameSmeltEquipList().Count;
					return false;
				}, 40));                                                                // the boss falls before its 60 s are up
				Assert.True(uiTimeLogic.Static.getTotalSecond() > 0);
				Assert.False(uiTimeLogic.Static.gameObject.activeSelf);
				Assert.True(Play.RunUntil(() => BossDropUi.Static.gameObject.activeSelf, 2));

				// the stage's drop string 5#1#1#2#1#3#1#4#1#5#1: 500 coins, 10 diamonds, 5 skill stones, 10 strengthen stones, 1 equipment
				Assert.Equal(diamond + 10, Diamonds);
				Assert.Equal(coin + 500, DalmebexGameSaveManager.Static.getTotalCoin());
				Assert.Equal(skill + 5, DalmebexGameSaveManager.Static.getTotalSkillStone());
				Assert.Equal(stone + 10, DalmebexGameSaveManager.Static.getTotalStrengthenStone());
				Assert.Equal(bag + 1, SmeltManager.Static.getGameSmeltEquipList().Count);

				if (stage == 4) Click("toTouchButtonXiaYiGuan");   // the drop panel's next-stage button; at stage 5 its 5 s run out
				Assert.True(Play.RunUntil(() => GuanKaInfo.Static.getCurrentPlayerStage() == stage + 1 && gameLoadingScript.Static.currentState == 100, 15));
				Assert.True(Play.RunUntil(() => GameEnemyCreate.Static.transform.childCount > 0, 10));  // the next stage's enemies come
				Assert.Equal(stage + 1, DalmebexGameSaveManager.Static.getCurrentStage());
				Assert.Equal(stage == 4 ? 12 : 14, GamePassManager.Static.getGuanKaTotalEnemy());   // the new stage's pass row
				Assert.Equal(3, Heroes());
				Assert.True(GameStateManager.Static.getIsGamePlaying());
				Assert.False(GameStateManager.Static.getCurrentStateIsBossFighting());
				string tile = GameMapController.Static.transform.GetChild(0).name;
				Assert.StartsWith(stage == 4 ? "map1" : "map2", tile);
			}
			Play.Battle(data);                                  // the save was written before the stage went up: the next start plays stage 6
			Assert.Equal(6, GuanKaInfo.Static.getCurrentPlayerStage());
		}

		// the drop groups of bossDrop.csv and the star table equipStarBoss.csv (stage ranges, chances per star)
		[Fact]
		public void BossDropGroupsAndEquipmentStarsRollWithinTheirTables()
		{
			Play.Battle();
			var seen = new System.Collections.Generic.HashSet<string>();
			for (int i = 0; i < 600; i++)
			{
				Assert.Equal("2#500", BossDropManager.Static.getDropStrByGroupId(1));
				string[] eq = BossDropManager.Static.getDropStrByGroupId(5).Split('#');
				Assert.Equal("5", eq[0]);
				Assert.InRange(int.Parse(eq[1]), 2, 25);                            // equipDrop.csv ids (line numbers)
				seen.Add(BossDropManager.Static.getDropStrByGroupId(6).Split('#')[0]);
			}
			Assert.Equal(new[] { "0", "1", "2", "3", "4", "5" }, new System.Collections.Generic.SortedSet<string>(seen));
			foreach (var (stage, low) in new[] { (1, 1), (150, 2), (500, 5) })
			{
				var stars = new System.Collections.Generic.SortedSet<int>();
				for (int i = 0; i < 300; i++) stars.Add(BossDropEquipStarCreateManager.Static.getEquipStarByStage(stage));
				Assert.Equal(new[] { low, low + 1, low + 2 }, stars);
			}
		}

		// ---- death, revive, fail, restart ----------------------------------------------------------------------------------

		[Fact]
		public void WipedTeamIsOfferedTheVideoReviveAndWhenRefusedFailsAndReplaysTheStage()
		{
			Play.Battle();
			int total = GamePassManager.Static.getGuanKaTotalEnemy();
			Assert.True(Play.RunUntil(() => GamePassManager.Static.getGuanKaCurrentEnemy() < total, 20));
			WipeTeam();
			Assert.True(Play.RunUntil(() => fuHuoTypeB.Static.gameObject.activeSelf, 3));   // adInfo.csv: the revive video (5) is open
			Assert.False(fuHuoTypeA.Static.gameObject.activeSelf);

			Click("toTouchButtonNo");
			Assert.True(ShiBaiUi.Static.gameObject.activeSelf);
			Assert.True(Play.RunUntil(() => !ShiBaiUi.Static.gameObject.activeSelf, 7));    // its 5 s run out: quit
			Assert.True(gameOverBlack.Static.spriteUi.enabled);
			Assert.False(GameStateManager.Static.getIsGamePlaying());

			Assert.True(Play.RunUntil(() => GameStateManager.Static.getIsGamePlaying(), 5));  // after the black fade the stage restarts
			Assert.True(Play.RunUntil(() => MapMoveManager.Static.getMapMoveSpeed() > 0, 3));
			Assert.Equal(1, GuanKaInfo.Static.getCurrentPlayerStage());
			Assert.Equal(total, GamePassManager.Static.getGuanKaCurrentEnemy());
			Assert.Equal(3, Heroes());
			Assert.NotNull(playerManagerScript.Static.playerRight);
			Assert.False(GameStateManager.Static.getCurrentStateIsBossFighting());
		}

		// type A (the revive video closed in the ad table): 20 diamonds a revive, three revives until the next boss
		[Fact]
		public void DiamondReviveCostsTwentyDiamondsAndAllowsThreeRevivesPerBossAttempt()
		{
			Play.Battle();
			string root = AdTableWithReviveVideoClosed();
			try
			{
				Diamonds = 0;
				WipeTeam();
				Assert.True(Play.RunUntil(() => fuHuoTypeA.Static.gameObject.activeSelf, 3));
				Assert.False(fuHuoTypeB.Static.gameObject.activeSelf);
				Assert.Equal("仅需20钻石", fuHuoTypeA.Static.fuHuoPriceLabel.text);
				Assert.Equal("本关还可复活3次", fuHuoTypeA.Static.fuHuoCountLabel.text);
				Click("toTouchButtonYes");                               // not enough diamonds: the team stays down, the offer stays
				Play.Run(0.5f);
				Assert.Equal(0, Heroes());
				Assert.True(fuHuoTypeA.Static.gameObject.activeSelf);

				Diamonds = 50;
				for (int revive = 1; revive <= 3; revive++)
				{
					if (revive > 1)
					{
						WipeTeam();
						Assert.True(Play.RunUntil(() => fuHuoTypeA.Static.gameObject.activeSelf, 3));
					}
					if (revive == 3) Diamonds = 20;
					Click("toTouchButtonYes");
					Assert.False(fuHuoTypeA.Static.gameObject.activeSelf);
					Assert.True(Play.RunUntil(() => Heroes() == 3 && playerManagerScript.Static.playerRight != null, 2));
					Assert.Equal(3 - revive, fuHuoTypeA.Static.getFuHuoCount());
					Assert.Equal(revive == 1 ? 30 : revive == 2 ? 10 : 0, Diamonds);
					Assert.True(MapMoveManager.Static.getIsMapMoving());
					Assert.False(Play.RunUntil(() => uiTimeLogic.Static.gameObject.activeSelf || Heroes() < 3, 1.5f));   // no boss: no timer, the team plays on
				}

				Diamonds = 100;
				WipeTeam();                                              // no revive left: straight to the fail panel
				Assert.True(Play.RunUntil(() => ShiBaiUi.Static.gameObject.activeSelf, 3));
				Assert.False(fuHuoTypeA.Static.gameObject.activeSelf);
				Assert.Equal(100, Diamonds);

				Assert.True(Play.RunUntil(() => GameStateManager.Static.getIsGamePlaying() && !ShiBaiUi.Static.gameObject.activeSelf && Heroes() == 3, 10));
				ToBoss();                                                // a new boss attempt: three revives again
				Assert.Equal(3, fuHuoTypeA.Static.getFuHuoCount());
			}
			finally { Resources.DataRoot = root; }
		}

		// the boss timer: the label shows the time left; when it runs out the team falls and the video revive is offered;
		// a played video revives the team (counted in the second save, then cooling down), no video means the fail panel
		[Fact]
		public void BossTimerShowsTheTimeLeftAndItsEndOffersTheVideoRevive()
		{
			Play.Battle();
			uiTimeLogic.Static.toBeginShow(2);
			uiTimeLogic.Static.toBeginCountDown();
			Play.Run(0.25f);
			Transform t = uiTimeLogic.Static.transform;
			string shown = t.GetChild(3).GetComponent<UILabel>().text + t.GetChild(4).GetComponent<UILabel>().text + "." +
				t.GetChild(6).GetComponent<UILabel>().text + t.GetChild(7).GetComponent<UILabel>().text;
			Assert.Equal("01.74", shown);                                   // 1.75 s left, not the 0.25 s gone

			Assert.True(Play.RunUntil(() => fuHuoTypeB.Static.gameObject.activeSelf, 4));
			Assert.Equal(-1, uiTimeLogic.Static.getTotalSecond());
			Assert.True(fuHuoTypeB.Static.bottomYesObj.activeSelf);

			ADmanager.IS_OPEN_AD = true;                                      // the game's ad setting on: the video plays
			try { Click("bottomYesObj"); }
			finally { ADmanager.IS_OPEN_AD = false; }
			Assert.True(Play.RunUntil(() => Heroes() == 3 && playerManagerScript.Static.playerRight != null, 2));
			Assert.True(DalmebexGameSaveManager2.Static.getVideoOpenNeedSecond(5) >= 10);
			Assert.True(uiTimeLogic.Static.gameObject.activeSelf);          // the timer starts again from its full time

			Assert.True(Play.RunUntil(() => fuHuoTypeB.Static.gameObject.activeSelf, 5));
			Assert.False(fuHuoTypeB.Static.bottomYesObj.activeSelf);        // the video is cooling down
			Assert.True(fuHuoTypeB.Static.timeCountObj.activeSelf);
			Click("toTouchButtonNo");                                         // the video cools down: no
			Assert.True(ShiBaiUi.Static.gameObject.activeSelf);
			Assert.Equal(0, Heroes());
		}

		// ---- idle rewards --------------------------------------------------------------------------------------------------

		static float Coin { get { return DalmebexGameSaveManager.Static.getTotalCoin(); } }
		static float Stone { get { return DalmebexGameSaveManager.Static.getTotalStrengthenStone(); } }
		static string GuaJi(Func<uiGuaJiManager, UILabel> label) { return label(uiGuaJiManager.Static).text; }

		[Fact]
		public void SaveLeftForAnHourPaysIdleRewardsAtTheNextStart()
		{
			string data = Play.Battle();
			GameStateManager.Static.toSaveGame();
			float coin = Coin, stone = Stone, exp = DalmebexGameSaveManager.Static.getSmallTeamCurrentValue();
			int bag = SmeltManager.Static.getGameSmeltEquipList().Count;

			// an hour passes: the save's last-save time is an hour older
			string file = Path.Combine(data, "teldanex_zzx_cjxyx.dat");
			XDocument save = XDocument.Load(file);
			XElement when = save.Root.Element("gameGuaJiTime");
			DateTime then = DateTime.Now.AddHours(-1);
			foreach (var (name, value) in new[] { ("year", then.Year), ("month", then.Month), ("day", then.Day), ("hour", then.Hour), ("minute", then.Minute), ("second", then.Second) })
				when.Element(name).Value = value.ToString();
			save.Save(file);

			Play.Boot(data);                                        // a returning player: the splash starts the battle itself
			Assert.True(Play.RunUntil(() => uiGuaJiManager.Static != null && uiGuaJiManager.Static.getIsShow(), 6));
			Assert.Equal("360", GuaJi(g => g.enemyNumberLabel));    // one kill per 10 s
			Assert.Equal(coin + 360 * GameValueTools.Static.getEnemyDropGameCoin(1), Coin);
			Assert.Equal(stone + 360, Stone);
			Assert.True(DalmebexGameSaveManager.Static.getSmallTeamCurrentValue() > exp || DalmebexGameSaveManager.Static.getSmallTeamLevel() > 1);
			Assert.Equal("3", GuaJi(g => g.enemyEquipLabel));       // one item per 100 kills
			Assert.Equal(bag + 3, SmeltManager.Static.getGameSmeltEquipList().Count);
			Assert.True(Play.RunUntil(() => !uiGuaJiManager.Static.getIsShow(), 11));   // it closes itself after 10 s
			Assert.False(uiGuaJiManager.Static.gameObject.activeSelf);
		}

		// less than 10 s pays nothing; the time counts up to 6 h; the bag limits the items; from stage 31 the pay is x1.5
		[Fact]
		public void IdleRewardNeedsTenSecondsStopsAtSixHoursAndTheBagAndRisesAfterStageThirty()
		{
			Play.Battle(stage: 30);
			GameStateManager.Static.toSaveGame();                   // idle pay needs a save on disk
			float coin = Coin, stone = Stone;
			uiGuaJiManager.Static.toGuaJiTimeJudge(9.9);
			Assert.False(uiGuaJiManager.Static.getIsShow());
			Assert.Equal(coin, Coin);

			int bag = DalmebexGameSaveManager.Static.getBagTotal();
			int items = SmeltManager.Static.getGameSmeltEquipList().Count;
			int kills = 6 * 3600 / 10;
			while (items < bag)
			{
				int expected = Math.Min(kills / 100, bag - items);
				coin = Coin; stone = Stone;
				uiGuaJiManager.Static.toGuaJiTimeJudge(10 * 3600);
				Assert.True(uiGuaJiManager.Static.getIsShow());
				Assert.Equal(kills.ToString(), GuaJi(g => g.enemyNumberLabel));
				Assert.Equal("1", GuaJi(g => g.shouYiBeiShuLabelC));        // stage 30 still pays x1
				Assert.Equal(coin + kills * GameValueTools.Static.getEnemyDropGameCoin(30), Coin);
				Assert.Equal(stone + kills, Stone);
				Assert.Equal(expected.ToString(), GuaJi(g => g.enemyEquipLabel));
				items += expected;
				Assert.Equal(items, SmeltManager.Static.getGameSmeltEquipList().Count);
				Click("toTouchButtonYes");
			}

			DalmebexGameSaveManager.Static.setCurrentPlayerStage(31);
			stone = Stone;
			uiGuaJiManager.Static.toGuaJiTimeJudge(600);
			Assert.Equal("1.5", GuaJi(g => g.shouYiBeiShuLabelC));
			Assert.Equal(stone + 90, Stone);
			Assert.Equal("0", GuaJi(g => g.enemyEquipLabel));
		}

		// ---- tutorials of a fresh save -------------------------------------------------------------------------------------

		[Fact]
		public void FreshSaveWalksThroughTheMoveBigSkillAndMainButtonTutorials()
		{
			Play.Boot();
			// move: the finger animation and hint A; the road keeps moving until the player moves the team
			Assert.True(Play.RunUntil(() => spineTeachingMove.Static != null && spineTeachingMove.Static.gameObject.activeSelf, 6));
			Assert.True(teachSprite.Static.aLabel.activeSelf);
			Input.SetKey(KeyCode.Mouse0, true);
			EngineLoop.Step(); EngineLoop.Step();
			Input.SetKey(KeyCode.Mouse0, false);
			EngineLoop.Step();
			Assert.True(DalmebexGameSaveManager.Static.getIsFinishTeachingPlayerMove());
			Assert.False(teachSprite.Static.aLabel.activeSelf);
			Play.Run(2.5f);
			Assert.False(spineTeachingMove.Static.gameObject.activeSelf);

			// big skill: at the first boss the game waits on the middle hero's portrait and hint B; a touch fires the big skill
			ToBoss();
			Assert.True(Play.RunUntil(() => !GameStateManager.Static.getIsGamePlaying(), 8));
			Assert.True(playerUiManager.Static.teachingBigSkill.activeSelf);
			Assert.True(teachSprite.Static.bLabel.activeSelf);
			NGUIHost.Click(playerUiManager.Static.teachingBigSkill);
			Assert.True(GameStateManager.Static.getIsGamePlaying());
			Assert.False(teachSprite.Static.bLabel.activeSelf);
			Assert.False(playerUiManager.Static.teachingBigSkill.activeSelf);
			Assert.True(Play.RunUntil(() => MapMoveManager.Static.getIsBigSkillWaiting(), 2));

			// main button: when the team first falls the main button and its finger are shown instead of the revive offer
			WipeTeam();
			Assert.True(Play.RunUntil(() => mainMenuButton.Static.spineFinger.activeSelf, 2));
			Assert.True(mainMenuButton.Static.gameObject.activeSelf);
			Assert.True(teachSprite.Static.cLabel.activeSelf);
			Assert.False(fuHuoTypeB.Static.gameObject.activeSelf);
			NGUIHost.Click(mainMenuButton.Static.gameObject);
			Assert.True(DalmebexGameSaveManager.Static.getIsFinishTeachingMainButton());
			Assert.False(mainMenuButton.Static.spineFinger.activeSelf);
			Assert.False(teachSprite.Static.cLabel.activeSelf);

			// in the main menu the hand (guideHand) points at level-up, one-tap strengthen, one-tap equip, then back to battle
			DalmebexGameSaveManager.Static.setTotalCoin(100000);
			DalmebexGameSaveManager.Static.setTotalStrengthenStone(1000);
			Play.Run(1);
			Transform hand = GamePanelMain.Static.guidePanel.transform.Find("handWidget");
			Assert.True(GamePanelMain.Static.guidePanel.gameObject.activeSelf);
			Assert.Equal(new Vector3(152, -220, 0), hand.localPosition);
			Click("bt_update");
			Play.Run(4);
			Assert.Equal(new Vector3(112, -124, 0), hand.localPosition);
			Click("bt_yijianqianghua");
			Play.Run(2);
			Assert.Equal(new Vector3(-88, -124, 0), hand.localPosition);
			Click("bt_yijianhuanzhuang");
			Play.Run(2);
			Assert.Equal(new Vector3(2, -333, 0), hand.localPosition);
			Click("bt_zhandou");
			Assert.False(GameDateShare.getIsUIGuide());
			Assert.False(GamePanelMain.Static.guidePanel.gameObject.activeSelf);
			Assert.True(fuHuoTypeB.Static.gameObject.activeSelf);            // back in battle the revive is offered
		}
	}
}
