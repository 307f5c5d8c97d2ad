using UnityEngine;

public class EffectHitDestroyLogic : MonoBehaviour {
	/// <summary>
	/// Lifetime in seconds of play time, counted down and settable per prefab.
	/// </summary>
	public float timeCount = 5;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}
		timeCount -= Time.deltaTime;
		if(timeCount <= 0){
			timeCount = 5;
			Object.Destroy(gameObject);
		}
	}
}
