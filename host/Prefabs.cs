// The prefabs the game loads by path (Resources.RegisterPrefab) or clones from inspector fields (moulds), each with its
// real scripts, colliders, tags and an Animator controller. Unity's prefabs and clips are not here: the states, lengths
// and animation events below are read from the code (the StringToHash names each logic plays and the methods its event
// receivers have).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using static Host.Kit;

namespace Host
{
	/// <summary>
	/// Build makes every prefab and mould in one pass. The public static fields keep the moulds so
	/// that other setup code can put them on the game's inspector fields.
	/// </summary>
	public static class Prefabs
	{
		/// <summary>
		/// Each id gives players/heroNN, pkPlayers/heroNN and the logic class newHeroNNLogic.
		/// </summary>
		public static readonly string[] HeroIds = { "01", "02", "05", "11", "12", "15" };
		/// <summary>
		/// Each id is tried three times, as eNNN (logic A), sNNN (logic B) and bNNN (logic C). An
		/// id whose logic class is absent gives no prefab for that kind.
		/// </summary>
		public static readonly string[] EnemyIds = { "010", "020", "021", "022", "030", "040", "050", "060", "070", "080", "090", "100",
			"110", "120", "130", "140", "150", "160", "170", "180", "190", "200", "210", "220", "230" };

		/// <summary>
		/// The coin, silver and stone moulds sit on this layer, and each hero's magnet mask is 1
		/// &lt;&lt; 10 = 1024, which matches only this layer.
		/// </summary>
		const int CoinLayer = 10;
		public static GameObject playerUi, playerJumpUi, enemyHp, extraEffect, equipDrop, normalLabel, critLabel, pkHit;
		public static Dictionary<string, GameObject> heroBullets, enemyCreators, effects, gold, pkBullets;

		// the name of an animator state hash (for the host's "show")
		static readonly string[] stateNames = { "walk", "stand", "backward", "jumpDown", "deadDown", "reviveDown", "spActionDown", "bigSkillDown",
			"run", "attack", "jumpUp", "deadUp", "reviveUp", "spActionUp", "bigSkillUp", "waitFor", "idle", "move", "attack1", "attack2",
			"dead", "debut", "injured" };
		/// <summary>
		/// Holds the controller of every hero, in battle and PK alike, which are the only
		/// controllers with a layer 1. The enemy controllers are never added.
		/// </summary>
		public static readonly HashSet<AnimatorController> TwoLayers = new HashSet<AnimatorController>();
		/// <summary>
		/// A linear search that hashes each known name in turn. An unknown hash is printed as its
		/// number, and hash 0 is printed as "-".
		/// </summary>
		public static string StateName(int hash)
		{
			foreach (string n in stateNames) if (Animator.StringToHash(n) == hash) return n;
			return hash == 0 ? "-" : hash.ToString();
		}

		// made again for each new scene: EngineLoop.Reset drops the scene's placeholder objects the prefabs point at
		public static void Build()
		{
			// Menus.WirePrefabs loads the GamePanelPrefab panels with Resources.Load, so this must
			// run before Menus.Build.
			Tiles();
			Heroes();
			Enemies();
			Bullets();
			Panels();
			Ui();
			Pk();
		}

