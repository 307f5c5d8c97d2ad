// The main menu (GamePanelMain) as the game scene's UI prefab had it: the sub-panels that carry the game's scripts
// (skills, shop, formation, bag, growth pack, guide), the buttons that Unity's inspector wired to GamePanelMain's and the
// panels' click methods, the quit dialog's buttons and the divine-gear panel. Called by Scene.BuildGame before Go().
// Names are the ones the code looks up (Find) or the prefab's button names; the clicks only reach the game's own methods.
using UnityEngine;
using static Host.Kit;

namespace Host
{
	public static class Menus
	{
		// a button named name under parent (a placeholder: its label and sprites are made as code asks), wired to
		// target.method, and set on target's field when one is given
		static GameObject Bt(GameObject parent, string name, Component target, string method, string field = null)
		{
			GameObject b = Add(Ph(name, parent.transform), "UIButton BoxCollider");
			NGUIHost.Wire(b, (MonoBehaviour)target, method);
			if (field != null) Set(target, field, b);
			return b;
		}
		// a slider named name under parent whose change runs target.method(the slider's value), as NGUI's inspector binds it
		static void Slider(GameObject parent, string name, Component target, string method)
		{
			UISlider s = Kid(parent, name, "UISlider BoxCollider").GetComponent<UISlider>();
			EventDelegate d = new EventDelegate((MonoBehaviour)target, method);
			d.parameters[0] = new EventDelegate.Parameter { obj = s, field = "value" };
			s.onChange.Add(d);
		}
		// a sub-panel of the menu: a placeholder object (missing layout) with the game's script on it, set on owner.field
		static GameObject Panel(Component owner, string field, Transform parent, string spec)
		{
			GameObject p = Ph(field, parent);
			Add(p, "UIPanel " + spec);
			Set(owner, field, p);
			return p;
		}

