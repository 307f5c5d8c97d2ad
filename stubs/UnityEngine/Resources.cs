// Stand-in for the Unity engine (own code, not Unity's): Resources.Load and TextAsset.
//   Resources.RegisterPrefab(string path, GameObject prefab)   stand-in only: what Load(path) gives; the prefab becomes an
//       asset (see EngineLoop: no part in the scene; Instantiate makes scene copies).
//   Resources.DataRoot   stand-in only: the folder of the data files (default <AppContext.BaseDirectory>/Resources).
// Load(path[, type]) gives the registered prefab; else a data file under DataRoot as a TextAsset (the path as given, with or
// without its extension, case-insensitive); else a blank placeholder of the asked type (missing art), made once per path:
// a GameObject for Load(path) and Load(path, typeof(GameObject)); a missing TextAsset is logged, not made up.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] data;
		internal TextAsset(byte[] bytes) { data = bytes; }
		public string text
		{
			get
			{
				int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(data, skip, data.Length - skip);
			}
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, Object> made = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static string DataRoot { get { return root; } set { root = value; } }

		public static void RegisterPrefab(string path, GameObject prefab)
		{
			prefab.asset = true;
			prefabs[Key(path)] = prefab;
		}

		static string Key(string path) { return path.Replace('\\', '/').Trim('/'); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = Key(path);
			if (prefabs.TryGetValue(key, out GameObject p) && !p.destroyed && systemTypeInstance.IsAssignableFrom(typeof(GameObject))) return p;
			if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
			{
				string file = FindFile(key);
				if (file != null) return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) };
				if (systemTypeInstance == typeof(TextAsset)) { Debug.LogError("Resources.Load: no data file " + path + " under " + root); return null; }
			}
			Type type = systemTypeInstance == typeof(Object) ? typeof(GameObject) : systemTypeInstance;
			string madeKey = type.FullName + ":" + key;
			if (made.TryGetValue(madeKey, out Object o) && !o.destroyed) return o;
			if (type == typeof(GameObject))
			{
				GameObject g = Placeholders.Make(key.Substring(key.LastIndexOf('/') + 1));
				g.asset = true;
				o = g;
			}
			else if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract && !typeof(Component).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
			{
				o = (Object)Activator.CreateInstance(type);
				o.name = key.Substring(key.LastIndexOf('/') + 1);
			}
			else return null;
			made[madeKey] = o;
			return o;
		}

		// a file under DataRoot, the path compared case-insensitively, with or without the file's extension
		static string FindFile(string key)
		{
			if (!Directory.Exists(root)) return null;
			string dir = root;
			string[] parts = key.Split('/');
			for (int i = 0; i < parts.Length - 1; i++)
			{
				string next = null;
				foreach (string d in Directory.GetDirectories(dir)) if (string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase)) { next = d; break; }
				if (next == null) return null;
				dir = next;
			}
			string last = parts[parts.Length - 1], loose = null;
			foreach (string f in Directory.GetFiles(dir))
			{
				string n = Path.GetFileName(f);
				if (n.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
				if (string.Equals(n, last, StringComparison.OrdinalIgnoreCase)) return f;
				if (loose == null && string.Equals(Path.GetFileNameWithoutExtension(n), last, StringComparison.OrdinalIgnoreCase)) loose = f;
			}
			return loose;
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}
}
