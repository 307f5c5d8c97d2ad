/*
 * Drives one scripted enemy as a state machine run from Update, advancing states when an Animator
 * clip finishes, while its x position is clamped to the road range reported by
 * playerManagerScript. It depends on a call order: setBossHp and loadLevelIni must run before it
 * takes damage or attacks, since they supply the health-bar object, HP, attack values, rotation
 * speeds and bullet lists. The normal loop is debut, tilt-and-face idle, attack1, turn to yaw 180,
 * attack2, face the middle player, then attack1 again. Damage from player bullets or
 * toBigSkillHurt flashes the body material, can drop HP stages (which speed up animations and
 * trigger an injured clip), and ends in a death state that notifies game managers before
 * destroying the object.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy090LogicC : MonoBehaviour
{
    public const int ownFiveElement = 1;

    /// <summary>
    /// State codes stored in currentState; STATE_WAIT_FOR and STATE_RECYCLE have no branch in
    /// runGameLogic, so an object in either state does nothing per frame.
    /// </summary>
    private const int STATE_WAIT_FOR = 0;
    private const int STATE_DEBUT = 1;

    private const int STATE_ATTACK_1 = 2;
    private const int STATE_ATTACK_2 = 3;
    private const int STATE_STAND_STILL = 5;
    private const int STATE_STAND_STILL_2 = 6;

    private const int STATE_DEAD = 20;

    private const int STATE_RECYCLE = 30;

    private const int STATE_INJURED = 40;

    private const int STATE_CHECK_BODY_ANGLE_X = 60;

    private int currentState;

    private int hpState;

    /// <summary>
    /// Column indices into the comma-separated row read in loadLevelIni; bullet names follow after
    /// column 13.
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

    private float currentHp;
    private float totalHp;
    /// <summary>
    /// Hashes are compared with shortNameHash, so they must match the Animator state names exactly.
    /// </summary>
    private int ani_debutState = Animator.StringToHash("debut");
    private int ani_idleState = Animator.StringToHash("idle");
    private int ani_attackState1 = Animator.StringToHash("attack1");
    private int ani_attackState2 = Animator.StringToHash("attack2");
    private int ani_deadState = Animator.StringToHash("dead");
    private int ani_injuredState = Animator.StringToHash("injured");

    Animator animator;

    public float currentActionSpeed;
    public float actionSpeedRate;
    /// <summary>
    /// Set while the hit flash is showing, so overlapping hits within 0.05 s do not schedule extra
    /// restores.
    /// </summary>
    private bool isBeAttack;
    private bool isDead;

    public float restRotateSpeed;
    public float bodyAngleX;
    private float hpRate;

    /// <summary>
    /// HP stages move only forward: NORMAL to LOW below 50% HP, LOW to DANGE below 20%, each step
    /// at most once per hit.
    /// </summary>
    private int HP_STATE_NORMAL = 1;
    private int HP_STATE_LOW = 2;
    private int HP_STATE_DANGE = 3;

    void Start()
    {
        hpState = HP_STATE_NORMAL;
        isBeAttack = false;
        isDead = false;

        // The Animator and the child material must be cached before toStateDebut, which plays the
        // first clip.
        animator = gameObject.GetComponent<Animator>();
        initOwnShader();
        toStateDebut();
    }

    /// <summary>
    /// Restarts the injured clip; it can interrupt any state, and injuredLogic then returns to
    /// STATE_STAND_STILL.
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

    /// <summary>
    /// Colours and IBL intensity swapped by the hit flash; the flash keeps the normal colour and
    /// only raises intensity to 4.
    /// </summary>
    private Color material_normal_Color;
    private float material_normal_Brigness;
    private Color material_beAttack_Color;
    private float material_beAttack_Brigness;
    private void initOwnShader()
    {
        // Renderer.material gives this renderer its own material instance, so tinting here affects
        // only this enemy's body on child 0.
        Transform bodyTransform = transform.GetChild(0);
        material_normal_Color = bodyTransform.GetComponent<Renderer>().material.color;
        material_normal_Brigness = bodyTransform.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
        material_beAttack_Color = material_normal_Color;
        material_beAttack_Brigness = 4.0f;
    }

    void Update()
    {
        if (!GameStateManager.Static.getIsGamePlaying())
        {
            return;
        }
        // Game logic runs before the clamp, so any movement done by it is corrected in the same
        // frame.
        runGameLogic(Time.deltaTime);

        //位置控制，必须在scope中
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
        // A zero delta (for example with time scale 0) would also make the rotation Lerp factors
        // zero, so the frame is skipped entirely.
        if (timePassed == 0)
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
            default:
                break;
        }
    }


    /// <summary>
    /// Each *Logic checker first confirms the Animator is already in the expected clip, so the
    /// previous clip's normalizedTime cannot trigger a transition on the frame after Play.
    /// </summary>
    void injuredLogic(float timePassed) // STATE_INJURED
    {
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
                // The object is destroyed only once the dead clip has played through once;
                // toStateDead has already sent all notifications.
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// After the debut clip, control passes to the tilt phase rather than straight to an attack.
    /// </summary>
    void debutLogic(float timePassed) //STATE_DEBUT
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

    /// <summary>
    /// Turns toward the middle player while the idle clip plays, then starts attack1; reached after
    /// attack2 or an injured clip.
    /// </summary>
    void standStillLogic(float timePassed) //STATE_STAND_STILL
    {
        //方向调整

        Vector3 facePosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion faceQuaternion = DalmebexMathTools.Static.getQuaternion(facePosition - transform.position);
        float targetZ = faceQuaternion.eulerAngles.y;
        float rotateLen = Mathf.Abs(targetZ - transform.rotation.eulerAngles.y);
        // timeUp is the time to close the yaw gap: with a gap of 90, restRotateSpeed 45 and
        // currentActionSpeed 0.8, timeUp = 90 / 45 * 0.8 = 1.6, so a 0.016 s frame lerps 1% of the
        // way; a larger currentActionSpeed lengthens timeUp.
        float timeUp = rotateLen / restRotateSpeed * currentActionSpeed;
        // The gap is the plain difference of euler angles without wrap (target 350, current 10
        // gives 340); a zero gap gives an infinite factor, which Lerp clamps to 1.
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, targetZ, 0)), timePassed / timeUp);

        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
            {
                toStateAttack1();
            }
        }
    }

    /// <summary>
    /// Same turning rule as standStillLogic, but toward a fixed yaw of 180 instead of the player,
    /// and it leads to attack2.
    /// </summary>
    void standStill2Logic(float timePassed) //STATE_STAND_STILL_2
    {
        float targetZ = 180.0f;
        float rotateLen = Mathf.Abs(targetZ - transform.rotation.eulerAngles.y);
        float timeUp = rotateLen / restRotateSpeed * currentActionSpeed;
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, targetZ, 0)), timePassed / timeUp);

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
        // Tilts the body on x in step with the idle clip: with bodyAngleX 30 and normalizedTime
        // 0.5 the tilt is 15, reaching 30 as the clip completes.
        float controlX = bodyAngleX * animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
        transform.rotation = Quaternion.Euler(new Vector3(controlX, transform.eulerAngles.y, transform.eulerAngles.z));

        //方向调整
        Vector3 facePosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion faceQuaternion = DalmebexMathTools.Static.getQuaternion(facePosition - transform.position);
        float targetZ = faceQuaternion.eulerAngles.y;
        float rotateLen = Mathf.Abs(targetZ - transform.rotation.eulerAngles.y);
        float timeUp = rotateLen / restRotateSpeed * currentActionSpeed;
        // The target keeps the x tilt just written above, so only yaw is lerped toward the player.
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, targetZ, 0)), timePassed / timeUp);

        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
            {
                toStateAttack1();
            }
        }
    }

    /// <summary>
    /// Both attack states share the "attackSpeed" Animator parameter, set from the current HP-stage
    /// speed.
    /// </summary>
    void toStateAttack1() //STATE_ATTACK_1
    {
        currentState = STATE_ATTACK_1;
        animator.Play(ani_attackState1);
        animator.SetFloat("attackSpeed", currentActionSpeed);
    }

    void toStateAttack2() //STATE_ATTACK_2
    {
        currentState = STATE_ATTACK_2;
        animator.Play(ani_attackState2);
        animator.SetFloat("attackSpeed", currentActionSpeed);
    }

    /// <summary>
    /// The three idle-based states all play the same idle clip; only currentState decides which
    /// target the body turns to and which attack follows.
    /// </summary>
    void toStateStandStill()  //STATE_STAND_STILL
    {
        currentState = STATE_STAND_STILL;
        animator.Play(ani_idleState);
        animator.SetFloat("idleSpeed", currentActionSpeed);
    }

    void toStateStandStill2()  //STATE_STAND_STILL_2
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

    public Vector3 bulletCreateVec1;
    private int ownBulletIndex1;
    private List<int> ownBulletIndexList1;
    private GameObject bulletCreater1;
    private float attackValue1;
    /// <summary>
    /// Spawns one attack2 bullet at bulletCreateVec2, chosen at random from the list built by
    /// loadLevelIni; Random.Range with ints excludes the upper bound, so the list needs at least
    /// one entry.
    /// </summary>
    void toAttack2()
    {
        int power = Random.Range(0, ownBulletIndexList2.Count);
        // The returned object is kept so toStateDead can send it "toStateDead"; each call replaces
        // the previous reference.
        bulletCreater2 = EnemyBulletCreator.Static.toCreateBullet(gameObject, bulletCreateVec2, ownBulletIndexList2[power], attackValue2, 1);
    }
    public Vector3 bulletCreateVec2;
    private int ownBulletIndex2;
    private List<int> ownBulletIndexList2;
    private GameObject bulletCreater2;
    private float attackValue2;
    void toAttack1()
    {
        int power = Random.Range(0, ownBulletIndexList1.Count);
        // Same as toAttack2 but with the first bullet list, offset and attack value.
        bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(gameObject, bulletCreateVec1, ownBulletIndexList1[power], attackValue1, 1);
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

    /// <summary>
    /// Damage path without a collider: applies the same flash, HP-stage and death rules as
    /// OnTriggerEnter, but spawns no hit effects.
    /// </summary>
    public void toBigSkillHurt(float valueP)
    {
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
                //设置被击
                Transform bodyTransform = transform.GetChild(0);
                bodyTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
                bodyTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
                Invoke("changeShader", 0.05f);
            }
            // Only one stage per hit: with totalHp 1000, a hit from NORMAL down to 100 only
            // reaches LOW; the next hit, still below 200, reaches DANGE.
            if (hpState == HP_STATE_NORMAL)
            {
                if (currentHp < totalHp * 0.5f)
                {
                    hpState = HP_STATE_LOW;
                    // Action speed goes from 0.8 × actionSpeedRate (set in loadLevelIni) to 1.0 ×,
                    // and to 1.1 × in the DANGE stage; it takes effect on the next clip through
                    // the speed parameters.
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
            Transform bodyTransform = transform.GetChild(0);
            bodyTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
            bodyTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
            Invoke("changeShader", 0.05f);
            toStateDead();
        }
    }

    /// <summary>
    /// Subtracts damage and updates the object given to setBossHp: hidden once HP reaches 0,
    /// otherwise sent the remaining fraction, e.g. 250 / 1000 = 0.25; bossHp must be set before any
    /// damage.
    /// </summary>
    public void toHurt(float valueP)
    {

        currentHp -= valueP;
        if (currentHp <= 0)
        {
            this.bossHp.SendMessage("setIsBossShow", false);
        }
        else 
        {
            this.bossHp.SendMessage("setBossPercent",  currentHp/ totalHp);
        }
    }
    
    /// <summary>
    /// Passed back in the kill report from toStateDead.
    /// </summary>
    private int heroId;
    public void setHeroId(int valueP)
    {
        heroId = valueP;
    }
    private GameObject bossHp;
    /// <summary>
    /// Only objects whose tag contains "playerBullet" count; the HP checks below read currentHp
    /// after PlayerBulletColliderManager's handler returns.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (isDead)
        {
            return;
        }

        if (other.tag.Contains("playerBullet"))
        {
            PlayerBulletColliderManager.Static.toHandleBossCollider(other, gameObject);
            
            if (currentHp > 0)
            {
                if (!isBeAttack)
                {
                    isBeAttack = true;
                    //设置被击
                    Transform bodyTransform = transform.GetChild(0);
                    bodyTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
                    bodyTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
                    Invoke("changeShader", 0.05f);
                }
                // Unlike toBigSkillHurt, a hit that crosses an HP stage spawns the smite effect
                // and other hits spawn the plain hit effect.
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

    /// <summary>
    /// The isDead guard makes death run once, so the kill is reported to playerManagerScript and
    /// GamePassManager only once even if hits and toForceDead overlap.
    /// </summary>
    void toStateDead()
    {
        if (isDead)
        {
            return;
        }

        playerManagerScript.Static.receiveMessagePlayerKillBigBoss(heroId);
        //消灭子类
        if (bulletCreater1 != null && bulletCreater1.activeSelf)
        {
            // Active bullet objects from toAttack1/toAttack2 are told to die along with this
            // enemy.
            bulletCreater1.SendMessage("toStateDead");
        }
        if (bulletCreater2 != null && bulletCreater2.activeSelf)
        {
            bulletCreater2.SendMessage("toStateDead");
        }
        // isDead is set after the notifications, but before any further damage can arrive, so
        // toBigSkillHurt and OnTriggerEnter ignore later hits.
        isDead = true;
        currentState = STATE_DEAD;
        // Clears the x tilt and any z roll, keeping only yaw, while the dead clip plays.
        transform.rotation = Quaternion.Euler(new Vector3(0, transform.rotation.eulerAngles.y, 0)); //只有modal在动
        animator.Play(ani_deadState);
        // Detached from its parent so the later Destroy affects only this object.
        transform.parent = null;
        GamePassManager.Static.toKillBigBoss();
    }

    /// <summary>
    /// Called by name through Invoke 0.05 s after a hit; it restores the colour and intensity saved
    /// in initOwnShader and allows the next flash.
    /// </summary>
    void changeShader()
    {
        isBeAttack = false;
        Transform bodyTransform = transform.GetChild(0);
        bodyTransform.GetComponent<Renderer>().material.color = material_normal_Color;
        bodyTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_normal_Brigness);
    }

    /// <summary>
    /// Dealing totalHp always brings currentHp to 0 or below, because currentHp starts at totalHp
    /// and only decreases, so the bar is hidden before the death sequence.
    /// </summary>
    public void toForceDead()
    {
        if (!isDead)
        {
            toHurt(totalHp);
            toStateDead();
        }

    }

    public void setBossHp(GameObject obj)
    {
        bossHp = obj;
    }

    /// <summary>
    /// Reads this level's row for "b090"; until this runs, HP, attack values, rotation speeds and
    /// bullet lists are unset.
    /// </summary>
    public void loadLevelIni(int level)
    {
        string[] dataListChoose = GameEnemyIniManager.Static.getLevelEnemy("b090", level).Split(',');

        totalHp = float.Parse(dataListChoose[INI_HP], CultureInfo.InvariantCulture);
        currentHp = totalHp;
        attackValue1 = float.Parse(dataListChoose[INI_ATTACK_1], CultureInfo.InvariantCulture);
        attackValue2 = float.Parse(dataListChoose[INI_ATTACK_2], CultureInfo.InvariantCulture);
        bodyAngleX = float.Parse(dataListChoose[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
        restRotateSpeed = float.Parse(dataListChoose[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
        actionSpeedRate = float.Parse(dataListChoose[INI_ACTION_RATE], CultureInfo.InvariantCulture);
        // Starting speed for the NORMAL stage; the HP-stage code raises it later.
        currentActionSpeed = 0.8f * actionSpeedRate;

        float ini_bullet_1_p_x = float.Parse(dataListChoose[INI_BULLET_1_P_X], CultureInfo.InvariantCulture);
        float ini_bullet_1_p_y = float.Parse(dataListChoose[INI_BULLET_1_P_Y], CultureInfo.InvariantCulture);
        float ini_bullet_1_p_z = float.Parse(dataListChoose[INI_BULLET_1_P_Z], CultureInfo.InvariantCulture);
        bulletCreateVec1 = new Vector3(ini_bullet_1_p_x, ini_bullet_1_p_y, ini_bullet_1_p_z);

        float ini_bullet_2_p_x = float.Parse(dataListChoose[INI_BULLET_2_P_X], CultureInfo.InvariantCulture);
        float ini_bullet_2_p_y = float.Parse(dataListChoose[INI_BULLET_2_P_Y], CultureInfo.InvariantCulture);
        float ini_bullet_2_p_z = float.Parse(dataListChoose[INI_BULLET_2_P_Z], CultureInfo.InvariantCulture);
        bulletCreateVec2 = new Vector3(ini_bullet_2_p_x, ini_bullet_2_p_y, ini_bullet_2_p_z);

        // These counts set how many bullet-name columns follow column 13.
        int ini_bullet_1_total = int.Parse(dataListChoose[INI_BULLET_1_TOTAL]);
        int ini_bullet_2_total = int.Parse(dataListChoose[INI_BULLET_2_TOTAL]);

        ownBulletIndexList1 = new List<int>();
        for (int i = 0; i < ini_bullet_1_total; i++)
        {
            // The first list's names start right after the count columns: with totals 2 and 1,
            // list 1 reads columns 14 and 15.
            ownBulletIndexList1.Add(GameBulletManager.Static.getBulletIndex(dataListChoose[INI_BULLET_2_TOTAL + 1 + i]));
        }

        ownBulletIndexList2 = new List<int>();
        for (int i = 0; i < ini_bullet_2_total; i++)
        {
            // The second list follows the first, so in that example list 2 reads column 16; the
            // row must hold 14 + total1 + total2 columns.
            ownBulletIndexList2.Add(GameBulletManager.Static.getBulletIndex(dataListChoose[INI_BULLET_2_TOTAL + 1 + ini_bullet_1_total + i]));
        }
    }

}