		// ---- map/<tile>: plain road tiles 20 units long, named in the stage map files (guanKa*.csv column 0) and pkMap.csv ---
		static void Tiles()
		{
			// A SortedSet merges names that repeat across map files, and the tiles are made in
			// sorted order.
			var names = new SortedSet<string>();
			string root = Resources.DataRoot;
			// Without a data folder no tile prefab is made.
			if (!Directory.Exists(root)) return;
			var mapFiles = new SortedSet<string>();
			// In each guanKaTest*.csv, every column-0 cell ending in ".csv" names a map file to
			// read.
			foreach (string f in Directory.GetFiles(root, "guanKaTest*.csv"))
				foreach (string line in File.ReadAllLines(f)) { string c = line.Split(',')[0].Trim(); if (c.EndsWith(".csv")) mapFiles.Add(c); }
			foreach (string mf in mapFiles)
				if (File.Exists(Path.Combine(root, mf)))
					foreach (string line in File.ReadAllLines(Path.Combine(root, mf))) foreach (string n in line.Split(',')[0].Split('#')) names.Add(n.Trim());
			// pkMap.csv keeps its tile names in column 1. Lines with a single column are skipped.
			if (File.Exists(Path.Combine(root, "pkMap.csv")))
				foreach (string line in File.ReadAllLines(Path.Combine(root, "pkMap.csv")))
					if (line.Split(',').Length > 1) foreach (string n in line.Split(',')[1].Split('#')) names.Add(n.Trim());
			foreach (string n in names)
				if (n.Length > 0 && n != "tiles" && n != "blocks") Kid(Prefab("map/" + n), "ground", "MeshRenderer").transform.localPosition = new Vector3(0, 0, 10);
		}

		// ---- heroes: players/heroNN -------------------------------------------------------------------------------
		// layer 0 = lower body, layer 1 = upper body; shooting, the special attack and the big skill run on clip events;
		// walk/backward/attack play at the speed the logic sets (speedWalk, speedBackward, speedAttack)
		static AnimatorController HeroController(string id)
		{
			// Layer 0 gets the lower-body states and layer 1 the upper-body states. jumpDown and
			// jumpUp name walk and run as the state that follows them.
			var c = new AnimatorController();
			c.AddState(0, "walk", 0.8f, true, null, "speedWalk");
			c.AddState(0, "stand", 1f, true);
			c.AddState(0, "backward", 0.8f, true, null, "speedBackward");
			c.AddState(0, "jumpDown", 0.6f, false, "walk");
			c.AddState(0, "deadDown", 1f, false);
			c.AddState(0, "reviveDown", 1f, false);
			c.AddState(0, "spActionDown", 2f, false);
			c.AddState(0, "bigSkillDown", 3f, false);
			c.AddState(1, "run", 0.8f, true);
			c.AddState(1, "attack", 0.6f, true, null, "speedAttack");
			c.AddState(1, "jumpUp", 0.6f, false, "run");
			c.AddState(1, "deadUp", 1f, false);
			c.AddState(1, "reviveUp", 1f, false);
			c.AddState(1, "spActionUp", 2f, false);
			c.AddState(1, "bigSkillUp", 3f, false);
			// Every pair among walk, stand and backward gets a bool transition both ways, six in
			// all. A true isToWalk, isToStand or isToBackward moves layer 0 to that state from
			// either of the other two.
			foreach (string from in new[] { "walk", "stand", "backward" })
			{
				if (from != "walk") c.AddBoolTransition(from, "isToWalk", true, "walk");
				if (from != "stand") c.AddBoolTransition(from, "isToStand", true, "stand");
				if (from != "backward") c.AddBoolTransition(from, "isToBackward", true, "backward");
			}
			// The upper body switches between run and attack only through isToAttack and isToRun.
			c.AddBoolTransition("run", "isToAttack", true, "attack");
			c.AddBoolTransition("attack", "isToRun", true, "run");
			// During attack, toActionEvent1 and toActionEvent2 fire before toAttackSpJudge, in
			// that order.
			c.AddEvent("attack", 0.25f, "toActionEvent1");
			c.AddEvent("attack", 0.6f, "toActionEvent2");
			c.AddEvent("attack", 0.9f, "toAttackSpJudge");
			c.AddEvent("spActionUp", 0.1f, "toSpBeginStand");
			bool twin = id == "01" || id == "11";     // the twin-gun heroes fire left/right SP bullets, the others one kind
			// Six bullet events fall at 0.30, 0.38, 0.46, 0.54, 0.62 and 0.70. Heroes 01 and 11
			// alternate L, R, L, R, L, R (three of each), and the other heroes get six
			// toCreateSpBullet events.
			for (int i = 0; i < 6; i++) c.AddEvent("spActionUp", 0.3f + i * 0.08f, twin ? (i % 2 == 0 ? "toCreateSpBulletL" : "toCreateSpBulletR") : "toCreateSpBullet");
			c.AddEvent("spActionUp", 0.95f, "toSpActionEnd");
			// The big skill moves the camera, then makes its effect, then ends, in that order.
			c.AddEvent("bigSkillUp", 0.1f, "toBigSkillCameraMove");
			c.AddEvent("bigSkillUp", 0.4f, "toBigSkillEffectCreate");
			c.AddEvent("bigSkillUp", 0.95f, "toBigSkillActionEnd");
			TwoLayers.Add(c);
			return c;
		}

