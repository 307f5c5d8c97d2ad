/*
 * Loads weighted drop tables from bossDrop.csv and picks a random drop string for a group id.
 * loadBossDropCsv splits each data row into a group id, a goods string and a weight. It appends
 * the row to the BossDrop with that group id, creating the group the first time the id appears. It
 * then turns every group's weights into running totals. getDropStrByGroupId finds the group and
 * rolls against those totals, so it is only meaningful after a completed load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// BossDropManager-Boss掉落管理器
/// </summary>
public class BossDropManager : MonoBehaviour
{
    public static BossDropManager Static;

    private List<BossDrop> bossDropList;

    /// <summary>
    /// Group that took the previous row, so consecutive rows of one group skip the list search in
    /// getBossDrop.
    /// </summary>
    private BossDrop currentBossDrop;

    private void Awake()
    {
        Static = this;
    }

    public void loadBossDropCsv()
    {
        bossDropList = new List<BossDrop>();

        var strArray = GameCsvManager.Static.getCsvStrArray("bossDrop.csv");
        // Starting at 1 skips the header row; rows of two characters or fewer are treated as blank
        // and ignored.
        for (int i = 1, iMax = strArray.Length; i < iMax; ++i)
        {
            var strTemp = strArray[i];
            if (strTemp.Length > 2)
            {
                var arrayTemp = strTemp.Split(',');
                analysis(arrayTemp);
            }
        }

        // Must run exactly once per load, after every row is added, because it rewrites weights in
        // place.
        toRecountChance();
    }

    public string getDropStrByGroupId(int id)
    {
        foreach (var drop in bossDropList)
        {
            if (drop.groupId == id)
            {
                // Only the first group with a matching id is used, but getBossDrop guarantees ids
                // are unique.
                return drop.getRandomDrop();
            }
        }
        Debug.LogError("getDropStrByGroupId wrong ! id:" + id);
        return null;
    }

    private void toRecountChance()
    {
        foreach (var drop in bossDropList)
        {
            drop.toRecountChance();
        }
    }

    private void analysis(string[] strArray)
    {
        // Columns are group id, goods string, weight; a non-numeric id or weight makes int.Parse
        // throw and aborts the load.
        var groupId = int.Parse(strArray[0]);
        var chance = int.Parse(strArray[2]);
        addBossDrop(groupId, strArray[1], chance);
    }

    private void addBossDrop(int groupId, string goods, int chance)
    {
        if (currentBossDrop != null && currentBossDrop.groupId == groupId)
        {
            currentBossDrop.addGoods(goods, chance);
            return;
        }
        currentBossDrop = getBossDrop(groupId);
        currentBossDrop.addGoods(goods, chance);
    }

    private BossDrop getBossDrop(int groupId)
    {
        foreach (var drop in bossDropList)
        {
            if (drop.groupId == groupId) return drop;
        }
        var bossDrop = new BossDrop();
        bossDrop.groupId = groupId;
        bossDropList.Add(bossDrop);
        return bossDrop;
    }

    public class BossDrop
    {
        public int groupId;

        private List<string> strList;
        private List<int> chanceList;
        private int totalChance;

        public BossDrop()
        {
            groupId = 0;
            totalChance = 0;
            strList = new List<string>();
            chanceList = new List<int>();
        }

        public void addGoods(string goods, int chance)
        {
            strList.Add(goods);
            chanceList.Add(chance);
        }

        public void toRecountChance()
        {
            totalChance = 0;
            for (int i = 0, iMax = chanceList.Count; i < iMax; ++i)
            {
                // Converts each weight into a running total, e.g. weights 30, 50, 20 become 30,
                // 80, 100 with totalChance 100; a second call would sum the totals again.
                totalChance += chanceList[i];
                chanceList[i] = totalChance;
            }
        }

        public string getRandomDrop()
        {
            // The integer Range excludes its upper bound, so the roll is 0..totalChance-1; with
            // totals 30, 80, 100 a roll of 45 fails 45<30 and passes 45<80, picking the second
            // goods. If every weight is 0 the roll is 0, no entry matches and null is returned.
            int valueTemp = UnityEngine.Random.Range(0, totalChance);
            for (int i = 0, iMax = chanceList.Count; i < iMax; ++i)
            {
                if (valueTemp < chanceList[i])
                    return strList[i];
            }
            Debug.LogError("BossDrop wrong ! valueTemp:" + valueTemp);
            return null;
        }
    }
}
