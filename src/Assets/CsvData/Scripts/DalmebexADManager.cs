/*
 * Reads the video-ad table into a map keyed by id the first time anything asks, then answers
 * per-entry questions: whether the entry is on, how many views it allows per day and the cooldown
 * after a given view. Each public query goes through getAdInfo, so the table is loaded on demand
 * before the save exists, and a missing id logs an error and gives false or 0 instead of throwing.
 */
using System.Collections.Generic;
using UnityEngine;

/**
 * 视频广告表 adInfo.csv：每个视频入口（5复活 6失败小队升级 7失败装备强化 8随机宝箱 9神器）是否开启、每天次数、冷却时间
 * 列：id,name,isOpen,oneDayTotal,coolTime   coolTime 为当天第1、2…次看完后的冷却秒数，用#隔开
 * id 0 这一行的 isOpen 是 Windows 测试标记：不播视频，直接发奖励
 * */
public class DalmebexADManager : MonoBehaviour
{
	public static DalmebexADManager Static;

	private const string AD_INFO_CSV = "adInfo.csv";

	private const int ID_WINDOWS_TEST = 0;

	private Dictionary<int, AdInfo> adInfoMap;

	void Awake()
	{
		Static = this;
	}

	//读取广告表
	public void toLoadAdInfoCsv()
	{
		adInfoMap = new Dictionary<int, AdInfo>();
		string[] strArray = DalmebexCsvReader.Static.getStrArray(AD_INFO_CSV);
		// Starts at 1 to skip the header row.
		for (int i = 1; i < strArray.Length; i++)
		{
			string strOne = strArray[i];
			// Skips blank or near-empty lines, such as a trailing newline at the end of the file.
			if (strOne.Length > 2)
			{
				AdInfo adInfo = new AdInfo();
				adInfo.analysis(strOne.Split(','));
				// A repeated id overwrites the earlier row, so the last row in the file wins.
				adInfoMap[adInfo.id] = adInfo;
			}
		}
	}

	//有的按钮在存档读取之前就来问，那时先读一次
	private AdInfo getAdInfo(int id)
	{
		if (adInfoMap == null)
		{
			toLoadAdInfoCsv();
		}
		AdInfo adInfo;
		if (adInfoMap.TryGetValue(id, out adInfo))
		{
			return adInfo;
		}
		Debug.LogError("DalmebexADManager 广告表里没有 id " + id);
		return null;
	}

	private bool getIsOpen(int id)
	{
		AdInfo adInfo = getAdInfo(id);
		// An id that is missing from the table counts as closed.
		return adInfo != null && adInfo.isOpen;
	}

	public bool getIsForWindowsTest()
	{
		return getIsOpen(ID_WINDOWS_TEST);
	}

	//复活视频
	public bool getIsFuHuoVideoOpen()
	{
		return getIsOpen((int)ADmanager.AD_Type.AD_fuoHuoVideo);
	}

	//失败免费升级小队成员等级
	public bool getIsLoseTeamPlayerLevelUpOpen()
	{
		return getIsOpen((int)ADmanager.AD_Type.AD_loseTeamPlayerLevelUp);
	}

	//失败免费升级小队成员装备等级
	public bool getIsLoseTeamEquipLevelUpOpen()
	{
		return getIsOpen((int)ADmanager.AD_Type.AD_loseTeamEquipLevelUp);
	}

	//战斗中随机宝箱视频
	public bool getIsPlayingRandomBaoXiangVideoOpen()
	{
		return getIsOpen((int)ADmanager.AD_Type.AD_randomVideoRewardButton);
	}

	//神器视频
	public bool getIsShenQiVideoOpen()
	{
		return getIsOpen((int)ADmanager.AD_Type.AD_ShenQi);
	}

	//每天可看次数
	public int getAdOneDayTotal(int id)
	{
		AdInfo adInfo = getAdInfo(id);
		if (adInfo == null)
		{
			return 0;
		}
		return adInfo.oneDayTotal;
	}

	//当天第 countIndex+1 次看完后的冷却秒数，超过表的次数用最后一个
	public int getAdCoolTime(int id, int countIndex)
	{
		AdInfo adInfo = getAdInfo(id);
		if (adInfo == null || adInfo.coolTimeList.Count == 0)
		{
			return 0;
		}
		// With coolTime "60#120#300", countIndex 5 clamps to index 2 and gives 300, and a negative
		// index gives 60.
		int index = Mathf.Clamp(countIndex, 0, adInfo.coolTimeList.Count - 1);
		return adInfo.coolTimeList[index];
	}

	public class AdInfo
	{
		public int id;
		public string name;
		public bool isOpen;
		public int oneDayTotal;
		public List<int> coolTimeList = new List<int>();

		public void analysis(string[] strArray)
		{
			id = int.Parse(strArray[0]);
			name = strArray[1];
			// Only an exact 1 turns the entry on; any other number leaves it off.
			isOpen = int.Parse(strArray[2]) == 1;
			oneDayTotal = int.Parse(strArray[3]);
			// Each part is read with int.Parse, so an empty or non-numeric part throws and stops
			// the whole load.
			string[] coolArray = strArray[4].Split('#');
			for (int i = 0; i < coolArray.Length; i++)
			{
				coolTimeList.Add(int.Parse(coolArray[i]));
			}
		}
	}
}
