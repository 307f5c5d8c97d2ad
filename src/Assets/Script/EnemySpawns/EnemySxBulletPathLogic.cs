/*
 * Computes the position each frame as a straight run from the begin point along dir at moveSpeed,
 * plus a side swing of offsetMaxLength along offsetDir times sin(angleChangeSpeed * t). It then
 * faces the bullet along the step it just made. beginZ is shifted back by the map speed each frame
 * so the path travels with the scrolling ground. After more than 5 seconds of play the timer and
 * angle are zeroed and the object is deactivated.
 */
using UnityEngine;

/// <summary>
/// 敌人水箭头子弹路径表现
/// </summary>
public class EnemySxBulletPathLogic : MonoBehaviour 
{

	public float beginX;                //发射的位置
	public float beginY;
	public float beginZ;
    public Vector3 dir;                 //发射的朝向，
    public float moveSpeed;             //移动速度

	private float timeCount;            //计时
    private float sinAngle;             //sin函数的参数，角度随时间变化的值

    public float angleChangeSpeed;      //角度的变化率，（整个公式的放大倍数），指机器反转的速度
    public Vector3 offsetDir;           //扰动的方向
    public float offsetMaxLength;       //扰动的最大长度

	// Use this for initialization
	void Start ()
	{
		timeCount = 0;
        sinAngle = 0;
	}

	// Update is called once per frame
	void Update () 
	{
		if(GameStateManager.Static.getIsGamePlaying()==false)
		{
			return;
		}

        //记录上一帧的位置
        Vector3 previousPosition = this.transform.position;

		timeCount += Time.deltaTime;		//记录时间

		//子弹的位置还额外受马儿的参考系的影响
		beginZ = beginZ - MapMoveManager.Static.getMapMoveSpeed() * Time.deltaTime;

		Vector3 valueT = new Vector3(beginX, beginY, beginZ) + dir * timeCount * moveSpeed;	//主运动的方向
        

        /********************************************************************** 横向偏移运动
         *  处理偏移，例如 水箭头的左右摆动，需要主运动的方向，
         *  然后新建一个横向偏移的方向，还需要偏移的最大值，然后以原最大值为振幅，进行Sin级数的运动，
         *  然后不断记录时间，使得sin级数，旋转，迁移对应的运动
         *************************************************************************/
        sinAngle = angleChangeSpeed * timeCount;                                                //sin函数的参数，角度的计算公式
        // The angle is in radians: with angleChangeSpeed 3.14 the swing goes side to side and back
        // about every 2 seconds, and with offsetMaxLength 0.5 it reaches 0.5 units either side of
        // the main line.
        Vector3 valueS = valueT + offsetMaxLength * offsetDir * Mathf.Sin(sinAngle);           //横向偏移运动的最大幅度 * 偏移方向 * 正弦级数。（Unity中三角函数使用的是弧度，）

		//转换为子弹的位置
		this.transform.position = valueS;

        //根据偏移量求得发射时子弹的角度
        if (Vector3.Distance(valueS, previousPosition) > 0)
        {
            this.transform.rotation = DalmebexMathTools.Static.getQuaternion(valueS - previousPosition);
        }

        //五秒后会消失
        if (timeCount > 5)
		{
		    this.transform.rotation = new Quaternion(0, 0, 0, 0);
			timeCount = 0;
            sinAngle = 0;
            gameObject.SetActive(false);
		}
	}
}
