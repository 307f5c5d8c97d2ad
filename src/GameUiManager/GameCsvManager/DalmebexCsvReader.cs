/*
 * Loads a text asset from Resources and returns its lines, with carriage returns stripped and
 * trailing empty lines dropped.
 */
using UnityEngine;
using System.Collections.Generic;

//读取Resources下的csv表：每行一个元素，第0行是表头，去掉\r，去掉末尾空行（UTF-8的BOM由TextAsset.text去掉）
public class DalmebexCsvReader : MonoBehaviour {
	public static DalmebexCsvReader Static;

	void Awake () {
		Static = this;
	}

	//fileName带扩展名，如 "equipStar.csv"
	public string[] getStrArray(string fileName){
		TextAsset textAsset = Resources.Load(fileName, typeof(TextAsset)) as TextAsset;
		if(textAsset == null){
			Debug.LogError("DalmebexCsvReader: csv not found: " + fileName);
			// A missing file is logged and gives an empty array, so callers see zero rows rather
			// than null.
			return new string[0];
		}
		string text = textAsset.text.Replace("\r", "");
		List<string> lineList = new List<string>(text.Split('\n'));
		while(lineList.Count > 0 && lineList[lineList.Count - 1].Length == 0){
			lineList.RemoveAt(lineList.Count - 1);
		}
		return lineList.ToArray();
	}
}
