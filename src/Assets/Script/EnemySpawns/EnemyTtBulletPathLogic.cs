/*
 * Moves a bouncing bullet by its current velocity each frame, then applies gravity to the vertical
 * speed. When the new height would be at or below 0 while moving down, the height is pinned to 0
 * and the vertical speed is reset to bulletSpeedY, so every bounce repeats the same arc. For
 * example, bulletSpeedY 5 and gravity 10 give hops of about 1 second that peak near 1.25 units.
 * After more than 6 seconds of play it deactivates with the timer zeroed.
 */
using UnityEngine;

/// <summary>
/// 追踪弹的形势逻辑。
/// </summary>
public class EnemyTtBulletPathLogic : MonoBehaviour
{
    public float currentSpeedX;         //子弹的速度参数（子弹仍有速度，反复会出现初速度和速度的变化）（可能子弹要调用的数值==对象池内子弹的数值）
    public float currentSpeedY;
    public float currentSpeedZ;
    public float bulletSpeedY;          // 子弹Y轴参数，重置为该参数，可避免重复生成对象池中的子弹 
    public float accOfGravity;          //重力加速度
    public float timeCount;             //不是固定的子弹计时，一切运动的移动都需要时间变量和速度	
	// Use this for initialization
	void Start()
	{
		timeCount = 0;
	}
	
	// Update is called once per frame
	void Update()
    {
        if (GameStateManager.Static.getIsGamePlaying() ==false )
        {
            return;
        }
        float changeX = currentSpeedX * Time.deltaTime;
        float changeY = currentSpeedY * Time.deltaTime;
        float changeZ = currentSpeedZ * Time.deltaTime;
                
        // The position uses the velocity from before this frame's gravity step.
        float finalX = transform.position.x + changeX;
        float finalY = transform.position.y + changeY;
        float finalZ = transform.position.z + changeZ;

        //重力对速度，不断的减速，上升和下降阶段
        currentSpeedY -= accOfGravity * Time.deltaTime;
        //子弹一弹起，速度向上的子弹，Y的速度，会重置为发射子弹刚设置的速度（这样可以不断重复重子弹的逻辑）并且为避免弹起时，小于0 的值引起子弹闪烁的问题，Y又会重置为0 (这样可以不断重复重子弹的逻辑)
        if (finalY <= 0 && currentSpeedY <= 0)     //Y 小于0 后，让起始的速度，一直为当前重置速度
        {
            finalY = 0;
            currentSpeedY = bulletSpeedY;          //bullltSpeedY只是辅助的变量。        
        }

        //将对象放置到最终的位置
        transform.position = new Vector3(finalX, finalY, finalZ);
        //6秒后会消失
        timeCount += Time.deltaTime;
        if (timeCount > 6)
        {

            timeCount = 0;
            gameObject.SetActive(false);
        }
	}
}
