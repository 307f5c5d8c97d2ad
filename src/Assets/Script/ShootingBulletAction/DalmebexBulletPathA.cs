/*
 * Puts the object at beginPosition on Start and moves it along the normalized dirVector at
 * bulletSpeed units per second, destroying it once Z passes 30. Normalizing keeps the speed
 * independent of dirVector's length.
 */
using UnityEngine;

/// <summary>
/// SupportTest/GunBoss_1_SpawnSingle_0(Clone)的轨迹控制
/// </summary>
public class DalmebexBulletPathA : MonoBehaviour
{
    public Vector3 beginPosition;
    public Vector3 dirVector;           //方向向量

    public float bulletSpeed = 0.4f;

    void Start()
    {
        //不是所有子弹都要从发射器中产生，有的子弹有特定位置要求（所以写在这里）
        transform.position = beginPosition;
    }

    void Update()
    {
        transform.position += dirVector.normalized * Time.deltaTime * bulletSpeed;
        if (transform.position.z > 30)    //Z轴方向的位移,也影响整个子弹的轨迹
            GameObject.Destroy(gameObject);
    }
}
