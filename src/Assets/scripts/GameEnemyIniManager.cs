/*
 * Caches the per-level CSV rows of each enemy and boss type, keyed by name, and reads from them
 * when an enemy loads its level. Rows are fetched from GameCsvManager under "<name>.csv".
 * toLoadEnemyIni adds a name only if it is absent, while addEnemyIni appends without checking.
 * Lookups are linear and stop at the first name that matches.
 */
using UnityEngine;
using System.Collections.Generic;

using LitJson;
public class GameEnemyIniManager : MonoBehaviour {

	
	public class GameEnemyIni
	{
		public string enemyName;
		public string[] enemyIniArray;
	}
	public static GameEnemyIniManager Static;

	private List<GameEnemyIni> gameEnemyIniList;
	void Start () 
	{
		// The list exists only after Start, so any call made before it would hit a null list.
		Static = this;
		gameEnemyIniList = new List<GameEnemyIni>();

	}
	public void toAddAllBossIni()
	{
		addEnemyIni("b010");
		addEnemyIni("b020");
		addEnemyIni("b021");
		addEnemyIni("b022");
		addEnemyIni("b030");
		addEnemyIni("b040");
		addEnemyIni("b050");
		addEnemyIni("b060");
		addEnemyIni("b070");
		addEnemyIni("b080");
		addEnemyIni("b090");
		addEnemyIni("b100");
		addEnemyIni("b110");
		addEnemyIni("b120");
		addEnemyIni("b130");
		addEnemyIni("b140");
		addEnemyIni("b150");
		addEnemyIni("b160");
		addEnemyIni("b170");
		addEnemyIni("b180");
		addEnemyIni("b190");
		addEnemyIni("b200");
		addEnemyIni("b210");
		addEnemyIni("b220");
		addEnemyIni("b230");
	}

	public void toAddAllEnemyIni()
	{
		addEnemyIni("e010");
		addEnemyIni("e020");
		addEnemyIni("e021");
		addEnemyIni("e022");
		addEnemyIni("e030");
		addEnemyIni("e040");
		addEnemyIni("e050");
		addEnemyIni("e060");
		addEnemyIni("e070");
		addEnemyIni("e080");
		addEnemyIni("e090");
		addEnemyIni("e100");
		addEnemyIni("e110");
		addEnemyIni("e120");
		addEnemyIni("e130");
		addEnemyIni("e140");
		addEnemyIni("e150");
		addEnemyIni("e160");
		addEnemyIni("e170");
		addEnemyIni("e180");
		addEnemyIni("e190");
		addEnemyIni("e200");
		addEnemyIni("e210");
		addEnemyIni("e220");
		addEnemyIni("e230");

	}

	public void toResetLoad()
	{
	}



	private void addEnemyIni(string nameP)
	{

		
		GameEnemyIni tempGameEnemyIni = new GameEnemyIni();
		tempGameEnemyIni.enemyName = nameP;
		tempGameEnemyIni.enemyIniArray = GameCsvManager.Static.getCsvStrArray(nameP + ".csv");

		gameEnemyIniList.Add(tempGameEnemyIni);
	}

	/// <summary>
	/// Keeps the cache free of duplicates for names loaded through this path, which makes repeated
	/// stage loads cheap.
	/// </summary>
	public void toLoadEnemyIni(string nameP)
	{
		foreach(GameEnemyIni gameEnemyIni in gameEnemyIniList)
		{
			if(gameEnemyIni.enemyName.CompareTo(nameP) == 0)
			{
				return ;
			}
		}

		GameEnemyIni tempGameEnemyIni = new GameEnemyIni();
		tempGameEnemyIni.enemyName = nameP;
		tempGameEnemyIni.enemyIniArray = GameCsvManager.Static.getCsvStrArray(nameP + ".csv");
		gameEnemyIniList.Add(tempGameEnemyIni);
	}

	/// <summary>
	/// Returns the row whose index equals the level. If the name is missing, it logs every cached
	/// name and returns null.
	/// </summary>
	public string getLevelEnemy(string enemyName, int level)
	{
		foreach(GameEnemyIni enemyIni in gameEnemyIniList)
		{
			if(enemyIni.enemyName.CompareTo(enemyName) == 0)
			{
				return enemyIni.enemyIniArray[level];
			}
		}
		Debug.LogWarning("return null "); 
		foreach(GameEnemyIni enemyIni in gameEnemyIniList)
		{
			Debug.LogWarning("enemyIni name:" + enemyIni.enemyName); 
		}


		return null;
	}
	/// <summary>
	/// These four getters ignore level and return fixed values.
	/// </summary>
	public float getSmallBossHp(int level)
	{
		return 200f;
	}
	public float getSmallBossAttackValue(int level)
	{
		return 1f;
	}
	public float getBigBossHp(int level)
	{
		return 50f;
	}
	public float getBigBossAttackValue(int level)
	{
		return 1f;
	}
}
