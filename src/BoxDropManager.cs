/*
 * Loads weighted production-box drop tables from a CSV and picks a random drop string for a group
 * id, with the same flow as the boss tables. Each data row adds a goods string and weight to the
 * BoxDrop for its group id, creating the group when the id first appears. After all rows, every
 * group's weights become running totals. getDropStrByGroupId then rolls against them, so it needs
 * a finished loadBoxDropCsv.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// BoxDropManager-生产箱掉落管理器
/// </summary>
public class BoxDropManager : MonoBehaviour
{
    public static BoxDropManager Static;

    private List<BoxDrop> boxDropList;

    /// <summary>
    /// Group that took the previous row, letting consecutive rows of one group skip the search in
    /// getBoxDrop.
    /// </summary>
    private BoxDrop currentBoxDrop;

    private void Awake()
    {
        Static = this;
    }

    public void loadBoxDropCsv()
    {
        boxDropList = new List<BoxDrop>();

        var strArray = GameCsvManager.Static.getCsvStrArray("bossDrop.csv");
        // Skips the header row at index 0 and any row of two characters or fewer.
        for (int i = 1, iMax = strArray.Length; i < iMax; ++i)
        {
            var strTemp = strArray[i];
            if (strTemp.Length > 2)
            {
                var arrayTemp = strTemp.Split(',');
                analysis(arrayTemp);
            }
        }

        // Must run once after every row is added, since totals are written over the raw weights.
        toRecountChance();
    }

    public string getDropStrByGroupId(int id)
    {
        foreach (var drop in boxDropList)
        {
            if (drop.groupId == id)
            {
                return drop.getRandomDrop();
            }
        }
        Debug.LogError("getDropStrByGroupId wrong ! id:" + id);
        return null;
    }

    private void toRecountChance()
    {
        foreach (var drop in boxDropList)
        {
            drop.toRecountChance();
        }
    }

    private void analysis(string[] strArray)
    {
        // Columns are group id, goods, weight; int.Parse throws on a non-number and aborts the
        // load.
        var groupId = int.Parse(strArray[0]);
        var chance = int.Parse(strArray[2]);
        addBoxDrop(groupId, strArray[1], chance);
    }

    private void addBoxDrop(int groupId, string goods, int chance)
    {
        // Rows of one group need not be adjacent: when the id differs, getBoxDrop still finds an
        // existing group before creating one.
        if (currentBoxDrop != null && currentBoxDrop.groupId == groupId)
        {
            currentBoxDrop.addGoods(goods, chance);
            return;
        }
        currentBoxDrop = getBoxDrop(groupId);
        currentBoxDrop.addGoods(goods, chance);
    }

    private BoxDrop getBoxDrop(int groupId)
    {
        foreach (var drop in boxDropList)
        {
            if (drop.groupId == groupId) return drop;
        }
        var boxDrop = new BoxDrop();
        boxDrop.groupId = groupId;
        boxDropList.Add(boxDrop);
        return boxDrop;
    }

    public class BoxDrop
    {
        public int groupId;

        private List<string> strList;
        private List<int> chanceList;
        private int totalChance;

        public BoxDrop()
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
                // Weights 10, 10, 80 become 10, 20, 100 with totalChance 100; calling this twice
                // would accumulate the totals again.
                totalChance += chanceList[i];
                chanceList[i] = totalChance;
            }
        }

        public string getRandomDrop()
        {
            // Rolls 0..totalChance-1; against totals 10, 20, 100 a roll of 15 picks the second
            // goods. With no weight above zero nothing matches and null is returned.
            int valueTemp = UnityEngine.Random.Range(0, totalChance);
            for (int i = 0, iMax = chanceList.Count; i < iMax; ++i)
            {
                if (valueTemp < chanceList[i])
                    return strList[i];
            }
            Debug.LogError("BoxDrop wrong ! valueTemp:" + valueTemp);
            return null;
        }
    }
}
