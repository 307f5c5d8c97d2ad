using UnityEngine;

/// <summary>
/// Deals hurtPower in six equal hits, one every 0.2 s while the game is playing, across the full
/// road width from the effect's z to 20 ahead. It destroys itself after 4 s, long after the last
/// hit at 1.2 s.
/// </summary>
public class EffectHero02BigSkillLogic : MonoBehaviour {
	private float timeCount = 0;
	private float delayTime;
	private int hurtCount = 0;
	private int hurtMax = 0;
	private float hurtTimeCount = 0;
	public float hurtPower = 0;
	// Use this for initialization
	void Start () {
		timeCount = 0;
		hurtTimeCount = 0;
		hurtCount = 6;
		hurtMax = hurtCount;
		
		delayTime = 0.2f;
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}
		
		hurtTimeCount += Time.deltaTime;
		if(hurtTimeCount >= delayTime){
			// The leftover time is kept so hits stay on the 0.2 s beat.
			hurtTimeCount -= delayTime;
			if(hurtCount > 0){
				hurtCount --;
				// hurtMax is 6, so hurtPower 60 deals 10 per hit.
				float atk = hurtPower / hurtMax;
				GameEnemyCreate.Static.toBigSkillHurtScopeRect(-playerManagerScript.getRoadScopeMax(), playerManagerScript.getRoadScopeMax(), this.transform.position.z, this.transform.position.z + 20, atk);
			}
		}
	
		timeCount += Time.deltaTime;
		if(timeCount > 4)
		{
			Object.Destroy(this.gameObject);
		}
	}
}
