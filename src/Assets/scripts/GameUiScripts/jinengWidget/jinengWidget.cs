/*
 * Runs a skill-upgrade panel for one hero: it lists that hero's skills from the "skill.json"
 * table, shows each skill's level and stone cost, and upgrades skills. Start publishes Static and
 * invokes Init one second later. Init looks up the child objects and calls InitHeroMessage(1),
 * which loads the hero level and rebuilds the grid through InitData. InitData destroys and
 * recreates every row. UpData refreshes the existing rows in place by their "Item" + index names.
 * InitData, UpData, Do_item_UpJineng and CheckIsCanTouch share one upgrade rule: the skill is
 * below _maxLevel, the cap from Math_getJinengUpLevel exceeds the skill level, and the stone total
 * covers the cost.
 */
using UnityEngine;
using System.Collections.Generic;
public class jinengWidget : MonoBehaviour
{
	/// <summary>
	/// 静态查询
	/// </summary>
	public static jinengWidget Static;

	//绿砖动画
	GameObject LZ_label;
	/// <summary>
	/// Cached skill-stone total, refreshed only by UpdateLvZuan. InitData and UpData compare costs
	/// against it, while Do_item_UpJineng reads the saved total directly.
	/// </summary>
	int _jinengShiNum = 0;
	//技能滚动条
	GameObject Scroll_GridPanel;
	//滚动条
	GameObject ScrollPanel;
	//消息盒子
	GameObject _messagePanel;
	//消息标签
	UILabel _messageLabel;
	//战力盒子
	GameObject _zhanliPanel;

	/// <summary>
	/// Row index whose upgrade effect is showing. HiddenEffect reads it one second later, so a
	/// second upgrade within that second redirects the hide to the newer row.
	/// </summary>
	int _touchTag;
	/// <summary>
	/// Hero 1 at level 1 until InitHeroMessage replaces both.
	/// </summary>
	int _heroId = 1;
	int _heroLevel = 1;
	
	//游戏主页面
	public UIPanel gamePanelMain;
	//资源路径
	string path = "skill.json";
	//技能列表
	List<int> HeroJinengArray = new List<int>();
	/// <summary>
	/// Skill level cap. At 100 or above, a skill shows "已满级" and cannot be upgraded.
	/// </summary>
	static int _maxLevel = 100;
	// Use this for initialization
	void Start ()
	{
		Static = this;
		// Until Init runs one second later, the panel and label fields are null, so InitData,
		// UpData and the message methods need Init to have run first.
		Invoke("Init",1);
	}


	// Update is called once per frame
	void Update ()
	{

	}
	
	/// <summary>
	/// Inits the hero message.
	/// </summary>
	/// <param name="heroid">Heroid.</param>
	public void InitHeroMessage (int heroid)
	{
		// The hero level is read before InitData so the rebuilt rows compare skill levels against
		// this hero's cap.
		_heroId = heroid;
		_heroLevel = UiSaveDateManager.Static.getHeroLevel (_heroId);
		InitData ();
	}

	void Init ()
	{
		// Each Find path must match the prefab hierarchy. A missing child makes .gameObject throw
		// here.
		LZ_label = transform.Find ("QHS_num_Label").gameObject;
		ScrollPanel = transform.Find ("Scroll View").gameObject;
		Scroll_GridPanel = transform.Find ("Scroll View/Grid").gameObject;

		
		_messagePanel = transform.Find ("MessagePanel").gameObject;
		_messageLabel = _messagePanel.transform.Find ("MessageBg/Label").GetComponent<UILabel> ();
		
		_zhanliPanel = transform.Find ("ZhanLiPanel").gameObject;
		_zhanliPanel.SetActive (true);
		
		// Starts with the detail popup hidden until a skill icon is pressed.
		Do_item_MessageEnd ();
		
		UpdateLvZuan ();
		InitHeroMessage (1);
	}

	/// <summary>
	/// 更新绿砖
	/// </summary>
	public void UpdateLvZuan ()
	{
		// The cast drops any fraction of the saved stone total.
		_jinengShiNum = (int)UiSaveDateManager.Static.getTotalSkillStone ();
		LZ_label.GetComponent<UILabel> ().text = _jinengShiNum + string.Empty;
    }
	
