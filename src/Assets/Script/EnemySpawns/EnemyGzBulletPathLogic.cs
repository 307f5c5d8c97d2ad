/*
 * Moves the object each frame along its own forward direction in the XZ plane. It lowers the
 * height at a fixed rate set by toCheckSpeedY, and turns the yaw toward the middle player once
 * that player is within followDis. The launcher has to call toCheckSpeedY with the start position
 * and speed; otherwise checkSpeedY keeps its default of 0 and the height never changes. While the
 * game is not playing, nothing moves and the lifetime timer stops. The object deactivates after 10
 * seconds of play or once z drops below 0, with the timer zeroed so a reused object starts its
 * lifetime again.
 */
using UnityEngine;

/// <summary>
/// 敌人管子子弹轨迹的控制
/// </summary>
public class EnemyGzBulletPathLogic : MonoBehaviour 
{
    public float followDis;          //跟随的最小距离，敌人开始跟随马儿移动，并拉近
    public float moveSpeed;          //移动速度
    public float angleSpeed;         //角度的变化速度

    private float timeCount;         //计时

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
        if (GameStateManager.Static.getIsGamePlaying() ==false )
        {
            return;
        }


        // Only the X and Z parts of forward are used, so turning in followMiddlePlayerLogic
        // changes the heading while height is left to checkSpeedYLogic.
        Vector3 dirNow = gameObject.transform.forward;
        float changeX = dirNow.x * moveSpeed * Time.deltaTime;
        float changeZ = dirNow.z * moveSpeed * Time.deltaTime;

        this.transform.position += new Vector3(changeX,0,changeZ);

        checkSpeedYLogic(Time.deltaTime);
        
        followMiddlePlayerLogic(Time.deltaTime);

        //10秒后会消失
        timeCount += Time.deltaTime;
        // Start runs once per component, so zeroing timeCount here is what lets a reactivated
        // object live another 10 seconds.
        if(timeCount >=10 )
        {
            timeCount = 0;
            gameObject.SetActive(false);
            return;
        }


        //如果子弹飞出窗口后，也要消失
        if(transform.position.z <0)
        {
            timeCount = 0;
            gameObject.SetActive(false);
            return;
        }

	}


    /// <summary>
    /// 进入误差范围内可以判定为，跟随马儿移动
    /// </summary>
    private void followMiddlePlayerLogic(float timePassed)
    {
        Vector3 playerPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        //求得当前的偏差角度。
        float distance = Vector3.Distance(playerPosition, gameObject.transform.position);
        // The rotation below is rebuilt from this yaw alone, which clears any pitch or roll.
        float eulary = gameObject.transform.rotation.eulerAngles.y;         //角度
        float angleChange = angleSpeed * timePassed;                        //每帧角度变化
        //如果误差在范围内，向马儿位置进行旋转。
        if (distance <= followDis)
        {
            Vector3 dirToPlayerX = this.transform.forward;
            Vector3 dirToPlayerZ = Vector3.Cross(dirToPlayerX, playerPosition - this.transform.position);
            // The Y of the cross product of forward with the direction to the player is positive
            // when the player lies to the right and negative when it lies to the left. On exactly
            // 0 (dead ahead or straight behind) no turn is made. Each frame turns at most
            // angleSpeed * deltaTime degrees.
            if (dirToPlayerZ.y > 0)
            {
                gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, eulary + angleChange, 0));
            }
            else if (dirToPlayerZ.y < 0)
            {
                gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, eulary - angleChange, 0));
            }
        }
    }

    /// <summary>
    /// 所有的子弹检测从出生点移动到Z平面为目标位置的点，那么在movePassed的时间下，Y需要变化的值
    /// </summary>
    /// <param name="beginPosition">发射位置 </param>
    public void toCheckSpeedY(Vector3 beginPosition,float moveSpeed)
    {
        // Example: a start of (0, 2.5, 13.6) with moveSpeed 5 gives timeDurition (13.6 - 3.6) / 5
        // = 2 and checkSpeedY (2.5 - 0.5) / 2 = 1, stored as -1, so the height falls one unit per
        // second. Starts at or below 0.5 get 0, which turns the descent off.
        if(beginPosition.y > 0.5f)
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
        if (this.checkSpeedY == 0)
        {
            return;
        }

        // Descent stops once y is at or below 0.5; the last step can go slightly under that
        // because the step is not clamped.
        if (transform.position.y > 0.5f)
        {
            float changeY = this.checkSpeedY * timePassed;
            transform.position = transform.position + new Vector3(0, changeY, 0);
        }
    }
}
