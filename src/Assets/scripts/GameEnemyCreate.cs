/*
 * Spawns and paces the enemies of a stage as the map scrolls, and drives the flow from stage clear
 * into the next stage. Stage data is read from a CSV row whose columns hold '#'-separated mould
 * names, levels and scales. GameEnemyPlace supplies a cycle of segments (normal waves, empty
 * stretches and small bosses), and toNextPlace loads each one into the counters that Update
 * advances. Update does anything only while the game is playing and the map is moving, and then
 * only for the states that need it. All spawned enemies and bosses are parented to this transform,
 * and the area queries and clears run over those children.
 */
using UnityEngine;
using System.Collections.Generic;

using LitJson;
using System.Globalization;

public class GameEnemyCreate : MonoBehaviour
{
	private const int STATE_NULL = 0;
	private const int STATE_NORMAL_CREATE = 1;
	private const int STATE_EMPTY_CREATE = 2;
	private const int STATE_SMALL_BOSS_CREATE = 3;

	private const int STATE_READY_PASS = 4;
	private const int STATE_BEGIN_PASS = 5;
	private const int STATE_READY_BIG_BOSS = 50;
	private const int STATE_FIGHT_BIG_BOSS = 60;
	private const int STATE_DROP_UI = 70;
	private const int STATE_SAME_MAP = 80;

	private const int SMALL_BOSS_STATE_BEFORE = 1;
	private const int SMALL_BOSS_STATE_AFTER = 2;

	private const int LAYER_DEFAULT = 0;
	private const int LAYER_SPA = 21;
	private const int LAYER_SPB = 22;
	private const int LAYER_SPC = 23;
	
	public static GameEnemyCreate Static;	
	
	public Transform cameraTransform;
	public float createLengthCount;

	/// <summary>
	/// The mould, level and scale lists are indexed together: the mould at index i uses the level
	/// and scale at the same index, so the level and scale lists need at least as many entries as
	/// the mould list.
	/// </summary>
	public List<GameObject> enemyMouldList = new List<GameObject>();
	public List<int> enemyLvList = new List<int>();
	public List<float> enemyScaleList = new List<float>();

	public int normalCreateCount;
	
	public float enemyLengthCount;
	public float enemyLength; 
	public float bigBossTimeCount;
	public float passTimeCount;
	private float lastCreatePositionZ;
	private bool  isBossCreating;
	
	public GameObject boss030S_Mould;
	public GameObject boss030B_Mould;
	public GameObject boss040S_Mould;
	public GameObject boss040B_Mould;
	/// <summary>
	/// Holds one of the STATE_ constants. The big-boss fight, drop UI and same-map states do no
	/// work in Update; they only block the other branches.
	/// </summary>
	public int currentState;
	private int currentSmallBossState;
	private float smallBossLengthCount;
	private int smallBossMouldIndex;
	private int smallBossMouldLevel;

	public GameObject bossHp;

	public GameObject mapObj;
	public GameObject enemyHpMould;

	private float nearestEnemyPositionScopeMin= 5;
	private float nearestEnemyPositionScopeMax = 7;
	private float nearestEnemyStopPositionScopeMin = 7;
	private float nearestEnemyStopPositionScopeMax = 10;

	private string fileName;
	private int fileLine;
	private List<string[]> strList = new List<string[]>();

	/// <summary>
	/// Small-boss prefabs in the order they were added. A PlaceInfo refers to its boss by position
	/// in this list.
	/// </summary>
	public List<GameObject> bossMouldList = new List<GameObject>();
	
	private Vector3 bossCreatePosition = new Vector3(0f,0f,9.5f);

	void Start()
	{
		// GameEnemyPlace.analyze calls addSmallBoss through Static, so this Start must run before
		// any place data is analysed.
		Static = this;
		lastCreatePositionZ = 0f;
		isBossCreating = false;
	}

	public bool getIsBossCreating()
	{
		return isBossCreating;
	}