	/// <summary>
	/// Inits the hero jineng message.
	/// </summary>
	public void InitHeroJinengMessage ()
	{
		// The table count minus one is passed as the highest ID to scan. For example, a count of
		// 11 checks skill IDs 1 through 10.
		HeroJinengArray.Clear ();
		//获得技能表总长度
		int tabelLen = dateTableManger.Static.getTabelCount (path) - 1;
		
		//通过英雄ID获得相关技能
		HeroJinengArray = GetJinengIdByHeroId (tabelLen, _heroId);
	}


	/// <summary>
	/// Inits the data.
	/// </summary>
	public void InitData ()
	{

		UpdateLvZuan ();
		InitHeroJinengMessage ();

		// Puts the scroll view back at its fixed start position with a zero clip offset, so a list
		// rebuilt for another hero does not keep the old scroll.
		ScrollPanel.transform.localPosition = new Vector3(0f,-270f,0f);
		UIPanel UIPcs = ScrollPanel.transform.GetComponent<UIPanel> ();
		UIPcs.clipOffset = new Vector3(0f,0f,0f);

		//获得网格
		UIGrid tempGrid = Scroll_GridPanel.GetComponent<UIGrid> ();

		// DestroyImmediate is needed because Destroy waits until the end of the frame. With
		// Destroy, childCount would never drop and this loop would not end, and old rows would
		// clash with the new "Item" names.
		while (Scroll_GridPanel.transform.childCount > 0) {
			DestroyImmediate (Scroll_GridPanel.transform.GetChild (0).gameObject);
		}
		int minLength = 4;
		int jinengArrayLength = HeroJinengArray.Count;

		// Always builds at least four rows. For example, 2 skills give 2 real rows plus 2
		// placeholders, and 6 skills give 6 rows with no placeholder.
		int itemCount = minLength > jinengArrayLength ? minLength : jinengArrayLength;


		for (int i = 0; i < itemCount; i++) {

			// A copy made per iteration; the lambdas below capture it, so each row's handlers keep
			// their own index instead of the loop's final value.
			int numTag = i;
			if (i < jinengArrayLength) {
				int thisJinengId = HeroJinengArray [numTag];
				string skName = dateTableManger.Static.getValueByIDandItem (path, thisJinengId, "name");
				string typeName = dateTableManger.Static.getValueByIDandItem (path, thisJinengId, "type");
				int skLevel = UiSaveDateManager.Static.getHeroSkillLevel (_heroId, thisJinengId);
				// The stone cost of the next upgrade depends on the skill type and its current
				// level.
				int usejinengShiNum = GameDateShare.Math_getJinengShiNum (int.Parse (typeName), skLevel);



				GameObject item = NGUITools.AddChild (Scroll_GridPanel, (GameObject)Resources.Load ("GameUiPanelLogic/uiPrafabs/jineng_itemBg"));
				item.layer = Scroll_GridPanel.layer;
				// UpData, ShowUpEffect, HiddenEffect, Do_item_Message and Do_Zhanli_Show all
				// locate rows by this name.
				item.name = "Item" + numTag;
				// Provisional offsets only; the grid's Reposition at the end lays the rows out.
				item.transform.localPosition = new Vector3 (0f, 1 - i, 0f);
				item.transform.localScale = new Vector3(0.55f,0.55f,0.55f);

				GameObject upJinengBt = item.transform.Find ("zhuangbeiBt").gameObject;
				GameObject jinengImg = item.transform.Find ("itemImg").gameObject;
				GameObject wuqiNameLabel = item.transform.Find ("wuqiNameLabel").gameObject;
				GameObject jntypeWidget = item.transform.Find ("jntypeWidget").gameObject;
				
				GameObject ylquan = upJinengBt.transform.Find ("tips").gameObject;
				GameObject gjSprite = upJinengBt.transform.Find ("Sprite").gameObject;
				GameObject needDengji = upJinengBt.transform.Find ("TipsLabel").gameObject;
				GameObject bgImg = upJinengBt.transform.Find ("bgImg").gameObject;
				UILabel btLabel = upJinengBt.transform.Find ("Label").GetComponent<UILabel> ();
				
				GameObject jinengSuoImg = item.transform.Find ("bjImg").gameObject;//技能锁
				GameObject jinengSuoImgBg = jinengImg.transform.Find ("IconBg").gameObject;
				jinengSuoImg.SetActive (false);
				jinengSuoImgBg.SetActive (false);
				
				UILabel jinengLabel = item.transform.Find ("gongjiNumLabel").GetComponent<UILabel> ();
				UILabel jshBtLabel = upJinengBt.transform.Find ("LZLabel").GetComponent<UILabel> ();
				
				//子图层
				upJinengBt.layer = item.layer;
				jinengImg.layer = item.layer;
				wuqiNameLabel.layer = item.layer;
				jntypeWidget.layer = item.layer;
				ylquan.layer = item.layer;
				gjSprite.layer = item.layer;
				needDengji.layer = item.layer;
				bgImg.layer = item.layer;
				jinengSuoImg.layer = item.layer;
				jinengSuoImgBg.layer = item.layer;
				jinengLabel.gameObject.layer = item.layer;
				jshBtLabel.gameObject.layer = item.layer;
				item.transform.Find ("gongjiLabel").gameObject.layer = item.layer;
				btLabel.gameObject.layer = item.layer;
				
				GameObject itemBgNull=item.transform.Find("itemImgbg").gameObject;
				itemBgNull.layer=item.layer;
				itemBgNull.transform.GetChild(0).gameObject.layer=item.layer;


				jinengImg.GetComponent<UISprite> ().spriteName = dateTableManger.Static.getValueByIDandItem (path, thisJinengId, "icon");

				wuqiNameLabel.GetComponent<UILabel> ().text = skName;
				jinengLabel.text = skLevel + string.Empty;
				
				//jn类型图片
				for (int j = 1; j <= 3; j++) {
					// The type column is compared as text with "1", "2" and "3". Exactly one type
					// icon is shown when the type is 1 to 3, and none otherwise.
					if (string.Equals (j + string.Empty, typeName)) {
						jntypeWidget.transform.Find ("type" + j).gameObject.SetActive (true);
					} else {
						jntypeWidget.transform.Find ("type" + j).gameObject.SetActive (false);
					}
					jntypeWidget.transform.Find ("type" + j).gameObject.layer = item.layer;
				}
				
				//显示升级钻或金币的背景
				bgImg.SetActive (true);
				
				// A false result is handled as a locked hero: the button is disabled, the lock
				// icons appear, and the stone cost is hidden.
				if (!userDateManger.Static.getHeroHaslockByID (_heroId)) {
					//未解锁禁止升级
					ylquan.SetActive (false);
					
					gjSprite.SetActive (false);
					jshBtLabel.gameObject.SetActive (false);
					upJinengBt.GetComponent<UIButton> ().isEnabled = false;
					
					jinengSuoImg.SetActive (true);
					jinengSuoImgBg.SetActive (true);
					
					btLabel.text = "[484848]升级";
					
				} else if (skLevel >= _maxLevel) {
					//满级不能升
					ylquan.SetActive (false);
					
					gjSprite.SetActive (false);
					jshBtLabel.gameObject.SetActive (false);
					upJinengBt.GetComponent<UIButton> ().isEnabled = false;
					
					needDengji.SetActive (true);
					needDengji.GetComponent<UILabel> ().text = "已满级" ;
					
					btLabel.text = "[484848]升级";
				} else if (GameDateShare.Math_getJinengUpLevel (int.Parse (typeName), _heroLevel) > skLevel) {
					//可以升级
					ylquan.SetActive (usejinengShiNum <= _jinengShiNum);
					gjSprite.SetActive (true);
					bgImg.SetActive (usejinengShiNum > _jinengShiNum);
					jshBtLabel.gameObject.SetActive (true);
					upJinengBt.GetComponent<UIButton> ().isEnabled = true;
					btLabel.text = "[0f0c5d]升级";
					needDengji.SetActive (false);
				} else {
					//等级不足不能升级
					btLabel.text = "[484848]升级";
					ylquan.SetActive (false);
					gjSprite.SetActive (false);
					jshBtLabel.gameObject.SetActive (false);
					needDengji.SetActive (true);
					// Asks for the hero level needed for the next skill level, skLevel + 1.
					int needLv = GameDateShare.Math_getJinengUpNeedLevel (int.Parse (typeName), skLevel + 1);
					needDengji.GetComponent<UILabel> ().text = "需要等级" + needLv ;
					
				}
				
				// The cost text is set in every branch, even where its label is hidden.
				jshBtLabel.text = string.Empty + usejinengShiNum;
				
				// Touchs the SK item.
				// 按下技能id显示详情
				EventDelegate ed = new EventDelegate (() => {  
					Do_item_Message (numTag);  
				});
				
				EventDelegate ef = new EventDelegate (() => {  
					Do_item_MessageEnd ();  
				});
				
				jinengImg.GetComponent<UIEventTrigger> ().onPress.Add(ed);
				
				jinengImg.GetComponent<UIEventTrigger> ().onClick.Add(ef);
				jinengImg.GetComponent<UIEventTrigger> ().onDragEnd.Add(ef);
				jinengImg.GetComponent<UIEventTrigger> ().onRelease.Add(ef);
				
				
				// Updates the skill.
				// 更新数据
				EventDelegate ec = new EventDelegate (() => {  
					// Captures this row's skill ID and index so the button upgrades the right
					// skill.
					Do_item_UpJineng (thisJinengId, numTag);  
				});
				
				upJinengBt.GetComponent<UIButton> ().onClick.Add (ec);

			} else {
				// Placeholder rows get no handlers or lookups, and their index is never used by
				// the skill methods.
				GameObject item = NGUITools.AddChild (Scroll_GridPanel, (GameObject)Resources.Load ("GameUiPanelLogic/uiPrafabs/jineng_itemBgNull"));
				item.transform.localScale = new Vector3(0.55f,0.55f,0.55f);
				item.name = "Item" + numTag;
				item.transform.localPosition = new Vector3 (0f, 1 - i, 0f);
				
			}
			
		}
		// Setting the flag and calling Reposition makes the grid place the new rows in this frame.
		tempGrid.repositionNow = true;
		tempGrid.Reposition ();
		
	}


