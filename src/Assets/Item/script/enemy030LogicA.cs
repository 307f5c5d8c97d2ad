/*
 * Runs one enemy's behaviour as a state machine that Update ticks each frame while the game is
 * playing, with runGameLogic sending each tick to the handler for currentState. loadLevelIni fills
 * its stats from a comma-separated table for a level. The enemy waits until it has come close
 * enough in z, then idle picks a random attack or a turn left or right. Each turn is blended over
 * a computed time and leads to a move or an attack animation, and both end in a rest that faces
 * the player before the next idle choice. Hits from trigger colliders, toBigSkillHurt or
 * toForceDead lower hp and flash the material; once hp reaches zero, toStateDead hands out rewards
 * and the body either plays its death animation and sinks or is replaced at once by a death
 * effect.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

public class enemy030LogicA : MonoBehaviour
{
    /// <summary>
    /// Not read anywhere in this class; attacks are created with FIVE_ELEMENT.JIN.
    /// </summary>
    public const int ownFiveElement = 4;			//敌人角色是什么五行属性的

    //初始化参数序号
    private const int INI_HP = 0;
    /// <summary>
    /// Indexes into the comma-separated table split in loadLevelIni; they fix the order of the
    /// fields in each level's row.
    /// </summary>
    private const int INI_ATTACK = 1;
    private const int INI_ATTACK_RANDOM = 2; 			//攻击概率 0-100
    private const int INI_WAIT_FOR_LENGTH = 3;
    private const int INI_ANGLE_X = 4; 					//身体角度x
    private const int INI_REST_TIME = 5;
    private const int INI_MOVE_SPEED = 6;
    private const int INI_ROTATE_SPEED = 7;
    private const int INI_REST_ROTATE_SPEED = 8;
    private const int INI_FORCE_TURN_DIS = 9;
    private const int INI_MOVE_ANGLE_MIN = 10;
    private const int INI_MOVE_ANGLE_MAX = 11;
    private const int INI_ANI_MOVE_SPEED = 12;
    private const int INI_ANI_IDLE_SPEED = 13;
    private const int INI_ANI_ATTACK_SPEED = 14;
    private const int INI_BULLET_POSITION_X = 15;
    private const int INI_BULLET_POSITION_Y = 16;
    private const int INI_BULLET_POSITION_Z = 17;
    /// <summary>
    /// Holds the number of bullet type names in the row; those names follow at index 19 onward, so
    /// a count of 2 puts them at indices 19 and 20.
    /// </summary>
    private const int INI_BULLET_TYPE_COUNT = 18;

    /// <summary>
    /// Window of move-animation normalizedTime during which the body moves; with 0 and 1 it moves
    /// for the whole clip, because times of 1 or more end the move first.
    /// </summary>
    private float moveAniEffectMin = 0;
    private float moveAniEffectMax = 1;

    //状态常量
    private const int STATE_WAIT_FOR = 1;
    private const int STATE_IDLE = 2;
    private const int STATE_GO_LEFT = 3;
    private const int STATE_GO_RIGHT = 4;
    private const int STATE_ATTACK = 5;
    private const int STATE_REST = 6;
    private const int STATE_READY_GO_LEFT = 7;
    private const int STATE_READY_GO_RIGHT = 8;
    private const int STATE_READY_ATTACK = 9;
    private const int STATE_DEAD = 20;
    private const int STATE_RECYCLE = 30;
    private const int STATE_DISAPPEAR = 40;

    //当前状态
    private int currentState;

    private Animator animator;
    /// <summary>
    /// Hashed once, so Play calls and shortNameHash comparisons avoid string lookups; these strings
    /// must match the Animator state names.
    /// </summary>
    private int ani_waitForState = Animator.StringToHash("waitFor");
    private int ani_idleState = Animator.StringToHash("idle");
    private int ani_moveState = Animator.StringToHash("move");
    private int ani_attackState = Animator.StringToHash("attack1");
    private int ani_deadState = Animator.StringToHash("dead");

    public float moveSpeed;

    /// <summary>
    /// rotateTimeCount runs from 0 toward 1 during a turn; rotateNeedTime is the turn's length in
    /// seconds, so each frame adds timePassed / rotateNeedTime.
    /// </summary>
    private float rotateTimeCount;
    private float rotateNeedTime;
    public float rotateSpeed;

    /// <summary>
    /// Fixed start and end of the turn in progress; the blend reads from these and not from the
    /// live rotation, so the turn is linear in time.
    /// </summary>
    private Quaternion beginQuaternion;
    private Quaternion targetQuaternion;

    public float waitForLength;
    public float forceTurnDis;

    //休息状态参数
    private float restTimeCount;    //休息状态计时
    public float restRotateSpeed;   //脸对着玩家的旋转速度

    public float attackRandom;      //攻击概率

    public float moveAngleScopeMin; //移动方向与敌机方向夹角最小值
    public float moveAngleScopeMax; //移动方向与敌机方向夹角最大值
    public float bodyAngleX;        //身体角度x
    public float restTime;
    public float ani_moveSpeed;
    public float ani_attackSpeed;
    public float ani_idleSpeed;

    //血量
    private float currentHp;
    private float totalHp;
    private float attackValue;

    /// <summary>
    /// Set while the hit flash is showing, so several hits in 0.05 s queue only one changeShader
    /// reset.
    /// </summary>
    private bool isBeAttack;
    private bool isDead;	//是否死亡

    public Vector3 bulletCreateVec1;//子弹发射的位置偏移量
    /// <summary>
    /// Filled by loadLevelIni; toAttack1 picks one entry at random, so the list must have at least
    /// one entry before an attack is created.
    /// </summary>
    private List<int> ownBulletIndexList;//子弹种类

    /// <summary>
    /// Last object returned by toAttack1; toStateDead sends it toStateDead if it is still active.
    /// </summary>
    private GameObject bulletCreater1;//子弹发射者对象

    private GameObject enemyHpObject;//血量条

    /// <summary>
    /// Cached by initOwnShader; toStateDead passes its main texture to the death effect.
    /// </summary>
    private Material ownTextureMaterial;
    private float material_normal_Brigness;
    private Color material_normal_Color;
    private float material_beAttack_Brigness;
    private Color material_beAttack_Color;

    private int heroId;						//自身头像序号，杀死后死亡奖励计算使用
    private Transform attackPoint1;
    private int ownLevel;

    /// <summary>
    /// Set by setGuanKaScale; it scales the body, the hp bar offset and the death effect.
    /// </summary>
    private float guanKaScale;

    // Use this for initialization
    void Start()
    {
        // Start resets the hit and death flags; the animator must be fetched before toStateWaitFor
        // calls Play on it.
        isBeAttack = false;
        isDead = false;
        animator = gameObject.GetComponent<Animator>();

        toStateWaitFor();

        // Saves the first child's color and intensity before any hit, so changeShader always has
        // the normal values to restore.
        initOwnShader();
    }

    private void initOwnShader()
    {
        // Child 0 is taken to be the visible model with a Renderer; both hit flashes and
        // changeShader write to this same child.
        Transform childT = this.transform.GetChild(0);
        ownTextureMaterial = childT.GetComponent<Renderer>().material;
        material_normal_Color = childT.GetComponent<Renderer>().material.color;
        material_normal_Brigness = childT.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
        material_beAttack_Color = material_normal_Color;
        // 4 is the fixed intensity used for the hit flash, while the color stays the normal one.
        material_beAttack_Brigness = 4;
    }



    /// <summary>
    /// 进入待机状态
    /// </summary>
    private void toStateWaitFor()
    {
        currentState = STATE_WAIT_FOR;
        animator.Play(ani_waitForState);
    }

    // Update is called once per frame
    void Update()
    {
        // When the game is not playing, nothing moves and no state timer advances, since every
        // timer is fed from timePassed.
        if (!GameStateManager.Static.getIsGamePlaying())
        {
            return;
        }
        // After the state logic, x is clamped to the road limits and the enemy is destroyed once
        // it passes z below 0.
        runGameLogic(Time.deltaTime);
        //限制飞机边界
        if (this.transform.position.x < playerManagerScript.getRoadScopeMin())
        {
            this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), transform.position.y, transform.position.z);
        }
        if (this.transform.position.x > playerManagerScript.getRoadScopeMax())
        {
            this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), transform.position.y, transform.position.z);
        }

        //敌机控制
        if (this.transform.position.z < 0)
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// 对敌机所有要更新的东西进行更新
    /// </summary>
    private void runGameLogic(float timePassed)
    {
        // A zero step is skipped; without this, the divisions in the turn and rest logic could
        // produce 0/0 when a needed time is also zero.
        if (timePassed == 0)
        {
            return;
        }
        switch (currentState)
        {
            case STATE_WAIT_FOR:
                waitForLogic(timePassed);
                break;
            case STATE_IDLE:
                idleLogic(timePassed);
                break;
            case STATE_ATTACK:
                attackLogic(timePassed);
                break;
            case STATE_GO_LEFT:
                goLeftLogic(timePassed);
                break;
            case STATE_GO_RIGHT:
                goRightLogic(timePassed);
                break;
            case STATE_REST:
                restLogic(timePassed);
                break;
            case STATE_READY_GO_LEFT:
                readyGoLeftLogic(timePassed);
                break;
            case STATE_READY_GO_RIGHT:
                readGoRightLogic(timePassed);
                break;
            case STATE_READY_ATTACK:
                readyAttackLogic(timePassed);
                break;
            case STATE_DEAD:
                deadLogic(timePassed);
                break;
            case STATE_DISAPPEAR:
                disappearLogic(timePassed);
                break;
        }
    }

    /// <summary>
    /// 逻辑1-0：消失时下坠
    /// </summary>
    /// <param name="timePassed"></param>
    private void disappearLogic(float timePassed)
    {
        // The sinking speed is scaled by the world y scale, so a scale of 2 with speed 3 drops 6
        // units per second.
        float moveDis = timePassed * EnemyInfoManager.Static.getDisappearMoveSpeed() * transform.lossyScale.y;
        Vector3 tempVec = gameObject.transform.position;
        tempVec.y = tempVec.y - moveDis;
        gameObject.transform.position = tempVec;
        // Destroyed once it is a full body height below y = 0.
        if (tempVec.y < -transform.lossyScale.y)
        {
            GameObject.Destroy(gameObject);
        }
    }

    /// <summary>
    /// 死亡状态逻辑
    /// </summary>
    /// <param name="timePassed"></param>
    private void deadLogic(float timePassed)
    {
        // Waits until the Animator has actually entered the dead state and played it once, since
        // Play takes effect on a later update.
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                toStateDisappear();
            }
        }
    }



    /// <summary>
    /// 待机状态逻辑
    /// </summary>
    /// <param name="timePassed"></param>
    private void waitForLogic(float timePassed)
    {
        // Stays in the entry pose until its z has dropped below waitForLength.
        if (this.transform.position.z < waitForLength)
        {
            toStateIdle();
        }
    }



    /// <summary>
    /// 进入待机状态
    /// </summary>
    private void toStateIdle()
    {
        currentState = STATE_IDLE;
        animator.Play(ani_idleState);
    }

    /// <summary>
    /// 待机状态逻辑
    /// 1. 左右边界决定飞行方向at左右
    /// 2. 0.5概率决定飞行方向（转弯向右或者向左）
    /// </summary>
    /// <param name="timePassed"></param>
    private void idleLogic(float timePassed)
    {
        //左右边界决定飞行方向滴啊
        if (this.transform.position.x > playerManagerScript.getRoadScopeMax() - forceTurnDis)
        {
            toStateReadyGoLeft();
            return;
        }
        if (this.transform.position.x < playerManagerScript.getRoadScopeMin() + forceTurnDis)
        {
            toStateReadyGoRight();
            return;
        }

        //按攻击概率决定是否攻击
        float random = UnityEngine.Random.Range(0f, 100f);
        if (random < attackRandom)
        {
            toStateReadyAttack();
            return;
        }

        //0.5概率决定飞行方向
        random = UnityEngine.Random.Range(0f, 100f);
        if (random < 50)
        {
            toStateReadyGoRight();
            return;
        }

        toStateReadyGoLeft();
    }

    /// <summary>
    /// 进入向左移动状态
    /// </summary>
    private void toStateGoLeft()
    {
        currentState = STATE_GO_LEFT;
        animator.Play(ani_moveState);
        // The animator parameter moveSpeed scales the move clip's speed; goLeftLogic ends the move
        // when this clip finishes, so a faster clip shortens the move.
        animator.SetFloat("moveSpeed", ani_moveSpeed);
    }

    /// <summary>
    /// 进入准备转身并向左移动状态
    /// </summary>
    private void toStateReadyGoLeft()
    {
        // Picks a heading of 180 plus a random offset: with a range of 20 to 40 and a roll of 30
        // the target is 210; from a start of 180 at rotateSpeed 60 the turn lasts 30 / 60 = 0.5 s.
        rotateTimeCount = 0;
        float startAngle = this.transform.rotation.eulerAngles.y;
        float randomAngle = 180 + UnityEngine.Random.Range(moveAngleScopeMin, moveAngleScopeMax);
        beginQuaternion = this.transform.rotation;
        targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX, randomAngle, 0));
        // The time comes from the plain difference of Euler y values; if it is zero,
        // rotateTimeCount becomes infinite on the first tick and the turn ends at once.
        rotateNeedTime = Mathf.Abs(randomAngle - startAngle) / rotateSpeed;
        currentState = STATE_READY_GO_LEFT;
    }

    /// <summary>
    /// 进入准备转身并向右移动状态
    /// </summary>
    private void toStateReadyGoRight()
    {
        rotateTimeCount = 0;
        float startAngle = this.transform.rotation.eulerAngles.y;
        // The mirror of the left turn: a roll of 30 gives a target of 150.
        float randomAngle = 180 - UnityEngine.Random.Range(moveAngleScopeMin, moveAngleScopeMax);
        beginQuaternion = this.transform.rotation;
        targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX, randomAngle, 0));
        rotateNeedTime = Mathf.Abs(randomAngle - startAngle) / rotateSpeed;
        currentState = STATE_READY_GO_RIGHT;
    }

    /// <summary>
    /// 进入准备转身，并对准玩家的状态
    /// </summary>
    private void toStateReadyAttack()
    {
        rotateTimeCount = 0;
        float startAngle = this.transform.rotation.eulerAngles.y;

        // Aims at the middle player's current position; the heading is fixed here, so a player who
        // moves during the turn is not followed until the rest state.
        Vector3 playerMiddlePositon = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion quanternion = DalmebexMathTools.Static.getQuaternion(playerMiddlePositon - transform.position);
        float randomAngle = quanternion.eulerAngles.y;

        beginQuaternion = this.transform.rotation;
        targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX, randomAngle, 0));
        rotateNeedTime = Mathf.Abs(randomAngle - startAngle) / rotateSpeed;
        currentState = STATE_READY_ATTACK;

        // The idle clip plays during the turn, so the attack clip starts fresh when toStateAttack
        // runs.
        animator.Play(ani_idleState);
    }

    /// <summary>
    /// 进入向右移动状态
    /// </summary>
    private void toStateGoRight()
    {
        currentState = STATE_GO_RIGHT;
        animator.Play(ani_moveState);
        animator.SetFloat("moveSpeed", ani_moveSpeed);
    }

    /// <summary>
    /// 进入攻击状态
    /// </summary>
    private void toStateAttack()
    {
        currentState = STATE_ATTACK;
        animator.Play(ani_attackState);
        // attackSpeed scales the attack clip, which sets how soon attackLogic moves on to rest.
        animator.SetFloat("attackSpeed", ani_attackSpeed);
    }

    /// <summary>
    /// 攻击状态逻辑
    /// 播放结束就回到休息状态
    /// </summary>
    /// <param name="timePassed"></param>
    private void attackLogic(float timePassed)
    {
        // Moves to rest only once the attack clip is current and has played through once.
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                toStateRest();
            }
        }
    }

    /// <summary>
    /// 向左移动状态逻辑
    /// </summary>
    /// <param name="timePassed"></param>
    private void goLeftLogic(float timePassed)
    {
        //当转向结束时开始按照方向移动
        //并检测有没有达到播放结束，进入休息状态
        Vector3 moveVec = DalmebexMathTools.Static.getVector3(0, this.transform.rotation.eulerAngles.y, 0) * moveSpeed * timePassed;
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
        {
            float nt = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
            // The end test comes before the window test, so with the default window the body moves
            // for times from 0 up to just below 1.
            if (nt >= 1)
            {
                toStateRest();
            }
            else if (nt >= moveAniEffectMin && nt <= moveAniEffectMax)
            {
                this.transform.position += moveVec;
            }
        }
        //限制飞机边界
        if (this.transform.position.x < playerManagerScript.getRoadScopeMin())
        {
            this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), transform.position.y, transform.position.z);
        }
    }

    /// <summary>
    /// 向右移动状态逻辑
    /// </summary>
    /// <param name="timePassed"></param>
    private void goRightLogic(float timePassed)
    {
        //当转向结束时开始按照方向移动
        //并检测有没有达到播放结束，进入休息状态
        Vector3 moveVec = DalmebexMathTools.Static.getVector3(0, this.transform.rotation.eulerAngles.y, 0) * moveSpeed * timePassed;
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
        {
            float nt = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
            if (nt >= 1)
            {
                toStateRest();
            }
            else if (nt >= moveAniEffectMin && nt <= moveAniEffectMax)
            {
                this.transform.position += moveVec;
            }

        }
        //限制飞机边界
        if (this.transform.position.x > playerManagerScript.getRoadScopeMax())
        {
            this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), transform.position.y, transform.position.z);
        }
    }

    /// <summary>
    /// 进入休息状态
    /// </summary>
    private void toStateRest()
    {
        currentState = STATE_REST;
        animator.Play(ani_idleState);
        animator.SetFloat("idleSpeed", ani_idleSpeed);
        // The rest timer restarts from zero on each entry to rest.
        restTimeCount = 0;
    }

    /// <summary>
    /// 休息状态逻辑
    /// 1、脸的倾斜，对着玩家
    /// 2、休息结束，对准方向播放代表状态动画
    /// </summary>
    /// <param name="timePassed"></param>
    private void restLogic(float timePassed)
    {
        // Turns a fraction timePassed / needTimeT of the remaining way each frame, aiming at the
        // player's current position, so the facing keeps easing toward a moving player.
        Vector3 playerMiddlePositon = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion quanternion = DalmebexMathTools.Static.getQuaternion(playerMiddlePositon - transform.position);
        float targevfloat = quanternion.eulerAngles.y;
        // If the headings already match, needTimeT is 0 and the fraction is infinite;
        // Quaternion.Lerp clamps it to 1, so the target is simply kept.
        float needTimeT = Mathf.Abs(targevfloat - this.transform.rotation.eulerAngles.y) / this.restRotateSpeed;
        this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, targevfloat, 0)), timePassed / needTimeT);

        // Rest time counts only while the idle clip is current, so the frames before the Animator
        // switches are not counted.
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
        {
            restTimeCount += timePassed;
            if (restTimeCount > restTime)
            {
                toStateIdle();
            }
        }
    }



    /// <summary>
    /// 转向最大方向，要走的状态
    /// </summary>
    /// <param name="timePassed"></param>
    private void readyGoLeftLogic(float timePassed)
    {
        // The three ready handlers differ only in which state follows a finished turn; the blend
        // value is clamped by Lerp, so passing 1 does not overshoot.
        this.rotateTimeCount += (timePassed / this.rotateNeedTime);
        Quaternion cQuatery = Quaternion.Lerp(this.beginQuaternion, this.targetQuaternion, this.rotateTimeCount);
        this.transform.rotation = cQuatery;
        if (this.rotateTimeCount >= 1)
        {
            toStateGoLeft();
        }
    }

    /// <summary>
    /// 转向最大值，要走的状态
    /// </summary>
    /// <param name="timePassed"></param>
    private void readGoRightLogic(float timePassed)
    {
        this.rotateTimeCount += (timePassed / this.rotateNeedTime);
        Quaternion cQuatery = Quaternion.Lerp(this.beginQuaternion, this.targetQuaternion, this.rotateTimeCount);
        this.transform.rotation = cQuatery;
        if (this.rotateTimeCount >= 1)
        {
            toStateGoRight();
        }
    }

    /// <summary>
    /// 转向玩家，准备攻击的状态
    /// </summary>
    /// <param name="timePassed"></param>
    private void readyAttackLogic(float timePassed)
    {
        this.rotateTimeCount += (timePassed / this.rotateNeedTime);
        Quaternion cQuatery = Quaternion.Lerp(this.beginQuaternion, this.targetQuaternion, this.rotateTimeCount);
        this.transform.rotation = cQuatery;
        if (this.rotateTimeCount >= 1)
        {
            toStateAttack();
        }
    }

    /// <summary>
    /// 被攻击到以后，产生爆炸点
    /// </summary>
    /// <param name="other"></param>
    private void toCreaterEffectHit(Collider other)
    {
        // Spawns the hit effect at the colliding object's position, not at the enemy's.
        GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
    }

    /// <summary>
    /// 受到攻击后的死亡，产生效果
    /// </summary>
    /// <param name="other"></param>
    private void toCreaterEffectDead(Collider other)
    {
        // Uses the same hit effect call as toCreaterEffectHit, also at the collider's position.
        GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
    }


    /// <summary>
    /// Damage path that needs no collider: it lowers hp, then flashes, or on death flashes and
    /// dies; unlike OnTriggerEnter it spawns no hit effect.
    /// </summary>
    public void toBigSkillHurt(float valueP)
    {
        // Ignored after death, so late hits do not run the death logic again.
        if (isDead)
        {
            return;
        }
        toHurt(valueP);
        if (currentHp > 0)
        {
            if (!isBeAttack)
            {
                isBeAttack = true;
                Transform childT = this.transform.GetChild(0);
                childT.GetComponent<Renderer>().material.color = material_beAttack_Color;
                childT.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
                // changeShader is called by name after 0.05 s to restore the normal look and clear
                // isBeAttack.
                Invoke("changeShader", 0.05f);
            }
        }
        else
        {
            // On the killing hit the flash is forced even if one is already showing, and the dead
            // state follows at once.
            Transform childT = this.transform.GetChild(0);
            childT.GetComponent<Renderer>().material.color = material_beAttack_Color;
            childT.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
            Invoke("changeShader", 0.05f);
            toStateDead();
        }
    }


    /// <summary>
    /// 遭受攻击，减少血量
    /// </summary>
    /// <param name="valueP">数值.</param>
    public void toHurt(float valueP)
    {
        // hp may go below zero; the bar gets the ratio, so 100 total with 70 left sends 0.7.
        // setHpObject must have run before the first hit.
        currentHp -= valueP;
        this.enemyHpObject.SendMessage("setValue", currentHp / totalHp);
    }



    /// <summary>
    /// 设置英雄id，在杀死以后得到掉落奖励使用的
    /// </summary>
    /// <param name="valueP"></param>
    public void setHeroId(int valueP)
    {
        // Passed to the player manager in toStateDead when this enemy is killed.
        this.heroId = valueP;
    }


    /// <summary>
    /// 和子弹产生碰撞
    /// </summary>
    /// <param name="other"></param>
    private void OnTriggerEnter(Collider other)
    {
        if (isDead)
        {
            return;
        }
        // Any collider whose tag contains this text counts as a player bullet.
        if (other.tag.Contains("playerBullet"))
        {
            // currentHp is read after this call, so any damage it applies to this enemy is counted
            // in the checks below.
            PlayerBulletColliderManager.Static.toHandleCollider(other, this.gameObject);
            //遭受伤害
            if (currentHp > 0)
            {
                this.toCreaterEffectHit(other);
                if (!isBeAttack)
                {
                    isBeAttack = true;
                    Transform childT = this.transform.GetChild(0);
                    childT.GetComponent<Renderer>().material.color = material_beAttack_Color;
                    childT.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
                    Invoke("changeShader", 0.05f);
                }

            }
            else
            {
                Transform childT = this.transform.GetChild(0);
                childT.GetComponent<Renderer>().material.color = material_beAttack_Color;
                childT.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
                Invoke("changeShader", 0.05f);
                // A killing hit spawns the effect before the state change, since toStateDead may
                // destroy the object.
                this.toCreaterEffectDead(other);
                this.toStateDead();
            }
        }
    }

    /// <summary>
    /// 进入消失状态
    /// </summary>
    private void toStateDisappear()
    {
        currentState = STATE_DISAPPEAR;
    }

    /// <summary>
    /// 死亡爆炸
    /// </summary>
    private void toStateDead()
    {
        // Guards every path into death, so rewards, kill counts and bullet shutdown happen once
        // per enemy.
        if (isDead)
        {//不能同时触发死亡逻辑
            return;
        }
        playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy(heroId, this.transform.position);
        // The last created bullet object is told to die too, but only while it is still active.
        if (bulletCreater1 != null && bulletCreater1.activeSelf)     //再杀死以后，子弹发射器对象要同时死亡
        {
            bulletCreater1.SendMessage("toStateDead");
        }
        //获得金币
        GameGoldCreate.Static.toCreateEnemyGold(this.transform.position, ownLevel);

        TeamManager.Static.toCreateEnemyExp(ownLevel);

        // isDead is set after the rewards; from here on all damage paths return early.
        isDead = true;
        currentState = STATE_DEAD;
        // Pitch is cleared so the death clip plays upright and keeps only the heading.
        this.transform.rotation = Quaternion.Euler(new Vector3(0, this.transform.rotation.eulerAngles.y, 0));
        animator.Play(ani_deadState);

        // Detached from any parent so the falling body is moved in world space on its own.
        transform.parent = null;

        GamePassManager.Static.toKillOneEnemy();

        // When the death effect is allowed, it replaces the body right away and the dead and
        // disappear states never run.
        if (GameValueTools.Static.getIsCanCreateEnemyDeadAni())
        {
            GameEffectCreator.Static.toCreateEnemyDeadAni(transform.position, guanKaScale, this.ownTextureMaterial.mainTexture);
            GameObject.Destroy(this.gameObject);
        }
    }

    private void changeShader()
    {
        // Clearing the flag lets the next non-fatal hit flash again.
        isBeAttack = false;
        Transform childT = this.transform.GetChild(0);
        childT.GetComponent<Renderer>().material.color = material_normal_Color;
        childT.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_normal_Brigness);
    }

    private void toAttack1()
    {
        // Int Range excludes its upper bound, so any index in the list can come up.
        int randIndex = UnityEngine.Random.Range(0, this.ownBulletIndexList.Count);
        // Each call replaces bulletCreater1, so only the newest bullet object is stopped at death.
        this.bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(this.gameObject, this.bulletCreateVec1, this.ownBulletIndexList[randIndex], this.attackValue, FIVE_ELEMENT.JIN);
    }


    public void toForceDead()
    {
        if (!isDead)
        {
            // Drains the full total so hp ends at zero or below and the bar shows it before death
            // runs.
            this.toHurt(this.totalHp);
            this.toStateDead();
        }
    }



    //初始化参数
    public void loadLevelIni(int level)
    {
        this.ownLevel = level;
        // The row for this enemy and level is split on commas, with the fields read by the INI_
        // indices; numbers use the invariant culture, so a dot is always the decimal mark.
        string signTable = GameEnemyIniManager.Static.getLevelEnemy("e030", level);
        string[] valueTable = signTable.Split(new char[] { ',' });

        totalHp = float.Parse(valueTable[INI_HP], CultureInfo.InvariantCulture);
        currentHp = totalHp;
        attackValue = float.Parse(valueTable[INI_ATTACK], CultureInfo.InvariantCulture);
        attackRandom = float.Parse(valueTable[INI_ATTACK_RANDOM], CultureInfo.InvariantCulture);
        waitForLength = float.Parse(valueTable[INI_WAIT_FOR_LENGTH], CultureInfo.InvariantCulture);
        bodyAngleX = float.Parse(valueTable[INI_ANGLE_X], CultureInfo.InvariantCulture);
        restTime = float.Parse(valueTable[INI_REST_TIME], CultureInfo.InvariantCulture);
        moveSpeed = float.Parse(valueTable[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
        rotateSpeed = float.Parse(valueTable[INI_ROTATE_SPEED], CultureInfo.InvariantCulture);
        restRotateSpeed = float.Parse(valueTable[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
        forceTurnDis = float.Parse(valueTable[INI_FORCE_TURN_DIS], CultureInfo.InvariantCulture);
        moveAngleScopeMin = float.Parse(valueTable[INI_MOVE_ANGLE_MIN], CultureInfo.InvariantCulture);
        moveAngleScopeMax = float.Parse(valueTable[INI_MOVE_ANGLE_MAX], CultureInfo.InvariantCulture);
        ani_moveSpeed = float.Parse(valueTable[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
        ani_idleSpeed = float.Parse(valueTable[INI_ANI_IDLE_SPEED], CultureInfo.InvariantCulture);
        ani_attackSpeed = float.Parse(valueTable[INI_ANI_ATTACK_SPEED], CultureInfo.InvariantCulture);
        float bulletAttackPositionX = float.Parse(valueTable[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
        float bulletAttackPositionY = float.Parse(valueTable[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
        float bulletAttackPositionZ = float.Parse(valueTable[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
        // The table's offset is replaced right after by one measured from child 1, the attack
        // point.
        bulletCreateVec1 = new Vector3(bulletAttackPositionX, bulletAttackPositionY, bulletAttackPositionZ);
        this.attackPoint1 = this.transform.GetChild(1);
        // x and y are the point minus the body, but z is the body minus the point, so a point
        // ahead of the body at lower z gives a positive z.
        bulletCreateVec1 = new Vector3(this.attackPoint1.position.x - this.transform.position.x,
                                        this.attackPoint1.position.y - this.transform.position.y,
                                        this.transform.position.z - this.attackPoint1.position.z);
        // The bullet names start just after the count field; each name is turned into an index by
        // the bullet manager.
        int typeCount = int.Parse(valueTable[INI_BULLET_TYPE_COUNT]);
        this.ownBulletIndexList = new List<int>();
        for (int i = 0; i < typeCount; i++)
        {
            this.ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(valueTable[INI_BULLET_TYPE_COUNT + 1 + i]));
        }
    }


    public void setGuanKaScale(float s)
    {
        this.guanKaScale = s;
        // Multiplies the current scale, so calling this twice applies the factor twice.
        this.transform.localScale = this.transform.localScale * this.guanKaScale;
    }

    public void setHpObject(GameObject obj)
    {
        this.enemyHpObject = obj;
        // The bar offset uses the scale set at this time; if setGuanKaScale has not run yet, the
        // factor is 0 and the offset is the zero vector.
        this.enemyHpObject.SendMessage("setHpPosition", new Vector3(0, 0.9f, -0) * this.guanKaScale);
    }
}
