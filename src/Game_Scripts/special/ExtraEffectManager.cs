using UnityEngine;

/// <summary>
/// Keeps, for each hero, an extra effect prefab with its own position and delay, and looks them up
/// by hero id. Only ids 1, 2, 5, 11, 12 and 15 are recognised. The instance sets Static in Start,
/// so it can't be reached through Static before then. Callers read the position and the delay
/// separately; creating the instance neither places it nor applies the delay.
/// </summary>
public class ExtraEffectManager : MonoBehaviour {

	public static ExtraEffectManager Static;
	public GameObject extraEffectHero01_Mould;
	public Vector3 extraEffectHero01Position = new Vector3();
	public float delayTimeHero01 = 0;
	
	public GameObject extraEffectHero02_Mould;
	public Vector3 extraEffectHero02Position = new Vector3();
	public float delayTimeHero02 = 0;
	
	public GameObject extraEffectHero05_Mould;
	public Vector3 extraEffectHero05Position = new Vector3();
	public float delayTimeHero05 = 0;
	
	public GameObject extraEffectHero11_Mould;
	public Vector3 extraEffectHero11Position = new Vector3();
	public float delayTimeHero11 = 0;
	
	public GameObject extraEffectHero12_Mould;
	public Vector3 extraEffectHero12Position = new Vector3();
	public float delayTimeHero12 = 0;
	
	public GameObject extraEffectHero15_Mould;
	public Vector3 extraEffectHero15Position = new Vector3();
	public float delayTimeHero15 = 0;
	// Use this for initialization
	void Start () {
		Static = this;
	}
	
	public Vector3 getExtraEffectPosition(int heroId){
		if(heroId == 1){
			return extraEffectHero01Position;
		}else if(heroId == 2){
			return extraEffectHero02Position;
		}else if(heroId == 5){
			return extraEffectHero05Position;
		}else if(heroId == 11){
			return extraEffectHero11Position;
		}else if(heroId == 12){
			return extraEffectHero12Position;
		}else if(heroId == 15){
			return extraEffectHero15Position;
		}
		// Unknown ids get the origin, to go with the zero delay and the null object the other
		// lookups return.
		return Vector3.zero;
	}
	
	public float getExtraEffectDelayTime(int heroId){
		if(heroId == 1){
			return delayTimeHero01;
		}else if(heroId == 2){
			return delayTimeHero02;
		}else if(heroId == 5){
			return delayTimeHero05;
		}else if(heroId == 11){
			return delayTimeHero11;
		}else if(heroId == 12){
			return delayTimeHero12;
		}else if(heroId == 15){
			return delayTimeHero15;
		}
		return 0;
	}
	
	/// <summary>
	/// Each call returns a new clone with no parent, at the prefab's own placement; the caller owns
	/// it.
	/// </summary>
	public GameObject getExtraEffectMould(int heroId){
		if(heroId == 1){
			GameObject obj = GameObject.Instantiate(extraEffectHero01_Mould) as GameObject;
			return obj;
		}else if(heroId == 2){
			GameObject obj = GameObject.Instantiate(extraEffectHero02_Mould) as GameObject;
			return obj;
		}else if(heroId == 5){
			GameObject obj = GameObject.Instantiate(extraEffectHero05_Mould) as GameObject;
			return obj;
		}else if(heroId == 11){
			GameObject obj = GameObject.Instantiate(extraEffectHero11_Mould) as GameObject;
			return obj;
		}else if(heroId == 12){
			GameObject obj = GameObject.Instantiate(extraEffectHero12_Mould) as GameObject;
			return obj;
		}else if(heroId == 15){
			GameObject obj = GameObject.Instantiate(extraEffectHero15_Mould) as GameObject;
			return obj;
		}
		// Unknown ids return null, so callers must check the result before using it.
		return null;
	}
}
