/*
 * Holds one save's game state and the operations on it: a root GameData with money, settings,
 * formation, bag size, tutorial flags, idle-time record, hero lock flags and a list of GamePlayer
 * heroes. Each GamePlayer owns four equipment lists (weapon, clothes, wuLingSuo, shoes), the id of
 * the equipped item in each, per-slot levels and stars, and skill levels. Most root methods find a
 * hero by heroId with getGamePlayer and forward to that hero. Level-ups and sales read and write
 * currency through DalmebexGameSaveManager.Static, not through this object's own gameMoney.
 * Sorting a list moves its equipped item to the front, and getting UI values recomputes them from
 * base stats plus the equipped weapon and clothes.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameData  {

	/// <summary>
	/// Skill type codes. getSkillLevel and setSkillLevel match only 1, 2 and 3; for the codes 101
	/// and 103 getSkillLevel returns 1 and setSkillLevel does nothing.
	/// </summary>
	public const int TYPE_SKILL_TE_SHU_JI_POWER		 =	1;
	public const int TYPE_SKILL_SHAN_BI_TIME		 =	2;
	public const int TYPE_SKILL_BI_SHA_POWER		 =	3;
	public const int TYPE_SKILL_TE_SHU_JI_TIME		 =	101;
	public const int TYPE_SKILL_BI_SHA_TIME		 =	103;

	public enum VideoPayForEnum {
		VIDEO_PAY_FOR_SHI_BAI_CHENG_YUAN_SHENG_JI		 =	1,
		VIDEO_PAY_FOR_SHI_BAI_ZHUANG_BEI_SHENG_JI		 =	2,
		VIDEO_PAY_FOR_FU_HUO							 =	3,
		VIDEO_PAY_FOR_JING_YAN							 =	4,
		VIDEO_PAY_FOR_JIN_BI							 =	5,
		VIDEO_PAY_FOR_ZHUAN_SHI							 =	6,
		VIDEO_PAY_FOR_QIANG_HUA_SHI						 =	7,
	}

	public string key;
	/// <summary>
	/// Counter behind getEquipNextId. It is incremented before each read, so it holds the last id
	/// handed out.
	/// </summary>
	public int equipNextId;
	public GameInfo gameInfo;
	public GameSetting gameSetting;
	public GameMoney gameMoney;
	
	/// <summary>
	/// Sub-objects for the save. The constructor creates only playerList, so these stay null until
	/// assigned, and every getter or setter that reaches into them needs that done first.
	/// </summary>
	public GameSmallTeam		gamesmallTeam;
	public GamePlayerLock 	gamePlayerLock;
	public GameFormation 	gameFormation;
	public GameTeaching		gameTeaching;
	public GameStatistics	gameStatistics;

	public List<GamePlayer>	playerList;
	public GameGuaJiTime		gameGuaJiTime;

	/**
	* 构造函数.
	**/
	public GameData () {
		// Only the hero list is created here. gameInfo, gameMoney, gameSetting and the other
		// sub-objects are left null.
		playerList = new List<GamePlayer> ();
	}

	/// <summary>
	/// One lock flag per hero. setIsHeroLock and getIsHeroLock map hero ids 1, 2, 5, 11, 12 and 15
	/// onto these fields in declaration order.
	/// </summary>
	public class GamePlayerLock {
		public bool heroZhuZhuXiaLock;
		public bool heroFeiFeiLock;
		public bool heroXiaoDaiDaiLock;
		public bool	heroTieQuanHuLock;
		public bool	heroHuoYanHeLock;
		public bool	heroBingFengLuLock;
	}


	public class GameInfo {
		public int currentStage;
		public bool isShowBossButton;
		/// <summary>
		/// Bag capacity that getIsBagFull compares against the summed per-hero counts.
		/// </summary>
		public int currentBagTotal;
	}


	public class GameSetting {
		public float musicVolume;
		public float soundVolume;
	}


	public class GameMoney {
		public float totalCoinNum;
		public float totalDiamondNum;
		public float totalAppraisalCard;
		public float totalStrengthenStone;
		public float totalSkillStone;
	}


	public class GameSmallTeam {
		public int	currentLevel;
		public float currentExp;
		public float levelUpNeedExp;
	}
	public class GameFormation {
		public int middleHeroId;
		public int leftHeroId;
		public int rightHeroId;
	}
	public class GameStatistics {
		public float gamePlayingTimeSecond;
		public float gameGuaJiTimeSecond;
		public float gameKillEnemyCount;
	}
	public class GameTeaching {
		public bool finishTeachingMainButton;
		public bool finishTeachingPlayerMove;
		public bool finishTeachingPlayerBigSkill;
		public bool finishTeachingBossButton;
	}
	/**
	 * 挂机时间、地址
	 **/
	public class GameGuaJiTime{
		/// <summary>
		/// Filled field by field from local time by toSaveGuaJiTime. guaJiDiTuName is set
		/// separately through setGuaJiMapName.
		/// </summary>
		public int year;
		public int month;
		public int day;
		public int hour;		
		public int minute;		
		public int second;
		public string guaJiDiTuName;
	}

	/************************玩家信息开始******************************/
	public class HeroSkill {
		/// <summary>
		/// Levels read and written by getSkillLevel and setSkillLevel through the type codes 2, 3
		/// and 1 respectively.
		/// </summary>
		public int skillShanBiTimeLevel;
		public int skillBiShaPowerLevel;
		public int skillTeShuJiPowerLevel;
	}
	
	public class GamePlayer {
		/// <summary>
		/// Key that every root-level lookup matches on. The four ids below are ownIds of items in
		/// the matching lists and mark the equipped item.
		/// </summary>
		public int heroId;	
		public int weaponId;		
		public int clothesId;
		public int wuLingSuoId;
		public int shoesId;
		public List<EquipWeapon> weaponList;
		public List<EquipClothes> clothesList;
		public List<EquipWuLingSuo> wuLingSuoList;
		public List<EquipShoes> shoesList;
		public HeroUiValueInfo heroUiValueInfo;
		public HeroSkill heroSkill;
		public int heroLevel;

		/// <summary>
		/// Level and star per slot. A level rises only through the toLevelUp methods or
		/// toForceLevelUpAllEquipLevel, and a star field is refreshed only when that slot's list is
		/// sorted.
		/// </summary>
		public int weaponLevel;
		public int weaponStar;

		public int clothesLevel;
		public int clothesStar;

		public int wuLingSuoLevel;
		public int wuLingSuoStar;

		public int shoesLevel;
		public int shoesStar;


		
		/// <summary>
		/// Creates every list and sub-object, so a new hero starts with empty lists and zeroed
		/// skill levels until toFirstBeginSkill sets them to 1.
		/// </summary>
		public GamePlayer() {
			weaponList = 	new List<EquipWeapon>();		
			clothesList = new List<EquipClothes>();	
			wuLingSuoList = new List<EquipWuLingSuo>();
			shoesList = 	new List<EquipShoes>();
			heroUiValueInfo = new HeroUiValueInfo();
			heroSkill = new HeroSkill();
		}

		public int getSkillLevel(int type) {
			if (type == TYPE_SKILL_BI_SHA_POWER) {
				return heroSkill.skillBiShaPowerLevel;
			}else if (type == TYPE_SKILL_SHAN_BI_TIME) {
				return heroSkill.skillShanBiTimeLevel;
			}else if (type == TYPE_SKILL_TE_SHU_JI_POWER) {
				return heroSkill.skillTeShuJiPowerLevel;
			}
			// Fallback for any unmatched type, including 101 and 103. It matches the starting
			// level that toFirstBeginSkill assigns.
			return 1;
		}

		/// <summary>
		/// Writes only types 1, 2 and 3. Other types are ignored without a log.
		/// </summary>
		public void setSkillLevel(int type,int level) {
			if (type == TYPE_SKILL_BI_SHA_POWER) {
				heroSkill.skillBiShaPowerLevel = level;
			}else if (type == TYPE_SKILL_SHAN_BI_TIME) {
				heroSkill.skillShanBiTimeLevel = level;
			}else if (type == TYPE_SKILL_TE_SHU_JI_POWER) {
				heroSkill.skillTeShuJiPowerLevel = level;
			}
		}

		/// <summary>
		/// Counts all items in the four lists and then drops 4, one per list. For example, 3
		/// weapons, 2 clothes, 1 wuLingSuo and 1 shoes give 7 - 4 = 3. A hero with all lists empty
		/// yields -4.
		/// </summary>
		public int getBagTotal() {
			int sizeWeapon = weaponList.Count;
			int sizeClothes = clothesList.Count;
			int sizeLiLingSuo = wuLingSuoList.Count;
			int sizeShoes = shoesList.Count;
			return sizeWeapon + sizeClothes + sizeLiLingSuo + sizeShoes - 4;
		}

		/// <summary>
		/// Linear scans by ownId. setHeroWeaponId and its siblings use them to accept only items
		/// the hero already owns.
		/// </summary>
		public bool judgeIsHaveThisWeaponId(int weaponId) {
			foreach(EquipWeapon ew in weaponList) {
				if (ew.getOwnId() == weaponId) {
					return true;
				}
			}
			return false;
		}
		public bool judgeIsHaveThisClothesId(int clothesId) {
			foreach(EquipClothes ec in clothesList) {
				if (ec.getOwnId() == clothesId) {
					return true;
				}
			}
			return false;
		}
		public bool judgeIsHaveThisWuLingSuoId(int wuLingSuoId) {
			foreach(EquipWuLingSuo ew in wuLingSuoList) {
				if (ew.getOwnId() == wuLingSuoId) {
					return true;
				}
			}
			return false;
		}
		public bool judgeIsHaveThisShoesId(int shoesId) {
			foreach(EquipShoes es in shoesList) {
				if (es.getOwnId() == shoesId) {
					return true;
				}
			}
			return false;
		}

		public void setHeroLevel(int valueP) {
			heroLevel = valueP;
		}
		
		public int getHeroLevel() {
			return heroLevel;
		}

		public List<EquipWeapon> getWeaponList() {
			return weaponList;
		}
		public List<EquipClothes> getClothesList(){
			return clothesList;
		}
		public List<EquipWuLingSuo> getWuLingSuoList() {
			return wuLingSuoList;
		}
		public List<EquipShoes> getShoesList() {
			return shoesList;
		}

		/// <summary>
		/// The addEquip and toAddEquip methods both append without a duplicate-id check or a
		/// capacity check. The root toAddEquip methods do the bag check before calling the toAdd
		/// forms.
		/// </summary>
		public void addEquipWeapon(EquipWeapon w) {
			weaponList.Add(w);
		}

		public void addEquipClothes(EquipClothes c) {
			clothesList.Add(c);
		}
		public void addEquipWuLingSuo(EquipWuLingSuo w) {
			wuLingSuoList.Add(w);
		}
		public void addEquipShoes(EquipShoes s) {
			shoesList.Add(s);
		}
		public void setWeaponId(int id) {
			weaponId = id;
		}
		public void setClothesId(int id) {
			clothesId = id;
		}
		public void setWuLingSuoId(int id) {
			wuLingSuoId = id;
		}
		public void setShoesId(int id) {
			shoesId = id;
		}
		public void toAddEquipWeapon(EquipWeapon ew) {
			weaponList.Add(ew);
		}
		/// <summary>
		/// Sorts by descending sort value, then moves the equipped item to index 0. The rest keep
		/// their sorted order, and weaponStar is cached from that item. weaponId must be present in
		/// the list: getWeaponIndex logs and returns -1 when it is absent. List.Sort is not stable,
		/// so items with equal sort values may swap places between calls.
		/// </summary>
		public void toSortWeaponList() {
			weaponList.Sort(sortHeroWeapon);
			int index = getWeaponIndex(weaponId);
			EquipWeapon ew = weaponList[index];
			weaponList.RemoveAt(index);
			weaponList.Insert(0, ew);
			weaponStar = ew.starValue;
		}
		public void toAddEquipClothes(EquipClothes ec) {
			clothesList.Add(ec);
		}
		/// <summary>
		/// Same steps as toSortWeaponList for clothes: descending sort, equipped item to the front,
		/// clothesStar refreshed.
		/// </summary>
		public void toSortClothesList() {
			clothesList.Sort(sortHeroClothes);
			int index = getClothesIndex(clothesId);
			EquipClothes ec = clothesList[index];
			clothesList.RemoveAt(index);
			clothesList.Insert(0, ec);
			clothesStar = ec.starValue;
		}
		public void toAddEquipWuLingSuo(EquipWuLingSuo ew) {
			wuLingSuoList.Add(ew);
		}
		/// <summary>
		/// Same steps for wuLingSuo: descending sort, equipped item to the front, wuLingSuoStar
		/// refreshed.
		/// </summary>
		public void toSortWuLingSuoList() {
			wuLingSuoList.Sort(sortHeroWuLingSuo);
			int index = getWuLingSuoIndex(wuLingSuoId);
			EquipWuLingSuo ew = wuLingSuoList[index];
			wuLingSuoList.RemoveAt(index);
			wuLingSuoList.Insert(0, ew);
			wuLingSuoStar = ew.starValue;
		}
		public void toAddEquipShoes(EquipShoes es) {
			shoesList.Add(es);
		}
		/// <summary>
		/// Same steps for shoes: descending sort, equipped item to the front, shoesStar refreshed.
		/// </summary>
		public void toSortShoesList() {
			shoesList.Sort(sortHeroShoes);
			int index = getShoesIndex(shoesId);
			EquipShoes es = shoesList[index];
			shoesList.RemoveAt(index);
			shoesList.Insert(0, es);
			shoesStar = es.starValue;
		}
		
		/// <summary>
		/// Looks the equipped item up again on each call rather than using the cached weaponStar
		/// field, so it needs weaponId to match an owned item, since getEquipWeapon returns null
		/// otherwise.
		/// </summary>
		public int getWeaponStar() {
			EquipWeapon ew = getEquipWeapon(weaponId);
			return ew.getStarValue();
		}
		public int getClothesStar() {
			EquipClothes ec = getEquipClothes(clothesId);
			return ec.getStarValue();
		}
		public int getWuLingSuoStar() {
			EquipWuLingSuo ew = getEquipWuLingSuo(wuLingSuoId);
			return ew.getStarValue();
		}
		public int getShoesStar() {
			EquipShoes es = getEquipShoes(shoesId);
			return es.getStarValue();
		}

		/// <summary>
		/// These lookups return the first item whose ownId matches, or null when none does,
		/// including on an empty list.
		/// </summary>
		public EquipWuLingSuo getEquipWuLingSuo(int id) {
			foreach(EquipWuLingSuo wuLingSuo in wuLingSuoList) {
				if (wuLingSuo.getOwnId() == id) {
					return wuLingSuo;
				}
			}
			return null;
		}

		public EquipShoes getEquipShoes(int id) {
			foreach(EquipShoes shoes in shoesList) {
				if (shoes.getOwnId() == id) {
					return shoes;
				}
			}
			return null;
		}

		public EquipWeapon getEquipWeapon(int weaponId) {
			foreach(EquipWeapon weapon in weaponList) {
				if (weapon.getOwnId() == weaponId) {
					return weapon;
				}
			}
			return null;
		}
		
		public EquipClothes getEquipClothes(int clothesId) {
			foreach(EquipClothes clothes in clothesList) {
				if (clothes.getOwnId() == clothesId) {
					return clothes;
				}
			}
			return null;
		}
		/// <summary>
		/// Index of the first item with the given ownId. On a miss it logs an error and returns -1,
		/// which the toSort methods then use as a list index.
		/// </summary>
		private int getWeaponIndex(int id) {
			int size = weaponList.Count;
			for(int i = 0; i < size; i ++) {
				if (weaponList[i].getOwnId() == id) {
					return i;
				}
			}
			Debug.LogError("getWeaponIndex wrong ! id:"+id);
			return -1;
		}
		private int getClothesIndex(int id) {
			int size = clothesList.Count;
			for(int i = 0; i < size; i ++) {
				if (clothesList[i].getOwnId() == id) {
					return i;
				}
			}
			Debug.LogError("getClothesIndex wrong ! id:"+id);
			return -1;
		}

		private int getWuLingSuoIndex(int id) {
			int size = wuLingSuoList.Count;
			for(int i = 0; i < size; i ++) {
				if (wuLingSuoList[i].getOwnId() == id) {
					return i;
				}
			}
			Debug.LogError("getWuLingSuoIndex wrong ! id:"+id);
			return -1;
		}
		private int getShoesIndex(int id) {
			int size = shoesList.Count;
			for(int i = 0; i < size; i ++) {
				if (shoesList[i].getOwnId() == id) {
					return i;
				}
			}
			Debug.LogError("getShoesIndex wrong ! id:"+id);
			return -1;
		}

		/// <summary>
		/// Comparator for List.Sort. It compares the values GameValueTools maps the two stars to
		/// and returns -1 when the first is higher, so larger sort values come first. Equal sort
		/// values return 0.
		/// </summary>
		private int sortHeroWeapon(EquipWeapon w1,EquipWeapon w2){			
			int value1 = w1.getStarValue();
			int value2 = w2.getStarValue();
			if (GameValueTools.Static.getEquipWeaponSortValue(value1) > GameValueTools.Static.getEquipWeaponSortValue(value2)) {
				return -1;	
			}
			if (GameValueTools.Static.getEquipWeaponSortValue(value1) < GameValueTools.Static.getEquipWeaponSortValue(value2)) {
				return 1;
			}
			return 0;
		}
		/// <summary>
		/// Clothes comparator with the same descending rule, using the clothes sort value.
		/// </summary>
		private int sortHeroClothes(EquipClothes c1,EquipClothes c2){			
			int value1 = c1.getStarValue();
			int value2 = c2.getStarValue();
			if (GameValueTools.Static.getEquipClothesSortValue(value1) > GameValueTools.Static.getEquipClothesSortValue(value2)) {
				return -1;	
			}
			if (GameValueTools.Static.getEquipClothesSortValue(value1) < GameValueTools.Static.getEquipClothesSortValue(value2)) {
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// WuLingSuo comparator with the same descending rule.
		/// </summary>
		private int sortHeroWuLingSuo(EquipWuLingSuo w1,EquipWuLingSuo w2){			
			int value1 = w1.getStarValue();
			int value2 = w2.getStarValue();
			if (GameValueTools.Static.getEquipWuLingSuoSortValue(value1) > GameValueTools.Static.getEquipWuLingSuoSortValue(value2)) {
				return -1;	
			}
			if (GameValueTools.Static.getEquipWuLingSuoSortValue(value1) < GameValueTools.Static.getEquipWuLingSuoSortValue(value2)) {
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Shoes comparator with the same descending rule.
		/// </summary>
		private int sortHeroShoes(EquipShoes w1,EquipShoes w2){			
			int value1 = w1.getStarValue();
			int value2 = w2.getStarValue();
			if (GameValueTools.Static.getEquipShoesSortValue(value1) > GameValueTools.Static.getEquipShoesSortValue(value2)) {
				return -1;	
			}
			if (GameValueTools.Static.getEquipShoesSortValue(value1) < GameValueTools.Static.getEquipShoesSortValue(value2)) {
				return 1;
			}
			return 0;
		}


		/// <summary>
		/// Sets all three skill levels to 1, the same value getSkillLevel returns for unknown
		/// types.
		/// </summary>
		public void toFirstBeginSkill() {
			heroSkill.skillBiShaPowerLevel = 1;
			heroSkill.skillShanBiTimeLevel = 1;
			heroSkill.skillTeShuJiPowerLevel = 1;
		}


		/// <summary>
		/// Rebuilds the UI values each time. It zeroes every field, then sets HP to the hero's base
		/// HP for heroId and heroLevel plus the equipped clothes' HP, and attack to the base attack
		/// plus the equipped weapon's attack. Shoes, wuLingSuo and skills add nothing here. Both
		/// weaponId and clothesId must match owned items, because the lookups return null on a
		/// miss.
		/// </summary>
		public void toResetHeroUiValueInfo() {
			heroUiValueInfo.setXueLiang(0);
			heroUiValueInfo.setGongJi(0);
			heroUiValueInfo.setGongJiTiSheng(0);
			heroUiValueInfo.setXueLiangTiSheng(0);
			heroUiValueInfo.setBaoJiLv(0);
			heroUiValueInfo.setJianMianShangHai(0);
			heroUiValueInfo.setGongSuTiSheng(0);
			heroUiValueInfo.setNuQiHuiFuTiSheng(0);
			heroUiValueInfo.setDuoBiHuiFuTiSheng(0);
			heroUiValueInfo.setJiNengHuiFuTiSheng(0);
			heroUiValueInfo.setHuoDeJinBiJiaCheng(0);
			
			EquipWeapon ew = getEquipWeapon(weaponId);
			EquipClothes ec = getEquipClothes(clothesId);
			
			
			float hp = GameValueTools.Static.getHeroBasicHp(heroId,heroLevel);
			hp += ec.getHp();
			heroUiValueInfo.setXueLiang(hp);

			float ap = GameValueTools.Static.getHeroBasicAttack(heroId,heroLevel);
			ap += ew.getAttack();
			heroUiValueInfo.setGongJi(ap);
			
		}

		/// <summary>
		/// Recomputes before returning and hands back the hero's own HeroUiValueInfo instance, so
		/// callers share and see later recomputations.
		/// </summary>
		public HeroUiValueInfo getHeroUiValueInfo() {
			toResetHeroUiValueInfo();
			return heroUiValueInfo;
		}
		/// <summary>
		/// Pays the coin cost for the current level from the save manager's total, only when the
		/// total covers it, and raises the level by one. If the cost were 100 and the total 250,
		/// the total becomes 150 and the level goes up. If the total were 99, nothing changes.
		/// There is no maximum-level check here.
		/// </summary>
		public void toLevelUpLevel() {
			int level = heroLevel;
			float needCoinNumber = GameValueTools.Static.getHeroLevelUpNeedGameCoin(level);
			float totalCoinNumber = DalmebexGameSaveManager.Static.getTotalCoin();
			if (needCoinNumber <= totalCoinNumber) {
				DalmebexGameSaveManager.Static.setTotalCoin(totalCoinNumber - needCoinNumber);
				heroLevel ++;
			}
		}

		/// <summary>
		/// Adds level directly with no cost or bounds check; a negative value lowers the level.
		/// </summary>
		public void toForceLevelUpLevel(int level) {
			heroLevel += level;
		}

		/// <summary>
		/// Same pay-if-affordable pattern as toLevelUpLevel, but the cost comes from the weapon
		/// table and is paid in strengthen stones. The int cost is compared against the float
		/// total.
		/// </summary>
		public void toLevelUpWeapon() {
			int level = weaponLevel;
			int needValue = GameValueTools.Static.getHeroWeaponLevelUpNeedStrengthStone(level);
			float totalValue = DalmebexGameSaveManager.Static.getTotalStrengthenStone();
			if (needValue <= totalValue) {
				DalmebexGameSaveManager.Static.setTotalStrengthenStone(totalValue - needValue);
				weaponLevel ++;
			}
		}

		/// <summary>
		/// WuLingSuo upgrade, paid in strengthen stones by the same rule.
		/// </summary>
		public void toLevelUpWuLingSuo() {
			int level = wuLingSuoLevel;
			int needValue = GameValueTools.Static.getHeroWuLingSuoLevelUpNeedStrengthStone(level);
			float totalValue = DalmebexGameSaveManager.Static.getTotalStrengthenStone();
			if (needValue <= totalValue) {
				DalmebexGameSaveManager.Static.setTotalStrengthenStone(totalValue - needValue);
				wuLingSuoLevel ++;
			}
		}
		
		/// <summary>
		/// Shoes upgrade, paid in strengthen stones. It also writes the cost and total to the error
		/// log on every call, whether or not the upgrade happens.
		/// </summary>
		public void toLevelUpShoes() {
			int level = shoesLevel;
			int needValue = GameValueTools.Static.getHeroShoesLevelUpNeedStrengthStone(level);
			float totalValue = DalmebexGameSaveManager.Static.getTotalStrengthenStone();
			Debug.LogError("needStrengthenStone  " + needValue + "  钻石总是 " + totalValue);
			if (needValue <= totalValue) {
				DalmebexGameSaveManager.Static.setTotalStrengthenStone(totalValue - needValue);
				shoesLevel ++;
			}
		}

		/// <summary>
		/// Clothes upgrade, paid in strengthen stones by the same rule.
		/// </summary>
		public void toLevelUpClothes() {
			int level = clothesLevel;
			int needValue = GameValueTools.Static.getHeroClothesLevelUpNeedStrengthStone(level);
			float totalValue = DalmebexGameSaveManager.Static.getTotalStrengthenStone();
			if (needValue <= totalValue) {
				DalmebexGameSaveManager.Static.setTotalStrengthenStone(totalValue - needValue);
				clothesLevel ++;
			}
		}

		/// <summary>
		/// Raises all four equipment levels by the same amount, with no cost and no bounds check.
		/// </summary>
		public void toForceLevelUpAllEquipLevel(int level) {
			weaponLevel += level;
			shoesLevel += level;
			clothesLevel += level;
			wuLingSuoLevel += level;
		}

		/// <summary>
		/// The equipped weapon can't be sold: the call returns without change. Otherwise the first
		/// match by ownId is removed, and the sell value for its star is added to the strengthen
		/// stones. An unknown id does nothing.
		/// </summary>
		public void toSellEquipWeapon(int id) {
			if (weaponId == id) {
				return;
			}
			foreach(EquipWeapon ew in weaponList) {
				if (ew.getOwnId() == id) {
					int number = ew.getStarValue();
					float addValue = GameValueTools.Static.getEquipWeponSell(number);
					DalmebexGameSaveManager.Static.setTotalStrengthenStone(addValue + DalmebexGameSaveManager.Static.getTotalStrengthenStone());
					// The immediate return after Remove matters: continuing the foreach after
					// changing the list would make the enumerator throw.
					weaponList.Remove(ew);
					return;
				}
			}
		}

		/// <summary>
		/// Clothes sale with the same rules: the equipped item is refused, the sell value goes to
		/// strengthen stones, and the loop returns right after Remove.
		/// </summary>
		public void toSellEquipClothes(int id) {
			if (clothesId == id) {
				return;
			}
			foreach(EquipClothes ec in clothesList) {
				if (ec.getOwnId() == id) {
					int number = ec.getStarValue();
					float addValue = GameValueTools.Static.getEquipClothesSell(number);
					DalmebexGameSaveManager.Static.setTotalStrengthenStone(addValue + DalmebexGameSaveManager.Static.getTotalStrengthenStone());
					clothesList.Remove(ec);
					return;
				}
			}
		}

		/// <summary>
		/// WuLingSuo sale with the same rules.
		/// </summary>
		public void toSellEquipWuLingSuo(int id) {
			if (wuLingSuoId == id) {
				return;
			}
			foreach(EquipWuLingSuo ew in wuLingSuoList) {
				if (ew.getOwnId() == id) {
					int number = ew.getStarValue();
					float addValue = GameValueTools.Static.getEquipWuLingSuoSell(number);
					DalmebexGameSaveManager.Static.setTotalStrengthenStone(addValue + DalmebexGameSaveManager.Static.getTotalStrengthenStone());
					wuLingSuoList.Remove(ew);
					return;
				}
			}
		}

		/// <summary>
		/// Shoes sale with the same rules.
		/// </summary>
		public void toSellEquipShoes(int id) {
			if (shoesId == id) {
				return;
			}
			foreach(EquipShoes es in shoesList) {
				if (es.getOwnId() == id) {
					int number = es.getStarValue();
					float addValue = GameValueTools.Static.getEquipShoesSell(number);
					DalmebexGameSaveManager.Static.setTotalStrengthenStone(addValue + DalmebexGameSaveManager.Static.getTotalStrengthenStone());
					shoesList.Remove(es);
					return;
				}
			}
		}
	}//player end.

	/// <summary>
	/// Full when the summed per-hero counts reach or exceed capacity. With heroes counting 3 and 5
	/// against a capacity of 8, 8 &gt;= 8 gives true.
	/// </summary>
	public bool getIsBagFull(){
		int have = getCurrentTotalBagNum();
		if (have >= gameInfo.currentBagTotal) {
			return true;		
		}
		return false;
	}
	/// <summary>
	/// Sums getBagTotal over all heroes, so each hero's -4 offset lowers the total.
	/// </summary>
	public int getCurrentTotalBagNum() {
		int total = 0;
		foreach(GamePlayer p in playerList) {
			total += p.getBagTotal();
		}
		return total;
	}
	/// <summary>
	/// Accessors for this object's gameMoney. The GamePlayer cost paths go through
	/// DalmebexGameSaveManager.Static instead.
	/// </summary>
	public float getTotalCoin() {
		return this.gameMoney.totalCoinNum;
	}
	public void setTotalCoin(float valueP) {
		this.gameMoney.totalCoinNum = valueP;
	}
	public float getTotalDiamond() {
		return this.gameMoney.totalDiamondNum;
	}
	public void setTotalDiamond(float valueP) {
		this.gameMoney.totalDiamondNum = valueP;
	}
	public float getTotalAppraisalCard() {
		return this.gameMoney.totalAppraisalCard;
	}
	public void setTotalAppraisalCard(float valueP) {
		this.gameMoney.totalAppraisalCard = valueP;
	}
	public float getTotalStrengthenStone() {
		return this.gameMoney.totalStrengthenStone;
	}
	public void setTotalStrengthenStone(float valueP) {
		this.gameMoney.totalStrengthenStone = valueP;
	}	
	public float getTotalSkillStone() {
		return this.gameMoney.totalSkillStone;
	}
	public void setTotalSkillStone(float valueP) {
		this.gameMoney.totalSkillStone = valueP;
	}
	/// <summary>
	/// Maps the six known hero ids onto their lock fields. Any other id changes nothing and logs an
	/// error.
	/// </summary>
	public void setIsHeroLock(int heroId,bool isLock) {
		if (heroId == 1) {
			gamePlayerLock.heroZhuZhuXiaLock = isLock;
		}else if (heroId == 2) {
			gamePlayerLock.heroFeiFeiLock = isLock;
		}else if (heroId == 5) {
			gamePlayerLock.heroXiaoDaiDaiLock = isLock;
		}else if (heroId == 11) {
			gamePlayerLock.heroTieQuanHuLock = isLock;
		}else if (heroId == 12) {
			gamePlayerLock.heroHuoYanHeLock = isLock;
		}else if (heroId == 15) {
			gamePlayerLock.heroBingFengLuLock = isLock;
		}else {
			Debug.LogError("setIsHeroLock wrong ! " + heroId);
		}
	}
	/// <summary>
	/// Unknown hero ids report true, so they read as locked.
	/// </summary>
	public bool getIsHeroLock(int heroId) {
		if (heroId == 1) {
			return gamePlayerLock.heroZhuZhuXiaLock;
		}else if (heroId == 2) {
			return gamePlayerLock.heroFeiFeiLock;
		}else if (heroId == 5) {
			return gamePlayerLock.heroXiaoDaiDaiLock;
		}else if (heroId == 11) {
			return gamePlayerLock.heroTieQuanHuLock;
		}else if (heroId == 12) {
			return gamePlayerLock.heroHuoYanHeLock;
		}else if (heroId == 15) {
			return gamePlayerLock.heroBingFengLuLock;
		}else {
			return true;
		}
	}
	/// <summary>
	/// Stores the current local date and time as separate components. The map name is left as it
	/// was.
	/// </summary>
	public void toSaveGuaJiTime() {
		System.DateTime curDate = System.DateTime.Now;
		gameGuaJiTime.year = curDate.Year;
		gameGuaJiTime.month = curDate.Month;
		gameGuaJiTime.day = curDate.Day;
		gameGuaJiTime.hour = curDate.Hour;
		gameGuaJiTime.minute = curDate.Minute;
		gameGuaJiTime.second = curDate.Second;
	}

	/// <summary>
	/// Two lookups by heroId: one for the equipped weapon id, then the weapon itself. If the hero
	/// is missing, the first returns 0 and the second needs a non-null player.
	/// </summary>
	public EquipWeapon getHeroEquipWeapon(int heroId) {
		int weaponId = getHeroWeaponId(heroId);
		return getEquipWeapon(heroId,weaponId);
	}

	/// <summary>
	/// Recomputes the hero's UI values through GamePlayer.getHeroUiValueInfo. The heroId must
	/// exist, since getGamePlayer returns null otherwise.
	/// </summary>
	public HeroUiValueInfo getHeroUiValueInfo(int heroId) {
		GamePlayer gp = getGamePlayer(heroId);
		HeroUiValueInfo heroUiValueInfo = gp.getHeroUiValueInfo();
		return heroUiValueInfo;
	}

	/// <summary>
	/// These id getters return 0 when no hero matches instead of failing.
	/// </summary>
	public int getHeroWeaponId(int heroId) {
		foreach(GamePlayer gp in playerList) {
			if (gp.heroId == heroId) {
				return gp.weaponId;
			}
		}
		return 0;
	}
	public int getHeroWuLingSuoId(int heroId) {
		foreach(GamePlayer gp in playerList) {
			if (gp.heroId == heroId) {
				return gp.wuLingSuoId;
			}
		}
		return 0;
	}
	public int getHeroShoesId(int heroId) {
		foreach(GamePlayer gp in playerList) {
			if (gp.heroId == heroId) {
				return gp.shoesId;
			}
		}
		return 0;
	}

	/// <summary>
	/// Returns the first hero with the id, or null. Most methods below use the result without a
	/// null check, so they need the hero to be in playerList.
	/// </summary>
	public GamePlayer getGamePlayer(int heroId) {
		foreach(GamePlayer gp in playerList) {
			if (gp.heroId == heroId) {
				return gp;
			}
		}
		return null;
	}
	/// <summary>
	/// Drops the item without notice when the bag is full. Otherwise it appends to the hero's list.
	/// </summary>
	public void toAddEquipWeapon(int heroId,EquipWeapon ew) {
		if (getIsBagFull()) {
			return;
		}
		GamePlayer gp = getGamePlayer(heroId);
		gp.toAddEquipWeapon(ew);
	}
	/// <summary>
	/// Appends without the bag-full check that toAddEquipWeapon applies, so it can take the bag
	/// past capacity.
	/// </summary>
	public void toAddEquipWeaponGkf(int heroId,EquipWeapon ew) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.toAddEquipWeapon(ew);
	}
	/// <summary>
	/// Clothes add, with the bag-full check.
	/// </summary>
	public void toAddEquipClothes(int heroId,EquipClothes ec) {
		if (getIsBagFull()) {
			return;
		}
		GamePlayer gp = getGamePlayer(heroId);
		gp.toAddEquipClothes(ec);
	}
	/// <summary>
	/// Clothes add without the bag-full check.
	/// </summary>
	public void toAddEquipClothesGkf(int heroId,EquipClothes ec) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.toAddEquipClothes(ec);
	}
	/// <summary>
	/// WuLingSuo add, with the bag-full check.
	/// </summary>
	public void toAddEquipWuLingSuo(int heroId,EquipWuLingSuo ew) {
		if (getIsBagFull()) {
			return;
		}
		GamePlayer gp = getGamePlayer(heroId);
		gp.toAddEquipWuLingSuo(ew);
	}
	/// <summary>
	/// WuLingSuo add without the bag-full check.
	/// </summary>
	public void toAddEquipWuLingSuoGkf(int heroId,EquipWuLingSuo ew) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.toAddEquipWuLingSuo(ew);
	}

	/// <summary>
	/// Shoes add, with the bag-full check.
	/// </summary>
	public void toAddEquipShoes(int heroId,EquipShoes es) {
		if (getIsBagFull()) {
			return;
		}
		GamePlayer gp = getGamePlayer(heroId);
		gp.toAddEquipShoes(es);
	}
	/// <summary>
	/// Shoes add without the bag-full check.
	/// </summary>
	public void toAddEquipShoesGkf(int heroId,EquipShoes es) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.toAddEquipShoes(es);
	}
	/// <summary>
	/// Looks the hero up first, then the weapon by ownId in that hero's list. Null means the hero
	/// has no such weapon.
	/// </summary>
	public EquipWeapon getEquipWeapon(int heroId,int weaponId) {
		GamePlayer gp = getGamePlayer(heroId);

		return gp.getEquipWeapon(weaponId);
	}

	/// <summary>
	/// Clothes counterpart of getHeroEquipWeapon: the equipped clothes id first, then the item.
	/// </summary>
	public EquipClothes getHeroEquipClothes(int heroId) {
		int clothesId = getHeroClothesId(heroId);
		return getEquipClothes(heroId,clothesId);
	}
	public int getHeroClothesId(int heroId) {
		foreach(GamePlayer gp in playerList) {
			if (gp.heroId == heroId) {
				return gp.clothesId;
			}
		}
		return 0;
	}
	public EquipClothes getEquipClothes(int heroId,int clothesId) {
		GamePlayer gp = getGamePlayer(heroId);
		return gp.getEquipClothes(clothesId);
	}

	public EquipWuLingSuo getEquipWuLingSuo(int heroId,int wuLingSuoId) {
		GamePlayer gp = getGamePlayer(heroId);
		return gp.getEquipWuLingSuo(wuLingSuoId);
	}

	public EquipShoes getEquipShoes(int heroId,int shoesId) {
		GamePlayer gp = getGamePlayer(heroId);
		return gp.getEquipShoes(shoesId);
	}

	/// <summary>
	/// Sorts in place before returning, so the equipped weapon is at index 0. The hero's own list
	/// is returned, so caller changes affect the hero.
	/// </summary>
	public List<EquipWeapon> getWeaponList(int heroId) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.toSortWeaponList();
		return gp.getWeaponList();
	}
	/// <summary>
	/// Clothes list, sorted in place with the equipped item first.
	/// </summary>
	public List<EquipClothes> getClothesList(int heroId) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.toSortClothesList();
		return gp.getClothesList();
	}
	/// <summary>
	/// WuLingSuo list, sorted in place with the equipped item first.
	/// </summary>
	public List<EquipWuLingSuo> getWuLingSuoList(int heroId) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.toSortWuLingSuoList();
		return gp.getWuLingSuoList();
	}
	/// <summary>
	/// Shoes list, sorted in place with the equipped item first.
	/// </summary>
	public List<EquipShoes> getShoesList(int heroId) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.toSortShoesList();
		return gp.getShoesList();
	}
	
	/// <summary>
	/// Star values here are looked up live from the equipped item, not taken from the cached star
	/// fields.
	/// </summary>
	public int getHeroWeaponStar(int heroId) {
		GamePlayer gp = getGamePlayer(heroId);
		return gp.getWeaponStar();
	}
	public int getHeroClothesStar(int heroId) {
		GamePlayer gp = getGamePlayer(heroId);
		return gp.getClothesStar();
	}
	public int getHeroWuLingSuoStar(int heroId) {
		GamePlayer gp = getGamePlayer(heroId);
		return gp.getWuLingSuoStar();
	}
	public int getHeroShoesStar(int heroId) {
		GamePlayer gp = getGamePlayer(heroId);
		return gp.getShoesStar();
	}
	public int getHeroWeaponLevel(int heroId) {
		GamePlayer gp = getGamePlayer(heroId);
		return gp.weaponLevel;
	}
	public int getHeroLevel(int heroId) {
		GamePlayer gp = getGamePlayer(heroId);
		return gp.heroLevel;
	}
	/// <summary>
	/// Sets the level directly and recomputes UI values, so the equipped weapon and clothes must
	/// exist for this call.
	/// </summary>
	public void setHeroLevel(int heroId,int level) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.heroLevel = level;
		gp.toResetHeroUiValueInfo();
	}
	public int getHeroClothesLevel(int heroId) {
		GamePlayer gp = getGamePlayer(heroId);
		return gp.clothesLevel;
	}
	public int getHeroWuLingSuoLevel(int heroId) {
		GamePlayer gp = getGamePlayer(heroId);
		return gp.wuLingSuoLevel;
	}
	public int getHeroShoesLevel(int heroId) {
		GamePlayer gp = getGamePlayer(heroId);
		return gp.shoesLevel;
	}
	/// <summary>
	/// Each toLevelUpHero method forwards to the hero's pay-if-affordable upgrade for that slot.
	/// </summary>
	public void toLevelUpHeroWeapon(int heroId) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.toLevelUpWeapon();
	}
	public void toLevelUpHeroWuLingSuo(int heroId) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.toLevelUpWuLingSuo();
	}
	public void toLevelUpHeroShoes(int heroId) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.toLevelUpShoes();
	}
	public void toLevelUpHeroLevel(int heroId) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.toLevelUpLevel();
	}
	/// <summary>
	/// Forced level changes forward to the hero's cost-free adders.
	/// </summary>
	public void toForceLevelUpHeroLevel(int heroId,int level) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.toForceLevelUpLevel(level);
	}
	public void toForceLevelUpHeroAllEquipLevel(int heroId,int level) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.toForceLevelUpAllEquipLevel(level);
	}
	public void toLevelUpHeroClothes(int heroId) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.toLevelUpClothes();
	}
	/// <summary>
	/// Sales forward to the hero, which refuses the equipped item.
	/// </summary>
	public void toSellEquipWeapon(int heroId,int weaponId) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.toSellEquipWeapon(weaponId);
	}
	public void toSellEquipClothes(int heroId,int clothesId) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.toSellEquipClothes(clothesId);
	}
	public void toSellEquipWuLingSuo(int heroId,int wuLingSuoId) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.toSellEquipWuLingSuo(wuLingSuoId);
	}
	public void toSellEquipShoes(int heroId,int shoesId) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.toSellEquipShoes(shoesId);
	}
	/// <summary>
	/// Equips only an item the hero owns; an unknown id leaves everything unchanged. The re-sort
	/// that follows moves the new item to the front and refreshes weaponStar.
	/// </summary>
	public void setHeroWeaponId(int heroId,int weaponId) {
		GamePlayer gp = getGamePlayer(heroId);
		if (gp.judgeIsHaveThisWeaponId(weaponId)) {
			gp.setWeaponId(weaponId);
			gp.toSortWeaponList();
		}
	}
	/// <summary>
	/// Clothes equip with the same ownership check and re-sort.
	/// </summary>
	public void setHeroClothesId(int heroId,int clothesId) {
		GamePlayer gp = getGamePlayer(heroId);
		if (gp.judgeIsHaveThisClothesId(clothesId)) {
			gp.setClothesId(clothesId);
			gp.toSortClothesList();
		}
	}
	/// <summary>
	/// WuLingSuo equip with the same ownership check and re-sort.
	/// </summary>
	public void setHeroWuLingSuoId(int heroId,int wuLingSuoId) {
		GamePlayer gp = getGamePlayer(heroId);
		if (gp.judgeIsHaveThisWuLingSuoId(wuLingSuoId)) {
			gp.setWuLingSuoId(wuLingSuoId);
			gp.toSortWuLingSuoList();
		}
	}
	/// <summary>
	/// Shoes equip with the same ownership check and re-sort.
	/// </summary>
	public void setHeroShoesId(int heroId,int shoesId) {
		GamePlayer gp = getGamePlayer(heroId);
		if (gp.judgeIsHaveThisShoesId(shoesId)) {
			gp.setShoesId(shoesId);
			gp.toSortShoesList();
		}
	}

	/// <summary>
	/// Pre-increments, so a counter at 0 hands out 1, then 2. Each call uses up an id even if the
	/// caller discards it.
	/// </summary>
	public int getEquipNextId() {
		equipNextId ++;
		return equipNextId;
	}


	public float getMusicVolume() {
		return gameSetting.musicVolume;
	}

	public void setMusicVolume(float valueP) {
		gameSetting.musicVolume = valueP;
	}

	public float getSoundVolume() {
		return gameSetting.soundVolume;
	}

	public void setSoundVolume(float valueP) {
		gameSetting.soundVolume = valueP;
	}

	/// <summary>
	/// Formation slots store hero ids with no check that the hero exists or is unlocked.
	/// </summary>
	public int getMiddleHeroId() {
		return gameFormation.middleHeroId;
	}
	public void setMiddleHeroId(int id) {
		gameFormation.middleHeroId = id;
	}
	public int getLeftHeroId() {
		return gameFormation.leftHeroId;
	}
	public void setLeftHeroId(int id) {
		gameFormation.leftHeroId = id;
	}
	public int getRightHeroId() {
		return gameFormation.rightHeroId;
	}
	public void setRightHeroId(int id) {
		gameFormation.rightHeroId = id;
	}

	/// <summary>
	/// Gets and sets the bag capacity, not the current item count; getCurrentTotalBagNum gives the
	/// count.
	/// </summary>
	public int getBagTotal() {
		return gameInfo.currentBagTotal;
	}
	public void setBagTotal(int valueP) {
		gameInfo.currentBagTotal =  valueP;
	}

	public void setGuaJiMapName(string nameP) {
		gameGuaJiTime.guaJiDiTuName = nameP;
	}
	public string getGuaJiMapName() {
		return gameGuaJiTime.guaJiDiTuName;
	}

	/// <summary>
	/// Forwards to the hero's skill lookup, so unknown type codes read as 1.
	/// </summary>
	public int getHeroSkillLevel(int heroId,int type) {
		GamePlayer gp = getGamePlayer(heroId);
		return gp.getSkillLevel(type);		
	}

	/// <summary>
	/// Forwards to the hero's skill setter, which ignores unknown type codes.
	/// </summary>
	public void setHeroSkillLevel(int heroId,int type,int level) {
		GamePlayer gp = getGamePlayer(heroId);
		gp.setSkillLevel(type,level);
	}

	

	public void toSeeSelf() {
	}
}
