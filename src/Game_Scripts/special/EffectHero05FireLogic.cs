using UnityEngine;

/// <summary>
/// Each playing frame, keeps the effect at followTransform's position plus offsetPosition. It
/// destroys itself after 2 s, or as soon as the followed object is gone.
/// </summary>
public class EffectHero05FireLogic : MonoBehaviour {
	private float timeCount;
	public Transform followTransform;
	public Vector3 offsetPosition;
	// Use this for initialization
	void Start () {
		timeCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}
		if(followTransform == null){
			Object.Destroy(this.gameObject);
			return;
		}
		this.transform.position = followTransform.position + offsetPosition;
		timeCount += Time.deltaTime;
		if(timeCount >= 2)
		{
			Object.Destroy(this.gameObject);
		}
	}
}
