/*
 * Builds the default GameData and GameData2 records: getFirstGameDate fills a GameData from small
 * default builders plus six fully equipped heroes, and getFirstGameDate2 fills a GameData2 with
 * four ad-video entries. The equipNextId field is the shared state. getFirstGameDate resets it to
 * 10000, each hero builder draws four ids from it through getNextEquipId, and the final value is
 * written into the GameData so numbering can continue from there. Both records are keyed by the
 * Unity device identifier. The equipment builders read stat values from GameValueTools.Static, and
 * this component publishes itself through Static when Start runs.
 */
using UnityEngine;
using mygame;

public class FirstGameDataManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, not Awake, so a component reading it from its own Awake, or before this
	/// Start has run, does not yet see this instance; a second instance would overwrite it.
	/// </summary>
	public static FirstGameDataManager Static;
	/// <summary>
	/// Holds the last equipment id handed out, not the next free one, because getNextEquipId
	/// increments before returning.
	/// </summary>
	private int equipNextId;

	void Start ()
	{
		Static = this;
	}

	/// <summary>
	/// Resets the counter before building anything, so each call hands out ids 10001 to 10024 no
	/// matter what earlier calls did. The heroes must be built in this order because each takes the
	/// next four ids: ZhuZhuXia gets 10001 to 10004, FeiFei 10005 to 10008, and BingFengLu, built
	/// last, 10021 to 10024.
	/// </summary>
	public GameData getFirstGameDate ()
	{
		equipNextId = 10000;

		GameData gameDateTemp = new GameData ();
		// The record is tied to the identifier Unity's SystemInfo reports for this device.
		gameDateTemp.key = SystemInfo.deviceUniqueIdentifier;
		gameDateTemp.gameInfo = getFirstGameInfo ();
		gameDateTemp.gameSetting = getFirstGameSetting ();
		gameDateTemp.gameMoney = getFirstGameMoney ();
		gameDateTemp.gamesmallTeam = getFirstGameSmallTeam ();
		gameDateTemp.gamePlayerLock = getFirstGamePlayerLock ();
		gameDateTemp.gameFormation = getFirstGameFormation ();
		gameDateTemp.gameGuaJiTime = getFirstGameGuaJiTime ();
		gameDateTemp.gameTeaching = getGameTeaching ();
		gameDateTemp.gameStatistics = getFirstGameStatistics ();
	
		// The list keeps call order: the first three entries are heroes 1, 2 and 5, and the last
		// three are heroes 11, 12 and 15.
		gameDateTemp.playerList.Add (getFirstHeroZhuZhuXia ());
		gameDateTemp.playerList.Add (getFirstHeroFeiFei ());
		gameDateTemp.playerList.Add (getFirstHeroXiaoDaiDai ());
		gameDateTemp.playerList.Add (getFirstHeroTieQuanHu ());
		gameDateTemp.playerList.Add (getFirstHeroHuoYanHe ());
		gameDateTemp.playerList.Add (getFirstHeroBingFengLu ());

		// Read only after all six heroes are built, so it stores 10024, the last id issued here.
		gameDateTemp.equipNextId = equipNextId;

		return gameDateTemp;
	}

	/// <summary>
	/// Touches no shared counter; it creates a GameData2 with one ad-video entry for each id from 5
	/// to 8, in that order.
	/// </summary>
	public GameData2 getFirstGameDate2 ()
	{
		GameData2 gameDateTemp = new GameData2 ();
		
		gameDateTemp.key = SystemInfo.deviceUniqueIdentifier;
		
		addVideoPayFor (5, gameDateTemp);
		addVideoPayFor (6, gameDateTemp);
		addVideoPayFor (7, gameDateTemp);
		addVideoPayFor (8, gameDateTemp);
		
		return gameDateTemp;
	}

	/// <summary>
	/// Appends one entry for ad id nameP, stamped with the current local time split into
	/// year-to-second fields. No existing entry is looked for, so calling it twice with the same id
	/// leaves two entries. DalmebexADManager.Static must already be set, because the daily total is
	/// read from it.
	/// </summary>
	public void addVideoPayFor (int nameP, GameData2 gameData)
	{
		GameData2.GameSeeVideoPayFor gameSeeVideoPayFor = new GameData2.GameSeeVideoPayFor ();
		gameSeeVideoPayFor.videoPayForId = nameP;
		gameSeeVideoPayFor.isLock = false;
		
		// DateTime.Now is read once so that all six fields come from the same instant; reading it
		// per field could mix values across a second or day boundary.
		System.DateTime nowTime = System.DateTime.Now;
		
		gameSeeVideoPayFor.year = nowTime.Year;
		gameSeeVideoPayFor.month = nowTime.Month;
		gameSeeVideoPayFor.day = nowTime.Day;
		gameSeeVideoPayFor.hour = nowTime.Hour;
		gameSeeVideoPayFor.minute = nowTime.Minute;
		gameSeeVideoPayFor.second = nowTime.Second;
		
		// The entry starts with no wait and zero views today; only the daily total comes from the
		// ad manager.
		gameSeeVideoPayFor.needSecond = 0;
		gameSeeVideoPayFor.oneDayTotal = DalmebexADManager.Static.getAdOneDayTotal (nameP);
		gameSeeVideoPayFor.todayCount = 0;
		
		gameData.videoPayForList.Add (gameSeeVideoPayFor);
	}

	private GameData.GameInfo getFirstGameInfo ()
	{
		GameData.GameInfo gameInfoTemp = new GameData.GameInfo ();
		gameInfoTemp.currentStage = 1;
		gameInfoTemp.isShowBossButton = false;
		gameInfoTemp.currentBagTotal = 50;
		return gameInfoTemp;
	}

	/// <summary>
	/// The three flags set to false match the builders for hero ids 1, 2 and 5; the three set to
	/// true match ids 11, 12 and 15, the heroes whose builders give star-10 equipment.
	/// </summary>
	private GameData.GamePlayerLock getFirstGamePlayerLock ()
	{
		GameData.GamePlayerLock gamePlayerLockTemp = new GameData.GamePlayerLock ();
		gamePlayerLockTemp.heroZhuZhuXiaLock = false;
		gamePlayerLockTemp.heroFeiFeiLock = false;
		gamePlayerLockTemp.heroXiaoDaiDaiLock = false;
		gamePlayerLockTemp.heroTieQuanHuLock = true;
		gamePlayerLockTemp.heroHuoYanHeLock = true;
		gamePlayerLockTemp.heroBingFengLuLock = true;
		return gamePlayerLockTemp;
	}

	private GameData.GameFormation getFirstGameFormation ()
	{
		GameData.GameFormation gameFormationTemp = new GameData.GameFormation ();
		// Slot values are heroId values, not list positions: 1 and 2 are the first two list
		// entries, but 5 is the third.
		gameFormationTemp.middleHeroId = 1;
		gameFormationTemp.leftHeroId = 2;
		gameFormationTemp.rightHeroId = 5;
		return gameFormationTemp;
	}

	private GameData.GameGuaJiTime getFirstGameGuaJiTime ()
	{
		GameData.GameGuaJiTime gameGuaJiTimeTemp = new GameData.GameGuaJiTime ();
		
		// Read once, so every stored field comes from the same instant; guaJiDiTuName then gets a
		// fixed text value.
		System.DateTime nowTime = System.DateTime.Now;
		
		gameGuaJiTimeTemp.year = nowTime.Year;
		gameGuaJiTimeTemp.month = nowTime.Month;
		gameGuaJiTimeTemp.day = nowTime.Day;
		gameGuaJiTimeTemp.hour = nowTime.Hour;
		gameGuaJiTimeTemp.minute = nowTime.Minute;
		gameGuaJiTimeTemp.second = nowTime.Second;
		
		gameGuaJiTimeTemp.guaJiDiTuName = "水晶城";
		
		return gameGuaJiTimeTemp;
	}

	private GameData.GameStatistics getFirstGameStatistics ()
	{
		GameData.GameStatistics gameStatisticsTemp = new GameData.GameStatistics ();
		// All three counters start at zero.
		gameStatisticsTemp.gameGuaJiTimeSecond = 0;
		gameStatisticsTemp.gamePlayingTimeSecond = 0;
		gameStatisticsTemp.gameKillEnemyCount = 0;
		return gameStatisticsTemp;
	}

	private GameData.GameTeaching getGameTeaching ()
	{
		GameData.GameTeaching gameTeachingTemp = new GameData.GameTeaching ();
		// All four finishTeaching flags start false.
		gameTeachingTemp.finishTeachingMainButton = false;
		gameTeachingTemp.finishTeachingPlayerBigSkill = false;
		gameTeachingTemp.finishTeachingPlayerMove = false;
		gameTeachingTemp.finishTeachingBossButton = false;
		return gameTeachingTemp;
	}

	private GameData.GameSetting getFirstGameSetting ()
	{
		GameData.GameSetting gameSettingTemp = new GameData.GameSetting ();
		// Both volumes start at 0.1f.
		gameSettingTemp.musicVolume = 0.1f;
		gameSettingTemp.soundVolume = 0.1f;
		return gameSettingTemp;
	}

	private GameData.GameMoney getFirstGameMoney ()
	{
		GameData.GameMoney gameMoneyTemp = new GameData.GameMoney ();
		// All five totals start at zero.
		gameMoneyTemp.totalCoinNum = 0;
		gameMoneyTemp.totalDiamondNum = 0;
		gameMoneyTemp.totalAppraisalCard = 0;
		gameMoneyTemp.totalStrengthenStone = 0;
		gameMoneyTemp.totalSkillStone = 0;
		return gameMoneyTemp;
	}

	private GameData.GameSmallTeam getFirstGameSmallTeam ()
	{
		GameData.GameSmallTeam gameSmallTeamTemp = new GameData.GameSmallTeam ();
		// The team starts at level 1 with 0 of the 200 experience needed to level up.
		gameSmallTeamTemp.currentLevel = 1;
		gameSmallTeamTemp.currentExp = 0;
		gameSmallTeamTemp.levelUpNeedExp = 200;
		return gameSmallTeamTemp;
	}

	/// <summary>
	/// Increments before returning, so after the reset to 10000 the first call returns 10001. The
	/// method is public and shares the counter with getFirstGameDate: calls made afterwards
	/// continue from its last value, and a later getFirstGameDate call resets the counter to 10000
	/// again.
	/// </summary>
	public int getNextEquipId ()
	{
		equipNextId++;
		return equipNextId;
	}

	/// <summary>
	/// Builds hero 1 at level 1. Each piece of equipment gets its reserved id and the owner's
	/// heroId before it is added, and all four pieces use star 1 both for the item star and for the
	/// stat lookup.
	/// </summary>
	GameData.GamePlayer getFirstHeroZhuZhuXia ()
	{
		GameData.GamePlayer gamePlayerTemp = new GameData.GamePlayer ();
		gamePlayerTemp.setHeroLevel (1);
		gamePlayerTemp.heroId = 1;
		// The four ids are taken back to back, so within one hero they are consecutive, with the
		// weapon lowest and the shoes highest.
		gamePlayerTemp.weaponId = getNextEquipId ();
		gamePlayerTemp.clothesId = getNextEquipId ();
		gamePlayerTemp.wuLingSuoId = getNextEquipId ();
		gamePlayerTemp.shoesId = getNextEquipId ();
		//武器1
		EquipWeapon equipWeapon1 = new EquipWeapon ();
		equipWeapon1.setOwnId (gamePlayerTemp.weaponId);
		equipWeapon1.setWhoCanEquip (gamePlayerTemp.heroId);
		equipWeapon1.setName ("棒棒糖");
		equipWeapon1.setIconInfo ("equipment_1_1");
		equipWeapon1.setStarValue (1);
		// Each equipment type takes a different stat from its own GameValueTools lookup: weapon
		// attack, clothes hp, wuLingSuo attack speed and shoes crit.
		equipWeapon1.setAttack (GameValueTools.Static.getEquipWeaponValueByStar (1));
		gamePlayerTemp.addEquipWeapon (equipWeapon1);
		gamePlayerTemp.weaponLevel = 1;
		EquipClothes equipClothes1 = new EquipClothes ();
		equipClothes1.setOwnId (gamePlayerTemp.clothesId);
		equipClothes1.setWhoCanEquip (gamePlayerTemp.heroId);
		equipClothes1.setName ("金灵紧身衣");
		equipClothes1.setIconInfo ("equipment_1_21");
		equipClothes1.setStarValue (1);
		equipClothes1.setHp (GameValueTools.Static.getEquipClothesValueByStar (1));
		gamePlayerTemp.addEquipClothes (equipClothes1);
		gamePlayerTemp.clothesLevel = 1;
		EquipWuLingSuo equipWuLingSuo1 = new EquipWuLingSuo ();
		equipWuLingSuo1.setOwnId (gamePlayerTemp.wuLingSuoId);
		equipWuLingSuo1.setWhoCanEquip (gamePlayerTemp.heroId);
		equipWuLingSuo1.setName ("金灵锁.极光");
		equipWuLingSuo1.setIconInfo ("equipment_1_11");
		equipWuLingSuo1.setStarValue (1);
		equipWuLingSuo1.setAttackSpeed (GameValueTools.Static.getEquipWuLingSuoValueByStar (1));
		gamePlayerTemp.addEquipWuLingSuo (equipWuLingSuo1);
		gamePlayerTemp.wuLingSuoLevel = 1;
		EquipShoes equipShoes = new EquipShoes ();
		equipShoes.setOwnId (gamePlayerTemp.shoesId);
		equipShoes.setWhoCanEquip (gamePlayerTemp.heroId);
		equipShoes.setName ("金灵战靴");
		equipShoes.setIconInfo ("equipment_1_31");
		equipShoes.setStarValue (1);
		equipShoes.setAttackCrit (GameValueTools.Static.getEquipShoesValueByStar (1));
		gamePlayerTemp.addEquipShoes (equipShoes);
		gamePlayerTemp.shoesLevel = 1;
		// The hero's own star fields for the four slots are set here, separately from the star
		// values given to the items.
		gamePlayerTemp.weaponStar = 1;
		gamePlayerTemp.clothesStar = 1;
		gamePlayerTemp.wuLingSuoStar = 1;
		gamePlayerTemp.shoesStar = 1;
		// Runs only after all four pieces are added and the level and star fields are set, so it
		// acts on the finished hero; toFirstBeginSkill follows it in every builder.
		gamePlayerTemp.toResetHeroUiValueInfo ();
		gamePlayerTemp.toFirstBeginSkill ();
		
		return gamePlayerTemp;
	}

	/// <summary>
	/// Same sequence as the hero 1 builder, here for hero 2, which gets ids 10005 to 10008 during
	/// getFirstGameDate; the level fields are assigned at a different point but end with the same
	/// values.
	/// </summary>
	GameData.GamePlayer getFirstHeroFeiFei ()
	{
		GameData.GamePlayer gamePlayerTemp = new GameData.GamePlayer ();
		
		gamePlayerTemp.setHeroLevel (1);
		gamePlayerTemp.heroId = 2;
		gamePlayerTemp.weaponId = getNextEquipId ();
		gamePlayerTemp.clothesId = getNextEquipId ();
		gamePlayerTemp.wuLingSuoId = getNextEquipId ();
		gamePlayerTemp.shoesId = getNextEquipId ();
		EquipWeapon equipWeapon1 = new EquipWeapon ();
		equipWeapon1.setOwnId (gamePlayerTemp.weaponId);
		equipWeapon1.setWhoCanEquip (gamePlayerTemp.heroId);
		equipWeapon1.setName ("烟花铳");
		equipWeapon1.setIconInfo ("equipment_2_1");
		equipWeapon1.setStarValue (1);
		equipWeapon1.setAttack (GameValueTools.Static.getEquipWeaponValueByStar (1));
		gamePlayerTemp.addEquipWeapon (equipWeapon1);
		EquipClothes equipClothes1 = new EquipClothes ();
		equipClothes1.setOwnId (gamePlayerTemp.clothesId);
		equipClothes1.setWhoCanEquip (gamePlayerTemp.heroId);
		equipClothes1.setName ("火灵勇者服");
		equipClothes1.setIconInfo ("equipment_2_21");
		equipClothes1.setStarValue (1);
		equipClothes1.setHp (GameValueTools.Static.getEquipClothesValueByStar (1));
		gamePlayerTemp.addEquipClothes (equipClothes1);
		gamePlayerTemp.weaponLevel = 1;
		gamePlayerTemp.clothesLevel = 1;
		EquipWuLingSuo equipWuLingSuo1 = new EquipWuLingSuo ();
		equipWuLingSuo1.setOwnId (gamePlayerTemp.wuLingSuoId);
		equipWuLingSuo1.setWhoCanEquip (gamePlayerTemp.heroId);
		equipWuLingSuo1.setName ("火灵锁.极光");
		equipWuLingSuo1.setIconInfo ("equipment_2_11");
		equipWuLingSuo1.setStarValue (1);
		equipWuLingSuo1.setAttackSpeed (GameValueTools.Static.getEquipWuLingSuoValueByStar (1));
		gamePlayerTemp.addEquipWuLingSuo (equipWuLingSuo1);
		gamePlayerTemp.wuLingSuoLevel = 1;
		EquipShoes equipShoes = new EquipShoes ();
		equipShoes.setOwnId (gamePlayerTemp.shoesId);
		equipShoes.setWhoCanEquip (gamePlayerTemp.heroId);
		equipShoes.setName ("火灵凉鞋");
		equipShoes.setIconInfo ("equipment_2_31");
		equipShoes.setStarValue (1);
		equipShoes.setAttackCrit (GameValueTools.Static.getEquipShoesValueByStar (1));
		gamePlayerTemp.addEquipShoes (equipShoes);
		gamePlayerTemp.shoesLevel = 1;
		gamePlayerTemp.weaponStar = 1;
		gamePlayerTemp.clothesStar = 1;
		gamePlayerTemp.wuLingSuoStar = 1;
		gamePlayerTemp.shoesStar = 1;
		gamePlayerTemp.toResetHeroUiValueInfo ();
		gamePlayerTemp.toFirstBeginSkill ();
		
		return gamePlayerTemp;
	}

	/// <summary>
	/// Builder for hero 5, following the same sequence; it gets ids 10009 to 10012 during
	/// getFirstGameDate.
	/// </summary>
	GameData.GamePlayer getFirstHeroXiaoDaiDai ()
	{
		GameData.GamePlayer gamePlayerTemp = new GameData.GamePlayer ();
		
		gamePlayerTemp.setHeroLevel (1);
		gamePlayerTemp.heroId = 5;
		gamePlayerTemp.weaponId = getNextEquipId ();
		gamePlayerTemp.clothesId = getNextEquipId ();
		gamePlayerTemp.wuLingSuoId = getNextEquipId ();
		gamePlayerTemp.shoesId = getNextEquipId ();
		EquipWeapon equipWeapon1 = new EquipWeapon ();
		equipWeapon1.setOwnId (gamePlayerTemp.weaponId);
		equipWeapon1.setWhoCanEquip (gamePlayerTemp.heroId);
		equipWeapon1.setName ("螭吻水枪");
		equipWeapon1.setIconInfo ("equipment_5_1");
		equipWeapon1.setStarValue (1);
		equipWeapon1.setAttack (GameValueTools.Static.getEquipWeaponValueByStar (1));
		gamePlayerTemp.addEquipWeapon (equipWeapon1);
		EquipClothes equipClothes1 = new EquipClothes ();
		equipClothes1.setOwnId (gamePlayerTemp.clothesId);
		equipClothes1.setWhoCanEquip (gamePlayerTemp.heroId);
		equipClothes1.setName ("水灵斗甲");
		equipClothes1.setIconInfo ("equipment_5_21");
		equipClothes1.setStarValue (1);
		equipClothes1.setHp (GameValueTools.Static.getEquipClothesValueByStar (1));
		EquipSingleEffect xuexiaoEffect1 = new EquipSingleEffect ();
		xuexiaoEffect1.setInfoId (6);
		xuexiaoEffect1.setValue (0.02f);
		gamePlayerTemp.addEquipClothes (equipClothes1);
		gamePlayerTemp.weaponLevel = 1;
		gamePlayerTemp.clothesLevel = 1;
		EquipWuLingSuo equipWuLingSuo1 = new EquipWuLingSuo ();
		equipWuLingSuo1.setOwnId (gamePlayerTemp.wuLingSuoId);
		equipWuLingSuo1.setWhoCanEquip (gamePlayerTemp.heroId);
		equipWuLingSuo1.setName ("水灵锁.极光");
		equipWuLingSuo1.setIconInfo ("equipment_5_11");
		equipWuLingSuo1.setStarValue (1);
		equipWuLingSuo1.setAttackSpeed (GameValueTools.Static.getEquipWuLingSuoValueByStar (1));
		gamePlayerTemp.addEquipWuLingSuo (equipWuLingSuo1);
		gamePlayerTemp.wuLingSuoLevel = 1;
		EquipShoes equipShoes = new EquipShoes ();
		equipShoes.setOwnId (gamePlayerTemp.shoesId);
		equipShoes.setWhoCanEquip (gamePlayerTemp.heroId);
		equipShoes.setName ("水灵拖鞋");
		equipShoes.setIconInfo ("equipment_5_31");
		equipShoes.setStarValue (1);
		equipShoes.setAttackCrit (GameValueTools.Static.getEquipShoesValueByStar (1));
		gamePlayerTemp.addEquipShoes (equipShoes);
		gamePlayerTemp.shoesLevel = 1;
		gamePlayerTemp.weaponStar = 1;
		gamePlayerTemp.clothesStar = 1;
		gamePlayerTemp.wuLingSuoStar = 1;
		gamePlayerTemp.shoesStar = 1;
		gamePlayerTemp.toResetHeroUiValueInfo ();
		gamePlayerTemp.toFirstBeginSkill ();
		
		return gamePlayerTemp;
	}

	/// <summary>
	/// Builder for hero 11, which gets ids 10013 to 10016 during getFirstGameDate. Its items use
	/// star 10 instead of 1, and that value goes both to setStarValue and to every GameValueTools
	/// lookup, so each item's stat matches its star.
	/// </summary>
	GameData.GamePlayer getFirstHeroTieQuanHu ()
	{
		GameData.GamePlayer gamePlayerTemp = new GameData.GamePlayer ();
		
		gamePlayerTemp.setHeroLevel (1);
		gamePlayerTemp.heroId = 11;
		gamePlayerTemp.weaponId = getNextEquipId ();
		gamePlayerTemp.clothesId = getNextEquipId ();
		gamePlayerTemp.wuLingSuoId = getNextEquipId ();
		gamePlayerTemp.shoesId = getNextEquipId ();
		// One local value drives all eight star and stat calls below, so changing it here changes
		// every piece together.
		int firstHeroEquipStartValue = 10;
		EquipWeapon equipWeapon1 = new EquipWeapon ();
		equipWeapon1.setOwnId (gamePlayerTemp.weaponId);
		equipWeapon1.setWhoCanEquip (gamePlayerTemp.heroId);
		equipWeapon1.setName ("上古剑");
		equipWeapon1.setIconInfo ("equipment_11_1");
		equipWeapon1.setStarValue (firstHeroEquipStartValue);
		equipWeapon1.setAttack (GameValueTools.Static.getEquipWeaponValueByStar (firstHeroEquipStartValue));
		gamePlayerTemp.addEquipWeapon (equipWeapon1);
		EquipClothes equipClothes1 = new EquipClothes ();
		equipClothes1.setOwnId (gamePlayerTemp.clothesId);
		equipClothes1.setWhoCanEquip (gamePlayerTemp.heroId);
		equipClothes1.setName ("金灵斗甲");
		equipClothes1.setIconInfo ("equipment_11_21");
		equipClothes1.setStarValue (firstHeroEquipStartValue);
		equipClothes1.setHp (GameValueTools.Static.getEquipClothesValueByStar (firstHeroEquipStartValue));
		gamePlayerTemp.addEquipClothes (equipClothes1);
		gamePlayerTemp.weaponLevel = 1;
		gamePlayerTemp.clothesLevel = 1;
		EquipWuLingSuo equipWuLingSuo1 = new EquipWuLingSuo ();
		equipWuLingSuo1.setOwnId (gamePlayerTemp.wuLingSuoId);
		equipWuLingSuo1.setWhoCanEquip (gamePlayerTemp.heroId);
		equipWuLingSuo1.setName ("金灵锁.极光");
		equipWuLingSuo1.setIconInfo ("equipment_11_11");
		equipWuLingSuo1.setStarValue (firstHeroEquipStartValue);
		equipWuLingSuo1.setAttackSpeed (GameValueTools.Static.getEquipWuLingSuoValueByStar (firstHeroEquipStartValue));
		gamePlayerTemp.addEquipWuLingSuo (equipWuLingSuo1);
		gamePlayerTemp.wuLingSuoLevel = 1;
		EquipShoes equipShoes = new EquipShoes ();
		equipShoes.setOwnId (gamePlayerTemp.shoesId);
		equipShoes.setWhoCanEquip (gamePlayerTemp.heroId);
		equipShoes.setName ("金灵鞋");
		equipShoes.setIconInfo ("equipment_11_31");
		equipShoes.setStarValue (firstHeroEquipStartValue);
		equipShoes.setAttackCrit (GameValueTools.Static.getEquipShoesValueByStar (firstHeroEquipStartValue));
		gamePlayerTemp.addEquipShoes (equipShoes);
		gamePlayerTemp.shoesLevel = 1;
		gamePlayerTemp.weaponStar = 1;
		gamePlayerTemp.clothesStar = 1;
		gamePlayerTemp.wuLingSuoStar = 1;
		gamePlayerTemp.shoesStar = 1;
		gamePlayerTemp.toResetHeroUiValueInfo ();

		gamePlayerTemp.toFirstBeginSkill ();
		
		return gamePlayerTemp;
	}

	/// <summary>
	/// Builder for hero 12, which gets ids 10017 to 10020 and follows the same star-10 equipment
	/// pattern as hero 11.
	/// </summary>
	GameData.GamePlayer getFirstHeroHuoYanHe ()
	{
		GameData.GamePlayer gamePlayerTemp = new GameData.GamePlayer ();
		
		gamePlayerTemp.setHeroLevel (1);
		gamePlayerTemp.heroId = 12;
		gamePlayerTemp.weaponId = getNextEquipId ();
		gamePlayerTemp.clothesId = getNextEquipId ();
		gamePlayerTemp.wuLingSuoId = getNextEquipId ();
		gamePlayerTemp.shoesId = getNextEquipId ();
		int firstHeroEquipStartValue = 10;
		EquipWeapon equipWeapon1 = new EquipWeapon ();
		equipWeapon1.setOwnId (gamePlayerTemp.weaponId);
		equipWeapon1.setWhoCanEquip (gamePlayerTemp.heroId);
		equipWeapon1.setName ("炎弩");
		equipWeapon1.setIconInfo ("equipment_12_1");
		equipWeapon1.setStarValue (firstHeroEquipStartValue);
		equipWeapon1.setAttack (GameValueTools.Static.getEquipWeaponValueByStar (firstHeroEquipStartValue));
		gamePlayerTemp.addEquipWeapon (equipWeapon1);
		EquipClothes equipClothes1 = new EquipClothes ();
		equipClothes1.setOwnId (gamePlayerTemp.clothesId);
		equipClothes1.setWhoCanEquip (gamePlayerTemp.heroId);
		equipClothes1.setName ("火灵皮甲");
		equipClothes1.setIconInfo ("equipment_12_21");
		equipClothes1.setStarValue (firstHeroEquipStartValue);
		equipClothes1.setHp (GameValueTools.Static.getEquipClothesValueByStar (firstHeroEquipStartValue));
		gamePlayerTemp.addEquipClothes (equipClothes1);
		gamePlayerTemp.weaponLevel = 1;
		gamePlayerTemp.clothesLevel = 1;
		EquipWuLingSuo equipWuLingSuo1 = new EquipWuLingSuo ();
		equipWuLingSuo1.setOwnId (gamePlayerTemp.wuLingSuoId);
		equipWuLingSuo1.setWhoCanEquip (gamePlayerTemp.heroId);
		equipWuLingSuo1.setName ("火灵锁.极光");
		equipWuLingSuo1.setIconInfo ("equipment_12_11");
		equipWuLingSuo1.setStarValue (firstHeroEquipStartValue);
		equipWuLingSuo1.setAttackSpeed (GameValueTools.Static.getEquipWuLingSuoValueByStar (firstHeroEquipStartValue));
		gamePlayerTemp.addEquipWuLingSuo (equipWuLingSuo1);
		gamePlayerTemp.wuLingSuoLevel = 1;
		EquipShoes equipShoes = new EquipShoes ();
		equipShoes.setOwnId (gamePlayerTemp.shoesId);
		equipShoes.setWhoCanEquip (gamePlayerTemp.heroId);
		equipShoes.setName ("火灵靴");
		equipShoes.setIconInfo ("equipment_12_31");
		equipShoes.setStarValue (firstHeroEquipStartValue);
		equipShoes.setAttackCrit (GameValueTools.Static.getEquipShoesValueByStar (firstHeroEquipStartValue));
		gamePlayerTemp.addEquipShoes (equipShoes);
		gamePlayerTemp.shoesLevel = 1;
		gamePlayerTemp.weaponStar = 1;
		gamePlayerTemp.clothesStar = 1;
		gamePlayerTemp.wuLingSuoStar = 1;
		gamePlayerTemp.shoesStar = 1;
		gamePlayerTemp.toResetHeroUiValueInfo ();

		gamePlayerTemp.toFirstBeginSkill ();
		
		return gamePlayerTemp;
	}

	/// <summary>
	/// Builder for hero 15, the last one called, which gets ids 10021 to 10024 and also uses
	/// star-10 equipment.
	/// </summary>
	GameData.GamePlayer getFirstHeroBingFengLu ()
	{
		GameData.GamePlayer gamePlayerTemp = new GameData.GamePlayer ();
		
		gamePlayerTemp.setHeroLevel (1);
		gamePlayerTemp.heroId = 15;
		gamePlayerTemp.weaponId = getNextEquipId ();
		gamePlayerTemp.clothesId = getNextEquipId ();
		gamePlayerTemp.wuLingSuoId = getNextEquipId ();
		gamePlayerTemp.shoesId = getNextEquipId ();
		int firstHeroEquipStartValue = 10;
		EquipWeapon equipWeapon1 = new EquipWeapon ();
		equipWeapon1.setOwnId (gamePlayerTemp.weaponId);
		equipWeapon1.setWhoCanEquip (gamePlayerTemp.heroId);
		equipWeapon1.setName ("鹿鸣炮");
		equipWeapon1.setIconInfo ("equipment_15_1");
		equipWeapon1.setStarValue (firstHeroEquipStartValue);
		equipWeapon1.setAttack (GameValueTools.Static.getEquipWeaponValueByStar (firstHeroEquipStartValue));
		gamePlayerTemp.addEquipWeapon (equipWeapon1);
		EquipClothes equipClothes1 = new EquipClothes ();
		equipClothes1.setOwnId (gamePlayerTemp.clothesId);
		equipClothes1.setWhoCanEquip (gamePlayerTemp.heroId);
		equipClothes1.setName ("水灵背心");
		equipClothes1.setIconInfo ("equipment_15_21");
		equipClothes1.setStarValue (firstHeroEquipStartValue);
		equipClothes1.setHp (GameValueTools.Static.getEquipClothesValueByStar (firstHeroEquipStartValue));
		gamePlayerTemp.addEquipClothes (equipClothes1);
		gamePlayerTemp.weaponLevel = 1;
		gamePlayerTemp.clothesLevel = 1;
		EquipWuLingSuo equipWuLingSuo1 = new EquipWuLingSuo ();
		equipWuLingSuo1.setOwnId (gamePlayerTemp.wuLingSuoId);
		equipWuLingSuo1.setWhoCanEquip (gamePlayerTemp.heroId);
		equipWuLingSuo1.setName ("水灵锁.极光");
		equipWuLingSuo1.setIconInfo ("equipment_15_11");
		equipWuLingSuo1.setStarValue (firstHeroEquipStartValue);
		equipWuLingSuo1.setAttackSpeed (GameValueTools.Static.getEquipWuLingSuoValueByStar (firstHeroEquipStartValue));
		gamePlayerTemp.addEquipWuLingSuo (equipWuLingSuo1);
		gamePlayerTemp.wuLingSuoLevel = 1;
		EquipShoes equipShoes = new EquipShoes ();
		equipShoes.setOwnId (gamePlayerTemp.shoesId);
		equipShoes.setWhoCanEquip (gamePlayerTemp.heroId);
		equipShoes.setName ("水灵鞋");
		equipShoes.setIconInfo ("equipment_15_31");
		equipShoes.setStarValue (firstHeroEquipStartValue);
		equipShoes.setAttackCrit (GameValueTools.Static.getEquipShoesValueByStar (firstHeroEquipStartValue));
		gamePlayerTemp.addEquipShoes (equipShoes);
		gamePlayerTemp.shoesLevel = 1;
		gamePlayerTemp.weaponStar = 1;
		gamePlayerTemp.clothesStar = 1;
		gamePlayerTemp.wuLingSuoStar = 1;
		gamePlayerTemp.shoesStar = 1;
		gamePlayerTemp.toResetHeroUiValueInfo ();

		gamePlayerTemp.toFirstBeginSkill ();
		
		return gamePlayerTemp;
	}
}
