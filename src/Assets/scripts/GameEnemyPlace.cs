/*
 * Turns one CSV row into a repeating sequence of stage segments that GameEnemyCreate consumes one
 * at a time. setPlaceInfo chooses the file and row, and toReload or toStartDelay parse it and
 * rewind to the first segment. Each comma cell is '#'-separated: "normal#count#length",
 * "empty#length" or "smallBoss#name#level". Parsing a small boss registers its prefab with
 * GameEnemyCreate, so GameEnemyCreate.Static must already exist.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class GameEnemyPlace : MonoBehaviour {

	public class PlaceInfo
	{
		public const int TYPE_NORMAL = 1;
		public const int TYPE_SMALL_BOSS = 2;
		public const int TYPE_EMPTY = 3;
		public int ownType;
		public float normalCreateLength;
		public int normalCreateCount;
		
		public string smallBossName;
		public int smallBossLevel;
		/// <summary>
		/// Position of this boss's prefab in GameEnemyCreate.bossMouldList.
		/// </summary>
		public int smallBossIndex;

		public float emptyLength;
		
	}

	public static GameEnemyPlace Static;
	private int placeInfoIndex;
	private List<PlaceInfo> placeList = new List<PlaceInfo>();
	private string fileName;
	private int fileLine;
	private List<string[]> strList = new List<string[]>();


	void Start () {
		Static = this;
	}
	
	void Update () {
		
	}


	public void setPlaceInfo(string f, int l)
	{
		fileName = f;
		fileLine = l;
	}

	public void toReload()
	{
		strList.Clear();
		string[] tempStrArray = GameCsvManager.Static.getCsvStrArray(fileName);
		foreach(string str in tempStrArray)
		{
			strList.Add(str.Split(','));
		}
		// Throws if fileLine is past the end of the file.
		analyze(strList[fileLine]);
		placeInfoIndex = 0;
	}

	public void toStartDelay()
	{
		strList.Clear();
		string[] tempStrArray = GameCsvManager.Static.getCsvStrArray(fileName);
		foreach(string str in tempStrArray)
		{
			strList.Add(str.Split(','));
		}
		analyze(strList[fileLine]);
		placeInfoIndex = 0;
	}

	public void toGameOverRestart()
	{
		placeInfoIndex = 0;
	}

	private void analyze(string[] strArray)
	{
		placeList.Clear();
		foreach(string str in strArray)
		{
			string[] tempArray = str.Split('#');
			PlaceInfo placeInfo = new PlaceInfo();
			string type = tempArray[0];
			// An unrecognised type still adds a PlaceInfo with ownType 0, which toNextPlace skips
			// without changing state.
			if(type.CompareTo("normal") == 0)
			{
				placeInfo.ownType = PlaceInfo.TYPE_NORMAL;
				placeInfo.normalCreateCount = int.Parse(tempArray[1]);
				placeInfo.normalCreateLength = float.Parse(tempArray[2], CultureInfo.InvariantCulture);
			}
			else if(type.CompareTo("empty") == 0)
			{
				placeInfo.ownType = PlaceInfo.TYPE_EMPTY;
				placeInfo.emptyLength = float.Parse(tempArray[1], CultureInfo.InvariantCulture);
			}
			else if(type.CompareTo("smallBoss") == 0)
			{
				placeInfo.ownType = PlaceInfo.TYPE_SMALL_BOSS;
				placeInfo.smallBossName = tempArray[1];
				placeInfo.smallBossLevel = int.Parse(tempArray[2]);
				// Every parse appends the boss prefab again, even when the same name is already
				// present.
				placeInfo.smallBossIndex = GameEnemyCreate.Static.addSmallBoss(placeInfo.smallBossName);
			}

			placeList.Add(placeInfo);
		}
	}

	/// <summary>
	/// Cycles forever: after the last segment it wraps back to index 0. The list indexer throws if
	/// the list is empty.
	/// </summary>
	public PlaceInfo getNextPlaceInfo()
	{
		if(placeInfoIndex >= placeList.Count)
			placeInfoIndex = 0;
		PlaceInfo placeInfo = placeList[placeInfoIndex];
		placeInfoIndex ++;
		return placeInfo;
	}
}
