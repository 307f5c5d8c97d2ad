/*
 * Holds one hero's equipment state: a HeroEquipEffectManager plus revive counters kept in two
 * lists keyed by ownId, one for weapons and one for clothes. resetEquipEffect empties both lists
 * and the manager's effect list. The private helpers look up an entry by ownId to read or
 * increment its reviveCount. judgeIsCanRevive returns false in every case.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroExtraEquipment
{
	private System.Collections.Generic.List<ReviveEquip> weaponReviveList;

	private System.Collections.Generic.List<ReviveEquip> clothesReviveList;

	public HeroEquipEffectManager heroEquipEffectManager;

	public HeroExtraEquipment()
	{
		this.weaponReviveList = new System.Collections.Generic.List<ReviveEquip>();
		this.clothesReviveList = new System.Collections.Generic.List<ReviveEquip>();
		this.heroEquipEffectManager = new HeroEquipEffectManager();
	}

	public void resetEquipEffect()
	{
		this.weaponReviveList.Clear();
		this.clothesReviveList.Clear();
		this.heroEquipEffectManager.clearAllEquipEffect();
	}

	public HeroEquipEffectManager getHeroEquipEffectManager()
	{
		return this.heroEquipEffectManager;
	}

	public bool judgeIsCanRevive()
	{
		return false;
	}

	/// <summary>
	/// This returns 0 when no entry has the given id.
	/// </summary>
	private int getWeaponUsedReviveCount(int id)
	{
		foreach (ReviveEquip current in this.weaponReviveList)
		{
			if (current.ownId == id)
			{
				return current.reviveCount;
			}
		}
		return 0;
	}

	private int getClothesUsedReviveCount(int id)
	{
		foreach (ReviveEquip current in this.clothesReviveList)
		{
			if (current.ownId == id)
			{
				return current.reviveCount;
			}
		}
		return 0;
	}

	/// <summary>
	/// Only an existing entry is incremented. An unknown id logs an error and creates no entry, so
	/// later reads for that id still return 0.
	/// </summary>
	private void addWeaponUsedReviveCount(int id)
	{
		foreach (ReviveEquip current in this.weaponReviveList)
		{
			if (current.ownId == id)
			{
				current.reviveCount++;
				return;
			}
		}
		UnityEngine.Debug.LogError("addWeaponUsedReviveCount :" + id);
	}

	private void addClothesUsedReviveCount(int id)
	{
		foreach (ReviveEquip current in this.clothesReviveList)
		{
			if (current.ownId == id)
			{
				current.reviveCount++;
				return;
			}
		}
		UnityEngine.Debug.LogError("addClothesUsedReviveCount :" + id);
	}

	public class ReviveEquip
	{

		public int ownId;

		public int reviveCount;
	}
}
