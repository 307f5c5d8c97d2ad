/*
 * Moves the camera's X toward a scaled copy of the player's X while it is in the follow state.
 * Callers push the player's X through setPlayerPositionX and switch states with toStateFollow or
 * toStateNull.
 */
using UnityEngine;

public class PkCameraFollow : MonoBehaviour 
{
	private const int STATE_NULL = 0;
	private const int STATE_FOLLOW = 1;

	public static PkCameraFollow Static = null;

	private int currentState = 0;

	[SerializeField] private Camera mainCamera;
	private float playerPositionX = 0.0f;

	[SerializeField] float followRate = 0.6f;
	[SerializeField] float followNeedTime = 0.4f;

	public void setPlayerPositionX(float valueP)
	{
		playerPositionX = valueP;
	}

	public void toStateNull()
	{
		currentState = STATE_NULL;
	}

	public void toStateFollow()
	{
		currentState = STATE_FOLLOW;
	}

	void Start () 
	{
		Static = this;
		currentState = STATE_NULL;
		// Replaces whatever was assigned in the inspector with the Camera on this object.
		this.mainCamera = this.GetComponent<Camera>();
	}
	
	void Update () 
	{
		runGameLogic(Time.deltaTime);
	}


	void runGameLogic(float timePassed)
	{
		if(currentState == STATE_FOLLOW)
		{
			float targetPositionX = playerPositionX * followRate;
			Vector3 targetPositionP = new Vector3(targetPositionX, transform.position.y, transform.position.z);

			Vector3 disValueP = targetPositionP - transform.position;
			// Each frame closes this fraction of the remaining gap. Player x=2, rate 0.6, target
			// 1.2, camera at 0, dt 0.02, need 0.4 gives a fraction of 0.05, so the camera moves
			// 0.06. Y and Z of the target equal the current values, so only X changes.
			float toherRateP = timePassed/followNeedTime;

			transform.position += new Vector3(disValueP.x * toherRateP, disValueP.y * toherRateP, disValueP.z * toherRateP);
		}
	}
}