	/// <summary>
	/// Updates the data.
	/// 更新ui显示
	/// </summary>
	public void UpData ()
	{
		// Assumes the rows Item0 to Item(Count-1) built by InitData for the same HeroJinengArray
		// still exist. The locked-hero case is handled only in InitData.
		for (int i = 0,itemLen=HeroJinengArray.Count; i < itemLen; i++) {
			int numTag = i;
			string typeName = dateTableManger.Static.getValueByIDandItem (path, HeroJinengArray [i], "type");
			
			int skLevel = UiSaveDateManager.Static.getHeroSkillLevel (_heroId, HeroJinengArray [i]);
			int usejinengShiNum = GameDateShare.Math_getJinengShiNum (int.Parse (typeName), skLevel);
			//升级图片 - 大于等于实际等级不能升
			
			
			GameObject item = Scroll_GridPanel.transform.Find ("Item" + numTag).gameObject;
			GameObject upJinengBt = item.transform.Find ("zhuangbeiBt").gameObject;
			
			GameObject ylquan = upJinengBt.transform.Find ("tips").gameObject;
			GameObject gjSprite = upJinengBt.transform.Find ("Sprite").gameObject;
			GameObject needDengji = upJinengBt.transform.Find ("TipsLabel").gameObject;
			GameObject bgImg = upJinengBt.transform.Find ("bgImg").gameObject;
			UILabel btLabel = upJinengBt.transform.Find ("Label").GetComponent<UILabel> ();
			
			UILabel jinengLabel = item.transform.Find ("gongjiNumLabel").GetComponent<UILabel> ();
			UILabel jshBtLabel = upJinengBt.transform.Find ("LZLabel").GetComponent<UILabel> ();
			jinengLabel.text = skLevel + string.Empty;
			jshBtLabel.text = string.Empty + usejinengShiNum;
			
			// Provisional value; the branch below may override it.
			ylquan.SetActive (usejinengShiNum <= _jinengShiNum);
			
			bgImg.SetActive (true);
			
			if (skLevel >= _maxLevel) {
				//满级不能升
				btLabel.text = "[484848]升级";
				ylquan.SetActive (false);
				gjSprite.SetActive (false);
				jshBtLabel.gameObject.SetActive (false);
				upJinengBt.GetComponent<UIButton> ().isEnabled = false;
				
				needDengji.SetActive (true);
				needDengji.GetComponent<UILabel> ().text = "已满级" ;
				
			} else if (GameDateShare.Math_getJinengUpLevel (int.Parse (typeName), _heroLevel) > skLevel) {
				//可以升级
				btLabel.text = "[0f0c5d]升级";
				ylquan.SetActive (usejinengShiNum <= _jinengShiNum);
				gjSprite.SetActive (true);
				bgImg.SetActive (usejinengShiNum > _jinengShiNum);
				jshBtLabel.gameObject.SetActive (true);
				upJinengBt.GetComponent<UIButton> ().isEnabled = true;
				
				needDengji.SetActive (false);
			} else {
				//等级不足不能升级
				btLabel.text = "[484848]升级";
				ylquan.SetActive (false);
				gjSprite.SetActive (false);
				jshBtLabel.gameObject.SetActive (false);

				needDengji.SetActive (true);
				int needLv = GameDateShare.Math_getJinengUpNeedLevel (int.Parse (typeName), skLevel + 1);
				needDengji.GetComponent<UILabel> ().text = "需要等级" + needLv ;
			}
		}
		
		
	}

