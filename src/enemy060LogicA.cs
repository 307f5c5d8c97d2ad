/*
 * Drives one enemy type through a frame-by-frame state machine: it waits until it has come close
 * enough along z, then loops idle, turn, step or attack, and rest until its health runs out. Each
 * state change goes through a toState method that sets currentState and starts the matching
 * animation, and runGameLogic calls the matching per-frame logic method. Many transitions wait for
 * the current animator clip to finish, so the timing comes from the animation clips. loadLevelIni,
 * setGuanKaScale and setHpObject must run before the enemy takes damage or fires. Hits flash the
 * body material for 0.05 s, and death hands out rewards once before the body sinks or is replaced
 * by a death effect.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

public class enemy060LogicA : MonoBehaviour
{
    public const int ownFiveElement = 2;

    /// <summary>
    /// Hashed once so they can be compared with shortNameHash and passed to Animator.Play without
    /// looking up strings every frame.
    /// </summary>
    private int ani_waitForState = Animator.StringToHash("waitFor");
    private int ani_idleState = Animator.StringToHash("idle");
    private int ani_moveState = Animator.StringToHash("move");
    private int ani_attackState = Animator.StringToHash("attack1");
    private int ani_deadState = Animator.StringToHash("dead");
    /// <summary>
    /// Window of normalized move-clip time in which the body actually moves; from 0.6 until the
    /// clip ends the enemy stays in place.
    /// </summary>
    private float moveAniEffectMin = 0f;
    private float moveAniEffectMax = 0.6f;

    /// <summary>
    /// currentState only takes these values and STATE_DISAPPEAR; runGameLogic has no case for the
    /// others, so they would freeze the enemy.
    /// </summary>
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

    /// <summary>
    /// Field positions in the comma-separated level string read by loadLevelIni; bullet names
    /// follow from field 19 onward.
    /// </summary>
    private const int INI_HP = 0;
    private const int INI_ATTACK = 1;
    private const int INI_ATTACK_RANDOM = 2;
    private const int INI_WAIT_FOR_LENGTH = 3;
    private const int INI_ANGLE_X = 4;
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
    private const int INI_BULLET_TYPE_COUNT = 18;

    private const int STATE_DISAPPEAR = 40;

    private int currentState;
    private Animator animator;

    public float moveSpeed;
    private float rotateTimeCount;
    private float rotateNeedTime;
    public float rotateSpeed;
    private Quaternion beginQuaternion;
    private Quaternion targetQuaternion;

    public float waitForLength;

    public float forceTurnDis;

    private float restTimeCount;

    public float restRotateSpeed;

    public float attackRandom;

    public float moveAngleScopeMin;
    public float moveAngleScopeMax;

    public float bodyAngleX;

    public float restTime;

    public float ani_moveSpeed;

    public float ani_attackSpeed;

    public float ani_idleSpeed;

    private float currentHp;
    private float totalHp;
    private float attackValue;
    private bool isBeAttack;
    private bool isDead;

    public Vector3 bulletCreateVec1;

    private List<int> ownBulletIndexList;
    private GameObject bulletCreater1;
    private GameObject enemyHpObject;

    private Material ownTextureMaterial;
    private float material_normal_Brigness;
    private Color material_normal_Color;
    private float material_beAttack_Brigness;
    private Color material_beAttack_Color;

    private int heroId;

    private Transform attackPoint1;
    private int ownLevel;

    /// <summary>
    /// Level scale factor; it multiplies localScale, the hp bar offset and the death effect size.
    /// </summary>
    private float guanKaScale;
    // Use this for initialization
    void Start()
    {
        isBeAttack = false;
        isDead = false;
        // The animator is fetched before toStateWaitFor because that call plays a clip on it.
        animator = gameObject.GetComponent<Animator>();
        toStateWaitFor();
        initOwnShader();
    }
    void initOwnShader()
    {
        Transform bodyChild = transform.GetChild(0);
        // Renderer.material gives this renderer its own material instance, so the hit flash
        // changes only this enemy; the normal colour and brightness are saved so changeShader can
        // put them back.
        ownTextureMaterial = bodyChild.GetComponent<Renderer>().material;
        material_normal_Color = bodyChild.GetComponent<Renderer>().material.color;
        material_normal_Brigness = bodyChild.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
        material_beAttack_Color = material_normal_Color;
        // Brightness used during the hit flash; the colour stays the same, so the flash only
        // changes the brightness.
        material_beAttack_Brigness = 4.0f;
    }
    void toStateWaitFor()
    {
        currentState = STATE_WAIT_FOR;
        animator.Play(ani_waitForState);
    }
    // Update is called once per frame
    void Update()
    {
        // While the game is not playing, neither the state machine nor the clamping runs, so the
        // enemy stays frozen.
        if (!GameStateManager.Static.getIsGamePlaying())
        {
            return;
        }
        runGameLogic(Time.deltaTime);

        // Keeps the enemy inside the road width in every state, including after death.
        if (transform.position.x < playerManagerScript.getRoadScopeMin())
        {
            transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), transform.position.y, transform.position.z);
        }
        if (transform.position.x > playerManagerScript.getRoadScopeMax())
        {
            transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), transform.position.y, transform.position.z);
        }
        // Once the enemy has passed behind z = 0 it is destroyed, whatever state it is in.
        if (transform.position.z < 0)
        {
            Destroy(gameObject);
        }
    }
    #region logic
    void runGameLogic(float timePassed)
    {
        // Returning on zero time means every logic method can assume timePassed > 0, which
        // restLogic relies on when it divides.
        if (timePassed == 0)
        {
            return;
        }
        switch (currentState)
        {
            case STATE_WAIT_FOR:
                {
                    waitForLogic(timePassed);
                    break;
                }
            case STATE_IDLE:
                {
                    idleLogic(timePassed);
                    break;
                }
            case STATE_ATTACK:
                {
                    attackLogic(timePassed);
                    break;
                }
            case STATE_GO_LEFT:
                {
                    goLeftLogic(timePassed);
                    break;
                }
            case STATE_GO_RIGHT:
                {
                    goRightLogic(timePassed);
                    break;
                }
            case STATE_REST:
                {
                    restLogic(timePassed);
                    break;
                }
            case STATE_READY_GO_LEFT:
                {
                    readyGoLeftLogic(timePassed);
                    break;
                }
            case STATE_READY_GO_RIGHT:
                {
                    readGoRightLogic(timePassed);
                    break;
                }
            case STATE_READY_ATTACK:
                {
                    readyAttackLogic(timePassed);
                    break;
                }
            case STATE_DEAD:
                {
                    deadLogic(timePassed);
                    break;
                }
            case STATE_DISAPPEAR:
                {
                    disappearLogic(timePassed);
                    break;
                }
        }
    }
    #region deadLogic
    void deadLogic(float timePassed)
    {
        // Animator.Play only takes effect on the animator's next update, so the state hash check
        // keeps the previous clip's normalizedTime from ending this state on its first frame.
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                toStateDisappear();
            }
        }
    }
    #endregion
    #region waitForLogic
    void waitForLogic(float timePassed)
    {
        // Stays in the wait pose until z drops below waitForLength; this class never changes z
        // before death, so that motion has to come from elsewhere.
        if (transform.position.z < waitForLength)
        {
            toStateIdle();
        }
    }
    void toStateIdle()
    {
        currentState = STATE_IDLE;
        animator.Play(ani_idleState);
    }
    #endregion
    #region idleLogic
    /// <summary>
    /// Idle lasts a single logic tick, because every branch here starts a turn. Near a road edge
    /// (within forceTurnDis) the enemy always turns away from it. Otherwise attackRandom is a
    /// percentage: with 30, a roll below 30 attacks, and the other 70% is split evenly, about 35%
    /// left and 35% right.
    /// </summary>
    void idleLogic(float timePassed)
    {
        if (transform.position.x > (playerManagerScript.getRoadScopeMax() - forceTurnDis))
        {
            toStateReadyGoLeft();
        }
        else if (transform.position.x < (playerManagerScript.getRoadScopeMin() + forceTurnDis))
        {
            toStateReadyGoRight();
        }
        else
        {
            float random = Random.Range(0, 100f);
            if (random < attackRandom)
            {
                toStateReadyAttack();
            }
            else
            {
                random = Random.Range(0, 100f);
                if (random < 50f)
                {
                    toStateReadyGoRight();
                }
                else
                {
                    toStateReadyGoLeft();
                }
            }
        }
    }
    #endregion
    #region readyMoveStateLogic
    void toStateGoLeft()
    {
        currentState = STATE_GO_LEFT;
        animator.Play(ani_moveState);
        animator.SetFloat("moveSpeed", ani_moveSpeed);
    }
    /// <summary>
    /// Sets up a timed turn to a yaw of 180 plus a random offset. For example, begin yaw 170 and an
    /// offset of 10 give a target of 190, and with rotateSpeed 40 rotateNeedTime is 20 / 40 = 0.5
    /// s. The difference uses raw euler degrees.
    /// </summary>
    void toStateReadyGoLeft()
    {
        rotateTimeCount = 0;
        float beginAngley = transform.rotation.eulerAngles.y;
        float targetAngley = 180 + Random.Range(moveAngleScopeMin, moveAngleScopeMax);
        beginQuaternion = transform.rotation;
        targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX, targetAngley, 0));
        rotateNeedTime = Mathf.Abs(targetAngley - beginAngley) / rotateSpeed;
        currentState = STATE_READY_GO_LEFT;
    }
    void toStateReadyGoRight()
    {
        rotateTimeCount = 0;
        float beginAngley = transform.rotation.eulerAngles.y;
        // The right turn mirrors the left one, subtracting the offset from 180; with offsets 20 to
        // 40 the yaw lands between 140 and 160.
        float targetAngley = 180-  Random.Range(moveAngleScopeMin, moveAngleScopeMax);
        beginQuaternion = transform.rotation;
        targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX, targetAngley, 0));
        rotateNeedTime = Mathf.Abs(targetAngley - beginAngley) / rotateSpeed;
        currentState = STATE_READY_GO_RIGHT;
    }
    /// <summary>
    /// Aims the turn at the middle player's current position, taken once here, so the target does
    /// not follow the player during the turn. The idle clip plays while the enemy turns.
    /// </summary>
    void toStateReadyAttack()
    {
        rotateTimeCount = 0;
        float beginAngley = transform.rotation.eulerAngles.y;
        Vector3 targetPos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion targetQuaternion1 = DalmebexMathTools.Static.getQuaternion(targetPos - transform.position);
        float targetAngley = targetQuaternion1.eulerAngles.y;
        beginQuaternion = transform.rotation;
        targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX, targetAngley, 0));
        rotateNeedTime = Mathf.Abs(targetAngley - beginAngley) / rotateSpeed;
        currentState = STATE_READY_ATTACK;
        animator.Play(ani_idleState);
    }
    #endregion
    #region moveStateLogic
    void toStateGoRight()
    {
        currentState = STATE_GO_RIGHT;
        animator.Play(ani_moveState);
        animator.SetFloat("moveSpeed", ani_moveSpeed);
    }
    #endregion
    #region attackLogic
    void toStateAttack()
    {
        currentState = STATE_ATTACK;
        animator.Play(ani_attackState);
        // The attackSpeed parameter sets the playback rate of the attack clip, and so how long the
        // attack state lasts.
        animator.SetFloat("attackSpeed", ani_attackSpeed);
    }
    /// <summary>
    /// Goes to rest when the attack clip has finished once; bullets come from toAttack1, which
    /// nothing in this class calls.
    /// </summary>
    void attackLogic(float timePassed)
    {
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                toStateRest();
            }
        }
    }
    #endregion
    #region moveLogic
    void goLeftLogic(float timePassed)
    {
        // The step direction comes from the current yaw, set during the ready turn, and is scaled
        // to distance per frame.
        Vector3 moveVector = (DalmebexMathTools.Static.getVector3(0, transform.rotation.eulerAngles.y, 0) * moveSpeed) * timePassed;
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
        {
            float ani_time = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
            if (ani_time >= 1f)
            {
                toStateRest();
            }
            else
            {
                // The body only advances during the first part of the clip, so each step travels
                // moveSpeed times the clip time spent inside that window.
                if (ani_time >= moveAniEffectMin && ani_time <= moveAniEffectMax)
                {
                    transform.position += moveVector;
                }
            }
        }
        // Walking left can only cross the lower road bound, so only that bound is clamped here;
        // Update clamps both.
        if (transform.position.x < playerManagerScript.getRoadScopeMin())
        {
            transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), transform.position.y, transform.position.z);
        }
    }
    void goRightLogic(float timePassed)
    {
        Vector3 moveVector = (DalmebexMathTools.Static.getVector3(0, transform.rotation.eulerAngles.y, 0) * moveSpeed) * timePassed;
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
        {
            float ani_time = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
            if (ani_time >= 1f)
            {
                toStateRest();
            }
            else
            {
                if (ani_time >= moveAniEffectMin && ani_time <= moveAniEffectMax)
                {
                    transform.position += moveVector;
                }
            }
        }
        if (transform.position.x > playerManagerScript.getRoadScopeMax())
        {
            transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), transform.position.y, transform.position.z);
        }
    }
    #endregion
    #region restLogic
    /// <summary>
    /// Resetting restTimeCount here makes every rest last a full restTime, whether it follows an
    /// attack or a step.
    /// </summary>
    void toStateRest()
    {
        currentState = STATE_REST;
        animator.Play(ani_idleState);
        animator.SetFloat("idleSpeed", ani_idleSpeed);
        restTimeCount = 0;
    }
    void restLogic(float timePassed)
    {
        // During rest the enemy keeps turning toward the middle player, tracking the player's
        // movement.
        Vector3 targetPos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion targetQuaternion1 = DalmebexMathTools.Static.getQuaternion(targetPos - transform.position);
        float targetAngley = targetQuaternion1.eulerAngles.y;
        // If the enemy already faces the target, needTime is 0 and timePassed / needTime is
        // infinite; Lerp clamps its factor to 1, so it snaps into place. Otherwise turning at
        // restRotateSpeed degrees per second, e.g. 30 degrees at 60 deg/s gives needTime 0.5 and a
        // 0.016 s frame moves about 3% of the way.
        float needTime = Mathf.Abs(targetAngley - transform.rotation.eulerAngles.y) / restRotateSpeed;
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, targetAngley, 0)), timePassed / needTime);
        // Rest time only counts once the idle clip is really playing, which starts from the frame
        // after Animator.Play.
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
        {
            restTimeCount += timePassed;
            if (restTimeCount > restTime)
            {
                toStateIdle();
            }
        }
    }
    #endregion
    #region readyMoveLogic
    void readyGoLeftLogic(float timePassed)
    {
        // rotateTimeCount is a 0 to 1 fraction of the turn; with rotateNeedTime 0.5 s, each 0.1 s
        // frame adds 0.2, so the turn finishes in five frames. Lerp clamps any overshoot past 1 to
        // the target rotation.
        rotateTimeCount += timePassed / rotateNeedTime;
        Quaternion quaternion1 = Quaternion.Lerp(beginQuaternion, targetQuaternion, rotateTimeCount);
        transform.rotation = quaternion1;
        if (rotateTimeCount >= 1)
        {
            toStateGoLeft();
        }
    }
    void readGoRightLogic(float timePassed)
    {
        rotateTimeCount += timePassed / rotateNeedTime;
        Quaternion quaternion1 = Quaternion.Lerp(beginQuaternion, targetQuaternion, rotateTimeCount);
        transform.rotation = quaternion1;
        if (rotateTimeCount >= 1)
        {
            toStateGoRight();
        }
    }
    void readyAttackLogic(float timePassed)
    {
        rotateTimeCount += timePassed / rotateNeedTime;
        Quaternion quaternion1 = Quaternion.Lerp(beginQuaternion, targetQuaternion, rotateTimeCount);
        transform.rotation = quaternion1;
        if (rotateTimeCount >= 1)
        {
            toStateAttack();
        }
    }
    #endregion
    #endregion
    void toCreaterEffectHit(Collider other)
    {
        GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
    }
    void toCreaterEffectDead(Collider other)
    {
        GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
    }
    /// <summary>
    /// Same flash and death handling as a bullet hit, without spawning a hit effect. The damage is
    /// applied before the hp check, so a killing blow goes straight to the death branch.
    /// </summary>
    public void toBigSkillHurt(float valueP)
    {
        if (isDead)
        {
            return;
        }
        toHurt(valueP);
        if (currentHp > 0f)
        {
            // isBeAttack stays true until changeShader runs, so hits during an active flash do not
            // schedule more restores.
            if (isBeAttack == false)
            {
                isBeAttack = true;
                //change the shader of the body 
                Transform bodyChild = transform.GetChild(0);
                bodyChild.GetComponent<Renderer>().material.color = material_beAttack_Color;
                bodyChild.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
                // Invoke finds the method by its name string, so renaming changeShader breaks the
                // restore without any compile error.
                base.Invoke("changeShader", 0.05f);
            }
        }
        else
        {
            //change the shader of the body 
            Transform bodyChild = transform.GetChild(0);
            bodyChild.GetComponent<Renderer>().material.color = material_beAttack_Color;
            bodyChild.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
            base.Invoke("changeShader", 0.05f);
            toStateDead();
        }
    }
    /// <summary>
    /// Health can drop below zero. The hp bar gets the remaining fraction, e.g. 30 of 120 sends
    /// 0.25, so enemyHpObject must already be set by setHpObject.
    /// </summary>
    public void toHurt(float valueP)
    {
        currentHp -= valueP;
        enemyHpObject.SendMessage("setValue", currentHp / totalHp);
    }
    public void setHeroId(int valueP)
    {
        heroId = valueP;
    }
    /// <summary>
    /// Tag matching uses Contains, so any tag that includes playerBullet counts as a hit.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (isDead)
        {
            return;
        }
        if (other.tag.Contains("playerBullet"))
        {
            PlayerBulletColliderManager.Static.toHandleCollider(other, gameObject);
            // Hp is checked after the collider handler, so the branch sees health as it stands
            // once the handler returns.
            if (currentHp > 0f)
            {
                toCreaterEffectHit(other);
                if (isBeAttack == false)
                {
                    isBeAttack = true;
                    //change the shader of the body 
                    Transform bodyChild = transform.GetChild(0);
                    bodyChild.GetComponent<Renderer>().material.color = material_beAttack_Color;
                    bodyChild.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
                    base.Invoke("changeShader", 0.05f);
                }
            }
            else
            {
                //change the shader of the body 
                Transform bodyChild = transform.GetChild(0);
                bodyChild.GetComponent<Renderer>().material.color = material_beAttack_Color;
                bodyChild.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
                base.Invoke("changeShader", 0.05f);
                toCreaterEffectDead(other);
                toStateDead();
            }
        }
    }
    #region dead
    /// <summary>
    /// The isDead guard makes sure kill messages, gold, experience and the pass counter are
    /// triggered only once, even when several hits land in one frame.
    /// </summary>
    void toStateDead()
    {
        if (isDead)
        {
            return;
        }
        playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy(heroId, transform.position);
        // The last bullet this enemy created is told to die as well, but only if it still exists
        // and is active.
        if (bulletCreater1 != null)
        {
            if (bulletCreater1.activeSelf)
            {
                bulletCreater1.SendMessage("toStateDead");
            }
        }
        GameGoldCreate.Static.toCreateEnemyGold(gameObject.transform.position, ownLevel);
        TeamManager.Static.toCreateEnemyExp(ownLevel);
        isDead = true;
        currentState = STATE_DEAD;
        // Pitch is cleared so the death clip plays upright whatever bodyAngleX is.
        transform.rotation = Quaternion.Euler(new Vector3(0, transform.rotation.eulerAngles.y, 0));
        animator.Play(ani_deadState);
        // Detaching from the parent keeps the dying body from moving along with it.
        transform.parent = null;
        GamePassManager.Static.toKillOneEnemy();

        // When death effects are enabled, a scaled effect using this enemy's texture replaces the
        // body at once, and the dead and disappear states never run.
        if (GameValueTools.Static.getIsCanCreateEnemyDeadAni())
        {
            GameEffectCreator.Static.toCreateEnemyDeadAni(gameObject.transform.position, guanKaScale, ownTextureMaterial.mainTexture);
            Destroy(gameObject);
        }
    }
    #endregion

    void changeShader()
    {
        isBeAttack = false;
        //change the shader of the body 
        Transform bodyChild = transform.GetChild(0);
        bodyChild.GetComponent<Renderer>().material.color = material_normal_Color;
        bodyChild.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_normal_Brigness);
    }
    /// <summary>
    /// A bullet type is picked at random from the level's list. ownBulletIndexList is null until
    /// loadLevelIni has run, and an empty list makes the index lookup fail.
    /// </summary>
    void toAttack1()
    {
        int random = Random.Range(0, ownBulletIndexList.Count);
        bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(gameObject, bulletCreateVec1, ownBulletIndexList[random], attackValue, 2);
    }
    /// <summary>
    /// Removing all of totalHp always brings health to zero or below and updates the hp bar before
    /// the death sequence.
    /// </summary>
    public void toForceDead()
    {
        if (!isDead)
        {
            toHurt(totalHp);
            toStateDead();
        }
    }
    /// <summary>
    /// Reads one level's comma-separated settings by field position; a string with fewer fields
    /// than expected makes the indexing throw. The numbers are parsed with the invariant culture,
    /// so decimals use a dot.
    /// </summary>
    public void loadLevelIni(int level)
    {
        ownLevel = level;
        string iniString = GameEnemyIniManager.Static.getLevelEnemy("e060", level);
        string[] iniStringArray = iniString.Split(',');
        totalHp = float.Parse(iniStringArray[INI_HP], CultureInfo.InvariantCulture);
        currentHp = totalHp;
        attackValue = float.Parse(iniStringArray[INI_ATTACK], CultureInfo.InvariantCulture);
        attackRandom = float.Parse(iniStringArray[INI_ATTACK_RANDOM], CultureInfo.InvariantCulture);
        waitForLength = float.Parse(iniStringArray[INI_WAIT_FOR_LENGTH], CultureInfo.InvariantCulture);
        bodyAngleX = float.Parse(iniStringArray[INI_ANGLE_X], CultureInfo.InvariantCulture);
        restTime = float.Parse(iniStringArray[INI_REST_TIME], CultureInfo.InvariantCulture);
        moveSpeed = float.Parse(iniStringArray[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
        rotateSpeed = float.Parse(iniStringArray[INI_ROTATE_SPEED], CultureInfo.InvariantCulture);
        restRotateSpeed = float.Parse(iniStringArray[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
        forceTurnDis = float.Parse(iniStringArray[INI_FORCE_TURN_DIS], CultureInfo.InvariantCulture);
        moveAngleScopeMin = float.Parse(iniStringArray[INI_MOVE_ANGLE_MIN], CultureInfo.InvariantCulture);
        moveAngleScopeMax = float.Parse(iniStringArray[INI_MOVE_ANGLE_MAX], CultureInfo.InvariantCulture);
        ani_moveSpeed = float.Parse(iniStringArray[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
        ani_idleSpeed = float.Parse(iniStringArray[INI_ANI_IDLE_SPEED], CultureInfo.InvariantCulture);
        ani_attackSpeed = float.Parse(iniStringArray[INI_ANI_ATTACK_SPEED], CultureInfo.InvariantCulture);
        float bullet_position_x = float.Parse(iniStringArray[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
        float bullet_position_y = float.Parse(iniStringArray[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
        float bullet_position_z = float.Parse(iniStringArray[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
        bulletCreateVec1 = new Vector3(bullet_position_x, bullet_position_y, bullet_position_z);

        // Child 1's world position then replaces the configured offset: x and y are measured from
        // the body to the attack point, while z is measured the other way, from the attack point
        // back to the body.
        attackPoint1 = transform.GetChild(1);
        bulletCreateVec1 = new Vector3(attackPoint1.position.x - transform.position.x,
            attackPoint1.position.y - transform.position.y, transform.position.z - attackPoint1.position.z);

        // The count field says how many bullet names follow it, e.g. a count of 2 reads fields 19
        // and 20.
        int bulletCount = int.Parse(iniStringArray[INI_BULLET_TYPE_COUNT]);
        ownBulletIndexList = new List<int>();
        for (int i = 0; i < bulletCount; i++)
        {
            ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(iniStringArray[19 + i]));
        }
    }
    /// <summary>
    /// The scale multiplies the current localScale, so calling this twice adds up: 1.5 twice gives
    /// 2.25.
    /// </summary>
    public void setGuanKaScale(float s)
    {
        guanKaScale = s;
        transform.localScale *= guanKaScale;
    }
    public void setHpObject(GameObject obj)
    {
        enemyHpObject = obj;
        // The hp bar offset uses guanKaScale, so setGuanKaScale has to run first, or the offset is
        // zero.
        enemyHpObject.SendMessage("setHpPosition", new Vector3(0, 1f, 0) * guanKaScale);
    }
    void toStateDisappear()
    {
        currentState = STATE_DISAPPEAR;
    }
    /// <summary>
    /// The body sinks at a speed scaled by its world height and is destroyed once it lies one body
    /// height below y = 0.
    /// </summary>
    void disappearLogic(float timePassed)
    {
        float flySpeed = timePassed * EnemyInfoManager.Static.getDisappearMoveSpeed() * transform.lossyScale.y;
        Vector3 currentPosition = gameObject.transform.position;
        currentPosition.y -= flySpeed;
        gameObject.transform.position = currentPosition;
        if (currentPosition.y < -transform.lossyScale.y)
        {
            Destroy(gameObject);
        }
    }
}
