/*
 * Tracks a stage's kill-count goal and grants its boss rewards. GuanKaInfo passes a CSV file name
 * and row through setPassInfo. toReload or toStartDelay then caches the file, and analyze parses
 * the row into enemy total, boss level and name, drop chance, time limit and drop strings. Kills
 * count guanKaCurrentEnemy down and update the counter and slider. At zero, play moves to the big
 * boss or to passing, or a boss button appears when the bag is nearly full. Killing the big boss
 * plays the win sequence, and toDropGroup rolls and credits the boss drops.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;


public class GamePassManager : MonoBehaviour {

	public	static	GamePassManager	Static;

	/// <summary>
	/// Column indexes into one comma-split row of the stage CSV.
	/// </summary>
	private	const	int		INI_TOTAL_ENEMY	    = 0;
	private	const	int		INI_BOSS_LEVEL		= 1;	//0无 1小怪 2中怪 3大怪 
	private	const	int		INI_BOSS_NAME		= 2;
	private	const	int		INI_EQUIP_DROP_CHANCE = 3;
	private	const	int		INI_TIME_LIMIT		= 4;
	private	const	int		INI_BOSS_DROP	    = 5;
	private	const	int		INI_RANDOM_BOX_DROP	= 6;
	private const	int		INI_CHA_PING_GUANG_GAO = 7;

	/// <summary>
	/// Drop type codes, read from the first '#'-separated field of a drop string.
	/// </summary>
	public const int DROP_EMPTY				= 0;
	public const int DROP_ZUAN_SHI			= 1;
	public const int DROP_JIN_BI			= 2;
	public const int DROP_JI_NENG_SHI		= 3;
	public const int DROP_QIANG_HUA_SHI		= 4;
	public const int DROP_EQUIP				= 5;

   
    /// <summary>
    /// Rows of the stage CSV, each already split on commas; filled once and then reused.
    /// </summary>
    private List<string[]>		strList;

	private	string	fileName;
	private	int		fileLine;

	private	List<string>	dropStrList					= new List<string>();

	private GameObject bigBossMould;

	private	int				bossLevel;
	private	bool			isHaveBigBoss;
	private	int				guanKaTotalEnemy;		//关卡总杀敌数
	private	int				guanKaCurrentEnemy;		//关卡剩余杀敌数
	private	int				equipDropChance;		  
	private	int				bossTimeLimitSecond;
	private	string			bossDropStr;
	private	string			randomBoxDropStr;
	private	bool			isShowChaPingGuangGao;
	private	bool			isShowBoss;			
	void Start()
	{
		Static = this;
	}

	void Update () {
	
	}

	public void setPassInfo(string f,int l)
	{
		fileName = f;
		fileLine = l;
	}

	/// <summary>
	/// The file is read only on the first call. Later calls reuse the cached rows, even after
	/// setPassInfo names another file, and only reparse row fileLine.
	/// </summary>
	public void toReload()
	{
		if(strList == null)
		{
			strList = new List<string[]>();
			strList.Clear();
			
			string[] temp = DalmebexCsvReader.Static.getStrArray(fileName);
			
			foreach(string tempStr in temp)
			{
				strList.Add(tempStr.Split(','));
			}
		}
					
		analyze(strList[fileLine]);
	}

	/// <summary>
	/// Restores the full kill count after a game over without reparsing the row.
	/// </summary>
	public void toGameOverRestart()
	{
		guanKaCurrentEnemy = guanKaTotalEnemy;	
		enemyNumber.Static.setIsShow(true);
		enemyNumber.Static.setNumber(guanKaCurrentEnemy);
	}

	/// <summary>
	/// Same load-and-parse as toReload.
	/// </summary>
	public	void	toStartDelay()
	{
		if(strList == null)
		{
			strList = new List<string[]>();
			strList.Clear();
			
			string[] temp = DalmebexCsvReader.Static.getStrArray(fileName);
			
			foreach(string tempStr in temp)
			{
				strList.Add(tempStr.Split(','));
			}
		}
					
		analyze(strList[fileLine]);
	}

	public	GameObject		getBigBossMould()
	{
		return bigBossMould;
	}

	public int	getBossLevel()
	{
		return bossLevel;
	}

	/// <summary>
	/// equipDropChance is out of 10000. With 250, Random.Range(0,10000) yields 0 to 9999 and only 0
	/// to 249 succeed, a 2.5% chance.
	/// </summary>
	public bool getEnemyDeadIsCanDropEquip()
	{
		int i = Random.Range(0,10000);
		
		if(equipDropChance > i)
		{
			return true;
		}
		
		return false;
	}

	private	void	analyze(string[] strArray)
	{
		guanKaTotalEnemy 	= int.Parse(strArray[INI_TOTAL_ENEMY]);
		guanKaCurrentEnemy 		= guanKaTotalEnemy;

		bossLevel = int.Parse(strArray[INI_BOSS_LEVEL]);	
		
		// Boss level 0 means no big boss. Level 1 or more loads the boss prefab and its enemy
		// settings by the name in the boss-name column.
		if(bossLevel >= 1)
		{
			isHaveBigBoss = true;
			
			bigBossMould = EnemyMouldManager.Static.getEnemyBossMould(strArray[INI_BOSS_NAME]);

			GameEnemyIniManager.Static.toLoadEnemyIni(strArray[INI_BOSS_NAME]);
		}
		else
		{
			isHaveBigBoss = false;
		}

		enemyNumber.Static.setNumber(guanKaCurrentEnemy);
		// The slider shows the remaining fraction: 30 of 40 left gives 0.75.
		guanKaSlider.Static.setPercent(1f * guanKaCurrentEnemy / guanKaTotalEnemy);

		equipDropChance	 		= int.Parse(strArray[INI_EQUIP_DROP_CHANCE]);	
		bossTimeLimitSecond 	= int.Parse(strArray[INI_TIME_LIMIT]);						
		
		bossDropStr				= strArray[INI_BOSS_DROP];
		randomBoxDropStr		= strArray[INI_RANDOM_BOX_DROP];

		string chaPingGuangGao 	= strArray[INI_CHA_PING_GUANG_GAO];
					
		// Only the exact text "0" turns this off; any other value turns it on.
		if(chaPingGuangGao.CompareTo("0") == 0)
		{
			isShowChaPingGuangGao = false;
		}
		else
		{
			isShowChaPingGuangGao = true;
		}
	}

	public bool getIsShowChaPingGuangGao()
	{
		return isShowChaPingGuangGao;
	}

	public int getBossTimeLimitSecond()
	{
		return bossTimeLimitSecond;
	}

	public int getGuanKaCurrentEnemy()
	{
		return guanKaCurrentEnemy;
	}
	
	public int getGuanKaTotalEnemy()
	{
		return guanKaTotalEnemy;
	}

	/// <summary>
	/// A big-boss kill also raises the saved total kill count. It then swaps boss and normal music
	/// for win music, closes the timer, moves enemies and player UI to the pass state, hides the
	/// boss button and grants drops.
	/// </summary>
	public	void toKillBigBoss()
	{
		//资料
		DalmebexGameSaveManager.Static.setTotalKillEnemyCount(DalmebexGameSaveManager.Static.getTotalKillEnemyCount() + 1);

		guanKaAnimationLogic.Static.setIsCanShowGuanKaAnimation(true);
		//Sound
		GameBgMusicManager.Static.toStopBossBgMusic();
		GameBgMusicManager.Static.toStopBgMusicNormal();
		GameBgMusicManager.Static.toPlayWinBgMusic();
		gameNewSoundEffect.Static.toPlayWinyy();

		// UI
		uiTimeLogic.Static.toCloseSelf();

		GameEnemyCreate.Static.toStateReadyPass();

		playerUiManager.Static.toStateReadyPass();

		DalmebexGameSaveManager.Static.setIsBossButtonShow(false);

		toDropGroup();
	}


	public string getRandomBoxDropStr()
	{
		return randomBoxDropStr;
	}


	private	void	toDropGroup()
	{	
		int stage = UiSaveDateManager.Static.getStageIndex();
		GameTongji.UM_winLevel(stage);
		
		dropStrList.Clear();

		// bossDropStr is "count#groupId#times#groupId#times...". For "2#5#1#7#3", group 5 is drawn
		// once and group 7 three times, giving four drop strings.
		string[] temp2 = bossDropStr.Split(new char[]{'#'});

		int dropTypeCount =  int.Parse(temp2[0]);
		
		for(int i=0;i<dropTypeCount;i++)
		{
			int setId = int.Parse(temp2[i * 2 + 1]);

			int count = int.Parse(temp2[i * 2 + 2]);

			for(int j=0;j<count;j++)
			{
				dropStrList.Add(BossDropManager.Static.getDropStrByGroupId(setId));
			}
		}

		//最多只显示８个
		int num = dropStrList.Count;

		// Only the first eight drop strings are shown and credited; any beyond eight are neither
		// displayed nor added to the save.
		if(num > 8)
		{
			num = 8;
		}

		BossDropUi.Static.toClearGoodsAndEquipList();

		for(int i=0;i<num;i++)
		{
			toAnalysisDropStr(i,dropStrList[i]);
		}

		BossDropUi.Static.toAnalysisGoodsAndEquip();
	}

	private	void	toAnalysisDropStr(int indexP,string str)
	{
		// A drop string is "type#value". The value is parsed with the invariant culture, so a '.'
		// decimal point reads the same on every device locale.
		string[] temp = str.Split(new char[]{'#'});
		
		int type  	= int.Parse(temp[0]);
		float value	= float.Parse(temp[1], CultureInfo.InvariantCulture);

		if(type == DROP_ZUAN_SHI)
		{			
			BossDropUi.Static.toAddGoods(type,value);
			DalmebexGameSaveManager.Static.setTotalDiamond(DalmebexGameSaveManager.Static.getTotalDiamond() + value);
		}
		else if(type == DROP_JIN_BI)
		{			
			BossDropUi.Static.toAddGoods(type,value);
			DalmebexGameSaveManager.Static.setTotalCoin(DalmebexGameSaveManager.Static.getTotalCoin() + value);
		}
		else if(type == DROP_JI_NENG_SHI)
		{
			BossDropUi.Static.toAddGoods(type,value);
			DalmebexGameSaveManager.Static.setTotalSkillStone(DalmebexGameSaveManager.Static.getTotalSkillStone() + value);
		}
		else if(type == DROP_QIANG_HUA_SHI)
		{			
			BossDropUi.Static.toAddGoods(type,value);
			DalmebexGameSaveManager.Static.setTotalStrengthenStone(DalmebexGameSaveManager.Static.getTotalStrengthenStone() + value);
		}
		else if(type == DROP_EQUIP)
		{
			// For equipment the value is an equip number offset by 2, so a value of 3 picks entry
			// 1.
			EquipDropManager.EquipDrop equipDrop = EquipDropManager.Static.getEquipDropByIndex((int)value - 2);

			int starValue = BossDropEquipStarCreateManager.Static.getEquipStarByStage(DalmebexGameSaveManager.Static.getCurrentStage());

			// Equipment for a locked hero is swapped for a random entry from EquipDropManager,
			// keeping the star rolled for the current stage.
			if(!DalmebexGameSaveManager.Static.getIsHeroLock(equipDrop.heroId))
			{
				BossDropUi.Static.toAddEquip(equipDrop.iconName,starValue,equipDrop.name);				
				DalmebexGameSaveManager.Static.toAddBossDropEquip(equipDrop.name,equipDrop.iconName,equipDrop.prefabName
				,equipDrop.heroId,equipDrop.equipType,starValue);
			}
			else
			{
				equipDrop = EquipDropManager.Static.getRandomEquipDrop();

				BossDropUi.Static.toAddEquip(equipDrop.iconName,starValue,equipDrop.name);				
				DalmebexGameSaveManager.Static.toAddBossDropEquip(equipDrop.name,equipDrop.iconName,equipDrop.prefabName
				,equipDrop.heroId,equipDrop.equipType,starValue);
			}

		}
	}

	/// <summary>
	/// The saved total kill count rises on every call, even when the stage counter below is left
	/// unchanged.
	/// </summary>
	public void toKillOneEnemy()
	{
		//资料
		DalmebexGameSaveManager.Static.setTotalKillEnemyCount(DalmebexGameSaveManager.Static.getTotalKillEnemyCount() + 1);

		// While the boss button is showing, the stage counter is frozen.
		if(isShowBoss)
		{
			return;
		}

		if(guanKaCurrentEnemy < 1)
		{
			return;
		}

		guanKaCurrentEnemy--;

		if(guanKaCurrentEnemy <= 0)
		{
			guanKaCurrentEnemy = 0;
		}

		// The saved "currentEnemyLeft" never drops below 1, even when the live counter reaches 0.
		if(guanKaCurrentEnemy < 1)
		{
			PlayerPrefs.SetInt("currentEnemyLeft",1);
		}
		else
		{
			PlayerPrefs.SetInt("currentEnemyLeft",guanKaCurrentEnemy);
		}

		enemyNumber.Static.setNumber(guanKaCurrentEnemy);

		guanKaSlider.Static.setPercent(1f * guanKaCurrentEnemy /guanKaTotalEnemy );


		if(guanKaCurrentEnemy == 0)
		{

			int olsTotal = DalmebexGameSaveManager.Static.getBagTotal();

			int currentBagNumber = SmeltManager.Static.getGameSmeltEquipList().Count;


			// When the bag lacks room for four more items, play does not pass on; the boss button
			// and a warning appear instead. A bag total of 20 with 17 items held gives 21 > 20, so
			// the button shows.
			if( currentBagNumber + 4 > olsTotal)
			{
				toShowBossButton();
		

				SpriteWarning.Static.toShowWordsC();

				bossButton.Static.toShowButton();

				DalmebexGameSaveManager.Static.setIsBossButtonShow(true);

			}
			else
			{
				toGamePassJudge();
			}			

		}
	}

	public void setGuanKaCurrentEnemy(int valueP)
	{
		guanKaCurrentEnemy = valueP;
	}

	/// <summary>
	/// Bulk kill: subtracts valueP, clamps at 0 and passes on at 0. It skips the saved kill total,
	/// the boss-button freeze and the bag check.
	/// </summary>
	public void toKillEnemy(int valueP )
	{
		if(guanKaCurrentEnemy < 1)
		{
			return;
		}

		guanKaCurrentEnemy -= valueP;

		if(guanKaCurrentEnemy <= 0)
		{
			guanKaCurrentEnemy = 0;
		}
		
		enemyNumber.Static.setNumber(guanKaCurrentEnemy);
		
		guanKaSlider.Static.setPercent(1f * guanKaCurrentEnemy /guanKaTotalEnemy );
		
		if(guanKaCurrentEnemy == 0)
		{
			toGamePassJudge();
		}
	}

	/// <summary>
	/// A stage with a big boss switches the enemy creator to the boss phase. Otherwise enemy
	/// bullets are cleared and the stage goes straight to passing.
	/// </summary>
	private void toGamePassJudge()
	{
		enemyNumber.Static.setIsShow(false);

		if(isHaveBigBoss)
		{
			GameEnemyCreate.Static.toStateReadyBigBoss();
		}
		else
		{
			EnemyBulletCreator.Static.toClearAllBullet();	

			GameEnemyCreate.Static.toStateReadyPass();
		}
	}
	
	/// <summary>
	/// Every check must pass in turn. With a full bag only the warning shows and the boss fight
	/// does not start.
	/// </summary>
	public void toTouchBossButton()
	{
	    if(!GameEnemyCreate.Static.getIsCanTouchBossButton())
        {
            return;
        }


        if(!panelManager.Static.getIsCanTouchGamePlayingButton())
        {
            return;
        }

        if(!playerUiManager.Static.getIsCanTouchBossButton())
        {
            return;
        }


		if(SpriteWarning.Static.isBagNotEnoughForBoss())
		{
			SpriteWarning.Static.toShowWordsC();

			return;
		}


		enemyNumber.Static.setIsShow(false);

		GameEnemyCreate.Static.toStateReadyBigBoss();
		
		//播放动画
		//开始进入boss战
		bossButton.Static.toTouchBossButton();
		
	}


	/// <summary>
	/// Setting isShowBoss freezes toKillOneEnemy's counter until toHideBossButton clears it.
	/// </summary>
	public void toShowBossButton()
	{

		isShowBoss = true;	
		
		guanKaSlider.Static.setPercent(0);
		
		enemyNumber.Static.setIsShow(false);
	}

	public void toHideBossButton()
	{
		isShowBoss = false;
	}

	/// <summary>
	/// Reads the cached rows directly, so toReload or toStartDelay must have run first; stage is
	/// used as a row index.
	/// </summary>
	public int getBossLevelByStage(int stage)
	{
	    string[] s = strList[stage];


		int bossLevelP = int.Parse(s[INI_BOSS_LEVEL]);

		return bossLevelP;
	}

	public string getBossName(int stage)
	{
		string[] s = strList[stage];
		
		string bossNameP = s[INI_BOSS_NAME];
		
		return bossNameP;
	}


}