	/// <summary>
	/// Shows the up effect.
	/// 展示技能升级特效
	/// </summary>
	/// <param name="tag">Tag.</param>
	void ShowUpEffect (int tag)
	{	
		// Turning the child named "GameObject" off and then on restarts it even if it is still
		// active from a previous upgrade.
		GameObject item = Scroll_GridPanel.transform.Find ("Item" + tag).gameObject;
		GameObject effectNode = item.transform.Find ("GameObject").gameObject;
		effectNode.SetActive (false);
		
		effectNode.SetActive (true);
		
		// Stored for HiddenEffect, which the one-second Invoke calls with no arguments.
		_touchTag = tag;
		//一秒后隐藏特效
		Invoke ("HiddenEffect", 1);
		
		//显示战力增加 
		Do_Zhanli_Show (tag);
	}
	
	/// <summary>
	/// Hiddens the effect.
	/// 隐藏技能特效
	/// </summary>
	void HiddenEffect ()
	{
		GameObject item = Scroll_GridPanel.transform.Find ("Item" + _touchTag).gameObject;
		GameObject effectNode = item.transform.Find ("GameObject").gameObject;
		effectNode.SetActive (false);
	}
	
	
	/// <summary>
	/// 升级技能
	/// </summary>
	/// <param name="jinengId">Skill id.</param>
	/// <param name="tag">Tag.</param>
	public void Do_item_UpJineng (int jinengId, int tag)
	{	
		// The checks run in order: hero level cap first, then stones. For example, with skill
		// level 5, cost 30 and 40 stones, the level becomes 6 and the total becomes 10.
		string typeName = dateTableManger.Static.getValueByIDandItem (path, jinengId, "type");
		
		int skLevel = UiSaveDateManager.Static.getHeroSkillLevel (_heroId, jinengId);
		int totalJns = (int)UiSaveDateManager.Static.getTotalSkillStone ();
		
		//需要消耗的绿砖数量
		int usejinengShiNum = GameDateShare.Math_getJinengShiNum (int.Parse (typeName), skLevel);
		if (GameDateShare.Math_getJinengUpLevel (int.Parse (typeName), _heroLevel) <= skLevel) {
			//等级不足
			int needLv = GameDateShare.Math_getJinengUpNeedLevel (int.Parse (typeName), skLevel + 1);
			// The panel's parent must carry GamePanelMain for the shortage message.
			GamePanelMain gamePanelMainJs = transform.parent.gameObject.GetComponent<GamePanelMain> ();
			string resTishi = "需要等级" + needLv + "级";
			gamePanelMainJs.showLessResTishi (resTishi);
		} else if (usejinengShiNum <= totalJns) {
			//等级足够执行升级
			UiSaveDateManager.Static.setHeroSkillLevel(_heroId, jinengId, skLevel + 1);
			// The level is saved before this call, so Do_Zhanli_Show shows the value at the new
			// level.
			ShowUpEffect (tag);

			// The stones must be saved and UpdateLvZuan must run before UpData, because UpData
			// compares costs against the refreshed _jinengShiNum.
			UiSaveDateManager.Static.setTotalSkillStone(totalJns - usejinengShiNum);
			UpdateLvZuan (); 
			UpData ();
		} else {
			GamePanelMain gamePanelMainJs = transform.parent.gameObject.GetComponent<GamePanelMain> ();
			string resTishi = "技能石不足！";
			gamePanelMainJs.showLessResTishi (resTishi);
		}
	}
	
