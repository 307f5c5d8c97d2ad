/*
 * Controls one enemy from its level setup to its removal. It reads per-level values from a
 * comma-separated row and runs a per-frame state machine: wait, idle, turn and walk left or right,
 * turn to face the middle player and attack, rest, die, then sink out of sight. The toStateX
 * methods set the state, the animation and the rotation timing. The matching xLogic methods,
 * picked by runGameLogic, advance those each frame. loadLevelIni, setGuanKaScale and setHpObject
 * must run before the enemy takes damage, because hurting uses the hp totals and the hp bar object
 * they set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

//此脚本接收碰撞体之间的碰撞检测信息，并做出刚体移动
public class enemy200LogicA : MonoBehaviour
{
    /// <summary>
    /// Passed to the bullet creator with every bullet this enemy fires.
    /// </summary>
    public const int ownFiveElement = 4;
    /// <summary>
    /// State codes stored in currentState and dispatched by runGameLogic.
    /// </summary>
    private const int STATE_WAIT_FOR = 1;//等待状态
    private const int STATE_IDLE = 2;//保持状态
    private const int STATE_GO_LEFT = 3;//left
    private const int STATE_GO_RIGHT = 4;//right
    private const int STATE_ATTACK = 5;//攻击
    private const int STATE_REST = 6;//休息
    private const int STATE_READY_GO_LEFT = 7;
    private const int STATE_READY_GO_RIGHT = 8;
    private const int STATE_READY_ATTACK = 9;
    private const int STATE_DEAD = 20;//死亡
    private const int STATE_RECYCLE = 30;

    /// <summary>
    /// Positions of each value in the comma-separated level row. Bullet names follow the last
    /// numeric field, starting at position 19.
    /// </summary>
    private const int INI_HP = 0;//hp
    private const int INI_ATTACK = 1;//attack
    private const int INI_ATTACK_RANDOM = 2;//attack随机数值
    private const int INI_WAIT_FOR_LENGTH = 3;//waitFor
    private const int INI_ANGLE_X = 4;//X角度
    private const int INI_REST_TIME = 5;//休息时间
    private const int INI_MOVE_SPEED = 6;//移动速度
    private const int INI_ROTATE_SPEED = 7;//旋转速度
    private const int INI_REST_ROTATE_SPEED = 8;//休息速度
    private const int INI_FORCE_TURN_DIS = 9;//强制转向距离
    private const int INI_MOVE_ANGLE_MIN = 10;//移动最小角度
    private const int INI_MOVE_ANGLE_MAX = 11;//移动最大角度
    private const int INI_ANI_MOVE_SPEED = 12;//ani-move速度
    private const int INI_ANI_IDLE_SPEED = 13;//ani-idle速度
    private const int INI_ANI_ATTACK_SPEED = 14;//ani-attack速度
    private const int INI_BULLET_POSITION_X = 15;//create bullet position x
    private const int INI_BULLET_POSITION_Y = 16;//create bullet position y
    private const int INI_BULLET_POSITION_Z = 17;//create bullet position z
    private const int INI_BULLET_TYPE_COUNT = 18;//create bullet type count
    private const int STATE_DISAPPEAR = 40;

    //状态值
    private int currentState;

    //key vali
    private Animator animator;
    /// <summary>
    /// Move animation window, in normalized time. The body only slides while the move clip is
    /// between 18% and 74% of its length.
    /// </summary>
    private float moveAniEffectMin = 0.18f;
    private float moveAniEffectMax = 0.74f;
    /// <summary>
    /// Animator state hashes, computed once so Play and the shortNameHash comparisons avoid string
    /// lookups.
    /// </summary>
    private int ani_waitForState = Animator.StringToHash("waitFor");
    private int ani_idleState = Animator.StringToHash("idle");
    private int ani_moveState = Animator.StringToHash("move");
    private int ani_attackState = Animator.StringToHash("attack1");
    private int ani_deadState = Animator.StringToHash("dead");

    // members
    public float moveSpeed;
    //旋转完成计时
    private float rotateTimeCount;
    //旋转总共所需时间
    private float rotateNeedTime;
    //旋转速度
    public float rotateSpeed;
    //上一次的角度
    private Quaternion beginQuaternion;
    //目标角度
    private Quaternion targetQuaternion;
    //waitFor时长
    public float waitForLength;
    //超过此距离强制指向
    public float forceTurnDis;
    //休息时间计时
    private float restTimeCount;
    //休息转向速度
    public float restRotateSpeed;
    //攻击概率随机数
    public float attackRandom;
    //移动角度范围
    public float moveAngleScopeMin;
    //移动角度范围
    public float moveAngleScopeMax;
    //自身角度
    public float bodyAngleX;
    //休息时间
    public float restTime;
    public float ani_moveSpeed;
    public float ani_attackSpeed;
    public float ani_idleSpeed;

    //current hp
    private float currentHp;

    //total hp
    private float totalHp;

    //attack value
    private float attackValue;

    // ani
    private bool isBeAttack;//受击标识
    private bool isDead;//死亡标记

    //bullet
    public Vector3 bulletCreateVec1;
    /// <summary>
    /// Bullet indices resolved in loadLevelIni. toAttack1 picks one of them at random for each
    /// shot.
    /// </summary>
    private List<int> ownBulletIndexList;
    /// <summary>
    /// Last object returned by the bullet creator. On death it is told to enter its own dead state
    /// if it is still active.
    /// </summary>
    private GameObject bulletCreater1;

    //HP object
    private GameObject enemyHpObject;

    //own texture
    private Material ownTextureMaterial;
    /// <summary>
    /// Normal and hit-flash values of the body material. The hit flash keeps the same colour and
    /// only raises the brightness.
    /// </summary>
    private float material_normal_Brigness;
    private Color material_normal_Color;
    private float material_beAttack_Brigness;
    private Color material_beAttack_Color;
    /// <summary>
    /// Reported back with the kill so the player manager knows which hero it belongs to.
    /// </summary>
    private int heroId;

    /// <summary>
    /// Second child of the enemy. Its offset from the body becomes the bullet spawn offset.
    /// </summary>
    private Transform attackPoint1;
    private int ownLevel;

    //each sence scale
    private float guanKaScale;

    // method
    // Use this for initialization
    void Start()
    {
        // animator must be assigned before toStateWaitFor, which plays a clip on it.
        isBeAttack = false;
        isDead = false;
        animator = gameObject.GetComponent<Animator>();
        toStateWaitFor();
        initOwnShader();
    }

    void initOwnShader()
    {
        // The first child holds the renderer. Reading .material gives this renderer its own
        // material instance, so the flash changes this enemy only.
        Transform thisChild1 = transform.GetChild(0);

        ownTextureMaterial = thisChild1.GetComponent<Renderer>().material;
        material_normal_Color = thisChild1.GetComponent<Renderer>().material.color;
        material_normal_Brigness = thisChild1.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
        material_beAttack_Color = material_normal_Color;
        // A fixed brightness used during the short hit flash, whatever the normal brightness is.
        material_beAttack_Brigness = 4.0f;
    }

    //切换到waitFor状态
    void toStateWaitFor()
    {
        currentState = STATE_WAIT_FOR;
        animator.Play(ani_waitForState);
    }

    /// <summary>
    /// While the game is not playing, nothing runs: no state logic, no clamping and no removal.
    /// </summary>
    void Update()
    {
        //check application state
        if (!GameStateManager.Static.getIsGamePlaying())
        {
            return;
        }
        runGameLogic(Time.deltaTime);

        // After the state logic, x is clamped to the road range. A state that overshoots a bound
        // in one frame is pulled back before rendering.
        if (transform.position.x < playerManagerScript.getRoadScopeMin())
        {
            transform.position = new Vector3(
                playerManagerScript.getRoadScopeMin(),
                transform.position.y,
                transform.position.z);
        }
        if (transform.position.x > playerManagerScript.getRoadScopeMax())
        {
            transform.position = new Vector3(
                playerManagerScript.getRoadScopeMax(),
                transform.position.y,
                transform.position.z);
        }

        // Enemies whose z drops below zero are destroyed at once, whatever their state.
        if (transform.position.z < 0)
        {
            Destroy(gameObject);
        }

    }
    //根据状态运行游戏逻辑
    void runGameLogic(float timePassed)
    {
        // A zero frame time, such as a paused time scale, skips the state logic. This also keeps
        // the rotation steps from dividing zero by a time.
        if (timePassed == 0)
        {
            return;
        }

        // States with no case here leave the enemy frozen until something else changes
        // currentState.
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
    //状态：death
    void deadLogic(float timePassed)
    {
        // Waits until the dead clip is both current and finished, at normalized time 1 or more,
        // before sinking. This prevents the switch from firing during the blend into the clip.
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                toStateDisappear();
            }
        }
    }

    //状态：waitForLogic
    void waitForLogic(float timePassed)
    {
        // Nothing moves the enemy in this state. It stays here until its z falls below
        // waitForLength.
        if (transform.position.z < waitForLength)
        {
            toStateIdle();
        }
    }
    //状态：idleLogic
    void toStateIdle()
    {
        currentState = STATE_IDLE;
        animator.Play(ani_idleState);
    }
    /// <summary>
    /// Idle lasts a single frame, because every path below leaves the state at once. Near the
    /// edges, a turn back toward the road is forced. For example, with a road max of 5 and
    /// forceTurnDis of 1, any x above 4 turns left.
    /// </summary>
    void idleLogic(float timePassed)
    {
        //forceTurnDis
        if (transform.position.x > playerManagerScript.getRoadScopeMax() - forceTurnDis)
        {
            toStateReadyGoLeft();
            return;
        }
        if (transform.position.x < playerManagerScript.getRoadScopeMin() + forceTurnDis)
        {
            toStateReadyGoRight();
            return;
        }

        // attackRandom is a percentage. A value of 30 gives a 30% chance to attack, and otherwise
        // left and right are equally likely.
        float tmpRandomNumber = Random.Range(0.0f, 100.0f);
        if (tmpRandomNumber < attackRandom)
        {
            toStateReadyAttack();
        }
        else
        {
            tmpRandomNumber = Random.Range(0.0f, 100.0f);
            if (tmpRandomNumber < 50f)
            {
                toStateReadyGoRight();
            }
            else
            {
                toStateReadyGoLeft();
            }
        }
    }
    void toStateGoLeft()
    {
        currentState = STATE_GO_LEFT;
        animator.Play(ani_moveState);
        animator.SetFloat("moveSpeed", ani_moveSpeed);
    }
    /// <summary>
    /// Targets a yaw of 180 plus a random angle from the move range. The turn time is the raw yaw
    /// difference divided by rotateSpeed. For example, from 180 to 210 at 60 degrees per second,
    /// the turn takes 0.5 s.
    /// </summary>
    void toStateReadyGoLeft()
    {
        rotateTimeCount = 0;
        float thisCurrentAngle = transform.rotation.eulerAngles.y;
        float thisNeedAngle = 180 + Random.Range(moveAngleScopeMin, moveAngleScopeMax);
        beginQuaternion = transform.rotation;
        targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX, thisNeedAngle, 0.0f));
        rotateNeedTime = Mathf.Abs(thisNeedAngle - thisCurrentAngle) / rotateSpeed;
        currentState = STATE_READY_GO_LEFT;
    }
    /// <summary>
    /// Mirrors the left turn, with a target of 180 minus the random angle.
    /// </summary>
    void toStateReadyGoRight()
    {
        rotateTimeCount = 0;
        float thisCurrentAngle = transform.rotation.eulerAngles.y;
        float thisNeedAngle = 180 - Random.Range(moveAngleScopeMin, moveAngleScopeMax);
        beginQuaternion = transform.rotation;
        targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX, thisNeedAngle, 0.0f));
        rotateNeedTime = Mathf.Abs(thisNeedAngle - thisCurrentAngle) / rotateSpeed;
        currentState = STATE_READY_GO_RIGHT;
    }
    /// <summary>
    /// Aims at the middle player's current position, captured once here. The turn that follows does
    /// not track later player movement.
    /// </summary>
    void toStateReadyAttack()
    {
        rotateTimeCount = 0;
        float thisCurrentAngle = transform.rotation.eulerAngles.y;
        //角度转换
        Vector3 tmpVecFromPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion tmpQua = DalmebexMathTools.Static.getQuaternion(tmpVecFromPosition - transform.position);
        float thisNeedAngle = tmpQua.eulerAngles.y;
        beginQuaternion = transform.rotation;
        targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX, thisNeedAngle, 0.0f));
        rotateNeedTime = Mathf.Abs(thisNeedAngle - thisCurrentAngle) / rotateSpeed;

        currentState = STATE_READY_ATTACK;
        //动画
        animator.Play(ani_idleState);
    }
    void toStateGoRight()
    {
        currentState = STATE_GO_RIGHT;
        animator.Play(ani_moveState);
        animator.SetFloat("moveSpeed", ani_moveSpeed);
    }
    void toStateAttack()
    {
        currentState = STATE_ATTACK;
        animator.Play(ani_attackState);
        animator.SetFloat("attackSpeed", ani_attackSpeed);
    }

    //状态：攻击
    void attackLogic(float timePassed)
    {
        // Once the attack clip has played through, the enemy rests.
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                toStateRest();
            }
        }
    }
    //状态：左移
    void goLeftLogic(float timePassed)
    {
        // Step for this frame, built from the current yaw and scaled by moveSpeed and the frame
        // time. It is applied only inside the animation window.
        Vector3 tmp = DalmebexMathTools.Static.getVector3(
        0f,
        transform.rotation.eulerAngles.y,
        0f) * moveSpeed * timePassed;

        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
        {
            float tmpTime = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
            if (tmpTime >= 1)
            {
                // Reaching the end of the move clip ends the walk, so the move time is set by the
                // clip length and ani_moveSpeed, not by distance.
                toStateRest();
            }//translate
            else if (tmpTime >= moveAniEffectMin && tmpTime <= moveAniEffectMax)
            {
                transform.position += tmp;
            }
        }

        // Only the bound being walked toward is clamped here. Update clamps both bounds
        // afterwards.
        if (transform.position.x < playerManagerScript.getRoadScopeMin())
        {
            transform.position = new Vector3(
                playerManagerScript.getRoadScopeMin(),
                transform.position.y,
                transform.position.z);
        }
    }
    //状态：右移
    void goRightLogic(float timePassed)
    {
        Vector3 tmp = DalmebexMathTools.Static.getVector3(
        0f,
        transform.rotation.eulerAngles.y,
        0f) * moveSpeed * timePassed;

        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
        {
            float tmpTime = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
            if (tmpTime >= 1)
            {
                toStateRest();
            }//translate
            else if (tmpTime >= moveAniEffectMin && tmpTime <= moveAniEffectMax)
            {
                transform.position += tmp;
            }
        }

        // Mirrors the left walk for the upper road bound.
        if (transform.position.x > playerManagerScript.getRoadScopeMax())
        {
            transform.position = new Vector3(
                playerManagerScript.getRoadScopeMax(),
                transform.position.y,
                transform.position.z);
        }
    }
    //状态：休息（动画暂时用idle）
    void toStateRest()
    {
        currentState = STATE_REST;
        animator.Play(ani_idleState);
        animator.SetFloat("idleSpeed", ani_idleSpeed);
        // The rest timer restarts on each entry, so restLogic measures time from this point.
        restTimeCount = 0;

    }
    /// <summary>
    /// The enemy keeps turning toward the middle player while resting. The blend factor is the
    /// frame time divided by the time the remaining angle needs at restRotateSpeed. For example, a
    /// 20 degree gap at 40 degrees per second needs 0.5 s, so a 0.05 s frame closes 10% of the gap.
    /// Lerp clamps a factor above 1.
    /// </summary>
    void restLogic(float timePassed)
    {
        //计算角度和时间，保持朝向我方中格
        Vector3 tmpVecFromPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion tmpQua = DalmebexMathTools.Static.getQuaternion(tmpVecFromPosition - transform.position);
        float thisNeedAngle = tmpQua.eulerAngles.y;

        float thisNeedTime = Mathf.Abs(thisNeedAngle - transform.rotation.eulerAngles.y) / restRotateSpeed;
        transform.rotation = Quaternion.Lerp(
            transform.rotation,
            Quaternion.Euler(new Vector3(bodyAngleX, thisNeedAngle, 0.0f)),
            timePassed / thisNeedTime);

        //动画结束并且达到rest时间
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
        {
            // Rest time accumulates only while the idle clip is current. Frames spent blending
            // into it do not count.
            restTimeCount += timePassed;
            if (restTimeCount > restTime)
            {
                toStateIdle();
            }
        }
    }
    void readyGoLeftLogic(float timePassed)
    {
        // Progress goes from 0 to 1 over rotateNeedTime. If the start and target yaw are equal,
        // that time is zero, the step becomes infinite, and the turn completes on the first frame.
        rotateTimeCount += timePassed / rotateNeedTime;
        Quaternion tmpQua = Quaternion.Lerp(beginQuaternion, targetQuaternion, rotateTimeCount);
        transform.rotation = tmpQua;
        if (rotateTimeCount >= 1)
        {
            toStateGoLeft();
        }

    }
    void readGoRightLogic(float timePassed)
    {
        rotateTimeCount += timePassed / rotateNeedTime;
        Quaternion tmpQua = Quaternion.Lerp(beginQuaternion, targetQuaternion, rotateTimeCount);
        transform.rotation = tmpQua;
        if (rotateTimeCount >= 1)
        {
            toStateGoRight();
        }
    }
    /// <summary>
    /// Same progress scheme as the walking turns. When the rotation completes, the attack clip
    /// starts.
    /// </summary>
    void readyAttackLogic(float timePassed)
    {
        //计算角度和时间，保持朝向我方中格
        rotateTimeCount += timePassed / rotateNeedTime;
        Quaternion tmpQua = Quaternion.Lerp(beginQuaternion, targetQuaternion, rotateTimeCount);
        transform.rotation = tmpQua;
        if (rotateTimeCount >= 1)
        {
            toStateAttack();
        }
    }
    //处理碰撞检测后的碰撞体
    void toCreaterEffectHit(Collider other)
    {
        GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
    }
    void toCreaterEffectDead(Collider other)
    {
        GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
    }
    //the final skill hurt
    public void toBigSkillHurt(float valueP)
    {
        //check if dead already
        if (isDead)
        {
            return;
        }

        toHurt(valueP);
        if (currentHp > 0)
        {
            // isBeAttack stops new hits from restarting the flash while one is already scheduled
            // to end. The flag is cleared by changeShader 0.05 s later.
            if (!isBeAttack)
            {
                isBeAttack = true;
                Transform thisChild1 = transform.GetChild(0);
                thisChild1.GetComponent<Renderer>().material.color = material_beAttack_Color;
                thisChild1.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
                Invoke("changeShader", 0.05f);
            }
        }
        else
        {
            //execute shader
            Transform thisChild1 = transform.GetChild(0);
            thisChild1.GetComponent<Renderer>().material.color = material_beAttack_Color;
            thisChild1.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
            Invoke("changeShader", 0.05f);
            toStateDead();

        }
    }
    //处理碰撞检测后的碰撞体
    public void toHurt(float valueP)
    {
        // The hp bar receives the remaining fraction. For example, 30 of 120 hp sends 0.25, and
        // overkill sends a negative value. setHpObject must have been called first.
        currentHp -= valueP;
        enemyHpObject.SendMessage("setValue", currentHp / totalHp);
    }

    //set id
    public void setHeroId(int valueP)
    {
        heroId = valueP;
    }

    //碰撞检测后的回调，检测敌方子弹碰撞
    void OnTriggerEnter(Collider other)
    {
        // if have been dead already
        if (isDead)
        {
            return;
        }
        //get bullet from player
        if (other.tag.Contains("playerBullet"))
        {
            PlayerBulletColliderManager.Static.toHandleCollider(other, gameObject);

            if (currentHp > 0)
            {
                //show hit effect
                toCreaterEffectHit(other);
                if (!isBeAttack)
                {
                    isBeAttack = true;
                    Transform thisChild1 = transform.GetChild(0);//graphics
                    thisChild1.GetComponent<Renderer>().material.color = material_beAttack_Color;
                    thisChild1.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
                    Invoke("changeShader", 0.05f);

                }
            }
            else
            {
                //execute shader
                Transform thisChild1 = transform.GetChild(0);//graphics
                thisChild1.GetComponent<Renderer>().material.color = material_beAttack_Color;
                thisChild1.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
                Invoke("changeShader", 0.05f);
                toCreaterEffectDead(other);

                toStateDead();

            }
        }
    }

    //dead
    void toStateDead()
    {
        //check if dead
        if (isDead)
        {
            return;
        }

        //report kill to player manager
        playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy(heroId, transform.position);
        //inform bullet creator dead

        if (bulletCreater1 != null && bulletCreater1.activeSelf)
        {
            // Tells the spawned bullet object to end too, but only when it still exists and is
            // active.
            bulletCreater1.SendMessage("toStateDead");
        }

        //create gold
        GameGoldCreate.Static.toCreateEnemyGold(transform.position, ownLevel);

        //create exp
        TeamManager.Static.toCreateEnemyExp(ownLevel);


        // isDead is set before the parent is cleared, which keeps later hits and triggers from
        // reaching damage code.
        isDead = true;
        currentState = STATE_DEAD;
        // Drops the body tilt and keeps only the yaw, so the dead clip plays upright.
        transform.rotation = Quaternion.Euler(new Vector3(0, transform.rotation.eulerAngles.y, 0));
        animator.Play(ani_deadState);

        // Detaching keeps the corpse in place while its former parent moves on.
        transform.parent = null;

        //check if guanka over
        GamePassManager.Static.toKillOneEnemy();
        //create dead animation
        if (GameValueTools.Static.getIsCanCreateEnemyDeadAni())
        {
            GameEffectCreator.Static.toCreateEnemyDeadAni(
            transform.position,
            guanKaScale,
            ownTextureMaterial.mainTexture);
            Destroy(gameObject);
        }

    }

    /// <summary>
    /// Scheduled by Invoke 0.05 s after a flash. It restores the stored colour and brightness and
    /// allows the next flash.
    /// </summary>
    void changeShader()
    {
        isBeAttack = false;
        Transform thisChild1 = transform.GetChild(0);

        thisChild1.GetComponent<Renderer>().material.color = material_normal_Color;
        thisChild1.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_normal_Brigness);
    }
    /// <summary>
    /// Spawns one bullet with an index chosen at random from ownBulletIndexList, using the spawn
    /// offset and attack value set in loadLevelIni. The list must hold at least one entry.
    /// </summary>
    void toAttack1()
    {
        //根据子弹序列编号随机产生子弹
        int tmpRandomNumber = UnityEngine.Random.Range(0, ownBulletIndexList.Count);
        bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(
            gameObject,
            bulletCreateVec1,
        ownBulletIndexList[tmpRandomNumber],
        attackValue,
        ownFiveElement);
    }

    /// <summary>
    /// Subtracting the full total hp drives the hp bar to zero or below before the normal death
    /// sequence runs.
    /// </summary>
    public void toForceDead()
    {
        if (!isDead)
        {
            toHurt(totalHp);
            toStateDead();
        }

    }
    public void loadLevelIni(int level)
    {
        ownLevel = level;
        // The level row is parsed with the invariant culture, so decimals use a '.' whatever the
        // device locale is.
        string[] tmpArray = GameEnemyIniManager.Static.getLevelEnemy("e200", level).Split(',');

        totalHp = float.Parse(tmpArray[INI_HP], CultureInfo.InvariantCulture);
        currentHp = totalHp;
        attackValue = float.Parse(tmpArray[INI_ATTACK], CultureInfo.InvariantCulture);
        attackRandom = float.Parse(tmpArray[INI_ATTACK_RANDOM], CultureInfo.InvariantCulture);
        waitForLength = float.Parse(tmpArray[INI_WAIT_FOR_LENGTH], CultureInfo.InvariantCulture);
        bodyAngleX = float.Parse(tmpArray[INI_ANGLE_X], CultureInfo.InvariantCulture);
        restTime = float.Parse(tmpArray[INI_REST_TIME], CultureInfo.InvariantCulture);
        moveSpeed = float.Parse(tmpArray[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
        rotateSpeed = float.Parse(tmpArray[INI_ROTATE_SPEED], CultureInfo.InvariantCulture);
        restRotateSpeed = float.Parse(tmpArray[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
        forceTurnDis = float.Parse(tmpArray[INI_FORCE_TURN_DIS], CultureInfo.InvariantCulture);
        moveAngleScopeMin = float.Parse(tmpArray[INI_MOVE_ANGLE_MIN], CultureInfo.InvariantCulture);
        moveAngleScopeMax = float.Parse(tmpArray[INI_MOVE_ANGLE_MAX], CultureInfo.InvariantCulture);
        ani_moveSpeed = float.Parse(tmpArray[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
        ani_idleSpeed = float.Parse(tmpArray[INI_ANI_IDLE_SPEED], CultureInfo.InvariantCulture);
        ani_attackSpeed = float.Parse(tmpArray[INI_ANI_ATTACK_SPEED], CultureInfo.InvariantCulture);

        float tmpBullet20 = float.Parse(tmpArray[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
        float tmpBullet21 = float.Parse(tmpArray[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
        float tmpBullet22 = float.Parse(tmpArray[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
        bulletCreateVec1 = new Vector3(tmpBullet20, tmpBullet21, tmpBullet22);
        attackPoint1 = transform.GetChild(1);
        // The final spawn offset is the attack point relative to the body. Its z is taken as body
        // minus point, so it runs opposite to x and y.
        bulletCreateVec1 = new Vector3(
       attackPoint1.position.x - transform.position.x,
       attackPoint1.position.y - transform.position.y,
       transform.position.z - attackPoint1.position.z);

        // The bullet type count decides how many names after position 19 are read. For example, a
        // count of 2 reads positions 19 and 20.
        int tmpBulletCount = int.Parse(tmpArray[INI_BULLET_TYPE_COUNT]);
        ownBulletIndexList = new List<int>();

        for (int i = 0; i < tmpBulletCount; i++)
        {
            ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(tmpArray[19 + i]));
        }
    }

    /// <summary>
    /// Multiplies the current local scale, so each call compounds. The stored factor is reused for
    /// the hp bar offset and the dead animation.
    /// </summary>
    public void setGuanKaScale(float s)
    {
        guanKaScale = s;
        //adjust self scale
        transform.localScale *= guanKaScale;
    }

    public void setHpObject(GameObject obj)
    {
        enemyHpObject = obj;
        // Places the hp bar 1.2 units up, scaled by guanKaScale. This should run after
        // setGuanKaScale.
        enemyHpObject.SendMessage("setHpPosition", new Vector3(0, 1.2f, 0) * guanKaScale);
    }

    void toStateDisappear()
    {
        currentState = STATE_DISAPPEAR;
    }
    /// <summary>
    /// Sinks the enemy at a speed scaled by its world height, so larger enemies sink proportionally
    /// faster. It is destroyed once y falls below minus its own height.
    /// </summary>
    void disappearLogic(float timePassed)
    {
        float tmpY = timePassed *
            EnemyInfoManager.Static.getDisappearMoveSpeed() * transform.lossyScale.y;
        Vector3 tmpVec = gameObject.transform.position;
        tmpVec.y -= tmpY;
        gameObject.transform.position = tmpVec;
        if (tmpVec.y < -transform.lossyScale.y)
        {
            Destroy(gameObject);
        }
    }
}
