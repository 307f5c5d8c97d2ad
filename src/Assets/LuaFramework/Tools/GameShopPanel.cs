/*
 * Runs the in-game shop panel, with four tabs (diamonds, gold, props and equipment packs). Each
 * tab's items are filled from a JSON table picked by tab index through path, which keeps the same
 * 0–3 order as _widgetItem and _btnItem. Awake must run before initData, because initData builds
 * each tab's items from the widget roots that Awake collects. Diamond and equipment purchases
 * start an external payment and are credited later by ZuanShiPayOkDown or PayWuqiOk. Gold and prop
 * purchases are paid for at once from the diamond balance. Update polls the ad cooldown and
 * refreshes the currency labels every frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GameShopPanel : MonoBehaviour
{
	private int _btnNum;

	private UILabel _jinbiLabel;

	private UILabel _zuanshiLabel;

	private UISprite _wuqiBg;

	private UISprite _wuqiMessage;

	private UISprite _chengSeImg;

	private GameObject _btnWuqiBtn;

	private GameObject _btnWuqiYiGouMaiBtn;

	/// <summary>
	/// Index into heroIDArray (0–5) for the hero whose equipment pack is shown; it selects the
	/// icon, the player level and the purchase record.
	/// </summary>
	private int _wuqiNum = 1;

	private int _wuqiTag;

	/// <summary>
	/// Row id in shop_equip.json picked by GetShowIconID; every equipment price, star, equipment
	/// and purchase lookup reads this row.
	/// </summary>
	private int _wuqiTableID;

	private UILabel _wuqiHeroName;

	private GameObject _wuqiIconGuang;

	/// <summary>
	/// Table file per tab, indexed 0 diamonds, 1 gold, 2 equipment, 3 props, matching the order of
	/// _widgetItem and _btnItem.
	/// </summary>
	private List<string> path = new List<string>();

	private string zuanshiPath = "shop_diamonds.json";

	private string jinbiPath = "shop_gold.json";

	private string daojuPath = "shop_prop.json";

	private string wuqiPath = "shop_equip.json";

	private List<GameObject> _widgetItem = new List<GameObject>();

	private List<GameObject> _btnItem = new List<GameObject>();

	private List<GameObject> _zuanshiItem = new List<GameObject>();

	private List<GameObject> _jinbiItem = new List<GameObject>();

	private List<GameObject> _daojuItem = new List<GameObject>();

	private List<UISprite> _wuqiItemImg = new List<UISprite>();

	private List<UISprite> _kuangImg = new List<UISprite>();

	private List<UISprite> _ItemBg = new List<UISprite>();

	private List<UIButton> _wuqiIcon = new List<UIButton>();

	private List<GameObject> _effect = new List<GameObject>();

	/// <summary>
	/// Hero ids shown on the equipment tab, in the same order as the _wuqiIcon buttons, so position
	/// i in both refers to the same hero.
	/// </summary>
	private List<int> heroIDArray = new List<int>();

	public bool addADitemEnd;

	public static GameShopPanel Static;

	/// <summary>
	/// True when the shop was opened from gameplay; Do_Close then sends the player back to battle
	/// and clears the flag.
	/// </summary>
	public bool showByGameIn;

	/// <summary>
	/// Tag of the diamond item whose payment is in progress; it is static and read back by
	/// ZuanShiPayOkDown once the payment completes.
	/// </summary>
	private static int temp;

	public UISprite _ad_showImg;

	public UILabel _ad_mianfeiLabel;

	public UIButton _ad_button;

	public UIButton _bt_AD;

	public UIButton _bt_Wait;

	public UILabel _ad_label;

	/// <summary>
	/// Last item tag clicked on a diamond buy, ad or wait button.
	/// </summary>
	public int payID;

	private void Awake()
	{
		// Publishes this instance as the shared singleton before any other setup, so other code
		// reaches the panel through Static.
		GameShopPanel.Static = this;
		InitPath();
		UIButton component = base.gameObject.transform.Find("bt_fanhui").GetComponent<UIButton>();
		EventDelegate value = new EventDelegate(delegate
		{
			this.Do_Close();
		});
		component.onClick.Clear();
		component.onClick.Add(value);
		_widgetItem.Add(base.gameObject.transform.Find("widgetZuanshi").gameObject);
		_widgetItem.Add(base.gameObject.transform.Find("widgetJinbi").gameObject);
		_widgetItem.Add(base.gameObject.transform.Find("widgetWuqi").gameObject);
		_widgetItem.Add(base.gameObject.transform.Find("widgetDaoju").gameObject);
		_btnItem.Add(base.gameObject.transform.Find("img_shop_bg/bt_zuanshi").gameObject);
		_btnItem.Add(base.gameObject.transform.Find("img_shop_bg/bt_jinbi").gameObject);
		_btnItem.Add(base.gameObject.transform.Find("img_shop_bg/bt_wuqi").gameObject);
		_btnItem.Add(base.gameObject.transform.Find("img_shop_bg/bt_daoju").gameObject);
		// Binds tabs 0, 1 and 3 to Do_Item_List with their own index; j is a per-iteration copy so
		// each delegate keeps its own value.
		for (int i = 0; i < 4; i++)
		{
			int j = i;
			if (j != 2)
			{
				EventDelegate value2 = new EventDelegate(delegate
				{
					this.Do_Item_List(j);
				});
				_btnItem[j].GetComponent<UIButton>().onClick.Clear();
				_btnItem[j].GetComponent<UIButton>().onClick.Add(value2);
			}
		}
		_jinbiLabel = base.gameObject.transform.Find("img_bottomSprite/img_jinbiBGSprite/numLabel").GetComponent<UILabel>();
		_zuanshiLabel = base.gameObject.transform.Find("img_bottomSprite/img_zuanshiBGSprite/numLabel").GetComponent<UILabel>();
	}

	/// <summary>
	/// Fills the diamond, gold, prop and equipment tabs and then opens the tab given by type (0–3),
	/// so it needs Awake to have run first.
	/// </summary>
	public void initData(int type)
	{
		Debug.LogError("商店 initData type " + type);
		InitZuanShiWidget();
		InitJinBiWidget();
		InitDaoJuWidget();
		InitWuqiWidget();
		Do_Item_List(type);
	}

	public void setShowByGmaeIn(bool isS)
	{
		showByGameIn = isS;
	}

	private void Update()
	{
		// The ad and wait buttons exist only after the first diamond item is set up with ads on,
		// so the cooldown polling is skipped until then.
		if ((bool)_bt_AD)
		{
			// Ad slot 4 is the one tied to the free diamond item; while its cooldown runs, the
			// wait button shows the remaining time instead.
			if (ADmanager.checkADcutdowOver(4))
			{
				NGUITools.SetActive(_bt_AD.gameObject, true);
				NGUITools.SetActive(_bt_Wait.gameObject, false);
			}
			else
			{
				_ad_label.text = ADmanager.getADcutdowNowTime(4);
				NGUITools.SetActive(_bt_Wait.gameObject, true);
				NGUITools.SetActive(_bt_AD.gameObject, false);
			}
		}
		UpDateLabel();
	}

	private void InitPath()
	{
		path.Clear();
		path.Add(zuanshiPath);
		path.Add(jinbiPath);
		path.Add(wuqiPath);
		path.Add(daojuPath);
		// The six hero ids are fixed here and must stay in step with the six equipment icons that
		// UpdateWuqiWidgetIcon walks.
		heroIDArray.Clear();
		heroIDArray.Add(1);
		heroIDArray.Add(2);
		heroIDArray.Add(5);
		heroIDArray.Add(11);
		heroIDArray.Add(12);
		heroIDArray.Add(15);
	}

	private void InitZuanShiWidget()
	{
		// Child names are 1-based (img_item1…img_item6), while tags and list indices are 0-based
		// and table row ids are tag + 1.
		for (int i = 1; i <= 6; i++)
		{
			_zuanshiItem.Add(_widgetItem[0].transform.Find("img_item" + i).gameObject);
			UpDataZuanShiWidget(i - 1);
		}
	}

	private void UpDataZuanShiWidget(int tag)
	{
		// A row with an empty First column counts as absent, so its slot is hidden and its buy
		// button never gets a handler.
		if (GetJsonMessage(0, tag + 1, "First") == string.Empty)
		{
			_zuanshiItem[tag].SetActive(false);
			return;
		}
		UpDataZuanSHiItem(tag);
		UIButton component = _zuanshiItem[tag].transform.Find("bt_goumai").GetComponent<UIButton>();
		// The delegate captures the tag parameter, so each buy button pays for its own slot.
		EventDelegate value = new EventDelegate(delegate
		{
			this.Do_Pay_Zuanshi(tag);
		});
		component.onClick.Clear();
		component.onClick.Add(value);
	}

	private void UpDataZuanSHiItem(int tag)
	{
		// Diamond slots map to price ids counting down from 306, for example tag 0 → 306 and tag 5
		// → 301; Do_Pay_Zuanshi uses the same mapping.
		int num = 306 - tag;
		UILabel component = _zuanshiItem[tag].transform.Find("Label").GetComponent<UILabel>();
		component.text = dateTableManger.Static.getValueByIDandItem("shop_price.json", num, "pricepoint");
		// The Price column drives the quantity label, and the Diamonds column drives the
		// buy-button amount shown before the 元购买 suffix.
		float num2 = float.Parse(GetJsonMessage(0, tag + 1, "Price"));
		int num3 = int.Parse(GetJsonMessage(0, tag + 1, "Diamonds"));
		string text = "赠送";
		string text2 = "赠送";
		int isFirstBuyItem = GameDateShare.GetIsFirstBuyItem(0, tag);
		int num4 = int.Parse(GetJsonMessage(0, tag + 1, "First"));
		// Bonus after the first purchase is Total minus Price, for example Total 70 and Price 60
		// give x10.
		float num5 = float.Parse(GetJsonMessage(0, tag + 1, "Total")) - num2;
		UILabel component2 = _zuanshiItem[tag].transform.Find("numLabel").GetComponent<UILabel>();
		UILabel component3 = _zuanshiItem[tag].transform.Find("bt_goumai/payNumLabel").GetComponent<UILabel>();
		UILabel component4 = _zuanshiItem[tag].transform.Find("img_zengsong/WZLabel").GetComponent<UILabel>();
		UILabel component5 = _zuanshiItem[tag].transform.Find("img_zengsong/zengsongNumLabel").GetComponent<UILabel>();
		GameObject gameObject = _zuanshiItem[tag].transform.Find("firstTip").gameObject;
		UISprite component6 = _zuanshiItem[tag].transform.Find("img_zengsong").GetComponent<UISprite>();
		UISprite component7 = _zuanshiItem[tag].transform.Find("img_Sprite").GetComponent<UISprite>();
		component7.spriteName = dateTableManger.Static.getValueByIDandItem(path[0], tag + 1, "Photo");
		// On the LIANTONG phone type the shown quantity is doubled and the bonus badge is hidden.
		if (GameDateShare.cur_phoneType == GameDateShare.phoneType_LIANTONG)
		{
			component2.text = "x" + GameValueTools.Static.getCoinLabelString(num2 * 2f);
			NGUITools.SetActive(component6.gameObject, false);
		}
		else
		{
			component2.text = "x" + GameValueTools.Static.getCoinLabelString(num2);
			NGUITools.SetActive(component6.gameObject, true);
		}
		component3.text = num3 + "元购买";
		// Before the first purchase the bonus is Price × (First − 1), for example Price 60 and
		// First 2 give x60. This matches PayZuanShiOk, which credits Price × First.
		if (isFirstBuyItem == 0)
		{
			gameObject.SetActive(true);
			component4.text = text2;
			component5.text = "x" + GameValueTools.Static.getCoinLabelString((float)num4 * num2 - num2);
		}
		else
		{
			gameObject.SetActive(false);
			component4.text = text;
			component5.text = "x" + GameValueTools.Static.getCoinLabelString(num5);
		}
		// With ads on, the first diamond slot swaps its paid button for the ad buttons. They are
		// looked up and wired only once, and both start hidden until Update picks the one to show.
		if (tag == 0)
		{
			UIButton component8 = _zuanshiItem[tag].transform.Find("bt_goumai").GetComponent<UIButton>();
			if (ADmanager.getIsOpenAD())
			{
				NGUITools.SetActive(component8.gameObject, false);
				if (!_bt_AD)
				{
					_bt_AD = _zuanshiItem[tag].transform.Find("bt_AD").GetComponent<UIButton>();
					_bt_Wait = _zuanshiItem[tag].transform.Find("bt_ADwait").GetComponent<UIButton>();
					_ad_label = _bt_Wait.transform.Find("payNumLabel").GetComponent<UILabel>();
					NGUITools.SetActive(_bt_AD.gameObject, false);
					NGUITools.SetActive(_bt_Wait.gameObject, false);
					EventDelegate value = new EventDelegate(delegate
					{
						this._bt_ADclick(tag);
					});
					_bt_AD.onClick.Clear();
					_bt_AD.onClick.Add(value);
					EventDelegate value2 = new EventDelegate(delegate
					{
						this._bt_Waitclick(tag);
					});
					_bt_Wait.onClick.Clear();
					_bt_Wait.onClick.Add(value2);
				}
			}
			else
			{
				UIButton component9 = _zuanshiItem[tag].transform.Find("bt_AD").GetComponent<UIButton>();
				UIButton component10 = _zuanshiItem[tag].transform.Find("bt_ADwait").GetComponent<UIButton>();
				NGUITools.SetActive(component9.gameObject, false);
				NGUITools.SetActive(component10.gameObject, false);
				NGUITools.SetActive(component8.gameObject, true);
			}
		}
		// The sixth diamond slot is filled and wired but then always hidden.
		if (tag == 5)
		{
			NGUITools.SetActive(_zuanshiItem[tag], false);
		}
	}

	private void InitJinBiWidget()
	{
		for (int i = 1; i <= 6; i++)
		{
			_jinbiItem.Add(_widgetItem[1].transform.Find("img_item" + i).gameObject);
			UpDataJinBiWidget(i - 1);
		}
	}

	private void UpDataJinBiWidget(int tag)
	{
		if (GetJsonMessage(1, tag + 1, "First") == string.Empty)
		{
			_jinbiItem[tag].SetActive(false);
			return;
		}
		UpDataJinBiItem(tag);
		UIButton component = _jinbiItem[tag].transform.Find("bt_goumai").GetComponent<UIButton>();
		EventDelegate value = new EventDelegate(delegate
		{
			this.Do_Pay_Jinbi(tag);
		});
		component.onClick.Clear();
		component.onClick.Add(value);
	}

	/// <summary>
	/// Same layout as the diamond item, but the Diamonds column here is the diamond cost of the
	/// gold pack. The first-purchase bonus shows the full First × Price with no x prefix.
	/// </summary>
	private void UpDataJinBiItem(int tag)
	{
		float num = float.Parse(GetJsonMessage(1, tag + 1, "Price"));
		float num2 = float.Parse(GetJsonMessage(1, tag + 1, "Diamonds"));
		string text = "赠送";
		string text2 = "首次";
		int isFirstBuyItem = GameDateShare.GetIsFirstBuyItem(1, tag);
		int num3 = int.Parse(GetJsonMessage(1, tag + 1, "First"));
		float num4 = float.Parse(GetJsonMessage(1, tag + 1, "Total")) - num;
		UILabel component = _jinbiItem[tag].transform.Find("numLabel").GetComponent<UILabel>();
		UILabel component2 = _jinbiItem[tag].transform.Find("bt_goumai/payNumLabel").GetComponent<UILabel>();
		UILabel component3 = _jinbiItem[tag].transform.Find("img_zengsong/WZLabel").GetComponent<UILabel>();
		UILabel component4 = _jinbiItem[tag].transform.Find("img_zengsong/zengsongNumLabel").GetComponent<UILabel>();
		component.text = "x" + GameValueTools.Static.getCoinLabelString(num);
		component2.text = num2 + string.Empty;
		if (isFirstBuyItem == 0)
		{
			component3.text = text2;
			component4.text = GameValueTools.Static.getCoinLabelString((float)num3 * num);
		}
		else
		{
			component3.text = text;
			component4.text = "x" + GameValueTools.Static.getCoinLabelString(num4);
		}
	}

	private void InitDaoJuWidget()
	{
		for (int i = 1; i <= 6; i++)
		{
			_daojuItem.Add(_widgetItem[3].transform.Find("img_item" + i).gameObject);
			UpDataDaoJuWidget(i - 1);
		}
	}

	private void UpDataDaoJuWidget(int tag)
	{
		if (GetJsonMessage(3, tag + 1, "First") == string.Empty)
		{
			_daojuItem[tag].SetActive(false);
			return;
		}
		UpDataDaoJuItem(tag);
		UIButton component = _daojuItem[tag].transform.Find("bt_goumai").GetComponent<UIButton>();
		EventDelegate value = new EventDelegate(delegate
		{
			this.Do_Pay_Daoju(tag);
		});
		component.onClick.Clear();
		component.onClick.Add(value);
	}

	/// <summary>
	/// Prop rows are parsed as integers; Paynum is the diamond cost and the icon columns fill both
	/// the item and the bonus badge.
	/// </summary>
	private void UpDataDaoJuItem(int tag)
	{
		int num = int.Parse(GetJsonMessage(3, tag + 1, "Price"));
		int num2 = int.Parse(GetJsonMessage(3, tag + 1, "Paynum"));
		string text = "赠送";
		string text2 = "首次";
		int isFirstBuyItem = GameDateShare.GetIsFirstBuyItem(3, tag);
		int num3 = int.Parse(GetJsonMessage(3, tag + 1, "First"));
		int num4 = int.Parse(GetJsonMessage(3, tag + 1, "Total")) - num;
		string jsonMessage = GetJsonMessage(3, tag + 1, "DesName");
		UILabel component = _daojuItem[tag].transform.Find("ItemName").GetComponent<UILabel>();
		UISprite component2 = _daojuItem[tag].transform.Find("Sprite").GetComponent<UISprite>();
		UISprite component3 = _daojuItem[tag].transform.Find("img_zengsong/Sprite").GetComponent<UISprite>();
		UISprite component4 = _daojuItem[tag].transform.Find("img_Sprite").GetComponent<UISprite>();
		UILabel component5 = _daojuItem[tag].transform.Find("numLabel").GetComponent<UILabel>();
		UILabel component6 = _daojuItem[tag].transform.Find("bt_goumai/payNumLabel").GetComponent<UILabel>();
		UILabel component7 = _daojuItem[tag].transform.Find("img_zengsong/WZLabel").GetComponent<UILabel>();
		UILabel component8 = _daojuItem[tag].transform.Find("img_zengsong/zengsongNumLabel").GetComponent<UILabel>();
		component.text = jsonMessage;
		component2.spriteName = GetJsonMessage(3, tag + 1, "sIcon");
		component3.spriteName = GetJsonMessage(3, tag + 1, "sIcon");
		component4.spriteName = GetJsonMessage(3, tag + 1, "Icon");
		component5.text = "x" + GameValueTools.Static.getCoinLabelString(num);
		component6.text = num2 + string.Empty;
		if (isFirstBuyItem == 0)
		{
			component7.text = text2;
			// First-purchase amount is First × Price, the same amount PayDaoJuOk credits the first
			// time.
			component8.text = num3 * num + string.Empty;
		}
		else
		{
			component7.text = text;
			component8.text = "x" + GameValueTools.Static.getCoinLabelString(num4) + string.Empty;
		}
	}

	/// <summary>
	/// Shows each hero icon's Sprite overlay while the hero is still locked; Do_Pay_Wuqi refuses to
	/// sell a pack to a hero for whom getHeroHaslockByID is false.
	/// </summary>
	public void UpdateWuqiWidgetIcon()
	{
		for (int i = 0; i < 6; i++)
		{
			bool flag = !userDateManger.Static.getHeroHaslockByID(heroIDArray[i]);
			GameObject gameObject = _wuqiIcon[i].gameObject.transform.Find("Sprite").gameObject;
			gameObject.SetActive(flag);
		}
	}

	/// <summary>
	/// Looks up one column of one row in the table for tab type, where type indexes path (0
	/// diamonds, 1 gold, 2 equipment, 3 props).
	/// </summary>
	private string GetJsonMessage(int type, int id, string item)
	{
		return dateTableManger.Static.getValueByIDandItem(path[type], id, item);
	}

	/// <summary>
	/// Shows the equipment pack for one hero. It picks the table row, shows either the buy button
	/// or the already-bought button, sets the price text and quality badge, fills each equipment
	/// icon with stars, and then refreshes the frames.
	/// </summary>
	private void GetShowIcon(int heroID, int heroLevel)
	{
		_wuqiBg.spriteName = "zb_libao" + heroID;
		_wuqiTableID = GetShowIconID(heroID, heroLevel);
		// The row counts as bought only when it equals the row recorded for this hero, so the two
		// buttons are always shown one at a time.
		_btnWuqiBtn.SetActive(_wuqiTableID != GameDateShare.GetIsBuyHeroZhuangbei(heroID));
		_btnWuqiYiGouMaiBtn.SetActive(_wuqiTableID == GameDateShare.GetIsBuyHeroZhuangbei(heroID));
		int num = int.Parse(dateTableManger.Static.getValueByIDandItem("shop_equip.json", _wuqiTableID, "Paynum"));
		Debug.LogError("heroID " + heroID + " .............. ............... " + heroLevel + " PayId " + num);
		string text = dateTableManger.Static.getValueByIDandItem("shop_price.json", num, "price") + "元购买";
		_btnWuqiBtn.transform.Find("Label").GetComponent<UILabel>().text = text;
		// The badge is JPWZ only for the pay id equal to gamePayManager.PAYID_SD_ShengZhuang_ZI;
		// any other pay id gets ZZWZ.
		if (num == gamePayManager.PAYID_SD_ShengZhuang_ZI)
		{
			_chengSeImg.spriteName = "JPWZ";
		}
		else
		{
			_chengSeImg.spriteName = "ZZWZ";
		}
		string[] array = GameDateShare.GetArrayByString(dateTableManger.Static.getValueByIDandItem(path[2], _wuqiTableID, "equipmentid"), ',');
		Debug.LogError("YES a:" + _wuqiTableID + " b:" + path[2]);
		Debug.LogError("YES:" + dateTableManger.Static.getValueByIDandItem(path[2], _wuqiTableID, "star"));
		int num2 = int.Parse(dateTableManger.Static.getValueByIDandItem(path[2], _wuqiTableID, "star"));
		int num3 = 0;
		int num4 = array.Length;
		// The comma-separated equipmentid list is shown in order in _wuqiItemImg, so it may hold
		// no more ids than there are item images.
		while (num3 < num4)
		{
			_wuqiItemImg[num3].spriteName = UiSaveDateManager.Static.getEquipDropById(int.Parse(array[num3])).iconName;
			// Each icon has five star sprites. The first getStarNumberByLevel(star) of them are
			// enabled with the star image, and the rest are disabled.
			for (int i = 0; i < 5; i++)
			{
				string name = "star" + (i + 1);
				UISprite component = _wuqiItemImg[num3].transform.Find(name).GetComponent<UISprite>();
				if (GameEquipIconShowTools.Static.getStarNumberByLevel(num2) > i)
				{
					component.spriteName = GameDateShare.getStarImgName(num2);
					component.enabled = true;
				}
				else
				{
					component.enabled = false;
				}
			}
			num3++;
		}
		UpDateKuangIcon();
	}

	/// <summary>
	/// Turns off every effect child, then sets the message sprite to o5, sets background and frame
	/// sprites for the pack's star level, and turns on the o3 child of each of the four effect
	/// roots.
	/// </summary>
	private void UpDateKuangIcon()
	{
		SetAllEffect();
		_wuqiMessage.spriteName = GetSpriteKuangStr(5);
		for (int i = 0; i < 4; i++)
		{
			_ItemBg[i].spriteName = GetSpriteKuangStr(1);
			_kuangImg[i].spriteName = GetSpriteKuangStr(2);
			GameObject gameObject = _effect[i].transform.Find(GetSpriteKuangStr(3)).gameObject;
			gameObject.SetActive(value: true);
		}
	}

	private void SetAllEffect()
	{
		for (int i = 0; i < 4; i++)
		{
			int childCount = _effect[i].transform.childCount;
			for (int j = 0; j < childCount; j++)
			{
				GameObject gameObject = _effect[i].transform.GetChild(j).gameObject;
				gameObject.SetActive(value: false);
			}
		}
	}

	/// <summary>
	/// Returns o followed by num when num is above 2, for example 3 → o3. For 1 it returns the
	/// bottom sprite, and for other values the frame sprite, both for the current row's star level.
	/// </summary>
	private string GetSpriteKuangStr(int num)
	{
		int num2 = int.Parse(dateTableManger.Static.getValueByIDandItem(path[2], _wuqiTableID, "star"));
		if (num > 2)
		{
			string text = "o";
			return text + num;
		}
		if (num == 1)
		{
			return GameEquipIconShowTools.Static.getBottomNameByLevel(num2);
		}
		return GameEquipIconShowTools.Static.getFrameNameByLevel(num2);
	}

	/// <summary>
	/// Picks which equipment row to offer a hero. Rows are numbered heroID × 1000 + 1 onward, for
	/// example hero 5 → 5001, 5002…, and each row's guanka value is compared with the level of the
	/// row already bought and the hero's level.
	/// </summary>
	private int GetShowIconID(int heroID, int heroLevel)
	{
		int num = -1;
		int num2 = 0;
		int num3 = -1;
		// A recorded purchase sets a floor: only rows with a higher guanka than the bought row
		// stay eligible. With nothing bought the floor is −1.
		if (GameDateShare.GetIsBuyHeroZhuangbei(heroID) != 0)
		{
			Debug.LogError("!!!!!!SSS!!!!!!!!!!!!!!!!!" + path[2] + "   " + GameDateShare.GetIsBuyHeroZhuangbei(heroID) + "  heroID " + heroID);
			num3 = int.Parse(dateTableManger.Static.getValueByIDandItem(path[2], GameDateShare.GetIsBuyHeroZhuangbei(heroID), "guanka"));
		}
		Debug.LogError("!!!!!!!!!!!!!!!!!!!!!!!" + GameDateShare.GetIsBuyHeroZhuangbei(heroID));
		List<int> list = new List<int>();
		int tabelCount = dateTableManger.Static.getTabelCount(path[2]);
		for (int i = 0; i < tabelCount; i++)
		{
			int num4 = heroID * 1000 + 1 + i;
			string valueByIDandItem = dateTableManger.Static.getValueByIDandItem(path[2], num4, "guanka");
			// The scan stops at the first row whose guanka is "1" or empty, or after as many rows
			// as the table holds.
			if (valueByIDandItem.CompareTo("1") == 0 || valueByIDandItem == string.Empty)
			{
				Debug.LogError("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@" + num4 + "....." + tabelCount);
				break;
			}
			Debug.LogError("length:" + valueByIDandItem.Length);
			Debug.LogError("guanka" + valueByIDandItem);
			int num5 = int.Parse(valueByIDandItem);
			if (num3 >= num5)
			{
				continue;
			}
			list.Add(num4);
			// Of the eligible rows, keeps the one with the highest guanka still below heroLevel.
			// For example, guankas 10, 20 and 30 with level 25 pick the 20 row.
			if (heroLevel > num5 && num < num5)
			{
				num = num5;
				num2 = num4;
			}
		}
		Debug.LogError("@####################################@@@@@@@@@" + num2);
		// If no eligible row is below the hero's level, falls back to the eligible row with the
		// lowest guanka. For example, after buying the 20 row at level 25 only 30 remains, so the
		// 30 row is chosen.
		if (num2 == 0)
		{
			int count = list.Count;
			if (count == 0)
			{
				// With no eligible rows, returns the recorded purchase, so the bought row stays
				// displayed.
				return GameDateShare.GetIsBuyHeroZhuangbei(heroID);
			}
			num = int.Parse(dateTableManger.Static.getValueByIDandItem(path[2], list[0], "guanka"));
			num2 = list[0];
			for (int j = 1; j < count; j++)
			{
				int num6 = int.Parse(dateTableManger.Static.getValueByIDandItem(path[2], list[j], "guanka"));
				if (num6 < num)
				{
					num = num6;
					num2 = list[j];
				}
			}
		}
		return num2;
	}

	private void UpDateLabel()
	{
		// Diamonds are shown truncated to a whole number, while coins go through the shared coin
		// formatter.
		_zuanshiLabel.text = string.Empty + (int)UiSaveDateManager.Static.getTotalDiamond();
		_jinbiLabel.text = GameValueTools.Static.getCoinLabelString(UiSaveDateManager.Static.getTotalCoin());
	}

	/// <summary>
	/// Equipment icon handler: moves the highlight onto icon num, makes it the current hero and
	/// redraws that hero's pack.
	/// </summary>
	public void DO_Touch_Icon(int num)
	{
		_wuqiIconGuang.transform.localPosition = _wuqiIcon[num].gameObject.transform.localPosition;
		_wuqiTag = num;
		int heroLevel = UiSaveDateManager.Static.getGamePlayer(heroIDArray[_wuqiTag]).heroLevel;
		GetShowIcon(heroIDArray[_wuqiTag], heroLevel);
	}

	public void _bt_ADclick(int num)
	{
		payID = num;
		// Only the first diamond slot has an ad, and the ad is shown only once slot 4's cooldown
		// has run out.
		if (num == 0 && ADmanager.checkADcutdowOver(4))
		{
			ADmanager.doShowAD(4);
		}
	}

	public void _bt_Waitclick(int num)
	{
		payID = num;
		if (num == 0)
		{
			GamePanelMain component = base.gameObject.transform.parent.gameObject.transform.Find("GamePanelMain").GetComponent<GamePanelMain>();
			// Shows a toast with the remaining cooldown followed by the "free afterwards" text.
			string showStr = ADmanager.getADcutdowNowTime(4) + "后可免费！";
			component.showLessResTishi(showStr);
		}
	}

	public void Do_Pay_Zuanshi(int num)
	{
		payID = num;
		// Starts the external payment with the same 306 − tag price id used for the labels. The
		// tag is kept in temp for ZuanShiPayOkDown.
		gamePayManager.doGamePay(306 - num);
		temp = num;
	}

	/// <summary>
	/// Payment-complete callback for diamonds. If SDKUnityCallbackListener.isBuFa3 is set, the flag
	/// is cleared and BuFaId replaces temp as the tag to credit.
	/// </summary>
	public void ZuanShiPayOkDown()
	{
		if (SDKUnityCallbackListener.isBuFa3)
		{
			SDKUnityCallbackListener.isBuFa3 = false;
			temp = SDKUnityCallbackListener.BuFaId;
		}
		MonoBehaviour.print("商店钻石购买按钮" + temp);
		PayZuanShiOk(temp);
		UpDateLabel();
		GameBuyResult.Static.DoPayResult("1");
	}

	public void doBuyOk()
	{
	}

	public void Do_Pay_Jinbi(int num)
	{
		Debug.LogError("Do_Pay_Jinbi  购买   金币 。。。。。tag" + num);
		// The Diamonds column of a gold row is its diamond cost. Balances are floats, so the cost
		// is compared and subtracted as a float.
		int num2 = int.Parse(GetJsonMessage(1, num + 1, "Diamonds"));
		float totalDiamond = UiSaveDateManager.Static.getTotalDiamond();
		if ((float)num2 <= totalDiamond)
		{
			UiSaveDateManager.Static.setTotalDiamond(totalDiamond - (float)num2);
			PayJinBiOk(num);
			UpDateLabel();
			GamePanelMain component = base.gameObject.transform.parent.gameObject.transform.Find("GamePanelMain").GetComponent<GamePanelMain>();
			string showStr = "购买成功！";
			component.showLessResTishi(showStr);
		}
		else
		{
			GamePanelMain component2 = base.gameObject.transform.parent.gameObject.transform.Find("GamePanelMain").GetComponent<GamePanelMain>();
			string showStr2 = "钻石不足！";
			component2.showLessResTishi(showStr2);
			// When diamonds fall short, the diamond gift panel is also offered on every channel
			// except CHANEL_UNICOM.
			if (!GameDateShare.checkIsCurChanel(GameDateShare.CHANEL_UNICOM))
			{
				GameLiBaoPanel.Static.showPanel(gamePayManager.PAYID_libao_zuanshi);
			}
		}
	}

	public void Do_Pay_Daoju(int num)
	{
		Debug.LogError("Do_Pay_Daoju  购买   道具 。。。。。tag" + num);
		int num2 = int.Parse(GetJsonMessage(3, num + 1, "Paynum"));
		float totalDiamond = UiSaveDateManager.Static.getTotalDiamond();
		if ((float)num2 <= totalDiamond)
		{
			UiSaveDateManager.Static.setTotalDiamond(totalDiamond - (float)num2);
			PayDaoJuOk(num);
			UpDateLabel();
			GamePanelMain component = base.gameObject.transform.parent.gameObject.transform.Find("GamePanelMain").GetComponent<GamePanelMain>();
			string showStr = "购买成功！";
			component.showLessResTishi(showStr);
			// Unlike the gold purchase, a prop purchase also sets GamePanelMain's
			// isNeedCheckRedImg.
			component.isNeedCheckRedImg = true;
		}
		else
		{
			GamePanelMain component2 = base.gameObject.transform.parent.gameObject.transform.Find("GamePanelMain").GetComponent<GamePanelMain>();
			string showStr2 = "钻石不足！";
			component2.showLessResTishi(showStr2);
			if (!GameDateShare.checkIsCurChanel(GameDateShare.CHANEL_UNICOM))
			{
				GameLiBaoPanel.Static.showPanel(gamePayManager.PAYID_libao_zuanshi);
			}
		}
	}

	public void Do_Pay_Wuqi()
	{
		int heroID = heroIDArray[_wuqiTag];
		// Refuses the purchase while the current hero is locked, using the same check as the icon
		// overlay in UpdateWuqiWidgetIcon.
		if (!userDateManger.Static.getHeroHaslockByID(heroID))
		{
			GamePanelMain component = base.gameObject.transform.parent.gameObject.transform.Find("GamePanelMain").GetComponent<GamePanelMain>();
			string showStr = "请先解锁人物！";
			component.showLessResTishi(showStr);
			return;
		}
		// Pays for the row that GetShowIcon last picked; PayWuqiOk credits that same row once
		// payment completes.
		int payid = int.Parse(dateTableManger.Static.getValueByIDandItem("shop_equip.json", _wuqiTableID, "Paynum"));
		gamePayManager.doGamePay(payid);
	}

	public void PayZuanShiOk(int num)
	{
		int num2 = int.Parse(GetJsonMessage(0, num + 1, "Price"));
		int num3 = int.Parse(GetJsonMessage(0, num + 1, "Diamonds"));
		int isFirstBuyItem = GameDateShare.GetIsFirstBuyItem(0, num);
		int num4 = int.Parse(GetJsonMessage(0, num + 1, "First"));
		int num5 = int.Parse(GetJsonMessage(0, num + 1, "Total"));
		float totalDiamond = UiSaveDateManager.Static.getTotalDiamond();
		// The first purchase credits Price × First and later ones credit Total; the amount added
		// is measured afterwards as the balance difference.
		if (isFirstBuyItem == 0)
		{
			UiSaveDateManager.Static.setTotalDiamond(totalDiamond + (float)(num2 * num4));
		}
		else
		{
			UiSaveDateManager.Static.setTotalDiamond(totalDiamond + (float)num5);
		}
		RewardPanel.Static.toInitReward();
		float num6 = UiSaveDateManager.Static.getTotalDiamond() - totalDiamond;
		// While isShowZuanShiK is false, the reward popup shows no diamond line and the flag is
		// set back to true, so only that one popup leaves it out.
		if (SDKUnityCallbackListener.isShowZuanShiK)
		{
			RewardPanel.Static.toAddZuanShi(num6);
		}
		else
		{
			SDKUnityCallbackListener.isShowZuanShiK = true;
		}
		RewardPanel.Static.toBeginShowReward();
		// Marks the slot as bought before redrawing it, so the label switches to the
		// repeat-purchase bonus.
		GameDateShare.SetIsFirstBuyItem(0, num, 1);
		UpDataZuanSHiItem(num);
	}

	/// <summary>
	/// Credits gold by the same first-purchase and later-purchase rule as diamonds, always lists
	/// the gain in the reward popup, then marks the slot bought and redraws it.
	/// </summary>
	public void PayJinBiOk(int num)
	{
		float num2 = float.Parse(GetJsonMessage(1, num + 1, "Price"));
		int isFirstBuyItem = GameDateShare.GetIsFirstBuyItem(1, num);
		int num3 = int.Parse(GetJsonMessage(1, num + 1, "First"));
		int num4 = int.Parse(GetJsonMessage(1, num + 1, "Total"));
		float totalCoin = UiSaveDateManager.Static.getTotalCoin();
		if (isFirstBuyItem == 0)
		{
			UiSaveDateManager.Static.setTotalCoin(totalCoin + num2 * (float)num3);
		}
		else
		{
			UiSaveDateManager.Static.setTotalCoin(totalCoin + (float)num4);
		}
		RewardPanel.Static.toInitReward();
		float num5 = UiSaveDateManager.Static.getTotalCoin() - totalCoin;
		RewardPanel.Static.toAddJinBi(num5);
		RewardPanel.Static.toBeginShowReward();
		GameDateShare.SetIsFirstBuyItem(1, num, 1);
		UpDataJinBiItem(num);
	}

	public void PayDaoJuOk(int num)
	{
		int num2 = int.Parse(GetJsonMessage(3, num + 1, "Price"));
		int isFirstBuyItem = GameDateShare.GetIsFirstBuyItem(3, num);
		int num3 = int.Parse(GetJsonMessage(3, num + 1, "First"));
		int num4 = int.Parse(GetJsonMessage(3, num + 1, "Total"));
		// Type 1 credits strengthen stones and type 2 credits skill stones, truncated to int. Any
		// other type credits nothing but still marks the slot bought.
		int num5 = int.Parse(GetJsonMessage(3, num + 1, "Type"));
		float num6 = 0f;
		if (num5 == 1)
		{
			num6 = UiSaveDateManager.Static.getTotalStrengthenStone();
			if (isFirstBuyItem == 0)
			{
				UiSaveDateManager.Static.setTotalStrengthenStone(num6 + (float)(num2 * num3));
			}
			else
			{
				UiSaveDateManager.Static.setTotalStrengthenStone(num6 + (float)num4);
			}
			RewardPanel.Static.toInitReward();
			float num7 = UiSaveDateManager.Static.getTotalStrengthenStone() - num6;
			RewardPanel.Static.toAddQiangHuaShi(num7);
			RewardPanel.Static.toBeginShowReward();
		}
		else if (num5 == 2)
		{
			num6 = UiSaveDateManager.Static.getTotalSkillStone();
			if (isFirstBuyItem == 0)
			{
				UiSaveDateManager.Static.setTotalSkillStone((int)(num6 + (float)(num2 * num3)));
			}
			else
			{
				UiSaveDateManager.Static.setTotalSkillStone((int)(num6 + (float)num4));
			}
			RewardPanel.Static.toInitReward();
			float num8 = UiSaveDateManager.Static.getTotalSkillStone() - num6;
			RewardPanel.Static.toAddJiNengShi(num8);
			RewardPanel.Static.toBeginShowReward();
		}
		GameDateShare.SetIsFirstBuyItem(3, num, 1);
		UpDataDaoJuItem(num);
	}

	/// <summary>
	/// Grants every equipment id in the current row at the row's star level and lists each one in
	/// the reward popup. It then records the row as this hero's purchase and redraws, so
	/// GetShowIconID moves on to a higher row.
	/// </summary>
	public void PayWuqiOk()
	{
		dateTableManger.Static.getValueByIDandItem(path[2], _wuqiTableID, "Paynum");
		string[] array = GameDateShare.GetArrayByString(dateTableManger.Static.getValueByIDandItem(path[2], _wuqiTableID, "equipmentid"), ',');
		int star = int.Parse(dateTableManger.Static.getValueByIDandItem(path[2], _wuqiTableID, "star"));
		int num = 0;
		int num2 = array.Length;
		while (num < num2)
		{
			UiSaveDateManager.Static.toBuyEquipById(int.Parse(array[num]), star);
			num++;
		}
		RewardPanel.Static.toInitReward();
		int num3 = 0;
		int num4 = array.Length;
		while (num3 < num4)
		{
			int id = int.Parse(array[num3]);
			int star2 = star;
			EquipDropManager.EquipDrop equipDropById = EquipDropManager.Static.getEquipDropById(id);
			RewardPanel.Static.toAddZhuangBei(equipDropById.iconName, star2, equipDropById.name);
			num3++;
		}
		RewardPanel.Static.toBeginShowReward();
		GameDateShare.SetIsBuyHeroZhuangbei(heroIDArray[_wuqiTag], _wuqiTableID);
		int heroLevel = UiSaveDateManager.Static.getGamePlayer(heroIDArray[_wuqiTag]).heroLevel;
		GetShowIcon(heroIDArray[_wuqiTag], heroLevel);
	}

	/// <summary>
	/// Shows only tab num, together with its selection highlight. Opening the equipment tab always
	/// resets to the first hero.
	/// </summary>
	public void Do_Item_List(int num)
	{
		UpDateLabel();
		for (int i = 0; i < 4; i++)
		{
			GameObject gameObject = _btnItem[i].gameObject.transform.Find("img_xuanzhong").gameObject;
			gameObject.SetActive(i == num);
			_widgetItem[i].SetActive(i == num);
		}
		if (num == 2)
		{
			_wuqiTag = 0;
			int heroLevel = UiSaveDateManager.Static.getGamePlayer(heroIDArray[_wuqiTag]).heroLevel;
			GetShowIcon(heroIDArray[_wuqiTag], heroLevel);
		}
	}

	/// <summary>
	/// Hides the panel. When it was opened from gameplay, it calls GamePanelMain's bt_zhandou and
	/// clears fuHuoTypeA's stopTime. It always resets showByGameIn and then calls
	/// showAndroidChaPing(1).
	/// </summary>
	private void Do_Close()
	{
		base.gameObject.SetActive(value: false);
		if (showByGameIn)
		{
			GamePanelMain.Static.bt_zhandou();
			fuHuoTypeA.Static.stopTime = false;
		}
		showByGameIn = false;
		gamePayManager.showAndroidChaPing(1);
	}

	public void Do_show()
	{
		base.gameObject.SetActive(value: true);
	}
}