	/// <summary>
	/// Items the message of jn.
	/// 技能图片展示详情
	/// </summary>
	/// <param name="tag">Tag.</param>
	public void Do_item_Message (int tag)
	{
		//显示消息盒子
		GameObject item = Scroll_GridPanel.transform.Find ("Item" + tag).gameObject;
		// Places the popup at the pressed row's world position.
		_messagePanel.transform.position = item.transform.position;
		
		_messagePanel.SetActive (true);
		
		int skLevel = UiSaveDateManager.Static.getHeroSkillLevel (_heroId, HeroJinengArray [tag]);

		string typeName = dateTableManger.Static.getValueByIDandItem (path, HeroJinengArray [tag], "type");

		string dt1 = dateTableManger.Static.getValueByIDandItem (path, HeroJinengArray [tag], "detailed1");
		// The NGUI "[-]" tag ends the green color opened before dt3.
		string dt2 = "[-]" + dateTableManger.Static.getValueByIDandItem (path, HeroJinengArray [tag], "detailed2");
		
		string dt3;
		string dt4;
		// Type 2 shows the raw value. Other types are fractions shown as percentages, so 0.25
		// becomes "25%".
		if (int.Parse (typeName) == 2) {
			dt3 = UiSaveDateManager.Static.getHeroSkillValueByLevel (_heroId, HeroJinengArray [tag], int.Parse (typeName), skLevel) + string.Empty;
			dt4 = UiSaveDateManager.Static.getHeroSkillValueByLevel (_heroId, HeroJinengArray [tag], int.Parse (typeName), skLevel+1) + string.Empty;
		} else {
			dt3 = UiSaveDateManager.Static.getHeroSkillValueByLevel (_heroId, HeroJinengArray [tag], int.Parse (typeName), skLevel) * 100 + "%";
			dt4 = UiSaveDateManager.Static.getHeroSkillValueByLevel (_heroId, HeroJinengArray [tag], int.Parse (typeName), skLevel+1) * 100 + "%";
		}
		
		// At the cap there is no next level, so the "下一级" line is left out.
		if (skLevel >= _maxLevel) {
			_messageLabel.text = dt1 + "[00ff00]" + dt3 + dt2 ;
		} else {
			_messageLabel.text = dt1 + "[00ff00]" + dt3 + dt2  + "\n" + "[ffff00]下一级 " + dt4;
		}
	}
	
	
	/// <summary>
	/// Items the end of MessageBgBt.
	/// 停止触屏
	/// </summary>
	public void Do_item_MessageEnd ()
	{
		_messagePanel.SetActive (false);
	}
	
