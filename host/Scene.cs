// The game scene (and the PK scene) as Unity's scene file would have had it: one object per scene script, created in the
// order their Awake/Start need, with the inspector values and the layout (children, NGUI parts) their code reads.
// Everything is built inactive, filled, then switched on in order, so Awake and Start run in that order.
using System.Collections.Generic;
using UnityEngine;
using static Host.Kit;

namespace Host
{
	public static class Scene
	{
		public static readonly List<GameObject> Roots = new List<GameObject>();

		static GameObject S(string name, string spec = "")
		{
			var g = new GameObject(name);
			g.SetActive(false);
			Add(g, spec);
			Roots.Add(g);
			return g;
		}
		// managers that need nothing but their own object, named after the script
		static void M(string scripts)
		{
			foreach (string s in scripts.Split(new[] { ' ', '\n', '\t' }, System.StringSplitOptions.RemoveEmptyEntries)) S(s, s);
		}
		// a button as wired in Unity's inspector: a click on obj runs script.method (on obj, or on the named scene object)
		static void Btn(string obj, string script, string method, string owner = null)
		{
			GameObject g = Find(obj);
			GameObject o = owner == null ? g : Find(owner);
			if (g == null || o == null || C(o, script) == null) return;
			UIButton b = g.GetComponent<UIButton>() ?? g.AddComponent<UIButton>();
			if (g.GetComponent<Collider>() == null) g.AddComponent<BoxCollider>();
			b.onClick.Add(new EventDelegate((MonoBehaviour)C(o, script), method));
		}
		static void Go()
		{
			foreach (GameObject g in Roots) Fill(g);
			foreach (GameObject g in Roots.ToArray()) g.SetActive(true);
		}

