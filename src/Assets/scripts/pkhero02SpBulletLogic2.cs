/*
 * Flies a projectile in two phases: a 0.3 second randomized arc, then a straight spinning flight
 * along dir. toStateMove1 picks the arc's starting velocity. It runs from Start and before each
 * deactivation, so a reactivated object begins with a fresh arc.
 */
using UnityEngine;

public class pkhero02SpBulletLogic2 : MonoBehaviour
{
	private  const int STATE_MOVE_1 				=  1 ;
	private  const int STATE_NORMAL 				=  2 ;


	public Vector3 dir ;
	public float moveSpeed ;
	public float rotateSpeed; //旋转速度
	private float timeCount ;

	private float moveSpeedX; //x当前移动速度
	private float moveSpeedY; //y当前移动速度
	private float moveSpeedZ; //z当前移动速度
	
	private int currentState ;
	
	// Use this for initialization
	void Start ()
	{
		timeCount = 0 ;
		toStateMove1();
	}
	
	public void toStateMove1()
	{
		currentState = STATE_MOVE_1 ;

		// The int overload excludes the max, so the angle is -90..89; for example 30° gives x
		// speed 1.0 and y speed about 0.87.
		float randomValue = Random.Range (-90 , 90);
		float sinValue =  Mathf.Sin (Mathf.Deg2Rad * randomValue);
		float cosValue = Mathf.Cos (Mathf.Deg2Rad * randomValue);

		moveSpeedX = sinValue * 2f;
		moveSpeedY = cosValue * 1f;
		moveSpeedZ = -1 ;

		timeCount = 0 ;
	}

	// Update is called once per frame
	void Update () 
	{
		if (!GameStateManager.Static.getIsGamePlaying ())
		{
			return ;
		}
		if (currentState == STATE_MOVE_1)
		{
			timeCount += Time.deltaTime ;//记录当前的技能攻击时间

			// Y slows by 3 per second and z rises from -1 by 6 per second, so z speed reaches
			// about 0.8 by the end of the 0.3 s arc.
			moveSpeedY -= 3 * Time.deltaTime ;
			moveSpeedZ += 6 * Time.deltaTime ;
			
			//x移动
			float offsetX = moveSpeedX * Time.deltaTime ;
			//y移动
			float offsetY = moveSpeedY * Time.deltaTime ;
			//z移动
			float offsetZ = moveSpeedZ * Time.deltaTime ;
			
			//移动物体
			this.transform.position += new Vector3 (offsetX , offsetY , offsetZ);
			
			if (timeCount >= 0.3f)
			{
				timeCount = 0 ;
				currentState = STATE_NORMAL;
			}
		}
		// Not an else, so the frame that ends the arc also takes the first straight step.
		if (currentState == STATE_NORMAL)
		{
			timeCount += Time.deltaTime ;//记录当前的技能攻击时间
			this.transform.position += dir * Time.deltaTime * moveSpeed;
			this.transform.Rotate (new Vector3 (0 , 0 , rotateSpeed * Time.deltaTime));

			if (timeCount >= 5.0f)
			{
				timeCount = 0;
				toStateMove1 ();
				this.gameObject.SetActive (false);

				return ;
			}
		}
		if (timeCount > 10f)
		{
			timeCount = 0;
			toStateMove1 ();
			this.gameObject.SetActive (false);

			return ;
		}
	}
}
