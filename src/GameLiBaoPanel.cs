/*
 * Shows one of several gift-pack widgets under this object and fills its labels and icons from
 * JSON data tables. It then starts a payment through gamePayManager and, when the payment
 * finishes, adds the pack's contents to saved data and opens RewardPanel. Awake publishes the
 * instance in Static and runs Init, which finds the child widgets and hides the panel. showPanel
 * picks the widget for a pay ID and records curBuyID; for IDs 601, 602 or 603 it also calls
 * initLibaoWidget, which stores the pack counts in public fields. do_BuyLibao pays for curBuyID,
 * and do_payLibaoEnd reads curBuyID and those counts to grant the pack, so showPanel must run
 * before either.
 */
using UnityEngine;

public class GameLiBaoPanel : MonoBehaviour {

	/// <summary>
	/// Set in Awake to this instance; it is the shared reference through which showPanel,
	/// hiddenPanel and the purchase methods are reached statically.
	/// </summary>
	public static GameLiBaoPanel Static;
	/// <summary>
	/// Found by child name in Init; each showPanel branch activates one of these eight widgets and
	/// deactivates the other seven.
	/// </summary>
	public UIWidget _bianshenWidget;
	public UIWidget _xianshiWidget;
	public UIWidget _zuanshiWidget;
	public UIWidget _zuanshiWidget2;

	public UIWidget new_bianshenWidget;
	public UIWidget new_zuanshiWidget;

	/// <summary>
	/// Second UI set, chosen by showPanel when SDKUnityCallbackListener.cLNum is 3 instead of 2.
	/// </summary>
	public UIWidget new_bianshenWidget_CL2;
	public UIWidget new_zuanshiWidget_CL2;

	/// <summary>
	/// Pay ID of the pack on screen; 604 and 606 are remapped to 602, and 605 and 607 to 603,
	/// before paying or granting.
	/// </summary>
	public int curBuyID;
	/// <summary>
	/// Widget whose children initLibaoWidget and its buy-button lookup read; only some showPanel
	/// branches assign it, so other branches keep the value from an earlier call.
	/// </summary>
	public UIWidget _curWidget;
	public bool isShowLibao = false;
	/// <summary>
	/// When true, hiddenPanel may show an interstitial ad after the diamond pack closes; showPanel
	/// resets it to false on every call.
	/// </summary>
	private bool isColseShowAD=false;


	//-------------
	public int priceNum;
	/// <summary>
	/// Pack contents filled by initLibaoWidget and later added to saved totals by do_payLibaoEnd,
	/// which overwrites them with fixed amounts for some packs.
	/// </summary>
	public int ZuanShiNum ;
	public int JinBiNum;
	public int QiangHuaShiNum;
	public int JiNengShiNum;

	public int equip1_ID;
	public int equip2_ID;
	public int equip3_ID;
	public int equip4_ID;

	public int equip1_Star;
	public int equip2_Star;
	public int equip3_Star;
	public int equip4_Star;

	/// <summary>
	/// Cleared when the second pack is granted; the same purchase also writes 100 under the
	/// IsShowLiBao2 PlayerPrefs key.
	/// </summary>
	public bool isShowLiBao2 = true;
	
	#region 生命周期

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Sets Static before Init deactivates the object, so the panel can be reached even while
	/// hidden.
	/// </summary>
	void Awake(){

		Static=this;

		Init();
	}
	#endregion

	/// <summary>
	/// Transform.Find returns null for a missing child name, so GetComponent then throws and the
	/// remaining lookups and the final hide are skipped.
	/// </summary>
	private void Init(){

		_bianshenWidget=transform.Find("LB_BianShen").GetComponent<UIWidget>();//铁加虎礼包
		_xianshiWidget=transform.Find("LB_XianShi").GetComponent<UIWidget>();//冰封鹿火烈鸟礼包
		_zuanshiWidget=transform.Find("LB_ZuanShi").GetComponent<UIWidget>();//钻石大礼包
		_zuanshiWidget2=transform.Find("LB_ZuanShi2").GetComponent<UIWidget>();//小钻石大礼包

		new_bianshenWidget=transform.Find("LB_New_BianShenBao2").GetComponent<UIWidget>();
		new_zuanshiWidget=transform.Find("LB_New_ZuanShiBao2").GetComponent<UIWidget>();

		new_bianshenWidget_CL2=transform.Find("LB_New_BianShenBao2_CL2").GetComponent<UIWidget>();//新加变身礼包 第二套UI
		new_zuanshiWidget_CL2=transform.Find("LB_New_ZuanShiBao2_CL2").GetComponent<UIWidget>();//新加钻石礼包 第二套UI

		// Starts hidden; showPanel or toForceShow make it visible.
		this.gameObject.SetActive(false);
	
	}

