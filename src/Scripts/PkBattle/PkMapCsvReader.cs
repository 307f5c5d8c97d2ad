/*
 * Keeps the rows of pkMap.csv as strings and returns one by index; toFirstReadPkMapCsv must run
 * first, and Awake exposes the instance through Static.
 */
using System.Collections.Generic;
using UnityEngine;

//战斗地图表格脚本
public class PkMapCsvReader : MonoBehaviour
{
    public static PkMapCsvReader Static;


    List<string> strList = new List<string>();
    void Awake()
    {
        Static = this;
    }

    /// <summary>
    /// Appends rather than replaces, so calling it twice holds every row twice.
    /// </summary>
    public void toFirstReadPkMapCsv()
    {
        string[] strArray = DalmebexCsvReader.Static.getStrArray("pkMap.csv");
        for (int i = 0; i < strArray.Length; i++)
        {
            strList.Add(strArray[i]);
        }
    }
    public string getMapStringByIndex(int indexP)
    {
        // Valid indices run from 1 to Count-1; any other is logged and falls back to row 0, e.g.
        // with 13 rows a request for 13 returns row 0.
        if (indexP < 1 || indexP > strList.Count - 1)
        {
            Debug.LogError("PkMapCsvReader getMapStringByIndex wrong ! indexP :" + indexP);
            indexP = 0;
        }
        return strList[indexP];
    }
}
