// The host's "battle" command: the battle at a glance, read from the game's own objects. The team (what each hero
// does, hp, anger), the enemies (kind, state, hp), the bullets in flight, hit effects and damage numbers showing, and the
// counters the battle moves: kills left, coins, stones, team level and exp, the bag, the map and the controls.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using static Host.Kit;

namespace Host
{
	/// <summary>
	/// Print assembles four console lines in fixed order: the team, the enemies, the bullets and
	/// hit effects with the damage numbers, and the counters. Each part reads the game only when
	/// its root object or static instance exists, so a scene without it prints "none" or leaves
	/// that counter out.
	/// </summary>
	public static class Battle
	{
		/// <summary>
		/// The invariant culture makes every number print with a dot as the decimal mark, whatever
		/// the machine's locale.
		/// </summary>
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
		// newHeroNNLogic.playerCurrentState
		static readonly Dictionary<int, string> heroStates = new Dictionary<int, string> {
			{ 5, "begin" }, { 11, "manual-walk-shoot" }, { 12, "manual-walk" }, { 21, "manual-stand-shoot" }, { 22, "manual-stand" },
			{ 31, "manual-back-shoot" }, { 32, "manual-back" }, { 111, "walk" }, { 112, "walk-shoot" }, { 115, "walk-sp" },
			{ 121, "stand" }, { 122, "stand-shoot" }, { 131, "back" }, { 132, "back-shoot" }, { 141, "LOCK-walk" }, { 142, "LOCK-stand" },
			{ 143, "LOCK-back" }, { 151, "follow" }, { 161, "JUMP" }, { 171, "SP" }, { 181, "BIG-SKILL" }, { 191, "DEAD" }, { 201, "revive" } };

		/// <summary>
		/// Rounds to at most two decimals and drops trailing zeros, so 3.456f gives "3.46" and 2f
		/// gives "2".
		/// </summary>
		static string F(float v) { return v.ToString("0.##", Inv); }