	public bool getIsShowLiBao(){
		return isShowLibao;
	}

	//设置关闭礼包的时候也是否展屏广告
	public void setIsColseShowAD(bool isP){
		isColseShowAD=isP;
	}

	//展示礼包模块
	public void showPanel(int id){
		// Matches id against the pay-ID constants in order; the new-pack IDs match only when cLNum
		// is 2 or 3 respectively, and with no match no widget is toggled but the panel still
		// opens.
		print("展示礼包 panmel "+id);
		setIsColseShowAD (false);
		curBuyID=id;


		if(id==gamePayManager.PAYID_libao_JStqh){
			_curWidget=_bianshenWidget;
			NGUITools.SetActive(_bianshenWidget.gameObject,true);
			NGUITools.SetActive(_zuanshiWidget.gameObject,false);
			NGUITools.SetActive(_xianshiWidget.gameObject,false);
			NGUITools.SetActive (_zuanshiWidget2.gameObject,false);
			NGUITools.SetActive (new_bianshenWidget.gameObject,false);
			NGUITools.SetActive (new_zuanshiWidget.gameObject,false);
            NGUITools.SetActive(new_bianshenWidget_CL2.gameObject, false);
            NGUITools.SetActive(new_zuanshiWidget_CL2.gameObject, false);
        }
		else if(id==gamePayManager.PAYID_libao_JSbfl_hyh){
			print("展示礼包 panmel "+id);
			_curWidget=_xianshiWidget;
			NGUITools.SetActive(_xianshiWidget.gameObject,true);
			NGUITools.SetActive(_zuanshiWidget.gameObject,false);
			NGUITools.SetActive(_bianshenWidget.gameObject,false);
			NGUITools.SetActive (_zuanshiWidget2.gameObject,false);
			NGUITools.SetActive (new_bianshenWidget.gameObject,false);
			NGUITools.SetActive (new_zuanshiWidget.gameObject,false);
            NGUITools.SetActive(new_bianshenWidget_CL2.gameObject, false);
            NGUITools.SetActive(new_zuanshiWidget_CL2.gameObject, false);
        }
		else if(id==gamePayManager.PAYID_libao_zuanshi){
			UnityEngine.Debug.LogError("展示礼包 "+GameDateShare.getCurChanel());
				_curWidget = _zuanshiWidget2;
			NGUITools.SetActive(_zuanshiWidget.gameObject,false);
			NGUITools.SetActive(_bianshenWidget.gameObject,false);
			NGUITools.SetActive(_xianshiWidget.gameObject,false);
			NGUITools.SetActive (_zuanshiWidget2.gameObject, true);
			NGUITools.SetActive (new_bianshenWidget.gameObject,false);
			NGUITools.SetActive (new_zuanshiWidget.gameObject,false);
            NGUITools.SetActive(new_bianshenWidget_CL2.gameObject, false);
            NGUITools.SetActive(new_zuanshiWidget_CL2.gameObject, false);
        }
		else if(id==gamePayManager.PAYID_New_libao_JSbfl_hyh2 && SDKUnityCallbackListener.cLNum==2){
			UnityEngine.Debug.LogError("展示礼包 :新加变身礼包");
			NGUITools.SetActive(_zuanshiWidget.gameObject,false);
			NGUITools.SetActive(_bianshenWidget.gameObject,false);
			NGUITools.SetActive(_xianshiWidget.gameObject,false);
			NGUITools.SetActive (_zuanshiWidget2.gameObject, false);
			NGUITools.SetActive (new_bianshenWidget.gameObject,true);
			NGUITools.SetActive (new_zuanshiWidget.gameObject,false);
            NGUITools.SetActive(new_bianshenWidget_CL2.gameObject, false);
            NGUITools.SetActive(new_zuanshiWidget_CL2.gameObject, false);
        }
		else if(id==gamePayManager.PAYID_New_libao_zuanshi2 && SDKUnityCallbackListener.cLNum==2){
			_curWidget = _zuanshiWidget2;
			UnityEngine.Debug.LogError("展示礼包 :新加钻石礼包");
			NGUITools.SetActive(_zuanshiWidget.gameObject,false);
			NGUITools.SetActive(_bianshenWidget.gameObject,false);
			NGUITools.SetActive(_xianshiWidget.gameObject,false);
			NGUITools.SetActive (_zuanshiWidget2.gameObject, false);
			NGUITools.SetActive (new_bianshenWidget.gameObject,false);
			NGUITools.SetActive (new_zuanshiWidget.gameObject,true);
            NGUITools.SetActive(new_bianshenWidget_CL2.gameObject, false);
            NGUITools.SetActive(new_zuanshiWidget_CL2.gameObject, false);
        }
        else if (id == gamePayManager.PAYID_New_libao_JSbfl_hyh2_CL2 && SDKUnityCallbackListener.cLNum == 3)
        {
            UnityEngine.Debug.LogError("展示礼包 :新加变身礼包 第二套UI");
            NGUITools.SetActive(_zuanshiWidget.gameObject, false);
            NGUITools.SetActive(_bianshenWidget.gameObject, false);
            NGUITools.SetActive(_xianshiWidget.gameObject, false);
            NGUITools.SetActive(_zuanshiWidget2.gameObject, false);
            NGUITools.SetActive(new_bianshenWidget.gameObject, false);
            NGUITools.SetActive(new_zuanshiWidget.gameObject, false);
            NGUITools.SetActive(new_bianshenWidget_CL2.gameObject, true);
            NGUITools.SetActive(new_zuanshiWidget_CL2.gameObject, false);
        }
        else if (id == gamePayManager.PAYID_New_libao_zuanshi2_CL2 && SDKUnityCallbackListener.cLNum == 3)
        {
            UnityEngine.Debug.LogError("展示礼包 :新加钻石礼包 第二套UI");
            NGUITools.SetActive(_zuanshiWidget.gameObject, false);
            NGUITools.SetActive(_bianshenWidget.gameObject, false);
            NGUITools.SetActive(_xianshiWidget.gameObject, false);
            NGUITools.SetActive(_zuanshiWidget2.gameObject, false);
            NGUITools.SetActive(new_bianshenWidget.gameObject, false);
            NGUITools.SetActive(new_zuanshiWidget.gameObject, false);
            NGUITools.SetActive(new_bianshenWidget_CL2.gameObject, false);
            NGUITools.SetActive(new_zuanshiWidget_CL2.gameObject, true);
        }

        // Remaps alternate IDs, for example showPanel(606) stores curBuyID 602. The check below
        // still tests the original id, so IDs 604 to 607 never call initLibaoWidget.
        if (curBuyID == 604 || curBuyID == 606)
        {
			curBuyID=602;
		}
		if (curBuyID == 605 || curBuyID == 607) {
			curBuyID=603;
		}

		if(id==601||id==602||id==603){
			initLibaoWidget(id);
		}


		// The panel becomes visible only after its content is set, and then RewardPanel is hidden
		// through hiddenRewordPannel.
		this.gameObject.SetActive(true);
		isShowLibao=true;

		RewardPanel.Static.hiddenRewordPannel ();

	}
	//初始化礼包内容
	public void initLibaoWidget(int id){
	
		// shop_price.json is keyed by the pay ID itself, while the gift tables are always read at
		// row 1.
		priceNum=int.Parse(dateTableManger.Static.getValueByIDandItem("shop_price.json",id,"price"));
	
		if(id==gamePayManager.PAYID_libao_JStqh){

			//---------内容
			//...礼包页面
			string giftFileName="gift01.json";
			UILabel _yuanjiaLabel=_curWidget.gameObject.transform.Find("yuanjiaLabel").GetComponent<UILabel>();
			UILabel _xianjiaLabel=_curWidget.gameObject.transform.Find("xianjiaLabel").GetComponent<UILabel>();
			// The original-price label shows the yj text as stored, while the current price shows
			// the parsed priceNum.
			string strYuanjia=dateTableManger.Static.getValueByIDandItem(giftFileName,1,"yj");
			_yuanjiaLabel.text=strYuanjia;
			_xianjiaLabel.text=""+priceNum;
			
			UILabel _zuanshiLabel=_curWidget.gameObject.transform.Find("Container/Sprite1/Label").GetComponent<UILabel>();
			UILabel _jinbiLabel=_curWidget.gameObject.transform.Find("Container/Sprite2/Label").GetComponent<UILabel>();
			UILabel _qianghuashiLabel=_curWidget.gameObject.transform.Find("Container/Sprite3/Label").GetComponent<UILabel>();
			UILabel _jinengshiLabel=_curWidget.gameObject.transform.Find("Container/Sprite4/Label").GetComponent<UILabel>();
			
			ZuanShiNum=int.Parse(dateTableManger.Static.getValueByIDandItem(giftFileName,1,"zs"));
			JinBiNum=int.Parse(dateTableManger.Static.getValueByIDandItem(giftFileName,1,"jb"));
			QiangHuaShiNum=int.Parse(dateTableManger.Static.getValueByIDandItem(giftFileName,1,"qhs"));
			JiNengShiNum=int.Parse(dateTableManger.Static.getValueByIDandItem(giftFileName,1,"jns"));
			
			// getCoinLabelString formats each count for display; the raw values stay in the fields
			// so do_payLibaoEnd can grant the same amounts.
			_zuanshiLabel.text="钻石x"+GameValueTools.Static.getCoinLabelString(ZuanShiNum);
			_jinbiLabel.text="金币x"+GameValueTools.Static.getCoinLabelString(JinBiNum);
			_qianghuashiLabel.text="强化石x"+GameValueTools.Static.getCoinLabelString(QiangHuaShiNum);
			_jinengshiLabel.text="技能石x"+GameValueTools.Static.getCoinLabelString(JiNengShiNum);


			// wq holds entries separated by '#', each 'itemID&star'; for example '3&5#8&4' fills
			// ItemBG1 with item 3 at level 5 and ItemBG2 with item 8 at level 4. wuqiWidget needs
			// an ItemBG child for each entry, and an entry without '&' throws on itemInfor[1].
			string itemsStr=dateTableManger.Static.getValueByIDandItem(giftFileName,1,"wq");
			string[] items=itemsStr.Split('#');
			for(int i=0;i<items.Length;++i){
				string[] itemInfor=items[i].Split('&');
				int itemID=int.Parse(itemInfor[0]);
				int itemStar=int.Parse(itemInfor[1]);

				int showIndex=(i+1);

				string itemBGName="ItemBG"+showIndex;
				UISprite _tiezhanIconSprite=_curWidget.gameObject.transform.Find("wuqiWidget/"+itemBGName).GetComponent<UISprite>();
				_tiezhanIconSprite.spriteName=GameEquipIconShowTools.Static.getBottomNameByLevel(itemStar);
				
				UISprite _tiezhanStarSprite=_tiezhanIconSprite.gameObject.transform.Find("kuang").GetComponent<UISprite>();
				_tiezhanStarSprite.spriteName=GameEquipIconShowTools.Static.getFrameNameByLevel(itemStar);
				
				UISprite _tiezhanIcon=_tiezhanIconSprite.gameObject.transform.Find("Sprite").GetComponent<UISprite>();
				_tiezhanIcon.spriteName=EquipDropManager.Static.getEquipDropById(itemID).iconName;
				
				// All five star sprites get the same sprite name, chosen only by the item's star
				// level.
				for(int j=1;j<=5;++j){
					string starName="star"+j;
					UISprite _star=_tiezhanIcon.gameObject.transform.Find(starName).GetComponent<UISprite>();
					_star.spriteName=GameEquipIconShowTools.Static.getStarNameByLevel(itemStar);
				}

			}


			UILabel _payLabel=_curWidget.gameObject.transform.Find("payLabel").GetComponent<UILabel>();

			// Only the MM channel shows the SMS price text; other channels clear the label so text
			// from an earlier pack does not remain.
			if(GameDateShare.checkIsCurChanel(GameDateShare.CHANEL_MM)){
				_payLabel.text="点击按钮您将通过短信支付"+priceNum+".00元";
			}
			else{
				_payLabel.text=string.Empty;
			}

		}
		else if(id==gamePayManager.PAYID_libao_JSbfl_hyh){


			//---------内容
			//...礼包页面
			string giftFileName="gift02.json";
			UILabel _yuanjiaLabel=_curWidget.gameObject.transform.Find("yuanjiaLabel").GetComponent<UILabel>();
			UILabel _xianjiaLabel=_curWidget.gameObject.transform.Find("xianjiaLabel").GetComponent<UILabel>();
			string strYuanjia=dateTableManger.Static.getValueByIDandItem(giftFileName,1,"yj");
			_yuanjiaLabel.text=strYuanjia;
			_xianjiaLabel.text=""+priceNum;
			
			UILabel _zuanshiLabel=_curWidget.gameObject.transform.Find("Container/Sprite1/Label").GetComponent<UILabel>();
			UILabel _jinbiLabel=_curWidget.gameObject.transform.Find("Container/Sprite2/Label").GetComponent<UILabel>();
			UILabel _qianghuashiLabel=_curWidget.gameObject.transform.Find("Container/Sprite3/Label").GetComponent<UILabel>();
			UILabel _jinengshiLabel=_curWidget.gameObject.transform.Find("Container/Sprite4/Label").GetComponent<UILabel>();
			
			ZuanShiNum=int.Parse(dateTableManger.Static.getValueByIDandItem(giftFileName,1,"zs"));
			JinBiNum=int.Parse(dateTableManger.Static.getValueByIDandItem(giftFileName,1,"jb"));
			QiangHuaShiNum=int.Parse(dateTableManger.Static.getValueByIDandItem(giftFileName,1,"qhs"));
			JiNengShiNum=int.Parse(dateTableManger.Static.getValueByIDandItem(giftFileName,1,"jns"));
			
			_zuanshiLabel.text="钻石x"+GameValueTools.Static.getCoinLabelString(ZuanShiNum);
			_jinbiLabel.text="金币x"+GameValueTools.Static.getCoinLabelString(JinBiNum);
			_qianghuashiLabel.text="强化石x"+GameValueTools.Static.getCoinLabelString(QiangHuaShiNum);
			_jinengshiLabel.text="技能石x"+GameValueTools.Static.getCoinLabelString(JiNengShiNum);

			UILabel _payLabel=_curWidget.gameObject.transform.Find("payLabel").GetComponent<UILabel>();

			if(GameDateShare.checkIsCurChanel(GameDateShare.CHANEL_MM)){
				_payLabel.text="点击按钮您将通过短信支付"+priceNum+".00元";
			}
			else{
				_payLabel.text=string.Empty;
			}

		}
		else if(id==gamePayManager.PAYID_libao_zuanshi){

			//---------内容
			//...礼包页面
			string giftFileName="gift03.json";

			UILabel _xianjiaLabel=_curWidget.gameObject.transform.Find("xianjiaLabel").GetComponent<UILabel>();
			_xianjiaLabel.text=""+priceNum;

			UILabel _get1Label=_curWidget.gameObject.transform.Find("get1Label").GetComponent<UILabel>();
			
			// The diamond pack total is purchase plus bonus; for example by 600 and give 300 show
			// 900.
			int by=int.Parse(dateTableManger.Static.getValueByIDandItem(giftFileName,1,"by"));
			int give=int.Parse(dateTableManger.Static.getValueByIDandItem(giftFileName,1,"give"));
			ZuanShiNum=by+give;
			Debug.LogError ("展示礼包 gift03 "+give+"  "+by+"  "+ZuanShiNum);
			
			_get1Label.text=""+ZuanShiNum;
		}


		// Runs for every id passed in; the button text depends only on FreeTag, not on priceNum.
		UIButton _buyButton=_curWidget.gameObject.transform.Find("bt_buy").GetComponent<UIButton>();
		UILabel _buyString=_buyButton.gameObject.transform.Find("Label").GetComponent<UILabel>();
		if (gamePayManager.FreeTag) {
			_buyString.text="领取";
		}else{
			_buyString.text="30元购买";
		}
	}


