/*
 * Places the object at beginPosition on Start, then moves it along dirVector at bulletSpeed each
 * frame. The length of dirVector scales the speed, and nothing here stops or removes the object.
 */
using UnityEngine;

/// <summary>
/// 炸弹弹道，几乎相同
/// E5M5/enemy5_paozhu_pingciPaoBomb_Bullet(Clone)
/// 有设置初始位置
/// </summary>
public class DalmebexBulletPathC : MonoBehaviour
{
    public Vector3 beginPosition;
    public Vector3 dirVector;

    public float bulletSpeed = 0.4f;

    void Start()
    {
        transform.position = beginPosition;
    }

    void Update()
    {
        transform.position += dirVector * Time.deltaTime * bulletSpeed;      //在Update中调用变量。受另外的函数影响，所以将子弹做成方法比较方便。一次就调用完Start中产生的子弹
    }
}
