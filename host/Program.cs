// The host: plays Unity's part for the game's scripts. It builds the game scene, then reads commands, one a line, from
// standard input or from the files named on the command line, and runs frames. What the game logs goes to stdout/stderr.
//
//   run N              run N seconds of game time (frames of Time.deltaTime)        frames N   run N frames
//   until CLASS MEMBER VALUE [MAX]   run until CLASS.Static.MEMBER (method or field) shows VALUE, at most MAX s (60)
//   click NAME         touch an object by name (NGUI click: UIButton/UIEventTrigger delegates and OnClick)
//   press NAME 0|1     NGUI press / release
//   drag NAME DX DY    NGUI drag: press, OnDrag(DX,DY), release              audio       the audio sources playing now
//   slide NAME VALUE   move an NGUI slider to VALUE (0..1): its value and its change delegates
//   send NAME METHOD [ARG]     SendMessage to an object (ARG: int, float, true/false or text)
//   call CLASS METHOD [ARG...] call a method of CLASS.Static (or a static method of CLASS), arguments converted as needed
//                      (send, call and until refuse the billing stand-in and the game's pay callbacks: a money purchase
//                      ends only as billing answers it, not paid)
//   add SCRIPT         put SCRIPT on a new object named after it (it Awakes now, Starts on the next frame)
//   label NAME         print the UILabel texts on and under an object       show NAME   print an object and its scripts' fields
//                      (NAME: an object's name, "name#2" for the second of that name, or "object.field" for a script's field)
//   tree [NAME] [D]    print the hierarchy (roots, or under NAME, D levels)  status      a short summary of the battle
//   battle             the battle at a glance: team, enemies, bullets, effects, damage numbers, kills, coins, exp (Battle.cs)
//   key KEY 0|1        a key down/up (UnityEngine.KeyCode name)              mouse X Y 0|1   mouse position and button 0
//   pk                 a new scene: the PK battle                            game        a new scene: the game again
//   seed N             seed UnityEngine.Random                               quit        stop
// The exit code is 1 when an `until` was not reached (so a scripted run can fail), else 0.
// Options: --data DIR keeps the save (Application.persistentDataPath) in DIR; without it each run starts a fresh save.
//          --ads switches the game's own ad setting on (ADmanager.IS_OPEN_AD): off iPhone the game's ADmanager then counts a video
//          as watched at once.
//          --res DIR reads the data tables from DIR instead of the build's Resources folder (an edited copy of the tables).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using static Host.Kit;

namespace Host
{
	public static class Program
	{
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
		const BindingFlags F = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static int Main(string[] args)
		{
			CultureInfo.DefaultThreadCurrentCulture = Inv;
			CultureInfo.CurrentCulture = Inv;
			// the save folder: --data DIR (kept between runs), else a fresh one per run
			var files = new List<string>(args);
			string data = Path.Combine(Path.GetTempPath(), "game-host-" + Environment.ProcessId);
			int at = files.IndexOf("--data");
			bool fresh = at < 0 || at + 1 >= files.Count;
			if (!fresh) { data = files[at + 1]; files.RemoveRange(at, 2); }
			try { return Session(data, files); }
			finally { if (fresh) try { Directory.Delete(data, true); } catch (IOException) { } }
		}