	//隐藏礼包面板
	public void hiddenPanel(){
		this.gameObject.SetActive(false);
        isShowLibao=false;
		// The ad appears only when the diamond pack closes, setIsColseShowAD(true) was called
		// after showPanel, and both GamePassManager and ADmanager allow it.
		if(curBuyID==gamePayManager.PAYID_libao_zuanshi && isColseShowAD){
			if(GamePassManager.Static.getIsShowChaPingGuangGao() && ADmanager.getIsOpenAD()){
				ADmanager.showChaPingAD();
			}
		}
	}

	//强制展示界面
	public void toForceShow(){
		// Reopens without touching curBuyID or any content, so whatever the last showPanel set up
		// is shown again.
		this.gameObject.SetActive(true);
        isShowLibao=true;
	}
	

	//发起购买
	public void do_BuyLibao(){
        // Repeats the remapping so doGamePay receives 602 or 603 even if the public field was set
        // to 604 to 607 after showPanel.
        if (curBuyID == 604 || curBuyID == 606)
        {
            curBuyID = 602;
		}
		if (curBuyID == 605 || curBuyID == 607) {
			curBuyID=603;
		}

		print ("礼包发起购买 do_BuyLibao "+curBuyID);

		gamePayManager.doGamePay(curBuyID);
	}