		public static void BuildGame()
		{
			Roots.Clear();
			Prefabs.Build();

			// data, tables, tools and the save: their Static is set in Awake/Start and GamePanelMain.Start reads them at once
			M(@"DalmebexCsvReader GameCsvManager dateTableManger
				FiveElementsManager DalmebexADManager PriceManager FirstGameDataManager GameValueTools GameEquipIconShowTools
				GameStatisticsManager DalmebexGameSaveManager DalmebexGameSaveManager2 GameSaveDateManager UiSaveDateManager userDateManger
				DalmebexAtlasManager GameStateManager MapMoveManager GameHcbManager GameLoadEnemyHelper EnemyInfoManager
				GamePlayingPayManager DalmebexGameAudioManager gameNewSoundEffect GameResult GameMovieManager ADunity
				EquipStarCreateManager EquipEffectValueCreateManager EquipSingleEffectCreateManager EquipEffectInfo
				StarEffectNumCreateManager HeroExtraEquipmentManager EquipDropManager BossDropManager BossDropEquipStarCreateManager
				BoxDropManager BoxDropEquipStarCreateManager RewardManager RandomBoxCreator SmeltManager GameShopBuyManager TeamManager
				HeroPlayerInformationManager");
			GameObject pim = S("PlayerInformationManager", "PlayerInformationManager");
			Set(pim, "PlayerInformationManager", "playerJumpUiMould", Prefabs.playerJumpUi);
			GameObject form = S("DalmebexPlayerFormationInfo", "DalmebexPlayerFormationInfo");
			Set(form, "DalmebexPlayerFormationInfo", "blendRate", 1f);

			// audio: one AudioSource per track/voice (placeholders), lists long enough for the indices the code uses
			M("musicManager GameBgMusicManager feiFeiMusic xiaoDaiDaiMusic zhuZhuXiaMusic");

			// the UI: NGUI's root and camera, the main menu and its panels, the loading splash, the panel parent
			Kid(S("UI Root"), "Camera", "Camera UICamera");
			GameObject main = S("GamePanelMain", "UIPanel GamePanelMain");
			Component gpm = C(main, "GamePanelMain");
			List(gpm, "listHeroObject", 6, "heroItem");
			List(gpm, "listHeadBt", 6);
			Ph("topButtons", main.transform);
			foreach (string p in new[] { "shopPanel", "libaoPanel", "setPanel", "heroPanel", "tongjiPanel", "roleUpdatePanel" })
				Set(gpm, p, Ph(p, main.transform));
			Add((GameObject)Get(gpm, "setPanel"), "setPannel");
			GameObject buy = S("GameBuyResult", "GameBuyResult");
			Set(buy, "GameBuyResult", "panelMain", C(main, "UIPanel"));

			GameObject loading = S("GameLoadingPanel", "UIPanel GameLoadingPanel");
			Kid(loading, "Panel/Btn_start", "UIButton BoxCollider");
			Kid(loading, "Panel/Btn_about", "UIButton BoxCollider");
			Kid(loading, "Panel/aboutWidget", "UIWidget TweenAlpha");
			Kid(loading, "Panel/aboutWidget/Btn_close", "UIButton BoxCollider");
			Kid(loading, "Panel/aboutWidget/inforLabel", "UILabel");
			Kid(loading, "Panel/logoInforImg", "UISprite");
			M("gameLoadingScript panelManager GamePanelManager");
			S("gameLoadingUi", "UISlider gameLoadingUi");

			// battle HUD (objects that hide themselves in Start are created active)
			Kid(S("enemyNumber", "enemyNumber"), "numLabel", "UILabel");
			S("guanKaSlider", "UISlider TweenPosition*2 guanKaSlider");
			GameObject stageNumber = S("guanKaNumber", "guanKaNumber");
			Set(stageNumber, "guanKaNumber", "numLabel", Kid(stageNumber, "numLabel", "UILabel"));
			Kid(S("gameCoin", "gameCoin"), "coinLabel", "UILabel");
			GameObject coinSprite = S("coinSprite", "UISprite TweenScale*2 coinSprite");
			OnDone(coinSprite, "TweenScale", 0, "toAnimationBigEnd");
			OnDone(coinSprite, "TweenScale", 1, "toAnimationSmallEnd");
			Kid(S("smallTeamUi", "UILabel smallTeamUi"), "levelLabel", "UILabel");
			S("mainMenuButton", "UISprite UIButton BoxCollider TweenScale*2 mainMenuButton");
			S("bossButton", "UISprite UIButton BoxCollider TweenPosition*2 TweenScale*2 bossButton");
			GameObject timer = S("uiTimeLogic", "TweenScale*2 uiTimeLogic");
			for (int i = 0; i < 10; i++) Kid(timer, "t" + i, i < 8 ? "UILabel" : "UISprite");
			GameObject info = S("guanKaUiInfo", "UIWidget TweenPosition*2 guanKaUiInfo");
			Kid(info, "guanKaNum", "UILabel"); Kid(info, "guanKaText", "UILabel"); Kid(info, "sprite", "UISprite");
			S("guanKaUiShow", "UISprite TweenScale*2 guanKaUiShow");
			S("gameOverBlack", "UISprite TweenAlpha*2 gameOverBlack");
			S("blackBgUiInfo", "UISprite TweenAlpha*2 blackBgUiInfo");
			Kid(S("gamePassUiInfo", "gamePassUiInfo"), "sprite", "UISprite TweenPosition*2");
			GameObject drop = S("dropEquipAnimationUi", "UISprite TweenPosition*2 dropEquipAnimationUi");
			for (int i = 0; i < 9; i++) Kid(drop, "d" + i, i == 2 ? "UILabel" : i == 8 ? "" : "UISprite");
			OnDone(drop, "TweenPosition", 0, "toEquipAnimationAppearEnd");
			OnDone(drop, "TweenPosition", 1, "toEquipAnimationDisappearEnd");
			foreach (string b in new[] { "TeHuiLiBaoButton", "BianShenLiBaoButton", "ZuanShiLiBaoButton", "shenZhuangButton", "randomVideoRewardButton",
				"androidAdButton" })
				S(b, "UISprite UIButton BoxCollider " + b);
			M(@"guanKaAnimationLogic gamePassAnimationLogic bossWarnningAnimationLogic freeLibaoPannel GamePanelQuit ShareUIpannel GetInfoManager
				teachSprite spineTeachingMove guideHand spineMainButtonFinger spineGuaJi");
			GameObject freeLibao = Find("freeLibaoPannel");
			if (freeLibao != null) foreach (string k in new[] { "BG", "Label1", "Label2", "Label3", "Label4", "widget1" }) Ph(k, freeLibao.transform);
			S("gameEnemyBullet");

			// the road, the camera, the team
			GameObject map = S("GameMapController", "GameMapController");
			GameObject cam = S("Main Camera", "Camera camerFollowScript");
			cam.transform.position = new Vector3(0, 4.18f, -0.13f);
			cam.transform.rotation = Quaternion.Euler(38, 0, 0);
			Set(cam, "camerFollowScript", "mainCamera", cam.GetComponent<Camera>());
			// the drag input after playerManagerScript: its Update moves the centre that playerManagerScript.Update resets to the middle hero
			M("playerManagerScript dalmebexInputController");
			GameObject pui = S("playerUiManager", "playerUiManager");
			Set(pui, "playerUiManager", "playerUiMould", Prefabs.playerUi);
			Set(pui, "playerUiManager", "teachingBigSkill", S("teachingBigSkill", "UISprite teachBigSkill"));

			// enemies: waves, stage info, moulds, ini tables, the pass counter
			GameObject bossHp = S("bossHp", "UISlider bossHp");
			GameObject ec = S("GameEnemyCreate", "GameEnemyCreate");
			Set(ec, "GameEnemyCreate", "cameraTransform", cam.transform);
			Set(ec, "GameEnemyCreate", "mapObj", map);
			Set(ec, "GameEnemyCreate", "bossHp", bossHp);
			Set(ec, "GameEnemyCreate", "enemyHpMould", Prefabs.enemyHp);
			M("GameEnemyPlace GameEnemyIniManager EnemyMouldManager GamePassManager GuanKaInfo");

			// bullets, effects, drops, damage numbers
			GameObject pbc = S("PlayerBulletCreator", "PlayerBulletCreator");
			Set(pbc, "PlayerBulletCreator", "isOpenPlayerBullet", true);
			foreach (var kv in Prefabs.heroBullets) Set(pbc, "PlayerBulletCreator", kv.Key, kv.Value);
			M("PlayerBulletColliderManager GameBulletManager GameBulletMould");
			GameObject ebc = S("EnemyBulletCreator", "EnemyBulletCreator");
			foreach (var kv in Prefabs.enemyCreators) Set(ebc, "EnemyBulletCreator", kv.Key, kv.Value);
			GameObject fx = S("GameEffectCreator", "GameEffectCreator");
			Set(fx, "GameEffectCreator", "gameEffectMould", Kid(fx, "gameEffectMould", "gameEffectMould"));
			foreach (var kv in Prefabs.effects) Set(fx, "GameEffectCreator", kv.Key, kv.Value);
			GameObject extra = S("ExtraEffectManager", "ExtraEffectManager");
			foreach (string h in Prefabs.HeroIds)
			{
				Set(extra, "ExtraEffectManager", "extraEffectHero" + h + "_Mould", Prefabs.extraEffect);
				Set(extra, "ExtraEffectManager", "extraEffectHero" + h + "Position", new Vector3(0, 0, 3));
				Set(extra, "ExtraEffectManager", "delayTimeHero" + h, 0.1f);
			}
			GameObject gold = S("GameGoldCreate", "GameGoldCreate");
			foreach (var kv in Prefabs.gold) Set(gold, "GameGoldCreate", kv.Key, kv.Value);
			GameObject eqDrop = S("EquipDropCreate", "EquipDropCreate");
			Set(eqDrop, "EquipDropCreate", "equipDrop_Mould", Prefabs.equipDrop);
			Set(eqDrop, "EquipDropCreate", "equipCard_Mould", Prefabs.equipDrop);
			Set(S("normalHurtLabelManager", "normalHurtLabelManager"), "normalHurtLabelManager", "normalHurtLabel_Mould", Prefabs.normalLabel);
			Set(S("critHurtLabelManager", "critHurtLabelManager"), "critHurtLabelManager", "critHurtLabel_Mould", Prefabs.critLabel);

			Btn("teachingBigSkill", "playerUiManager", "toTouchTeachingBigSkill", "playerUiManager");
			Btn("bossButton", "GamePassManager", "toTouchBossButton", "GamePassManager");
			Btn("mainMenuButton", "GameHcbManager", "toTouchGamePlayingMainIcon", "GameHcbManager");
			Btn("shenZhuangButton", "shenZhuangButton", "toTouchShenZhuangButton");
			Btn("randomVideoRewardButton", "randomVideoRewardButton", "toTouchRewardButton");
			Btn("TeHuiLiBaoButton", "TeHuiLiBaoButton", "toTouchTeHuiButton");
			Btn("BianShenLiBaoButton", "BianShenLiBaoButton", "toTouchBianShenButton");
			Btn("ZuanShiLiBaoButton", "ZuanShiLiBaoButton", "toTouchZuanShiButton");
			Menus.Build(main);
			Go();
			// fields that the code fills itself at run time (a placeholder there would pass its null checks)
			foreach (var f in new[] { "playerManagerScript.playerMiddle", "playerManagerScript.playerLeft", "playerManagerScript.playerRight",
				"playerUiManager.middlePlayerUi", "playerUiManager.leftPlayerUi", "playerUiManager.rightPlayerUi", "GamePanelMain.curHeadButton" })
			{
				string[] p = f.Split('.');
				GameObject g = Find(p[0]);
				if (g != null && C(g, p[0]) != null && Get(C(g, p[0]), p[1]) is GameObject o && o.isPlaceholder) Set(C(g, p[0]), p[1], null);
			}
			Menus.AfterGo();
		}

		// the PK scene (no entry in the game: a separate Unity scene): map, two teams, bullets, effects, camera
		public static void BuildPk()
		{
			Roots.Clear();
			Prefabs.Build();
			M("DalmebexCsvReader GameStateManager PkCalculateTools PkMapCsvReader PkMapManager");
			GameObject fx = S("pkEffectCreator", "pkEffectCreator");
			foreach (string m in new[] { "effectHit_Mould", "effectHit2_Mould", "effectHit3_Mould" }) Set(fx, "pkEffectCreator", m, Prefabs.pkHit);
			GameObject bc = S("pkPlayerBulletCreator", "pkPlayerBulletCreator");
			foreach (var kv in Prefabs.pkBullets) Set(bc, "pkPlayerBulletCreator", kv.Key, kv.Value);
			GameObject cam = S("Main Camera", "Camera PkCameraFollow");
			Set(cam, "PkCameraFollow", "mainCamera", cam.GetComponent<Camera>());
			PkTeamManager down = S("PkTeamDown", "PkTeamManager").GetComponent<PkTeamManager>();
			PkTeamManager up = S("PkTeamUp", "PkTeamManager").GetComponent<PkTeamManager>();
			down.pkTeam = PkCalculateTools.PkTeam.PK_TEAM_DOWN;
			up.pkTeam = PkCalculateTools.PkTeam.PK_TEAM_UP;
			down.oppPkTeamManager = up;
			up.oppPkTeamManager = down;
			Go();
		}
	}
}
