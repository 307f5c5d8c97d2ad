/*
 * Routes in-battle purchases. The buy methods start a payment through gamePayManager with a fixed
 * billing id. The success and failure methods only pass the result on, to ShiBaiUi for upgrades
 * and to fuHuo for revives.
 */
using UnityEngine;

/**
 * 战斗内支付：小队升级、装备强化、复活
 * 成功、失败交给失败界面 ShiBaiUi 和复活 fuHuo
 * */
public class GamePlayingPayManager : MonoBehaviour
{
	public static GamePlayingPayManager Static;

	void Awake()
	{
		Static = this;
	}

	//购买小队升级
	public void toBuyXiaoDuiShengJi()
	{
		gamePayManager.doGamePay(gamePayManager.PAYID_PLAYING_XiaoDuiShengJi);
	}

	public void toBuyXiaoDuiShengJiSucess()
	{
		ShiBaiUi.Static.toBuyXiaoDuiShengJiSucess();
	}

	public void toBuyXiaoDuiShengJiFailed()
	{
		ShiBaiUi.Static.toBuyXiaoDuiShengJiFailed();
	}

	//购买装备强化
	public void toBuyZhuangBeiQiangHua()
	{
		gamePayManager.doGamePay(gamePayManager.PAYID_PLAYING_ZhuangBeiShengJi);
	}

	public void toBuyZhuangBeiQiangHuaSucess()
	{
		ShiBaiUi.Static.toBuyZhuangBeiQiangHuaSucess();
	}

	public void toBuyZhuangBeiQiangHuaFailed()
	{
		ShiBaiUi.Static.toBuyZhuangBeiQiangHuaFailed();
	}

	//复活
	public void toBuyFuHuoSucess()
	{
		fuHuo.Static.toBuyFuHuoSucess();
	}

	public void toBuyFuHuoFailed()
	{
		fuHuo.Static.toBuyFuHuoFailed();
	}
}