		static int Session(string data, List<string> files)
		{
			int ads = files.IndexOf("--ads");
			if (ads >= 0) { ADmanager.IS_OPEN_AD = true; files.RemoveAt(ads); }
			int res = files.IndexOf("--res");
			if (res >= 0 && res + 1 < files.Count) { Resources.DataRoot = files[res + 1]; files.RemoveRange(res, 2); }
			Directory.CreateDirectory(data);
			Application.persistentDataPath = data;
			UnityEngine.Random.InitState(1);
			Scene.BuildGame();
			Console.WriteLine("[host] game scene built: " + Scene.Roots.Count + " objects; save folder " + data);

			var inputs = new List<TextReader>();
			foreach (string a in files) inputs.Add(new StreamReader(a));
			if (files.Count == 0) inputs.Add(Console.In);
			foreach (TextReader r in inputs)
				for (string line; (line = r.ReadLine()) != null;)
				{
					line = line.Trim();
					if (line.Length == 0 || line.StartsWith("#")) continue;
					Console.WriteLine("> " + line);
					try { if (!Do(line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))) return unmet; }
					catch (Exception e)
					{
						bool game = e is TargetInvocationException && e.InnerException != null;   // thrown by the game's code
						if (game) e = e.InnerException;
						Console.WriteLine("[host] " + e.GetType().Name + ": " + e.Message + (game && e.StackTrace != null ? "\n" + e.StackTrace.Split('\n')[0] : ""));
					}
					if (Application.quitRequested) { Console.WriteLine("[host] the game quit"); return unmet; }
				}
			return unmet;
		}

