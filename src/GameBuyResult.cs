/*
 * Turns a payment or rewarded-ad outcome into in-game effects. A caller first records the product
 * with setPayInfor and, for ad rewards, setIsByAD. DoPayResult then reads the shared curPayID and
 * shows a message on the main panel. On failure it notifies the in-battle purchase manager. On
 * success it counts the charge, passes control to the panel or reward handler for that product,
 * and saves the game. Awake publishes the instance through Static so other components can reach
 * it.
 */
using UnityEngine;
using LitJson;

public class GameBuyResult : MonoBehaviour
{
	/// <summary>
	/// Holds whichever instance ran Awake last, and is null until one has.
	/// </summary>
	public static GameBuyResult Static;
	
	public UIPanel panelMain;
	/// <summary>
	/// Static, so the ID set by setPayInfor is still there when DoPayResult runs later. DoPayResult
	/// never clears it, so a result that arrives without a new setPayInfor call is matched against
	/// the previous ID.
	/// </summary>
	public static int curPayID;

	/// <summary>
	/// Only changes the success message to the ad-reward text. DoPayResult does not reset it, so it
	/// keeps its value until setIsByAD is called again.
	/// </summary>
	public bool isByAD;
	// Use this for initialization
	void Awake()
	{
		Static = this;
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	//设置支付信息
	public void setPayInfor(int ID)
	{
		curPayID = ID;
	}

	public void setIsByAD(bool isAD)
	{
		isByAD = isAD;
	}

	//安卓测试支付接口
	public void androidTestPay()
	{
		// Skips any platform payment and reports "1", so a test purchase goes through the same
		// success path as a real one.
		androidTestPayOk();
	}


	//支付成功调用
	public void androidTestPayOk()
	{
		DoPayResult("1");
	}
	
	
	//支付结果
	public void DoPayResult(string resultStr)
	{
		// Hides the touch blocker first, whatever the outcome.
		GamePanelPayForTouch.Static.toHideTouch();
		
		bool isPaySuccess = false;
		
		string tostr = "购买成功！";
		
		
		GamePanelMain panelMainTemp = this.panelMain.gameObject.GetComponent<GamePanelMain>();

		
		bool showTishi = true;
		// Result codes: "1" is success, "2" is failure, and any other value, including null or
		// empty, counts as cancelled.
		if (resultStr == "1")
		{
			isPaySuccess = true;
			tostr = "购买成功！";

			if(isByAD)
			{
				tostr =  "观看成功,获得奖励！";
			}
		}
		else if (resultStr == "2")
		{
			tostr = "购买失败!";
			
		}
		else
		{
			tostr = "购买取消!";
		}

		
		// In a test package every result is forced to failure, even "1", so no reward is granted
		// and the failure branch below runs.
		if (gamePayManager.IS_TEST_PACK)
		{
			tostr = "不可购买，敬请期待！";
			
			isPaySuccess = false;
		}
		
		
		// A false isShowText suppresses exactly one message, then is set back to true for the next
		// result.
		if (showTishi && SDKUnityCallbackListener.isShowText)
		{
			panelMainTemp.showLessResTishi(tostr);
		}
		else
		{
			SDKUnityCallbackListener.isShowText = true;
		}
		

		// Only the three in-battle products get a failure callback. Any other failed purchase just
		// shows its message and returns without saving.
		if (!isPaySuccess)
		{


			if(curPayID == gamePayManager.PAYID_PLAYING_FuHuo)
			{
				GamePlayingPayManager.Static.toBuyFuHuoFailed();
			}
			else if(curPayID == gamePayManager.PAYID_PLAYING_XiaoDuiShengJi)
			{
				GamePlayingPayManager.Static.toBuyXiaoDuiShengJiFailed();
			}
			else if(curPayID == gamePayManager.PAYID_PLAYING_ZhuangBeiShengJi)
			{
				GamePlayingPayManager.Static.toBuyZhuangBeiQiangHuaFailed();
			}

			return;
		}




		// From here the purchase has succeeded. At most one branch below matches curPayID, and an
		// ID that matches none is still counted and saved.
		GameTongji.Static.Count_OnChargeSuccess();
		
		// The three hero-unlock products share the same steps: end the unlock flow on the main
		// panel, then grant the hero through RewardManager.
		if (curPayID == gamePayManager.PAYID_BingFengLuJieSuo)
		{

		
			GamePanelMain panelMainTemp2 = this.panelMain.gameObject.GetComponent<GamePanelMain>();
			panelMainTemp2.jiesuoHeroEnd();
			RewardManager.Static.toJieSuoBingFengLu();
		}
		else if (curPayID == gamePayManager.PAYID_HuoYanHeJieSuo)
		{
			GamePanelMain panelMainTemp3 = this.panelMain.gameObject.GetComponent<GamePanelMain>();
			panelMainTemp3.jiesuoHeroEnd();
			RewardManager.Static.toJieSuoHuoYanHe();
		}
		else if (curPayID == gamePayManager.PAYID_TieQuanHuJieSuo)
		{
			GamePanelMain panelMainTemp4 = this.panelMain.gameObject.GetComponent<GamePanelMain>();
			panelMainTemp4.jiesuoHeroEnd();
			RewardManager.Static.toJieSuoTieQuanHu();
		} 

		
		else if(curPayID == gamePayManager.PAYID_ChengZhangLibao)
		{
			GamePanelMain panelMainTemp4 = this.panelMain.gameObject.GetComponent<GamePanelMain>();
			NGUITools.SetActive(panelMainTemp4.shangChengPanel.gameObject,false);
			// Records the growth pack for the current role, redraws the hero data, then grants the
			// reward for that same role.
			UiSaveDateManager.Static.toBuyChengZhangDaLiBaoSucess(GameDateShare.getCurRoleID());
			panelMainTemp4.showCurHeroDate();
			RewardManager.Static.toGetChengZhangDaLiBao(GameDateShare.getCurRoleID());
		}

//		ios战斗内支付
		else if (curPayID == gamePayManager.PAYID_PLAYING_FuHuo)
		{
			// In-battle purchases notify both the battle payment manager and RewardManager.
			GamePlayingPayManager.Static.toBuyFuHuoSucess();

			RewardManager.Static.toBuyFuHuoSucess();

		}
		else if (curPayID == gamePayManager.PAYID_PLAYING_XiaoDuiShengJi)
		{
			GamePlayingPayManager.Static.toBuyXiaoDuiShengJiSucess();
			RewardManager.Static.toBuyXiaoDuiShengJiSuccess();
		}
		else if (curPayID == gamePayManager.PAYID_PLAYING_ZhuangBeiShengJi)
		{
			GamePlayingPayManager.Static.toBuyZhuangBeiQiangHuaSucess();
			
			RewardManager.Static.toBuyZhuangBeiQiangHuaSucess();



		}



//		圣装


		else if (curPayID == gamePayManager.PAYID_ShengZhuang_ZI || curPayID == gamePayManager.PAYID_ShengZhuang_CHENG ||
		         curPayID == gamePayManager.PAYID_ShengZhuang_HONG)
		{
			// The plain equipment IDs complete on the equipment panel held by ShareUIpannel. The
			// SD variants below complete through the main panel's shop instead.
			ZhuangBeiPanel shenzhuangpanel = 	ShareUIpannel.Static.shenZhuangPanel.gameObject.GetComponent<ZhuangBeiPanel>();
			shenzhuangpanel.Do_Buy_Ok();
		}
		else if (curPayID == gamePayManager.PAYID_SD_ShengZhuang_ZI || curPayID == gamePayManager.PAYID_SD_ShengZhuang_CHENG ||
		         curPayID == gamePayManager.PAYID_SD_ShengZhuang_HONG)
		{
			GamePanelMain panelMainUI = this.panelMain.gameObject.GetComponent<GamePanelMain>();
			GameShopPanel  shopPanel =  panelMainUI.shopPanel.gameObject.GetComponent<GameShopPanel>();
			shopPanel.PayWuqiOk();
		}

		else if (curPayID == gamePayManager.PAYID_ZuanShi_1 || curPayID == gamePayManager.PAYID_ZuanShi_2 || curPayID == gamePayManager.PAYID_ZuanShi_3 ||
		         curPayID == gamePayManager.PAYID_ZuanShi_4 || curPayID == gamePayManager.PAYID_ZuanShi_5 || curPayID == gamePayManager.PAYID_ZuanShi_6)
		{
			// All six diamond pack IDs share one completion handler on the shop panel.
			GamePanelMain panelMainUI = this.panelMain.gameObject.GetComponent<GamePanelMain>();
			GameShopPanel  shopPanel =  panelMainUI.shopPanel.gameObject.GetComponent<GameShopPanel>();
			shopPanel.doBuyOk();

		}
		
		
		//礼包道具支付
		else if(curPayID == gamePayManager.PAYID_libao_JStqh||curPayID == gamePayManager.PAYID_libao_JSbfl_hyh || curPayID == gamePayManager.PAYID_libao_zuanshi
		        || curPayID == gamePayManager.PAYID_New_libao_JSbfl_hyh2
		        || curPayID == gamePayManager.PAYID_New_libao_zuanshi2
		        || curPayID == gamePayManager.PAYID_New_libao_JSbfl_hyh2_CL2
		        || curPayID == gamePayManager.PAYID_New_libao_zuanshi2_CL2)
		{
			
			// Every gift-pack ID in this condition finishes through the single gift panel
			// instance.
			GameLiBaoPanel.Static.do_payLibaoEnd();
			
			print("发放礼包道具ABC");
		}


		// Analytics is reported for every successful ID, matched or not, before the save.
		GameTongji.UM_OnPaySuccess(curPayID);

//		玩家领取了充值道具请在成功后立即调用Save保存数据处。
		DalmebexGameSaveManager.Static.Save();

	}
}
