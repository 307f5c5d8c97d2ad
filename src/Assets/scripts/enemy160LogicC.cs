/*
 * Runs a boss enemy as a state machine: Start plays the debut clip, and each Update, while the
 * game is playing, calls the handler for currentState and then clamps x to the road range. Most
 * handlers wait until the current Animator clip reaches normalizedTime 1 before switching. The
 * order is debut → body-angle check → attack 1 → stand still 2 → attack 2 → stand still → attack
 * 1, and so on. loadLevelIni and setBossHp must run before damage arrives, since they supply HP,
 * attack values, bullet lists and the object that receives HP messages. Hits from player bullets
 * or toBigSkillHurt flash the material, step the HP state at 50% and 20%, and at zero HP enter the
 * dead state.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy160LogicC : MonoBehaviour
{
    /// <summary>
    /// Passed as the last argument of every toCreateBullet call this enemy makes.
    /// </summary>
    public const int ownFiveElement = 3;
    /// <summary>
    /// Codes stored in currentState and compared only in runGameLogic's switch, so only their
    /// identity matters, not their numeric order.
    /// </summary>
    private const int STATE_WAIT_FOR = 0;
    private const int STATE_DEBUT = 1;
    private const int STATE_ATTACK_1 = 2;
    private const int STATE_ATTACK_2 = 3;
    private const int STATE_STAND_STILL = 5;
    private const int STATE_STAND_STILL_2 = 6;//背对中心点
    private const int STATE_DEAD = 20;
    private const int STATE_RECYCLE = 30;
    private const int STATE_INJURED = 40;
    private const int STATE_CHECK_BODY_ANGLE_X = 60;//校正身体角度X角度

    /// <summary>
    /// Field positions in the comma-separated row read by loadLevelIni. Fields from 14 onward hold
    /// bullet names: first the INI_BULLET_1_TOTAL names for attack 1, then the INI_BULLET_2_TOTAL
    /// names for attack 2.
    /// </summary>
    private const int INI_HP = 0;
    private const int INI_ATTACK_1 = 1;
    private const int INI_ATTACK_2 = 2;
    private const int INI_BODY_ANGLE_X = 3;
    private const int INI_REST_ROTATE_SPEED = 4;
    private const int INI_ACTION_RATE = 5;
    private const int INI_BULLET_1_P_X = 6;
    private const int INI_BULLET_1_P_Y = 7;
    private const int INI_BULLET_1_P_Z = 8;
    private const int INI_BULLET_2_P_X = 9;
    private const int INI_BULLET_2_P_Y = 10;
    private const int INI_BULLET_2_P_Z = 11;
    private const int INI_BULLET_1_TOTAL = 12;
    private const int INI_BULLET_2_TOTAL = 13;

    /// <summary>
    /// Hashed once and compared against shortNameHash, so these strings must equal the state names
    /// in the Animator controller.
    /// </summary>
    private int ani_debutState = Animator.StringToHash("debut");
    private int ani_idleState = Animator.StringToHash("idle");
    private int ani_attackState1 = Animator.StringToHash("attack1");
    private int ani_attackState2 = Animator.StringToHash("attack2");
    private int ani_deadState = Animator.StringToHash("dead");
    private int ani_injuredState = Animator.StringToHash("injured");

    /// <summary>
    /// HP states only move forward, normal → low → dange, and each step raises currentActionSpeed.
    /// </summary>
    private int HP_STATE_NORMAL = 1;
    private int HP_STATE_LOW = 2;
    private int HP_STATE_DANGE = 3;

    private int currentState;
    private int hpState;

    private float currentHp;
    private float totalHp;//总HP

    private Animator animator;
    
    /// <summary>
    /// Set to 0.8×actionSpeedRate on load, 1.0× below 50% HP and 1.1× below 20% HP. It is written
    /// to the Animator speed parameters on each state entry and also scales the turn time in the
    /// stand-still handlers.
    /// </summary>
    public float currentActionSpeed;
    public float actionSpeedRate;
    /// <summary>
    /// Keeps repeated hits within the 0.05 s flash from scheduling extra changeShader calls.
    /// </summary>
    private bool isBeAttack;
    /// <summary>
    /// Set only in toStateDead. It blocks further trigger damage, big-skill damage and repeated
    /// death handling.
    /// </summary>
    private bool isDead;

    public float restRotateSpeed;//放下武器后旋转速度

    public float bodyAngleX;//恶魔战神身体前向角度，为改善视觉效果

    private float hpRate;//血量比例

    public Vector3 bulletCreateVec1;
    private int ownBulletIndex1;
    /// <summary>
    /// toAttack1 picks one entry at random, so the list needs at least one entry; Random.Range(0,
    /// 0) returns 0, which cannot index an empty list.
    /// </summary>
    private List<int> ownBulletIndexList1;
    /// <summary>
    /// Holds the most recently spawned attack-1 bullet, so that toStateDead can tell it to die.
    /// </summary>
    private GameObject bulletCreater1;
    private float attackValue1;

    public Vector3 bulletCreateVec2;
    private int ownBulletIndex2;
    private List<int> ownBulletIndexList2;
    private GameObject bulletCreater2;
    private float attackValue2;

    /// <summary>
    /// Captured from the first child's material at start, and restored by changeShader after each
    /// flash.
    /// </summary>
    private float material_normal_Brigness;
    private Color material_normal_Color;
    private float material_beAttack_Brigness;
    private Color material_beAttack_Color;

    private int heroId;

    /// <summary>
    /// Receives setIsBossShow and setBossPercent messages from toHurt, and is assigned through
    /// setBossHp.
    /// </summary>
    private GameObject bossHp;

    /// <summary>
    /// HP and attack values stay zero until loadLevelIni runs; Start does not load them.
    /// </summary>
    void Start()
    {
        hpState = HP_STATE_NORMAL;
        isBeAttack = false;
        isDead = false;

        animator = gameObject.GetComponent<Animator>();

        // Requires child 0 to have a Renderer whose material has the _V_CW_IBL_Intensity property.
        initOwnShader();

        toStateDebut();
    }

    /// <summary>
    /// Play restarts the injured clip even if it is already playing, and injuredSpeed picks up the
    /// speed just raised by the HP step.
    /// </summary>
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

    void initOwnShader()
    {
        Transform childTransform = transform.GetChild(0);

        material_normal_Color = childTransform.GetComponent<Renderer>().material.color;
        material_normal_Brigness = childTransform.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");

        material_beAttack_Color = material_normal_Color;
        // The hit colour equals the normal colour, so the flash only raises intensity to 4.0.
        material_beAttack_Brigness = 4.0f;
    }

    void Update()
    {
        // While the game is not playing, neither the state machine nor the position clamp runs.
        if (!GameStateManager.Static.getIsGamePlaying())
        {
            return;
        }

        runGameLogic(Time.deltaTime);

        // Keeps x within [min, max] after logic has moved the boss; with min −3, an x of −3.5
        // becomes −3.
        if (transform.position.x < playerManagerScript.getRoadScopeMin())
        {
            transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), transform.position.y, transform.position.z);
        }

        if (transform.position.x > playerManagerScript.getRoadScopeMax())
        {
            transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), transform.position.y, transform.position.z);
        }
    }

    void runGameLogic(float timePassed)
    {
        // A zero delta would make every lerp below advance by t = 0, so the frame is skipped.
        if (timePassed == 0)
        {
            return;
        }

        // States without a case, such as the default 0 before Start runs, do nothing.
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

    void injuredLogic(float timePassed)
    {
        // Checking the hash first ensures the switch fires only from the clip this state started.
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_injuredState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
            {
                toStateStandStill();
            }
        }
    }

    void deadLogic(float timePassed)
    {
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
            {
                // The object is removed once the death clip has finished one play.
                Destroy(gameObject);
            }
        }
    }

    void debutLogic(float timePassed)
    {
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_debutState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
            {
                toStateCheckBodyAngleX();
            }
        }
    }

    void attack1Logic(float timePassed)
    {
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState1)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
            {
                toStateStandStill2();
            }
        }
    }

    void attack2Logic(float timePassed)
    {
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState2)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
            {
                toStateStandStill();
            }
        }
    }

    void standStillLogic(float timePassed)
    {
        Vector3 targetPos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion targetQuater = DalmebexMathTools.Static.getQuaternion(targetPos - transform.position);
        float targetEulerAngles = targetQuater.eulerAngles.y;

        // Time to finish the turn is the yaw gap divided by restRotateSpeed and multiplied by
        // currentActionSpeed. For example, a gap of 90, speed 180 and action 0.8 give 0.4 s, so a
        // 0.016 s frame lerps 4% of the remaining way. The value is recomputed every frame. The
        // gap uses raw Euler values (350 vs 10 gives 340), while Lerp takes the short way round.
        float usedTime = Mathf.Abs(targetEulerAngles - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;

        // Pitch is held at bodyAngleX and roll at zero while yaw closes in on the middle player.
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, targetEulerAngles, 0)), timePassed / usedTime);

        // One full play of the idle clip triggers the next attack.
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
            {
                toStateAttack1();
            }
        }
    }

    void standStill2Logic(float timePassed)
    {
        // Fixed world yaw; the lerp below has the same timing as standStillLogic.
        float targetEulerAngles = 180;

        float usedTime = Mathf.Abs(targetEulerAngles - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;

        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, targetEulerAngles, 0)), timePassed / usedTime);

        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
            {
                toStateAttack2();
            }
        }
    }

    void checkBodyAngleXLogic(float timePassed)
    {
        // Pitch ramps with the idle clip's progress: with bodyAngleX 10, half-way through the clip
        // gives 5, and the end gives 10.
        float angleX2 = bodyAngleX * animator.GetCurrentAnimatorStateInfo(0).normalizedTime;

        transform.rotation = Quaternion.Euler(new Vector3(angleX2, transform.eulerAngles.y, transform.eulerAngles.z));

        Vector3 targetPos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion targetQuater = DalmebexMathTools.Static.getQuaternion(targetPos - transform.position);
        float targetEulerAngles = targetQuater.eulerAngles.y;

        float usedTime = Mathf.Abs(targetEulerAngles - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;

        // Reuses the pitch just set so that only yaw is lerped toward the player.
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, targetEulerAngles, 0)), timePassed / usedTime);

        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
            {
                toStateAttack1();
            }
        }
    }

    void toStateAttack1()
    {
        currentState = STATE_ATTACK_1;

        animator.Play(ani_attackState1);
        // The same attackSpeed parameter serves both attack clips.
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
        // Both stand-still states and the body-angle check play the same idle clip; the chosen
        // currentState decides where it leads.
        animator.SetFloat("idleSpeed", currentActionSpeed);
    }

    void toStateStandStill2()
    {
        currentState = STATE_STAND_STILL_2;

        animator.Play(ani_idleState);
        animator.SetFloat("idleSpeed", currentActionSpeed);
    }

    void toStateCheckBodyAngleX()//进入该状态后，预计下一个状态为攻击1
    {
        currentState = STATE_CHECK_BODY_ANGLE_X;

        animator.Play(ani_idleState);
        animator.SetFloat("idleSpeed", currentActionSpeed);
    }

    void toAttack2()
    {
        // Picks uniformly from the attack-2 list, spawns the bullet at bulletCreateVec2 with
        // attackValue2, and keeps the spawned object for toStateDead.
        int randomBulletIndex = Random.Range(0, ownBulletIndexList2.Count);
        bulletCreater2 = EnemyBulletCreator.Static.toCreateBullet(gameObject, bulletCreateVec2, ownBulletIndexList2[randomBulletIndex], attackValue2, ownFiveElement);
    }

    void toAttack1()
    {
        int randomBulletIndex = Random.Range(0, ownBulletIndexList1.Count);
        bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(gameObject, bulletCreateVec1, ownBulletIndexList1[randomBulletIndex], attackValue1, ownFiveElement);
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
        GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
    }

    //大招
    public void toBigSkillHurt(float valueP)
    {
        if (isDead)
        {
            return;
        }

        // Damage is applied first, so the checks below see the reduced HP.
        toHurt(valueP);

        if (currentHp > 0)
        {
            if (!isBeAttack)
            {
                isBeAttack = true;

                Transform childTransform = transform.GetChild(0);

                childTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
                childTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);

                Invoke("changeShader", 0.05f);
            }

            //受伤
            if (hpState == HP_STATE_NORMAL)
            {
                // Only one HP step happens per hit because of the else-if. With total 1000, a hit
                // down to 150 moves only to LOW; the next hit moves to DANGE if HP is still below
                // 200.
                if (currentHp < totalHp * 0.5f)
                {
                    hpState = HP_STATE_LOW;
                    currentActionSpeed = 1.0f * actionSpeedRate;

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
            // On the killing blow the flash runs without the isBeAttack guard.
            Transform childTransform = transform.GetChild(0);

            childTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
            childTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);

            Invoke("changeShader", 0.05f);

            toStateDead();
        }
    }

    public void toHurt(float valueP)
    {
        // No death guard here, so HP can go below zero; toForceDead also calls this.
        currentHp -= valueP;

        if (currentHp <= 0)
        {
            this.bossHp.SendMessage("setIsBossShow", false);
        }
        else
        {
            // Sends the remaining fraction, for example 250 / 1000 gives 0.25.
            this.bossHp.SendMessage("setBossPercent", currentHp / totalHp);
        }
    }

    public void setHeroId(int valueP)
    {
        heroId = valueP;
    }

    void OnTriggerEnter(Collider other)
    {
        if (isDead)
        {
            return;
        }

        //玩家子弹
        if (other.tag.Contains("playerBullet"))
        {
            // currentHp is read right after this call, so whatever it changes counts for this same
            // hit.
            PlayerBulletColliderManager.Static.toHandleBossCollider(other, gameObject);

            if (currentHp > 0)
            {
                if (!isBeAttack)
                {
                    isBeAttack = true;

                    Transform childTransform = transform.GetChild(0);

                    childTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
                    childTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);

                    Invoke("changeShader", 0.05f);
                }

                //受伤
                if (hpState == HP_STATE_NORMAL)
                {
                    if (currentHp < totalHp * 0.5f)
                    {
                        hpState = HP_STATE_LOW;
                        currentActionSpeed = 1.0f * actionSpeedRate;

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
                    // Once in the dange state, every further non-lethal hit shows the plain hit
                    // effect.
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
        // Stops a second kill report and a second pass notification when several damage paths
        // reach zero.
        if (isDead)
        {
            return;
        }

        // Uses the id set through setHeroId, which defaults to 0.
        playerManagerScript.Static.receiveMessagePlayerKillBigBoss(heroId);

        // Only live, active bullets are told to die; a null or inactive one is skipped.
        if (bulletCreater1 != null && bulletCreater1.activeSelf)
        {
            bulletCreater1.SendMessage("toStateDead");
        }

        if (bulletCreater2 != null && bulletCreater2.activeSelf)
        {
            bulletCreater2.SendMessage("toStateDead");
        }

        //转变状态
        isDead = true;
        currentState = STATE_DEAD;

        // Clears pitch and roll but keeps yaw, so the death clip plays upright.
        transform.rotation = Quaternion.Euler(new Vector3(0, transform.rotation.eulerAngles.y, 0));

        animator.Play(ani_deadState);

        //脱离父节点
        transform.parent = null;

        //判断是否过关
        GamePassManager.Static.toKillBigBoss();
    }

    /// <summary>
    /// Runs 0.05 s after a flash through Invoke. It clears isBeAttack so that the next hit can
    /// flash again.
    /// </summary>
    void changeShader()
    {
        isBeAttack = false;

        Transform childTransform = transform.GetChild(0);

        childTransform.GetComponent<Renderer>().material.color = material_normal_Color;
        childTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_normal_Brigness);
    }

    public void toForceDead()
    {
        if (!isDead)
        {
            // Subtracting the full total takes any HP at or below the total to zero or less, which
            // sends setIsBossShow false.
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
        // Expects at least 14 fields plus both bullet name counts. With totals 2 and 1, fields
        // 14–15 fill list 1 and field 16 fills list 2.
        string levelInfo = GameEnemyIniManager.Static.getLevelEnemy("b160", level);
        string[] subInfo = levelInfo.Split(',');

        totalHp = float.Parse(subInfo[INI_HP], CultureInfo.InvariantCulture);
        currentHp = totalHp;
        attackValue1 = float.Parse(subInfo[INI_ATTACK_1], CultureInfo.InvariantCulture);
        attackValue2 = float.Parse(subInfo[INI_ATTACK_2], CultureInfo.InvariantCulture);

        bodyAngleX = float.Parse(subInfo[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
        restRotateSpeed = float.Parse(subInfo[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
        actionSpeedRate = float.Parse(subInfo[INI_ACTION_RATE], CultureInfo.InvariantCulture);
        // Starting speed before any HP step; for example, a rate of 1.25 gives 1.0.
        currentActionSpeed = 0.8f * actionSpeedRate;

        float bulletP1X = float.Parse(subInfo[INI_BULLET_1_P_X], CultureInfo.InvariantCulture);
        float bulletP1Y = float.Parse(subInfo[INI_BULLET_1_P_Y], CultureInfo.InvariantCulture);
        float bulletP1Z = float.Parse(subInfo[INI_BULLET_1_P_Z], CultureInfo.InvariantCulture);
        bulletCreateVec1 = new Vector3(bulletP1X, bulletP1Y, bulletP1Z);

        float bulletP2X = float.Parse(subInfo[INI_BULLET_2_P_X], CultureInfo.InvariantCulture);
        float bulletP2Y = float.Parse(subInfo[INI_BULLET_2_P_Y], CultureInfo.InvariantCulture);
        float bulletP2Z = float.Parse(subInfo[INI_BULLET_2_P_Z], CultureInfo.InvariantCulture);
        bulletCreateVec2 = new Vector3(bulletP2X, bulletP2Y, bulletP2Z);

        int bulletIndex1Total = int.Parse(subInfo[INI_BULLET_1_TOTAL]);
        int bulletIndex2Total = int.Parse(subInfo[INI_BULLET_2_TOTAL]);

        ownBulletIndexList1 = new List<int>();

        for (int i = 0; i < bulletIndex1Total; i++)
        {
            // Bullet names are turned into indexes here, so the later toAttack calls do no
            // lookups.
            ownBulletIndexList1.Add(GameBulletManager.Static.getBulletIndex(subInfo[14 + i]));
        }

        ownBulletIndexList2 = new List<int>();

        for (int i = 0; i < bulletIndex2Total; i++)
        {
            ownBulletIndexList2.Add(GameBulletManager.Static.getBulletIndex(subInfo[14 + bulletIndex1Total + i]));
        }
    }
}
