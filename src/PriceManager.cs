/*
 * Looks up in-battle prices by billing id in two tables through dateTableManger and parses the
 * text with int.Parse, so a price that is not a whole number throws instead of giving a default.
 */
using UnityEngine;

/**
 * 战斗内价格：复活（钻石，shop_price_zs）、小队升级和装备强化（元，shop_price），按计费点查表
 * */
public class PriceManager : MonoBehaviour
{
	public static PriceManager Static;

	void Awake()
	{
		Static = this;
	}

	//复活需要的钻石
	public int getFuHuoZuanShi()
	{
		return int.Parse(dateTableManger.Static.getValueByIDandItem("shop_price_zs.json", gamePayManager.PAYID_PLAYING_FuHuo, "price"));
	}

	//小队升级价格（元）
	public int getXiaoDuiShengJiPrice()
	{
		return int.Parse(dateTableManger.Static.getValueByIDandItem("shop_price.json", gamePayManager.PAYID_PLAYING_XiaoDuiShengJi, "price"));
	}

	//装备强化价格（元）
	public int getZhuangBeiQiangHuaPrice()
	{
		return int.Parse(dateTableManger.Static.getValueByIDandItem("shop_price.json", gamePayManager.PAYID_PLAYING_ZhuangBeiShengJi, "price"));
	}
}
