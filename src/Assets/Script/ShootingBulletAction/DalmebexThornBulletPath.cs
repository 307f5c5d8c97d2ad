/*
 * Runs a thorn through four states that Update dispatches on. It slides from createPosition +
 * appearPosition to createPosition + stopPosition over appearNeedTime, holds for stopTime, then
 * slides to createPosition + disappearPosition over disappearNeedTime and stays there doing
 * nothing. Each state zeroes timeCount as it hands over, and time past a state's end is dropped
 * rather than carried into the next state. There is no pause check.
 */
using UnityEngine;

/// <summary>
/// 击打或延展,延展大小 发生规定方向上的大小变化
/// </summary>
public class DalmebexThornBulletPath : MonoBehaviour
{
    private const int STATE_APPEAR = 1;
    private const int STATE_STOP = 2;
    private const int STATE_DISAPPEAR = 3;
    private const int STATE_END = 4;

    public Vector3 createPosition; //创建位置
    public Vector3 appearPosition;//出现的位置

    public float appearNeedTime; //刺出需要的时间
    public Vector3 stopPosition; //停留的位置
    public float stopTime; //停留的时间
    public Vector3 disappearPosition;//消失的位置
    public float disappearNeedTime;//消失需要的时间

    private float timeCount;//计时器
    private int stateNow;//尖刺当前的状态

    // Use this for initialization
    void Start()
    {
        timeCount = 0;
        stateNow = STATE_APPEAR;  //状态机制1 出现状态
        transform.position = createPosition + appearPosition;//初始位置
    }

    // Update is called once per frame
    void Update()
    {
        switch (stateNow)
        {
            case STATE_APPEAR:
                appearLogic(Time.deltaTime);
                break;
            case STATE_STOP:
                stopLogic(Time.deltaTime);
                break;
            case STATE_DISAPPEAR:
                disappearLogic(Time.deltaTime);
                break;
            case STATE_END:
                break;
            default: break;

        }
    }


    /// <summary>
    /// 出现后移动后，时间计数也在计时，
    /// 直到时间计数 》= 出现所需要的时间是，
    /// 状态机 》 STOP
    /// 将子弹移动到 停止的位置（即STOP时的位置替换原始位置）
    /// </summary>

    private void appearLogic(float timePassed)
    {

        timeCount += timePassed;

        // A zero appearNeedTime meets this test on the first frame, so the thorn snaps to the stop
        // position without reaching the division below.
        if (timeCount >= appearNeedTime)
        {
            transform.position = createPosition + stopPosition;
            timeCount = 0;
            stateNow = STATE_STOP;
        }
        else
        {
            // Linear interpolation: with appearPosition (0, -1, 0), stopPosition (0, 1, 0) and
            // appearNeedTime 0.5, a timeCount of 0.25 gives createPosition + (0, 0, 0).
            transform.position = createPosition + appearPosition + (stopPosition - appearPosition) *
                timeCount / appearNeedTime;
        }
    }

    private void disappearLogic(float timePassed)
    {
        timeCount += timePassed;

        if (timeCount >= disappearNeedTime)
        {

            transform.position = createPosition + disappearPosition;
            timeCount = 0;
            stateNow = STATE_END;
        }
        else
        {
            transform.position = createPosition + stopPosition + (disappearPosition - stopPosition) * timeCount / disappearNeedTime;
        }
    }

    private void stopLogic(float timePassed)
    {

        timeCount += timePassed;

        // The position is not touched while stopped, so it stays where appearLogic snapped it.
        if (timeCount >= stopTime)
        {
            timeCount = 0;
            stateNow = STATE_DISAPPEAR;
        }

    }


}
