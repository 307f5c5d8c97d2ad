/*
 * Uses the same closed-form projectile arc from an anchor that starts at the Start position. When
 * the arc is falling and Y reaches 0 or below, the anchor moves to the current point and the timer
 * restarts. The object then launches again with the same initial speeds, repeating the arc across
 * the ground.
 */
using UnityEngine;

/// <summary>
/// 力子弹轨迹与抛物线轨迹完全相同
/// </summary>
public class DalmebexParabolaCyclePath : MonoBehaviour
{
    private Vector3 beginPosition;

    public float speedX;
    public float speedY;
    public float speedZ;
    public float accOfGravity;

    private float timeCount;
    // Use this for initialization
    void Start()
    {
        beginPosition = transform.position;
        timeCount = 0;
    }

    // Update is called once per frame
    void Update()
    {
        timeCount += Time.deltaTime;

        float changeX = speedX * timeCount;
        float changeY = speedY * timeCount - 0.5f * accOfGravity * timeCount * timeCount;
        float changeZ = speedZ * timeCount;

        transform.position = beginPosition + new Vector3(changeX, changeY, changeZ);

       
        Vector3 eurlaAngle = DalmebexMathTools.Static.getEurlaAngleWithSpeed(speedX, speedY - accOfGravity * timeCount, speedZ);
        eurlaAngle.x += -90;
        // speedY - accOfGravity * timeCount is the current vertical speed; requiring it to be
        // negative keeps the bounce from firing right at launch from ground level.
        if ((speedY - accOfGravity * timeCount < 0))
        {
            if(transform.position.y <= 0)   //碰到平面
            {
                beginPosition = transform.position;
                timeCount = 0;
            }
        }
    }
}
