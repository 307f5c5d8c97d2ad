/*
 * Selects the current stage and hands its settings to the other managers. setCurrentPlayerStage
 * saves the stage, updates the stage number UI and points fileName and readLine at that stage's
 * row. loadGuanKa does this for the saved stage, then analysisStr splits the row and passes map,
 * enemy, placement and pass-condition columns to their managers. The CSV rows are read once and
 * cached in ownStrArray.
 */
using UnityEngine;

public class GuanKaInfo : MonoBehaviour {

	public	static	GuanKaInfo		Static;

	public	static	int	MAX_STATE = 500;
	
	private	string	fileName;
	private	int		readLine;	

	private	string[]	ownStrArray;

	private	int	currentPlayerStage = 1;
	/// <summary>
	/// Stages above MAX_STATE wrap to 1, so 501 becomes 1.
	/// </summary>
	public void setCurrentPlayerStage(int stage)
	{

		if(stage > MAX_STATE)
		{
			stage = 1;
		}

		DalmebexGameSaveManager.Static.setCurrentPlayerStage(stage);

		//显示一个关卡数字
		guanKaNumber.Static.setNumber(stage);
		guanKaUiInfo.Static.setGuanKaNumber(stage);

		//存入这个数据
		currentPlayerStage = stage;


		// Every stage uses the same file, and readLine is the stage number itself, so stage n
		// reads row n.
		fileName = "guanKaTest1-10.csv";
		readLine = stage;


		PlayerPrefs.SetInt("currentPlayerStage",stage);
	}

	public int getCurrentPlayerStage()
	{
		return currentPlayerStage;
	}


	void Start () {
	
		Static = this;
	}

	public void initStage()
	{
		currentPlayerStage = GameSaveDateManager.Static.getCurrentStageStage();

		setCurrentPlayerStage(currentPlayerStage);	

	}

	void Update () {
	
	}

	/// <summary>
	/// Compares the map name (column 0) and map index (column 1) of this stage's row and the next;
	/// returns true only if both match. At MAX_STATE it returns false without reading the file.
	/// </summary>
	public	bool	judgeIsNextStageSameMap()
	{
		if(currentPlayerStage >= MAX_STATE)
		{
			return false;
		}

		string[] temp = getFileStringArray(fileName);

		string a = temp[currentPlayerStage];
		string b = temp[currentPlayerStage + 1];

		string[] aArray = a.Split(',');
		string aMap = aArray[0];
		int aMapLocalIndex = int.Parse(aArray[1]);

		string[] bArray = b.Split(',');
		string bMap = bArray[0];
		int bMapLocalIndex = int.Parse(bArray[1]);

		if(aMapLocalIndex != bMapLocalIndex)
		{
			return false;
		}

		if(aMap.CompareTo(bMap) != 0)
		{
			return false;
		}


		return true;
	}

	/// <summary>
	/// The first name passed wins; once ownStrArray is set, later names are ignored.
	/// </summary>
	private string[]	getFileStringArray(string nameP)
	{
		if(ownStrArray == null)
		{
			ownStrArray = GameCsvManager.Static.getCsvStrArray(nameP);
		}

		return ownStrArray;	
	}


	public	void	toReloadGuanKa()
	{
		string[] temp2 = getFileStringArray(fileName);


		string str = temp2[readLine];

		analysisStr(str);
	}

	public void loadGuanKa()
	{		
		initStage();
					
		string[] temp2 = getFileStringArray(fileName);		

		string str = temp2[readLine];
		
		analysisStr(str);
	}

	/// <summary>
	/// Columns come in name/mode pairs: 0-1 map, 2-3 enemies, 4-5 placement, 6-7 pass file and row,
	/// then 8 is the stage text.
	/// </summary>
	private void analysisStr(string str)
	{
		string[] s = str.Split(',');

		//1.1	//地形
		string mapStr			= s[0];
		int mapModeStr			= int.Parse(s[1]);

		//1.2	//小怪
		string enemyStr				= s[2];
		int enenmyModStr			= int.Parse(s[3]);		

		//1.3 小怪出现方式
		string enemyControllStr		= s[4];
		int enemyControllModeStr	= int.Parse(s[5]);	
		
		//1.4 过关条件
		string gamePassStr			= s[6];
		int gamePassModeStr	 		= int.Parse(s[7]);	
		
		//UI显示
		string guanKaStr			= s[8];

		GameMapController.Static.setMapInfo(mapStr,mapModeStr);
		
		GameEnemyCreate.Static.setEnemyInfo(enemyStr,enenmyModStr );
		
		GameEnemyPlace.Static.setPlaceInfo(enemyControllStr,enemyControllModeStr);	

		GamePassManager.Static.setPassInfo(gamePassStr,gamePassModeStr);

		GameBulletManager.Static.toClearList();

		guanKaUiInfo.Static.setGuanKaText(guanKaStr);
		DalmebexGameSaveManager.Static.setGuaJiMapName(guanKaStr);
	}

	/// <summary>
	/// Reads ownStrArray without loading it, so a load must have happened first; returns column 1
	/// of the stage's row.
	/// </summary>
	public int getMapIndexByStage(int stage)
	{
		int valueA = stage;
		
		string line = ownStrArray[valueA];

		string[] valueB = line.Split(',');


		//TYPE
		int mapModeStr			= int.Parse(valueB[1]);

		return mapModeStr;

	}
}
