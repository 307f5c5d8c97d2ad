/*
 * Caches string arrays by name: the first request for a name loads it through DalmebexCsvReader
 * and stores it in gameCsvList, and later requests return that stored array without reading again.
 */
using UnityEngine;
using System.Collections.Generic;
using mygame;

public class GameCsvManager : MonoBehaviour
{
	public static GameCsvManager Static;
	public class GameCsv
	{
		public string name;
		public string[] strArray;
	}

	private List<GameCsv> gameCsvList;
	// Use this for initialization
	void Awake ()
	{
		Static = this;
		gameCsvList = new List<GameCsv> ();
	}
	
	public string[] getCsvStrArray (string nameP)
	{	
		foreach (GameCsv lm_gameCsv in gameCsvList) {
			if (lm_gameCsv.name.CompareTo (nameP) == 0) {
				return lm_gameCsv.strArray;	
			}
		}
		GameCsv gameCsv = new GameCsv ();
		gameCsv.name = nameP;
		gameCsv.strArray = DalmebexCsvReader.Static.getStrArray (nameP);
		gameCsvList.Add (gameCsv);
		return gameCsv.strArray;
	}
	
}
