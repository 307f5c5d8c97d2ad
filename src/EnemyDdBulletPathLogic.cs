/*
 * Drives a pooled enemy bullet through a cycle. It moves at a fixed velocity for
 * goToStopPositionNeedTime seconds, then holds still for stopTime seconds. It then spawns a second
 * pooled bullet driven by EnemyGzBulletPathLogic, which inherits this bullet's speed, turn rate,
 * follow distance, power and element, and deactivates itself. A four-phase vertical bob runs every
 * frame on top of both phases. Leaving the stop phase resets the phase and bob state to match
 * Start, so a reactivated object replays the full cycle.
 */
using UnityEngine;

public class EnemyDdBulletPathLogic : MonoBehaviour
{

    const int STATE_GO_TO_STOP_POINT = 1;
    const int STATE_STOP = 2;
    const int STATE_TO_CREATE_BULLET_2 = 3;
    const int STATE_NULL = 4;

    public float currentSpeedX;
    public float currentSpeedY;
    public float currentSpeedZ;

    public float goToStopPositionNeedTime;//移动到制定位置所需时间

    public float stopTime;

    public int bulletMouldIndex2;//第二个子弹的模型序号
    public float moveSpeed;//第二个子弹的移动速度
    public float angleSpeed;//第二个子弹的角速度

    public float beginFollowDis = 0;//开始跟踪时的距离

    public int fiveElement;//五行属性
    public float power;//攻击力

    /// <summary>
    /// Shared by both phases and zeroed at each transition, so each phase measures its own elapsed
    /// time.
    /// </summary>
    private float timeCount = 0;//用于计算各个阶段的计数器

    /// <summary>
    /// 1 means moving to the stop point and 2 means stopped; Update acts on no other value.
    /// </summary>
    private int currentState;


    public float upDownSpeedY = 0.12f;
    public float upDownAcc;
    public float upDownNeedTime = 0.15f;
    public float upDownTimeCount = 0;
    public float currentUpDownSpeedY;

    public int currentUpDownState;

    public const int UP_DOWN_STATE_A = 1;
    public const int UP_DOWN_STATE_B = 2;
    public const int UP_DOWN_STATE_C = 3;
    public const int UP_DOWN_STATE_D = 4;


    // Use this for initialization
    void Start()
    {
        timeCount = 0;
        currentState = 1;

        // Acceleration chosen so a bob phase changes the speed by exactly upDownSpeedY over
        // upDownNeedTime; with the defaults it is 0.12 / 0.15 = 0.8 units/s².
        upDownAcc = upDownSpeedY / upDownNeedTime;
        currentUpDownSpeedY = upDownSpeedY;
        currentUpDownState = 1;
        upDownTimeCount = 0;

    }

    // Update is called once per frame
    void Update()
    {
        
        switch (currentState)
        {
            #region 阶段1
            case 1:
                {
                    goToStopPointLogic(Time.deltaTime);
                }
                break;
            #endregion
            #region 阶段2
            case 2:
                {
                    
                    stopLogic(Time.deltaTime);
                }
                break;
            #endregion
        }

        // Runs after the phase step in every state, so the bob continues during both the approach
        // and the stop.
        upDownLogic(Time.deltaTime);
    }

    /// <summary>
    /// Steps through A to D, each lasting upDownNeedTime. With the defaults, A moves up while the
    /// speed grows from 0.12 to 0.24. B moves down while it falls back to 0.12. C moves down at a
    /// constant 0.12 while the tracked speed drops to 0. D moves up while it climbs back to 0.12.
    /// Time past the phase boundary is dropped when the counter resets.
    /// </summary>
    public void upDownLogic(float timePassed)
    {
        switch (currentUpDownState)
        {
            case UP_DOWN_STATE_A:
                {
                    upDownTimeCount += timePassed;
                    float tempY = currentUpDownSpeedY * timePassed;
                    currentUpDownSpeedY = currentUpDownSpeedY + upDownAcc * timePassed;

                    this.transform.position = this.transform.position + new Vector3(0,tempY,0);

                    if (upDownTimeCount >= upDownNeedTime)
                    {
                        currentUpDownState = UP_DOWN_STATE_B;
                        upDownTimeCount = 0;
                    }

                }
                break;
            case UP_DOWN_STATE_B:
                {
                    upDownTimeCount += timePassed;
                    float tempY = currentUpDownSpeedY * timePassed;
                    currentUpDownSpeedY = currentUpDownSpeedY - upDownAcc * timePassed;

                    this.transform.position = this.transform.position - new Vector3(0, tempY, 0);

                    if (upDownTimeCount >= upDownNeedTime)
                    {
                        currentUpDownState = UP_DOWN_STATE_C;
                        upDownTimeCount = 0;
                    }

                }
                break;
            case UP_DOWN_STATE_C:
                {
                    upDownTimeCount += timePassed;
                    // Unlike the other phases, this step uses the base speed rather than
                    // currentUpDownSpeedY.
                    float tempY = upDownSpeedY * timePassed;
                    currentUpDownSpeedY = currentUpDownSpeedY - upDownAcc * timePassed;

                    this.transform.position = this.transform.position - new Vector3(0, tempY, 0);

                    if (upDownTimeCount >= upDownNeedTime)
                    {
                        currentUpDownState = UP_DOWN_STATE_D;
                        upDownTimeCount = 0;
                    }

                }
                break;
            case UP_DOWN_STATE_D:
                {
                    upDownTimeCount += timePassed;
                    float tempY = currentUpDownSpeedY * timePassed;
                    currentUpDownSpeedY = currentUpDownSpeedY + upDownAcc * timePassed;

                    this.transform.position = this.transform.position + new Vector3(0, tempY, 0);

                    if (upDownTimeCount >= upDownNeedTime)
                    {
                        currentUpDownState = UP_DOWN_STATE_A;
                        upDownTimeCount = 0;
                    }

                }
                break;
        }


        
    }

