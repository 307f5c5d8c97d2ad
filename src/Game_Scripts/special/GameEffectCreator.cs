/*
 * Central effect spawner that sets Static in Start. Hit and smite effects come from pools built in
 * Start: 40 hit objects drawn at random from three prefabs, and 20 smite objects. These are handed
 * out round-robin by activating them. Other effects are instantiated fresh, under this object or
 * under gameEffectMould. Hero big-skill effects get hurtPower set right after creation. Effects
 * loaded by name from Resources "Effects/" are cached in two parallel lists and addressed by
 * index.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameEffectCreator : MonoBehaviour {
	
	public static GameEffectCreator Static;
	
	public GameObject gameEffectMould;
	
	public GameObject effectHit_Mould;
	public GameObject effectHit2_Mould;
	public GameObject effectHit3_Mould;
	private int effectHit_index = 0;
	public List<GameObject> effectHit_List;

	public GameObject effectSmite_Mould;
	private int effectSmite_index = 0;
	public List<GameObject> effectSmite_List;
	
	public GameObject effectHero05Fire_Mould;
	
	public GameObject effectSkillTest_Mould;
	
	public GameObject effectHero01BigSkill_Mould;
	public GameObject effectHero02BigSkill_Mould;
	public GameObject effectHero05BigSkill_Mould;
	
	public GameObject effectBlack_Mould;
	public GameObject effectWhite_Mould;
	public GameObject effectPassing_Mould;
	public GameObject effectBigBang_Mould;
	public GameObject effectEnemyDead_Mould;
	public GameObject effectEquipDrop_Mould;
	
	public GameObject passing;
	
	/// <summary>
	/// The prefab at each index belongs to the name at the same index in effectMouldNameList.
	/// </summary>
	public List<GameObject> effectMouldList = new List<GameObject>();
	public List<string> effectMouldNameList = new List<string>();
	
	/// <summary>
	/// Counts calls to toCreateEffectHit. It is reset to 0 and checked against 1, so every call
	/// currently shows an effect.
	/// </summary>
	private int hitEffectCount;
	
	/// <summary>
	/// Returns the cached index on a string match. On a miss it loads Effects/ plus the name and
	/// appends both, so after toReload the first name registered gets index 0 again.
	/// </summary>
	public int addEffectPerfabAndGetBulletIndex(string str)
	{
		int count = effectMouldNameList.Count;
		for(int i = 0;i<count;i++)
		{
			if(str.CompareTo(effectMouldNameList[i]) == 0)
			{
				return i;
			}
		}
		GameObject perfabObejct = Resources.Load("Effects/" + str,typeof(GameObject)) as GameObject;
		effectMouldNameList.Add(str);
		effectMouldList.Add(perfabObejct);
		return effectMouldNameList.Count-1;
	}
	
	/// <summary>
	/// Destroys every effect spawned under gameEffectMould and empties the cache. Indices handed
	/// out earlier then point at nothing until names are registered again.
	/// </summary>
	public void toReload(){
		int count = this.gameEffectMould.transform.childCount;
		for (int i = count - 1; i >= 0; i--)
		{
			Object.Destroy(this.gameEffectMould.transform.GetChild(i).gameObject);
		}
		effectMouldList.Clear();
		effectMouldNameList.Clear();
	}
	// Use this for initialization
	void Start () {
		Static = this;
		
		effectHit_List = new List<GameObject>();
		int count = 40;
		effectHit_index = 0;
		for(int i = 0; i < count; i++){
			GameObject obj = null; 
			// The int overload returns 0 to 99, so 33, 33 and 34 of every 100 rolls pick each of
			// the three prefabs.
			float randP = Random.Range(0,100);
			if(randP < 33){
				obj = GameObject.Instantiate(effectHit_Mould) as GameObject;
			}else if(randP < 66){
				obj = GameObject.Instantiate(effectHit2_Mould) as GameObject;
			}else{
				obj = GameObject.Instantiate(effectHit3_Mould) as GameObject;
			}
			obj.transform.parent = this.gameObject.transform;
			effectHit_List.Add(obj);
			// Pooled objects start inactive and appear only when handed out.
			obj.SetActive(false);
		}
		
		
		effectSmite_List = new List<GameObject>();
		count = 20;
		effectSmite_index = 0;
		for(int i = 0; i < count; i++){
			GameObject obj = null; 
			obj = GameObject.Instantiate(effectSmite_Mould) as GameObject;
			obj.transform.parent = this.gameObject.transform;
			effectSmite_List.Add(obj);
			obj.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Parents the clone under gameEffectMould, so toReload clears it along with the indexed
	/// effects.
	/// </summary>
	public void toCreateSpecialEffect(GameObject obj, Vector3 position){
		GameObject enemy = GameObject.Instantiate(obj) as GameObject;
		enemy.transform.position = position;
		enemy.transform.parent = this.gameEffectMould.transform;
		enemy.transform.rotation = Quaternion.Euler(new Vector3( 0, 0, 0));
	}
	
	public void toCreateScreenBlack(Vector3 position){
		GameObject enemy = GameObject.Instantiate(effectBlack_Mould) as GameObject;
		enemy.transform.position = position;
		enemy.transform.parent = this.transform;
	}
	
	public void toCreateEquipDrop(Vector3 position){
		GameObject enemy = GameObject.Instantiate(effectEquipDrop_Mould) as GameObject;
		enemy.transform.position = position;
		enemy.transform.parent = this.transform;
	}
	
	public GameObject toCreateScreenWhite(Vector3 position){
		GameObject enemy = GameObject.Instantiate(effectWhite_Mould) as GameObject;
		enemy.transform.position = position;
		enemy.transform.parent = this.transform;
		
		return enemy;
	}
	
	public void toCreatePassing(Vector3 position){
		GameObject enemy = GameObject.Instantiate(effectPassing_Mould) as GameObject;
		enemy.transform.position = position;
		enemy.transform.parent = this.transform;
		// Only the latest passing effect is kept here, and toClosePassing destroys that one.
		passing = enemy;
	}
	
	public void toClosePassing(){
		Object.Destroy(passing);
	}
	
	/// <summary>
	/// The index moves before use, so the first hit uses slot 1 and slot 0 comes up after wrapping.
	/// Once the pool wraps, a slot is reused even if it is still showing; it is just moved.
	/// </summary>
	public void toCreateEffectHit(Vector3 position){
		hitEffectCount ++;
		if(hitEffectCount < 1){
			return;
		}
		hitEffectCount = 0;
		effectHit_index ++;
		if(effectHit_index >= effectHit_List.Count){
			effectHit_index = 0;
		}
		
		GameObject enemy = effectHit_List[effectHit_index];
		enemy.SetActive(true);
		enemy.transform.position = position;
		enemy.transform.parent = this.transform;
		
		// The int overloads give -180 to 179 degrees on each axis.
		enemy.transform.rotation = Quaternion.Euler(new Vector3( Random.Range(-180,180), Random.Range(-180,180), Random.Range(-180,180) ));
	}
	
	public void toCreateEffectSmite(Vector3 position){
		effectSmite_index ++;
		if(effectSmite_index >= effectSmite_List.Count){
			effectSmite_index = 0;
		}
		
		GameObject enemy = effectSmite_List[effectSmite_index];
		enemy.SetActive(true);
		enemy.transform.position = position;
		enemy.transform.parent = this.transform;
		// Smites tilt only around z, by -30 to 29 degrees.
		enemy.transform.rotation = Quaternion.Euler(new Vector3( 0, 0, Random.Range(-30,30) ));
	}
	
	public void toCreateEffectBigBang(Vector3 position){
		GameObject enemy = GameObject.Instantiate(effectBigBang_Mould) as GameObject;
		enemy.transform.position = position;
		enemy.transform.parent = this.transform;
	}
	
	/// <summary>
	/// indexP must come from addEffectPerfabAndGetBulletIndex since the last toReload.
	/// </summary>
	public void toCreateEffect(int indexP, Vector3 position){
		GameObject enemy = GameObject.Instantiate(effectMouldList[indexP]) as GameObject;
		enemy.transform.position = position;
		enemy.transform.parent = this.gameEffectMould.transform;
	}
	
	public void toCreateEffectHero05BigSkill(Vector3 position, float attack){
		GameObject enemy = GameObject.Instantiate(effectHero05BigSkill_Mould) as GameObject;
		enemy.transform.position = position;
		enemy.transform.parent = this.transform;
		enemy.transform.rotation = Quaternion.Euler(new Vector3( 0, 0, 0));
		
		EffectHero05BigSkillLogic ff = enemy.GetComponent<EffectHero05BigSkillLogic>();
		// Set before the effect's Start runs, which the hero 05 effect needs because its first hit
		// happens in Start.
		ff.hurtPower = attack;
	}
	
	public void toCreateEffectHero02BigSkill(Vector3 position, float attack){
		GameObject enemy = GameObject.Instantiate(effectHero02BigSkill_Mould) as GameObject;
		enemy.transform.position = position;
		enemy.transform.parent = this.transform;
		enemy.transform.rotation = Quaternion.Euler(new Vector3( 0, 0, 0));
		
		EffectHero02BigSkillLogic ff = enemy.GetComponent<EffectHero02BigSkillLogic>();
		ff.hurtPower = attack;
		
		// Slows every child particle system to 0.6 speed; hero 01 uses 0.8 and the fire effects
		// 2.0.
		ParticleSystem[] tt = enemy.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem pp in tt){
			pp.playbackSpeed = 0.6f;
		}
	}
	
	public void toCreateEffectHero01BigSkill(Vector3 position, float attack){
		GameObject enemy = GameObject.Instantiate(effectHero01BigSkill_Mould) as GameObject;
		enemy.transform.position = position;
		enemy.transform.parent = this.transform;
		enemy.transform.rotation = Quaternion.Euler(new Vector3( 0, 0, 0));
		
		EffectHero01BigSkillLogic ff = enemy.GetComponent<EffectHero01BigSkillLogic>();
		ff.hurtPower = attack;
		
		ParticleSystem[] tt = enemy.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem pp in tt){
			pp.playbackSpeed = 0.8f;
		}
	}
	
	/// <summary>
	/// No start position is set here, so the effect stays where the prefab places it until
	/// EffectHero05FireLogic moves it to the gun plus offset on its first playing frame.
	/// </summary>
	public void toCreateEffectHero05FireLeft(Transform leftGun, Vector3 position){
		GameObject enemy = GameObject.Instantiate(effectHero05Fire_Mould) as GameObject;
		enemy.transform.parent = this.transform;
		enemy.transform.rotation = Quaternion.Euler(new Vector3( 0, 0, 0));
		
		EffectHero05FireLogic ff = enemy.GetComponent<EffectHero05FireLogic>();
		ff.followTransform = leftGun;
		ff.offsetPosition = position;
		
		ParticleSystem[] tt = enemy.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem pp in tt){
			pp.playbackSpeed = 2.0f;
		}
	}
	
	public void toCreateEffectHero05FireRight(Transform rightGun, Vector3 position){
		GameObject enemy = GameObject.Instantiate(effectHero05Fire_Mould) as GameObject;
		// This position is replaced on the first playing frame by the gun position plus the same
		// vector used as an offset.
		enemy.transform.position = position;
		enemy.transform.parent = this.transform;
		enemy.transform.rotation = Quaternion.Euler(new Vector3( 0, 0, 0));
		
		EffectHero05FireLogic ff = enemy.GetComponent<EffectHero05FireLogic>();
		ff.followTransform = rightGun;
		ff.offsetPosition = position;
		
		ParticleSystem[] tt = enemy.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem pp in tt){
			pp.playbackSpeed = 2.0f;
		}
	}
	
	
	
	/// <summary>
	/// Spawns the test effect at (0,0,5); s sets the speed of its particles and animators together.
	/// </summary>
	public void skillTest(){
		GameObject obj = GameObject.Instantiate(effectSkillTest_Mould) as GameObject;
		obj.transform.position = new Vector3(0,0,5);
		obj.transform.parent = this.transform;
		
		
		float s = 1.0f;
		ParticleSystem[] tt = obj.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem pp in tt){
			pp.playbackSpeed = s;
		}
		
		Animator[] aa = obj.GetComponentsInChildren<Animator>();
		foreach(Animator pp in aa){
			pp.speed = s;
		}
	}
	
	public void toCreateEnemyDeadAni(Vector3 point, float scale, Texture t){
		GameObject enemy = GameObject.Instantiate(effectEnemyDead_Mould) as GameObject;
		Transform obj = enemy.transform.GetChild(0);
		// Reading material gives this clone its own material copy, so the texture swap does not
		// reach other death effects.
		obj.GetComponent<Renderer>().material.mainTexture = t;
		enemy.transform.localScale = new Vector3( scale,scale,scale);
		enemy.transform.position = point;
		enemy.transform.parent = this.transform;
	}
}
