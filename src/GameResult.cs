/*
 * Receives string callbacks from the native payment and ad SDKs and routes them into the game's
 * static managers. Start initialises the ad SDK only when ads are enabled, then polls the ad
 * cooldown once a second. Payment results go to GameBuyResult and ad events go to ADmanager. The
 * online-parameter callbacks strip square brackets, parse the rest as one JSON object, and copy
 * its values into flags and counters on gamePayManager and GameDateShare. android_online_params
 * also restores or resets the daily rewarded-ad count, which android_ad_award increments and
 * checks against ten.
 */
using UnityEngine;

public class GameResult : MonoBehaviour
{
	/// <summary>
	/// Set from isCloseInitSDK on the ALIYUN channel only. A value of 1 skips the payment SDK init,
	/// and any other value runs it. It stays 0 on other channels.
	/// </summary>
	public int isNotInitSdk;

	void Start ()
	{
		if(ADmanager.getIsOpenAD())
		{
			ADmanager.initADsdk ();
			
			// First check after one second, then every second. The method is found by its name
			// string, so renaming ADtimeRepeatCheck stops the polling without an error.
			InvokeRepeating("ADtimeRepeatCheck",1,1);
		}
	
	}
	
	void Update ()
	{
	}
	
	//	复活广告循环检测
	public void ADtimeRepeatCheck()
	{
		ADmanager.repeatCheckCDtime();
	}

	/// <summary>
	/// Needs GameBuyResult.Static to have been set by that component's Awake.
	/// </summary>
	public void DoPayResult(string resultStr)
	{
		GameBuyResult.Static.DoPayResult (resultStr);
	}
	
	//激励广告播放完成  ios
	public void Do_ADshowEndCall(string resultStr)
	{
		ADmanager.ADshowEndCall();
	}
	
	//播放广告失败 ios
	public void Do_cannotAdPlayable(string resultStr)
	{
		ADmanager.cannotAdPlayable();
	}
	
	//点击广告
	public void Do_startPlayAd(string resultStr)
	{
		ADmanager.startPlayAd();
	}
	
	//	问题分析：unity检查是否加载到广告库，做“是否有视频可播放”的判断
	//	回调处理:安卓，ios回调方法 Do_VungleIsReady
	
	public void Do_VungleIsReady(string resultStr)
	{
		// The argument is ignored, and any call marks the ad as ready.
		ADmanager.VungleADisOK = true;
	}
	//guanggao  是否开启广告
	public void Do_setIsOpenAD(string resultStr)
	{
		
		// Stripping brackets lets a payload wrapped as a one-element array parse as a single
		// object. It also removes brackets inside string values.
		resultStr = resultStr.Replace("[", string.Empty);
		resultStr = resultStr.Replace("]", string.Empty);
		
		LitJson.JsonData json = LitJson.JsonMapper.ToObject (resultStr);
		
		string isOpenAD =  json["isOpenAD"].ToString();
		
		Debug.LogError ("本地获得 ios_online_params:"  + resultStr +" 开启广告："+isOpenAD);
		
		// int.Parse throws on a non-integer value, leaving the iOS ad setting unchanged. Only
		// exactly 1 enables ads.
		int isOpenADTag = int.Parse(isOpenAD);
		Debug.LogError ("本地获得 ios_online_params  sss :"   + isOpenADTag );
		
		
		ADmanager.setIsOpenIosAD(isOpenADTag == 1);
	}
	

	public void ios_online_params(string paraStr)
	{
		
	}
	
