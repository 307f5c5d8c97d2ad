// The stand-alone scripts (bullet paths, demos, test panels, the older menu panels) that no object of the game scene
// carries: `add SCRIPT` puts one on a new, still inactive object named after it; its scene or prefab would have given it
// inspector values and children, and the table below gives only those its code reads (art stays placeholders). The add
// command then switches the object on: Awake with the values in place, as in Unity; Start on the next frame.
using System.Collections.Generic;
using UnityEngine;
using static Host.Kit;

namespace Host
{
	public static class Standalone
	{
		// called by the add command after the script is on its (still inactive) object
		public static void Setup(GameObject g, string script)
		{
			Component c = C(g, script);
			if (c != null) Setup(script, g, c);
		}

		static void Setup(string script, GameObject g, Component c)
		{
			switch (script)
			{
				// bullet paths: where they start, which way and how fast they go
				case "DalmebexBulletPathA":
					Set(c, "beginPosition", new Vector3(0, 0.5f, 20)); Set(c, "dirVector", Vector3.forward); Set(c, "bulletSpeed", 4f); break;
				case "DalmebexBulletPathB":
					Kid(g, "view"); Kid(g, "shadow");
					Set(c, "beginPosition", new Vector3(0, 0.5f, 0)); Set(c, "targetPosition", new Vector3(0, 0.5f, 8));
					Set(c, "moveSpeed", 5f); Set(c, "beginShootAngle", 45f); break;
				case "DalmebexBulletPathC":
					Set(c, "beginPosition", new Vector3(0, 0.5f, 10)); Set(c, "dirVector", Vector3.back); Set(c, "bulletSpeed", 4f); break;
				case "DalmebexBulletPathBeeline":
					Set(c, "dir", Vector3.back); Set(c, "moveSpeed", 6f); break;
				case "DalmebexBouncingBulletPath":
					Set(c, "speedX", 3f); Set(c, "speedZ", -1f); Set(c, "scopeMin", -1.5f); Set(c, "scopeMax", 1.5f); break;
				case "DalmebexParabolaBulletPath":
				case "DalmebexParabolaCyclePath":
					Set(c, "speedY", 4f); Set(c, "speedZ", 3f); Set(c, "accOfGravity", 9.8f); break;
				case "DalmebexThornBulletPath":
					Set(c, "createPosition", new Vector3(0, 0, 5)); Set(c, "appearPosition", new Vector3(0, -1, 0)); Set(c, "appearNeedTime", 0.2f);
					Set(c, "stopPosition", new Vector3(0, 0.5f, 0)); Set(c, "stopTime", 0.5f);
					Set(c, "disappearPosition", new Vector3(0, -1, 0)); Set(c, "disappearNeedTime", 0.3f); break;
				case "enemyBulletParabolaLogic001":
					Set(c, "beginPosition", new Vector3(0, 1, 8)); Set(c, "speedY", 3f); Set(c, "speedZ", -3f); Set(c, "accOfGravity", 9.8f); break;
				case "EnemyBulletThornCreaterLogic":
					g.transform.position = new Vector3(0, 0, 6);
					Set(c, "thornBullet", Mould("thornBullet", "enemyBulletThorn001Logic"));
					Set(c, "bulletDir", Vector3.back); Set(c, "createLength", 1.5f); Set(c, "createTime", 0.2f); Set(c, "createTotal", 4f); break;
				case "playerBulletParabolaLogic":
					Set(c, "beginPosition", new Vector3(0, 0.5f, 0)); Set(c, "accOfGravity", 1f); break;
				case "DalmebexParabolaPathDemo":
					var points = new List<GameObject>();
					for (int i = 0; i < 6; i++) points.Add(Kid(g, "p" + i));
					Set(c, "objList", points);
					Set(c, "beginPosition", new Vector3(0, 0.5f, 2)); Set(c, "speedY", 3f); Set(c, "speedZ", 2f); Set(c, "accOfGravity", 4f); Set(c, "timeSpace", 0.2f); break;
				// an aim mark: the marker (child 0) and its shadow on the ground (child 1); a bullet's particles
				case "bulletAim":
					Kid(g, "mark"); Kid(g, "shadow"); break;
				case "bulletParEffect":
					Kid(g, "particles", "ParticleSystem"); break;
				case "rotateTest":
					Set(c, "rotateSpeedY", 90f); break;
				// test panels: the scene objects they switch, the values their buttons use
				case "RandomBoxTest":
					Set(c, "stage", 1); Set(c, "str", GamePassManagerBoxDrop()); break;
				case "GameTestPannel":
					foreach (var (field, name) in new[] { ("map", "GameMapController"), ("player", "playerManagerScript"), ("enemy", "GameEnemyCreate"),
						("ui", "UI Root"), ("cameraMain", "Main Camera") })
						Set(c, field, Find(name));
					break;
				// the older menu panels (GameUiPanelManager: Prefabs.Preset)
				case "shopBuy":
					// the old menu's shop panel that showShopUI finds by name and tweens open
					if (GameObject.Find("shopPanel") == null) Scene.Roots.Add(Add(new GameObject("shopPanel"), "UIPanel TweenScale"));
					break;
				case "renwushengji":
					Set(c, "curHeroID", 1);
					var items = new List<GameObject>();
					for (int i = 0; i < 6; i++) items.Add(Kid(g, "heroItem" + i));
					Set(c, "listHeroItems", items);
					break;
			}
		}

		// the random-box drop string of the stage now played (what the test panel's inspector held), else one box of group 1
		static string GamePassManagerBoxDrop()
		{
			string s = GamePassManager.Static ? GamePassManager.Static.getRandomBoxDropStr() : null;
			return string.IsNullOrEmpty(s) ? "1#1#1" : s;
		}
	}
}
