/*
 * Runs rewarded video ads. It decides whether ads are enabled, starts an ad through the native iOS
 * entry points or the Unity ad component, and on success or failure calls the reward or failure
 * handler picked by curADid. Cooldowns for each id are kept in PlayerPrefs and copied into four
 * dictionaries keyed by the id as a string. initADsdk fills those dictionaries, repeatCheckCDtime
 * works out readiness and the remaining-time text from them, and checkADcutdowOver and
 * getADcutdowNowTime read the results. initADsdk must run exactly once before those lookups,
 * because Dictionary.Add throws on a second call. The daily watch counters for ids 1 to 3 reset
 * when the date stamp moves forward.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System;

public static class ADmanager  {

	/// <summary>
	/// The integer values are the ad ids used by curADid, the PlayerPrefs key suffixes and the
	/// dictionary keys.
	/// </summary>
	public enum AD_Type{
		AD_RenWu=1,          //任务加速广告
		AD_XiaoDui=2,        //扫荡
		AD_YJQH=3,           //装备强化
		AD_ZuanShi=4,		 //钻石
		AD_fuoHuoVideo=5,    //复活失败页面观看视频
		AD_loseTeamPlayerLevelUp = 6, //失败免费升级小队成员等级每日一次
		AD_loseTeamEquipLevelUp = 7,  //失败免费升级小队成员主武器装备等级每日一次
		AD_randomVideoRewardButton = 8 , //每日免费召唤炡币
	    AD_ShenQi = 9,          //神器观看广告
	}

	/// <summary>
	/// When true, getIsOpenAD reports ads as on for any platform, not only iPhone.
	/// </summary>
	public static bool IS_OPEN_AD = false;
	/// <summary>
	/// Set by doShowAD and read by ADshowEndCall and cannotAdPlayable to choose a handler, so only
	/// one pending ad is tracked at a time.
	/// </summary>
	public static int curADid = 0;
	/// <summary>
	/// Cooldown length in seconds, keyed by the id as a decimal string such as "5".
	/// </summary>
	static Dictionary<string,int> AD_CDtime_Map = new Dictionary<string,int>();
	/// <summary>
	/// Cooldown start, stored as whole seconds since 1990-01-01 local time.
	/// </summary>
	static Dictionary<string,int> AD_BeginTime_Map = new Dictionary<string,int>();
	/// <summary>
	/// 1 once the cooldown has elapsed, otherwise 0; only repeatCheckCDtime writes it.
	/// </summary>
	static Dictionary<string,int> AD_Ready_Map = new Dictionary<string,int>();
	/// <summary>
	/// Remaining cooldown as HH:MM:SS. It is only rewritten while an id is still cooling down, so
	/// it keeps its last text once the id is ready.
	/// </summary>
	static Dictionary<string,string> AD_Time_Map = new Dictionary<string,string>();

	/// <summary>
	/// doShowAD returns early while this is true; ADshowEndCall and cannotAdPlayable clear it.
	/// </summary>
	public static bool isShowingAD=false;
	/// <summary>
	/// Checked before the Unity ad component when choosing which provider plays.
	/// </summary>
	public static bool VungleADisOK = false;
	public static bool IsOpenIosAD=true;


	/// <summary>
	/// "__Internal" binds these to native functions linked into the iOS player.
	/// </summary>
	[DllImport("__Internal", EntryPoint = "c_InitADsdk")]
	static extern void c_InitADsdk();
	[DllImport("__Internal", EntryPoint = "c_showAds")]
	static extern void c_showAds();
	[DllImport("__Internal", EntryPoint = "c_showChaPingAds")]
	static extern void c_showChaPingAds();

	public static void initADsdk()
	{
		if(getIsOpenAD()&&Application.platform==RuntimePlatform.IPhonePlayer)
		{
			c_InitADsdk();
		}
		foreach (int type in System.Enum.GetValues(typeof(AD_Type)))  
		{
			string type_name = System.Enum.GetName(typeof(AD_Type), type);  
			// Parses the enum value back to the same int, which is then used as the string key.
			int type_value =  int.Parse(type.ToString());
			// Copies the persisted cooldown length and start into memory, so repeatCheckCDtime
			// needs no PlayerPrefs reads.
			AD_CDtime_Map.Add(""+type_value,getADcutDownTime(type_value));
			AD_BeginTime_Map.Add(""+type_value,getADbeginCDtime(type_value));
			Debug.LogError("AD_Type "+type_name+"   "+type_value);
			AD_Ready_Map.Add(""+type_value,0);
			AD_Time_Map.Add(""+type_value,"");

			// Runs after the maps are filled, so the reset's SetADcutDownTime and setADbeginCDtime
			// overwrite the values just loaded.
			initWatchDay(type_value);

		}

		// Computes the first readiness state; readiness only changes when this is called again.
		repeatCheckCDtime();
	}

	//三个入口，每天可看的个数，跟随添加日期变化
	public static void initWatchDay(int adid)
	{
		// Only ids 1, 2 and 3 have a daily watch counter.
		if(adid==3||adid==2||adid==1)
		{
			DateTime time  = DateTime.Now;
			int year_str  = time.Year;
			int month_str = time.Month;
			int day_str   = time.Day;
			// Packs the date so that integer order matches day order; for example, month 3 and day
			// 7 add 307 to year*10000.
			int datag =  year_str * 10000 + month_str * 100 + day_str;
			Debug.LogError ("广告看的时间日期戳 adid "+adid+"  datag  "+datag);
			int lastday = getShowADday(adid);
			// On first run the stored day is 0, so the reset always happens once.
			if(datag > lastday)
			{
				//刷新次数
				setShowADday(adid,datag);
				// Reset: the cooldown starts now with length 0, so the id is ready at once, and
				// the counter goes back to its starting value of 1.
				setADbeginCDtime(adid);
				SetADcutDownTime (adid,0);
				setShowADtimes(adid,1);
			}
		}
	}
	public static int getShowADday(int adType)
	{
		string prefKey = "ShowADday" + adType;
		return PlayerPrefs.GetInt(prefKey, 0);
	}
	public static void setShowADday(int adType,int num)
	{
		string prefKey = "ShowADday" + adType;
		PlayerPrefs.SetInt(prefKey,num);
	}

	public static void showChaPingAD ()
	{
		c_showChaPingAds ();
	}
	public static void doShowAD(int adID)
	{
		Debug.LogError ("展示广告 isShowingAD "+isShowingAD);

		if(isShowingAD)
			return ;


		
		// When iOS ads have been switched off, this shows a hint and returns before curADid or the
		// purchase flag change.
		if(!getIsOpenIosAD())
		{
			string tishiInfor = "奖品正在准备中，请稍后再试！";
			GamePanelMain.Static.showLessResTishi(tishiInfor);
			return;
		}


		// Marks the purchase result as ad-driven; both ADshowEndCall and cannotAdPlayable clear
		// this flag.
		GameBuyResult.Static.setIsByAD(true);
		curADid=adID;
		if(getIsOpenAD())
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				// Pauses gameplay, hides the idle UI and tells the music manager before the ad
				// plays. ADshowEndCall or cannotAdPlayable resumes gameplay.
				GameStateManager.Static.setIsGamePlaying(false);
				uiGuaJiManager.Static.setIsNotShow(true);
				GameBgMusicManager.Static.videoSeeBegin();
				if(VungleADisOK) 
				{
					c_showAds();
					isShowingAD=true;
				}
				else if(getUintyADisOK())
				{
					ADunity.Static.ShowUnityAd();
					isShowingAD = true;
				}
				else
				{
					cannotAdPlayable();

				}
			}
			else
			{
				// On non-iPhone platforms with IS_OPEN_AD set, the reward is granted at once
				// without playing an ad.
				ADshowEndCall();
			}
		}
		else
		{
			// With ads off, the failure path runs, which shows the "try again later" hint.
			cannotAdPlayable();
		}

	}


	public static bool oneADisReady()
	{
		if(getUintyADisOK())
		{
			return true;
		}
		if(VungleADisOK)
		{
			return true;
		}

		return false;
	}

	public static bool  getUintyADisOK()
	{
		return ADunity.Static.getIsUnityADisReady ();
	}

	public static bool  getVungleADisOK()
	{
		return VungleADisOK;
	}

	public static void showVungleAD()
	{
		c_showAds ();
	}

	/// <summary>
	/// Returns true when no more views are allowed today. With a need of 3, counters of 1 or 2
	/// return false and 3 returns true. With ads off, it always returns true.
	/// </summary>
	public static bool  checkADisWatchOver(int ADid)
	{
		if(!ADmanager.getIsOpenAD())
		{
			return true;
		}

		if(getADneedWatchNum (ADid)>getShowADtimes(ADid))
		{
			return false;
		}
		else
		{
			return true;
		}


	}

	/// <summary>
	/// 设置在App Store A版
	/// </summary>
	public static bool getIsOpenAD()
	{
				

		if(IS_OPEN_AD)
		{
			return true;
		}
		
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return true;
		}


		return false;

	}

	public static void setIsOpenIosAD(bool isOpen)
	{
		IsOpenIosAD=isOpen;
	}

	public static bool getIsOpenIosAD()
	{
		
		return IsOpenIosAD;
	}


	


	/// <summary>
	/// Shared success path: resumes gameplay, calls the reward handler for curADid, then restarts
	/// that id's cooldown clock.
	/// </summary>
	public static void ADshowEndCall()
	{
		GameStateManager.Static.setIsGamePlaying(true);
		Debug.LogError("广告看完 发放奖励 "+curADid);
		isShowingAD = false;
		if(!GameHcbManager.Static.getIsInGamePlaying())
		{
			musicManager.Static.playUpdateBgMusic();
		}


		if(curADid==5)//复活
		{
			fuHuo.Static.toBuyFuHuoSucess();
		}
		else if(curADid==6)//小队生级广告
		{
			ShiBaiUi.Static.toBuyXiaoDuiShengJiSucess();
		}
		else if(curADid==7)//爆炸锤强化
		{
			ShiBaiUi.Static.toBuyZhuangBeiQiangHuaSucess();
		}
		else if(curADid == 8)//每日免费召唤院炡币
		{
			RandomBox.Static.toSeeVideoSuccess();
		}
		else if(curADid==4)//钻石
		{
			GameBuyResult.Static.setPayInfor(gamePayManager.PAYID_ZuanShi_1);
			GameShopPanel.Static.PayZuanShiOk(GameShopPanel.Static.payID);
			GameBuyResult.Static.DoPayResult("1");
			// Diamonds get a fixed 86400-second (24-hour) cooldown.
			int seconds = 24*60*60;
			SetADcutDownTime(curADid,seconds);


		}
		else if (curADid == 9)
		{
			ADviewUI.Static.watchADend();
		}
		else if(curADid==2)//小队生级广告
		{
			ADviewUI.Static.watchADend();
		}
		else if(curADid==3)//爆炸锤强化
		{
			ADviewUI.Static.watchADend();
		}
		else if(curADid==1)//任务加速广告
		{
			ADviewUI.Static.watchADend();
		}
	

		// Stamps the cooldown start for whichever id was shown; the length stays as the handler
		// left it.
		setADbeginCDtime (curADid);
		GameBuyResult.Static.setIsByAD(false);
		
	}









	/// <summary>
	/// Failure path. Only ids 5 to 8 have a failure callback here; every id gets the hint and has
	/// gameplay and the purchase flag restored.
	/// </summary>
	public static void cannotAdPlayable()
	{
		ADmanager.isShowingAD = false;
		GameStateManager.Static.setIsGamePlaying(true);
		if(curADid==5)
		{
			fuHuo.Static.toBuyFuHuoFailed();
		}
		else if(curADid==6)
		{
			ShiBaiUi.Static.toBuyXiaoDuiShengJiFailed();
		}
		else if(curADid==7)
		{
			ShiBaiUi.Static.toBuyZhuangBeiQiangHuaFailed();
		}
		else if(curADid == 8)
		{
			RandomBox.Static.toSeeVideoFail();
		}


		GameBuyResult.Static.setIsByAD(false);
		if(!GameHcbManager.Static.getIsInGamePlaying())
		{
			musicManager.Static.playUpdateBgMusic();
		}

		string tishiInfor = "奖品正在准备中，请稍后再试！";
		GamePanelMain.Static.showLessResTishi(tishiInfor);
	}

	/// <summary>
	/// Stops the background music only when the main gameplay is not running.
	/// </summary>
	public static void startPlayAd()
	{
		if(!GameHcbManager.Static.getIsInGamePlaying())
		{
			musicManager.Static.stopBgMusic();
		}
	}



	//广告 信息保存
	public static int getShowADtimes(int adType)
	{
		string prefKey = "ShowADtimes" + adType;
		// Defaults to 1, so counters start at 1 rather than 0.
		return PlayerPrefs.GetInt(prefKey, 1);
	}
	
	public static void setShowADtimes(int adType,int num)
	{
		string prefKey = "ShowADtimes" + adType;
		PlayerPrefs.SetInt(prefKey,num);
	}
	

	public static int getADcutDownTime(int adType)
	{
		string prefKey = "ADcutDownTime" + adType;
		return PlayerPrefs.GetInt(prefKey, 0);
	}

	/// <summary>
	/// Writes both memory and PlayerPrefs so the next repeatCheckCDtime sees the change; the
	/// indexer adds the key if it is missing.
	/// </summary>
	public static void SetADcutDownTime(int adType,int time)
	{
		string prefKey = "ADcutDownTime" + adType;
		string key_s = ""+adType;
		AD_CDtime_Map[key_s] = time;

		PlayerPrefs.SetInt(prefKey,time);
	}

	public static int getADbeginCDtime(int adType)
	{
		string prefKey = "ADbeginCDtime" + adType;
		return PlayerPrefs.GetInt(prefKey, 0);
	}

	public static void setADbeginCDtime(int adType)
	{
		string prefKey = "ADbeginCDtime" + adType;
		string key_s = ""+adType;
		DateTime time0 = new DateTime(1990,1,1);
		DateTime time1 = DateTime.Now;
		
		TimeSpan diffSpan = time1.Subtract(time0);//时间秒差距
		// Local-time seconds since 1990-01-01, cast to int for storage with PlayerPrefs.SetInt.
		int beginSeconds = (int)diffSpan.TotalSeconds;
		AD_BeginTime_Map [key_s] = beginSeconds;
		Debug.LogError ("设置广告冷却计时 setADbeginCDtime ADid "+adType+"  BeginSeconds "+beginSeconds+"  AD_BeginTime_Map [key]  "+AD_BeginTime_Map [key_s] );
		
		PlayerPrefs.SetInt(prefKey,beginSeconds);
	}

	public static void repeatCheckCDtime()
	{
		//检查倒计时

		foreach(KeyValuePair<string,int> there in AD_BeginTime_Map)
		{
			string key = there.Key;
			int beginSeconds = there.Value;
			// The indexer throws if the id is missing; initADsdk adds both maps for every enum id
			// together.
			int CD_seconds = AD_CDtime_Map[key];
			DateTime time0 = new DateTime(1990,1,1);
			DateTime time1 = DateTime.Now;
			
			TimeSpan diffSpan = time1.Subtract(time0);//时间秒差距
			int seconds = (int)diffSpan.TotalSeconds;
			int dt = seconds - beginSeconds;
			if(dt >= CD_seconds)
			{
				AD_Ready_Map[key] = 1;
			}
			else
			{
				AD_Time_Map[key] = getTimeStr(CD_seconds-dt);
				AD_Ready_Map[key] = 0;
			}
		}
	}
	public static bool checkADcutdowOver(int id)
	{
		// Id 0, the unset value, never counts as ready.
		if(id==0)
		{
			return false;
		}

		string key = ""+id;
		// Throws KeyNotFoundException for ids that initADsdk did not register.
		return AD_Ready_Map[key] == 1;
	}

	public static string getADcutdowNowTime(int id)
	{
		string key = ""+id;
		return AD_Time_Map[key] ;
	}

	/// <summary>
	/// Id 9 uses the artifact table's row count minus 2. Ids 1 to 3 use their row's "Frequency"
	/// cell. Every other id needs 0, so checkADisWatchOver returns true for them.
	/// </summary>
	public static int getADneedWatchNum(int adid)
	{
		if(adid==9)
		{

			int count = dateTableManger.Static.getTabelCount("advert_shenqiAD.json");
			return count-2;

		}
		else if(adid==3||adid==2||adid==1)
		{
			string curStr = dateTableManger.Static.getValueByIDandItem ("advert_dengjiAD.json",adid,"Frequency");
			int curCount = int.Parse(curStr);
			Debug.LogError("当天广告展示次数 adid "+adid+" 次数 "+curCount);
			return curCount;
		}
		
		return 0;
	}

	/// <summary>
	/// Formats as HH:MM:SS with two digits per part; for example, 3725 gives 1 hour, 125 seconds
	/// left, 2 minutes and 5 seconds, so "01:02:05".
	/// </summary>
	public static string getTimeStr(int secondTotal)
	{
		string retStr = "";
		
		int hours = secondTotal / 3600;
		secondTotal -= hours * 3600;
		int minus = secondTotal / 60;
		int seconds = secondTotal - minus * 60;
		int gao = 0;
		int di=0;
		//hours
		gao = hours / 10;
		di = (hours) - gao * 10;
		
		retStr +=""+gao;
		retStr +=""+di;
		retStr += ":";
		
		
		gao = minus / 10;
		di = (minus) - gao * 10;
		
		retStr +=""+gao;
		retStr +=""+di;
		retStr += ":";
		
		
		
		gao = seconds / 10;
		di = (seconds) - gao * 10;
		
		retStr +=""+gao;
		retStr +=""+di;
		
		return retStr;
	}
	
	
	
}
