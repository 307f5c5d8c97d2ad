/*
 * Places the object on an out-and-back line: its offset along moveDir is beginSpeed*t -
 * 0.5*accValue*t*t, which peaks at t = beginSpeed/accValue and returns to the start at twice that
 * time. For example, 4 and 4 give a 2-unit peak at 1 second and a return at 2 seconds. beginZ
 * slides back with the map speed each frame, and the object spins about its local Z at one rate in
 * the first half of oneCycleTime and another in the second. It deactivates when oneCycleTime is
 * reached; only timeCount is reset, so the begin fields keep their drifted values.
 */
using UnityEngine;

public class EnemyHxbBulletPathLogic : MonoBehaviour 
{
	//----------------------子弹轨迹控制----------------------------------
	public float beginX;                    //发射的位置
	public float beginY;
	public float beginZ;
    public Vector3 moveDir;                 //发射的朝向，
    public float accValue;                  //加速度的数值
    public float oneCycleTime;              //一个周期的时间
    public float beginSpeed;                //与moveDir共同设置速度的值

	private float timeCount;                //计时
    /*************法球的旋转 探出与收回 *********/
    public float rotateSpeedUp;             //旋转速度，前一半的设置
    public float rotateSpeedDown;           //旋转速度，后一半的设置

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

		timeCount += Time.deltaTime;

		//----------------------------法球的旋转 探出与收回------------------------
		float rotateValue = 0;
		if (timeCount < oneCycleTime / 2 )
		{
            rotateValue = rotateSpeedUp;
        }
        else
        {
            rotateValue = rotateSpeedDown;
        }
		this.transform.Rotate(new Vector3(0, 0, rotateValue * Time.deltaTime));    //将该值挂在在  追踪的参考系上，外后新建的参考系不跟新
        //-------------------------------------------------------------------------------

		//子弹的位置还额外受马儿的参考系的影响
		beginZ = beginZ - MapMoveManager.Static.getMapMoveSpeed() * Time.deltaTime;

		float valueT = beginSpeed * timeCount - 0.5f * accValue * timeCount * timeCount;
		this.transform.position = new Vector3(beginX,beginY,beginZ) + valueT * moveDir;

	

        //一个周期后会消失
        if (timeCount >= oneCycleTime)
		{
			timeCount = 0;
			this.gameObject.SetActive(false);
		}
	}
}
