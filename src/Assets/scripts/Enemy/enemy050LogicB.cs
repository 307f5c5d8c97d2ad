/*
 * Drives one boss-type enemy through a state machine held in currentState and advanced each frame
 * from Update through runGameLogic. Most states wait for their Animator clip's normalizedTime to
 * reach 1 before switching. The cycle runs debut, then a tilt-and-face phase, then attack, stand
 * still, a random left or right move, and back to attack. loadLevelIni must fill hit points,
 * speeds, the bullet offset and the bullet types, and setBossHp must supply the health bar, before
 * damage arrives through toHurt, OnTriggerEnter, toBigSkillHurt or toForceDead. Hits flash the
 * body's material briefly, and the death path notifies the managers once, guarded by isDead, then
 * destroys the object when the death clip ends.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;

public class enemy050LogicB : MonoBehaviour
{
    /// <summary>
    /// 当前特性可以克制的五行，采用int值代替，需要策划根据实际需求来制定对应的int值
    /// 目前锁定为0=金，1=木，2=水，3=火，4=土
    /// </summary>
    public const int ownFiveElement = 2;

    /// <summary>
    /// State codes stored in currentState and dispatched by runGameLogic; WAIT_FOR and RECYCLE have
    /// empty cases, so an object in either state does nothing per frame.
    /// </summary>
    private const int STATE_WAIT_FOR = 0;
    private const int STATE_DEBUT = 1;
    private const int STATE_ATTACK = 2;
    private const int STATE_MOVE_LEFT = 3;
    private const int STATE_MOVE_RIGHT = 4;
    private const int STATE_STAND_STILL = 5;
    private const int STATE_DEAD = 20;
    private const int STATE_RECYCLE = 30;
    private const int STATE_CHECK_BODY_ANGLE_X = 60;

    /// <summary>
    /// 根据载入参数动态初始化
    /// </summary>
    private const int INI_HP = 0;
    /// <summary>
    /// Positions of fields in the comma-separated level string read by loadLevelIni; after index
    /// 11, the bullet names start at index 12.
    /// </summary>
    private const int INI_ATTACK = 1;
    private const int INI_STAND_STILL_SPEED = 2;
    private const int INI_REST_ROTATE_SPEED = 3;
    private const int INI_BODY_ANGLE_X = 4;
    private const int INI_MOVE_SPEED = 5;
    private const int INI_ANI_MOVE_SPEED = 6;
    private const int INI_ROAD_DIS = 7;
    private const int INI_BULLET_POSITION_X = 8;
    private const int INI_BULLET_POSITION_Y = 9;
    private const int INI_BULLET_POSITION_Z = 10;
    private const int INI_BULLET_TYPE_COUNT = 11;

    /// <summary>
    /// Holds one of the STATE_ codes and is set only by the toState methods.
    /// </summary>
    private int currentState;
    private float currentHp;
    /// <summary>
    /// totalHp is the divisor for the boss bar percentage and the damage toForceDead applies;
    /// loadLevelIni also sets currentHp equal to it.
    /// </summary>
    private float totalHp;
    private Animator animator;

    /// <summary>
    /// Hashes of Animator state names, compared against shortNameHash to tell which clip is
    /// playing; the attack state is the one named attack2.
    /// </summary>
    private int ani_debutState = Animator.StringToHash("debut");
    private int ani_waitForState = Animator.StringToHash("waitFor");
    private int ani_idleState = Animator.StringToHash("idle");
    private int ani_moveState = Animator.StringToHash("move");
    private int ani_attackState = Animator.StringToHash("attack2");
    private int ani_deadState = Animator.StringToHash("dead");

    /// <summary>
    /// 角色自主旋转角速度，单位（角度/秒）
    /// </summary>
    public float restRotateSpeed;

    /// <summary>
    /// 角色固定x轴旋转角度
    /// </summary>
    public float bodyAngleX;

    /// <summary>
    /// 移动速度，单位（像素/秒）
    /// </summary>
    private float moveSpeed;

    /// <summary>
    /// 移动动画帧速
    /// </summary>
    private float aniMoveSpeed;

    /// <summary>
    /// 在地图中，距离两边的最小距离
    /// </summary>
    private float roadDis;

    /// <summary>
    /// 辅助动画巡航平滑的变量
    /// </summary>
    private float moveAniEffectMin = 0.22f;
    /// <summary>
    /// Together with moveAniEffectMin, bounds the window of the move clip's normalized time, 0.22
    /// to 0.9, in which the body actually translates, so the start and end of the clip play in
    /// place.
    /// </summary>
    private float moveAniEffectMax = 0.9f;

    /// <summary>
    /// 生命万分比标签，用来计算属性
    /// </summary>
    private float hpRate;

    /// <summary>
    /// 站立不动动画速度
    /// </summary>
    private float standStillSpeed;

    /// <summary>
    /// True while a hit flash is showing; it blocks another flash and another changeShader Invoke
    /// until changeShader clears it.
    /// </summary>
    private bool isBeAttack;

    /// <summary>
    /// Set once by toStateDead and never cleared; every damage entry point except toHurt checks it
    /// first.
    /// </summary>
    private bool isDead;

    /// <summary>
    /// 上半身子弹发射点
    /// </summary>
    public Vector3 bulletCreateVec1;

    /// <summary>
    /// Bullet indices resolved from names in the level string; toAttack2 picks one at random, so it
    /// needs at least one entry.
    /// </summary>
    private List<int> ownBulletIndexList;

    /// <summary>
    /// Last bullet creator returned by toAttack2; toStateDead sends it toStateDead only when it
    /// exists and is active.
    /// </summary>
    private GameObject bulletCreater1;

    private float attackValue1;

    /// <summary>
    /// Original and hit-flash material values captured by initOwnShader; hit code swaps to the
    /// beAttack pair and changeShader restores the normal pair.
    /// </summary>
    private float material_normal_Brigness;
    private Color material_normal_Color;
    private float material_beAttack_Brigness;
    private Color material_beAttack_Color;

    /// <summary>
    /// Passed to the player manager when this enemy dies; set through setHeroId.
    /// </summary>
    private int heroId;

    /// <summary>
    /// Boss health bar object that toHurt messages on every hit.
    /// </summary>
    private GameObject bossHp;

    // Use this for initialization
    void Start()
    {
        this.isBeAttack = false;
        this.isDead = false;
        // The Animator must be fetched before toStateDebut, which plays a clip on it.
        this.animator = this.gameObject.GetComponent<Animator>();

        this.toStateDebut();

        // Captures the first child's material colour and brightness; every flash and restore in
        // this class reads or writes that same child's renderer.
        this.initOwnShader();
    }

    /// <summary>
    /// 初始化各自的材质指标
    /// </summary>
    private void initOwnShader()
    {
        //获取身体模型对象
        Transform body = this.transform.GetChild(0);

        //记录下原来的颜色
        this.material_normal_Color = body.GetComponent<Renderer>().material.color;
        // Brightness is the shader float _V_CW_IBL_Intensity; the flash writes 4 into it and
        // changeShader writes this saved value back.
        this.material_normal_Brigness = body.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");

        //注意这里要特别的将震动颜色计算好
        //颜色初始化等于原始，亮度倍增
        this.material_beAttack_Color = this.material_normal_Color;
        // Only brightness differs between the two looks, since the flash colour is copied from the
        // normal colour.
        this.material_beAttack_Brigness = 4f;
    }

    /// <summary>
    /// 休眠待机状态
    /// </summary>
    private void toStateWaitFor()
    {
        this.currentState = STATE_WAIT_FOR;
        this.animator.Play(this.ani_waitForState);
    }

    /// <summary>
    /// 角色登场动画，强制根据状态来控制
    /// </summary>
    private void toStateDebut()
    {
        this.currentState = STATE_DEBUT;
        this.animator.Play(this.ani_debutState);
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing moves or changes state while the game is not playing, and the road clamp below
        // is skipped too.
        if (!GameStateManager.Static.getIsGamePlaying())
        {
            return;
        }

        this.runGameLogic(Time.deltaTime);

        //检查位置合法性
        if (this.transform.position.x < playerManagerScript.getRoadScopeMin())
        {
            // The clamp runs after the state logic, so whatever a state did this frame, x ends
            // inside the road scope; the move states use a tighter clamp with roadDis.
            this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), this.transform.position.y, this.transform.position.z);
        }
        if (this.transform.position.x > playerManagerScript.getRoadScopeMax())
        {
            this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), this.transform.position.y, this.transform.position.z);
        }
    }

    /// <summary>
    /// 角色AI流程逻辑算法
    /// </summary>
    /// <param name="timePassed">Time passed.</param>
    void runGameLogic(float timePassed)
    {
        // Time.deltaTime is zero when the time scale is zero, so this freezes the state machine
        // and keeps a zero timePassed out of the rotation lerps below.
        if (timePassed == 0f)
        {
            return;
        }

        switch (this.currentState)
        {
            case STATE_WAIT_FOR:
            break;

            case STATE_DEBUT:
            this.debutLogic(timePassed);
            break;

            case STATE_CHECK_BODY_ANGLE_X:
            this.checkBodyAngleXLogic(timePassed);
            break;

            case STATE_ATTACK:
            this.attackLogic(timePassed);
            break;

            case STATE_MOVE_LEFT:
            this.moveLeftLogic(timePassed);
            break;

            case STATE_MOVE_RIGHT:
            this.moveRightLogic(timePassed);
            break;

            case STATE_STAND_STILL:
            this.standStillLogic(timePassed);
            break;

            case STATE_DEAD:
            this.deadLogic(timePassed);
            break;

            case STATE_RECYCLE:
            break;
        }
    }

    /// <summary>
    /// 死亡逻辑
    /// </summary>
    /// <param name="timePassed">Time passed.</param>
    void deadLogic(float timePassed)
    {
        // Checks both the clip hash and normalizedTime, so destruction waits for the dead clip
        // itself to finish and not for whatever clip played before it.
        if (this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_deadState)
        {
            if (this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                Destroy(this.gameObject);
            }
        }
    }

    /// <summary>
    /// 攻击逻辑处理，播放完动画，回到站住状态
    /// </summary>
    /// <param name="timePassed">Time passed.</param>
    void attackLogic(float timePassed)
    {
        // Each attack is followed by stand still, which leads to a random move and then another
        // attack.
        if (this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_attackState)
        {
            if (this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                this.toStateStandStill();
            }
        }
    }

    /// <summary>
    /// 强制身体角度逻辑，只在角色登场后调用
    /// 保证身体始终朝向主角位置进行调整
    /// </summary>
    /// <param name="timePassed">Time passed.</param>
    void checkBodyAngleXLogic(float timePassed)
    {
        // The tilt grows with the idle clip's progress: bodyAngleX 30 at normalizedTime 0.5 gives
        // 15 degrees, reaching the full 30 as the clip ends.
        float forceBodyAngleX = bodyAngleX * this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime;

        this.transform.rotation = Quaternion.Euler(new Vector3(forceBodyAngleX, this.transform.eulerAngles.y, this.transform.eulerAngles.z));

        //检查调整body围绕y轴进行旋转，使其面向主角行走区域中心位置
        Vector3 middleVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion qua = DalmebexMathTools.Static.getQuaternion(middleVec - this.transform.position);
        float moveToAxisY = qua.eulerAngles.y;

        // Seconds the turn should take, scaled by standStillSpeed here unlike in the other states:
        // a 90 degree gap at restRotateSpeed 180 and standStillSpeed 2 gives 1 second, so a 0.02 s
        // frame lerps 2 percent of the remaining gap.
        float currentRoateTime = Mathf.Abs(moveToAxisY - this.transform.rotation.eulerAngles.y) / this.restRotateSpeed * this.standStillSpeed;

        // The lerp keeps the x tilt just set and zeroes z; because t is a fraction of what is
        // left, the turn slows as it closes, and a zero gap gives an infinite t that Lerp clamps
        // to 1.
        this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(new Vector3(this.transform.rotation.eulerAngles.x, moveToAxisY, 0)), timePassed / currentRoateTime);

        if (this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_idleState)
        {
            if (this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                // The tilt phase lasts one pass of the idle clip, then goes straight to attack.
                this.toStateAttack();
            }
        }
    }

    /// <summary>
    /// 向左平移逻辑
    /// </summary>
    /// <param name="timePassed">Time passed.</param>
    void moveLeftLogic(float timePassed)
    {
        //计算面朝 player 的角度
        Vector3 middleVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion qua = DalmebexMathTools.Static.getQuaternion(middleVec - this.transform.position);
        float moveToAxisY = qua.eulerAngles.y;

        // Unlike in the tilt phase, the turn time here is not scaled by standStillSpeed, and the
        // target holds x at the full bodyAngleX.
        float currentRoateTime = Mathf.Abs(moveToAxisY - this.transform.rotation.eulerAngles.y) / this.restRotateSpeed;

        this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, moveToAxisY, 0)), timePassed / currentRoateTime);

        //移动逻辑
        Vector3 moveVec = new Vector3(-1f, 0f, 0f) * moveSpeed * timePassed;

        // Movement and the switch to attack both wait on the move clip; with moveSpeed 4 and the
        // 0.22 to 0.9 window lasting 0.5 s, the enemy slides 2 units left per move.
        if (this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
        {
            float timeAni = this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime;

            if (timeAni >= 1f)
            {
                // A move ends in attack, not in stand still.
                this.toStateAttack();
            }
            else if (timeAni >= this.moveAniEffectMin && timeAni <= this.moveAniEffectMax)
            {
                //移动影响时间段
                this.transform.position += moveVec;
            }
        }

        //防止越界
        if (this.transform.position.x < playerManagerScript.getRoadScopeMin() + this.roadDis)
        {
            // Keeps roadDis away from the left road edge, tighter than the plain clamp in Update;
            // a road min of -5 and roadDis 1 stop the enemy at -4.
            this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin() + this.roadDis, this.transform.position.y, this.transform.position.z);
        }
    }

    /// <summary>
    /// 向右平移逻辑
    /// </summary>
    /// <param name="timePassed">Time passed.</param>
    void moveRightLogic(float timePassed)
    {
        //计算面朝 player 的角度
        Vector3 middleVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion qua = DalmebexMathTools.Static.getQuaternion(middleVec - this.transform.position);
        float moveToAxisY = qua.eulerAngles.y;

        // Same facing rule as moving left; only the direction and the clamped edge differ.
        float currentRoateTime = Mathf.Abs(moveToAxisY - this.transform.rotation.eulerAngles.y) / this.restRotateSpeed;

        this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, moveToAxisY, 0)), timePassed / currentRoateTime);

        //移动逻辑
        Vector3 moveVec = new Vector3(1f, 0f, 0f) * moveSpeed * timePassed;

        if (this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
        {
            float timeAni = this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime;

            if (timeAni >= 1f)
            {
                this.toStateAttack();
            }
            else if (timeAni >= this.moveAniEffectMin && timeAni <= this.moveAniEffectMax)
            {
                //移动影响时间段
                this.transform.position += moveVec;
            }
        }

        //防止越界
        if (this.transform.position.x > playerManagerScript.getRoadScopeMax() - this.roadDis)
        {
            // Mirror of the left clamp: a road max of 5 with roadDis 1 stops the enemy at 4.
            this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax() - this.roadDis, this.transform.position.y, this.transform.position.z);
        }
    }

    /// <summary>
    /// mark 这里要根据各自的角色进行定制动画调用，强制进入攻击状态
    /// </summary>
    void toStateAttack()
    {
        this.currentState = STATE_ATTACK;
        // Entered after the tilt phase and after every move; attackLogic waits for this clip to
        // finish before standing still.
        this.animator.Play(this.ani_attackState);
    }

    /// <summary>
    /// 等待登场动画播放结束后进入检查身体角度状态
    /// </summary>
    /// <param name="timePassed">Time passed.</param>
    void debutLogic(float timePassed)
    {
        // Waits one full pass of the debut clip; OnTriggerEnter also reads this clip's progress to
        // ignore hits during its first 17 percent.
        if (this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_debutState)
        {
            if (this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                this.toStateCheckBodyAngleX();
            }
        }
    }

    /// <summary>
    /// 这里采用强制控制进入待机状态
    /// </summary>
    void toStateStandStill()
    {
        this.currentState = STATE_STAND_STILL;
        this.animator.Play(this.ani_idleState);

        // idleSpeed is an animator parameter, so standStillSpeed sets how fast the idle clip plays
        // and thus how long standing still lasts before a move.
        this.animator.SetFloat("idleSpeed", this.standStillSpeed);
    }

    /// <summary>
    /// 强制角色身体的轴旋转快速到达，将角色从登场状态切换到待机状态，并进入检查角色身体角度
    /// </summary>
    void toStateCheckBodyAngleX()
    {
        this.currentState = STATE_CHECK_BODY_ANGLE_X;
        // The tilt phase reuses the idle clip, so both its tilt and its exit follow that clip's
        // progress at idleSpeed.
        this.animator.Play(this.ani_idleState);

        this.animator.SetFloat("idleSpeed", this.standStillSpeed);
    }

    void standStillLogic(float timePassed)
    {
        //持续化计算朝向 player 的角度
        Vector3 middleVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion qua = DalmebexMathTools.Static.getQuaternion(middleVec - this.transform.position);
        float moveToAxisY = qua.eulerAngles.y;

        // Turn time in seconds from the angle gap and restRotateSpeed: a 45 degree gap at 90
        // degrees per second gives 0.5 s, so a 0.02 s frame moves 4 percent of the remaining gap.
        float currentRoateTime = Mathf.Abs(moveToAxisY - this.transform.rotation.eulerAngles.y) / this.restRotateSpeed;

        this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, moveToAxisY, 0)), timePassed / currentRoateTime);

        if (this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_idleState)
        {
            if (this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                this.toRandomMove();
            }
        }
    }

    /// <summary>
    /// 随机向左右两边移动一段距离
    /// </summary>
    void toRandomMove()
    {
        // Sets the move clip speed before either move state plays it, which also changes how long
        // the 0.22 to 0.9 movement window lasts.
        this.animator.SetFloat("moveSpeed", this.aniMoveSpeed);

        float a = UnityEngine.Random.Range(0f, 100f);

        // The float range 0 to 100, split at 50, gives right and left about even odds.
        if (a < 50f)
        {
            this.toStateMoveRight();
        }
        else
        {
            this.toStateMoveLeft();
        }
    }

    /// <summary>
    /// 强制进入向右全速移动
    /// </summary>
    void toStateMoveRight()
    {
        this.currentState = STATE_MOVE_RIGHT;
        this.animator.Play(this.ani_moveState);
    }

    /// <summary>
    /// 强制进入向左全速移动
    /// </summary>
    void toStateMoveLeft()
    {
        this.currentState = STATE_MOVE_LEFT;
        this.animator.Play(this.ani_moveState);
    }


    /// <summary>
    /// 强制角色进入死亡状态
    /// </summary>
    void toStateDead()
    {
        if (this.isDead)
        {
            return;
        }

        // The kill notification and the kill count run at most once, because isDead is checked
        // above and set in this method.
        playerManagerScript.Static.receiveMessagePlayerKillSmallBoss(this.heroId);


        //先执行死亡回收操作
        if (this.bulletCreater1 != null && bulletCreater1.activeSelf)
        {
            // Only an active creator is told; one that was never made or is inactive is skipped.
            this.bulletCreater1.SendMessage("toStateDead");
        }

        this.isDead = true;

        this.currentState = STATE_DEAD;
        //必须根据情况确定是否复位 y 轴
        this.transform.rotation = Quaternion.Euler(new Vector3(0f, transform.rotation.eulerAngles.y, 0f));

        // Rotation was flattened to y only just above, dropping the bodyAngleX tilt before the
        // dead clip plays; deadLogic destroys the object when the clip ends.
        this.animator.Play(this.ani_deadState);

        //脱离父类
        this.transform.parent = null;

        // Detaching just above means the body no longer follows its former parent's transform
        // while the death clip plays.
        GamePassManager.Static.toKillOneEnemy();
    }

    /// <summary>
    /// 产生击中特效
    /// </summary>
    void toCreaterEffectHit(Collider other)
    {
        // Effects spawn at the colliding object's position, not at this enemy's.
        GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
    }

    /// <summary>
    /// 产生死亡特效
    /// </summary>
    void toCreaterEffectDead(Collider other)
    {
        GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
    }

    /// <summary>
    /// 大招伤害的特殊逻辑
    /// 和正常谈话的不同是仍然受击
    /// </summary>
    /// <param name="valueP">Value p.</param>
    public void toBigSkillHurt(float valueP)
    {
        // Unlike OnTriggerEnter, this path has no debut invulnerability and spawns no hit or death
        // effect, only the flash.
        if (this.isDead)
        {
            return;
        }
        // Damage lands here directly; toHurt also updates or hides the boss bar.
        this.toHurt(valueP);
        if (this.currentHp > 0)
        {
            //执行受伤特效
            if (!this.isBeAttack)
            {
                this.isBeAttack = true;
                Transform body = this.transform.GetChild(0);
                //响应改变颜色
                body.GetComponent<Renderer>().material.color = this.material_beAttack_Color;
                body.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", this.material_beAttack_Brigness);
                // Invoke calls changeShader by name after 0.05 s, which restores the look and
                // clears isBeAttack.
                this.Invoke("changeShader", 0.05f);//0.05秒后切换
            }
        }
        else
        {
            // A lethal hit flashes regardless of isBeAttack, then enters the death state.
            Transform body = this.transform.GetChild(0);
            //响应改变颜色
            body.GetComponent<Renderer>().material.color = this.material_beAttack_Color;
            body.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", this.material_beAttack_Brigness);
            this.Invoke("changeShader", 0.05f);//0.05秒后切换

            this.toStateDead();
        }
    }

    /// <summary>
    /// 普通伤害
    /// </summary>
    /// <param name="valueP">Value p.</param>
    public void toHurt(float valueP)
    {
        // There is no lower bound, so currentHp can go negative; the damage paths then treat zero
        // or less as dead.
        this.currentHp -= valueP;

        //通知boss血条
        if (this.currentHp <= 0)
        {
            // Once hp reaches zero the bar is hidden instead of given a percentage.
            this.bossHp.SendMessage("setIsBossShow", false);
        }
        else
        {
            // For example, totalHp 1000 after a 250 hit gives 750 / 1000 = 0.75.
            this.bossHp.SendMessage("setBossPercent", this.currentHp / this.totalHp);
        }
    }

    public void setHeroId(int valueP)
    {
        this.heroId = valueP;
    }

    /// <summary>
    /// 碰撞检测
    /// </summary>
    /// <param name="other">Other.</param>
    void OnTriggerEnter(Collider other)
    {
        // A dead enemy ignores every trigger, including bullets still in flight.
        if (this.isDead)
        {
            return;
        }

        // During debut, hits are ignored while the debut clip is under 17 percent played; later
        // debut hits count.
        if (this.currentState == STATE_DEBUT)
        {
            //保证登场状态无敌
            if (this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.17f)
            {
                return;
            }
        }

        // Contains matches any tag with playerBullet in it, not only that exact tag.
        if (other.tag.Contains("playerBullet"))
        {
            //step1:鉴定击中 collider 类型
            PlayerBulletColliderManager.Static.toHandleCollider(other, this.gameObject);
            // Hp is read after the collider handler runs, so any change it made to this enemy's hp
            // on this hit decides between the flash-only branch and the death branch.
            if (this.currentHp > 0)
            {
                //执行击中特效
                this.toCreaterEffectHit(other);
                //执行受伤特效
                if (!this.isBeAttack)
                {
                    this.isBeAttack = true;
                    Transform body = this.transform.GetChild(0);
                    //响应改变颜色
                    body.GetComponent<Renderer>().material.color = this.material_beAttack_Color;
                    body.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", this.material_beAttack_Brigness);
                    this.Invoke("changeShader", 0.05f);//0.05秒后切换
                }
            }
            else
            {
                // Lethal bullet hit: flash, death effect at the bullet, then the death state.
                Transform body = this.transform.GetChild(0);
                //响应改变颜色
                body.GetComponent<Renderer>().material.color = this.material_beAttack_Color;
                body.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", this.material_beAttack_Brigness);
                this.Invoke("changeShader", 0.05f);//0.05秒后切换

                //执行死亡特效
                this.toCreaterEffectDead(other);

                this.toStateDead();
            }
        }
    }

    /// <summary>
    /// 还原shader效果
    /// </summary>
    void changeShader()
    {
        //获取模型
        this.isBeAttack = false;
        // Restores the same first child that the flash changed, using values saved by
        // initOwnShader.
        Transform body = this.transform.GetChild(0);
        body.GetComponent<Renderer>().material.color = this.material_normal_Color;
        body.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", this.material_normal_Brigness);
    }

    void toAttack2()
    {
        //step2:随机颗粒子弹道的类型,产生的地方 wolrd，统统传递参照物进去
        int index = UnityEngine.Random.Range(0, this.ownBulletIndexList.Count);
        // Random.Range with int bounds excludes the upper one, so index covers every list entry;
        // the creator gets this object, the local offset bulletCreateVec1, the chosen bullet index
        // and attackValue1.
        this.bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(this.gameObject, this.bulletCreateVec1, ownBulletIndexList[index], this.attackValue1, 2);

        //保存子弹creator，这样一旦角色死亡的时候，可以通知creator强制回收子弹
    }

    public void toForceDead()
    {
        if (!this.isDead)
        {
            // Deals the full totalHp so the boss bar is hidden, then dies with no flash or
            // effects.
            this.toHurt(this.totalHp);
            this.toStateDead();
        }
    }

    /// <summary>
    /// 加载动态关卡的配置信息
    /// </summary>
    public void loadLevelIni(int level)
    {
        //加载属性
        string iniStr = GameEnemyIniManager.Static.getLevelEnemy("s050", level);
        string[] iniArray;
        // Layout is twelve fixed fields, then bulletTypeCount bullet names; a count of 2 reads
        // entries 12 and 13.
        iniArray = iniStr.Split(','); //返回的是一个根据逗号分割的string数组

        //配置转换
        this.totalHp = float.Parse(iniArray[INI_HP], CultureInfo.InvariantCulture);
        this.currentHp = this.totalHp;
        this.attackValue1 = float.Parse(iniArray[INI_ATTACK], CultureInfo.InvariantCulture);
        this.standStillSpeed = float.Parse(iniArray[INI_STAND_STILL_SPEED], CultureInfo.InvariantCulture);
        this.restRotateSpeed = float.Parse(iniArray[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
        this.bodyAngleX = float.Parse(iniArray[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
        this.moveSpeed = float.Parse(iniArray[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
        this.aniMoveSpeed = float.Parse(iniArray[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
        this.roadDis = float.Parse(iniArray[INI_ROAD_DIS], CultureInfo.InvariantCulture);

        float bulletCreateX = float.Parse(iniArray[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
        float bulletCreateY = float.Parse(iniArray[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
        float bulletCreateZ = float.Parse(iniArray[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
        this.bulletCreateVec1 = new Vector3(bulletCreateX, bulletCreateY, bulletCreateZ);

        // The count is parsed with the current culture, unlike the float fields above.
        int bulletTypeCount = int.Parse(iniArray[INI_BULLET_TYPE_COUNT]);
        this.ownBulletIndexList = new List<int>();
        for (int i = 0; i < bulletTypeCount; i++)
        {
            // Each name is resolved to an index through the bullet manager, so list order matches
            // the string.
            this.ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(iniArray[12 + i]));
        }
    }

    /// <summary>
    /// Must be called before any damage, because toHurt messages this object on every hit.
    /// </summary>
    public void setBossHp(GameObject obj)
    {
        this.bossHp = obj;
    }
}
