// Menus: new game, save and load, the main menu and hero panel, bag and smelting, shop and
// purchases, ads and video rewards, music and sound, and quit, each run in the host's scene from
// the real buttons' handlers through the game's own classes; then the rules they rest on.
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	public class MenuTests
	{
		// ---- helpers: a battle whose tutorials are done (the main button is shown), then the main menu -------------------------

		static string Battle(string data = null) { return Play.Battle(data, seconds: 8); }

		static string Menu(string data = null)
		{
			data = Battle(data);
			Click("mainMenuButton");
			Play.Run(1);
			return data;
		}

		static void Key(KeyCode k) { Input.SetKey(k, true); Play.Run(0.1f); Input.SetKey(k, false); Play.Run(0.1f); }

		static string Message { get { return GamePanelMain.Static.tishiLessLabel.text; } }

		static float Coins { get { return DalmebexGameSaveManager.Static.getTotalCoin(); } set { DalmebexGameSaveManager.Static.setTotalCoin(value); } }
		static float Diamonds { get { return DalmebexGameSaveManager.Static.getTotalDiamond(); } set { DalmebexGameSaveManager.Static.setTotalDiamond(value); } }
		static float Stones { get { return DalmebexGameSaveManager.Static.getTotalStrengthenStone(); } }
		// everything a reward can add: coins, diamonds, stones, skill stones, items in the bag
		static float Goods()
		{
			return Coins + Diamonds + Stones + DalmebexGameSaveManager.Static.getTotalSkillStone() + UiSaveDateManager.Static.getSmeltEquipList().Count;
		}

		// ---- the jobs --------------------------------------------------------------------------------------------------------

		[Fact]
		public void LevelUpAndFormationAreSavedAndReadBackBySecondStart()
		{
			string data = Menu();
			Coins = 50000;
			Play.Run(1.1f);                                   // the menu refreshes its buttons once a second
			float before = Coins, price = GamePanelMain.Static.updateLevelCoinNum;
			Click("bt_update");
			Assert.Equal(2, UiSaveDateManager.Static.getHeroLevel(1));
			Assert.True(price > 0);
			Assert.Equal(before - price, Coins);
			Assert.Equal(GameValueTools.Static.getCoinLabelString(Coins), GamePanelMain.Static.jinbi_Label.text);

			// hero 2 dragged onto the middle place swaps with hero 1; closing the panel sets the formation
			Click("bt_zhenxing");
			Play.Run(0.5f);
			GameObject hero2 = Host.Kit.Find("hero2");
			NGUIHost.Press(hero2, true);
			hero2.SendMessage("OnDrag", new Vector2(200, 100));
			NGUIHost.Press(hero2, false);
			Click("bt_zhenxing_close");
			Assert.Equal(2, UiSaveDateManager.Static.getMiddleHeroId());
			Assert.Equal(1, UiSaveDateManager.Static.getLeftHeroId());
			Click("bt_zhandou");
			Play.Run(1);
			Assert.Equal("hero02(Clone)", playerManagerScript.Static.playerMiddle.name);
			float saved = Coins;
			Key(KeyCode.Home);

			Battle(data);
			Assert.Equal(1, DalmebexGameSaveManager.Static.getCurrentStage());
			Assert.Equal(2, UiSaveDateManager.Static.getHeroLevel(1));
			Assert.InRange(Coins, saved, saved + 1000);   // and what the new battle has picked up since
			Assert.Equal(2, UiSaveDateManager.Static.getMiddleHeroId());
			Assert.Equal("hero02(Clone)", playerManagerScript.Static.playerMiddle.name);
		}

		[Fact]
		public void DivineGearEquippedThenOldItemsSmeltedIntoStones()
		{
			Menu();
			Diamonds = 600;
			Click("bt_shenqi");
			Click("shenZhuangPanel/widget/btnOk");
			Assert.Equal(0, Diamonds);
			Play.Run(1.5f);
			Assert.Equal(4, UiSaveDateManager.Static.getSmeltEquipList().Count);
			Assert.True(GamePanelMain.Static.yijianhuanzhuangRed.gameObject.activeSelf, "equip red dot");
			Click("bt_yijianhuanzhuang");
			Play.Run(1);
			Click("bt_beibao");
			Assert.Equal(4, UiSaveDateManager.Static.getSmeltEquipSelect().Count);
			Transform grid = GamePanelMain.Static.beibaoPannel.GetComponent<beibaoRonglianPannel>().ngui_grid.transform;
			int listed = 0;
			for (int i = 0; i < grid.childCount; i++) if (grid.GetChild(i).name.StartsWith("Item")) listed++;
			Assert.Equal(4, listed);
			float stones = Stones;
			Click("bt_ronglian");
			Assert.Equal(stones + 4 * 5, Stones);   // star-1 items: 5 stones each
			Assert.Empty(UiSaveDateManager.Static.getSmeltEquipList());
		}

		[Fact]
		public void ShopMoneyPackFailsUnlessBillingPaysThenDiamondsBuyCoins()
		{
			Menu();
			Host.Program.Do("call SdkBilling toPayNextOrder".Split(' '));   // the host's commands can't make billing pay
			Host.Program.Do("call GameResult DoPayResult 1".Split(' '));   // nor reach the game's pay callbacks
			Host.Program.Do("send GameResult DoPayResult 1".Split(' '));
			Assert.Equal(0, Diamonds);
			Click("bt_shop");
			Click("shopPanel/widgetZuanshi/img_item4/bt_goumai");
			Play.Run(0.5f);
			Assert.Equal("购买失败!", Message);
			Assert.Equal(0, Diamonds);

			SdkBilling.toPayNextOrder();
			Click("shopPanel/widgetZuanshi/img_item4/bt_goumai");
			Assert.True(GamePanelPayForTouch.Static.gameObject.activeSelf);   // the touch blocker, closed by the billing answer
			Play.Run(0.5f);
			Assert.False(GamePanelPayForTouch.Static.gameObject.activeSelf);
			Assert.Equal("购买成功！", Message);
			Assert.Equal(1500, Diamonds);

			Click("shopPanel/img_shop_bg/bt_jinbi");
			float coins = Coins;
			Click("shopPanel/widgetJinbi/img_item6/bt_goumai");
			Assert.Equal(500, Diamonds);
			Assert.Equal(coins + 1400000, Coins);
			Click("shopPanel/widgetJinbi/img_item6/bt_goumai");
			Assert.Equal("钻石不足！", Message);
			Assert.Equal(500, Diamonds);
			Assert.Equal(coins + 1400000, Coins);
		}

		[Fact]
		public void RandomBoxVideoPreparingWithAdsOffGrantedAndCooledDownWithAdsOn()
		{
			try
			{
				string data = Battle();
				randomVideoRewardButton.Static.toTouchRewardButton();
				Click("bt_box_yes");
				Assert.Equal("奖品正在准备中，请稍后再试！", Message);
				Assert.Equal(0, DalmebexGameSaveManager2.Static.getVideoOpenNeedSecond(8));
				Key(KeyCode.Home);

				Play.Ads(true);
				Battle(data);
				randomVideoRewardButton.Static.toTouchRewardButton();
				float goods = Goods();
				Click("bt_box_yes");
				Assert.True(Goods() > goods);
				Assert.InRange(DalmebexGameSaveManager2.Static.getVideoOpenNeedSecond(8), 290, 300);   // the first view of the day: 300 s
				Key(KeyCode.Home);

				// the second save keeps the count and the cool-down: the box counts down and its Yes button is hidden
				Play.Ads(true);
				Battle(data);
				int left = DalmebexGameSaveManager2.Static.getVideoOpenNeedSecond(8);
				Assert.InRange(left, 200, 300);
				randomVideoRewardButton.Static.toTouchRewardButton();
				Assert.False(Host.Kit.Find("bt_box_yes").activeInHierarchy);
				Assert.Equal(1, DalmebexGameSaveManager2.Static.gameData.videoPayForList.Find(v => v.videoPayForId == 8).todayCount);
			}
			finally { Play.Ads(false); }
		}

		[Fact]
		public void StageTrackPlaysAndMenuVolumesAreKeptForTheNextStart()
		{
			string data = Menu();
			Assert.True(GameBgMusicManager.Static.bgMusicList[0].isPlaying);
			Assert.True(musicManager.Static.UpdateBgMusic.isPlaying);   // the menu's own music
			Assert.Equal(0, GameBgMusicManager.Static.bgMusicList[0].volume);   // the stage track is silent under it
			Click("bt_set");
			Host.Kit.Find("musicSlider").GetComponent<UISlider>().value = 0.3f;   // the settings panel's sliders
			Host.Kit.Find("effectSlider").GetComponent<UISlider>().value = 0.6f;
			Click("bt_set_fanhui");
			Click("bt_zhandou");                                       // back in battle the stage track plays at the set volume
			Assert.Equal(0.3f, GameBgMusicManager.Static.bgMusicList[0].volume, 3);

			Battle(data);
			Assert.Equal(0.3f, DalmebexGameAudioManager.Static.getBgMusicVolume(), 3);
			Assert.Equal(0.6f, DalmebexGameAudioManager.Static.getSoundVolume(), 3);
			Assert.Equal(0.3f, GameBgMusicManager.Static.bgMusicList[0].volume, 3);
			Assert.Equal(0.6f, GameBgMusicManager.Static.getSoundVolume(), 3);
		}

		[Fact]
		public void EscapeAsksToQuitNoClosesYesQuits()
		{
			try
			{
				Battle();
				Key(KeyCode.Escape);
				Assert.True(GamePanelQuit.Static.gameObject.activeSelf);
				Click("bt_quit_no");
				Assert.False(GamePanelQuit.Static.gameObject.activeSelf);
				Assert.False(Application.quitRequested);
				Key(KeyCode.Escape);
				Click("bt_quit_yes");
				Assert.True(Application.quitRequested);
			}
			finally { Application.quitRequested = false; }
		}

		// ---- the rules they rest on ------------------------------------------------------------------------------------------

		// stage N plays normal track (N-1)/5%6 and boss track N%3: stage 50 plays normal 3 (49/5 = 9, 9%6 = 3) and boss 2
		[Fact]
		public void StageChoosesTheNormalAndBossTrack()
		{
			Battle();
			DalmebexGameSaveManager.Static.setCurrentPlayerStage(50);
			GameBgMusicManager.Static.toPlayBgMusicNormal();
			GameBgMusicManager.Static.toPlayBossBgMusic();
			Assert.True(GameBgMusicManager.Static.bgMusicList[3].isPlaying);
			Assert.True(GameBgMusicManager.Static.bossMusicList[2].isPlaying);
		}

		// the diamond shop for coins and stones (GameShopBuyManager): the diamond price is charged, the goods granted; too few
		// diamonds changes nothing
		[Fact]
		public void ShopBuyManagerChargesDiamondsAndRefusesShortBalance()
		{
			Battle();
			Diamonds = 100;
			float stones = Stones, coins = Coins;
			GameShopBuyManager.Static.toBuyDaoJu(1);
			Assert.Equal(40, Diamonds);
			Assert.Equal(stones + 20000, Stones);
			GameShopBuyManager.Static.toBuyJinBi(1);
			Assert.Equal(40, Diamonds);
			Assert.Equal(coins, Coins);
			Diamonds = 60;
			GameShopBuyManager.Static.toBuyJinBi(1);
			Assert.Equal(0, Diamonds);
			Assert.Equal(coins + 612000, Coins);
		}

		// the growth pack costs 150 diamonds: 149 opens the diamond gift pack instead, 150 buys hero +5 levels
		[Theory]
		[InlineData(149, 149, 1)]
		[InlineData(150, 0, 6)]
		public void GrowthPackNeedsItsPrice(float have, float left, int level)
		{
			Menu();
			Diamonds = have;
			GamePanelMain.Static.showShangchengPanel(100);
			Click("bt_chengzhang_buy");
			Assert.Equal(left, Diamonds);
			Assert.Equal(level, UiSaveDateManager.Static.getHeroLevel(1));
			Assert.Equal(have < 150, GameLiBaoPanel.Static.gameObject.activeSelf);
		}

		// a video's day count grows the same day (each view a longer cool-down from the ad table) and starts again on a new day
		[Fact]
		public void VideoDayCountSetsTheCoolDownAndResetsNextDay()
		{
			Battle();
			GameData2 d = DalmebexGameSaveManager2.Static.gameData;
			d.toAddOneDayVideoSeeCount(8);
			Assert.Equal(300, d.getVideoCoolTime(8));
			d.toAddOneDayVideoSeeCount(8);
			Assert.Equal(600, d.getVideoCoolTime(8));
			for (int i = 0; i < 5; i++) d.toAddOneDayVideoSeeCount(8);
			Assert.Equal(3600, d.getVideoCoolTime(8));   // past the table: its last cool-down

			GameData2.GameSeeVideoPayFor box = d.videoPayForList.Find(v => v.videoPayForId == 8);
			box.year -= 1;                                                  // the last view a year ago
			d.toAddOneDayVideoSeeCount(8);
			Assert.Equal(1, box.todayCount);
			Assert.Equal(300, d.getVideoCoolTime(8));

			d.setVideoLock(8, 300);
			Assert.InRange(d.getVideoOpenNeedSecond(8), 290, 300);
			System.DateTime before = System.DateTime.Now.AddMinutes(-2);   // locked two minutes ago
			box.year = before.Year; box.month = before.Month; box.day = before.Day;
			box.hour = before.Hour; box.minute = before.Minute; box.second = before.Second;
			Assert.InRange(d.getVideoOpenNeedSecond(8), 170, 180);
		}

		// the save is kept for this device only: a save written elsewhere (another key) is replaced by a new game (this device's
		// own save read back is the second start of the level-up and formation test)
		[Fact]
		public void SaveFromAnotherDeviceIsReplacedByANewGame()
		{
			string data = Battle();
			Coins = 100000;
			DalmebexGameSaveManager.Static.gameData.key = "another-device";
			GameStateManager.Static.toSaveGame();
			Battle(data);
			Assert.True(Coins < 100000, "coins " + Coins);
		}

		// the bag: a boss needs 4 free places; 10 diamonds buy 10 more places
		[Fact]
		public void BagNeedsFourPlacesForBossAndGrowsByTenForTenDiamonds()
		{
			Menu();
			int items = UiSaveDateManager.Static.getSmeltEquipList().Count;
			UiSaveDateManager.Static.setBagTotal(items + 4);
			Assert.False(SpriteWarning.Static.isBagNotEnoughForBoss());
			UiSaveDateManager.Static.setBagTotal(items + 3);
			Assert.True(SpriteWarning.Static.isBagNotEnoughForBoss());

			Click("bt_beibao");
			Click("bt_addItem");
			Diamonds = 9;
			Click("bt_kuochong_sure");
			Assert.Equal("钻石不足！", Message);
			Assert.Equal(items + 3, UiSaveDateManager.Static.getBagTotal());
			Diamonds = 10;
			Click("bt_kuochong_sure");
			Assert.False(Host.Kit.Find("kuochongBeiBaoPanel").activeSelf);
			Assert.Equal(items + 13, UiSaveDateManager.Static.getBagTotal());
			Assert.Equal(0, Diamonds);
			Assert.False(SpriteWarning.Static.isBagNotEnoughForBoss());
		}
	}
}
