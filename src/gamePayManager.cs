/*
 * Static holder of billing ids and of channel and ad settings shared across the game, plus the
 * entry point for paying. doGamePay stores the id with GameBuyResult, calls
 * GamePanelPayForTouch.toOpenTouch, then passes the id to SdkBilling, and nothing here waits for
 * the result. The other methods keep ad counters and times in PlayerPrefs or pass a named call to
 * SdkAndroid.
 */
using UnityEngine;

/**
 * 支付管理：计费点ID、渠道在线参数、安卓广告计数，发起支付
 * 支付结果由计费SDK回调 GameResult.DoPayResult
 * */
public static class gamePayManager
{
	//测试包：所有支付都不可购买
	public static bool IS_TEST_PACK = false;

	//神装（钻石购买，shop_equip 的 Paynum02）
	public const int PAYID_ShengZhuang_ZI = 201;
	public const int PAYID_ShengZhuang_CHENG = 202;
	public const int PAYID_ShengZhuang_HONG = 203;

	//商店英雄装备（人民币，shop_equip 的 Paynum）
	public const int PAYID_SD_ShengZhuang_ZI = 204;
	public const int PAYID_SD_ShengZhuang_CHENG = 205;
	public const int PAYID_SD_ShengZhuang_HONG = 206;

	//钻石包  商店第tag个 = 306 - tag
	public const int PAYID_ZuanShi_1 = 306;
	public const int PAYID_ZuanShi_2 = 305;
	public const int PAYID_ZuanShi_3 = 304;
	public const int PAYID_ZuanShi_4 = 303;
	public const int PAYID_ZuanShi_5 = 302;
	public const int PAYID_ZuanShi_6 = 301;

	//解锁英雄 11 12 15（钻石，shop_price_zs）
	public const int PAYID_TieQuanHuJieSuo = 101;
	public const int PAYID_HuoYanHeJieSuo = 102;
	public const int PAYID_BingFengLuJieSuo = 103;

	//成长大礼包
	public const int PAYID_ChengZhangLibao = 104;

	//战斗内支付
	public const int PAYID_PLAYING_FuHuo = 401;
	public const int PAYID_PLAYING_XiaoDuiShengJi = 402;
	public const int PAYID_PLAYING_ZhuangBeiShengJi = 403;

	//礼包
	public const int PAYID_libao_JStqh = 601;
	public const int PAYID_libao_JSbfl_hyh = 602;
	public const int PAYID_libao_zuanshi = 603;
	//新礼包（购买时换成602、603）
	public const int PAYID_New_libao_JSbfl_hyh2 = 604;
	public const int PAYID_New_libao_zuanshi2 = 605;
	public const int PAYID_New_libao_JSbfl_hyh2_CL2 = 606;
	public const int PAYID_New_libao_zuanshi2_CL2 = 607;

	//补发订单的计费点
	public static int statId;

	//在线参数 GameResult.android_online_params
	public static bool isMMpay = false;
	public static int payType;
	public static bool FreeTag = false;
	public static bool PushFreeTag = true;
	public static int isOpenAndrodAD;
	public static int isOpenPannelAD;
	public static int isOpenPassAD;
	public static int openStageNum;

	//安卓广告奖励  没有在线参数时不开
	public static bool watchADtimesEnd = true;
	public static int androidADawardTimes;
	public static float androidADawardNum = 20;
	public static int startADtime;
	public static int getShowAndroidADawardBtTime = 300;


	/**
	 * 发起支付
	 * */
	public static void doGamePay(int id)
	{
		Debug.Log("发起支付 doGamePay " + id + " payType " + payType + " isMMpay " + isMMpay);
		GameBuyResult.Static.setPayInfor(id);
		GamePanelPayForTouch.Static.toOpenTouch();
		SdkBilling.pay(id);
	}

	//oppo 强制使用mm支付
	public static void doOnlyMMPay()
	{
		// Only sets the flag. In this class it is read just for doGamePay's log line.
		isMMpay = true;
	}

	//解锁英雄的计费点
	public static int getLockHeroPayID(int heroID)
	{
		if (heroID == 11)
		{
			return PAYID_TieQuanHuJieSuo;
		}
		else if (heroID == 12)
		{
			return PAYID_HuoYanHeJieSuo;
		}
		else if (heroID == 15)
		{
			return PAYID_BingFengLuJieSuo;
		}
		// Any hero other than 11, 12 and 15 gives 0, which is none of the billing ids defined
		// here.
		return 0;
	}

	//安卓广告日期  年月日直接相连
	public static int getAndroidADday()
	{
		return PlayerPrefs.GetInt("AndroidADday", 0);
	}

	public static void setAndroidADday()
	{
		System.DateTime nowtime = System.DateTime.Now;
		int dayInt = int.Parse("" + nowtime.Year + nowtime.Month + nowtime.Day);
		PlayerPrefs.SetInt("AndroidADday", dayInt);
	}

	//当天看安卓广告次数
	public static int getAndroidADtime()
	{
		// The count and the day are stored under separate keys, and nothing here resets the count
		// when the day changes.
		return PlayerPrefs.GetInt("AndroidADtime", 0);
	}

	public static void setAndroidADtime(int times)
	{
		PlayerPrefs.SetInt("AndroidADtime", times);
	}

	//上次看安卓广告的时间，1990-1-1起的秒数
	public static int getADstarttime()
	{
		return startADtime;
	}

	public static void setADstarttime()
	{
		// The seconds are cut to an int and also written to PlayerPrefs under ADstarttime.
		// getADstarttime reads only the field, so it stays 0 after launch until this runs or other
		// code sets startADtime.
		System.TimeSpan diffSpan = System.DateTime.Now.Subtract(new System.DateTime(1990, 1, 1));
		startADtime = (int)diffSpan.TotalSeconds;
		PlayerPrefs.SetInt("ADstarttime", startADtime);
	}

	//渠道SDK
	public static void initSDK()
	{
		// Each SDK method passes a fixed method name to SdkAndroid.call, and showAndroidChaPing
		// also passes its type.
		SdkAndroid.call("initSDK");
	}

	public static void initOppoADsdk()
	{
		SdkAndroid.call("initOppoADsdk");
	}

	public static void exitOppoADsdk()
	{
		SdkAndroid.call("exitOppoADsdk");
	}

	//插屏广告
	public static void showAndroidChaPing(int type)
	{
		SdkAndroid.call("showAndroidChaPing", type);
	}

	public static void showAndroidBanner()
	{
		SdkAndroid.call("showAndroidBanner");
	}
}
