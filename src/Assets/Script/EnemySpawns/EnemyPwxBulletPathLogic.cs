/*
 * Flies a projectile by stepping its velocity: gravity lowers speedY each frame, the position
 * moves by the velocity, and the heading is taken from the velocity through DalmebexMathTools. On
 * the first frame it is at or below ground while falling, it spawns effect bigBangIndex at ground
 * level under itself and hides and releases aimObj; until then aimObj stays just above the ground
 * under the bullet. It keeps falling after the blast and deactivates below y = -10.
 */
using UnityEngine;

/// <summary>
/// 抛物线形子弹的描述
/// </summary>
public class EnemyPwxBulletPathLogic : MonoBehaviour
{
    public float speedX;                    //发射时的速度x轴 y轴 z轴
    public float speedY;
    public float speedZ;
    public float accOfGravity;              //重力加速度。

    private bool isAlreadyCreateBigBang;    //是否已经创建了爆炸

    public int bigBangIndex;                //爆炸的Index
    public GameObject aimObj;               //落地时的瞄准器
	// Use this for initialization
	void Start() 
    {
        isAlreadyCreateBigBang = false;
	}
	
	// Update is called once per frame
	void Update()
	{
        if (GameStateManager.Static.getIsGamePlaying() ==false )
        {
            return;
        }
        //处理速度
        speedY = speedY - accOfGravity * Time.deltaTime;
        //处理偏移
        float changeX = speedX * Time.deltaTime;
        float changeY = speedY * Time.deltaTime;
        float changeZ = speedZ * Time.deltaTime;
        this.transform.position += new Vector3(changeX,changeY,changeZ);
        //由速度求得角度
        Vector3 eurlaAngle = DalmebexMathTools.Static.getEurlaAngleWithSpeed(speedX, speedY, speedZ);
        this.transform.eulerAngles = eurlaAngle; 
        //到达地面爆炸
        if (transform.position.y <= 0 && speedY < 0 && isAlreadyCreateBigBang == false)
        {
            isAlreadyCreateBigBang = true;
            GameEffectCreator.Static.toCreateEffect(bigBangIndex, new Vector3(transform.position.x, 0, transform.position.z));
            aimObj.SetActive(false);
            aimObj = null;
        }
        //瞄准镜的位置跟随子弹
        if(aimObj != null)
        {
            aimObj.transform.position = new Vector3(transform.position.x,0.03f,transform.position.z);
        }

        //一定时间后飞出摄像机范围，消失
        if(transform.position.y < -10)
        {
            // Start runs only once per component, so the flag has to be cleared here for a reused
            // bullet to explode again; the speed fields are not restored here.
            isAlreadyCreateBigBang = false;     //注意，要将同样的内存重新赋值为false
            gameObject.SetActive(false);        //重要
        }
	}
}
