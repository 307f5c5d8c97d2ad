/*
 * Flies the object to targetPosition on an arc. After a 0.05 second Invoke, a coroutine runs each
 * frame: it points the object at the target, tilts it up by beginShootAngle scaled by the share of
 * the start distance still left, and moves it forward. Update keeps the second child on the ground
 * right under the bullet, so at least two children are needed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 子弹以弧线飞向目标位置
/// </summary>
public class DalmebexBulletPathB : MonoBehaviour
{
    public Vector3 beginPosition;
    public Vector3 targetPosition;
    [Range(0.1f, 5)]
    public float moveSpeed;
    [Range(20, 70)]
    public float beginShootAngle;
    float distanceToTarget;//子弹飞行目标的开始距离

    bool isRunning = true;

    void Start()
    {

    }

    void Awake()
    {
        transform.rotation = Quaternion.Euler(0, 0, 0);
        transform.position = beginPosition;     //不是所有子弹都受发射器的创建，的所以把，统一设置子弹的起始位置
        distanceToTarget = Vector3.Distance(beginPosition, targetPosition);
        Invoke("shoot", 0.05f);                 //影响子弹的最终发射点
    }

    void shoot()
    {
        StartCoroutine("toShoot");
    }

    void Update()
    {
        //子弹的Shandow将跟随子弹位置
        transform.GetChild(1).position = new Vector3(transform.position.x, 0, transform.position.z);        //直接获取跟随子弹的位置
    }


    /// <summary>
    /// 控制子弹向前发射的弧度
    /// </summary>
    private IEnumerator toShoot()
    {
        while (isRunning)
        {
            transform.LookAt(targetPosition, Vector3.up);
            // Example: with beginShootAngle 40 and half the start distance left, the angle is 20
            // and the next line pitches the nose up 20 degrees. The Min keeps the factor at most 1
            // if the bullet is farther away than it started.
            float angle = Mathf.Min(1, Vector3.Distance(transform.position, targetPosition) / distanceToTarget) * beginShootAngle;
            transform.rotation = transform.rotation * Quaternion.Euler(Mathf.Clamp(-angle, -beginShootAngle, beginShootAngle), 0, 0);
            float currentDist = Vector3.Distance(transform.position, targetPosition);
            // The step is capped at the remaining distance so the bullet never passes the target;
            // the loop ends once it is within 0.1.
            transform.Translate(Vector3.forward * Mathf.Min(moveSpeed * Time.deltaTime, currentDist));
            if (currentDist <= 0.1f)
            {
                isRunning = false;
            }
            yield return null;
        }
    }

}
