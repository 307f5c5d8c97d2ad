/*
 * Plain data holder for a hero's stats. Each stat is set as a basic value plus one or more bonus
 * terms through separate setters, and the getters combine them on every call without caching. The
 * constructor zeroes everything except woundBasicPercent, which starts at 1.0. The three basic
 * need times are left at their default of 0. The time and speed getters divide by those basic
 * times, so they must be set before those getters are read. getSpAttackValue also depends on
 * HeroPlayerInformationManager.Static.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class HeroValueInfo
{
	private float heroBasicTotalHp;
	private float extraAddHp;
	private float effectHpAddPercent;
	/// <summary>
	/// Held separately from the total and not clamped to getTotalHp.
	/// </summary>
	private float currentHp;
	
	private float heroBasicAttack;
	private float extraAddAttack;
	private float effectAttackAddPercent;
	private float hurtAttackPowerPercentAdd;
	private float killEnemyAttackPowerPercentAdd;
	
	private float angerFullBasicNeedTime;
	private float angerFullTimeSpeedAddPercent;
	private float spAttackBasicNeedTime;
	private float spAttackTimeSpeedAddPercent;
	private float jumpBasicNeedTime;
	private float jumpTimeSpeedAddPercent;
	
	private float critBasicPercent;
	private float critAddPercent;

	private float coinBasicValue;
	private float coinAddPercent;

	private float attackAnimatorSpeedBasicValue;
	private float attackAnimatorSpeedAddPercent;
	private float hurtAttackSpeedPercentAdd;
	private float killEnemyAttackSpeedPercentAdd;
	
	private float woundBasicPercent;
	private float woundSubPercent;
	
	private float jumpCompleteBasicPercent;
	private float jumpCompleteAddPercent;
	
	private float spAttackDeleteBulletBasicPercent;
	private float spAttackDeleteBulletAddPercent;
	
	public HeroValueInfo ()
	{
		heroBasicTotalHp = 0.0f;
		extraAddHp = 0.0f;
		effectHpAddPercent = 0.0f;
		currentHp = 0.0f;
		
		heroBasicAttack = 0.0f;
		extraAddAttack = 0.0f;
		effectAttackAddPercent = 0.0f;
		hurtAttackPowerPercentAdd = 0.0f;
		killEnemyAttackPowerPercentAdd = 0.0f;
		
		angerFullTimeSpeedAddPercent = 0.0f;
		spAttackTimeSpeedAddPercent = 0.0f;
		jumpTimeSpeedAddPercent = 0.0f;
		
		critBasicPercent = 0.0f;
		critAddPercent = 0.0f;

		coinBasicValue = 0.0f;
		coinAddPercent = 0.0f;

		attackAnimatorSpeedBasicValue = 0.0f;
		attackAnimatorSpeedAddPercent = 0.0f;
		hurtAttackSpeedPercentAdd = 0.0f;
		killEnemyAttackSpeedPercentAdd = 0.0f;
		
		// With no reduction set, getWoundPercent returns this 1.0.
		woundBasicPercent = 1.0f;
		woundSubPercent = 0.0f;
		
		jumpCompleteBasicPercent = 0.0f;
		jumpCompleteAddPercent = 0.0f;
		
		spAttackDeleteBulletBasicPercent = 0.0f;
		spAttackDeleteBulletAddPercent = 0.0f;
	}
		
	public void setHeroBasicTotalHp (float valueP)
	{
		heroBasicTotalHp = valueP;
	}
	
	public void setExtraAddHp (float valueP)
	{
		extraAddHp = valueP;
	}
	
	public void setEffectHpAddPercent (float valueP)
	{
		effectHpAddPercent = valueP;
	}
	
	public float getTotalHp ()
	{
		// Flat terms add first, then the percent scales them. For example, basic 100, extra 20 and
		// effect 0.5 give 120 * 1.5 = 180.
		return (heroBasicTotalHp + extraAddHp) * (1.0f + effectHpAddPercent);
	}
	
	public void setCurrentHp (float valueP)
	{
		currentHp = valueP;
	}
	
	public float getCurrentHp ()
	{
		return currentHp;
	}
	
	
	public void setHeroBasicAttack (float valueP)
	{
		heroBasicAttack = valueP;
	}
	
	public void setExtraAddAttack (float valueP)
	{
		extraAddAttack = valueP;
	}
	
	public void setEffectAttackAddPercent (float valueP)
	{
		effectAttackAddPercent = valueP;
	}
	
	public void setHurtAttackPowerPercentAdd (float valueP)
	{
		hurtAttackPowerPercentAdd = valueP;
	}
	
	public void setKillEnemyAttackPowerPercentAdd (float valueP)
	{
		killEnemyAttackPowerPercentAdd = valueP;
	}
	
	public float getAttackValue ()
	{
		// All three percent terms add before multiplying. For example, basic 50, extra 10, effect
		// 0.2, hurt 0.1 and kill 0.1 give 60 * 1.4 = 84.
		float heroAttack = (heroBasicAttack + extraAddAttack) * (1.0f + effectAttackAddPercent + hurtAttackPowerPercentAdd + killEnemyAttackPowerPercentAdd);
		
		// A negative result is logged with every input but still returned.
		if (heroAttack < 0)
		{
			Debug.LogError ("heroBasicAttack :" + heroBasicAttack + " extraAddAttack :" + extraAddAttack 
				+ " effectAttackAddPercent:" + effectAttackAddPercent + " hurtAttackPowerPercentAdd:" + hurtAttackPowerPercentAdd + " killEnemyAttackPowerPercentAdd:" + killEnemyAttackPowerPercentAdd);
		}
		
		return heroAttack;
	}
	
	public float getSpAttackValue ()
	{
		//因为我各个转换器里面的数值都是绝对值，不是相对于1的百分比
		//所以这里要用一个不为1的rate乘结果...
		return getAttackValue () * HeroPlayerInformationManager.Static.getHeroSpAttackPowerRate ();
	}
	
	public void setAngerFullBasicNeedTime (float valueP)
	{
		angerFullBasicNeedTime = valueP;
	}
	
	public void setAngerFullTimeSpeedAddPercent (float valueP)
	{
		angerFullTimeSpeedAddPercent = valueP;
	}
	
	public float getAngerFullNeedTime ()
	{
		// Turns the basic time into a rate, scales the rate, then inverts it back to a time. For
		// example, basic 10 s with 0.25 gives 1 / (0.1 * 1.25) = 8 s. A basic time of 0 yields 0.
		return 1.0f / ((1.0f / angerFullBasicNeedTime) * (1.0f + angerFullTimeSpeedAddPercent));
	}
	
	public void setSpAttackBasicNeedTime (float valueP)
	{
		spAttackBasicNeedTime = valueP;
	}
	
	public void setSpAttackTimeSpeedAddPercent (float valueP)
	{
		spAttackTimeSpeedAddPercent = valueP;
	}
	
	public float getSpAttackNeedTime ()
	{
		return 1.0f / ((1.0f / spAttackBasicNeedTime) * (1.0f + spAttackTimeSpeedAddPercent));
	}
	
	public void setJumpBasicNeedTime (float valueP)
	{
		jumpBasicNeedTime = valueP;
	}
	
	public void setJumpTimeSpeedAddPercent (float valueP)
	{
		jumpTimeSpeedAddPercent = valueP;
	}
	
	public float getJumpSpeedOneSecond ()
	{
		// Returns a rate per second, not a time. For example, basic 4 s with 0.5 gives 0.25 * 1.5
		// = 0.375. A basic time of 0 gives infinity.
		return (1.0f / jumpBasicNeedTime) * (1.0f + jumpTimeSpeedAddPercent);
	}
	
	public void setCritBasicPercent (float valueP)
	{
		critBasicPercent = valueP;
	}
	
	public void setCritAddPercent (float valueP)
	{
		critAddPercent = valueP;
	}
	
	public float getCritPercent ()
	{
		// Plain sum with no upper clamp, so it can exceed 1.
		return critBasicPercent + critAddPercent;
	}

	public void setCoinBasicValue (float valueP)
	{
		coinBasicValue = valueP;
	}
	
	public void setCoinAddPercent (float valueP)
	{
		coinAddPercent = valueP;
	}

	public float getCoin ()
	{
		// Basic 10 with 0.2 gives 12.
		return coinBasicValue * (1.0f + coinAddPercent);
	}

	public void setAttackAnimatorSpeedBasicValue (float valueP)
	{
		attackAnimatorSpeedBasicValue = valueP;
	}
	
	public void setAttackAnimatorSpeedAddPercent (float valueP)
	{
		attackAnimatorSpeedAddPercent = valueP;
	}
	
	public void setHurtAttackSpeedPercentAdd (float valueP)
	{
		hurtAttackSpeedPercentAdd = valueP;
	}
	
	public void setKillEnemyAttackSpeedPercentAdd (float valueP)
	{
		killEnemyAttackSpeedPercentAdd = valueP;
	}
	
	public float getAttackAnimatorSpeed ()
	{
		// Starts from 1.0 and adds all four terms. For example, basic 0.2 with a hurt bonus of 0.1
		// gives 1.3.
		return 1.0f + attackAnimatorSpeedBasicValue + attackAnimatorSpeedAddPercent + hurtAttackSpeedPercentAdd + killEnemyAttackSpeedPercentAdd;
	}
	
	public void setWoundBasicPercent (float valueP)
	{
		woundBasicPercent = valueP;
	}
	
	public void setWoundSubPercent (float valueP)
	{
		woundSubPercent = valueP;
	}
	
	public float getWoundPercent ()
	{
		// Floors the result at 0 rather than going negative. Basic 1.0 with sub 0.3 gives 0.7,
		// while sub 1.2 gives 0.
		if (woundSubPercent > woundBasicPercent)
		{
			return 0.0f;
		}
		
		return woundBasicPercent - woundSubPercent;
	}
	
	public void setJumpCompleteBasicPercent (float valueP)
	{
		jumpCompleteBasicPercent = valueP;
	}
	
	public void setJumpCompleteAddPercent (float valueP)
	{
		jumpCompleteAddPercent = valueP;
	}
	
	public float getJumpCompletePercent ()
	{
		return jumpCompleteBasicPercent + jumpCompleteAddPercent;
	}
	
	public void setSpAttackDeleteBulletBasicPercent (float valueP)
	{
		spAttackDeleteBulletBasicPercent = valueP;
	}
	
	public void setSpAttackDeleteBulletAddPercent (float valueP)
	{
		spAttackDeleteBulletAddPercent = valueP;
	}
	
	public float getSpAttackDeleteBulletPercent ()
	{
		// Unclamped sum of the basic and added terms, like getJumpCompletePercent.
		return spAttackDeleteBulletBasicPercent + spAttackDeleteBulletAddPercent;
	}
}
