/*
 * Drives one enemy through an integer state machine that Update advances each frame while the game
 * is playing: it waits until its z drops below a configured threshold, then idles, turns, and
 * either walks left or right or turns toward the middle player and attacks, resting between
 * actions. loadLevelIni fills the tuning fields from a comma-separated config line, and
 * setGuanKaScale and setHpObject set up scale and the health bar. Damage comes from player bullets
 * in OnTriggerEnter or from toBigSkillHurt, which briefly brighten the material. Death is handled
 * by toStateDead, which hands out gold and experience and then either destroys the object at once
 * or plays the dead clip and sinks it out of view.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;



public class enemy100LogicA : MonoBehaviour {
    public const int ownFiveElement = 3; //水
    //游戏里的状态值

    //用于等待出现，刚生成的时候，还没有到场景里
    private const int STATE_WAIT_FOR = 1;

    //State Machine, 游戏逻辑带动表现逻辑
    //游戏逻辑
    private const int STATE_IDLE = 2;
    /// <summary>
    /// Only the values of these state constants matter: each must be unique so the switch in
    /// runGameLogic sends the state to exactly one handler.
    /// </summary>
    private const int STATE_GO_LEFT = 3;
    private const int STATE_GO_RIGHT = 4;
    private const int STATE_ATTACK = 5;
    private const int STATE_REST = 6;
    /// <summary>
    /// The READY states are timed turns that end in the matching action state once rotateTimeCount
    /// reaches 1.
    /// </summary>
    private const int STATE_READY_GO_LEFT = 7;
    private const int STATE_READY_GO_RIGHT = 8;
    private const int STATE_READY_ATTACK = 9;

    //表现逻辑
    private const int STATE_DEAD = 20;
    private const int STATE_RECYCLE = 30;


    //载入配置文件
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
    /// <summary>
    /// INI_ indices are positions in the comma-separated config line: the first 18 fields are
    /// numbers, field 18 is the bullet type count n, and fields 19 to 18+n are the bullet names.
    /// </summary>
    private const int INI_BULLET_TYPE_COUNT = 18;

    /// <summary>
    /// A sinking phase that follows the dead clip; disappearLogic destroys the object when it
    /// finishes.
    /// </summary>
    private const int STATE_DISAPPEAR = 40; //敌人原地消失



    private int currentState; //当前的状态逻辑


	private Animator animator; //动画播放器
    /// <summary>
    /// These hashes are compared with shortNameHash in the logic methods, so the strings must match
    /// the Animator state names exactly or those checks never pass.
    /// </summary>
    private int ani_waitForState=Animator.StringToHash("waitFor");
     private int ani_idleState=Animator.StringToHash("idle");
     private int ani_moveState=Animator.StringToHash("move");
     private int ani_attackState=Animator.StringToHash("attack1");
     private int ani_deadState=Animator.StringToHash("dead");


	//移动速度
	public float moveSpeed;

    
    //自己转动时，经过的时间，需求的时间，转动速度 
    private float rotateTimeCount; //自身旋转时间计数器
    /// <summary>
    /// rotateTimeCount and rotateNeedTime are only used by the READY states; the turn is complete
    /// when the count reaches 1.
    /// </summary>
    private float rotateNeedTime; //自身旋转时，需要的时间
    public float rotateSpeed; //转动速度
    private Quaternion beginQuaternion; //开始的欧拉角度
    private Quaternion targetQuaternion; //需要转动的角度

    public float waitForLength; //从远处走到目标区域的距离长度，是一个阈值
    public float forceTurnDis; //强制转弯阈值，离边缘的距离

    private float restTimeCount; //休息时间计数器
    public float restRotateSpeed; //在攻击后休息时，转向玩家的转动速度
    public float attackRandom; //发动攻击，转向玩家的概率
    public float moveAngleScopeMin; //转向玩家,面对方向的随机方向范围
    public float moveAngleScopeMax; //转向玩家,背对方向的随机方向范围

    public float bodyAngleX; //身体的矫正x角度
    public float restTime; //休息时间阈值

    //动画播放速度
    public float ani_moveSpeed;
    /// <summary>
    /// The move clip only moves the body while its normalized time is between 0.16 and 0.90, so the
    /// motion lines up with the stride in the clip and not its wind-up or stop.
    /// </summary>
    private float moveAniEffectMin = 0.16f; //可让移动动画产生位移效果的最小比率
    private float moveAniEffectMax = 0.90f; //可让移动动画产生位移效果的最大比率
    public float ani_attackSpeed; //攻击动画播放的速度
    public float ani_idleSpeed; //空闲动画播放的速度


    //角色的血量，攻击力
    private float currentHp;
    private float totalHp;
    private float attackValue;
 

   
    /// <summary>
    /// True while a hit flash is pending, so a living enemy schedules at most one changeShader
    /// restore at a time.
    /// </summary>
    private bool isBeAttack;
    
    /// <summary>
    /// Once set by toStateDead, damage, triggers and repeat death calls are all ignored.
    /// </summary>
    private bool isDead;

    //子弹生成点的位置
    public Vector3 bulletCreateVec1; //远程武器发射点
    //levelIndex列表，根据编号，读取该关卡的子弹列表
    private List<int> ownBulletIndexList;
	//用于确保每次只生成一个子弹发射者预制体
    private GameObject bulletCreater1;

    //敌人的血量调节器
    private GameObject enemyHpObject;



    //自身支持修改的shader属性
    private Material ownTextureMaterial;
    private float material_normal_Brigness; //默认的图片强度
	private Color material_normal_Color; //默认的图片颜色
    private float material_beAttack_Brigness; //被攻击的时候，图片的强度
    private Color material_beAttack_Color; //被攻击的时候，敌人图片的颜色
    

   //用于生成敌方死亡
    private int heroId;

	//remote weapon attack point
	private Transform attackPoint1;

    //敌方的等级
    private int ownLevel;
    //场景的缩放比率
    private float guanKaScale;

	// Use this for initialization
	void Start () {
        // The Animator is fetched before toStateWaitFor, because that method plays a clip on it
        // straight away.
        isBeAttack = false;
        isDead = false;
        //获得animator游戏部件挂在的引用
        animator = gameObject.GetComponent<Animator>();

      
        //进入等待出现的状态
        toStateWaitFor();

        //初始化自身的shader
        initOwnShader();
	}

    //渲染用的shader的初始化
    private void initOwnShader() {
        // Child 0 must be the textured plane; reading Renderer.material gives this renderer its
        // own material instance, so the hit flash only changes this enemy.
        Transform texturePlane = this.transform.GetChild(0);

        ownTextureMaterial = texturePlane.GetComponent<Renderer>().material;

        material_normal_Color = texturePlane.GetComponent<Renderer>().material.color;
        // The shader's intensity property is saved here so changeShader can put it back after each
        // flash.
        material_normal_Brigness = texturePlane.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");

        // The hit colour is the same as the normal colour, so a hit flash only raises the
        // intensity to 4.
        material_beAttack_Color = material_normal_Color;
        material_beAttack_Brigness = 4f;
    }

    

    //--------------------------------逻辑结构  开始-------------------------------------------

    //enemy进入等待出现的状态
    private void toStateWaitFor() {
        currentState = STATE_WAIT_FOR;
        animator.Play(ani_waitForState);
    }

    // Update is called once per frame
    void Update () {

        // While the game is not playing nothing advances, including rest timers, turn progress and
        // sinking.
        if (!GameStateManager.Static.getIsGamePlaying())
        {
            return;
        }

        runGameLogic(Time.deltaTime);


        //当某些情况下，敌人走到场景外死了，为了某一关所有的敌人被打死，才胜利
        //如果敌方超过了场景的范围

        if (transform.position.x < playerManagerScript.getRoadScopeMin())
        {
            // The position is clamped to the road's x range after the state logic runs, so no
            // state can leave the enemy outside it at the end of a frame.
            transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), transform.position.y, transform.position.z);
        }
        if (transform.position.x > playerManagerScript.getRoadScopeMax())
        {
            transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), transform.position.y, transform.position.z);
        }

        //如果离基地底部
        if (transform.position.z < 0)
        {
            // An enemy that passes behind z = 0 is destroyed without going through toStateDead, so
            // it gives no gold or experience and does not call toKillOneEnemy.
            Destroy(gameObject);
        }

      
    }

	//分发逻辑
	private void runGameLogic(float timePassed) {

        //如果delta不足，则不移动
        if (timePassed == 0) {
            // A zero delta means no step; it also keeps the turn and rest maths from adding
            // nothing on a paused frame.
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

    //逻辑模块 Dead Logic
    private void deadLogic(float timePassed)
    {
        // The hash is checked first so the normalized time read belongs to the dead clip and not
        // to the clip that was playing before; a value of 1 or more means one full play has
        // finished.
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState)
        {
            //当动画播放完毕时
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
            {
                toStateDisappear();
            }
        }
    }


    //逻辑模块 enemy wait for logic
    private void waitForLogic(float timePassed) {
        //直到掉进屏幕范围
        if (transform.position.z < waitForLength) {
            // Example: with waitForLength 30, the first frame the enemy's z is 29.9 it switches to
            // idle.
            toStateIdle();
        }

    }



    //逻辑模块 idle logic
    private void toStateIdle() {
        currentState = STATE_IDLE;
        animator.Play(ani_idleState);
    }

    /// <summary>
    /// Idle decides straight away, so it normally lasts one logic frame. Near an edge the turn is
    /// forced: with a road max of 10 and forceTurnDis 2, any x above 8 goes left. Otherwise
    /// attackRandom is a percentage, so 30 gives a 30% chance to attack, and the rest is split
    /// evenly between left and right.
    /// </summary>
    private void idleLogic(float timePassed) {


        if (transform.position.x > playerManagerScript.getRoadScopeMax() - forceTurnDis)
        {
            //改变状态,往左边走
            toStateReadyGoLeft();
        }
        else if (transform.position.x < playerManagerScript.getRoadScopeMin() + forceTurnDis)
        {
            toStateReadyGoRight();

        }
        else
        {

            //概率执行移动或者攻击
            float exRandom = Random.Range(0f, 100f);

            if (exRandom < attackRandom)
            {
                //改变状态,攻击
                toStateReadyAttack();
            }
            else
            {
                exRandom = Random.Range(0f, 100f);
                if (exRandom < 50)
                {
                    //改变状态,往右边走
                    toStateReadyGoRight();
                }
                else
                {
                    //改变状态,往左边走
                    toStateReadyGoLeft();
                }

            }
        }
	}

	//逻辑模块 go left logic
	private void toStateGoLeft() {
		currentState = STATE_GO_LEFT;
        animator.Play(ani_moveState);
        animator.SetFloat("moveSpeed",ani_moveSpeed);
	}

    /// <summary>
    /// The target yaw is 180 plus a random offset in the config range, and the turn time is the yaw
    /// gap over rotateSpeed. Example: body yaw 180, range 20 to 60 with 40 drawn, gives a target of
    /// 220; at rotateSpeed 80 the turn takes 0.5 s.
    /// </summary>
    private void toStateReadyGoLeft() {

        rotateTimeCount = 0;
        float bodyY = this.transform.rotation.eulerAngles.y;
        float targetY = 180f + Random.Range(moveAngleScopeMin, moveAngleScopeMax);

        beginQuaternion = this.transform.rotation;
        targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX, targetY, 0));
        rotateNeedTime = Mathf.Abs(targetY - bodyY) / rotateSpeed;

        currentState = STATE_READY_GO_LEFT;
    }

    /// <summary>
    /// Mirrors the left turn: the offset is subtracted from 180, so with a 40 draw the target yaw
    /// is 140.
    /// </summary>
    private void toStateReadyGoRight() {

        rotateTimeCount = 0;
        float bodyY = this.transform.rotation.eulerAngles.y;
        float targetY = 180f - Random.Range(moveAngleScopeMin, moveAngleScopeMax);

        beginQuaternion = this.transform.rotation;
        targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX, targetY, 0));
        rotateNeedTime = Mathf.Abs(targetY - bodyY) / rotateSpeed;

        currentState = STATE_READY_GO_RIGHT;
    }

    /// <summary>
    /// Aims at the middle player's current position; the yaw comes from
    /// DalmebexMathTools.getQuaternion and the pitch is fixed to bodyAngleX. The idle clip plays
    /// during the turn.
    /// </summary>
    private void toStateReadyAttack() {

        rotateTimeCount = 0;
        float bodyY = this.transform.rotation.eulerAngles.y;
        Vector3 vecP = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();

        Quaternion targetQ = DalmebexMathTools.Static.getQuaternion(vecP - transform.position);
        float targetY = targetQ.eulerAngles.y;

        beginQuaternion = this.transform.rotation;
        targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX, targetY, 0));
        rotateNeedTime = Mathf.Abs(targetY - bodyY) / rotateSpeed;

        currentState = STATE_READY_ATTACK;

        animator.Play(ani_idleState);
    }

    private void toStateGoRight() {
        currentState = STATE_GO_RIGHT;
        animator.Play(ani_moveState);
        animator.SetFloat("moveSpeed",ani_moveSpeed);
    }

    /// <summary>
    /// The attack animation speed is set through the "attackSpeed" Animator float parameter.
    /// </summary>
    private void toStateAttack() {
        currentState = STATE_ATTACK;
        animator.Play(ani_attackState);
        animator.SetFloat("attackSpeed", ani_attackSpeed);
    }

    //逻辑模块 attack logic
    private void attackLogic(float timePassed) {

        // Attack ends when the attack clip has played once, and the enemy then rests.
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState)
        {
            //当动画播放完毕时
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
            {
                toStateRest();
            }
        }
    }

    

    private void goLeftLogic(float timePassed) {

        // The step is the vector that getVector3 returns for the current yaw, scaled by moveSpeed
        // and the frame time, so its length depends on moveSpeed, the frame time and the length of
        // that vector.
        Vector3 goVec = DalmebexMathTools.Static.getVector3(0, transform.rotation.eulerAngles.y, 0) * moveSpeed * timePassed;
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
        {
            //播放移动动画
            float aniP = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
            //当动画播放完毕时
            if (aniP >= 1.0f)
            {
                // One full play of the move clip is one walk; after that the enemy always rests
                // before choosing again.
                toStateRest();
            }
            else if (aniP >= moveAniEffectMin && aniP <= moveAniEffectMax)
            {
                transform.position += goVec;
            }
        }


        // Only the left bound is clamped here; Update clamps both bounds again after this runs.
        if (transform.position.x < playerManagerScript.getRoadScopeMin())
        {
            transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), transform.position.y, transform.position.z);
        }
    }

    private void goRightLogic(float timePassed)
    {

        Vector3 goVec = DalmebexMathTools.Static.getVector3(0, transform.rotation.eulerAngles.y, 0) * moveSpeed * timePassed;
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
        {
            //播放移动动画
            float aniP = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
            //当动画播放完毕时
            if (aniP >= 1.0f)
            {
                toStateRest();
            }else if (aniP >= moveAniEffectMin && aniP <= moveAniEffectMax)
            {
                transform.position += goVec;
            }
        }

        if (transform.position.x > playerManagerScript.getRoadScopeMax())
        {
            transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), transform.position.y, transform.position.z);
        }

    }

    //逻辑模块 rest logic
    private void toStateRest() {
        // The counter is reset on entry, so each rest lasts restTime counted from this point.
        currentState = STATE_REST;
        animator.Play(ani_idleState);
        animator.SetFloat("idleSpeed", ani_idleSpeed);
        restTimeCount = 0;
    }


    private void restLogic(float timePassed) {
        // Rest keeps facing the middle player as they move.
        Vector3 vecP = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion targetQ = DalmebexMathTools.Static.getQuaternion(vecP - transform.position);
        float targetY = targetQ.eulerAngles.y;
        // needTime is worked out again every frame from the remaining angle, so the Lerp fraction
        // is about restRotateSpeed times delta over the remaining angle, which gives a nearly
        // steady turn rate. Example: 90° left, speed 180, delta 0.02 gives t 0.04, about 3.6° this
        // frame. Quaternion.Lerp clamps t above 1.
        float needTime = Mathf.Abs(targetY - transform.rotation.eulerAngles.y) / restRotateSpeed;


        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, targetY, 0)), timePassed / needTime);

        //空闲动画播放时，累计休息时间
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
        {
            // Rest time only builds up while the idle clip is the current state.
            restTimeCount += timePassed;

            if (restTimeCount > restTime)
            {
                toStateIdle();
            }
        }

    }

    //逻辑模块 ready to go left
    private void readyGoLeftLogic(float timePassed) {
        // rotateTimeCount is turn progress from 0 to 1. Example: a 0.5 s turn at 0.02 s frames
        // finishes in 25 frames. Quaternion.Lerp clamps the final overshoot, so the enemy lands
        // exactly on the target.
        rotateTimeCount += timePassed / rotateNeedTime;
		Quaternion q = Quaternion.Lerp (beginQuaternion, targetQuaternion, rotateTimeCount);
		transform.rotation = q;

        if (rotateTimeCount >= 1)
        {
            toStateGoLeft();
        }
    }

    //ready go right
    private void readGoRightLogic(float timePassed)
    {
        rotateTimeCount += timePassed / rotateNeedTime;
        Quaternion q = Quaternion.Lerp(beginQuaternion, targetQuaternion, rotateTimeCount);
        transform.rotation = q;
        if (rotateTimeCount >= 1)
        {
            toStateGoRight();
        }
    }

    //逻辑模块 ready attack logic
    private void readyAttackLogic(float timePassed) {
        rotateTimeCount += timePassed / rotateNeedTime;
		Quaternion q = Quaternion.Lerp (beginQuaternion, targetQuaternion, rotateTimeCount);
		transform.rotation = q;
        if (rotateTimeCount >= 1)
        {
            toStateAttack();
        }
    }

  
    //------------------------------------------------------------------------

    //在检测到碰撞后，播放被攻击时的动画，产生被攻击效果
    private void toCreaterEffectHit(Collider other) {
        //播放表现逻辑
        //产生击打火花
        GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
    }

   
    //击打效果
    private void toCreaterEffectDead(Collider other) {
        //产生自己死亡的爆炸点
        GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
    }





    //用于冰魂暴雪的大型技能伤害
    public void toBigSkillHurt(float valueP)
    {
        // Area-skill damage follows the same flash and death rules as a bullet hit but makes no
        // hit spark; dead enemies are skipped.
        if (isDead)
        {
            return;
        }

        toHurt(valueP);

        if (currentHp > 0)
        {
            // While alive, a second hit during a pending flash does not schedule another restore.
            if (!isBeAttack)
            {
                isBeAttack = true;
                Transform quadParent = transform.GetChild(0);

                quadParent.GetComponent<Renderer>().material.color = material_beAttack_Color;
                quadParent.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);

                Invoke("changeShader", 0.05f);
            }
        }
        else
        {
            // On a killing blow the flash and restore run no matter what isBeAttack is, and then
            // death begins.
            Transform quadParent = transform.GetChild(0);

            quadParent.GetComponent<Renderer>().material.color = material_beAttack_Color;
            quadParent.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);

            Invoke("changeShader", 0.05f);
            toStateDead();
        }
    }

    //生命减少
     public void toHurt(float valueP)
    {
        // Health is not clamped, so it can go negative; the bar gets currentHp/totalHp, so for
        // example 100 total and a 30 hit sends 0.7.
        currentHp -= valueP;
        //将计算完之后，把自己的生命值显示在血量调节器
        enemyHpObject.SendMessage("setValue", currentHp / totalHp);
    }

    public void setHeroId(int valueP)
    {
        heroId = valueP;
    }

    //注意被攻击的逻辑
    private void OnTriggerEnter(Collider other)
    {
        //如果已经死亡，则不再处理碰撞检测
        if (isDead) {
            return;
        }

        // The tag only has to contain "playerBullet". currentHp is read after the handler runs, so
        // a hit or a kill reflects any damage that call applied.
        if (other.tag.Contains("playerBullet"))
        {
            //处理子弹的碰撞
            PlayerBulletColliderManager.Static.toHandleCollider(other, this.gameObject);

            if (currentHp > 0)
            {
                toCreaterEffectHit(other);
                if (!isBeAttack)
                {
                    isBeAttack = true;
                    Transform quadParent = transform.GetChild(0);

                    quadParent.GetComponent<Renderer>().material.color = material_beAttack_Color;
                    quadParent.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);

                    Invoke("changeShader", 0.05f);
                }
            }
            else
            {
                Transform quadParent = transform.GetChild(0);

                quadParent.GetComponent<Renderer>().material.color = material_beAttack_Color;
                quadParent.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);

                Invoke("changeShader", 0.05f);

                toCreaterEffectDead(other);
                toStateDead();
            }

            
        }

    }



  

    private void toStateDead() {

        // The guard means the rewards, the kill count and the spawner shutdown happen once per
        // enemy even if several kill paths fire.
        if (isDead)
        {
            return;
        }

        //告诉敌人死亡，让主控制玩家发送消息播放范围内的敌人死亡
        playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy(heroId,transform.position);

        
        //删除生成子弹的预制体
        if (bulletCreater1 != null && bulletCreater1.activeSelf)
        {
            // The active spawner is only told to stop when it still exists and is active.
            bulletCreater1.SendMessage("toStateDead"); 
        }

        GameGoldCreate.Static.toCreateEnemyGold(transform.position,ownLevel);
        TeamManager.Static.toCreateEnemyExp(ownLevel);



        isDead = true;
        // The pitch is cleared so the dead clip plays upright at the current yaw.
        currentState = STATE_DEAD;
        //修正自己的角度
        transform.rotation = Quaternion.Euler(new Vector3(0, transform.rotation.eulerAngles.y, 0));
        animator.Play(ani_deadState);

        //为了不影响下一波敌人的位置，必须脱离父容器
        transform.parent = null;

        //执行消灭敌人的逻辑
        GamePassManager.Static.toKillOneEnemy();

        //默认开启死亡动画，但是在游戏结束的时候，不开启死亡动画时不播放
		if (GameValueTools.Static.getIsCanCreateEnemyDeadAni ()) {
			// When death effects are allowed, the effect is spawned with this enemy's texture and
			// scale and the object is destroyed at once, so deadLogic and the sinking only run
			// when this returns false.
			GameEffectCreator.Static.toCreateEnemyDeadAni (transform.position, guanKaScale, ownTextureMaterial.mainTexture);
				
			Destroy (this.gameObject);
		}
    }



	//让角色变成正常状态
	private void changeShader()
	{
        // changeShader is invoked by name through Invoke, so renaming it breaks the restore; it
        // clears isBeAttack so the next hit can flash again.
        Transform quadParent = transform.GetChild(0);

        isBeAttack = false;
        quadParent.GetComponent<Renderer>().material.color = material_normal_Color;
        quadParent.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);

	}


  

   


    //这种方式是由距离自身的公式来算的
    void toAttack1()
    {
        // Random.Range with ints excludes the upper bound, so this picks any index from 0 to
        // Count-1 and needs at least one bullet type loaded. The returned spawner is kept so
        // toStateDead can stop it.
        int creatIndex = Random.Range(0, ownBulletIndexList.Count);
        bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(this.gameObject, bulletCreateVec1, ownBulletIndexList[creatIndex],attackValue,3);
    }

    //作为被动技能，需求主动调用
    //强制攻击，会将敌人摧毁
    public void toForceDead() {
        // Subtracting the full totalHp drives health to zero or below and updates the bar before
        // death.
        if (!isDead)
        {
            toHurt(totalHp);
            toStateDead();
        }
    }



    //数据的载入逻辑
    public void loadLevelIni(int level)
    {
        this.ownLevel = level;

        // The config line for "e100" at this level is split on commas; parsing with the invariant
        // culture reads '.' as the decimal point whatever the device locale.
        string[] tempArray = GameEnemyIniManager.Static.getLevelEnemy("e100", level).Split(',');

        totalHp = float.Parse(tempArray[INI_HP], CultureInfo.InvariantCulture);
        currentHp = totalHp;									//浮点数，生命上限
        attackValue = float.Parse(tempArray[INI_ATTACK], CultureInfo.InvariantCulture);
        attackRandom = float.Parse(tempArray[INI_ATTACK_RANDOM], CultureInfo.InvariantCulture);
        waitForLength = float.Parse(tempArray[INI_WAIT_FOR_LENGTH], CultureInfo.InvariantCulture);
        bodyAngleX = float.Parse(tempArray[INI_ANGLE_X], CultureInfo.InvariantCulture);
        restTime = float.Parse(tempArray[INI_REST_TIME], CultureInfo.InvariantCulture);
        moveSpeed = float.Parse(tempArray[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
        rotateSpeed = float.Parse(tempArray[INI_ROTATE_SPEED], CultureInfo.InvariantCulture);
        restRotateSpeed = float.Parse(tempArray[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
        forceTurnDis = float.Parse(tempArray[INI_FORCE_TURN_DIS], CultureInfo.InvariantCulture);
        moveAngleScopeMin = float.Parse(tempArray[INI_MOVE_ANGLE_MIN], CultureInfo.InvariantCulture);								//浮点数，面对玩家，最大移动角度范围
        moveAngleScopeMax = float.Parse(tempArray[INI_MOVE_ANGLE_MAX], CultureInfo.InvariantCulture);								//浮点数，背对玩家，最大移动角度范围
        ani_moveSpeed = float.Parse(tempArray[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
        ani_idleSpeed = float.Parse(tempArray[INI_ANI_IDLE_SPEED], CultureInfo.InvariantCulture);
        ani_attackSpeed = float.Parse(tempArray[INI_ANI_ATTACK_SPEED], CultureInfo.InvariantCulture);



        float temp1_1_1 = float.Parse(tempArray[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
        float temp1_1_2 = float.Parse(tempArray[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
        float temp1_1_3 = float.Parse(tempArray[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
        // This config-based value is replaced a few lines below by the measured offset to child 1,
        // whose z is body minus point while x and y are point minus body.
        bulletCreateVec1 = new Vector3(temp1_1_1, temp1_1_2, temp1_1_3);


        //取出攻击点1
        attackPoint1 = this.transform.GetChild(1);
        //设置攻击点距离人物所在位置矢量
        bulletCreateVec1 = new Vector3(attackPoint1.position.x - this.transform.position.x, attackPoint1.position.y - this.transform.position.y, this.transform.position.z - attackPoint1.position.z);


        //用子弹类型的数量，以每个子弹类型的名字为引用，添加到列表中
        int bulletCount= int.Parse(tempArray[INI_BULLET_TYPE_COUNT]);
        ownBulletIndexList = new List<int>();

        // Bullet names come right after the count. Example: a count of 2 reads fields 19 and 20
        // and stores the index each one maps to.
        for (int i = 0; i < bulletCount; i++)
        {
            ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(tempArray[INI_BULLET_TYPE_COUNT + 1 + i]));

        }
    }

    //设置缩放比率
    public void setGuanKaScale(float s)
    {
        guanKaScale = s;
        // This multiplies the current scale, so calling it twice compounds: 0.5 twice gives 0.25.
        transform.localScale = transform.localScale * guanKaScale;
    }
    
    //设置血量调节器
    public void setHpObject(GameObject obj)
    {
        // The 1.1 bar offset is multiplied by guanKaScale, so setGuanKaScale has to be called
        // first for the bar to sit at the right scaled height.
        enemyHpObject = obj;
        //设置血量条的位置跟随,宜用相对坐标系
        enemyHpObject.SendMessage("setHpPosition", new Vector3(0,1.1f,0)*guanKaScale);
    }





    //---------------------------------------------

    //脚本控制自己的游戏逻辑
    private void toStateDisappear()
    {
        // Only the state changes here; disappearLogic does the sinking on the next frames.
        currentState = STATE_DISAPPEAR;
    }
    //根据游戏逻辑控制自己的表现逻辑，下沉直至消失
    private void disappearLogic(float timePassed)
    {
        // The sink speed is multiplied by the world y scale, so larger enemies sink faster and
        // take about the same time to vanish.
        float downValue = timePassed * EnemyInfoManager.Static.getDisappearMoveSpeed() * transform.lossyScale.y;
        Vector3 vec3 = gameObject.transform.position;
        vec3.y -= downValue;
        gameObject.transform.position = vec3;

        // Example: with a world y scale of 2, the object is destroyed once its y drops below -2.
        if (vec3.y < -transform.lossyScale.y)
        {
           
            Destroy(this.gameObject);
        }
        
    }
}
