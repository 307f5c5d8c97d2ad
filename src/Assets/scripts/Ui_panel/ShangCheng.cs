/*
 * Shop dialog for two diamond purchases: the growth pack (tag 100) and unlocking a hero. showPanel
 * and showPanelByHeroID set payID, price and artwork. bt_buy_click buys the pack and bt_buy1_click
 * the hero; if diamonds run short they open the gift-pack panel, or the shop for bt_buy1_click on
 * the CHANEL_UNICOM channel. A paid hero purchase runs do_zuanshiByOK, which closes the dialog and
 * grants the unlock that matches payID.
 */
using UnityEngine;

public class ShangCheng: MonoBehaviour {
	public UIButton bt_buy;
	public UIButton bt_buyH;
	public UIPanel gamePanelMain;
	public UIPanel shangChengPanel;
	public UISprite bgSprite;
	public UISprite bgSprite1;
	public int payID;
	/// <summary>
	/// Price in diamonds: showPanel sets it to 150 for the pack, otherwise it is read from the shop
	/// price table.
	/// </summary>
	public int moneyNum=5;
	public int lockHeroID=11;
	// Use this for initialization
	void Start () {
		NGUITools.SetActive(shangChengPanel.gameObject,false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void showPanel(int tag){
		if(tag==100){
			payID=gamePayManager.PAYID_ChengZhangLibao;
			moneyNum=150;
			bgSprite.spriteName="SH_chengzhang";
			NGUITools.SetActive(bgSprite.gameObject,true);
			NGUITools.SetActive(bgSprite1.gameObject,false);
			UILabel label = bt_buy.transform.Find ("Label").GetComponent<UILabel>();
			// The pack's price is shown on bt_buy and a hero's on bt_buyH.
			label.text= moneyNum+string.Empty;

			// The payment label ends up hidden on every path; the MM channel only sets its text
			// first.
			UILabel payLabel = base.transform.Find("Sprite/payLabel").GetComponent<UILabel>();
			if(GameDateShare.checkIsCurChanel(GameDateShare.CHANEL_MM)){
				payLabel.text="点击按钮您将通过短信支付"+moneyNum+".00元";
				NGUITools.SetActive(payLabel.gameObject,false);
			}else{
				NGUITools.SetActive(payLabel.gameObject,false);
			}
			NGUITools.SetActive(payLabel.gameObject,false);
		}else{
			// Any tag other than 100 sells the current role and ignores the tag's value.
			lockHeroID = GameDateShare.getCurRoleID();
			payID=gamePayManager.getLockHeroPayID(lockHeroID);
			// The price is the price column of shop_price_zs.json for payID; int.Parse throws if
			// that value is not a whole number.
			moneyNum=int.Parse(dateTableManger.Static.getValueByIDandItem ("shop_price_zs.json",payID,"price"));
			bgSprite1.spriteName = "SH_"+lockHeroID;
			NGUITools.SetActive(bgSprite.gameObject,false);
			NGUITools.SetActive(bgSprite1.gameObject,true);
			UILabel label = bt_buyH.transform.Find ("Label").GetComponent<UILabel>();
			label.text=string.Empty+moneyNum;
		}
		NGUITools.SetActive(shangChengPanel.gameObject,true);
	}
	public void showPanelByHeroID(int HeroID){
		payID=gamePayManager.getLockHeroPayID(HeroID);
		moneyNum=int.Parse(dateTableManger.Static.getValueByIDandItem ("shop_price_zs.json",payID,"price"));
		bgSprite1.spriteName = "SH_"+HeroID;
		NGUITools.SetActive(bgSprite.gameObject,false);
		NGUITools.SetActive(bgSprite1.gameObject,true);
		UILabel label = bt_buyH.transform.Find ("Label").GetComponent<UILabel>();
		label.text=string.Empty+moneyNum;
		lockHeroID=HeroID;
		NGUITools.SetActive(shangChengPanel.gameObject,true);
	}
	public void bt_buy_click(){
		musicManager.Static.playButtonEffect();
		float curMoney = UiSaveDateManager.Static.getTotalDiamond();

		// The balance is checked against 150, the price showPanel(100) sets, and moneyNum is
		// deducted; the pack and its rewards go to the current role.
		if(curMoney>=150){
			UiSaveDateManager.Static.setTotalDiamond (curMoney-moneyNum);
			NGUITools.SetActive(shangChengPanel.gameObject,false);
			UiSaveDateManager.Static.toBuyChengZhangDaLiBaoSucess(GameDateShare.getCurRoleID());
			GamePanelMain.Static.showCurHeroDate();
			RewardManager.Static.toGetChengZhangDaLiBao(GameDateShare.getCurRoleID());
		}else{
			GameLiBaoPanel.Static.showPanel (gamePayManager.PAYID_libao_zuanshi);
		}
	}
	public void bt_buy1_click(){
		musicManager.Static.playButtonEffect();
		float curMoney = UiSaveDateManager.Static.getTotalDiamond();
		// The hero price is deducted before the unlock; for example, 200 diamonds and a price of
		// 80 leave 120.
		if(curMoney>=moneyNum){
			UiSaveDateManager.Static.setTotalDiamond (curMoney-moneyNum);
			do_zuanshiByOK();
		}else{
			if(GameDateShare.checkIsCurChanel(GameDateShare.CHANEL_UNICOM)){
				GameShopPanel.Static.initData(0);
				GameShopPanel.Static.Do_show();
			}else{
				GameLiBaoPanel.Static.showPanel (gamePayManager.PAYID_libao_zuanshi);
			}
		}
	}
	public void do_zuanshiByOK(){
		// The dialog closes before the reward is granted, and payIDs other than the three checked
		// below give no unlock in this method.
		GamePanelMain.Static.jiesuoHeroEnd();
		bt_close_click();
		//回调解锁英雄
		if(payID==gamePayManager.PAYID_BingFengLuJieSuo){
			RewardManager.Static.toJieSuoBingFengLu();
		}else if(payID==gamePayManager.PAYID_HuoYanHeJieSuo){
			RewardManager.Static.toJieSuoHuoYanHe();
		}else if(payID==gamePayManager.PAYID_TieQuanHuJieSuo){
			RewardManager.Static.toJieSuoTieQuanHu();
		}
	}
	public void bt_close_click(){
		// Closing plays the exit sound, hides the dialog and calls showAndroidChaPing(1).
		musicManager.Static.playPannelExitEffect();
		NGUITools.SetActive(shangChengPanel.gameObject,false);
		//20140804
		gamePayManager.showAndroidChaPing(1);
	}
}
