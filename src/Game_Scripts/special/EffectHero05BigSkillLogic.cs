using UnityEngine;

/// <summary>
/// Runs a timed three-stage effect. Each stage turns on one of the first three child objects and
/// deals a third of hurtPower across the road width from 10 behind to 10 ahead of the effect. Stage
/// A starts in Start, B follows 0.3 s later and C 0.5 s after B. The end state comes 0.3 s after C,
/// and the object is destroyed 1.5 s after that. Stage timers only advance while the game is
/// playing.
/// </summary>
public class EffectHero05BigSkillLogic : MonoBehaviour {
	public const int STATE_NULL = 0;
	public const int STATE_A = 1;
	public const int STATE_B = 2;
	public const int STATE_C = 3;
	public const int STATE_END = 4;
	public GameObject objectA;
	public GameObject objectB;
	public GameObject objectC;
	private int currentState;
	private float timeCount;
	private int hurtCount;
	private int hurtMax = 0;
	public float hurtPower;
	// Use this for initialization
	void Start () {
		
		hurtCount = 3;
		hurtMax = hurtCount;
		
		// The prefab needs at least three children, in A, B, C order; these replace any objects
		// set in the inspector.
		objectA = this.transform.GetChild(0).gameObject;
		objectB = this.transform.GetChild(1).gameObject;
		objectC = this.transform.GetChild(2).gameObject;
		
		// Stage A hits at once. hurtPower must already be set, as GameEffectCreator does right
		// after it instantiates the effect.
		toStateA();
		
	}
	
	private void toStateA(){
		currentState = STATE_A;
		objectA.SetActive(true);
		timeCount = 0;
		
		// hurtMax is 3, so hurtPower 90 deals 30 in each of the three stages.
		float atk = hurtPower / hurtMax;
		GameEnemyCreate.Static.toBigSkillHurtScopeRect(-playerManagerScript.getRoadScopeMax(), playerManagerScript.getRoadScopeMax(), this.transform.position.z - 10, this.transform.position.z + 10, atk);
	}
	
	private void toStateB(){
		currentState = STATE_B;
		objectB.SetActive(true);
		timeCount = 0;
		
		float atk = hurtPower / hurtMax;
		GameEnemyCreate.Static.toBigSkillHurtScopeRect(-playerManagerScript.getRoadScopeMax(), playerManagerScript.getRoadScopeMax(), this.transform.position.z - 10, this.transform.position.z + 10, atk);
	}
	
	private void toStateC(){
		currentState = STATE_C;
		objectC.SetActive(true);
		timeCount = 0;
		
		float atk = hurtPower / hurtMax;
		GameEnemyCreate.Static.toBigSkillHurtScopeRect(-playerManagerScript.getRoadScopeMax(), playerManagerScript.getRoadScopeMax(), this.transform.position.z - 10, this.transform.position.z + 10, atk);
	}
	
	private void toStateEnd(){
		currentState = STATE_END;
		timeCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}
		float deltaTime = Time.deltaTime;
		timeCount += deltaTime;
		// Each stage resets timeCount, so every threshold is measured from the start of its own
		// stage.
		switch(currentState){
		case STATE_A:
			if(timeCount > 0.3f){
				toStateB();
			}
			break;
		case STATE_B:
			if(timeCount > 0.5f){
				toStateC();
			}
			break;
		case STATE_C:
			if(timeCount > 0.3f){
				toStateEnd();
			}
			break;
		case STATE_END:
			if(timeCount > 1.5f){
				Object.Destroy(this.gameObject);
			}
			break;
		}
	}
}
