/*
 * Picks a random equipment star rating (1 to 50) for a boss drop, using odds that depend on the
 * stage. loadEquipStarCsv turns each data row of equipStarBoss.csv into an EquipStarCreate holding
 * a stage range and a cumulative chance table. getEquipStarByStage takes the first entry whose
 * range contains the stage and rolls a star from it. loadEquipStarCsv must run before any lookup,
 * because the list is null until then.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossDropEquipStarCreateManager : MonoBehaviour {
	private const int STAR_MAX = 50;
	public static BossDropEquipStarCreateManager Static;
	private List<EquipStarCreate> equipStarCreateList;
	public class EquipStarCreate
	{
		
		/// <summary>
		/// Running totals of the per-star weights, so entry i is the summed weight of stars 1..i+1,
		/// and the last entry should be 10000.
		/// </summary>
		private List<int> chanceList;
		private int stageMin;
		private int stageMax;
		public EquipStarCreate()
		{
			chanceList = new List<int>();
		}
		/// <summary>
		/// Both bounds are inclusive.
		/// </summary>
		public bool judgeIsInStageScope(int valueP)
		{
			if(valueP > stageMax)return false;
			if(valueP < stageMin)return false;
			return true;
			
		}
		
		/// <summary>
		/// A valid row has the two stage bounds followed by 50 weights. A one-cell row, such as a
		/// blank line, is skipped silently, and any other length is logged. In both cases the entry
		/// keeps an empty table and a 0..0 range.
		/// </summary>
		public void analysis(string[] strArray)
		{
			if(strArray.Length != 52)
			{
				if(strArray.Length == 1)
				{
					return ;
				}
				else
				{
					Debug.LogError("equipStar.csv length wrong " + strArray.Length);
				}
				return;
			}
			stageMin = int.Parse(strArray[0]);
			stageMax = int.Parse(strArray[1]);
			
			
			int chance = 0;
			for(int index = 1;index <= STAR_MAX;index ++)
			{
				// Star index reads column index+1, so the stars occupy columns 2 to 51.
				int value = int.Parse(strArray[index + 1]);
				
				chance += value;
				chanceList.Add(chance);
			}
			if(chance != 10000)
			{
				Debug.LogError("策划 注意 equipStarBoss.csv chance wrong " + strArray[0] + " value :" + chance);
				return;
			}
		}
		
		/// <summary>
		/// Takes the first cumulative total that reaches the roll. With weights 5000 and 3000, the
		/// totals are 5000 and 8000, so a roll of 6000 returns star 2.
		/// </summary>
		public int getRandomStar()
		{
			int randomValue = Random.Range(0, 10000);
			for(int index = 0;index < STAR_MAX;index ++)
			{
				if(randomValue <= chanceList[index])
				{
					return index + 1;
				}
			}
			Debug.LogError("getRandomStar wrong :" + stageMin + " - " + stageMax);
			return 1;
		}
	}
	
	void Awake()
	{
		Static = this;
	}
	
	public void loadEquipStarCsv()
	{
		equipStarCreateList = new List<EquipStarCreate>();
		string[] tStrArray = DalmebexCsvReader.Static.getStrArray("equipStarBoss.csv");
		int length = tStrArray.Length;
		// Starts at row 1, skipping the header row.
		for(int index = 1;index < length;index ++)
		{
			string oneLine = tStrArray[index];
			EquipStarCreate equipStarCreate = new EquipStarCreate();
			equipStarCreate.analysis(oneLine.Split(','));
			equipStarCreateList.Add(equipStarCreate);
		}
	}
	
	/// <summary>
	/// Entries are checked in file order, so where stage ranges overlap, the earlier row wins.
	/// </summary>
	public int getEquipStarByStage(int stage)
	{
		foreach(EquipStarCreate logic in equipStarCreateList)
		{
			if(logic.judgeIsInStageScope(stage))
			{
				return logic.getRandomStar();
			}
		}
		Debug.LogError("getEquipStarByStage wrong ! stage:" + stage);
		return 1;
	}
}
