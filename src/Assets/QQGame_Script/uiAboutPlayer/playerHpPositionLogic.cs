/*
 * Each playing frame, sets the bar's local position to localPosition plus its parent's
 * curved-world shift, computed as the offset position minus the true position.
 */
using UnityEngine;

/// <summary>
/// 血条位置弯曲处理logic
/// </summary>
public class playerHpPositionLogic : MonoBehaviour {

	Vector3 localPosition = new Vector3(0f,1.2f,0f);

	void Start () 
	{
		
	}

	void Update () 
	{
		if (GameStateManager.Static.getIsGamePlaying () == false) 
		{
			return;
		}
		Vector3 nowPosition = this.transform.parent.transform.position;
		Vector3 offsetPosition = DalmebexCurvedWorldTools.Static.getOffsetVector3 (nowPosition);
		this.transform.localPosition = localPosition + (offsetPosition - nowPosition);
	}
}
