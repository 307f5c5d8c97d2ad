/*
 * Loads JSON tables from Resources and caches each parsed table by file name for repeated lookups.
 * A table is an array of rows: row 0 holds the column headers, and each later row starts with its
 * ID. getValueByIDandItem finds the column index from the header, then scans the rows for the ID.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using LitJson;  
using LitJson.Extensions;

public class dateTableManger : MonoBehaviour {

	/// <summary>
	/// Set in Awake; other scripts reach the instance through this field, so it is null until this
	/// component wakes.
	/// </summary>
	public static dateTableManger Static;
	public TextAsset  TextFile;

	public bool platWindows = true;

	public  bool platAndroid = false;

	public  bool platIos = false;

	private WWW fileWWW;

	/// <summary>
	/// The cache key is the name without the "json/" prefix, so each file is parsed at most once
	/// per instance.
	/// </summary>
	private Dictionary<string, JsonData> TableMap = new Dictionary<string, JsonData>();

	// Use this for initialization
	void Awake()
	{
		Static = this;
	}

	public JsonData getJsonData(string fileName)
	{
		fileName = "json/" + fileName;
		TextAsset txt = Resources.Load(fileName, typeof(TextAsset)) as TextAsset;
		// The path is relative to a Resources folder.
		JsonData result = JsonMapper.ToObject(txt.text);
		return result;
	}

	public string getStringFronTXT(string fileName)
	{
		fileName = "txt/" + fileName;
		TextAsset txt = Resources.Load(fileName, typeof(TextAsset)) as TextAsset;
		return  txt.text;
	}

	/// <summary>
	/// 根据ID和一列属性表头来查表，适用于只有ID和属性在json表中的情况
	/// </summary>
	/// <returns>获取的信息.</returns>
	/// <param name="fileName">File name (read from the Resources/json folder).</param>
	/// <param name="id">查询的ID.</param>
	/// <param name="item">查询属性表头名称.</param>
	public string getValueByIDandItem(string fileName, int id, string item)
	{

		JsonData data;

		if (TableMap.ContainsKey(fileName))
		{
			//已经读取存储了，直接用
			data = TableMap[fileName];
		}
		else
		{
			//读取
			data = getJsonData(fileName);
			TableMap.Add(fileName, data);
		}

		//连接到对应列名索引
		int i = -1;
		for (int j = 0; j < data.Count; j++)
		{

			JsonData jd = data[j];
			// The header row is read first, and it sets i before any data row is checked. item
			// must match a header name exactly.
			if (j == 0)
			{
				for (int k = 0; k < jd.Count; k++)
				{
					JsonData jdd = jd[k];
					if ((string)jdd == item)
					{
						i = k;
						break;
					}
				}
			}
			else
			{
				// IDs are compared as strings, so the first cell of each data row must be a JSON
				// string, such as "3" for id 3.
				if ((string)jd[0] == id.ToString())
				{
					// Only int and string cells are returned. A matching row with another type
					// falls through and scanning goes on. No match gives an empty string.
					if (jd[i].IsInt)
					{
						return ((int)	jd[i]).ToString();
					}
					else if (jd[i].IsString)
					{
						return (string)jd[i];

					}

				}
			}

		}


		//查表返回对应结果
		return string.Empty;
	}


	public int getTabelCount(string fileName)
	{

		JsonData data=null;
		
		if (TableMap.ContainsKey(fileName))
		{
			//已经读取存储了，直接用
			data = TableMap[fileName];
		}
		else
		{
			//读取
			data = getJsonData(fileName);
			TableMap.Add(fileName, data);
		}

		if (data == null)
		{
			Debug.LogError("getTabelCount wrong ! fileName:" + fileName);
		}

		// The count includes the header row.
		return data.Count;	
	}



}