	/// <summary>
	/// Shows the zhanli.
	/// 展示战力上升效果
	/// </summary>
	/// <param name="tag">Tag.</param>
	public void Do_Zhanli_Show (int tag)
	{
		GameObject item = Scroll_GridPanel.transform.Find ("Item" + tag).gameObject;
		// A new label is created on every upgrade at the row's position.
		GameObject parentNode = NGUITools.AddChild (_zhanliPanel, (GameObject)Resources.Load ("GameUiPanelLogic/jinengWidget/zhanliLabel"));
		parentNode.transform.position = item.transform.position;

		UILabel lv = parentNode.transform.Find ("zhanliLabel").GetComponent<UILabel> ();
		string typeName = dateTableManger.Static.getValueByIDandItem (path, HeroJinengArray [tag], "type");
		int skLevel = UiSaveDateManager.Static.getHeroSkillLevel (_heroId, HeroJinengArray [tag]);
		string val;
		if (int.Parse (typeName) == 2) {
			val = "体力恢复" + UiSaveDateManager.Static.getHeroSkillValueByLevel (_heroId, HeroJinengArray [tag], int.Parse (typeName), skLevel) + "秒";
		} else {
			val = "攻击伤害" + UiSaveDateManager.Static.getHeroSkillValueByLevel (_heroId, HeroJinengArray [tag], int.Parse (typeName), skLevel) * 100 + "%";
		}
		
		lv.text = val;
		// Moves the label to a fixed world position before its tween plays forward.
		lv.gameObject.transform.position = new Vector3 (-100f, 0f, 0f);
		TweenPosition wid = lv.gameObject.GetComponent<TweenPosition> ();
		wid.PlayForward ();
	}
	
