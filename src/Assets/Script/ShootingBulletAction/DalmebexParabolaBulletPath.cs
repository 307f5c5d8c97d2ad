/*
 * Computes the projectile position in closed form from the Start position: each axis is offset by
 * speed * t, with 0.5 * g * t * t subtracted on Y. The object faces along the current velocity,
 * whose Y part is speedY - g * t. Example: speedY 10 and gravity 20 reach the top at 0.5 seconds,
 * 2.5 units up. There is no ground or pause check.
 */
using UnityEngine;

/// <summary>
/// 抛物线弹道的轨迹控制
/// </summary>
public class DalmebexParabolaBulletPath : MonoBehaviour
{
    private Vector3 beginPosition;

    public float speedX;                    //    三维速度
    public float speedY;
    public float speedZ;
    public float accOfGravity;              //重力加速度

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


        //由速度求得欧拉角度
        Vector3 eurlaAngle = DalmebexMathTools.Static.getEurlaAngleWithSpeed(speedX, speedY - accOfGravity * timeCount, speedZ);
        transform.eulerAngles = eurlaAngle;
	}
}