		static void Heroes()
		{
			foreach (string id in HeroIds)
			{
				// The root carries the hero logic and the model child carries the Animator. Hero
				// 05's clip events go to hero05AnimationMessage, and every other hero's go to
				// DalmebexAttackActionEvent.
				GameObject h = Prefab("players/hero" + id, "newHero" + id + "Logic");
				GameObject model = Kid(h, "model", "Animator MeshRenderer " + (id == "05" ? "hero05AnimationMessage" : "DalmebexAttackActionEvent"));
				model.GetComponent<Animator>().controller = HeroController(id);
				GameObject jump = Kid(h, "jump", "jumpHero" + id + "Logic");
				// A trigger box 1.4 tall and centred at 0.7 puts its bottom on the ground. It is
				// tagged "player".
				Box(jump, new Vector3(0, 0.7f, 0), new Vector3(0.5f, 1.4f, 0.5f), "player");
				string logic = "newHero" + id + "Logic";
				Set(h, logic, "ownShadow", Kid(h, "shadow"));
				Set(h, logic, "effectXuli", Kid(h, "effectXuli"));
				// Only heroes 05 and 15 get gun children on the model, set as GameObjects.
				if (id == "05" || id == "15")
				{
					Set(h, logic, "leftGun", Kid(model, "leftGun"));
					Set(h, logic, "rightGun", Kid(model, "rightGun"));
				}
				// each hero picks up the coins and stones (layer CoinLayer) it runs over
				Add(h, "GameCoinMagneticLogic");
				Set(h, "GameCoinMagneticLogic", "coinLayer", new LayerMask { value = 1 << CoinLayer });
				Set(h, "GameCoinMagneticLogic", "m_radius", 0.5f);
				// Fill runs after the explicit Sets, so placeholders are made only for fields that
				// are still unset.
				Fill(h);
			}
		}

		// ---- enemies: enemy/eNNN (A), boss/sNNN (small boss, B), boss/bNNN (big boss, C) ----------------------------------
		// states as each logic plays them; idle/move/attack/injured run at the speed parameters the logic sets
		static AnimatorController EnemyController(string kind)
		{
			// Kind A (common enemies) gets waitFor, idle, move, attack1 and dead. Every other kind
			// also gets debut, attack2 and injured, with longer attack and dead states.
			var c = new AnimatorController();
			if (kind == "A")
			{
				c.AddState(0, "waitFor", 1f, true);
				c.AddState(0, "idle", 1f, true, null, "idleSpeed");
				c.AddState(0, "move", 1f, true, null, "moveSpeed");
				c.AddState(0, "attack1", 1.2f, false, null, "attackSpeed");
				c.AddState(0, "dead", 1f, false);
				c.AddEvent("attack1", 0.5f, "toAttack1");
			}
			else
			{
				c.AddState(0, "debut", 2f, false);
				c.AddState(0, "idle", 1f, true, null, "idleSpeed");
				c.AddState(0, "move", 1f, true, null, "moveSpeed");
				c.AddState(0, "attack1", 1.5f, false, null, "attackSpeed");
				c.AddState(0, "attack2", 1.5f, false, null, "attackSpeed");
				c.AddState(0, "injured", 1f, false, null, "injuredSpeed");
				c.AddState(0, "dead", 1.5f, false);
				c.AddState(0, "waitFor", 1f, true);
				c.AddEvent("attack1", 0.5f, "toAttack1");
				c.AddEvent("attack2", 0.5f, "toAttack2");
			}
			return c;
		}

