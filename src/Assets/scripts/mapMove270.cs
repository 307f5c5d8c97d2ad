/*
 * Moves this object each frame along moveVector270 at the shared map speed. Once its world z
 * reaches -10, it jumps 50 to 51 units forward, so it loops.
 */
using UnityEngine;

public class mapMove270 : MonoBehaviour {

	private	float	positionZ;

	void Start () {
	
	}
	
	void Update () {

		transform.Translate(MapMoveManager.Static.getMapMoveSpeed() * MapMoveManager.moveVector270 * Time.deltaTime);
		
		if(transform.position.z <= -10)
		{
			transform.position += new Vector3(Random.Range(-0.05f,0.05f),0,Random.Range(50f,51f));
		}

	}
}
