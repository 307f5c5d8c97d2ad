/*
 * Moves the object in a straight line from an anchor point, recomputing the position as anchor +
 * speed * elapsed time, and bounces it in X between scopeMin and scopeMax. When X passes the bound
 * in its direction of travel, speedX flips sign and the anchor and timer restart from the current
 * point, so Y and Z carry on unchanged. A zero speedX never bounces. The pause state is not
 * checked.
 */
using UnityEngine;

/// <summary>
/// 正弦弹弧的逻辑，不再主移动方向上发生偏移，
/// 主要是Remove Block的正弦弹弧子弹部分的逻辑
/// </summary>
public class DalmebexBouncingBulletPath : MonoBehaviour
{
    private Vector3 beginPosition;

    public float speedX;
    public float speedY;        //速度
    public float speedZ; 

    public float scopeMax;      //反弹范围 Max  和  Min
    public float scopeMin;


    private float timeCount;    //为了保证碰撞两边的合理性，将公式移到Update()中执行


    void Start()
    {
        beginPosition = this.transform.position;
        timeCount = 0;
    }
    void Update()
    {
        timeCount += Time.deltaTime;

        float changeX = speedX * timeCount;
        float changeY = speedY * timeCount;
        float changeZ = speedZ * timeCount;

        this.transform.position = beginPosition + new Vector3(changeX, changeY, changeZ);

        //判断是否需要弹回，需要则改变方向，并且改变起始位置和计时器值，面向公式
        if (speedX > 0)
        {
            if (this.transform.position.x > scopeMax)
            {
                speedX = -speedX;
                beginPosition = this.transform.position;
                timeCount = 0;//计时器清0
            }
        }
        else if (speedX < 0)
        {
            if (this.transform.position.x < scopeMin)
            {
                speedX = -speedX;
                beginPosition = this.transform.position;
                timeCount = 0;
            }
        }

    }
}