	public void DoSetNativePhoneType(string paraStr)
	{
		Debug.LogError ("本地获得 DoSetNativePhoneType  cur_phoneType :"   + paraStr);
		
		// paraStr must be an integer string, otherwise int.Parse throws and cur_phoneType keeps
		// its old value.
		GameDateShare.cur_phoneType =  int.Parse( paraStr);
		
	}
	//安卓渠道每个渠道独有支付方式配置
	public void android_online_params(string resultStr)
	{
			
		resultStr = resultStr.Replace("[", string.Empty);
		resultStr = resultStr.Replace("]", string.Empty);
		
		LitJson.JsonData json = LitJson.JsonMapper.ToObject (resultStr);

		// Only the ALIYUN channel reads isCloseInitSDK and may start the payment SDK here.
		if (GameDateShare.checkIsCurChanel (GameDateShare.CHANEL_ALIYUN))
		{
			string isCloseInitSDK =  json["isCloseInitSDK"].ToString();
			
			isNotInitSdk = int.Parse(isCloseInitSDK);
			Debug.LogError ("阿里云阿里云阿里云 sdk 初始化 isNotInitSdk "   + isNotInitSdk );

			if(isNotInitSdk != 1)
			{
				gamePayManager.initSDK ();
				
			}
		}

		// The remaining keys are read and parsed in order with int.Parse. A non-integer value
		// throws, and every setting after it keeps its previous value.
		string isShowLibaoStr =  json["openLibao"].ToString();
		
		Debug.LogError ("本地获得 ios_online_params:"  + resultStr +" 开启礼包："+isShowLibaoStr);
		
		int isShowLibao = int.Parse(isShowLibaoStr);
		// Only the value 1 turns the setting on, and every other number turns it off.
		GameDateShare.setIsShowLibao(isShowLibao == 1);
		
		
		string onlinePayType =  json["payType"].ToString();
		int onlinePayTypeTag = int.Parse(onlinePayType);
		gamePayManager.payType = onlinePayTypeTag;
		

		Debug.LogError ("本地获得 ios_online_params  setIsShowLibao :"   + isShowLibao + " onlinePayType "+onlinePayTypeTag);



		string isOpenADStr =  json["isOpenAndrodAD"].ToString();
		int isOpenAndrodADTemp = int.Parse(isOpenADStr);
		gamePayManager.isOpenAndrodAD = isOpenAndrodADTemp;

		//面板广告
		string isOpenPannelADStr =  json["isOpenPannelAD"].ToString();
		int isOpenPannelADTemp = int.Parse(isOpenPannelADStr);
		gamePayManager.isOpenPannelAD = isOpenPannelADTemp;

		//过关插屏
		string isOpenPassADStr =  json["isOpenPassAD"].ToString();
		int isOpenPassADTemp = int.Parse(isOpenPassADStr);
		gamePayManager.isOpenPassAD = isOpenPassADTemp;

		//每几关开启
		string openStageNumStr =  json["openStageNum"].ToString();
		int openStageNumTemp = int.Parse(openStageNumStr);
		gamePayManager.openStageNum = openStageNumTemp;

		//是否是基地支付
		string YDpayTagStr =  json["YDpayTag"].ToString();
		int YDpayTag = int.Parse(YDpayTagStr);

		//是否是免费领取
		string FreeGetStr =  json["FreeGet"].ToString();
		int FreeGetTag = int.Parse(FreeGetStr);
		// FreeTag is reset before the test, so any value other than 1 clears a flag left from an
		// earlier call.
		gamePayManager.FreeTag = false;
		if (FreeGetTag == 1)
		{
			gamePayManager.FreeTag = true;
		}


		// Inverse logic: PushFreeLibao of 1 makes PushFreeTag false, and any other value leaves it
		// true.
		gamePayManager.PushFreeTag = true;
	
		if (int.Parse(json["PushFreeLibao"].ToString()) == 1)
		{
			gamePayManager.PushFreeTag = false;
		}

		Debug.LogError ("本地获得 ios_online_params  开启礼包 :"   + isShowLibao + " 支付方式 "+onlinePayTypeTag +
		                " 安卓广告总开关 "+ isOpenAndrodADTemp + "  面板广告 "+isOpenPannelADTemp + "  过关插屏 "+ isOpenPassADTemp + "  每几关开启 "
		                + openStageNumStr +" 是否是基地支付 " + YDpayTag + " 领取标签 " + FreeGetTag);

		// With Android ads on, the saved day stamp decides whether the daily ad counter restarts
		// or is restored. With ads off, the limit flag is simply set.
		if (isOpenAndrodADTemp == 1)
		{
			gamePayManager.watchADtimesEnd = false;


			int nowDay = gamePayManager.getAndroidADday ();
			
			System.DateTime nowtime = System.DateTime.Now;
			
			int year = nowtime.Year;
			int month = nowtime.Month;
			int nowday = nowtime.Day;
			
			// Year, month and day are joined as digits without padding and compared with the
			// stored stamp. Any difference, not only a later day, resets the stamp and the counter
			// to 0.
			int dayInt = int.Parse("" + year + month + nowday);
			
			if (nowDay != dayInt)
			{
				

				gamePayManager.setAndroidADday();
				gamePayManager.setAndroidADtime(0);
				
				
			}
			else
			{
				

				// On the same day the stored count is restored, and ten or more rewards mark the
				// day's ads as used up.
				gamePayManager.androidADawardTimes = gamePayManager.getAndroidADtime();
				
				if (gamePayManager.androidADawardTimes >= 10)
				{
					gamePayManager.watchADtimesEnd = true;
				}
				
			}
			
			
			string getKey = "ADstarttime";
			// PlayerPrefs.GetInt returns 0 if this key has never been written.
			gamePayManager.startADtime = PlayerPrefs.GetInt(getKey);
		}
		else
		{
			gamePayManager.watchADtimesEnd = true;
		}




		gamePayManager.isMMpay = true;
		if(YDpayTag == 1)
		{
			gamePayManager.isMMpay = false;
		}

		gamePayManager.isMMpay = false;
	}
	
	//添加广告状态
	public void android_ad_null(string resultStr)
	{
		
		Debug.LogError ("android_ad_null  插屏没有准备好" 	+ resultStr);

		string toStr =  "商品正在准备中，稍后再试...";
		// Only shows a try-later message on the main panel, and nothing else changes.
		GamePanelMain.Static.showLessResTishi (toStr);
	}
	
	
	//oppo  强制使用mm支付方式
	public void DoMMpay(string resultStr)
	{
		Debug.LogError ("oppo 调用 MM 支付  " 	+ resultStr);
		// The argument is only logged.
		gamePayManager.doOnlyMMPay ();
	}
	
	//	广告面板广告使用
	public void android_ad_award(string resultStr)
	{
		Debug.LogError ("android_ad_award " 	+ resultStr);
		
		//		这是广告奖励
		
		float curZuanshi =  UiSaveDateManager.Static.getTotalDiamond();
		
		// Adds androidADawardNum to the saved total, e.g. 120 diamonds plus an award of 20 stores
		// 140.
		UiSaveDateManager.Static.setTotalDiamond(curZuanshi+gamePayManager.androidADawardNum);


		// The count is saved after every award and the start time recorded. On the tenth reward
		// the limit flag is set, matching what android_online_params restores from the saved count
		// on the same day.
		gamePayManager.androidADawardTimes++;
		gamePayManager.setAndroidADtime (gamePayManager.androidADawardTimes);
		
		gamePayManager.setADstarttime ();
		
		if (gamePayManager.androidADawardTimes >= 10)
		{
			gamePayManager.watchADtimesEnd = true;
		}
		

		// The reward popup is reset, given the same diamond amount, then shown, in that order.
		RewardPanel.Static.toInitReward ();
		RewardPanel.Static.toAddZuanShi (gamePayManager.androidADawardNum);
		RewardPanel.Static.toBeginShowReward ();
		

	
	}
}
