/*
 * Serves as a single UI-facing entry point onto the game's saved state and value tables. Most
 * members forward one call to DalmebexGameSaveManager.Static or GameValueTools.Static. The rest
 * combine those calls into display strings, total stats, batch sales, formation changes and a
 * per-hero check for an available upgrade. Callers reach it through the static Static field, so
 * Awake must have run before any of them. checkCanUpdate caches its answer in two bool flags, and
 * only toBattle clears them.
 */
using UnityEngine;
using System.Collections.Generic;
public class UiSaveDateManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to whichever instance woke last, and null until then; every method here is
	/// reached through this field.
	/// </summary>
	public static UiSaveDateManager Static;
	/// <summary>
	/// Becomes true once checkCanUpdate finds any upgradable hero, whether in the formation or in
	/// ary_heroID; after that, checkCanUpdate answers true without scanning ary_heroID again.
	/// </summary>
	public bool hasCheckOutRedImg = false;
	/// <summary>
	/// Becomes true only when checkCanUpdate finds an upgradable hero among the middle, left or
	/// right formation ids; while set, checkCanUpdate returns true at once.
	/// </summary>
	public bool hasCheckCurHero = false;

	/// <summary>
	/// The ids checkCanUpdate scans, in this order, after the three formation slots give no match;
	/// it is a subset of the ids returned by getPlayerList.
	/// </summary>
	public int[] ary_heroID = {1,2,5,11,12,15};

	void Awake ()
	{
		// Registers this component as the shared instance before any Start runs, so UI scripts can
		// call the wrappers from their own Start.
		Static = this;
	}

	public int getStageIndex()
	{
		return DalmebexGameSaveManager.Static.getCurrentStage();
	}

	/// <summary>
	/// This and the getters and setters that follow pass their arguments straight to the save
	/// manager, which does all the reading, writing and range handling.
	/// </summary>
	public int getHeroWeaponId(int heroId)
	{
		return DalmebexGameSaveManager.Static.getHeroWeaponId(heroId);
	}
	
	public void setHeroWeaponId(int heroId,int weaponId)
	{
		DalmebexGameSaveManager.Static.setHeroWeaponId(heroId,weaponId);
	}
	
	public int getHeroClothesId(int heroId)
	{
		return DalmebexGameSaveManager.Static.getHeroClothesId(heroId);
	}
	
	public void setHeroClothesId(int heroId,int clothesId)
	{
		DalmebexGameSaveManager.Static.setHeroClothesId(heroId,clothesId);
	}
	public int getHeroWuLingSuoId(int heroId)
	{
		return DalmebexGameSaveManager.Static.getHeroWuLingSuoId(heroId);
	}
	
	public void setHeroWuLingSuoId(int heroId,int wuLingSuoId)
	{
		DalmebexGameSaveManager.Static.setHeroWuLingSuoId(heroId,wuLingSuoId);
	}
	
	public int getHeroShoesId(int heroId)
	{
		return DalmebexGameSaveManager.Static.getHeroShoesId(heroId);
	}
	
	public void setHeroShoesId(int heroId,int shoesId)
	{
		DalmebexGameSaveManager.Static.setHeroShoesId(heroId,shoesId);
	}
	
	/// <summary>
	/// The list comes from the save manager; checkHeroCanReplaceByID compares its element 1 with
	/// its element 0.
	/// </summary>
	public List<EquipWeapon> getWeaponList(int heroId)
	{
		return DalmebexGameSaveManager.Static.getWeaponList(heroId);
	}	
	
	public EquipWeapon getEquipWeapon(int heroId,int weaponId)
	{
		return DalmebexGameSaveManager.Static.getEquipWeapon(heroId,weaponId);
	}	
	
	public List<EquipClothes> getClothesList(int heroId)
	{
		return DalmebexGameSaveManager.Static.getClothesList(heroId);
	}	
	
	public EquipClothes getEquipClothes(int heroId,int clothesId)
	{
		return DalmebexGameSaveManager.Static.getEquipClothes(heroId,clothesId);
	}	
	
	public List<EquipWuLingSuo> getWuLingSuoList(int heroId)
	{
		return DalmebexGameSaveManager.Static.getWuLingSuoList(heroId);
	}	
	
	public EquipWuLingSuo getEquipWuLingSuo(int heroId,int wuLingSuoId)
	{
		return DalmebexGameSaveManager.Static.getEquipWuLingSuo(heroId,wuLingSuoId);
	}	
	
	public List<EquipShoes> getShoesList(int heroId)
	{
		return DalmebexGameSaveManager.Static.getShoesList(heroId);
	}	
	
	public EquipShoes getEquipShoes(int heroId,int shoesId)
	{
		return DalmebexGameSaveManager.Static.getEquipShoes(heroId,shoesId);
	}	

	public HeroUiValueInfo getHeroUiValueInfo(int heroId)
	{
		return DalmebexGameSaveManager.Static.getHeroUiValueInfo(heroId);
	}	
	
	/// <summary>
	/// Currency amounts are floats here; checkHeroCanReplaceByID compares the coin total against a
	/// level-up cost using float math.
	/// </summary>
	public float getTotalAppraisalCard()
	{
		return DalmebexGameSaveManager.Static.getTotalAppraisalCard();
	}
	
	public void setTotalAppraisalCard(float valueP)
	{
		DalmebexGameSaveManager.Static.setTotalAppraisalCard(valueP);
	}
	
	public float getTotalStrengthenStone()
	{
		return DalmebexGameSaveManager.Static.getTotalStrengthenStone();
	}
	
	public void setTotalStrengthenStone(float valueP)
	{
		DalmebexGameSaveManager.Static.setTotalStrengthenStone(valueP);
	}
	
	public float getTotalCoin()
	{
		return DalmebexGameSaveManager.Static.getTotalCoin();
	}
	
	public void setTotalCoin(float valueP)
	{
		DalmebexGameSaveManager.Static.setTotalCoin(valueP);
	}
	
	public float getTotalDiamond()
	{
		return DalmebexGameSaveManager.Static.getTotalDiamond();
	}
	
	public void setTotalDiamond(float valueP)
	{
		DalmebexGameSaveManager.Static.setTotalDiamond(valueP);
	}
	
	public int getHeroLevel(int heroId)
	{
		return DalmebexGameSaveManager.Static.getHeroLevel(heroId);
	}
	public void setHeroLevel(int heroId,int level)
	{
		DalmebexGameSaveManager.Static.setHeroLevel(heroId,level);
	}
	
	public int getHeroWeaponLevel(int heroId)
	{
		return DalmebexGameSaveManager.Static.getHeroWeaponLevel(heroId);
	}	
	
	public int getHeroClothesLevel(int heroId)
	{
		return DalmebexGameSaveManager.Static.getHeroClothesLevel(heroId);
	}	
	
	public int getHeroWuLingSuoLevel(int heroId)
	{
		return DalmebexGameSaveManager.Static.getHeroWuLingSuoLevel(heroId);
	}	
	
	public int getHeroShoesLevel(int heroId)
	{
		return DalmebexGameSaveManager.Static.getHeroShoesLevel(heroId);
	}	
		
	/// <summary>
	/// Only forwards the request; any cost, limit or deduction is handled inside the save manager.
	/// </summary>
	public void toLevelUpHeroLevel(int heroId)
	{
		DalmebexGameSaveManager.Static.toLevelUpHeroLevel(heroId);
	}	
	
	public void toLevelUpHeroWeapon(int heroId)
	{
		DalmebexGameSaveManager.Static.toLevelUpHeroWeapon(heroId);
	}	
	
	public void toLevelUpHeroClothes(int heroId)
	{
		DalmebexGameSaveManager.Static.toLevelUpHeroClothes(heroId);
	}	
	
	public void toLevelUpHeroWuLingSuo(int heroId)
	{
		DalmebexGameSaveManager.Static.toLevelUpHeroWuLingSuo(heroId);
	}	
	
	public void toLevelUpHeroShoes(int heroId)
	{
		DalmebexGameSaveManager.Static.toLevelUpHeroShoes(heroId);
	}

	/// <summary>
	/// Cost lookups take the current slot level; checkHeroCanReplaceByID compares these same table
	/// values against the strengthen-stone total.
	/// </summary>
	public int getLevelUpWeaponNeedStrengthenStone(int level)
	{
		return GameValueTools.Static.getHeroWeaponLevelUpNeedStrengthStone(level);
	}	
	
	public int getLevelUpClothesNeedStrengthenStone(int level)
	{
		return GameValueTools.Static.getHeroClothesLevelUpNeedStrengthStone(level);
	}	
	
	public int getLevelUpWuLingSuoNeedStrengthenStone(int level)
	{
		return GameValueTools.Static.getHeroWuLingSuoLevelUpNeedStrengthStone(level);
	}	
	
	public int getLevelUpShoesNeedStrengthenStone(int level)
	{
		return GameValueTools.Static.getHeroShoesLevelUpNeedStrengthStone(level);
	}	
	
	/// <summary>
	/// Maps an effect's info id to its fixed Chinese label; ids outside 1 to 56 leave the result as
	/// string.Empty.
	/// </summary>
	public string getEffectSingleChineseWords(EquipSingleEffect obj)
	{
		int id = obj.getInfoId();
		string valueP = string.Empty;
		
		// Each case assigns a literal and breaks, so the order of cases has no effect on the
		// result.
		switch(id)
		{
			case 1:
				valueP = "闪避值恢复速度";
			    break;
       		case 2:
				valueP = "技能值恢复速度";
				break;
	      	case 3:
				valueP = "怒气恢复速度";
				break;
	        case 4:
				valueP = "获得金币数";
				break;
			case 5:
				valueP = "基础攻击力";
				break;
	        case 6:
				valueP = "基础血量";
				break;
	        case 7:
				valueP = "攻击速度";
				break;
	        case 8:
				valueP = "暴击率";
				break;
	        case 9:
				valueP = "伤害减少";
				break;
	        case 10:
				valueP = "被攻击后2秒攻击力";
				break;
	        case 11:
				valueP = "被攻击后2秒攻速";
				break;
	        case 12:
				valueP = "被攻击后怒气值获得";
				break;
	        case 13:
				valueP = "被攻击后减少技能冷却时间";
				break;
	        case 14:
				valueP = "被攻击后减少闪避冷却时间";
				break;
	        case 15:
				valueP = "杀敌后2秒攻击力";
				break;
	        case 16:
				valueP = "杀敌后2秒攻速";
				break;
	        case 17:
				valueP = "杀敌后获得百分比怒气值";
				break;
	        case 18:
				valueP = "杀敌后减少技能冷却时间";
				break;
	        case 19:
				valueP = "杀敌后减少闪避冷却时间";
				break;
	        case 20:
				valueP = "恢复自身血量";
				break;
	        case 21:
				valueP = "血量低于10%后攻击力";
				break;
	        case 22:
				valueP = "血量低于10%后攻速";
				break;
	        case 23:
				valueP = "血量低于10%后怒气恢复速度";
				break;
	        case 24:
				valueP = "血量低于10%后技能值恢复速度";
				break;
	        case 25:
				valueP = "血量低于10%后闪避值恢复速度";
				break;
	        case 26:
				valueP = "血量低于10%后躲避几率";
				break;
	        case 27:
				valueP = "血量低于10%释放特殊技时子弹屏蔽率";
				break;
	        case 28:
				valueP = "满血时角色攻击力";
				break;
	        case 29:
				valueP = "满血时角色攻速";
				break;
	        case 30:
				valueP = "满血时技能值恢复速度";
				break;
	        case 31:
				valueP = "满血时闪避值恢复速度";
				break;
	        case 32:
				valueP = "角色满血时躲避几率";
				break;
	        case 33:
				valueP = "队友死亡后攻击力";
				break;
	        case 34:
				valueP = "队友死亡后攻速";
				break;
	        case 35:
				valueP = "队友死亡后怒气值恢复速度";
				break;
	        case 36:
				valueP = "队友死亡后技能值恢复速度";
				break;
	        case 37:
				valueP = "队友死亡后闪避值恢复速度";
				break;
	        case 38:
				valueP = "玩家操作时攻击力";
				break;
	        case 39:
				valueP = "玩家操作时攻速";
				break;
	        case 40:
				valueP = "玩家操作时怒气值恢复";
				break;
	        case 41:
				valueP = "玩家操作时技能值恢复";
				break;
	        case 42:
				valueP = "玩家操作时闪避值恢复";
				break;
	        case 43:
				valueP = "玩家操作时释放特殊技屏蔽子弹率";
				break;
	        case 44:
				valueP = "玩家操作时受到伤害减少";
				break;
	        case 45:
				valueP = "玩家控制角色可多获得金币";
				break;
	        case 46:
				valueP = "自动战斗时攻击力";
				break;
	        case 47:
				valueP = "自动战斗时攻速";
				break;
	        case 48:
				valueP = "自动战斗时怒气值恢复速度";
				break;
	        case 49:
				valueP = "自动战斗时技能值恢复速度";
				break;
	        case 50:
				valueP = "自动战斗时闪避值恢复速度";
				break;
	        case 51:
				valueP = "自动战斗时释放特殊技屏蔽子弹率";
				break;
	        case 52:
				valueP = "自动战斗时受到伤害";
				break;
	        case 53:
				valueP = "自动战斗时角色获得金币";
				break;
	        case 54:
				valueP = "自动战斗时弹幕躲避率";
				break;
	        case 55:
				valueP = "角色死亡后复活一次";
				break;
	        case 56:
				valueP = "关卡初始时怒气全满";
				break;			
		}
		
		// The effect value plays no part here; getEffectSingleValueWords builds the matching
		// number text for the same id.
		return valueP;
	}
	
	
	/// <summary>
	/// Formats an effect's value as a whole percentage; for example, 0.155 becomes 15.5, the int
	/// cast truncates it to 15, and the result is "+15%".
	/// </summary>
	public string getEffectSingleValueWords(EquipSingleEffect obj)
	{
		int id = obj.getInfoId();
		string valueP = string.Empty;
		
		// The prefix depends on the id. Ids 9, 44 and 52 get "-". Ids 12, 13, 14, 17, 18, 19, 20,
		// 23 to 27, 32, 43, 51 and 54 get no sign. Ids 55 and 56, like any unknown id, return an
		// empty string; every other id gets "+".
		switch(id)
		{
			case 1:
			{
				// The braces give this case its own scope, so several braced cases can all reuse
				// the name midNum.
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
			    break;
       		case 2:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	      	case 3:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 4:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
			case 5:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 6:
				// Without braces this local shares the whole switch block's scope, so each
				// unbraced case needs a name unique across the switch, hence the numbered suffix.
				int midNum6 = (int)(obj.getValue()*100f);
				valueP = "+" + midNum6 + "%";
				break;
	        case 7:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 8:
				int midNum8 = (int)(obj.getValue()*100f);
				valueP = "+" + midNum8 + "%";
				break;
	        case 9:
			{
				int midNum = (int)(obj.getValue()*100f);
				// The value is shown as a positive magnitude after a minus sign; a negative stored
				// value would print as "--" followed by the number.
				valueP = "-" + midNum + "%";
			}
				break;
	        case 10:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 11:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 12:
				int midNum12 = (int)(obj.getValue()*100f);
				// Prepending string.Empty makes the concatenation produce a string with no sign
				// character.
				valueP = string.Empty + midNum12 + "%";
				break;
	        case 13:
				int midNum13 = (int)(obj.getValue()*100f);
				valueP = string.Empty + midNum13 + "%";
				break;
	        case 14:
				int midNum14 = (int)(obj.getValue()*100f);
				valueP = string.Empty + midNum14 + "%";
				break;
	        case 15:
				int midNum15 = (int)(obj.getValue()*100f);
				valueP = "+" + midNum15 + "%";
				break;
	        case 16:
				int midNum16 = (int)(obj.getValue()*100f);
				valueP = "+" + midNum16 + "%";
				break;
	        case 17:
				int midNum17 = (int)(obj.getValue()*100f);
				valueP = string.Empty + midNum17 + "%";
				break;
	        case 18:
				int midNum18 = (int)(obj.getValue()*100f);
				valueP = string.Empty + midNum18 + "%";
				break;
	        case 19:
				int midNum19 = (int)(obj.getValue()*100f);
				valueP = string.Empty + midNum19 + "%";
				break;
	        case 20:
				int midNum20 = (int)(obj.getValue()*100f);
				valueP = string.Empty + midNum20 + "%";
				break;
	        case 21:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 22:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 23:
				int midNum23 = (int)(obj.getValue()*100f);
				valueP = string.Empty + midNum23 + "%";
				break;
	        case 24:
				int midNum24 = (int)(obj.getValue()*100f);
				valueP = string.Empty + midNum24 + "%";
				break;
	        case 25:
				int midNum25 = (int)(obj.getValue()*100f);
				valueP = string.Empty + midNum25 + "%";
				break;
	        case 26:
				int midNum26 = (int)(obj.getValue()*100f);
				valueP = string.Empty + midNum26 + "%";
				break;
	        case 27:
				int midNum27 = (int)(obj.getValue()*100f);
				valueP = string.Empty + midNum27 + "%";
				break;
	        case 28:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 29:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 30:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 31:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 32:
				int midNum32 = (int)(obj.getValue()*100f);
				valueP = string.Empty + midNum32 + "%";
				break;
	        case 33:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 34:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 35:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 36:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 37:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 38:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 39:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 40:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 41:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 42:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 43:
				int midNum43 = (int)(obj.getValue()*100f);
				valueP = string.Empty + midNum43 + "%";
				break;
	        case 44:
				int midNum44 = (int)(obj.getValue()*100f);
				valueP = "-" + midNum44 + "%";
				break;
	        case 45:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 46:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 47:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 48:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 49:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 50:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 51:
				int midNum51 = (int)(obj.getValue()*100f);
				valueP = string.Empty + midNum51 + "%";
				break;
	        case 52:
				int midNum52 = (int)(obj.getValue()*100f);
				valueP = "-" + midNum52 + "%";
				break;
	        case 53:
			{
				int midNum = (int)(obj.getValue()*100f);
				valueP = "+" + midNum + "%";
			}
				break;
	        case 54:
				int midNum54 = (int)(obj.getValue()*100f);
				valueP = string.Empty + midNum54 + "%";
				break;
	        // Effects 55 and 56 show only their label from getEffectSingleChineseWords; no number
	        // is formatted for them.
	        case 55:
				break;
	        case 56:
				break;			
		}
		
		return valueP;
	}
	
	/// <summary>
	/// Returns true for exactly six ids: 17, 20, 43, 51, 55 and 56. Every other id, including
	/// unknown ones, gives false.
	/// </summary>
	public bool judgeIsSpecialEffect(int effectId)
	{
		if(effectId == 51)
			return true;
		if(effectId == 55)
			return true;
		if(effectId == 56)
			return true;
		if(effectId == 43)
			return true;
		if(effectId == 20)
			return true;
		if(effectId == 17)
			return true;
		return false;
	}

	/// <summary>
	/// Sale prices depend only on star count and come from GameValueTools; these methods do not
	/// remove any item.
	/// </summary>
	public float getEquipWeponSell(int star)
	{
		return GameValueTools.Static.getEquipWeponSell(star);
	}	
	
	public float getEquipClothesSell(int star)
	{
		return GameValueTools.Static.getEquipClothesSell(star);
	}	
	
	public float getEquipWuLingSuoSell(int star)
	{
		return GameValueTools.Static.getEquipWuLingSuoSell(star);
	}
	
	public float getEquipShoesSell(int star)
	{
		return GameValueTools.Static.getEquipShoesSell(star);
	}
	
	/// <summary>
	/// Removal of the item and any payout happen inside the save manager; toSellGameSmeltEquipList
	/// calls these four methods for each item.
	/// </summary>
	public void toSellEquipWeapon(int heroId,int weaponId)
	{
		DalmebexGameSaveManager.Static.toSellEquipWeapon(heroId,weaponId);		
	}
	
	public void toSellEquipClothes(int heroId,int clothesId)
	{
		DalmebexGameSaveManager.Static.toSellEquipClothes(heroId,clothesId);		
	}
	
	public void toSellEquipWuLingSuo(int heroId,int wuLingSuoId)
	{
		DalmebexGameSaveManager.Static.toSellEquipWuLingSuo(heroId,wuLingSuoId);		
	}
	
	public void toSellEquipShoes(int heroId,int shoesId)
	{
		DalmebexGameSaveManager.Static.toSellEquipShoes(heroId,shoesId);		
	}
	
	/// <summary>
	/// Sum of the hero's basic attack at its saved level, the weapon's value by level, its value by
	/// star, and the team bonus from getSmallTeamGongJiLi_uiShow at the team level.
	/// </summary>
	public float getHeroTotalGongJi(int heroId)
	{
		int levelMid = DalmebexGameSaveManager.Static.getHeroLevel(heroId);
		float basevalueMid = GameValueTools.Static.getHeroBasicAttack(heroId,levelMid);
		int weaponLevelMid = DalmebexGameSaveManager.Static.getHeroWeaponLevel(heroId);
		float weaponValue = GameValueTools.Static.getEquipWeaponValueByLevel(weaponLevelMid);
		int weaponStarMid = DalmebexGameSaveManager.Static.getHeroWeaponStar(heroId);
		float weaponStarValue = GameValueTools.Static.getEquipWeaponValueByStar(weaponStarMid);
		// For example, with a basic value of 100, a level value of 20 and a star value of 5,
		// valueP is 125 before the team bonus is added.
		float valueP = basevalueMid + weaponValue + weaponStarValue;
		int smallTeamLevelP = DalmebexGameSaveManager.Static.getSmallTeamLevel();
		valueP += GameValueTools.Static.getSmallTeamGongJiLi_uiShow(smallTeamLevelP);
		return valueP;
	}
	
	/// <summary>
	/// Same pattern as getHeroTotalGongJi, with getHeroBasicHp and the clothes slot's level and
	/// star values. The team bonus comes from getSmallTeamXueLiang_uiShow.
	/// </summary>
	public float getHeroTotalXueLiang(int heroId)
	{
		int levelMid = DalmebexGameSaveManager.Static.getHeroLevel(heroId);
		float basevalueMid = GameValueTools.Static.getHeroBasicHp(heroId,levelMid);
		int weaponLevelMid = DalmebexGameSaveManager.Static.getHeroClothesLevel(heroId);
		float weaponValue = GameValueTools.Static.getEquipClothesValueByLevel(weaponLevelMid);
		int weaponStarMid = DalmebexGameSaveManager.Static.getHeroClothesStar(heroId);
		float weaponStarValue = GameValueTools.Static.getEquipClothesValueByStar(weaponStarMid);
		float valueP = basevalueMid + weaponValue + weaponStarValue;
		int smallTeamLevelP = DalmebexGameSaveManager.Static.getSmallTeamLevel();
		valueP += GameValueTools.Static.getSmallTeamXueLiang_uiShow(smallTeamLevelP);
		return valueP;
	}
	
	/// <summary>
	/// Same pattern, using getHeroBasicGongJiSuDu, the WuLingSuo slot's level and star values, and
	/// getSmallTeamGongSu_uiShow.
	/// </summary>
	public float getHeroTotalGongSu(int heroId)
	{
		int levelMid = DalmebexGameSaveManager.Static.getHeroLevel(heroId);
		float basevalueMid = GameValueTools.Static.getHeroBasicGongJiSuDu(heroId,levelMid);
		int weaponLevelMid = DalmebexGameSaveManager.Static.getHeroWuLingSuoLevel(heroId);
		float weaponValue = GameValueTools.Static.getEquipWuLingSuoValueByLevel(weaponLevelMid);
		int weaponStarMid = DalmebexGameSaveManager.Static.getHeroWuLingSuoStar(heroId);
		float weaponStarValue = GameValueTools.Static.getEquipWuLingSuoValueByStar(weaponStarMid);
		float valueP = basevalueMid + weaponValue + weaponStarValue;
		int smallTeamLevelP = DalmebexGameSaveManager.Static.getSmallTeamLevel();
		valueP += GameValueTools.Static.getSmallTeamGongSu_uiShow(smallTeamLevelP);
		return valueP;
	}
	
	/// <summary>
	/// Same pattern, using getHeroBasicBaoJiLv, the shoes slot's level and star values, and
	/// getSmallTeamBaoJi_uiShow.
	/// </summary>
	public float getHeroTotalBaoJi(int heroId)
	{
		int levelMid = DalmebexGameSaveManager.Static.getHeroLevel(heroId);
		float basevalueMid = GameValueTools.Static.getHeroBasicBaoJiLv(heroId,levelMid);
		int weaponLevelMid = DalmebexGameSaveManager.Static.getHeroShoesLevel(heroId);
		float weaponValue = GameValueTools.Static.getEquipShoesValueByLevel(weaponLevelMid);
		int weaponStarMid = DalmebexGameSaveManager.Static.getHeroShoesStar(heroId);
		float weaponStarValue = GameValueTools.Static.getEquipShoesValueByStar(weaponStarMid);
		float valueP = basevalueMid + weaponValue + weaponStarValue;
		int smallTeamLevelP = DalmebexGameSaveManager.Static.getSmallTeamLevel();
		valueP += GameValueTools.Static.getSmallTeamBaoJi_uiShow(smallTeamLevelP);
		return valueP;
	}
	
	/// <summary>
	/// The wrappers in this class never call Save themselves, so changes made through them persist
	/// only as far as the save manager's own handling and calls to this method.
	/// </summary>
	public void toSaveGame()
	{
		DalmebexGameSaveManager.Static.Save();
	}
	
	/// <summary>
	/// Clears both checkCanUpdate flags before leaving for battle, so the next check on return
	/// scans the heroes again. It then starts the battle load, hides the HCB UI, and sets music and
	/// sound rates to 1.
	/// </summary>
	public void toBattle()
	{
		Static.hasCheckOutRedImg = false;
		Static.hasCheckCurHero = false;
		gameLoadingScript.Static.toTouchBeginBattle();
		GameHcbManager.Static.toSetHcbUiHide();
		GameBgMusicManager.Static.setMusicRate(1f);
		GameBgMusicManager.Static.setSoundRate(1f);
	}
	
	public int getSmallTeamLevel()
	{
		return DalmebexGameSaveManager.Static.getSmallTeamLevel();
	}
	
	/// <summary>
	/// The current and total values of the small-team progress, suitable as the two parts of a
	/// progress fraction.
	/// </summary>
	public float getSmallTeamFenZi()
	{
		return DalmebexGameSaveManager.Static.getSmallTeamCurrentValue();
	}

	public float getSmallTeamFenMu()
	{
		return DalmebexGameSaveManager.Static.getSmallTeamTotalValue();
	}
	
	public bool getIsHeroLock(int heroId)
	{
		return DalmebexGameSaveManager.Static.getIsHeroLock(heroId);
	}
	
	/// <summary>
	/// After writing the flag, passing false for hero 15, 11 or 12 plays that hero's movie. Passing
	/// false for any other hero id, or true for any hero, plays nothing.
	/// </summary>
	public void setIsHeroLock(int heroId,bool isP)
	{
		DalmebexGameSaveManager.Static.setIsHeroLock(heroId,isP);
		if(heroId == 15 && isP == false)
		{
			GameMovieManager.Static.toPlayMovieHero15();
		}
		if(heroId == 11 && isP == false)
		{
			GameMovieManager.Static.toPlayMovieHero11();
		}
		if(heroId == 12 && isP == false)
		{
			GameMovieManager.Static.toPlayMovieHero12();
		}
	}

	/// <summary>
	/// Answers whether some hero has an available upgrade. The formation's middle, left and right
	/// heroes are checked first, then ary_heroID. The two flags make later calls cheap, since they
	/// return true until toBattle resets them.
	/// </summary>
	public bool checkCanUpdate()
	{
		// Only a formation-hero match sets this flag, so a match found only in ary_heroID still
		// lets the formation be rechecked on later calls.
		if(hasCheckCurHero)
			return true;

		int curHeroID = Static.getMiddleHeroId();
		int leftHeroID = Static.getLeftHeroId();
		int rightHeroID = Static.getRightHeroId();
		// The first upgradable hero found is recorded through
		// GameDateShare.setCheckOutRedImgHeroID; middle is checked before left, and left before
		// right.
		if(checkHeroCanReplaceByID(curHeroID))
		{
			GameDateShare.setCheckOutRedImgHeroID(curHeroID);
			hasCheckOutRedImg = true;
			hasCheckCurHero = true;
			return true;
		}
		if(checkHeroCanReplaceByID(leftHeroID))
		{
			GameDateShare.setCheckOutRedImgHeroID(leftHeroID);
			hasCheckOutRedImg = true;
			hasCheckCurHero = true;
			return true;
		}
		if(checkHeroCanReplaceByID(rightHeroID))
		{
			GameDateShare.setCheckOutRedImgHeroID(rightHeroID);
			hasCheckOutRedImg = true;
			hasCheckCurHero = true;
			return true;
		}
		// An earlier match from the ary_heroID scan is reused here, so that scan runs only until
		// its first success.
		if(hasCheckOutRedImg)
			return true;
		int item = 0;
		// Stops at the first upgradable id and records it; this path does not set hasCheckCurHero.
		foreach(int i in ary_heroID)
		{
			item = i;
			if(checkHeroCanReplaceByID(item))
			{
				GameDateShare.setCheckOutRedImgHeroID(item);
				hasCheckOutRedImg = true;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Runs four checks in order and returns true at the first that passes. It returns false
	/// straight away when userDateManger reports false for this id. The checks are a hero level-up,
	/// a better-starred second item in any equipment list, and a level-up of the lowest-level
	/// equipment slot.
	/// </summary>
	public bool checkHeroCanReplaceByID(int curHeroID)
	{
		if(!userDateManger.Static.getHeroHaslockByID(curHeroID))
			return false;

		float totalValue = Static.getTotalCoin();
		int curLevel = Static.getHeroLevel(curHeroID);
		// For example, with team level 10, levelStandard is 20. A hero at level 19 qualifies if
		// its level-up cost is strictly less than the coin total. A hero at level 20 fails on the
		// team cap whatever the coins.
		int maxLevel = 500;
		float midNum = GameDateShare.Math_getHeroUpLevelCoinNum(curLevel);
		int levelStandard = Static.getSmallTeamLevel()*2;
		
		bool hasCanChange = true;
		if(curLevel >= maxLevel)
		{
			hasCanChange = false;
		}
		if(curLevel >= levelStandard)
		{
			hasCanChange = false;
		}
		if(midNum >= totalValue)
		{
			hasCanChange = false;
		}
		if(hasCanChange)
		{
			return true;
		}
		
		//武器
		List<EquipWeapon> weaponList = Static.getWeaponList(curHeroID);
		// Only elements 0 and 1 are compared, and only when the list has at least two items. A
		// higher star value in element 1 than in element 0 counts as an upgrade.
		if(weaponList.Count > 1)
		{
			EquipWeapon obj = weaponList[1];
			if(obj.getStarValue() > weaponList[0].getStarValue())
			{
				return true;
			}
		}
		
		//衣服
		List<EquipClothes> clothesList = Static.getClothesList(curHeroID);
		if(clothesList.Count > 1)
		{
			EquipClothes obj = clothesList[1];
			if(obj.getStarValue() > clothesList[0].getStarValue())
			{
				return true;
			}
		}
		
		List<EquipWuLingSuo> wuLingSuoList = Static.getWuLingSuoList(curHeroID);
		if(wuLingSuoList.Count > 1)
		{
			EquipWuLingSuo obj = wuLingSuoList[1];
			if(obj.getStarValue() > wuLingSuoList[0].getStarValue())
			{
				return true;
			}
		}
		
		//鞋子
		List<EquipShoes> shoesList = Static.getShoesList(curHeroID);
		if(shoesList.Count > 1)
		{
			EquipShoes obj = shoesList[1];
			if(obj.getStarValue() > shoesList[0].getStarValue())
			{
				return true;
			}
		}
		
	    // Next, the four equipment levels are collected in weapon, clothes, WuLingSuo, shoes
	    // order, and only the slot with the lowest level is tested.
	    int weaponLvMid = Static.getHeroWeaponLevel(curHeroID);
	    int clothesLvMid = Static.getHeroClothesLevel(curHeroID);
	    int wuLingSuoLvMid = Static.getHeroWuLingSuoLevel(curHeroID);
	    int shoesLvMid = Static.getHeroShoesLevel(curHeroID);
	    int heroLvMid = Static.getHeroLevel(curHeroID);
		
	    int[] aryMid = new int[4];
		
		aryMid[0] = weaponLvMid;
		aryMid[1] = clothesLvMid;
		aryMid[2] = wuLingSuoLvMid;
		aryMid[3] = shoesLvMid;
		
		int countMid = aryMid.Length;
		
		int lowMidValue = aryMid[0];
		int lowMidIndex = 0;
		
		for(int midIndex=0;midIndex<countMid;midIndex++)
		{
			// The strict comparison keeps the earliest slot on ties; for example, levels {3, 2, 2,
			// 5} select index 1, the clothes slot.
			if(lowMidValue > aryMid[midIndex])
			{
				lowMidValue = aryMid[midIndex];
				lowMidIndex = midIndex;
			}
		}
		
		float strengthenStoneNum = Static.getTotalStrengthenStone();
		// The chosen slot passes only if its level is below the hero's level and the
		// strengthen-stone total covers that slot's cost at its current level. The other slots are
		// not checked as fallbacks.
		if(lowMidIndex == 0)
		{
			int weaponLvStand = Static.getHeroWeaponLevel(curHeroID);	   
			if(weaponLvMid < heroLvMid &&  strengthenStoneNum >= GameValueTools.Static.getHeroWeaponLevelUpNeedStrengthStone(weaponLvMid))
			{
				return true;
			}
		}
		else if(lowMidIndex == 1)
		{
			int clothesLvStand = Static.getHeroClothesLevel(curHeroID);	   
			if(clothesLvMid < heroLvMid &&  strengthenStoneNum >= GameValueTools.Static.getHeroClothesLevelUpNeedStrengthStone(clothesLvMid))
			{
				return true;
			}	
		}
		else if(lowMidIndex == 2)
		{
			int wuLingSuoLvStand = Static.getHeroWuLingSuoLevel(curHeroID);	   
			if(wuLingSuoLvMid < heroLvMid &&  strengthenStoneNum >= GameValueTools.Static.getHeroWuLingSuoLevelUpNeedStrengthStone(wuLingSuoLvMid))
			{
				return true;
			}			
		}
		else if(lowMidIndex == 3)
		{
			int shoesLvStand = Static.getHeroShoesLevel(curHeroID);	   
			if(shoesLvMid < heroLvMid &&  strengthenStoneNum >= GameValueTools.Static.getHeroShoesLevelUpNeedStrengthStone(shoesLvMid))
			{
				return true;
			}			
		}

	    return false;		
	}

	public float getHeroZhanDouLi(int heroId)
	{
		return GameValueTools.Static.getHeroTotalZhanDouLi(heroId);
	}
	
	//分解界面
	
	public void toRefreshSmeltList()
	{
		// Rebuilds the smelt manager's equipment list; the list getters below return whatever that
		// manager currently holds.
		SmeltManager.Static.resetGameSmeltEquipList();
	}
	
	public List<GameSmeltEquip> getSmeltEquipList()
	{
		return SmeltManager.Static.getGameSmeltEquipList();
	}
	
	public List<GameSmeltEquip> getSmeltEquipSelect()
	{
		return SmeltManager.Static.getGameSmeltEquipSelectList();
	}
	
	public List<GameSmeltEquip> getSmeltEquipListByStar(int min,int max)
	{
		return SmeltManager.Static.getGameSmeltEquipStarSelect(min,max);
	}
	
	/// <summary>
	/// Each flag selects one star band: 1 to 5, 6 to 10, 11 to 15, 16 to 20, 21 to 25 or 26 to 30.
	/// The filtering itself is done by SmeltManager.
	/// </summary>
	public List<GameSmeltEquip> getSmeltEquipListChoose(bool star1_5,bool star6_10,bool star11_15,bool star16_20,bool star21_25,bool star26_30)
	{
		return SmeltManager.Static.getGameSmeltEquipChoose(star1_5,star6_10,star11_15,star16_20,star21_25,star26_30);
	}
	
	/// <summary>
	/// Sells every item in the list and returns the summed price. An empty list sells nothing and
	/// returns 0.
	/// </summary>
	public float toSellGameSmeltEquipList(List<GameSmeltEquip> equipList)
	{
		float valueP = 0f;
		foreach(GameSmeltEquip obj in equipList)
		{
			// The price added for every item comes from getEquipWeponSell(obj.star), whatever the
			// item's type.
			float midValue = GameValueTools.Static.getEquipWeponSell(obj.star);
			valueP += midValue;
			// Types 1 to 4 go to the weapon, clothes, WuLingSuo and shoes sellers. An item of any
			// other type is not sold, but its price was already added above.
			if(obj.type == 1)
			{
				toSellEquipWeapon(obj.heroId,obj.ownId);
			}
			else if(obj.type == 2)
			{
				toSellEquipClothes(obj.heroId,obj.ownId);
			}
			else if(obj.type == 3)
			{
				toSellEquipWuLingSuo(obj.heroId,obj.ownId);
			}
			else if(obj.type == 4)
			{
				toSellEquipShoes(obj.heroId,obj.ownId);
			}
		}

		return valueP;
	}

	public int getMiddleHeroId()
	{
		return DalmebexGameSaveManager.Static.getMiddleHeroId();
	}

	public int getLeftHeroId()
	{
		return DalmebexGameSaveManager.Static.getLeftHeroId();
	}

	public int getRightHeroId()
	{
		return DalmebexGameSaveManager.Static.getRightHeroId();
	}

	public GameData.GamePlayer getGamePlayer(int heroId)
	{
		return DalmebexGameSaveManager.Static.getGamePlayer(heroId);
	}

	public bool getCurrentStateIsBossFighting()
	{
		return GameStateManager.Static.getCurrentStateIsBossFighting();
	}

	/// <summary>
	/// Returns a new list on each call, with the ids in the fixed order 1, 2, 5, 4, 3, 11, 12, 15,
	/// 14, 13, so callers may change it freely.
	/// </summary>
	public List<int> getPlayerList()
	{
		List<int> valueP = new List<int>();
		valueP.Add(1);
		valueP.Add(2);
		valueP.Add(5);
		valueP.Add(4);
		valueP.Add(3);
		valueP.Add(11);
		valueP.Add(12);
		valueP.Add(15);
		valueP.Add(14);
		valueP.Add(13);
		return valueP;
	}

	public int getBagTotal()
	{
		return DalmebexGameSaveManager.Static.getBagTotal();
	}
	
	public void setBagTotal(int total)
	{
		DalmebexGameSaveManager.Static.setBagTotal(total);
	}

	//技能树
	public bool judgeIsCanChangeFormation()
	{
		return GameStateManager.Static.getIsCanChangeFormation();
	}
	
	/// <summary>
	/// Reads the "type" field of this skill id from skill.json, then looks the level up by that
	/// type rather than by the skill id. int.Parse throws if that field is null or not an integer
	/// string.
	/// </summary>
	public int getHeroSkillLevel(int heroId,int skillId)
	{
		string desMid = dateTableManger.Static.getValueByIDandItem("skill.json",skillId,"type");
		int itemTypeMid = int.Parse(desMid);
		return DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId,itemTypeMid);
	}
	
	/// <summary>
	/// Uses the same skill.json type lookup as getHeroSkillLevel, so two skill ids with the same
	/// type read and write the same stored level.
	/// </summary>
	public void setHeroSkillLevel(int heroId,int skillId,int level)
	{
		string desMid = dateTableManger.Static.getValueByIDandItem("skill.json",skillId,"type");
		int itemTypeMid = int.Parse(desMid);
		DalmebexGameSaveManager.Static.setHeroSkillLevel(heroId,itemTypeMid,level);
	}	
	
	public float getTotalSkillStone()
	{
		return DalmebexGameSaveManager.Static.getTotalSkillStone();
	}
	
	public void setTotalSkillStone(float valueP)
	{
		DalmebexGameSaveManager.Static.setTotalSkillStone(valueP);
	}
	
	/// <summary>
	/// Unlike the two methods above, passes skillId straight through without the skill.json type
	/// lookup.
	/// </summary>
	public float getHeroSkillValueByLevel(int heroId,int skillId,int type,int level)
	{
		return DalmebexGameSaveManager.Static.getHeroSkillValueByLevel(heroId,skillId,type,level);
	}

	public void xiaoDuiDengJiTiShengDuoShaoJi(int addLevel)
	{
		DalmebexGameSaveManager.Static.xiaoDuiDengJiTiShengDuoShaoJi(addLevel);
	}

	public EquipDropManager.EquipDrop getEquipDropById(int id)
	{
		return EquipDropManager.Static.getEquipDropById(id);
	}

	/// <summary>
	/// Buying, including any cost and how the item is added, is handled by EquipDropManager.
	/// </summary>
	public void toBuyEquipById(int id,int star)
	{
		EquipDropManager.Static.toBuyEquipById(id,star);
	}

	public void toFullPlayerHp()
	{
		playerManagerScript.Static.toFullPlayerHp();
	}

	/// <summary>
	/// Changes the formation only when GameStateManager allows it and at least one of the three ids
	/// differs from the saved ones. Otherwise it returns without writing anything.
	/// </summary>
	public void SetZhenXing(int middle,int left,int right)
	{
		if(false == GameStateManager.Static.getIsCanChangeFormation())
			return;
		int middleMid = DalmebexGameSaveManager.Static.getMiddleHeroId();
		int leftMid = DalmebexGameSaveManager.Static.getLeftHeroId();
		int rightMid = DalmebexGameSaveManager.Static.getRightHeroId();
		if(middleMid == middle && leftMid == left && rightMid == right)
			return;

		// The save manager is updated first, so a later reload reads the new ids.
		DalmebexGameSaveManager.Static.setMiddleHeroId(middle);
		DalmebexGameSaveManager.Static.setLeftHeroId(left);
		DalmebexGameSaveManager.Static.setRightHeroId(right);

		// The live player objects are rebuilt only when getIsFirstBeginLoadingBegin returns false;
		// otherwise only the saved ids change.
		if(GameStateManager.Static.getIsFirstBeginLoadingBegin() == false)
		{
			// toSaveAngerValue runs before both reloads, and toLoadAngerValue runs only after the
			// three new hero ids are set. The value saved before the rebuild is then restored onto
			// the new arrangement.
			playerManagerScript.Static.toSaveAngerValue();
			playerUiManager.Static.toReload();
			playerManagerScript.Static.toReload();
			playerManagerScript.Static.setPlayerMiddleHeroId(middle);
			playerManagerScript.Static.setPlayerLeftHeroId(left);
			playerManagerScript.Static.setPlayerRightHeroId(right);
			playerManagerScript.Static.toLoadAngerValue();
		}
	}
	/// <summary>
	/// Passes 5 to the forced hero level-up and to the forced all-equipment level-up, and 3 to the
	/// forced small-team level-up. It goes straight through the save manager and checks no
	/// currency.
	/// </summary>
	public void toBuyChengZhangDaLiBaoSucess(int heroId)
	{
		DalmebexGameSaveManager.Static.toForceLevelUpHeroLevel(heroId,5);
		DalmebexGameSaveManager.Static.toForceLevelUpHeroAllEquipLevel(heroId,5);
		DalmebexGameSaveManager.Static.toForceLevelUpSmallTeamLevel(3);
	}
	
	/// <summary>
	/// Builds the statistics text for a row index from 0 to 9. Any other index returns
	/// string.Empty.
	/// </summary>
	public string getTongJiStringByIndex(int indexP)
	{
		string valueP = string.Empty;
		switch(indexP)
		{
			case 0:
			{
				int levelMid = DalmebexGameSaveManager.Static.getSmallTeamLevel();
				float midValue = GameValueTools.Static.getSmallTeamGongJiLi_uiShow(levelMid);

				// Indexes 0 to 3 show the four team bonuses at the current team level, formatted
				// by getCoinLabelString.
				valueP = GameValueTools.Static.getCoinLabelString(midValue);
			}
			    break;
			case 1:
			{	
				int levelMid = DalmebexGameSaveManager.Static.getSmallTeamLevel();
				float midValue = GameValueTools.Static.getSmallTeamXueLiang_uiShow(levelMid);
				
				valueP = GameValueTools.Static.getCoinLabelString(midValue);
			}
	     	    break;
			case 2:
			{						
				int levelMid = DalmebexGameSaveManager.Static.getSmallTeamLevel();
				float midValue = GameValueTools.Static.getSmallTeamGongSu_uiShow(levelMid);
				
				valueP = GameValueTools.Static.getCoinLabelString(midValue);
			}
	     	    break;
			case 3:
			{				
				int levelMid = DalmebexGameSaveManager.Static.getSmallTeamLevel();
				float midValue = GameValueTools.Static.getSmallTeamBaoJi_uiShow(levelMid);
				
				valueP = GameValueTools.Static.getCoinLabelString(midValue);
			}
	     	    break;
			case 4:
			{
				float timeMid = GameStatisticsManager.Static.getPlayingTime();
				int numMidHour = 60 * 60;
				int timeMidHour = (int) (timeMid / numMidHour);
				// Splits seconds into whole hours and the remaining whole minutes; for example,
				// 5000 seconds gives 1 hour and (5000 - 3600) / 60 = 23.3, which is truncated to
				// 23 minutes.
				int timeMidMinute = (int) ((timeMid - numMidHour * timeMidHour) / 60f);
				valueP = timeMidHour + "小时" + timeMidMinute + "分";
			}
		    	    break;
			case 5:
			{
				// Same hour and minute split as index 4, applied to getGuaJiTime.
				float timeMid = GameStatisticsManager.Static.getGuaJiTime();
				int numMidHour = 60 * 60;
				int timeMidHour = (int) (timeMid / numMidHour);
				int timeMidMinute = (int) ((timeMid - numMidHour * timeMidHour) / 60f);
				valueP = timeMidHour + "小时" + timeMidMinute + "分";
			}
		    	    break;
			case 6:
			{				
				// The kill count goes through the same number formatter used for coin labels.
				valueP = GameValueTools.Static.getCoinLabelString(GameStatisticsManager.Static.getKillEnemyCount());
			}
		    	    break;
			case 7:
			{
				// Indexes 7, 8 and 9 compute the same value from the current stage.
				int level = DalmebexGameSaveManager.Static.getCurrentStage();
				float midValue = 1f;
				if(level <= 30)
				{
					midValue = 1f;
				}
				else
				{
					// (level-1)/30 is integer division, so the value moves in steps: stages 31 to
					// 60 give 1.5, and stages 61 to 90 give 2 * 1.5 = 3.
					midValue = (level-1)/30 * 1.5f;
				}
				valueP = string.Empty+midValue;
			}
		    	    break;
			case 8:
			{
				int level = DalmebexGameSaveManager.Static.getCurrentStage();
				float midValue = 1f;
				if(level <= 30)
				{
					midValue = 1f;
				}
				else
				{
					midValue = (level-1)/30 * 1.5f;
				}
				valueP = string.Empty+midValue;
			}
		    	    break;
			case 9:
			{
				int level = DalmebexGameSaveManager.Static.getCurrentStage();
				float midValue = 1f;
				if(level <= 30)
				{
					midValue = 1f;
				}
				else
				{
					midValue = (level-1)/30 * 1.5f;
				}
				valueP = string.Empty+midValue;
			}
		    	    break;
		}
		return valueP;
	}
}
