using UnityEngine;

public class jumpHero02Logic : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Contains matches any tag that includes "enemyBullet" as a substring.
		if (other.tag.Contains ("enemyBullet")) 
		{
			if(GameStateManager.Static.judgeIsEnemyBulletCanEffect())
			{
				// Requires a parent; the parent receives the hit collider.
				transform.parent.SendMessage("toColliderJump",other);
			}			
		}
	}
}