		static void Enemy(string path, string logic, string kind, AnimatorController ctl, bool approach)
		{
			if (!Has(logic)) return;    // b230 has no C class: a stage naming it gets a blank boss
			// Only common enemies get mapMoveScript, so only they scroll toward the team with the
			// map.
			GameObject e = Prefab(path, "Animator " + logic + (approach ? " mapMoveScript" : ""));
			e.GetComponent<Animator>().controller = ctl;
			if (kind != "A") e.transform.rotation = Quaternion.Euler(0, 180, 0);   // the bosses face the team from the start
			// The trigger box is centred 0.8 up: 1 × 1.6 × 1 for common enemies, 2.4 × 2.4 × 2 for
			// bosses. It is not tagged.
			Box(e, new Vector3(0, 0.8f, 0), kind == "A" ? new Vector3(1f, 1.6f, 1f) : new Vector3(2.4f, 2.4f, 2f));
			Kid(e, "view", "MeshRenderer");
			// The attack point sits 0.8 up and 0.6 back along local z.
			Kid(e, "attackPoint").transform.localPosition = new Vector3(0, 0.8f, -0.6f);
			Fill(e);
		}

		static void Enemies()
		{
			// Two controllers serve every enemy. Small bosses (B) and big bosses (C) share b.
			AnimatorController a = EnemyController("A"), b = EnemyController("B");
			foreach (string id in EnemyIds)
			{
				Enemy("enemy/e" + id, "enemy" + id + "LogicA", "A", a, true);
				Enemy("boss/s" + id, "enemy" + id + "LogicB", "B", b, false);
				Enemy("boss/b" + id, "enemy" + id + "LogicC", "C", b, false);
			}
			// The enemy hp bar mould gets bar and back sprites before Fill.
			enemyHp = Mould("enemyHp", "UISlider smallEnemyHpLogic");
			Kid(enemyHp, "bar", "UISprite"); Kid(enemyHp, "back", "UISprite");
			Fill(enemyHp);
		}

		// ---- bullets and effects --------------------------------------------------------------------------------------
		static readonly string[] bulletKinds = { "zx", "dc", "pwxA", "dd", "tt", "gz", "czxl", "hxb", "pwxB", "sx" };

