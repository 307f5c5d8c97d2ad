/*
 * Moves the object along dir at moveSpeed each frame of play and destroys it once Z drops below
 * -10 or after more than 10 seconds of play. dir is not normalized, so its length scales the
 * speed. While paused, neither the move nor the timer advances.
 */
using UnityEngine;

/// <summary>
/// 光弹的轨迹控制，光弹的方向和移动速度
/// </summary>
public class DalmebexBulletPathBeeline : MonoBehaviour
{
    public Vector3 dir;             //方向
    public float moveSpeed;         //速度

    private float timeCount;        //计时，超过10秒删除子弹


    void Start()
    {
        timeCount = 0;
    }

    void Update()
    {
        if (GameStateManager.Static.getIsGamePlaying() == false)
        {
            return;
        }
        timeCount += Time.deltaTime;

        transform.position += dir * Time.deltaTime * moveSpeed;
        if (transform.position.z < -10)
        {
            GameObject.Destroy(gameObject);
            return;
        }


        //多10秒还没飞完
        if (timeCount > 10)
        {
            GameObject.Destroy(gameObject);
            return;
        }

    }
}
