/*
 * Older drop table reader in which each CSV row holds one whole table: a count followed by goods
 * and weight pairs. Start publishes the instance and schedules loadBossDropCsv a moment later.
 * Tables are then addressed by their position among the kept rows. Each roll walks cumulative
 * weights built while parsing.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossDropManagerOld : MonoBehaviour
{
    public const int BOSS_DROP_COIN = 1;
    public const int BOSS_DROP_STRENGTH_STONE = 2;
    public const int BOSS_DROP_DIAMOND = 3;
    public const int BOSS_EQUIP = 4;

    public static BossDropManagerOld Static;

    private List<BossDropOld> bossDropList;

    // Use this for initialization
    private void Start()
    {
        Static = this;
        // The short delay lets the load run after other objects' Start calls.
        Invoke("loadBossDropCsv", 0.01f);
    }

    public void loadBossDropCsv()
    {
        bossDropList = new List<BossDropOld>();

        var strArray = DalmebexCsvReader.Static.getStrArray("bossDrop.csv");
        // Row 0 is a header and rows of two characters or fewer are skipped, so list index 0 is
        // the first kept data row, not the file's second line.
        for (int i = 1, iMax = strArray.Length; i < iMax; ++i)
        {
            var strTemp = strArray[i];
            if (strTemp.Length > 2)
            {
                var bossDrop = new BossDropOld();
                var arrayTemp = strTemp.Split(',');
                bossDrop.analysis(arrayTemp);
                bossDropList.Add(bossDrop);
            }
        }
    }

    public string getBossDrop(int index)
    {
        // index is a list position, not an id; an out-of-range value throws.
        var bossDrop = bossDropList[index];
        return bossDrop.getRandomDrop();
    }

    public class BossDropOld
    {
        private List<string> strList;
        private List<int> chanceList;
        private int totalChance;

        public BossDropOld()
        {
        }

        public void analysis(string[] strArray)
        {
            strList = new List<string>();
            chanceList = new List<int>();
            totalChance = 0;

            var size = int.Parse(strArray[0]);

            for (int i = 0; i < size; ++i)
            {
                // Pairs start after the count column: pair i sits at columns 1+2i and 2+2i, e.g.
                // "2,a,10,b,30" yields cumulative weights 10 and 40 with totalChance 40.
                var index = 1 + i * 2;
                strList.Add(strArray[index]);

                var chanceTemp = int.Parse(strArray[index + 1]);
                chanceList.Add(chanceTemp + totalChance);
                totalChance += chanceTemp;
            }
        }

        public string getRandomDrop()
        {
            // Exclusive upper bound gives 0..totalChance-1, so a roll of 25 against 10, 40 returns
            // "b".
            int valueTemp = UnityEngine.Random.Range(0, totalChance);
            for (int i = 0, iMax = chanceList.Count; i < iMax; ++i)
            {
                if (valueTemp < chanceList[i])
                    return strList[i];
            }
            Debug.LogError("BossDropOLD wrong ! valueTemp:" + valueTemp);
            return null;
        }
    }
}