	//完成购买
	public void do_payLibaoEnd()
	{
        // Grants the pack for curBuyID once payment completes. hiddenPanel runs after the ID is
        // settled, so its ad check sees the final ID.
        if (curBuyID == 604 || curBuyID == 606)
        {
			curBuyID=602;
		}
		if (curBuyID == 605 || curBuyID == 607) {
			curBuyID=603;
		}

		// When the isBuFa flag is set, the ID comes from gamePayManager.statId instead, and the
		// flag is cleared so this applies only once.
		if(SDKUnityCallbackListener.isBuFa){
			SDKUnityCallbackListener.isBuFa=false;
			curBuyID=gamePayManager.statId;
		}

		Debug.LogError("礼包购买完成 do_payLibaoEnd "+curBuyID);

		hiddenPanel ();

		// The equipment list is read from gift01 again, while the currencies use the counts cached
		// by the last initLibaoWidget call.
		if(curBuyID==gamePayManager.PAYID_libao_JStqh)
        {

			//获取ID数据
			string nameStr="gift01.json";
			string itemsStr=dateTableManger.Static.getValueByIDandItem(nameStr,1,"wq");
			string[] items=itemsStr.Split('#');
			for(int i=0;i<items.Length;++i){
				string[] itemInfor=items[i].Split('&');
				int itemID=int.Parse(itemInfor[0]);
				int itemStar=int.Parse(itemInfor[1]);
				
				UiSaveDateManager.Static.toBuyEquipById(itemID,itemStar);
			} 

			// Totals are read as float and the pack amounts added; the skill-stone sum is cast
			// back to int before saving.
			float zuanshi=UiSaveDateManager.Static.getTotalDiamond();
			UiSaveDateManager.Static.setTotalDiamond(zuanshi+ZuanShiNum);
			
			float jinbi=UiSaveDateManager.Static.getTotalCoin();
			UiSaveDateManager.Static.setTotalCoin(jinbi+JinBiNum);
			
			float qianghuashi=UiSaveDateManager.Static.getTotalStrengthenStone();
			UiSaveDateManager.Static.setTotalStrengthenStone(qianghuashi+QiangHuaShiNum);

			float jinengshi=UiSaveDateManager.Static.getTotalSkillStone();
			UiSaveDateManager.Static.setTotalSkillStone((int)(jinengshi+JiNengShiNum));
			
			//解锁英雄
			userDateManger.Static.setHeroHaslockByID(11,true);
			
			//显示奖励
			RewardPanel.Static.toInitReward();
			// Entries are added between toInitReward and toBeginShowReward, which then displays
			// them.
			RewardPanel.Static.toAddJieSuo(11);
			RewardPanel.Static.toAddZuanShi(ZuanShiNum);
			RewardPanel.Static.toAddJinBi(JinBiNum);
			RewardPanel.Static.toAddQiangHuaShi(QiangHuaShiNum);
			RewardPanel.Static.toAddJiNengShi(JiNengShiNum);
			RewardPanel.Static.toBeginShowReward();


			// Turns off the entry button for this pack once it has been bought.
			BianShenLiBaoButton.Static.setOpen(false);

			print ("下发礼包铁佳虎");

		}
		else if(curBuyID==gamePayManager.PAYID_libao_JSbfl_hyh){
			
			float zuanshi=UiSaveDateManager.Static.getTotalDiamond();
            // This pack grants fixed amounts set here, replacing any counts loaded from
            // gift02.json.
            ZuanShiNum = 200;
			QiangHuaShiNum=500000;
			JinBiNum=200000000;
			JiNengShiNum=3000;

			UiSaveDateManager.Static.setTotalDiamond(zuanshi+ZuanShiNum);
			
			float jinbi=UiSaveDateManager.Static.getTotalCoin();
			UiSaveDateManager.Static.setTotalCoin(jinbi+JinBiNum);
			
			float qianghuashi=UiSaveDateManager.Static.getTotalStrengthenStone();
			UiSaveDateManager.Static.setTotalStrengthenStone(qianghuashi+QiangHuaShiNum);

			float jinengshi=UiSaveDateManager.Static.getTotalSkillStone();
			UiSaveDateManager.Static.setTotalSkillStone((int)(jinengshi+JiNengShiNum));
			
			//解锁英雄
			userDateManger.Static.setHeroHaslockByID(12,true);
			userDateManger.Static.setHeroHaslockByID(15,true);
			
			//显示奖励
			RewardPanel.Static.toInitReward();
			RewardPanel.Static.toAddJieSuo(12);
			RewardPanel.Static.toAddJieSuo(15);
			RewardPanel.Static.toAddZuanShi(ZuanShiNum);
			RewardPanel.Static.toAddJinBi(JinBiNum);
			RewardPanel.Static.toAddQiangHuaShi(QiangHuaShiNum);
			RewardPanel.Static.toAddJiNengShi(JiNengShiNum);
			RewardPanel.Static.toBeginShowReward();


			TeHuiLiBaoButton.Static.setOpen(false);

			isShowLiBao2 = false;

			// Stores the purchase in PlayerPrefs so it lasts beyond this session's isShowLiBao2
			// field.
			PlayerPrefs.SetInt ("IsShowLiBao2",100);

			print ("下发礼包冰封鹿，火烈鸟isShowLiBao2="+isShowLiBao2);

		}
		else if(curBuyID==gamePayManager.PAYID_libao_zuanshi){

			// The diamond pack grants a fixed 900 here rather than the by plus give total shown by
			// initLibaoWidget.
			ZuanShiNum = 900;

			if (ZuanShiNum == 0 && SDKUnityCallbackListener.isBuFa4) {
				SDKUnityCallbackListener.isBuFa4=true;
				ZuanShiNum = 900;
			}
			print (ZuanShiNum);
			float zuanshi=UiSaveDateManager.Static.getTotalDiamond();
			UiSaveDateManager.Static.setTotalDiamond(zuanshi+ZuanShiNum);
			
			//显示奖励
			RewardPanel.Static.toInitReward();
			// The reward shown is the real change in the saved total, read back after
			// setTotalDiamond.
			float _zuanshi=UiSaveDateManager.Static.getTotalDiamond()-zuanshi;
			RewardPanel.Static.toAddZuanShi(_zuanshi);
			RewardPanel.Static.toBeginShowReward();
			
			print ("下发钻石大礼包abc");
		}
	}
}
