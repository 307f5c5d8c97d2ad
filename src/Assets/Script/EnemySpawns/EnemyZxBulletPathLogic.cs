/*
 * Moves the object along dir at moveSpeed in the XZ plane and, through checkSpeedYLogic, lowers
 * its height at the rate set by toCheckSpeedY until it is at or below 0.5. toCheckSpeedY must be
 * called with the start position and speed before any descent can happen. After more than 5
 * seconds of play the timer is zeroed, rotation and local position are overwritten, and the object
 * is deactivated.
 */
using UnityEngine;

/// <summary>
/// 直线子弹的轨迹控制
/// </summary>
public class EnemyZxBulletPathLogic : MonoBehaviour 
{
    public Vector3 dir;                     //终点位置与起始位置的向量方向（也是子弹的飞行方向）
    public float moveSpeed;                 //移动速度

    private float timeCount;                //计时

    private const float TARGET_Z = 3.6f;   //目标地点的Z轴位置
    private const float TARGET_Y = 0.5f;   //目标地点的Y轴位置
    private float checkSpeedY;             //速度的变化率。 该速度在Update中调用，控制起始位置的Y值。（子弹在半空中时，让子弹的位置能降至0）

	// Use this for initialization
	void Start () 
	{
		timeCount = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameStateManager.Static.getIsGamePlaying()==false)
		{
			return;
		}

		timeCount += Time.deltaTime;	//记录进行时间

		// dir is not normalized here, so its length scales the speed.
		float changeX = dir.x * moveSpeed * Time.deltaTime;
		float changeZ = dir.z * moveSpeed * Time.deltaTime;
		
		this.transform.position += new Vector3(changeX,0,changeZ);

        checkSpeedYLogic(Time.deltaTime);

		//5秒后会消失
		if (timeCount > 5)
		{
			timeCount = 0;
			this.transform.rotation = new Quaternion(0,0,0,0);
			this.transform.localPosition = new Vector3(0,0,0);
			gameObject.SetActive(false);
		}
	}


    /// <summary>
    /// 所有的子弹检测从出生点移动到Z平面为目标位置的点，那么在movePassed的时间下，Y需要变化的值
    /// </summary>
    /// <param name="beginPosition">发射位置 </param>
    public void toCheckSpeedY(Vector3 beginPosition, float moveSpeed)
    {
        // Example: a start at (0, 1.5, 8.6) with moveSpeed 5 gives (8.6 - 3.6) / 5 = 1 second and
        // a rate of (1.5 - 0.5) / 1 = 1, stored as -1. Starts at or below 0.5 set the rate to 0
        // and leave the height alone.
        if (beginPosition.y > 0.5f)
        {
            //计算时间差
            float timeDurition = (beginPosition.z - TARGET_Z) / moveSpeed;
            //求得Y的平均速度
            this.checkSpeedY = (beginPosition.y - 0.5f) / timeDurition;
            this.checkSpeedY = -Mathf.Abs(this.checkSpeedY);    //必须用负值，用于控制发射时在空中的子弹发生向下的位移
        }
        else
        {
            this.checkSpeedY = 0;
        }
    }

    /// <summary>
    /// 控制在子弹在Y的位置。
    /// </summary>
    /// <param name="timePassed">每帧距离</param>
    public void checkSpeedYLogic(float timePassed)
    {
        if(this.checkSpeedY == 0)
        {
            return;
        }

        // The last step can go a little under 0.5 since it is not clamped.
        if (transform.position.y > 0.5f)
        {
            float changeY = this.checkSpeedY * timePassed;
            transform.position = transform.position + new Vector3(0, changeY, 0);
        }
    }
}
