/*
 * Scales damage by the five-element cycle. An attacker whose element overcomes the target's deals
 * 1.5 times power, one the target overcomes deals 0.5 times, and any other pair deals power
 * unchanged.
 */
using UnityEngine;

//五行管理:英雄被敌人子弹击中时,按五行相克计算受到的伤害
//五行编号 1金 2木 3水 4火 5土
//相克:金克木,木克土,土克水,水克火,火克金
public class FiveElementsManager : MonoBehaviour
{
	public static FiveElementsManager Static;

	private const int JIN = 1;
	private const int MU = 2;
	private const int SHUI = 3;
	private const int HUO = 4;
	private const int TU = 5;

	//攻击方克制被攻击方时的伤害倍数
	private float restrainRate = 1.5f;
	//被攻击方克制攻击方时的伤害倍数
	private float beRestrainedRate = 0.5f;

	void Awake()
	{
		Static = this;
	}

	//power:攻击力, attackFiveElement:攻击方的五行, ownFiveElement:被攻击方的五行
	public float getAttackValue(float power, int attackFiveElement, int ownFiveElement)
	{
		if(getRestrainFiveElement(attackFiveElement) == ownFiveElement)
		{
			return power * restrainRate;
		}
		// With power 100, fire (4) hitting metal (1) gives 150 through the first check, and metal
		// hitting fire gives 50 through this one.
		if(getRestrainFiveElement(ownFiveElement) == attackFiveElement)
		{
			return power * beRestrainedRate;
		}
		return power;
	}

	//返回被fiveElement克制的五行,不是五行时返回0
	private int getRestrainFiveElement(int fiveElement)
	{
		switch(fiveElement)
		{
		case JIN:
			return MU;
		case MU:
			return TU;
		case TU:
			return SHUI;
		case SHUI:
			return HUO;
		case HUO:
			return JIN;
		}
		return 0;
	}
}