		public static void Build(GameObject main)
		{
			WirePrefabs();
			Component gpm = C(main, "GamePanelMain");
			GameObject uiRoot = Find("UI Root");
			UIPanel mainPanel = main.GetComponent<UIPanel>();
			// the shop and the formation panel look GamePanelMain up beside themselves (parent.Find("GamePanelMain"))
			main.transform.SetParent(uiRoot.transform, false);

			// the hero head buttons, named as moveToSelectHero reads them (index order of checkHeroHeadUpRedTishi)
			var heads = (System.Collections.IList)Get(gpm, "listHeadBt");
			int[] headIds = { 2, 1, 5, 15, 12, 11 };
			for (int i = 0; i < heads.Count && i < 6; i++) ((Component)heads[i]).gameObject.name = "head" + headIds[i];
			Ph("renWuSlectWidget", main.transform);

			// skills
			GameObject jn = Panel(gpm, "jinengWidget", main.transform, "jinengWidget");
			Set(jn, "jinengWidget", "gamePanelMain", mainPanel);
			// bag and smelting
			GameObject bag = Panel(gpm, "beibaoPannel", main.transform, "beibaoRonglianPannel");
			Component bb = C(bag, "beibaoRonglianPannel");
			Set(bb, "beibaoPannel", bag);
			Set(bb, "gameMain_Panel", mainPanel);
			Bt(bag, "bt_ronglian", bb, "bt_ronglian_click", "bt_ronglian");
			Bt(bag, "bt_beibao_close", bb, "bt_closePanel");
			Bt(bag, "bt_addItem", bb, "bt_addItem_click");
			GameObject more = Panel(bb, "kuochongBeiBaoPanel", bag.transform, "");
			Bt(more, "bt_kuochong_sure", bb, "bt_kuochongBeiBao_sure_click");
			Bt(more, "bt_kuochong_cancel", bb, "bt_kuochongBeiBao_cancle_click");
			// growth pack / hero unlock
			GameObject sc = Panel(gpm, "shangChengPanel", main.transform, "ShangCheng");
			Component scc = C(sc, "ShangCheng");
			Set(scc, "shangChengPanel", sc);
			Set(scc, "gamePanelMain", mainPanel);
			Bt(sc, "bt_chengzhang_buy", scc, "bt_buy_click", "bt_buy");
			Bt(sc, "bt_jiesuo_buy", scc, "bt_buy1_click", "bt_buyH");
			// the shop (tabs and items wire themselves in Awake/initData)
			GameObject shop = (GameObject)Get(gpm, "shopPanel");
			shop.transform.SetParent(uiRoot.transform, false);
			Add(shop, "UIPanel GameShopPanel");
			// formation: three places (middle, left, right) and a draggable head per hero
			GameObject zx = Panel(gpm, "zhenxing_Panel", uiRoot.transform, "GameZhenxingPanel");
			Component zxc = C(zx, "GameZhenxingPanel");
			Set(zxc, "_zhenxingPanel", zx);
			Set(zxc, "gameMain_Panel", mainPanel);
			GameObject heroes = Kid(zx, "HeroWidget");
			Set(zxc, "_HeroWidget", heroes);
			Kid(heroes, "LocalPos1", "GameZhenLocalPos").transform.localPosition = new Vector3(0, 100, 0);
			Kid(heroes, "LocalPos2", "GameZhenLocalPos").transform.localPosition = new Vector3(-200, 0, 0);
			Kid(heroes, "LocalPos3", "GameZhenLocalPos").transform.localPosition = new Vector3(200, 0, 0);
			foreach (int id in new[] { 1, 2, 3, 4, 5, 11, 12, 13, 14, 15 })
				Kid(heroes, "hero" + id, "UISprite BoxCollider GameZhenLocalMove").transform.localPosition = new Vector3(500, 0, 0);
			List(zxc, "_iconItem", 10, "UIButton");
			Set(zxc, "_ItemWidget", Ph("ItemWidget", zx.transform));
			Bt(zx, "bt_zhenxing_close", zxc, "Do_Close_click");
			// the guide's hand
			GameObject guide = Panel(gpm, "guidePanel", main.transform, "");
			Add(Kid(guide, "handWidget"), "UIWidget guideHand");
			GameObject flash = Add(Ph("texiaoNextWidget", main.transform), "liZiMoveTest");
			Set(gpm, "texiaoNextWidget", flash);

			// GamePanelMain's own buttons (the prefab's inspector wiring)
			Bt(main, "bt_update", gpm, "updateButtonClick", "updateBt");
			Bt(main, "bt_yijianqianghua", gpm, "yijianqianghuaButtonClick", "bt_yijianqianghua");
			Bt(main, "bt_yijianhuanzhuang", gpm, "yijianhuanzhuangButtonClick", "bt_yijianhuanzhuang");
			Bt(main, "bt_jiesuo", gpm, "jiesuoButtonClick", "bt_jiesuo");
			Bt(main, "bt_left", gpm, "leftButtonClick");
			Bt(main, "bt_right", gpm, "rightButtonClick");
			Bt(main, "bt_zhandou", gpm, "bt_zhandou");
			Bt(main, "bt_zhenxing", gpm, "bt_zhenxing_click");
			Bt(main, "bt_jineng", gpm, "bt_jineng_click");
			Bt(main, "bt_beibao", gpm, "bt_beibao_click");
			Bt(main, "bt_shop", gpm, "bt_shopClick");
			Bt(main, "bt_jinbi", gpm, "bt_jinbiClick");
			Bt(main, "bt_zuanshi", gpm, "bt_zuanshiClick");
			Bt(main, "bt_tongji", gpm, "bt_tongjiClick");
			Bt(main, "bt_set", gpm, "bt_setClick");
			Bt(main, "bt_set_fanhui", gpm, "bt_set_fanhuiClick");
			Bt(main, "bt_shenqi", gpm, "be_shenqiClick", "bt_shenqi");
			Bt(main, "bt_ADshenqi", gpm, "bt_ADshenqiClick", "bt_ADshenqi");
			foreach (string m in new[] { "bt_inforClick", "bianshenButtonClick", "bt_wepon_Click", "bt_clothes_Click", "bt_wulingsuo_Click",
				"bt_shoes_Click", "bt_down_Click", "do_qianghuaBTClick", "bt_rewushuxingPannelOpen", "be_targetClick" })
				Bt(main, m, gpm, m);
			// the panels' close buttons: the statistics panel, the hero's attribute panel
			Bt((GameObject)Get(gpm, "tongjiPanel"), "bt_tongji_fanhuiClick", gpm, "bt_tongji_fanhuiClick");
			Bt(Panel(gpm, "rewushuxingPannel", main.transform, ""), "bt_rewushuxingPannelColse", gpm, "bt_rewushuxingPannelColse");
			// the settings' sliders (under the backgrounds that bt_setClick shows), wired to the music and effect volumes
			GameObject set = (GameObject)Get(gpm, "setPanel");
			Component music = C(Find("musicManager"), "musicManager");
			Slider(Kid(set, "musicBG", "UISprite"), "musicSlider", music, "setBgMusicVolum");
			Slider(Kid(set, "efectBG", "UISprite"), "effectSlider", music, "setEffectVolum");

			// the quit dialog (GamePanelQuit hides itself in Awake; Escape opens it)
			GameObject quit = Find("GamePanelQuit");
			Component q = C(quit, "GamePanelQuit");
			Bt(quit, "bt_quit_yes", q, "toTouchButtonYes");
			Bt(quit, "bt_quit_no", q, "toTouchButtonNo");
			// the free stage pack (shown 1.2 s after a stage banner, every stage but each third)
			GameObject free = Find("freeLibaoPannel");
			Bt(free, "bt_free_get", C(free, "freeLibaoPannel"), "bt_get");
			// divine gear (ShareUIpannel.showPanel(0) opens it)
			GameObject share = Find("ShareUIpannel");
			Component s = C(share, "ShareUIpannel");
			Panel(s, "shenZhuangPanel", share.transform, "ZhuangBeiPanel");
			Set(s, "shareUIpanel", share);
		}