	/// <summary>
	/// Also loads the boss's ini rows, so level lookups by its name can succeed. The returned index
	/// is only valid until bossMouldList is cleared.
	/// </summary>
	public int addSmallBoss(string str)
	{
		GameEnemyIniManager.Static.toLoadEnemyIni(str);
		GameObject bossObj = Resources.Load("boss/" + str, typeof(GameObject)) as GameObject;
		bossMouldList.Add(bossObj);
		return bossMouldList.Count - 1;
	}
	public void setIsBossCreating(bool isP)
	{
		isBossCreating = isP;
	}
	
	/// <summary>
	/// The CSV and fileLine have to be set through setEnemyInfo first. The place sequence is also
	/// expected to be loaded already, because toNextPlace reads the first segment.
	/// </summary>
	public void toStartDelay()
	{
		loadFile(fileName);
		initEnemyMouldList();
		initEnemyLvList();
		initEnemyScaleList();
		toNextPlace();
	}

	public void toReloadEnemy()
	{
		loadFile(fileName);
		initEnemyMouldList();
		initEnemyLvList();
		initEnemyScaleList();
		toNextPlace();
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame. The next segment comes from whatever index
	/// GameEnemyPlace currently holds; GameEnemyPlace.toGameOverRestart rewinds that index to the
	/// first segment.
	/// </summary>
	public void toGameOverRestart()
	{
		//åˆ é™¤å·²ç»å­˜åœ¨çš„
		int childCount = this.gameObject.transform.childCount;
		for(int i = childCount - 1; i >= 0; i --)
		{
			Object.Destroy(this.gameObject.transform.GetChild(i).gameObject);
		}
		bossHp.SetActive(false);
		toNextPlace();
	}

	public bool getIsCanTouchBossButton()
	{
		if(currentState == STATE_NORMAL_CREATE)
		{
			return true;
		}
		else if(currentState == STATE_EMPTY_CREATE)
		{
			return true;
		}
		return false;
	}

	public void toStateReadyBigBoss()
	{
		// Resets the revive count and shows the boss button. After a one-second delay in
		// readyBigBossLogic, the boss warning starts.
		fuHuo.Static.toResetFuHuoCount();
		DalmebexGameSaveManager.Static.setIsBossButtonShow(true);
		currentState = STATE_READY_BIG_BOSS;
		bigBossTimeCount = 0f;
		guanKaSlider.Static.toPlayUpAnimation();
	}

	/// <summary>
	/// Player control is cancelled and the field cleared before the one-second wait in
	/// readyPassLogic.
	/// </summary>
	public void toStateReadyPass()
	{
		GameStateManager.Static.toGamePassState();
		dalmebexInputController.Static.toCancelPlayerControl();
		currentState = STATE_READY_PASS;
		toClearAllEnemy();
		passTimeCount = 0f;
	}

	public bool isCanUseBigSkill()
	{
		if(currentState == STATE_NORMAL_CREATE)
		{
			return true;
		}
		else if(currentState == STATE_EMPTY_CREATE)
		{
			return true;
		}
		else if(currentState == STATE_SMALL_BOSS_CREATE)
		{
			return true;
		}
		else if(currentState == STATE_FIGHT_BIG_BOSS)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// A segment whose type matches none of these branches leaves the state and all counters
	/// unchanged.
	/// </summary>
	private void toNextPlace()
	{
		GameEnemyPlace.PlaceInfo placeInfo = GameEnemyPlace.Static.getNextPlaceInfo();
		if(placeInfo.ownType == GameEnemyPlace.PlaceInfo.TYPE_NORMAL)
		{
			// lastCreatePositionZ is reused here as distance scrolled since the last spawn.
			lastCreatePositionZ = 0f;
			createLengthCount = placeInfo.normalCreateLength;
			normalCreateCount = placeInfo.normalCreateCount;
			currentState = STATE_NORMAL_CREATE;
		}
		else if(placeInfo.ownType == GameEnemyPlace.PlaceInfo.TYPE_EMPTY)
		{
			enemyLengthCount = 0f;
			enemyLength = placeInfo.emptyLength;
			currentState = STATE_EMPTY_CREATE;
		}
		else if(placeInfo.ownType == GameEnemyPlace.PlaceInfo.TYPE_SMALL_BOSS)
		{
			smallBossLengthCount = 0f;
			currentSmallBossState = SMALL_BOSS_STATE_BEFORE;
			smallBossMouldIndex = placeInfo.smallBossIndex;
			smallBossMouldLevel = placeInfo.smallBossLevel ;
			currentState = STATE_SMALL_BOSS_CREATE;
		}
	}

	public void setEnemyInfo(string fileNameP,int fileLineP)
	{
		fileName = fileNameP;
		fileLine = fileLineP;
	}

	void initEnemyLvList()
	{
		enemyLvList.Clear();
		string[] strArray = getLevelList(fileLine);
		foreach(string str in strArray)
		{
			enemyLvList.Add(int.Parse(str));
		}
	}
	void initEnemyScaleList()
	{
		enemyScaleList.Clear();
		string[] strArray = getScaleList(fileLine);
		foreach(string str in strArray)
		{
			enemyScaleList.Add(float.Parse(str, CultureInfo.InvariantCulture));
		}
	}

	/// <summary>
	/// Column 1 of the stage row holds the levels, for example "3#5#7".
	/// </summary>
	public string[] getLevelList(int guanKa)
	{
		string lvList = getString(guanKa, 1);
		return lvList.Split('#');
	}
	public string[] getScaleList(int guanKa)
	{
		string lvList = getString(guanKa, 2);
		return lvList.Split('#');
	}
	
	
	/// <summary>
	/// Reads column 2, the same column as getScaleList.
	/// </summary>
	public string[] getBulletList(int guanKa)
	{
		string lvList = getString(guanKa, 2);
		return lvList.Split('#');
	}

	void initEnemyMouldList()
	{
		enemyMouldList.Clear();
		string[] strArray = getMouldNameList(fileLine);
		foreach(string str in strArray)
		{
			GameObject enemyMould = EnemyMouldManager.Static.getEnemyMould(str);
			enemyMouldList.Add(enemyMould);
		}
		// A second pass preloads the ini rows for every mould name; duplicates are skipped by
		// toLoadEnemyIni.
		foreach(string str in strArray)
		{
			GameEnemyIniManager.Static.toLoadEnemyIni(str);
		}
	}

	public string[] getMouldNameList(int guanKa)
	{
		string enemyStr = getString(guanKa, 0);
		return enemyStr.Split('#');
	}
	private string getString(int line, int index)
	{
		// Throws if the row or column does not exist in the loaded CSV.
		return (strList[line])[index];
	}
	
	private void loadFile(string fileName)
	{
		strList.Clear();
		string[] tempStrArray = GameCsvManager.Static.getCsvStrArray(fileName);
		foreach(string str in tempStrArray)
		{
			strList.Add(str.Split(','));
		}
	}

	public string getEnemyStr(int stage)
	{
		return strList[stage][0];
	}
	public string getEnemyLevelStr(int stage)
	{
		return strList[stage][1];
	}

	void Update()
	{
		if(GameStateManager.Static.getIsGamePlaying() == false)return;
		if(MapMoveManager.Static.getIsMapMoving() == false)return;
		
		if(currentState == STATE_NORMAL_CREATE)
		{
			createNewEnemyLogic(Time.deltaTime);
		}
		else if(currentState == STATE_EMPTY_CREATE)
		{
			// Distance is the map speed multiplied by time, so a stopped map pauses this segment.
			enemyLengthCount += MapMoveManager.Static.getMapMoveSpeed() * Time.deltaTime;	
			if(enemyLengthCount >= enemyLength)	
			{
				toNextPlace();
			}
		}
		else if(currentState == STATE_SMALL_BOSS_CREATE)
		{
			smallBossLogic(Time.deltaTime);
		}
		else if(currentState == STATE_READY_BIG_BOSS)
		{
			readyBigBossLogic(Time.deltaTime);
		}
		else if(currentState == STATE_READY_PASS)
		{
			readyPassLogic(Time.deltaTime);
		}	

	}

	/// <summary>
	/// Dropping to STATE_NULL right away means the warning is started only once. toCreateBigBoss is
	/// expected to be called afterwards, from outside this class.
	/// </summary>
	private void readyBigBossLogic(float timePassed)
	{
		bigBossTimeCount += timePassed;
		if(bigBossTimeCount >= 1f)
		{
			currentState = STATE_NULL;
			bossWarnningAnimationLogic.Static.toBeginShowbossWarningInfo();
		}
	}
	/// <summary>
	/// Switching to STATE_DROP_UI stops this branch from running again, so the drop UI is shown
	/// once. Players are revived one second later.
	/// </summary>
	private void readyPassLogic(float timePassed)
	{
		passTimeCount += timePassed;
		if(passTimeCount >= 1f)
		{
			toStateDropUi();
			toShowBossDropUi();
			
			Invoke("toFuHuoAllPlayer",1f);
		}
	}

	private void toFuHuoAllPlayer()
	{
		playerUiManager.Static.toReload();
		playerManagerScript.Static.toReload();
	}

	private void toShowBossDropUi()
	{
		GameTongji.Static.receiveMessageWinLevel(DalmebexGameSaveManager.Static.getCurrentStage());
		GameTongji.Static.setCurPlayLevel (DalmebexGameSaveManager.Static.getCurrentStage(),DalmebexGameSaveManager.Static.getSmallTeamLevel());
		
		blackBgUiInfo.Static.toShowSelf();
		blackBgUiInfo.Static.toPlayAppear();
		BossDropUi.Static.toBeginShow();
	}

	public void toStateNull()
	{
		currentState = STATE_NULL;
	}

	public void toStateDropUi()
	{
		currentState = STATE_DROP_UI;
	}

	/// <summary>
	/// When the next stage uses the same map, it advances after 0.1 s. Otherwise a timed chain runs
	/// through Invoke: hideMapAndPlayEffectBlack after 1.3 s, then playEffectWhite after 0.3 s,
	/// then toReloadBegin after 0.8 s. Invoke finds these methods by their string names.
	/// </summary>
	public void toStateBeginPass()
	{
		if(GuanKaInfo.Static.judgeIsNextStageSameMap())
		{
			currentState = STATE_SAME_MAP;
			Invoke("toNextStageSameMap", 0.1f);
		}
		else
		{
			passTimeCount = 0f;
			currentState = STATE_BEGIN_PASS;
			
			GameEffectCreator.Static.toCreateScreenBlack(new Vector3(0f, 0f, 1f));
			playerManagerScript.Static.toChangeAllPlayerLayer(LAYER_SPC);
			Invoke("hideMapAndPlayEffectBlack", 1.3f);
		}
	}
	private void hideMapAndPlayEffectBlack()
	{
		mapObj.SendMessage("toHideAll");
		
		GameEffectCreator.Static.toCreatePassing(new Vector3(0f, 0f, 0f));
		// Clearing the list voids every index handed out by addSmallBoss, so the next stage's
		// places must be analysed again before a small boss spawns.
		bossMouldList.Clear();
		
		Invoke("playEffectWhite", 0.3f);
	}
	
	/// <summary>
	/// Advances the stage number by one and then starts loading that stage. toReloadEnd is
	/// presumably called when loading completes, to bring the map and controls back.
	/// </summary>
	public void toReloadBegin()
	{
		//æ¸…é™¤æ•°æ®
		GameEffectCreator.Static.toReload();
		EnemyBulletCreator.Static.toClearAllBulletList();
		//åˆ‡æ¢æ•ˆæžœ
		GameEffectCreator.Static.toClosePassing();
		//ç”Ÿæˆæ•Œäºº
		GuanKaInfo.Static.setCurrentPlayerStage(GuanKaInfo.Static.getCurrentPlayerStage() + 1);
		GuanKaInfo.Static.toReloadGuanKa();
		gameLoadingScript.Static.toReload();
		GameLoadEnemyHelper.Static.toBeginLoadStage(GuanKaInfo.Static.getCurrentPlayerStage());
		
		Resources.UnloadUnusedAssets();
		
	}
	private void toNextStageSameMap()
	{
		GuanKaInfo.Static.setCurrentPlayerStage(GuanKaInfo.Static.getCurrentPlayerStage() + 1);
		GuanKaInfo.Static.toReloadGuanKa();
		gameLoadingScript.Static.toNextStageSameMap();
	}

	public void toReloadEnd()
	{
		showMapAndHideEffectPassing();
	}
	
	public void playEffectWhite()
	{
		gameNewSoundEffect.Static.toPlaySpaceTime();
		Invoke("toReloadBegin", 0.8f);
	}
	
	private void showMapAndHideEffectPassing()
	{
		mapObj.SetActive(true);
		
		dalmebexInputController.Static.setIsCancelPlayerControl(false);
		playerManagerScript.Static.toChangeAllPlayerLayer(LAYER_DEFAULT);
	}

	public void toCreateBigBoss()
	{
		currentState = STATE_FIGHT_BIG_BOSS;
		toClearAllEnemy();

		// The big boss is given the stage slider object as its HP display, not bossHp.
		GameObject bossObj = (GameObject)Object.Instantiate(GamePassManager.Static.getBigBossMould());
		bossHp.SetActive(true);
		bossHp.SendMessage("toReset");

		bossObj.SendMessage("setBossHp",guanKaSlider.Static.getGameObject());
		bossObj.SendMessage("loadLevelIni", GamePassManager.Static.getBossLevel());
		bossObj.transform.position = bossCreatePosition;
		bossObj.transform.parent = transform;
		camerFollowScript.Static.toStateBigBoss();
		guanKaSlider.Static.toPlayDownAnimation();		
	}

	/// <summary>
	/// The small boss appears after 12 units of scrolling. The next segment begins 2 more units
	/// after that, whether or not the boss is still alive.
	/// </summary>
	private void smallBossLogic(float timePassed)
	{
		if(currentSmallBossState == SMALL_BOSS_STATE_BEFORE)
		{
			smallBossLengthCount += MapMoveManager.Static.getMapMoveSpeed() * timePassed;
			if(smallBossLengthCount > 12f)
			{
				GameObject bossObj = (GameObject)Object.Instantiate(bossMouldList[smallBossMouldIndex]);
				bossHp.SetActive(true);
				bossHp.SendMessage("toReset");

				bossObj.SendMessage("setBossHp",bossHp);
				bossObj.SendMessage("loadLevelIni", smallBossMouldLevel);
				bossObj.transform.position = bossCreatePosition;
				bossObj.transform.parent = transform;

				currentSmallBossState = SMALL_BOSS_STATE_AFTER;
				smallBossLengthCount = 0f;
			}
		}
		else if(currentSmallBossState == SMALL_BOSS_STATE_AFTER)
		{
			smallBossLengthCount += MapMoveManager.Static.getMapMoveSpeed() * timePassed;
			if(smallBossLengthCount > 2f)
			{
				toNextPlace();
			}
		}
	}

	private void createNewEnemyLogic(float timePassed)
	{		
		// After a spawn, toCreateNewEnemy overwrites this counter with the camera z before
		// createLengthCount is subtracted. The next interval therefore starts from the camera z
		// minus createLengthCount, not from any overshoot.
		lastCreatePositionZ += MapMoveManager.Static.getMapMoveSpeed() * timePassed;
		if(lastCreatePositionZ >= createLengthCount)
		{
			toCreateNewEnemy();
			lastCreatePositionZ -= createLengthCount;
		}
	}
	
	private void toCreateNewEnemy()
	{
		//éšæœºç”Ÿæˆä¸€ä¸ªæ•Œäººå›¾ç‰‡
		lastCreatePositionZ = cameraTransform.position.z;
		// Gives integers 0 to 299, so formations A, B and C each come up one time in three.
		int createRandom = Random.Range(0,300);
		
		if(createRandom < 100)
		{
			toCreateTypeA();
		}
		else if(createRandom < 200)
		{
			toCreateTypeB();
		}
		else
		{
			toCreateTypeC();
		}
		// The segment ends once the spawn budget reaches zero or below.
		if(normalCreateCount <= 0)
		{
			toNextPlace();
		}
	}
	
	/// <summary>
	/// The budget is decremented before each spawn and the spawn is skipped once it goes negative.
	/// For example, with 2 left, formation C creates two enemies and the third call returns,
	/// leaving the count at -1.
	/// </summary>
	private void toCreateRandomEnemy(float xP)
	{
		normalCreateCount -- ;
		if(normalCreateCount < 0)return;
		float positionZ = 24f;
		int moldCount = 0;

		moldCount = Random.Range(0, enemyMouldList.Count);
		
		GameObject enemyMould = (GameObject)Object.Instantiate(enemyMouldList[moldCount]);
		enemyMould.SendMessage("loadLevelIni",enemyLvList[moldCount]);
		// Enemies appear 24 units ahead of the camera, with ±0.2 of z jitter so that enemies in
		// one formation do not line up exactly.
		enemyMould.transform.position = new Vector3(xP, enemyMould.transform.position.y,cameraTransform.position.z + positionZ + Random.Range(-0.2f, 0.2f));
		enemyMould.transform.parent = transform;
		enemyMould.SendMessage("setGuanKaScale",enemyScaleList[moldCount]);

		// Each enemy gets its own HP bar as a child, so queries over GetComponentsInChildren also
		// see these bars.
		GameObject enemyHp = (GameObject)Object.Instantiate(enemyHpMould);
		enemyHp.transform.parent = enemyMould.transform;
		enemyMould.SendMessage("setHpObject",enemyHp);

	}

	private void toCreateTypeA()
	{
		// Spawns one enemy within a quarter of the road width either side of centre. On an 8-wide
		// road, x falls in [-2, 2).
		float widthSize = playerManagerScript.getRoadScopeMax() - playerManagerScript.getRoadScopeMin();
		float dis = widthSize / 4f;
		toCreateRandomEnemy(Random.Range(-dis, dis));
	}

	private void toCreateTypeB()
	{
		float widthSize = playerManagerScript.getRoadScopeMax() - playerManagerScript.getRoadScopeMin();
		// Spawns two enemies at plus and minus one sixth of the road width. On a 12-wide road they
		// land near x = -2 and x = 2, with ±0.25 jitter.
		widthSize = widthSize / 6;
		float dis = widthSize / 8f;
		toCreateRandomEnemy(-widthSize + Random.Range(-dis, dis));
		toCreateRandomEnemy(widthSize + Random.Range(-dis, dis));
	}
	
	private void toCreateTypeC()
	{
		float widthSize = playerManagerScript.getRoadScopeMax() - playerManagerScript.getRoadScopeMin();
		// Spawns three enemies: one at centre and two at plus and minus one third of the width. On
		// a 9-wide road they land near -3 and 3, with ±0.3 jitter.
		widthSize = widthSize / 3f;
		float dis = widthSize / 10f;
		
		toCreateRandomEnemy(0);
		toCreateRandomEnemy(-widthSize + Random.Range(-dis, dis));
		toCreateRandomEnemy(widthSize + Random.Range(-dis, dis));
	}
	
	public float getCameraPositionZ()
	{
		return cameraTransform.position.z;
	}
	
	/// <summary>
	/// Scans every descendant transform, this one included, for the smallest z strictly inside (5,
	/// 7). If none is found, it returns (0, 0, 107) as a "none" marker.
	/// </summary>
	public Vector3 getNearestEnemyPositoin()
	{
		Transform[] tempArray = transform.GetComponentsInChildren<Transform>();
		Vector3 positionP = new Vector3(0f, 0f, nearestEnemyPositionScopeMax + 100f);
		float minZ = nearestEnemyPositionScopeMax+100f;
		
		foreach(Transform temp in tempArray)
		{
			float positionZ = temp.position.z;
			if(positionZ > nearestEnemyPositionScopeMin && positionZ < nearestEnemyPositionScopeMax 
				&& positionZ < minZ)
			{
				minZ = positionZ;
				positionP = temp.position;
			}
		}
		return positionP;
	}

	public bool getIsHaveNearEnemy()
	{
		Transform[] tempArray = transform.GetComponentsInChildren<Transform>();
		foreach(Transform temp in tempArray)
		{
			float positionZ = temp.position.z;
			if(positionZ > nearestEnemyPositionScopeMin && positionZ < nearestEnemyPositionScopeMax)
			{
				return true;
			}
		}
		return false;
	}

	public bool getIsHaveStopEnemy()
	{
		Transform[] tempArray = transform.GetComponentsInChildren<Transform>();
		foreach(Transform temp in tempArray)
		{
			float positionZ = temp.position.z;
			if(positionZ > nearestEnemyStopPositionScopeMin && positionZ < nearestEnemyStopPositionScopeMax)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The near band (5, 7) is checked before the stop band (7, 10), so an enemy in both bands at
	/// once makes the map slow down rather than stop.
	/// </summary>
	public void changeMapSpeed()
	{
		if(getIsHaveNearEnemy())
		{
			MapMoveManager.Static.toChangeSpeedLow();
		}
		else if(getIsHaveStopEnemy())
		{
			MapMoveManager.Static.toChangeSpeedStop();
		}
		else
		{
			MapMoveManager.Static.toChangeSpeedUp();
		}
	}
	
	public void toCreateBoss030()
	{
		GameObject boss030 = (GameObject)Object.Instantiate(boss030S_Mould);
		boss030.transform.position = bossCreatePosition;
		boss030.transform.parent = transform;
	}
	
	public void toCreateBoss040()
	{
		GameObject boss040 = (GameObject)Object.Instantiate(boss040S_Mould);
		boss040.transform.position = bossCreatePosition;
		boss040.transform.parent = transform;
	}

	public void toCreateBoss030Big()
	{
		toClearAllEnemy();

		GameObject boss030 = (GameObject)Object.Instantiate(boss030B_Mould);
		boss030.transform.position = bossCreatePosition;
		boss030.transform.parent = transform;

		camerFollowScript.Static.toStateBigBoss();
	}

	public void toCreateBoss040Big()
	{
		toClearAllEnemy();
		
		GameObject boss040 = (GameObject)Object.Instantiate(boss040B_Mould);
		boss040.transform.position = bossCreatePosition;
		boss040.transform.parent = transform;
		camerFollowScript.Static.toStateBigBoss();
	}

	public void toClearAllEnemy()
	{
		int childCount = transform.childCount;
		// Walks children from last to first, so indexes stay valid if a child is removed while
		// handling toForceDead.
		for(int i = childCount - 1;i >= 0 ;i --)
		{
			transform.GetChild(i).SendMessage("toForceDead");
		}
	}

	public void toBigSkillHurtScopeRect(float minX, float maxX, float minZ, float maxZ, float power)
	{

		int childCount = transform.childCount;
		for(int i = childCount - 1;i >= 0 ;i --)
		{
			Transform tempObj = transform.GetChild(i);
			float tX = tempObj.position.x;
			float tZ = tempObj.position.z;
			// The rectangle is inclusive on all four edges. Only direct children are tested.
			if(tZ >= minZ && tZ <= maxZ && tX >= minX && tX <= maxX)
			{
				tempObj.SendMessage("toBigSkillHurt", power);
				GameEffectCreator.Static.toCreateEffectSmite(tempObj.position);
			}
		}
	
	}

	
	
}
