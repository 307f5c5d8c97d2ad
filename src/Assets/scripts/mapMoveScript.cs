/*
 * While MapMoveManager reports the map moving, slides this object toward negative world z at the
 * shared map speed.
 */
using UnityEngine;

public class mapMoveScript : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {


		if(!MapMoveManager.Static.getIsMapMoving())
		{
			return;
		}


		transform.position += new Vector3(0,0,-MapMoveManager.Static.getMapMoveSpeed() * Time.deltaTime);			
	}





}