	/// <summary>
	/// Gets the jinengID by hero I.
	/// </summary>
	/// <returns>The jineng I by hero I.</returns>
	/// <param name="len">Length.</param>
	/// <param name="heroId">Hero I.</param>
	public List<int> GetJinengIdByHeroId (int len, int heroId)
	{
		// Checks IDs 1 through len in order and compares the "hero" column as text with heroId.
		// The result is a new list that is empty when no skill matches.
		List<int> HeroJinengArray = new List<int> ();
		for (int i = 1; i <= len; i++) {
			if (string.Equals (dateTableManger.Static.getValueByIDandItem (path, i, "hero"), heroId + string.Empty)) {
				HeroJinengArray.Add (i);
			}
		}
		
		return HeroJinengArray;
	}
	
	/// <summary>
	/// Reverses the slide-in tween, plays the panel sound, and sets flags on GamePanelMain so it
	/// re-checks its red markers and shows the equipment frame.
	/// </summary>
	public void Do_ClosePanel ()
	{
		//播放ui收回音乐
		TweenPosition wid = gameObject.GetComponent<TweenPosition> ();
		wid.PlayReverse ();
		musicManager.Static.playWidgetUpAndDownEffect ();
		GamePanelMain gamePanelMainJs = gamePanelMain.gameObject.GetComponent<GamePanelMain> ();
		gamePanelMainJs.isShowJiNeng = false;
		gamePanelMainJs.isNeedCheckRedImg = true;
		gamePanelMainJs.showZhuangbeiKuang();
		gamePayManager.showAndroidChaPing(1);
	}
	
	/// <summary>
	/// Dos the show panel.
	/// </summary>
	public void Do_ShowPanel ()
	{
		musicManager.Static.playWidgetUpAndDownEffect ();
		TweenPosition wid = gameObject.GetComponent<TweenPosition> ();
		wid.Play ();
	}
	
	
	/// <summary>
	/// Returns true if the hero is unlocked and at least one skill can be upgraded and paid for
	/// now. It stops at the first match. It replaces HeroJinengArray with this hero's skills, and
	/// _heroId stays unchanged until InitHeroJinengMessage runs again.
	/// </summary>
	public bool CheckIsCanTouch (int heroid)
	{
		bool isIs = false;
		HeroJinengArray.Clear ();
		//获得技能表总长度
		int tabelLen = dateTableManger.Static.getTabelCount (path) - 1;
		
		//通过英雄ID获得相关技能
		HeroJinengArray = GetJinengIdByHeroId (tabelLen, heroid);
		
		int heroLevel = UiSaveDateManager.Static.getHeroLevel (heroid);
		
		// A true result means unlocked here, matching the locked-hero branch in InitData.
		bool isLock = userDateManger.Static.getHeroHaslockByID (heroid);
		if (!isLock) {
			return false;
		}
		float stoneNum = UiSaveDateManager.Static.getTotalSkillStone ();

		for (int i = 0,itemLen=HeroJinengArray.Count; i < itemLen; i++) {
			
			string typeName = dateTableManger.Static.getValueByIDandItem (path, HeroJinengArray [i], "type");
			
			int skLevel = UiSaveDateManager.Static.getHeroSkillLevel (heroid, HeroJinengArray [i]);
			int usejinengShiNum = GameDateShare.Math_getJinengShiNum (int.Parse (typeName), skLevel);
			
			if (skLevel >= _maxLevel) {
				//满级不升
				
			} else if (GameDateShare.Math_getJinengUpLevel (int.Parse (typeName), heroLevel) > skLevel) {
				//可以升级
				//技能石满足
				
				if (usejinengShiNum <= stoneNum) {
					isIs = true;
					break;
				}
				
				
			} 
			
		}
		return isIs;
		
	}
	
}
