/*
 * Runs one enemy through an animation-driven state machine. It plays a debut clip, then an idle
 * phase that tilts the body and turns it toward the middle player, then an attack, a stand-still,
 * and a random move left or right that leads back into the attack. Most transitions wait for the
 * current clip to reach normalizedTime 1. Update advances the state only while the game is
 * playing, and then clamps x to the road scope. Stats come from loadLevelIni, and the boss health
 * bar from setBossHp. Bullet hits and big-skill damage lower HP and flash the mesh for 0.05 s. At
 * zero HP a one-time death sequence runs, and the object is destroyed when the dead clip ends.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy210LogicB : MonoBehaviour
{
    /// <summary>
    /// Splits this level's comma-separated row and reads each stat from the fixed column named by
    /// an INI_ constant. Floats are parsed with the invariant culture, so a decimal point reads the
    /// same on any locale.
    /// </summary>
    public void loadLevelIni(int level)
    {
        string iniStr = GameEnemyIniManager.Static.getLevelEnemy("s210", level);
        string[] values = iniStr.Split(',');

        totalHp = float.Parse(values[INI_HP], CultureInfo.InvariantCulture);
        // HP starts full each time a level row is loaded.
        currentHp = totalHp;
        attackValue1 = float.Parse(values[INI_ATTACK], CultureInfo.InvariantCulture);
        standStillSpeed = float.Parse(values[INI_STAND_STILL_SPEED], CultureInfo.InvariantCulture);
        restRotateSpeed = float.Parse(values[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
        bodyAngleX = float.Parse(values[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
        moveSpeed = float.Parse(values[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
        aniMoveSpeed = float.Parse(values[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
        roadDis = float.Parse(values[INI_ROAD_DIS], CultureInfo.InvariantCulture);
        float bulletPosition_x = float.Parse(values[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
        float bulletPosition_y = float.Parse(values[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
        float bulletPosition_z = float.Parse(values[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
        bulletCreateVec1 = new Vector3(bulletPosition_x, bulletPosition_y, bulletPosition_z);

        // Bullet names start right after the count column, at index 12. With a count of 2, columns
        // 12 and 13 are each turned into a bullet index, so the row needs at least 12 + count
        // fields.
        int bulletTypeCount = int.Parse(values[INI_BULLET_TYPE_COUNT]);
        ownBulletIndexList = new List<int>();
        for (int i = 0; i < bulletTypeCount; i++)
        {
            ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(values[12 + i]));
        }
    }
    /// <summary>
    /// toHurt sends messages to this object, so it has to be set before any damage arrives.
    /// </summary>
    public void setBossHp(GameObject obj)
    {
        bossHp = obj;
    }
    /// <summary>
    /// Starts in the debut state and captures the mesh's normal look, which the hit flash later
    /// restores.
    /// </summary>
    private void Start()
    {
        isBeAttack = false;
        isDead = false;
        animator = this.gameObject.GetComponent<Animator>();
        toStateDebut();
        initOwnShader();
    }
    /// <summary>
    /// Saves the first child mesh's color and IBL intensity. The hit color is the same as the
    /// normal color, so a flash changes only the intensity, to 4.
    /// </summary>
    private void initOwnShader()
    {
        Transform meshTransform = this.transform.GetChild(0);
        // Reading Renderer.material gives this renderer its own material instance, so the flashes
        // affect only this enemy.
        material_normal_Color = meshTransform.GetComponent<Renderer>().material.color;
        material_normal_Brigness = meshTransform.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
        material_beAttack_Color = material_normal_Color;

        material_beAttack_Brigness = 4f;
    }
    #region runGameLogic
    private void toStateWaitFor()
    {
        currentState = STATE_WAIT_FOR;
        animator.Play(ani_waitForState);
    }
    private void toStateDebut()
    {
        currentState = STATE_DEBUT;
        animator.Play(ani_debutState);
    }
    /// <summary>
    /// The clamp runs after the state step, so no movement in any state can leave the x range
    /// between road scope min and max.
    /// </summary>
    private void Update()
    {
        if (!GameStateManager.Static.getIsGamePlaying())
        {
            return;
        }
        runGameLogic(Time.deltaTime);
        if (this.transform.position.x < playerManagerScript.getRoadScopeMin())
        {
            this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), this.transform.position.y, this.transform.position.z);
        }
        if (this.transform.position.x > playerManagerScript.getRoadScopeMax())
        {
            this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), this.transform.position.y, this.transform.position.z);
        }
    }
    /// <summary>
    /// A zero frame time returns early, so no state check or rotation step runs on a paused frame.
    /// WAIT_FOR and RECYCLE do nothing and hold the enemy where it is.
    /// </summary>
    private void runGameLogic(float timePassed)
    {
        if (timePassed == 0f)
        {
            return;
        }
        switch (currentState)
        {
            case STATE_WAIT_FOR:
                break;
            case STATE_DEBUT:
                debutLogic(timePassed);
                break;
            case STATE_CHECK_BODY_ANGLE_X:
                checkBodyAngleXLogic(timePassed);
                break;
            case STATE_ATTACK:
                attackLogic(timePassed);
                break;
            case STATE_MOVE_LEFT:
                moveLeftLogic(timePassed);
                break;
            case STATE_MOVE_RIGHT:
                moveRightLogic(timePassed);
                break;
            case STATE_STAND_STILL:
                standStillLogic(timePassed);
                break;
            case STATE_DEAD:
                deadLogic(timePassed);
                break;
            case STATE_RECYCLE:
                break;
        }
    }
    /// <summary>
    /// This is the normalized-time window of the move clip in which the body actually slides. At
    /// 0.2 or 0.9 the clip plays but the position stays put.
    /// </summary>
    private float moveAniEffectMin = 0.34f;
    private float moveAniEffectMax = 0.82f;
    private int ani_debutState = Animator.StringToHash("debut");
    private int ani_waitForState = Animator.StringToHash("waitFor");
    private int ani_idleState = Animator.StringToHash("idle");
    private int ani_moveState = Animator.StringToHash("move");
    private int ani_attackState = Animator.StringToHash("attack2");
    private int ani_deadState = Animator.StringToHash("dead");
    /// <summary>
    /// Destroys the object only once the current clip is the dead clip and it has finished.
    /// Checking the hash keeps an earlier clip that still reports as current from ending the death
    /// early.
    /// </summary>
    private void deadLogic(float timePassed)
    {
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                Destroy(this.gameObject);
            }
        }
    }
    /// <summary>
    /// Every finished attack clip hands over to the stand-still idle.
    /// </summary>
    private void attackLogic(float timePassed)
    {
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                toStateStandStill();
            }
        }
    }
    /// <summary>
    /// Pitch grows with the idle clip's progress: with a bodyAngleX of 20 and normalizedTime 0.5, x
    /// is 10 degrees. Yaw eases toward the middle player at the same time. When the idle clip ends,
    /// the first attack starts.
    /// </summary>
    private void checkBodyAngleXLogic(float timePassed)
    {
        float bodyAngle = bodyAngleX * animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
        this.transform.rotation = Quaternion.Euler(new Vector3(bodyAngle, this.transform.eulerAngles.y, this.transform.eulerAngles.z));
        
        Vector3 pos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion targetQ = DalmebexMathTools.Static.getQuaternion(pos - this.transform.position);
        float targetY = targetQ.eulerAngles.y;
        // Unlike the other states, the time is scaled by standStillSpeed. A 90-degree gap with
        // restRotateSpeed 180 and standStillSpeed 2 gives needTime 1, so each frame lerps a
        // deltaTime fraction of the way.
        float needTime = Mathf.Abs(targetY - this.transform.rotation.eulerAngles.y) / restRotateSpeed * standStillSpeed;
        this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(new Vector3(this.transform.rotation.eulerAngles.x, targetY, 0)), timePassed / needTime);

        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                toStateAttack();
            }
        }
    }
    /// <summary>
    /// Keeps facing the middle player with pitch held at bodyAngleX and steps left only inside the
    /// move window. When the move clip ends, it attacks.
    /// </summary>
    private void moveLeftLogic(float timePassed)
    {
        Vector3 pos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion targetQ = DalmebexMathTools.Static.getQuaternion(pos - this.transform.position);
        float targetY = targetQ.eulerAngles.y;
        float needTime = Mathf.Abs(targetY - this.transform.rotation.eulerAngles.y) / restRotateSpeed;
        this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, targetY, 0)), timePassed / needTime);

        // At moveSpeed 3 and a frame of 0.02 s, the step is 0.06 units to the left.
        Vector3 moveVec = new Vector3(-1f, 0f, 0f) * moveSpeed * timePassed;
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
        {
            float stateTime = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
            if (stateTime >= 1f)
            {
                toStateAttack();
            }
            else
            {
                if (stateTime >= moveAniEffectMin && stateTime <= moveAniEffectMax)
                {
                    this.transform.position += moveVec;
                }
            }
        }
        // This edge is roadDis tighter than the clamp in Update, so while moving left the enemy
        // stops short of the road's minimum by that distance.
        if (this.transform.position.x < playerManagerScript.getRoadScopeMin() + roadDis)
        {
            this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin() + roadDis, this.transform.position.y, this.transform.position.z);
        }
    }
    /// <summary>
    /// Mirrors moveLeftLogic: it moves right and stops at road scope max minus roadDis.
    /// </summary>
    private void moveRightLogic(float timePassed)
    {
        Vector3 pos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion targetQ = DalmebexMathTools.Static.getQuaternion(pos - this.transform.position);
        float targetY = targetQ.eulerAngles.y;
        float needTime = Mathf.Abs(targetY - this.transform.rotation.eulerAngles.y) / restRotateSpeed;
        this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, targetY, 0)), timePassed / needTime);

        Vector3 moveVec = new Vector3(1f, 0f, 0f) * moveSpeed * timePassed;
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
        {
            float stateTime = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
            if (stateTime >= 1f)
            {
                toStateAttack();
            }
            else
            {
                if (stateTime >= moveAniEffectMin && stateTime <= moveAniEffectMax)
                {
                    this.transform.position += moveVec;
                }
            }
        }
        if (this.transform.position.x > playerManagerScript.getRoadScopeMax() - roadDis)
        {
            this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax() - roadDis, this.transform.position.y, this.transform.position.z);
        }
    }
    /// <summary>
    /// Every attack starts its clip from here. When the clip finishes, attackLogic moves to
    /// stand-still.
    /// </summary>
    private void toStateAttack()
    {
        currentState = STATE_ATTACK;
        animator.Play(ani_attackState);
    }
    /// <summary>
    /// Leaves the debut only after the debut clip has fully played.
    /// </summary>
    private void debutLogic(float timePassed)
    {
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_debutState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                toStateCheckBodyAngleX();
            }
        }
    }
    /// <summary>
    /// Plays the same idle clip at the same idleSpeed as toStateCheckBodyAngleX. The two differ
    /// only in the logic that runs each frame after it.
    /// </summary>
    private void toStateStandStill()
    {
        currentState = STATE_STAND_STILL;
        animator.Play(ani_idleState);
        animator.SetFloat("idleSpeed", standStillSpeed);
    }
    private void toStateCheckBodyAngleX()
    {
        currentState = STATE_CHECK_BODY_ANGLE_X;
        animator.Play(ani_idleState);
        animator.SetFloat("idleSpeed", standStillSpeed);
    }
    /// <summary>
    /// Turns toward the middle player like the move states. When the idle clip ends, it picks a
    /// random direction.
    /// </summary>
    private void standStillLogic(float timePassed)
    {
        Vector3 pos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion targetQ = DalmebexMathTools.Static.getQuaternion(pos - this.transform.position);
        float targetY = targetQ.eulerAngles.y;
        float needTime = Mathf.Abs(targetY - this.transform.rotation.eulerAngles.y) / restRotateSpeed;
        this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, targetY, 0)), timePassed / needTime);

        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                toRandomMove();
            }
        }
    }
    /// <summary>
    /// Sets the move clip's speed parameter before either branch plays it. Random.Range with floats
    /// returns a value from 0 to 100, and values under 50 go right, so each side is chosen about
    /// half the time.
    /// </summary>
    private void toRandomMove()
    {
        animator.SetFloat("moveSpeed", aniMoveSpeed);
        float randomValue = Random.Range(0f, 100f);
        if (randomValue < 50f)
        {
            toStateMoveRight();
        }
        else
        {
            toStateMoveLeft();
        }
    }
    private void toStateMoveRight()
    {
        currentState = STATE_MOVE_RIGHT;
        animator.Play(ani_moveState);
    }
    private void toStateMoveLeft()
    {
        currentState = STATE_MOVE_LEFT;
        animator.Play(ani_moveState);
    }
    /// <summary>
    /// The isDead guard makes the kill report to the player manager and the pass manager happen
    /// once, even if damage keeps arriving.
    /// </summary>
    private void toStateDead()
    {
        if (isDead)
        {
            return;
        }
        playerManagerScript.Static.receiveMessagePlayerKillSmallBoss(heroId);
        // Any bullet object from the last attack that is still active is told to die with this
        // enemy.
        if (bulletCreater1 != null && bulletCreater1.activeSelf)
        {
            bulletCreater1.SendMessage("toStateDead");
        }

        isDead = true;
        currentState = STATE_DEAD;
        // Zeroes pitch and roll but keeps yaw, so the dead clip plays upright and still facing the
        // same way.
        this.transform.rotation = Quaternion.Euler(new Vector3(0, this.transform.rotation.eulerAngles.y, 0));
        animator.Play(ani_deadState);
        // Detaches from the parent, so the parent's motion no longer carries the body during the
        // dead clip.
        this.transform.parent = null;
        GamePassManager.Static.toKillOneEnemy();
    }
    private void toCreaterEffectHit(Collider other)
    {
        GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
    }
    private void toCreaterEffectDead(Collider other)
    {
        GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
    }
    /// <summary>
    /// Damage from the big skill skips bullet collider handling and goes straight to toHurt. The
    /// result is either a flash, or a flash followed by death at HP 0 or below.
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
            // isBeAttack stays true until changeShader runs 0.05 s later. Hits inside that window
            // don't schedule any more restores.
            if (!isBeAttack)
            {
                isBeAttack = true;
                Transform meshTransform = this.transform.GetChild(0);
                meshTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
                meshTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
                this.Invoke("changeShader", 0.05f);
            }
        }
        else
        {
            Transform meshTransform = this.transform.GetChild(0);
            meshTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
            meshTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
            this.Invoke("changeShader", 0.05f);
            toStateDead();
        }
    }
    /// <summary>
    /// Only subtracts HP and updates the boss bar; the callers check currentHp and call toStateDead
    /// themselves. With 300 of 1000 left, it sends 0.3. At zero or below, it hides the bar.
    /// </summary>
    public void toHurt(float valueP)
    {
        currentHp -= valueP;
        if (currentHp <= 0f)
        {
            bossHp.SendMessage("setIsBossShow", false);
        }
        else
        {
            bossHp.SendMessage("setBossPercent", (currentHp / totalHp));
        }
    }
    public void setHeroId(int valueP)
    {
        heroId = valueP;
    }
    /// <summary>
    /// Ignores hits after death and during the first 24% of the debut clip.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (isDead)
        {
            return;
        }
        if (currentState == STATE_DEBUT)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.24f)
            {
                return;
            }
        }
        // Contains matches any tag that includes this text, not only an exact tag. currentHp is
        // read after the collider manager has handled the bullet.
        if (other.tag.Contains("playerBullet"))
        {
            PlayerBulletColliderManager.Static.toHandleCollider(other, this.gameObject);
            if (currentHp > 0f)
            {
                toCreaterEffectHit(other);
                if (!isBeAttack)
                {
                    isBeAttack = true;
                    Transform meshTransform = this.transform.GetChild(0);
                    meshTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
                    meshTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
                    this.Invoke("changeShader", 0.05f);
                }
            }
            else
            {
                Transform meshTransform = this.transform.GetChild(0);
                meshTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
                meshTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
                this.Invoke("changeShader", 0.05f);
                // The death effect is created at the bullet's position before the death sequence
                // begins.
                toCreaterEffectDead(other);
                toStateDead();
            }
        }
    }
    /// <summary>
    /// Called by name through Invoke. It clears the flash flag and puts back the color and
    /// intensity saved in initOwnShader.
    /// </summary>
    private void changeShader()
    {
        isBeAttack = false;
        Transform meshTransform = this.transform.GetChild(0);
        meshTransform.GetComponent<Renderer>().material.color = material_normal_Color;
        meshTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_normal_Brigness);
    }
    /// <summary>
    /// The int overload of Random.Range leaves out the upper bound, so every entry in
    /// ownBulletIndexList can be picked. The returned object is kept so that toStateDead can stop
    /// it.
    /// </summary>
    private void toAttack2()
    {
        int bulletIndex = Random.Range(0, ownBulletIndexList.Count);
        bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(this.gameObject, bulletCreateVec1, ownBulletIndexList[bulletIndex], attackValue1, 2);
    }
    /// <summary>
    /// Kills the enemy whatever its HP, dealing totalHp through toHurt so the boss bar hides.
    /// Unlike a bullet death, it shows no flash and no effect.
    /// </summary>
    public void toForceDead()
    {
        if (!isDead)
        {
            toHurt(totalHp);
            toStateDead();
        }
    }
    #endregion
    public const int ownFiveElement = 2;

    /// <summary>
    /// State ids are only compared with one another, so they just need to be distinct.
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
    /// These are the column positions in the level row that loadLevelIni reads.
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

    /// <summary>
    /// Holds one of the STATE_ constants and selects the branch in runGameLogic.
    /// </summary>
    private int currentState;
    private float currentHp;
    private float totalHp;
    private Animator animator;
    public float restRotateSpeed;
    public float bodyAngleX;
    private float moveSpeed;
    private float aniMoveSpeed;
    private float roadDis;
    private float hpRate;
    private float standStillSpeed;
    /// <summary>
    /// True while a hit flash waits for changeShader to restore the material.
    /// </summary>
    private bool isBeAttack;
    /// <summary>
    /// Set only in toStateDead. It blocks any further hits, forced deaths and a second death
    /// sequence.
    /// </summary>
    private bool isDead;
    public Vector3 bulletCreateVec1;
    private List<int> ownBulletIndexList;
    /// <summary>
    /// The last bullet object from toAttack2. It is null until the first one is created.
    /// </summary>
    private GameObject bulletCreater1;
    private float attackValue1;
    private float material_normal_Brigness;
    private Color material_normal_Color;
    private float material_beAttack_Brigness;
    private Color material_beAttack_Color;
    private int heroId;
    private GameObject bossHp;
}