    private void goToStopPointLogic(float timePassed)
    {
        // If this frame would pass the target time, only the remaining time is applied. For
        // example, with a need time of 1.0, a count of 0.98 and a frame of 0.05, the bullet moves
        // for 0.02 s, so the total travel is always velocity times need time.
        if(timeCount + timePassed >= goToStopPositionNeedTime)
        {
            //计算剩余的时间
            timePassed = goToStopPositionNeedTime - timeCount;

            //计算移动的距离
            float tempX = currentSpeedX * timePassed;
            float tempY = currentSpeedY * timePassed;
            float tempZ = currentSpeedZ * timePassed;

            this.transform.position = this.transform.position + new Vector3(tempX,tempY,tempZ);

            // The counter restarts so stopLogic measures stopTime from zero.
            timeCount = 0;
            currentState = 2;
            
        }
        else
        {
            //记录时间
            timeCount += timePassed;

            //计算移动的距离
            float tempX = currentSpeedX * timePassed;
            float tempY = currentSpeedY * timePassed;
            float tempZ = currentSpeedZ * timePassed;

            this.transform.position = this.transform.position + new Vector3(tempX, tempY, tempZ);
        }
    }

    private void stopLogic(float timePassed)
    {
        timeCount += timePassed;
        if(timeCount >= stopTime)
        {
            // Must run before SetActive(false), because toCreateGzBullet returns early when this
            // object is inactive.
            toCreateGzBullet();
            timeCount = 0;
            currentState = 1;

            // Restores the bob to its Start values so a pooled reuse starts the motion from phase
            // A.
            upDownAcc = upDownSpeedY / upDownNeedTime;
            currentUpDownSpeedY = upDownSpeedY;
            currentUpDownState = 1;
            upDownTimeCount = 0;
            
            this.gameObject.SetActive(false);
        }
    }

    private void toCreateGzBullet()
    {
        if (!this.gameObject.activeSelf)
        {
            return;
        }

        // The pooled object is placed under the same parent at this bullet's position and
        // rotation.
        GameObject obj = EnemyBulletCreator.Static.getBulletPoolObject(bulletMouldIndex2);
        obj.transform.parent = this.gameObject.transform.parent;
        obj.transform.position = this.transform.position;
        obj.AddComponent<mapMoveScript>();
        obj.AddComponent<EnemyGzBulletPathLogic>();
        obj.transform.rotation = this.transform.rotation;
        // A reused pooled object may already carry components added on earlier spawns, so the last
        // entry is taken as the component just added.
        EnemyGzBulletPathLogic[] tempPath = obj.GetComponents<EnemyGzBulletPathLogic>();
        EnemyGzBulletPathLogic enemyPath = tempPath[tempPath.Length - 1];
        enemyPath.moveSpeed = moveSpeed;
        enemyPath.angleSpeed = angleSpeed;
        enemyPath.followDis = beginFollowDis;
        enemyPath.toCheckSpeedY(obj.transform.position, moveSpeed);

        // The pooled object must already have an EnemyBulletInfo; GetComponent gives null
        // otherwise and the assignments would throw.
        EnemyBulletInfo info = obj.GetComponent<EnemyBulletInfo>();
        info.power = power;
        info.elementValue = fiveElement;
    }

}
