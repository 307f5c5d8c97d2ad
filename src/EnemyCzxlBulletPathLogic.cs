/*
 * Drives a falling enemy projectile through two states. After a wait, it jumps to a random x/z
 * point inside the set scope, at a height from which a fall from rest under gravity takes about
 * dropTime seconds. It then falls each frame while a ground marker follows beneath it. On first
 * reaching y <= 0 it spawns a ground effect and hides the marker, and below y = -10 it deactivates
 * itself. Scope, gravity, drop time and aimObj are read when the wait ends, so set them before
 * then.
 */
using UnityEngine;

public class EnemyCzxlBulletPathLogic : MonoBehaviour
{
    #region 特殊变量
    private float speedX; //x方向上的速度
    public float speedY; //y方向上的速度
    public float speedZ;    //z方向上的速度

    public float accOfGravity;

    //一些特殊的变量
    private float timeCount;
    private bool isAlreadyCreateBigBang = false;
    public int bigBangIndex;
    public GameObject aimObj;

    #endregion

    #region 重要变量

    /// <summary>
    /// Used only to derive the starting height 0.5*g*t^2; e.g. gravity 10 and drop time 2 give a
    /// start 20 units up.
    /// </summary>
    private float dropTime;//从开始到落地的总时间

    private float waitTime;//等待阶段的总时间

    private int currentState = 0;//默认为第0个阶段

    const int STATE_WAIT = 0;
    const int STATE_NORMAL = 1;
    #endregion
    #region 范围相关

    private float scopeMinX;
    private float scopeMaxX;
    private float scopeMinZ;
    private float scopeMaxZ;
    

    public void setScopeX(float min, float max) { scopeMinX = min; scopeMaxX = max; }
    public void setScopeZ(float min, float max) { scopeMinZ = min; scopeMaxZ = max; }

    #endregion
    #region 类成员函数

    //设置重力加速度的初始值
    public void setGravity(float valueP) { accOfGravity = valueP; }
    //设置总的落地时间
    public void setDropTime(float valueP) { dropTime = valueP; }

    /// <summary>
    /// Restarts the wait phase with a new duration; clearing timeCount measures the wait from this
    /// call.
    /// </summary>
    public void toStateWait(float valueP)
    {
        waitTime = valueP;
        currentState = STATE_WAIT;
        timeCount = 0;
    }
    #endregion

    #region Unity MonoBehaviour 类视图
    void Start()
    {
        timeCount = 0;
        isAlreadyCreateBigBang = false;

    }

    void Update()
    {
        // While play is paused no time accumulates, so both the wait and the fall freeze.
        if (!GameStateManager.Static.getIsGamePlaying())
        {
            return;
        }

        switch (currentState)
        {
            case STATE_WAIT:
                {
                    timeCount += Time.deltaTime;
                    if (timeCount >= waitTime)
                    {
                        // Speeds are zeroed so each fall starts from rest, which the height
                        // formula below assumes.
                        speedX = 0;
                        speedY = 0;
                        speedZ = 0;
                        float tempPositionX = Random.Range(scopeMinX, scopeMaxX);
                        float tempPositionY = 0.5f * accOfGravity * dropTime * dropTime;
                        float tempPositionZ = Random.Range(scopeMinZ,scopeMaxZ);

                        this.transform.position = new Vector3(tempPositionX, tempPositionY, tempPositionZ);
                        currentState = STATE_NORMAL;
                        aimObj.SetActive(true);
                    }

                }
                break;
            case STATE_NORMAL:
                {
                    timeCount += Time.deltaTime;
                    // Gravity updates the vertical speed before the position moves, so each frame
                    // moves with the already-updated speed.
                    speedY = speedY - accOfGravity * Time.deltaTime;

                    float disX = speedX * Time.deltaTime;
                    float disY = speedY * Time.deltaTime;
                    float disZ = speedZ * Time.deltaTime;
                    this.transform.position += new Vector3(disX,disY,disZ);


                    // The flag limits the effect to one per fall even though y stays below zero on
                    // later frames; the effect sits at ground level y = 0.
                    if (this.transform.position.y <= 0 && !isAlreadyCreateBigBang)
                    {
                        isAlreadyCreateBigBang = true;
                        GameEffectCreator.Static.toCreateEffect(bigBangIndex, new Vector3(this.transform.position.x, 0, this.transform.position.z));
                        aimObj.SetActive(false);
                        aimObj = null;
                    }
                    if(aimObj != null)
                    {
                        aimObj.transform.position = new Vector3(this.transform.position.x, 0.03f, this.transform.position.z);
                    }

                    // Start runs once, so the counter and landing flag are reset here so the next
                    // wait and fall start from the same state.
                    if (this.transform.position.y < -10)
                    {
                        timeCount = 0;
                        isAlreadyCreateBigBang = false;
                        this.gameObject.SetActive(false);
                    }

                }
                break;
        }


        
    }
    #endregion

}