		// the in-battle panel prefabs' buttons as their inspector wired them (Prefabs.Build makes the prefabs for each scene)
		static void WirePrefabs()
		{
			GameObject box = (GameObject)Resources.Load("GamePanelPrefab/GamePanelRadnomBox");
			Component rb = C(box, "RandomBox");
			Bt(box, "bt_box_yes", rb, "toTouchButtonYes", "buttonYes");
			Set(rb, "buttonNo", Ph("buttonNo", box.transform));
			Set(rb, "timeCountLabel", Kid(box, "timeCountLabel", "UILabel"));
			Bt(box, "bt_box_close", rb, "toTouchButtonClose");
			GameObject warn = (GameObject)Resources.Load("GamePanelPrefab/GamePanelSmeltWarning");
			Component sw = C(warn, "SpriteWarning");
			Set(sw, "label", Kid(warn, "label", "UILabel"));
			Set(sw, "timeLabel", Kid(warn, "timeLabel", "UILabel"));
			Bt(warn, "bt_warning_yes", sw, "toTouchButtonYes");
			Bt(warn, "bt_warning_no", sw, "toTouchButtonNo");
			GameObject ad = (GameObject)Resources.Load("GamePanelPrefab/GamePanelRewardAD");
			Component av = C(ad, "ADviewUI");
			Bt(ad, "bt_ad_watch", av, "bt_showADclick", "_bottomYes");
			Bt(ad, "bt_ad_wait", av, "bt_timeclick", "_bottomCutTime");
			Set(av, "_timeLabel", Kid(ad, "_timeLabel", "UILabel"));
			Bt(ad, "bt_ad_close", av, "bt_closeClick");
			GameObject libao = (GameObject)Resources.Load("GamePanelPrefab/GamePanelLibao");
			Component lb = C(libao, "GameLiBaoPanel");
			foreach (string w in new[] { "LB_BianShen", "LB_XianShi", "LB_ZuanShi", "LB_ZuanShi2", "LB_New_BianShenBao2", "LB_New_ZuanShiBao2",
				"LB_New_BianShenBao2_CL2", "LB_New_ZuanShiBao2_CL2" })
				Bt(Kid(libao, w), "bt_buy", lb, "do_BuyLibao");
			Bt(libao, "bt_libao_close", lb, "hiddenPanel");
			// the revive offer: diamonds (type A) or a video (type B, whose yes button the cool-down hides)
			GameObject fuHuo = (GameObject)Resources.Load("GamePanelPrefab/GamePanelFuHuo");
			Component fa = C(Kid(fuHuo, "typeA"), "fuHuoTypeA"), fb = C(Kid(fuHuo, "typeB"), "fuHuoTypeB");
			Bt(fa.gameObject, "toTouchButtonYes", fa, "toTouchButtonYes");
			Bt(fa.gameObject, "toTouchButtonNo", fa, "toTouchButtonNo");
			Bt(fb.gameObject, "bottomYesObj", fb, "toTouchButtonYes", "bottomYesObj");
			Bt(fb.gameObject, "toTouchButtonNo", fb, "toTouchButtonNo");
			// the fail panels: their buttons are the script's fields, the quit button a child
			GameObject fail = (GameObject)Resources.Load("GamePanelPrefab/GamePanelShiBai");
			Component sb = C(fail, "ShiBaiUi");
			foreach (string b in new[] { "A", "B_TypeA", "B_TypeB", "B_TypeC", "C_TypeA", "C_TypeB", "C_TypeC" })
				Bt(fail, "button" + b, sb, "toTouchButton" + b, "button" + b);
			Bt(fail, "toTouchButtonQuit", sb, "toTouchButtonQuit");
			Bt(fail, "mmShengJiObj", sb, "toTouch_MM_xiaoDuiShengJi", "mmShengJiObj");
			Bt(fail, "mmZhuangBeiObj", sb, "toTouch_MM_zhuangBeiShengJi", "mmZhuangBeiObj");
			GameObject failVideo = (GameObject)Resources.Load("GamePanelPrefab/GamePanelShiBaiVideo");
			Component sv = C(failVideo, "ShiBaiUiVideo");
			foreach (string b in new[] { "A", "B", "C" }) Bt(failVideo, "button" + b, sv, "toTouchButton" + b, "button" + b);
			Bt(failVideo, "toTouchButtonQuit", sv, "toTouchButtonQuit");
			// the boss drop panel: the next-stage button on the part (sonA) that hides when its time ends
			GameObject win = (GameObject)Resources.Load("GamePanelPrefab/GamePanelShengLi");
			Component bd = C(win, "BossDropUi");
			GameObject sonA = Ph("sonA", win.transform);
			Set(bd, "sonA", sonA);
			Bt(sonA, "toTouchButtonXiaYiGuan", bd, "toTouchButtonXiaYiGuan");
			// the idle reward's confirm button
			GameObject guaJi = (GameObject)Resources.Load("GamePanelPrefab/GamePanelGuaJi");
			Bt(guaJi, "toTouchButtonYes", C(guaJi, "uiGuaJiManager"), "toTouchButtonYes");
		}

		// after the scene's fields are filled: the shop finds its video-ad button itself (only when ads are on)
		public static void AfterGo()
		{
			Component c = C(Find("shopPanel"), "GameShopPanel");
			foreach (string f in new[] { "_bt_AD", "_bt_Wait", "_ad_label" }) Set(c, f, null);
		}
	}
}