		static void Bullets()
		{
			// Keyed by the inspector field names, so a creator's field can be set from
			// heroBullets["bulletHero02"].
			heroBullets = new Dictionary<string, GameObject>();
			// the bullet logic each PlayerBulletCreator.toCreateBullet* asks of its pooled copies
			foreach (var (field, logic) in new[] { ("bulletHero01", "pkhero01SpBulletLogic"), ("bulletHero02", "pkhero01SpBulletLogic"),
				("bulletHero05", "pkhero01SpBulletLogic"), ("bulletHero01Sp", "pkhero01SpBulletLogic"), ("bulletHero02Sp", "pkhero02SpBulletLogic2"),
				("bulletHero05Sp", "pkhero01SpBulletLogic") })
			{
				// Every hero bullet gets a 0.25 × 0.25 × 0.8 trigger tagged "playerBullet", and
				// hitCount is set to 1.
				GameObject b = Mould(field, "PlayerBulletInfo " + logic);
				Box(b, Vector3.zero, new Vector3(0.25f, 0.25f, 0.8f), "playerBullet");
				Set(b, "PlayerBulletInfo", "hitCount", 1);
				heroBullets[field] = b;
			}
			enemyCreators = new Dictionary<string, GameObject>();
			// For k = "Zx" this makes the mould "enemyZxBulletCreater" with
			// EnemyZxBulletCreaterLogic, stored under "enemyZxBulletCreaterMould".
			foreach (string k in new[] { "Zx", "Dc", "PwxA", "Tt", "Gz", "Czxl", "Hxb", "PwxB", "Sx", "Dd" })
				enemyCreators["enemy" + k + "BulletCreaterMould"] = Mould("enemy" + k + "BulletCreater", "Enemy" + k + "BulletCreaterLogic");

			// the art names in the enemies' bullet specs (eNNN/sNNN/bNNN rows: "kind#n#name#..."): a bullet under enemyBullet/ and
			// a self-removing effect under Effects/ for each
			var names = new SortedSet<string>();
			// Every csv under the data folder is scanned, and splitting on commas and line breaks
			// together reaches every cell.
			if (Directory.Exists(Resources.DataRoot))
				foreach (string file in Directory.GetFiles(Resources.DataRoot, "*.csv", SearchOption.AllDirectories))
					foreach (string cell in File.ReadAllText(file).Split(',', '\n', '\r'))
					{
						// A cell counts only with at least three '#' parts and a first part in
						// bulletKinds. For "zx#3#fireBall#0.5", "3" and "0.5" parse as
						// invariant-culture numbers and are skipped, which leaves "fireBall".
						string[] p = cell.Trim().Split('#');
						if (p.Length < 3 || Array.IndexOf(bulletKinds, p[0]) < 0) continue;
						for (int i = 1; i < p.Length; i++)
							if (p[i].Length > 0 && !double.TryParse(p[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _)) names.Add(p[i]);
					}
			foreach (string n in names)
			{
				// Each art name gives two prefabs: enemyBullet/name, and Effects/name, which
				// removes itself.
				GameObject b = Prefab("enemyBullet/" + n, "EnemyBulletInfo");
				// an aim mark (the target ring on the ground that the czxl/pwx creators place) hits nothing
				if (!n.StartsWith("aim")) Box(b, Vector3.zero, new Vector3(0.3f, 0.3f, 0.3f), "enemyBullet");
				Set(b, "EnemyBulletInfo", "hitCount", 1);
				Kid(b, "view", "MeshRenderer");
				Kid(b, "shadow");
				// The effect's timeCount is set to 1.
				Set(Prefab("Effects/" + n, "EffectHitDestroyLogic"), "EffectHitDestroyLogic", "timeCount", 1f);
			}

			effects = new Dictionary<string, GameObject>();
			// Each hit or skill effect mould is keyed by its field name and gets a view child with
			// a MeshRenderer and a ParticleSystem.
			foreach (var (field, spec) in new[] { ("effectHit_Mould", "EffectHitLogic"), ("effectHit2_Mould", "EffectHitLogic"),
				("effectHit3_Mould", "EffectHitLogic"), ("effectSmite_Mould", "EffectHitLogic"), ("effectHero05Fire_Mould", "EffectHero05FireLogic"),
				("effectSkillTest_Mould", "EffectHitDestroyLogic"), ("effectHero01BigSkill_Mould", "EffectHero01BigSkillLogic"),
				("effectHero02BigSkill_Mould", "EffectHero02BigSkillLogic"), ("effectHero05BigSkill_Mould", "EffectHero05BigSkillLogic"),
				("effectBlack_Mould", "EffectBlack"), ("effectWhite_Mould", "EffectWhite"), ("effectPassing_Mould", "EffectHitDestroyLogic"),
				("effectBigBang_Mould", "EffectBigBangLogic"), ("effectEnemyDead_Mould", "EffectHitDestroyLogic"), ("effectEquipDrop_Mould", "EffectDropLogic") })
			{
				GameObject e = Mould(field, spec);
				Kid(e, "view", "MeshRenderer ParticleSystem");
				// Only the hero 05 big-skill effect gets the extra children a and b.
				if (field.StartsWith("effectHero05Big")) { Kid(e, "a"); Kid(e, "b"); }
				Fill(e);
				effects[field] = e;
			}
			extraEffect = Mould("extraEffect", "ExtraEffectDestroyLogic");
			gold = new Dictionary<string, GameObject>();
			foreach (string g in new[] { "gold_Mould", "silver_Mould", "strengthStone_Mould" })
			{
				GameObject m = Mould(g, "Rigidbody GameGoldLogic mapMoveScript");   // dropped on the road: it scrolls with the map
				// A trigger sphere on CoinLayer is what the heroes' GameCoinMagneticLogic mask
				// finds.
				m.AddComponent<SphereCollider>().isTrigger = true;
				m.layer = CoinLayer;
				Kid(m, "view", "MeshRenderer");
				Fill(m);
				gold[g] = m;
			}
			// The exp effect carries no script, only a particles child.
			gold["expEffect_Mould"] = Mould("expEffect");
			Kid(gold["expEffect_Mould"], "particles", "ParticleSystem");
			equipDrop = Mould("equipDrop", "EffectDropLogic");
			Kid(equipDrop, "card", "MeshRenderer");
			Fill(equipDrop);
		}

		// ---- UI moulds: hero portraits, jump bars, damage numbers -------------------------------------------------------
		static void Ui()
		{
			// The portrait mould's button click runs playerUiLogic.toTouchIcon.
			playerUi = Mould("playerUi", "UIWidget UIButton BoxCollider playerUiLogic");
			Kid(playerUi, "portrait", "UISprite"); Kid(playerUi, "hp", "UISlider"); Kid(playerUi, "frame", "UISprite");
			Kid(playerUi, "anger", "UISlider"); Kid(playerUi, "name", "UILabel"); Kid(playerUi, "angerFull");
			playerUi.GetComponent<UIButton>().onClick.Add(new EventDelegate(playerUi.GetComponent<playerUiLogic>(), "toTouchIcon"));
			Fill(playerUi);
			playerJumpUi = Mould("playerJumpUi", "UISlider playerJumpUiLogic");
			Kid(playerJumpUi, "top", "UISprite"); Kid(playerJumpUi, "bottom", "UISprite");
			Fill(playerJumpUi);
			// Each damage label has two TweenScales, which Add leaves disabled until the code
			// plays them. Tween 0 ends in toAnimation1End and tween 1 in toAnimation2End.
			normalLabel = Mould("normalHurtLabel", "UILabel TweenScale*2 normalHurtLabel");
			critLabel = Mould("critHurtLabel", "UILabel TweenScale*2 critHurtLabel");
			foreach (GameObject l in new[] { normalLabel, critLabel })
			{
				OnDone(l, "TweenScale", 0, "toAnimation1End");
				OnDone(l, "TweenScale", 1, "toAnimation2End");
			}
		}

		// ---- what a script put on a new object by the host's "add" needs from the inspector (the rest: Standalone.Setup) ------
		public static void Preset(GameObject g, string script)
		{
			// Only GameUiPanelManager gets anything here. Any other script returns at once.
			if (script != "GameUiPanelManager") return;
			// the old three-panel start: panels with their buttons at child 1-2 (C: its tweens on child 1), wired as in Unity
			foreach (string k in new[] { "A", "B", "C" })
			{
				GameObject p = Mould("uiPanel" + k, "UIPanel GameUiPanelLogic" + k);
				Kid(p, "bg", "UISprite");
				// Panel A has two buttons. In B, b1 is a button and b2 a plain sprite. In C, b1 is
				// a widget carrying two TweenPositions and b2 is the button.
				GameObject b1 = Kid(p, "b1", k == "C" ? "UIWidget TweenPosition*2" : "UISprite UIButton BoxCollider");
				GameObject b2 = Kid(p, "b2", k == "B" ? "UISprite" : "UISprite UIButton BoxCollider");
				var logic = (MonoBehaviour)C(p, "GameUiPanelLogic" + k);
				if (k == "A") { b1.GetComponent<UIButton>().onClick.Add(new EventDelegate(logic, "toPressButtonStartGame")); b2.GetComponent<UIButton>().onClick.Add(new EventDelegate(logic, "toPressButtonInfo")); }
				if (k == "B") b1.GetComponent<UIButton>().onClick.Add(new EventDelegate(logic, "toPressButtonA"));
				if (k == "C")
				{
					b2.GetComponent<UIButton>().onClick.Add(new EventDelegate(logic, "toPressButtonA"));
					((UITweener)C(b1, "TweenPosition", 0)).onFinished.Add(new EventDelegate(logic, "playApearAnimationEnd"));
					((UITweener)C(b1, "TweenPosition", 1)).onFinished.Add(new EventDelegate(logic, "playDisApearAnimationEnd"));
				}
				Fill(p);
				// Each finished panel goes on uiPanelMouldA, uiPanelMouldB or uiPanelMouldC in
				// turn.
				Set(g, script, "uiPanelMould" + k, p);
			}
		}

		// ---- GamePanelPrefab/*: the in-battle panels the loading state machine instantiates -------------------------------
		static GameObject Panel(string name, string spec)
		{
			// Every battle panel is registered under GamePanelPrefab/ and carries a UIPanel before
			// its own scripts.
			return Prefab("GamePanelPrefab/" + name, "UIPanel " + spec);
		}

		static void Panels()
		{
			// Menus.WirePrefabs later adds bt_buy under each LB_ child through Kid, which reuses
			// these children by name instead of making new ones.
			GameObject libao = Panel("GamePanelLibao", "GameLiBaoPanel");
			foreach (string k in new[] { "Container", "LB_BianShen", "LB_New_BianShenBao2", "LB_New_BianShenBao2_CL2", "LB_New_ZuanShiBao2",
				"LB_New_ZuanShiBao2_CL2", "LB_XianShi", "LB_ZuanShi", "LB_ZuanShi2", "Label", "Sprite", "bt_buy", "kuang" }) Ph(k, libao.transform);
			Fill(libao);

			GameObject win = Panel("GamePanelShengLi", "TweenAlpha BossDropUi spineShengLi");
			var icons = new List<GameObject>();
			// Eight drop icons each get ten parts, p0 to p9: p2 and p3 are labels, p9 is bare and
			// the rest are sprites.
			for (int i = 0; i < 8; i++)
			{
				GameObject it = Kid(win, "icon" + i, "UISprite TweenPosition TweenScale BossDropItem");
				for (int k = 0; k < 10; k++) Kid(it, "p" + k, k == 2 || k == 3 ? "UILabel" : k == 9 ? "" : "UISprite");
				icons.Add(it);
			}
			Set(win, "BossDropUi", "iconList", icons);
			Fill(win);

			Fill(Panel("GamePanelRadnomBox", "RandomBox"));
			GameObject xdsj = Panel("GamePanelXiaoDuiShengJi", "TweenPosition*4 xdsjUiManager");
			// Tween i calls the method whose name ends in the i-th letter, so tween 0 calls
			// tweenPositionEndA and tween 3 calls tweenPositionEndD.
			for (int i = 0; i < 4; i++) OnDone(xdsj, "TweenPosition", i, "tweenPositionEnd" + "ABCD"[i]);
			Fill(xdsj);
			Fill(Panel("GameGuaJiBlackBgPanel", "guaJiBlackBg"));
			GameObject guaJi = Panel("GamePanelGuaJi", "TweenScale*3 uiGuaJiManager");
			for (int i = 0; i < 3; i++) OnDone(guaJi, "TweenScale", i, "tweenScaleEnd" + "ABC"[i]);
			Fill(guaJi);

			GameObject reward = Panel("GamePanelReward", "TweenScale*3 RewardPanel");
			for (int i = 0; i < 3; i++) OnDone(reward, "TweenScale", i, "tweenScaleEnd" + "ABC"[i]);
			GameObject anchor = Kid(reward, "anchor");
			// Thirteen sprites a0 to a12 go under the anchor.
			for (int i = 0; i < 13; i++) Kid(anchor, "a" + i, "UISprite");
			// Unlike the drop icons, the reward item's p9 is a sprite too.
			GameObject item = Mould("oneRewardItem", "UISprite RewardItem");
			for (int k = 0; k < 10; k++) Kid(item, "p" + k, k == 2 || k == 3 ? "UILabel" : "UISprite");
			Set(reward, "RewardPanel", "anchorObj", anchor);
			Set(reward, "RewardPanel", "rewardItemsObj", Kid(reward, "items"));
			Set(reward, "RewardPanel", "oneRewardItem", item);
			Fill(reward);

			GameObject infoB = Panel("GamePanelInfoTypeB", "UIWidget GetInfoManagerTypeB");
			GameObject infoMould = Mould("GetInfoTypeB", "UIWidget TweenAlpha TweenPosition GetInfoTypeB");
			Fill(infoMould);
			// The message mould is filled before it is set on GetInfoMould, so each copy made from
			// it starts complete.
			Set(infoB, "GetInfoManagerTypeB", "GetInfoMould", infoMould);
			Set(infoB, "GetInfoManagerTypeB", "ownWidget", infoB.GetComponent<UIWidget>());
			Fill(infoB);

			Fill(Panel("GamePanelShiBai", "ShiBaiUi"));
			Fill(Panel("GamePanelShiBaiVideo", "ShiBaiUiVideo"));
			GameObject fuHuo = Panel("GamePanelFuHuo", "fuHuo");
			// Menus.WirePrefabs finds the revive types again through Kid by these names, typeA and
			// typeB.
			Kid(fuHuo, "typeA", "fuHuoTypeA");
			Kid(fuHuo, "typeB", "fuHuoTypeB");
			Fill(fuHuo);
			GameObject warn = Panel("GamePanelBossWarning", "bossWarningUiInfo");
			Set(warn, "bossWarningUiInfo", "bossAppearEffect_Mould", Mould("bossAppearEffect", "EffectHitDestroyLogic"));
			Fill(warn);
			Fill(Panel("GamePanelSmeltWarning", "SpriteWarning"));
			Fill(Panel("GamePanelPayForTouch", "GamePanelPayForTouch"));
			Fill(Panel("GamePanelRewardAD", "ADviewUI"));
			Fill(Panel("GamePanelRewardVideo", "GamePanelRewardVideo"));
		}

		// ---- PK: pkPlayers/heroNN (spawned by PkTeamManager), hero bullets, hit sparks ------------------------------------------
		static void Pk()
		{
			foreach (string id in HeroIds)
			{
				// PK heroes share the battle heroes' controllers but send clip events to
				// PkAnimationMessage.
				GameObject h = Prefab("pkPlayers/hero" + id, "pkHeroLogic");
				GameObject model = Kid(h, "model", "Animator MeshRenderer PkAnimationMessage");
				model.GetComponent<Animator>().controller = HeroController(id);
				Box(Kid(h, "jump", "pkJumpHeroLogic"), new Vector3(0, 0.7f, 0), new Vector3(0.5f, 1.4f, 0.5f));
				// Unlike in battle, all six PK heroes get both guns, set as Transforms.
				Set(h, "pkHeroLogic", "leftGun", Kid(model, "leftGun").transform);
				Set(h, "pkHeroLogic", "rightGun", Kid(model, "rightGun").transform);
				Fill(h);
			}
			pkHit = Mould("pkHit", "EffectHitLogic");
			pkBullets = new Dictionary<string, GameObject>();
			foreach (var (field, logic) in new[] { ("bulletHero01", "pkHeroBulletLogic"), ("bulletHero02", "pkHeroBulletLogic"),
				("bulletHero05", "pkHeroBulletLogic"), ("bulletHero01Sp", "pkhero01SpBulletLogic"), ("bulletHero02Sp", "pkhero02SpBulletLogic2"),
				("bulletHero05Sp", "pkHeroBulletLogic"), ("hero05FireEffect", "pkEffectHero05FireLogic") })
			{
				// Mould names take a "pk" prefix. Only bullet entries get PlayerBulletInfo, an
				// untagged trigger box and hitCount 1, so hero05FireEffect carries only its logic.
				GameObject b = Mould("pk" + field, (field.StartsWith("bullet") ? "PlayerBulletInfo " : "") + logic);
				if (field.StartsWith("bullet")) { Box(b, Vector3.zero, new Vector3(0.25f, 0.25f, 0.8f)); Set(b, "PlayerBulletInfo", "hitCount", 1); }
				pkBullets[field] = b;
			}
		}
	}
}
