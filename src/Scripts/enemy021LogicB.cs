/*
 * Drives one enemy through a timed state machine in which each animation clip's end triggers the
 * next state: debut, then a tilt-and-aim idle, attack, stand still, a random left or right step,
 * and attack again, until death. Update calls runGameLogic every frame while the game is playing,
 * and runGameLogic sends the frame time to the handler for currentState. Every transition goes
 * through a toState method that sets currentState and plays the matching clip. loadLevelIni must
 * fill the stats and setBossHp must supply the health bar before damage is taken, since toHurt
 * reads both. Bullet triggers, big-skill hits and forced death share currentHp, the isDead guard
 * and the brief brightness flash.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy021LogicB : MonoBehaviour
{
    /// <summary>
    /// State ids held in currentState and dispatched by runGameLogic; the gaps between values carry
    /// no meaning in the shown code.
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
    /// Positions of each stat in the comma-separated level string read by loadLevelIni; bullet type
    /// names follow from position 12 onward.
    /// </summary>
    private const int INI_HP = 0;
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

    private int currentState;

    private float currentHp;
    private float totalHp;

    private Animator animator;

    /// <summary>
    /// Degrees per second used to turn toward the player: the turn time is the remaining yaw
    /// difference divided by this value.
    /// </summary>
    public float restRotateSpeed;
    /// <summary>
    /// Target X tilt of the body, ramped in during the check-angle state and held while standing or
    /// moving.
    /// </summary>
    public float bodyAngleX;
    private float moveSpeed;
    private float aniMoveSpeed;
    /// <summary>
    /// Margin kept from each road edge while moving, on top of the plain road-bounds clamp done in
    /// Update.
    /// </summary>
    private float roadDis;


    //hp caculate
    private float hpRate;
    private float standStillSpeed;

    /// <summary>
    /// Set while a hit flash is showing, so that later hits do not queue another restore until
    /// changeShader clears it.
    /// </summary>
    private bool isBeAttack;
    private bool isDead;

    public const int ownFiveElement = 1;

    /// <summary>
    /// Normalized clip times between which the move clip actually displaces the body, so sliding
    /// only happens during the stepping part of the animation.
    /// </summary>
    private float moveAniEffectMin = 0.3f;
    private float moveAniEffectMax = 0.87f;

    public Vector3 bulletCreateVec1;
    private List<int> ownBulletIndexList;
    private GameObject bulletCreater1;

    private float attackValue1;

    private float material_normal_Brigness;
    private Color material_normal_Color;

    /// <summary>
    /// Hit-flash look: the colour equals the normal colour, so only the IBL intensity changes, to
    /// 4.
    /// </summary>
    private float material_beAttack_Brigness;
    private Color material_beAttack_Color;

    private int heroId;

    private GameObject bossHp;

    /// <summary>
    /// Hashes compared against shortNameHash from animator layer 0 to confirm which clip is playing
    /// before its normalizedTime is trusted.
    /// </summary>
    private int ani_debutState = Animator.StringToHash("debut");
    private int ani_waitForState = Animator.StringToHash("waitFor");
    private int ani_idleState = Animator.StringToHash("idle");
    private int ani_moveState = Animator.StringToHash("move");
    private int ani_attackState = Animator.StringToHash("attack2");
    private int ani_deadState = Animator.StringToHash("dead");

    // Use this for initialization
    void Start()
    {
        isBeAttack = false;
        isDead = false;

        this.animator = this.gameObject.GetComponent<Animator>();
        //state
        this.toStateDebut();
        // Caches the normal look of the first child's material so that changeShader can restore it
        // after each flash.
        this.initOwnShader();
    }
    void initOwnShader()
    {
        Transform goChild = this.transform.GetChild(0);
        material_normal_Color = goChild.GetComponent<Renderer>().material.color;
        // Reading Renderer.material gives this renderer its own material instance, so the flash
        // affects only this enemy.
        material_normal_Brigness = goChild.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");

        material_beAttack_Color = material_normal_Color;
        material_beAttack_Brigness = 4f;
    }
    void toStateWaitFor()
    {
        this.currentState = STATE_WAIT_FOR;
        this.animator.Play(this.ani_waitForState);
    }
    void toStateDebut()
    {
        this.currentState = STATE_DEBUT;
        this.animator.Play(this.ani_debutState);
    }
    // Update is called once per frame
    void Update()
    {
        // The frame is skipped while the game is not playing, so states, timers and clamps all
        // freeze.
        if (!GameStateManager.Static.getIsGamePlaying())
            return;

        this.runGameLogic(Time.deltaTime);
        // Keeps the enemy inside the road's X range whatever the current state did this frame.
        if (this.transform.position.x < playerManagerScript.getRoadScopeMin())
        {
            this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), this.transform.position.y, this.transform.position.z);
        }
        if (this.transform.position.x > playerManagerScript.getRoadScopeMax())
        {
            this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), this.transform.position.y, this.transform.position.z);
        }
    }
    void runGameLogic(float timePassed)
    {
        // A zero frame time (for example a paused time scale) skips all logic, which also avoids
        // the 0/0 Lerp factors in the turning code.
        if (timePassed == 0f)
            return;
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
    void deadLogic(float timePassed)
    {
        // normalizedTime reaching 1 means one full pass of the dead clip, after which the object
        // is removed.
        if (this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_deadState)
        {
            if (this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                Destroy(this.gameObject);
            }
        }
    }
    void attackLogic(float timePassed)
    {
        if (this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_attackState)
        {
            if (this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                // After one full attack clip the enemy always rests in stand-still before moving
                // again.
                this.toStateStandStill();
            }
        }
    }
    void checkBodyAngleXLogic(float timePassed)
    {
        // Tilt grows with idle progress: with bodyAngleX 20 and normalizedTime 0.5 the X angle is
        // 10, reaching the full 20 at the clip's end.
        float ax = bodyAngleX * this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
        base.transform.rotation = Quaternion.Euler(new Vector3(ax, base.transform.eulerAngles.y, base.transform.eulerAngles.z));
        Vector3 playerVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion bossRotation = DalmebexMathTools.Static.getQuaternion(playerVec - base.transform.position);
        float ay = bossRotation.eulerAngles.y;
        // Turn time is scaled by standStillSpeed here, unlike the other states; e.g. a 90 degree
        // gap, restRotateSpeed 180 and standStillSpeed 2 give 1 s, so a 0.02 s frame lerps 2% of
        // the way.
        float teim = (Mathf.Abs(ay - base.transform.rotation.eulerAngles.y) / restRotateSpeed) * this.standStillSpeed;
        // Quaternion.Lerp clamps its factor to 0..1, so when the yaw gap is zero the huge factor
        // simply snaps to the target.
        this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, ay, 0)), timePassed / teim);
        if (this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_idleState)
        {
            if (this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                // The first idle pass after the debut leads straight into an attack.
                this.toStateAttack();
            }
        }
    }
    void moveLeftLogic(float timePassed)
    {
        Vector3 playerVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion bossRotation = DalmebexMathTools.Static.getQuaternion(playerVec - base.transform.position);
        float ay = bossRotation.eulerAngles.y;
        // Turn time in seconds: a 60 degree gap at 120 degrees per second gives 0.5 s, so each
        // frame moves timePassed/0.5 of the way.
        float teim = Mathf.Abs(ay - base.transform.rotation.eulerAngles.y) / restRotateSpeed;
        this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, ay, 0)), timePassed / teim);
        // Step per frame is moveSpeed times frame time, e.g. 4 units/s over 0.02 s is 0.08 units
        // to the left.
        Vector3 moveVec = new Vector3(-1f, 0f, 0f) * moveSpeed * timePassed;
        if (this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_moveState)
        {
            float timeRate = this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
            if (timeRate >= 1f)
            {
                // Once the move clip completes, the enemy attacks from wherever it stopped.
                this.toStateAttack();
            }
            else if ((timeRate >= this.moveAniEffectMin) && (timeRate <= this.moveAniEffectMax))
            {
                this.transform.position += moveVec;
            }
        }
        // Holds the enemy at least roadDis inside the left road edge even when the move clip would
        // carry it further.
        if (this.transform.position.x < playerManagerScript.getRoadScopeMin() + roadDis)
        {
            this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin() + roadDis, this.transform.position.y, this.transform.position.z);
        }
    }
    void moveRightLogic(float timePassed)
    {
        Vector3 playerVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion bossRotation = DalmebexMathTools.Static.getQuaternion(playerVec - base.transform.position);
        float ay = bossRotation.eulerAngles.y;
        float teim = Mathf.Abs(ay - base.transform.rotation.eulerAngles.y) / restRotateSpeed;
        this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, ay, 0)), timePassed / teim);
        // Mirror of moveLeftLogic: same turning, stepping window and attack at the clip's end, but
        // moving toward +X.
        Vector3 moveVec = new Vector3(1f, 0, 0f) * moveSpeed * timePassed;
        if (this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_moveState)
        {
            float timeRate = this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
            if (timeRate >= 1f)
            {
                this.toStateAttack();
            }
            else if ((timeRate >= this.moveAniEffectMin) && (timeRate <= this.moveAniEffectMax))
            {
                this.transform.position += moveVec;
            }
        }
        // Holds the enemy at least roadDis inside the right road edge.
        if (this.transform.position.x > playerManagerScript.getRoadScopeMax() - roadDis)
        {
            this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax() - roadDis, this.transform.position.y, this.transform.position.z);
        }
    }
    void toStateAttack()
    {
        this.currentState = STATE_ATTACK;
        this.animator.Play(this.ani_attackState);
    }
    void debutLogic(float timePassed)
    {
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_debutState)
        {
            // The debut clip must finish once before the enemy starts tilting and aiming.
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                this.toStateCheckBodyAngleX();
            }
        }
    }
    void toStateStandStill()
    {
        this.currentState = STATE_STAND_STILL;
        this.animator.Play(this.ani_idleState);
        // The idle clip's playback rate comes from the level's standStillSpeed, so it also sets
        // how long the rest lasts.
        this.animator.SetFloat("idleSpeed", this.standStillSpeed);
    }
    void toStateCheckBodyAngleX()
    {
        this.currentState = STATE_CHECK_BODY_ANGLE_X;
        this.animator.Play(this.ani_idleState);
        // Reuses the idle clip and speed; only the state differs, so checkBodyAngleXLogic adds the
        // tilt ramp and leads to an attack instead of a move.
        this.animator.SetFloat("idleSpeed", this.standStillSpeed);
    }
    void standStillLogic(float timePassed)
    {
        Vector3 playerVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion bossRotation = DalmebexMathTools.Static.getQuaternion(playerVec - base.transform.position);
        float ay = bossRotation.eulerAngles.y;
        float teim = Mathf.Abs(ay - base.transform.rotation.eulerAngles.y) / restRotateSpeed;
        this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, ay, 0)), timePassed / teim);
        if (this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_idleState)
        {
            if (this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                // Each full idle pass ends in a move.
                this.toRandomMove();
            }
        }
    }
    void toRandomMove()
    {
        // The move clip's playback rate is set before either direction is chosen, so both
        // directions share it.
        this.animator.SetFloat("moveSpeed", this.aniMoveSpeed);
        float randomV = Random.Range(0f, 100f);
        // Random.Range(0, 100) for floats gives a roughly even split between right and left.
        if (randomV < 50f)
            this.toStateMoveRight();
        else
            this.toStateMoveLeft();
    }
    void toStateMoveRight()
    {
        this.currentState = STATE_MOVE_RIGHT;
        this.animator.Play(this.ani_moveState);
    }
    void toStateMoveLeft()
    {
        this.currentState = STATE_MOVE_LEFT;
        this.animator.Play(this.ani_moveState);
    }
    void toStateDead()
    {
        // Guards against double kill reports when several hits land after hp reaches zero.
        if (isDead)
            return;
        playerManagerScript.Static.receiveMessagePlayerKillSmallBoss(this.heroId);
        // A bullet spawned by the last attack is told to die with this enemy if it is still
        // active.
        if ((this.bulletCreater1 != null) && (this.bulletCreater1.activeSelf))
        {
            this.bulletCreater1.SendMessage("toStateDead");
        }
        this.isDead = true;
        this.currentState = STATE_DEAD;
        // Clears the X tilt and Z roll, keeping only the facing, so the dead clip plays upright.
        base.transform.rotation =Quaternion.Euler(new Vector3(0f, base.transform.rotation.eulerAngles.y, 0f));
        this.animator.Play(this.ani_deadState);
        // Detaching from the parent keeps the dying body from following any parent movement until
        // deadLogic destroys it.
        this.transform.parent = null;
        GamePassManager.Static.toKillOneEnemy();
    }

    void toCreaterEffectHit(Collider other)
    {
        GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
    }
    void toCreaterEffectDead(Collider other)
    {
        GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
    }
    public void toBigSkillHurt(float valueP)
    {
        if (isDead)
            return;
        this.toHurt(valueP);
        // After toHurt, a positive hp means a survivable hit: it flashes only if no flash is
        // already showing.
        if (currentHp > 0)
        {
            if (!isBeAttack)
            {
                isBeAttack = true;
                Transform goChild = this.transform.GetChild(0);
                goChild.GetComponent<Renderer>().material.color = this.material_beAttack_Color;
                goChild.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
                Invoke("changeShader", 0.05f);
            }
        }
        else
        {
            // A killing hit always flashes, even mid-flash, before switching to the dead state.
            Transform goChild = this.transform.GetChild(0);
            goChild.GetComponent<Renderer>().material.color = this.material_beAttack_Color;
            goChild.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
            Invoke("changeShader", 0.05f);
            toStateDead();
        }
    }
    public void toHurt(float valueP)
    {
        // Hp can go negative; the health bar then gets hidden rather than sent a percentage.
        this.currentHp = this.currentHp - valueP;
        if (this.currentHp <= 0f)
        {
            bossHp.SendMessage("setIsBossShow", false);
        }
        else
        {
            // Sends the remaining fraction, e.g. 300 of 1000 hp gives 0.3.
            bossHp.SendMessage("setBossPercent", this.currentHp / this.totalHp);
        }
    }
    public void setHeroId(int valueP)
    {
        this.heroId = valueP;
    }
    void OnTriggerEnter(Collider other)
    {
        if (isDead)
            return;
        // Hits landing in the first 30% of the debut clip are ignored entirely.
        if (this.currentState == STATE_DEBUT)
        {
            if (this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.3f)
            {
                return;
            }
        }
        // Matches any tag containing this text, not only an exact tag.
        if (other.tag.Contains("playerBullet"))
        {
            PlayerBulletColliderManager.Static.toHandleCollider(other,this.gameObject);
            // currentHp is checked after the shared collision handler has run for this bullet, so
            // the hit or death branch reflects that handling.
            if (currentHp > 0)
            {
                this.toCreaterEffectHit(other);
                if (!isBeAttack)
                {
                    isBeAttack = true;
                    Transform goChild = this.transform.GetChild(0);
                    goChild.GetComponent<Renderer>().material.color = this.material_beAttack_Color;
                    goChild.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
                    Invoke("changeShader", 0.05f);
                }
            }
            else
            {
                Transform goChild = this.transform.GetChild(0);
                goChild.GetComponent<Renderer>().material.color = this.material_beAttack_Color;
                goChild.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
                Invoke("changeShader", 0.05f);
                this.toCreaterEffectDead(other);
                this.toStateDead();
            }
        }
    }
    /// <summary>
    /// Called via Invoke 0.05 s after a flash; restores the cached look and allows the next flash.
    /// </summary>
    void changeShader()
    {
        isBeAttack = false;
        Transform goChild = this.transform.GetChild(0);
        goChild.GetComponent<Renderer>().material.color = this.material_normal_Color;
        goChild.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_normal_Brigness);
    }
    void toAttack2()
    {
        // The int overload excludes its upper bound, so the index lies between 0 and Count-1; at
        // least one bullet type must have been loaded.
        int ranValue = Random.Range(0, this.ownBulletIndexList.Count);
        bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(this.gameObject, bulletCreateVec1, this.ownBulletIndexList[ranValue], this.attackValue1, 1);
    }

    public void toForceDead()
    {
        if (!isDead)
        {
            // Subtracting the full total guarantees hp reaches zero or below and hides the health
            // bar before the death state.
            this.toHurt(totalHp);
            this.toStateDead();
        }
    }
    public void loadLevelIni(int level)
    {
        // The level string is split on commas; fields 0 to 11 are read by the INI indices using
        // invariant culture, so '.' is always the decimal separator.
        string[] ages = GameEnemyIniManager.Static.getLevelEnemy("s021", level).Split(',');
        this.totalHp = float.Parse(ages[INI_HP], CultureInfo.InvariantCulture);
        this.currentHp = this.totalHp;
        this.attackValue1 = float.Parse(ages[INI_ATTACK], CultureInfo.InvariantCulture);
        this.standStillSpeed =float.Parse(ages[INI_STAND_STILL_SPEED], CultureInfo.InvariantCulture);
        this.restRotateSpeed = float.Parse(ages[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
        this.bodyAngleX = float.Parse(ages[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
        this.moveSpeed = float.Parse(ages[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
        this.aniMoveSpeed = float.Parse(ages[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
        this.roadDis = float.Parse(ages[INI_ROAD_DIS], CultureInfo.InvariantCulture);
        float bulletPositionx= float.Parse(ages[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
        float bulletPositiony = float.Parse(ages[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
        float bulletPositionz = float.Parse(ages[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
        this.bulletCreateVec1 =new Vector3(bulletPositionx,bulletPositiony,bulletPositionz);

        // The type count sets how many bullet names follow: a count of 2 reads positions 12 and 13
        // and converts each name to a bullet index.
        int bulletTypeCount = int.Parse(ages[INI_BULLET_TYPE_COUNT]);
        this.ownBulletIndexList = new List<int>();
        for (int i = 0; i < bulletTypeCount; i++)
        {
            ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(ages[12 + i]));
        }
    }
    public void setBossHp(GameObject obj)
    {
        // Must be set before any damage, since toHurt sends health updates to this object.
        this.bossHp = obj;
    }
}
