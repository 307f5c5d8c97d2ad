// Stand-in for the Unity engine (own code, not Unity's): PlayerPrefs kept in the file PlayerPrefs.txt under
// Application.persistentDataPath (read when first needed, or again after that path changes; written on each Set).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Values()
		{
			string path = FilePath;
			if (values != null && loadedFrom == path) return values;
			values = new Dictionary<string, object>();
			loadedFrom = path;
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					string[] p = line.Split('\t');
					if (p.Length != 3) continue;
					string key = Uri.UnescapeDataString(p[1]);
					if (p[0] == "i") values[key] = int.Parse(p[2], CultureInfo.InvariantCulture);
					else if (p[0] == "f") values[key] = float.Parse(p[2], CultureInfo.InvariantCulture);
					else if (p[0] == "s") values[key] = Uri.UnescapeDataString(p[2]);
				}
			return values;
		}

		/// <summary>
		/// Each Set rewrites the whole file at once in this stub; Unity keeps changes in memory
		/// until PlayerPrefs.Save is called or the application quits.
		/// </summary>
		static void Set(string key, object value)
		{
			Values()[key] = value;
			Save();
		}

		static void Save()
		{
			var sb = new StringBuilder();
			foreach (var kv in Values())
			{
				string v = kv.Value is string s ? Uri.EscapeDataString(s) : ((IFormattable)kv.Value).ToString(kv.Value is float ? "R" : null, CultureInfo.InvariantCulture);
				sb.Append(kv.Value is int ? "i" : kv.Value is float ? "f" : "s").Append('\t').Append(Uri.EscapeDataString(kv.Key)).Append('\t').Append(v).Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, sb.ToString());
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values().TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue) { return Values().TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue) { return Values().TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
	}
}