		public static void Print()
		{
			var team = new List<string>();
			GameObject pm = Find("playerManagerScript");
			if (pm != null)
				for (int i = 0; i < pm.transform.childCount; i++)
				{
					GameObject h = pm.transform.GetChild(i).gameObject;
					// The logic component's name comes from the object's name, so "hero05(Clone)"
					// is looked up as "newHero05Logic". A child with no such component is skipped.
					Component logic = C(h, h.name.Replace("hero", "newHero").Replace("(Clone)", "") + "Logic");
					if (logic == null) continue;
					object info = Get(logic, "heroValueInfo");
					// Both hp getters are called by reflection and cast to float, so they must
					// return float. A null heroValueInfo prints "?".
					string hp = info == null ? "?" : F((float)info.GetType().GetMethod("getCurrentHp").Invoke(info, null)) + "/" +
						F((float)info.GetType().GetMethod("getTotalHp").Invoke(info, null));
					// The unboxing cast needs playerCurrentState to hold an int. A code that
					// heroStates does not name is printed as the raw number.
					int st = (int)Get(logic, "playerCurrentState");
					team.Add(h.name.Replace("(Clone)", "") + "@" + F(h.transform.position.x) + "," + F(h.transform.position.z) + " " +
						(heroStates.TryGetValue(st, out string n) ? n : st.ToString()) + " hp " + hp + " anger " + F((float)Get(logic, "currentAngerValue")));
				}
			PrintList("team", team);

			var enemies = new List<string>();
			GameObject ec = Find("GameEnemyCreate");
			if (ec != null)
				for (int i = 0; i < ec.transform.childCount; i++)
				{
					GameObject e = ec.transform.GetChild(i).gameObject;
					Component logic = null;
					// The id is taken from characters 1 to 3 of the name, so the name needs at
					// least four characters: "e010(Clone)" tries enemy010LogicA, then
					// enemy010LogicB, then enemy010LogicC, and stops at the first one present. If
					// none is present, logic stays null and the line says "(no logic)".
					foreach (string k in new[] { "A", "B", "C" })
						if ((logic = C(e, "enemy" + e.name.Substring(1, 3) + "Logic" + k)) != null) break;
					Animator a = e.GetComponent<Animator>();
					// The state comes from animator layer 0 and is named by Prefabs.StateName.
					// Convert.ToSingle accepts an int or a float hp field.
					enemies.Add(e.name.Replace("(Clone)", "") + (logic == null ? " (no logic)" : "") + "@" + F(e.transform.position.x) + "," + F(e.transform.position.z) +
						(a == null ? "" : " " + Prefabs.StateName(a.GetCurrentAnimatorStateInfo(0).shortNameHash)) +
						(logic == null ? "" : " hp " + F(System.Convert.ToSingle(Get(logic, "currentHp"))) + "/" + F(System.Convert.ToSingle(Get(logic, "totalHp")))));
				}
			PrintList("enemies", enemies);

			// Each count is the number of active pooled copies directly under the creator object
			// that carry that script.
			int heroBullets = Active("PlayerBulletCreator", "PlayerBulletInfo"), enemyBullets = Active("EnemyBulletCreator", "EnemyBulletInfo");
			int hits = Active("GameEffectCreator", "EffectHitLogic");
			var labels = new List<string>();
			// Only shown (active) numbers are listed, and those from the crit manager get a "crit
			// " prefix. Each child is expected to carry a UILabel.
			foreach (string m in new[] { "normalHurtLabelManager", "critHurtLabelManager" })
			{
				GameObject g = Find(m);
				if (g == null) continue;
				for (int i = 0; i < g.transform.childCount; i++)
					if (g.transform.GetChild(i).gameObject.activeSelf) labels.Add((m.StartsWith("crit") ? "crit " : "") + g.transform.GetChild(i).GetComponent<UILabel>().text);
			}
			System.Console.WriteLine("[battle] bullets in flight: hero " + heroBullets + ", enemy " + enemyBullets + "; hit effects " + hits +
				"; damage numbers [" + string.Join(", ", labels) + "]");

			var c = new List<string>();
			// The value the game holds is printed beside the text its label shows, so the two can
			// be compared.
			if (GamePassManager.Static != null) c.Add("kills-left " + GamePassManager.Static.getGuanKaCurrentEnemy() + " (label " + Label("enemyNumber") + ")");
			if (PlayerInformationManager.Static != null) c.Add("coins " + F(PlayerInformationManager.Static.getGameCoin()) + " (label " + Label("gameCoin") + ")");
			if (DalmebexGameSaveManager.Static != null)
			{
				DalmebexGameSaveManager s = DalmebexGameSaveManager.Static;
				c.Add("stones " + F(s.getTotalStrengthenStone()));
				c.Add("team lv " + s.getSmallTeamLevel() + " exp " + F(s.getSmallTeamCurrentValue()) + "/" + F(s.getSmallTeamTotalValue()));
			}
			if (SmeltManager.Static != null) c.Add("bag " + SmeltManager.Static.getGameSmeltEquipList().Count);
			if (MapMoveManager.Static != null) c.Add("map " + F(MapMoveManager.Static.getMapMoveSpeed()) + (MapMoveManager.Static.getIsBigSkillWaiting() ? " (waits: big skill)" : ""));
			if (playerManagerScript.Static != null) c.Add(playerManagerScript.Static.getIsAutoControl() ? "auto" : "MANUAL centre x " + F(playerManagerScript.Static.getPlayerMoveCenterPositionX()));
			if (camerFollowScript.Static != null) c.Add("camera@" + F(camerFollowScript.Static.transform.position.x) + "," + F(camerFollowScript.Static.transform.position.y) + "," + F(camerFollowScript.Static.transform.position.z));
			System.Console.WriteLine("[battle] " + string.Join("; ", c));
		}

		static void PrintList(string what, List<string> items)
		{
			// An empty list prints "none" rather than an empty string.
			System.Console.WriteLine("[battle] " + what + ": " + (items.Count == 0 ? "none" : string.Join(" | ", items)));
		}

		/// <summary>
		/// Returns the quoted text of the first UILabel under the named object, including inactive
		/// children. It returns "?" when the object or any label is missing.
		/// </summary>
		static string Label(string name)
		{
			GameObject g = Find(name);
			UILabel[] ls = g == null ? null : g.GetComponentsInChildren<UILabel>(true);
			UILabel l = ls == null || ls.Length == 0 ? null : ls[0];
			return l == null ? "?" : "'" + l.text + "'";
		}

		// active objects carrying that script directly under the named object (the pools live there)
		static int Active(string parent, string script)
		{
			// activeSelf is the child's own flag, so a copy counts even while its parent is
			// inactive.
			GameObject p = Find(parent);
			int n = 0;
			if (p != null)
				for (int i = 0; i < p.transform.childCount; i++)
				{
					GameObject g = p.transform.GetChild(i).gameObject;
					if (g.activeSelf && C(g, script) != null) n++;
				}
			return n;
		}
	}
}
