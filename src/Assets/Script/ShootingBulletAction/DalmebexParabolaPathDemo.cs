/*
 * Lays out the objects in objList as sample points along one arc every frame. Object i sits at
 * time i * timeSpace, so with timeSpace 0.2 the fourth object shows the position and heading 0.6
 * seconds after launch from beginPosition. Each point uses the same formulas as the parabola
 * bullets, so changing the ranged fields moves the whole row at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 抛物线轨迹的控制
/// </summary>
public class DalmebexParabolaPathDemo : MonoBehaviour
{
    public Vector3 beginPosition;

    [Range(-10, 10)]
    public float speedX;
    [Range(-10, 10)]
    public float speedY;
    [Range(-10, 10)]
    public float speedZ;
    [Range(-10, 10)]
    public float accOfGravity;

    [Range(0, 10)]
    public float timeSpace;//  时间间隔，就是抛物线 两个点的时间跨度

    public List<GameObject> objList = new List<GameObject>();

    void Start()
    {

    }

    void Update()
    {
        int count = objList.Count;   //C#计算便捷个数
        for (int i = 0; i < count; i++)
        {
            float timeCount = i * timeSpace;

            float changeX = speedX * timeCount;
            float changeY = speedY * timeCount - 0.5f * accOfGravity * timeCount * timeCount;
            float changeZ = speedZ * timeCount;


            Vector3 eurlaAngle = DalmebexMathTools.Static.getEurlaAngleWithSpeed(speedX, speedY - accOfGravity * timeCount, speedZ);

            objList[i].transform.position = beginPosition + new Vector3(changeX, changeY, changeZ);
            objList[i].transform.eulerAngles = eurlaAngle;
        }



    }



}
