/*
 * Loads starEffectNum.csv into rows, each holding an inclusive star range and five cumulative
 * weights, and rolls an effect count from 1 to 5 for a star value. Start sets Static and schedules
 * loadStarEffectNumCsv 0.01 seconds later through Invoke. The list is null until that load runs,
 * so getEffectNumByStar cannot be used before then. getEffectNumByStar uses the first row whose
 * range contains the star; if no row matches, it logs an error and returns 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StarEffectNumCreateManager : MonoBehaviour
{
	private const int NUM_MAX = 5;

	public static StarEffectNumCreateManager Static;

	private System.Collections.Generic.List<StarEffectNumCreate> starEffectNumCreateList;

	private void Start()
	{
		StarEffectNumCreateManager.Static = this;
		base.Invoke("loadStarEffectNumCsv", 0.01f);
	}

	public void loadStarEffectNumCsv()
	{
		this.starEffectNumCreateList = new System.Collections.Generic.List<StarEffectNumCreate>();
		string[] strArray = DalmebexCsvReader.Static.getStrArray("starEffectNum.csv");
		int num = strArray.Length;
		// Starting at 1 skips the first line of the file.
		for (int i = 1; i < num; i++)
		{
			string text = strArray[i];
			StarEffectNumCreate starEffectNumCreate = new StarEffectNumCreate();
			starEffectNumCreate.analysis(text.Split(new char[]
			{
				','
			}));
			this.starEffectNumCreateList.Add(starEffectNumCreate);
		}
	}

	public int getEffectNumByStar(int star)
	{
		foreach (StarEffectNumCreate current in this.starEffectNumCreateList)
		{
			if (current.judgeIsInStarScope(star))
			{
				return current.getRandomNum();
			}
		}
		UnityEngine.Debug.LogError("getEffectNumByStar wrong ! stage:" + star);
		return 1;
	}

	public class StarEffectNumCreate
	{

		private System.Collections.Generic.List<int> chanceList;

		private int starMin;

		private int starMax;

		public StarEffectNumCreate()
		{
			this.chanceList = new System.Collections.Generic.List<int>();
		}

		public bool judgeIsInStarScope(int valueP)
		{
			if (valueP > this.starMax)
			{
				return false;
			}
			if (valueP < this.starMin)
			{
				return false;
			}
			return true;
		}

		public void analysis(string[] strArray)
		{
			// A line that splits into a single field returns without filling any values. Any other
			// length other than 7 logs an error. In both cases the caller still adds the row to
			// the list.
			if (strArray.Length != 7)
			{
				if (strArray.Length == 1)
				{
					return;
				}
				UnityEngine.Debug.LogError("starEffectNum.csv length wrong " + strArray.Length);
				return;
			}
			else
			{
				this.starMin = int.Parse(strArray[0]);
				this.starMax = int.Parse(strArray[1]);
				int num = 0;
				// chanceList stores running sums of the five weights. For example, weights 5000,
				// 3000, 1000, 500, 500 are stored as 5000, 8000, 9000, 9500, 10000. A final sum
				// other than 10000 is logged as an error, but the row is kept.
				for (int i = 1; i <= 5; i++)
				{
					int num2 = int.Parse(strArray[i + 1]);
					num += num2;
					this.chanceList.Add(num);
				}
				if (num != 10000)
				{
					UnityEngine.Debug.LogError("starEffectNum.csv chance wrong " + strArray[0] + " value :" + num);
					return;
				}
				return;
			}
		}

		public int getRandomNum()
		{
			// The roll is an integer from 0 to 9999. With the sums 5000, 8000, 9000, 9500, 10000,
			// a roll of 6000 first fits under 8000 at index 1 and returns 2. A roll exactly on a
			// boundary, such as 5000, takes the lower count, 1.
			int num = UnityEngine.Random.Range(0, 10000);
			for (int i = 0; i < 5; i++)
			{
				if (num <= this.chanceList[i])
				{
					return i + 1;
				}
			}
			UnityEngine.Debug.LogError(string.Concat(new object[]
			{
				"getRandomNum wrong :",
				this.starMin,
				" - ",
				this.starMax
			}));
			return 1;
		}
	}
}
