/*
 * Runs a boss enemy as a frame-driven state machine: each Update advances the current state, and
 * most states move on once their Animator clip has finished one pass. After the debut clip it
 * tilts and turns toward the middle player, then alternates attack 1 and attack 2, each followed
 * by an idle phase that turns it toward the player or to a fixed yaw of 180. Damage from
 * player-bullet triggers or big skills lowers currentHp, flashes the material, reports to the
 * health bar, and at the 50% and 20% thresholds plays the injured clip and speeds up actions.
 * loadLevelIni supplies health, attack values, turn speed, spawn offsets and bullet types from a
 * comma-separated level record, and setBossHp and setHeroId supply the health bar and the id used
 * for the kill reward.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// 重装突击机的代码控制部分，通过怪物配置文件创建怪物，由这部分代码控制怪物的移动和逻辑
/// </summary>
public class enemy020LogicC : MonoBehaviour
{
    /// <summary>
    /// 五行代码
    /// </summary>
   public const int ownFiveElement=1;

    //------------定义自己状态-------------------------------
    private const int STATE_WAIT_FOR = 0;
    /// <summary>
    /// State codes are only compared with currentState in runGameLogic; STATE_WAIT_FOR and
    /// STATE_RECYCLE have no case there, so in either one the enemy does nothing each frame.
    /// </summary>
    private const int STATE_DEBUT = 1;
    private const int STATE_ATTACK_1 = 2;
    private const int STATE_ATTACK_2 = 3;
    private const int STATE_STAND_STILL = 5;
    private const int STATE_STAND_STILL_2 = 6;
    private const int STATE_DEAD = 20;
    private const int STATE_RECYCLE = 30;
    private const int STATE_INJURED = 40;
    private const int STATE_CHECK_BODY_ANGLE_X = 60;
    /// <summary>
    /// Defaults to 0 (STATE_WAIT_FOR) until Start switches it to the debut state.
    /// </summary>
    private int currentState;
    //-------------血量--------------
    private int hpState;
    /// <summary>
    /// Set to totalHp by loadLevelIni and lowered only in toHurt; it can go below zero.
    /// </summary>
    private float currentHp;

    //血量
    private float totalHp;

    /// <summary>
    /// INI_* constants are positions in the comma-separated record split in loadLevelIni; positions
    /// 0 to 13 are fixed fields, and bullet names start at position 14.
    /// </summary>
    private const int INI_HP = 0;
    // --------------动画  动作 状态----------------
    Animator animator;
    /// <summary>
    /// These hashes are compared with shortNameHash, so they must match the Animator state names.
    /// </summary>
    private int ani_debutState = Animator.StringToHash("debut");
    private int ani_idleState = Animator.StringToHash("idle");
    private int ani_attackState1 = Animator.StringToHash("attack1");
    private int ani_attackState2 = Animator.StringToHash("attack2");
    private int ani_deadState = Animator.StringToHash("dead");
    private int ani_injuredState = Animator.StringToHash("injured");
    //------
    public float currentActionSpeed;
    /// <summary>
    /// Level multiplier; currentActionSpeed is this times 0.8 at load, 1.0 below half health and
    /// 1.1 below a fifth. It feeds the animator speed parameters and the turn timing.
    /// </summary>
    public float actionSpeedRate;

    /// <summary>
    /// True while a hit flash is showing; it stops a second flash and a second Invoke until
    /// changeShader clears it.
    /// </summary>
    private bool isBeAttack;
    /// <summary>
    /// Set only in toStateDead; after that, triggers, big-skill hits, forced death and a repeat
    /// toStateDead all return early.
    /// </summary>
    private bool isDead;

    //可修改的INI部分

    private const int INI_ATTACK_1 = 1;
    private const int INI_ATTACK_2 = 2;


    private const int INI_BODY_ANGLE_X = 3;



    private const int INI_REST_ROTATE_SPEED = 4;
    //速度系数
  

    private const int INI_ACTION_RATE = 5;

    /// <summary>
    /// Divisor in the turn-time formula of the idle states; a larger value gives shorter turns.
    /// </summary>
    public float restRotateSpeed;

    //身体X轴角度
    public float bodyAngleX;
    //-------------------血量相关-----------------
    private int HP_STATE_NORMAL = 1;
    private int HP_STATE_LOW = 2;
    private int HP_STATE_DANGE = 3;
    private float hpRate;
  

    private const int INI_BULLET_1_P_X = 6;
    private const int INI_BULLET_1_P_Y = 7;
    private const int INI_BULLET_1_P_Z = 8;

    private const int INI_BULLET_2_P_X = 9;
    private const int INI_BULLET_2_P_Y = 10;
    private const int INI_BULLET_2_P_Z = 11;
    private const int INI_BULLET_1_TOTAL = 12;
    private const int INI_BULLET_2_TOTAL = 13;
   

    /// <summary>
    /// Spawn offset passed to the bullet creator for attack 1, read from fields 6 to 8;
    /// bulletCreateVec2 comes from fields 9 to 11.
    /// </summary>
    public Vector3 bulletCreateVec1;
    private int ownBulletIndex1;
    /// <summary>
    /// Bullet type indices resolved from names in the level record; toAttack1 picks one at random
    /// on each call.
    /// </summary>
    private List<int> ownBulletIndexList1;
    /// <summary>
    /// Last object returned by the bullet creator for attack 1, kept so toStateDead can send it
    /// toStateDead while it is still active.
    /// </summary>
    private GameObject bulletCreater1;
    private float attackValue1;

   

    public Vector3 bulletCreateVec2;
    private int ownBulletIndex2;
    private List<int> ownBulletIndexList2;
    private GameObject bulletCreater2;
    private float attackValue2;

    //--------------Shader相关----------------
    private float material_normal_Brigness;
    /// <summary>
    /// Captured from child 0's material in initOwnShader and put back by changeShader after each
    /// flash.
    /// </summary>
    private Color material_normal_Color;

    /// <summary>
    /// The flash colour equals the normal colour, so a flash changes only the intensity, to this
    /// value.
    /// </summary>
    private float material_beAttack_Brigness;
    private Color material_beAttack_Color;

    private int heroId;
    /// <summary>
    /// Health bar object; toHurt sends it messages, so setBossHp has to be called before any damage
    /// arrives.
    /// </summary>
    private GameObject bossHp;

    void Start()
    {
        // Start resets hpState and the flags but not health or speeds, which come only from
        // loadLevelIni.
        hpState = HP_STATE_NORMAL;
        isBeAttack = false;
        isDead = false;
        animator = gameObject.GetComponent<Animator>();
        // Captures the normal material values before any hit can overwrite them.
        initOwnShader();
        toStateDebut();
    }

    //------状态转换---------------------
    void toStateInjured()
    {
        currentState = STATE_INJURED;
        animator.Play(ani_injuredState);
        animator.SetFloat("injuredSpeed", currentActionSpeed);
    }

    void toStateDebut()
    {
        currentState = STATE_DEBUT;
        animator.Play(ani_debutState);
    }

    private void initOwnShader()
    {
        // Reading Renderer.material gives this renderer its own material instance, so flashing
        // this enemy leaves other objects that share the asset unchanged.
        Transform xiao = transform.GetChild(0);
        material_normal_Color = xiao.GetComponent<Renderer>().material.color;
        material_normal_Brigness = xiao.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");

        material_beAttack_Color = material_normal_Color;
        material_beAttack_Brigness = 4;

    }
    // Update is called once per frame  
    void Update()
    {
        // While the game is not playing, neither the state logic nor the road clamp runs.
        if (!GameStateManager.Static.getIsGamePlaying())
        {
            return;
        }
        runGameLogic(Time.deltaTime);
        //检测是否超出固定地图---------
        if (transform.position.x < playerManagerScript.getRoadScopeMin())
        {
            // Keeps x inside the road range reported by playerManagerScript; y and z are left as
            // they are.
            transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), transform.position.y, transform.position.z);

        }
        if (transform.position.x > playerManagerScript.getRoadScopeMax())
        {
            transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), transform.position.y, transform.position.z);
        }

    }

    private void runGameLogic(float timePassed)
    {
        // A zero frame time, for example with timeScale at 0, skips every state, so no clip-end
        // checks and no turning happen.
        if (timePassed == 0f)
        {
            return;
        }
        switch (currentState)
        {

            case STATE_DEBUT:
                debutLogic(timePassed);
                break;

            case STATE_STAND_STILL:
                standStillLogic(timePassed);
                break;

            case STATE_STAND_STILL_2:
                standStill2Logic(timePassed);
                break;
            case STATE_CHECK_BODY_ANGLE_X:
                checkBodyAngleXLogic(timePassed);
                break;
            case STATE_ATTACK_1:
                attack1Logic(timePassed);
                break;
            case STATE_ATTACK_2:
                attack2Logic(timePassed);
                break;
            case STATE_DEAD:
                deadLogic(timePassed);
                break;
            case STATE_INJURED:
                injuredLogic(timePassed);
                break;
        }
    }

  

    private void injuredLogic(float timePassed)
    {
        // The hash check makes sure normalizedTime belongs to the injured clip and not to the clip
        // that was playing before Play took effect; at 1 the clip has played once, and the boss
        // goes to the idle state that leads to attack 1.
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_injuredState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {

                toStateStandStill();

            }
        }
    }

    void deadLogic(float timePassed)
    {

        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                // Removed only after the dead clip finishes; toStateDead has already detached it
                // from its parent.
                GameObject.Destroy(gameObject);
            }
        }

    }

    void debutLogic(float timePassed)
    {
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_debutState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                // After the debut clip, the idle tilt state begins; its end starts attack 1.
                toStateCheckBodyAngleX();
            }
        }
    }

   

    void attack1Logic(float timePassed)
    {
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState1)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                // Attack 1 leads to the idle phase that faces yaw 180 and then attack 2, and
                // attack 2 leads to the idle phase that faces the player and then attack 1, so the
                // two attacks alternate.
                toStateStandStill2();
            }
        }
    }
    void attack2Logic(float timePassed)
    {
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState2)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                toStateStandStill();
            }
        }
    }

    void standStillLogic(float timePassed)
    {
        // The target yaw is recomputed every frame from the middle player's current position, so
        // the turn follows a moving player.
        Vector3 middleP = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion targetQuaternion = DalmebexMathTools.Static.getQuaternion(middleP - this.transform.position);
        float targetYRotation = targetQuaternion.eulerAngles.y;

        // Example: a 90 degree gap, restRotateSpeed 180 and currentActionSpeed 0.8 give (90 / 180)
        // * 0.8 = 0.4, so a 0.02 s frame moves 0.02 / 0.4 = 5% of the remaining rotation.
        float rotateTime = Mathf.Abs(targetYRotation - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;
        // When the gap is 0, rotateTime is 0 and the fraction becomes infinite; Quaternion.Lerp
        // clamps it to 1, so the rotation snaps. x is forced to bodyAngleX and z to 0.
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, targetYRotation, 0.0f)), (float)timePassed / rotateTime);

        // 当前动作为idle，并且动作已经结束
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                toStateAttack1();
            }
        }
    }

    void standStill2Logic(float timePassed)
    {
      
        // Fixed world yaw instead of the player direction; the formula and the clip-end check are
        // the same as in standStillLogic.
        float targetYRotation = 180;

        float rotateTime = Mathf.Abs(targetYRotation - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, targetYRotation, 0.0f)), (float)timePassed /rotateTime);
        



        // 当前动作为idle，并且动作已经结束
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                toStateAttack2();
            }
        }
    }

    void checkBodyAngleXLogic(float timePassed) {

        // The tilt grows with the idle clip's progress: with bodyAngleX 30 at normalizedTime 0.5,
        // x becomes 15, and it reaches 30 as the clip completes.
        float targetBodyAngleX = bodyAngleX * animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
        transform.rotation = Quaternion.Euler(new Vector3(targetBodyAngleX, transform.eulerAngles.y, transform.eulerAngles.z));

        Vector3 middleP = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion targetQuaternion = DalmebexMathTools.Static.getQuaternion(middleP - this.transform.position);
        float targetYRotation = targetQuaternion.eulerAngles.y;
        float rotateTime = Mathf.Abs(targetYRotation - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;
        // Keeps the x tilt set just above and only turns the yaw toward the player.
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, targetYRotation, 0.0f)), (float)timePassed / rotateTime);




        // 当前动作为idle，并且动作已经结束
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                toStateAttack1();
            }
        }
    }

    /// <summary>
    /// 状态转换--------------------------------------
    /// </summary>
    void toStateAttack1()
    {
        currentState = STATE_ATTACK_1;
        animator.Play(ani_attackState1);
        animator.SetFloat("attackSpeed", currentActionSpeed);
    }
    void toStateAttack2()
    {
        currentState = STATE_ATTACK_2;
        animator.Play(ani_attackState2);
        animator.SetFloat("attackSpeed", currentActionSpeed);
    }
    void toStateStandStill()
    {
        currentState = STATE_STAND_STILL;
        animator.Play(ani_idleState);
        animator.SetFloat("idleSpeed", currentActionSpeed);
    }

    void toStateStandStill2()
    {
        currentState = STATE_STAND_STILL_2;
        animator.Play(ani_idleState);
        animator.SetFloat("idleSpeed", currentActionSpeed);
    }

    void toStateCheckBodyAngleX()
    {
        currentState = STATE_CHECK_BODY_ANGLE_X;
        animator.Play(ani_idleState);
        animator.SetFloat("idleSpeed", currentActionSpeed);
    }
    /// <summary>
    /// 具体行动-------------------------------------
    /// </summary>
    void toAttack2()
    {
        // The integer Random.Range excludes its upper bound, so each list entry can be picked; the
        // list needs at least one entry, because an empty list yields index 0, which is out of
        // range.
        int r = UnityEngine.Random.Range(0, ownBulletIndexList2.Count);
        // The result is stored so toStateDead can stop this creator if it is still active.
        bulletCreater2=EnemyBulletCreator.Static.toCreateBullet(gameObject,bulletCreateVec2, ownBulletIndexList2[r],attackValue2,1);
    }

    void toAttack1()
    {
        int r = UnityEngine.Random.Range(0, ownBulletIndexList1.Count);
       bulletCreater1= EnemyBulletCreator.Static.toCreateBullet(gameObject, bulletCreateVec1, ownBulletIndexList1[r], attackValue1,1);
    }

    void toCreaterEffectHit(Collider other)
    {

        GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
    }

    void toCreaterEffectSmite(Collider other)
    {

        GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
    }

    void toCreaterEffectDead(Collider other)
    {
        // Death uses the same smite effect as the threshold crossings.
        GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);

    }

    /// <summary>
    /// Damage that does not come through a collider, so no hit or smite effects are spawned here.
    /// </summary>
    public void toBigSkillHurt(float valueP)
    {
        if (isDead)
        {
            return;
        }
        // toHurt runs first so the checks below see the reduced health and the bar is already
        // updated.
        toHurt(valueP);
        if (currentHp > 0f)
        {
            if (!isBeAttack)
            {
                isBeAttack = true;
                Transform xiao = transform.GetChild(0);
                xiao.GetComponent<Renderer>().material.color = material_beAttack_Color;
                xiao.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
                Invoke("changeShader", 0.05f);
            }
            // Only one threshold step happens per call: with totalHp 1000, one hit down to 150
            // from NORMAL only moves to LOW at speed 1.0 × rate; DANGE at 1.1 × rate needs a later
            // hit while still below 200.
            if (hpState == HP_STATE_NORMAL)
            {
                if (currentHp < totalHp * 0.5f)
                {
                    hpState = HP_STATE_LOW;
                    currentActionSpeed = 1f * actionSpeedRate;
                    toStateInjured();
                }
            }
            else if (hpState == HP_STATE_LOW)
            {
                if (currentHp < totalHp * 0.2f)
                {
                    hpState = HP_STATE_DANGE;
                    currentActionSpeed = 1.1f * actionSpeedRate;
                    toStateInjured();
                }
            }

        }
        else
        {
            Transform xiao = transform.GetChild(0);
            xiao.GetComponent<Renderer>().material.color = material_beAttack_Color;
            xiao.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);

            Invoke("changeShader", 0.05f);
            // Death needs no isBeAttack guard because toStateDead marks the boss dead, so later
            // hits return early.
            toStateDead();
        }
    }

    public void toHurt(float valueP)
    {

        // Example: with totalHp 1000 and currentHp 600, a 100 hit sends 0.5 to the bar, and a hit
        // to 0 or below hides it instead.
        currentHp -= valueP;
        if (currentHp <= 0)
        {
            this.bossHp.SendMessage("setIsBossShow", false);
        }
        else
        {
            this.bossHp.SendMessage("setBossPercent", currentHp / totalHp);
        }
    }
    public void setHeroId(int valueP)
    {
        this.heroId = valueP;
    }

    void OnTriggerEnter(Collider other)
    {
        if (isDead)
        {
            return;
        }
        // Substring match, so any tag containing playerBullet counts.
        if (other.tag.Contains("playerBullet"))
        {
            // The health checks below read currentHp after this call returns.
            PlayerBulletColliderManager.Static.toHandleBossCollider(other, gameObject);

            if (currentHp > 0)
            {
                if (!isBeAttack)
                {
                    isBeAttack = true;
                    Transform xiao = transform.GetChild(0);
                    xiao.GetComponent<Renderer>().material.color = material_beAttack_Color;
                    xiao.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
                    Invoke("changeShader", 0.05f);
                }
                if (hpState == HP_STATE_NORMAL)
                {
                    if (currentHp < totalHp * 0.5f)
                    {
                        hpState = HP_STATE_LOW;
                        currentActionSpeed = 1 * actionSpeedRate;
                        toStateInjured();
                        toCreaterEffectSmite(other);
                    }
                    else
                    {
                        toCreaterEffectHit(other);
                    }
                }
                else if (hpState == HP_STATE_LOW)
                {
                    if (currentHp < totalHp * 0.2f)
                    {
                        hpState = HP_STATE_DANGE;
                        currentActionSpeed = 1.1f * actionSpeedRate;
                        toStateInjured();
                        toCreaterEffectSmite(other);
                    }
                    else
                    {
                        toCreaterEffectHit(other);
                    }
                }
                else
                {
                    // In DANGE no further thresholds exist, so each surviving hit only spawns the
                    // hit effect.
                    toCreaterEffectHit(other);
                }

            }
            else
            {
                toCreaterEffectDead(other);
                toStateDead();

            }
        }
    }

    void toStateDead()
    {
        // Makes death run once, so the score message and the kill notifications are not repeated.
        if (isDead)
        {
            return;
        }
        //----打死boss加分
        playerManagerScript.Static.receiveMessagePlayerKillBigBoss(heroId);

        // Bullet creators are told to die only if they exist and are still active.
        if ((bulletCreater1 != null) && (bulletCreater1.activeSelf))
        {
            bulletCreater1.SendMessage("toStateDead");
        }

        if ((bulletCreater2 != null) && (bulletCreater2.activeSelf))
        {
            bulletCreater2.SendMessage("toStateDead");
        }


        // The flag is set before the state changes, so any hit arriving during the dead clip is
        // ignored.
        isDead = true;

        currentState = STATE_DEAD;
        // Clears the x tilt and z roll while keeping yaw, so the dead clip plays upright.
        transform.rotation = Quaternion.Euler(new Vector3(0f, transform.rotation.eulerAngles.y, 0f));
        animator.Play(ani_deadState);
        // Detached so it no longer follows its parent's transform while the dead clip plays.
        transform.parent = null;
        GamePassManager.Static.toKillBigBoss();
    }

    private void changeShader()
    {
        // Clearing the flag lets the next surviving hit flash again.
        isBeAttack = false;

        Transform xiao = transform.GetChild(0);
        xiao.GetComponent<Renderer>().material.color = material_normal_Color;
        xiao.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_normal_Brigness);
    }

    public void toForceDead()
    {
        if (!isDead)
        {
            // Subtracting totalHp brings health to zero or below whenever currentHp is at most
            // totalHp, which hides the bar before the death state starts.
            toHurt(totalHp);
            toStateDead();
        }
    }

    public void setBossHp(GameObject obj)
    {
        this.bossHp = obj;
    }

    public void loadLevelIni(int level)
    {
        // Reads the level record for b020 and splits it on commas; every field access below
        // depends on this order.
        string[] pp = GameEnemyIniManager.Static.getLevelEnemy("b020", level).Split(',');

        this.totalHp = float.Parse(pp[INI_HP], CultureInfo.InvariantCulture);

        this.currentHp = totalHp;

        this.attackValue1 = float.Parse(pp[INI_ATTACK_1], CultureInfo.InvariantCulture);

        this.attackValue2 = float.Parse(pp[INI_ATTACK_2], CultureInfo.InvariantCulture);

        this.bodyAngleX = float.Parse(pp[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);

        this.restRotateSpeed = float.Parse(pp[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);

        this.actionSpeedRate = float.Parse(pp[INI_ACTION_RATE], CultureInfo.InvariantCulture);

        // Starting speed before any health threshold; the thresholds later raise it to 1.0 and 1.1
        // times the rate.
        currentActionSpeed = 0.8f * actionSpeedRate;
        

        float bulletCreateVecX1 = float.Parse(pp[INI_BULLET_1_P_X], CultureInfo.InvariantCulture);
        float bulletCreateVecY1 = float.Parse(pp[INI_BULLET_1_P_Y], CultureInfo.InvariantCulture);
        float bulletCreateVecZ1 = float.Parse(pp[INI_BULLET_1_P_Z], CultureInfo.InvariantCulture);
        this.bulletCreateVec1 = new Vector3(bulletCreateVecX1, bulletCreateVecY1, bulletCreateVecZ1);

        float bulletCreateVecX2 = float.Parse(pp[INI_BULLET_2_P_X], CultureInfo.InvariantCulture);
        float bulletCreateVecY2 = float.Parse(pp[INI_BULLET_2_P_Y], CultureInfo.InvariantCulture);
        float bulletCreateVecZ2 = float.Parse(pp[INI_BULLET_2_P_Z], CultureInfo.InvariantCulture);
        this.bulletCreateVec2 = new Vector3(bulletCreateVecX2, bulletCreateVecY2, bulletCreateVecZ2);

        // Unlike the float fields, these counts are parsed with the current culture.
        int bullet1Total = int.Parse(pp[INI_BULLET_1_TOTAL]);
        int bullet2Total = int.Parse(pp[INI_BULLET_2_TOTAL]);
        ownBulletIndexList1 = new List<int>();
        for (int i = 0; i < bullet1Total; i++)
        {
            // Bullet names follow the fixed fields: with bullet1Total 2 and bullet2Total 1, list 1
            // reads pp[14] and pp[15], and list 2 reads pp[16].
            ownBulletIndexList1.Add(GameBulletManager.Static.getBulletIndex(pp[14 + i]));
        }
        ownBulletIndexList2 = new List<int>();
        for (int i = 0; i < bullet2Total; i++)
        {
          
            ownBulletIndexList2.Add(GameBulletManager.Static.getBulletIndex(pp[14 + bullet1Total + i]));
        }
    }
}