		public static bool Do(string[] w)
		{
			string cmd = w[0].ToLowerInvariant();
			switch (cmd)
			{
				case "quit": case "exit": return false;
				case "run": EngineLoop.Run(float.Parse(w[1], Inv)); Console.WriteLine("[host] t=" + Time.time.ToString("0.00", Inv) + "s frame " + EngineLoop.frameCount); break;
				case "until": Until(w); break;
				case "frames": for (int i = int.Parse(w[1]); i > 0; i--) EngineLoop.Step(); break;
				case "click": Console.WriteLine("[host] click " + w[1] + ": " + (NGUIHost.Click(Need(w[1])) ? "done" : "not touchable")); break;
				case "press": NGUIHost.Press(Need(w[1]), w.Length < 3 || w[2] != "0"); break;
				case "drag":
					{
						GameObject g = Need(w[1]);
						NGUIHost.Press(g, true);
						g.SendMessage("OnDrag", new Vector2(float.Parse(w[2], Inv), float.Parse(w[3], Inv)));
						NGUIHost.Press(g, false);
						break;
					}
				case "slide": Need(w[1]).GetComponent<UISlider>().value = float.Parse(w[2], Inv); break;
				case "audio": Audio(); break;
				case "send": if (!Refused(w[1], w[2])) Need(w[1]).SendMessage(w[2], w.Length > 3 ? Arg(w[3]) : null); break;
				case "call": Call(w); break;
				case "add":
					{
						Type t = T(w[1]);
						if (t == null || !typeof(Component).IsAssignableFrom(t)) { Console.WriteLine("[host] no script " + w[1]); break; }
						var g = new GameObject(w[1]);
						g.SetActive(false);
						g.AddComponent(t);
						Prefabs.Preset(g, w[1]);
						Standalone.Setup(g, w[1]);
						Fill(g);
						g.SetActive(true);
						Scene.Roots.Add(g);
						Console.WriteLine("[host] added " + w[1]);
						break;
					}
				case "label": foreach (UILabel l in Need(w[1]).GetComponentsInChildren<UILabel>(true)) Console.WriteLine("  " + l.name + ": " + l.text); break;
				case "show": Show(Need(w[1])); break;
				case "tree":
					if (w.Length > 1) Tree(Need(w[1]).transform, 0, w.Length > 2 ? int.Parse(w[2]) : 2);
					else foreach (GameObject g in Scene.Roots) if (g != null) Tree(g.transform, 0, 0);
					break;
				case "status": Status(); break;
				case "battle": Battle.Print(); break;
				case "key": Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true), w.Length < 3 || w[2] != "0"); break;
				case "mouse":
					Input.SetMousePosition(new Vector3(float.Parse(w[1], Inv), float.Parse(w[2], Inv), 0));
					if (w.Length > 3) Input.SetMouseButton(0, w[3] != "0");
					break;
				case "seed": UnityEngine.Random.InitState(int.Parse(w[1])); break;
				case "pk": EngineLoop.Reset(); Scene.BuildPk(); Console.WriteLine("[host] PK scene built"); break;
				case "game": EngineLoop.Reset(); Scene.BuildGame(); Console.WriteLine("[host] game scene built"); break;
				default: Console.WriteLine("[host] unknown command " + w[0]); break;
			}
			return true;
		}

		// an object by name ("name#2" the second of that name), or "object.field" for what a script's field holds
		static GameObject Need(string name)
		{
			GameObject g = Find(name);
			int dot = name.LastIndexOf('.');
			if (g == null && dot > 0 && Find(name.Substring(0, dot)) is GameObject owner)
				foreach (Component c in owner.GetComponents<Component>())
				{
					object v = Get(c, name.Substring(dot + 1));
					if (v is Component vc && vc) return vc.gameObject;
					if (v is GameObject vg && vg) return vg;
				}
			if (g == null) throw new ArgumentException("no object named " + name);
			return g;
		}

		static int unmet;   // the exit code: 1 when an "until" ran out of time

		// until CLASS MEMBER VALUE [MAX]: run frames until CLASS.Static's method/field MEMBER shows VALUE (at most MAX s, default 60)
		static void Until(string[] w)
		{
			if (Refused(w[1], w[2])) return;
			float max = w.Length > 4 ? float.Parse(w[4], Inv) : 60f, end = Time.time + max;
			string seen = "?";
			while (Time.time < end)
			{
				if (Read(w[1], w[2], out object v))
				{
					seen = Fmt(v);
					if (string.Equals(seen, w[3], StringComparison.OrdinalIgnoreCase)) break;
				}
				EngineLoop.Step();
			}
			bool met = string.Equals(seen, w[3], StringComparison.OrdinalIgnoreCase);
			if (!met) unmet = 1;
			Console.WriteLine("[host] until " + w[1] + "." + w[2] + "=" + w[3] + ": " + seen + " at t=" + Time.time.ToString("0.00", Inv) + (met ? "" : " (NOT REACHED)"));
		}

		// the billing stand-in and the game's pay callbacks are not the player's to reach: only billing answers an order
		static readonly string[] payCallbacks = { "DoPayResult", "androidTestPay", "androidTestPayOk", "ZuanShiPayOkDown", "PayZuanShiOk" };
		static bool Refused(string name, string method)
		{
			if (!name.StartsWith("SdkBilling") && Array.IndexOf(payCallbacks, method) < 0) return false;
			Console.WriteLine("[host] refused: " + name + "." + method + " (a money purchase ends only as billing answers it)");
			return true;
		}

		static object Arg(string s)
		{
			if (int.TryParse(s, NumberStyles.Integer, Inv, out int i)) return i;
			if (float.TryParse(s, NumberStyles.Float, Inv, out float f)) return f;
			if (s == "true" || s == "false") return s == "true";
			return s;
		}

		// call CLASS METHOD args: on CLASS.Static when it has one, else a static method
		static void Call(string[] w)
		{
			Type t = T(w[1]);
			if (t == null) { Console.WriteLine("[host] no class " + w[1]); return; }
			if (Refused(t.Name, w[2])) return;
			object target = t.GetField("Static", BindingFlags.Static | BindingFlags.Public)?.GetValue(null);
			foreach (MethodInfo m in t.GetMethods(F | BindingFlags.Static))
			{
				if (m.Name != w[2] || m.GetParameters().Length != w.Length - 3 || (!m.IsStatic && target == null)) continue;
				ParameterInfo[] ps = m.GetParameters();
				var a = new object[ps.Length];
				for (int i = 0; i < ps.Length; i++) a[i] = Convert.ChangeType(Arg(w[3 + i]), ps[i].ParameterType, Inv);
				object r = m.Invoke(m.IsStatic ? null : target, a);
				Console.WriteLine("[host] " + w[1] + "." + w[2] + (m.ReturnType == typeof(void) ? " done" : " = " + Fmt(r)));
				return;
			}
			Console.WriteLine("[host] no method " + w[1] + "." + w[2] + " with " + (w.Length - 3) + " argument(s)" + (target == null ? " (no Static yet)" : ""));
		}

		static string Fmt(object v)
		{
			if (v == null) return "null";
			if (v is float f) return f.ToString("0.###", Inv);
			if (v is UnityEngine.Object o) return o ? o.name : "null";
			if (v is ICollection c && !(v is string)) return "[" + c.Count + "]";
			return v.ToString();
		}

		static void Show(GameObject g)
		{
			Console.WriteLine("  " + g.name + " active=" + g.activeSelf + "/" + g.activeInHierarchy + " tag=" + g.tag + " pos=" + g.transform.position + " rot=" + g.transform.eulerAngles +
				" children=" + g.transform.childCount + (g.isPlaceholder ? " (placeholder)" : ""));
			foreach (Component c in g.GetComponents<Component>())
			{
				if (c is Transform) continue;
				var parts = new List<string>();
				if (c is UILabel l) parts.Add("text=" + l.text);
				if (c is UISlider s) parts.Add("value=" + s.value.ToString("0.###", Inv));
				if (c is Animator a)
					for (int layer = 0; layer < (Prefabs.TwoLayers.Contains(a.controller) ? 2 : 1); layer++)
					{
						AnimatorStateInfo si = a.GetCurrentAnimatorStateInfo(layer);
						parts.Add("layer" + layer + "=" + Prefabs.StateName(si.shortNameHash) + "@" + si.normalizedTime.ToString("0.00", Inv));
					}
				if (c.GetType().GetCustomAttribute<StandInAttribute>(true) == null)
					for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(F | BindingFlags.DeclaredOnly))
							if (!f.IsStatic && (f.FieldType.IsPrimitive || f.FieldType == typeof(string) || f.FieldType == typeof(Vector3)))
								parts.Add(f.Name + "=" + Fmt(f.GetValue(c)));
				Console.WriteLine("   [" + c.GetType().Name + "] " + string.Join(" ", parts));
			}
		}

		// every AudioSource (or list of them) held by a scene script that is playing: owner.field, object and volume
		static void Audio()
		{
			var seen = new HashSet<AudioSource>();
			foreach (GameObject r in Scene.Roots)
				if (r != null)
					foreach (MonoBehaviour mb in r.GetComponentsInChildren<MonoBehaviour>(true))
						for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
							foreach (FieldInfo f in t.GetFields(F | BindingFlags.DeclaredOnly))
							{
								var list = new List<AudioSource>();
								if (f.GetValue(mb) is AudioSource one) list.Add(one);
								else if (f.GetValue(mb) is IEnumerable<AudioSource> many) list.AddRange(many);
								foreach (AudioSource a in list)
									if (a != null && a.isPlaying && seen.Add(a))
										Console.WriteLine("  " + t.Name + "." + f.Name + ": " + a.name + " volume=" + a.volume.ToString("0.###", Inv));
							}
			if (seen.Count == 0) Console.WriteLine("  (no audio playing)");
		}

		static void Tree(Transform t, int depth, int max)
		{
			var names = new List<string>();
			foreach (Component c in t.GetComponents<Component>()) if (!(c is Transform)) names.Add(c.GetType().Name);
			Console.WriteLine(new string(' ', 2 + depth * 2) + t.name + " @" + t.position + (t.gameObject.activeSelf ? "" : " (off)") + " [" + string.Join(",", names) + "]" +
				(t.childCount > 0 && depth >= max ? " +" + t.childCount : ""));
			if (depth < max) for (int i = 0; i < t.childCount; i++) Tree(t.GetChild(i), depth + 1, max);
		}

		// one line on the battle: loading, state, counters, the team and the enemies on the field
		static void Status()
		{
			var s = new List<string>();
			s.Add("t=" + Time.time.ToString("0.0", Inv));
			Probe(s, "gameLoadingScript", "currentState");
			if (gameLoadingUi.Static && gameLoadingUi.Static.GetComponent<UISlider>() is UISlider sl) s.Add("loading=" + sl.value.ToString("0.00", Inv));
			Probe(s, "GameStateManager", "getIsGamePlaying");
			Probe(s, "MapMoveManager", "getMapMoveSpeed");
			Probe(s, "GamePassManager", "getGuanKaCurrentEnemy");
			Probe(s, "GuanKaInfo", "getCurrentPlayerStage");
			GameObject ec = Find("GameEnemyCreate");
			if (ec != null) s.Add("enemies=" + ec.transform.childCount);
			GameObject pm = Find("playerManagerScript");
			if (pm != null)
				for (int i = 0; i < pm.transform.childCount; i++)
				{
					Transform h = pm.transform.GetChild(i);
					s.Add(h.name + "@" + h.position.x.ToString("0.0", Inv) + "," + h.position.z.ToString("0.0", Inv));
				}
			PkStatus(s);
			Console.WriteLine("[status] " + string.Join(" ", s));
		}
		// the PK scene: the map's z, each team's heroes (x,z:what they do), bullets in flight per team, hit sparks showing
		static void PkStatus(List<string> s)
		{
			GameObject map = Find("PkMapManager");
			if (map == null) return;
			s.Add("map.z=" + map.transform.position.z.ToString("0.0", Inv));
			var acts = new Dictionary<int, string> { { 0, "-" }, { 1, "battle" }, { 111, "walk" }, { 161, "DODGE" }, { 301, "left" }, { 302, "right" }, { 303, "stand" }, { 304, "chase" } };
			foreach (string team in new[] { "PkTeamDown", "PkTeamUp" })
			{
				GameObject tm = Find(team);
				if (tm == null) continue;
				var hs = new List<string>();
				for (int i = 0; i < tm.transform.childCount; i++)
				{
					Transform h = tm.transform.GetChild(i);
					hs.Add(h.name.Replace("(Clone)", "") + "@" + h.position.x.ToString("0.0", Inv) + "," + h.position.z.ToString("0.0", Inv) + ":" +
						(Get(C(h.gameObject, "pkHeroLogic"), "playerCurrentState") is int st && acts.ContainsKey(st) ? acts[st] : "?"));
				}
				s.Add(team + "[" + string.Join(" ", hs) + "]");
			}
			int down = 0, up = 0, sparks = 0;
			GameObject bc = Find("pkPlayerBulletCreator"), fx = Find("pkEffectCreator");
			for (int i = 0; bc != null && i < bc.transform.childCount; i++)
			{
				GameObject b = bc.transform.GetChild(i).gameObject;
				if (b.activeSelf && b.tag == "pkBulletTeamDown") down++;
				if (b.activeSelf && b.tag == "pkBulletTeamUp") up++;
			}
			for (int i = 0; fx != null && i < fx.transform.childCount; i++) if (fx.transform.GetChild(i).gameObject.activeSelf) sparks++;
			s.Add("bullets down=" + down + " up=" + up + " sparks=" + sparks);
		}
		static void Probe(List<string> s, string cls, string member)
		{
			if (Read(cls, member, out object v)) s.Add(cls + "." + member + "=" + Fmt(v));
		}
		// CLASS.Static's method (no arguments) or field MEMBER; false while CLASS has no live Static
		static bool Read(string cls, string member, out object v)
		{
			Type t = T(cls);
			object st = t?.GetField("Static", BindingFlags.Static | BindingFlags.Public)?.GetValue(null);
			v = null;
			if (st == null || (st is UnityEngine.Object o && !o)) return false;
			v = t.GetMethod(member, F, null, Type.EmptyTypes, null)?.Invoke(st, null) ?? t.GetField(member, F)?.GetValue(st);
			return true;
		}
	}
}
