using UnityEngine;

public class jumpLogic : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag.Contains ("enemyBullet")) 
		{
			// The parent jumps away from the bullet: a bullet to its right sends it left.
			if(other.transform.position.x>transform.position.x){
				transform.parent.SendMessage("toJumpLeft");
			}
			else{
				transform.parent.SendMessage("toJumpRight");
			}

		}
	}
}
