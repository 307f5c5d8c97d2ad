/*
 * Drives one enemy through a per-frame state machine. It waits until its z position falls below
 * waitForLength, then each idle decision turns it left, right, or toward the middle player to
 * attack, and it rests after every move or attack while slowly turning toward that player. Update
 * runs runGameLogic only while the game is playing, dispatches on currentState, and then clamps x
 * to the road range. loadLevelIni fills the hp, speeds, angles and bullet choices that the states
 * read. Hits flash the material briefly; a kill hands out rewards and then either destroys the
 * object at once or plays the death clip and sinks it away.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

public class enemy070LogicA : MonoBehaviour {

	/// <summary>
	/// Passed as the last argument to EnemyBulletCreator with every bullet this enemy fires.
	/// </summary>
	public const int ownFiveElement = 3;//五行分类

	//游戏敌机状态
	private const int STATE_WAIT_FOR = 1;//等待状态
	private const int STATE_IDLE = 2;//待机
	private const int STATE_GO_LEFT = 3;//开始向左方
	private const int STATE_GO_RIGHT = 4;//开始向右方
	private const int STATE_ATTACK = 5;//攻击中
	private const int STATE_REST = 6;//休息中
	private const int STATE_READY_GO_LEFT = 7;//准备向左方
	private const int STATE_READY_GO_RIGHT = 8;//准备向右方
	private const int STATE_READY_ATTACK = 9;//准备攻击
	private const int STATE_DEAD = 20;//死亡
	private const int STATE_RECYCLE = 30;//回收原始
    private const int STATE_DISAPPEAR = 40;//消失
    /// <summary>
    /// Holds one of the STATE_ constants. STATE_RECYCLE has no branch in runGameLogic, so it falls
    /// to default and does nothing.
    /// </summary>
    private int currentState;

    //动画
    private Animator animator;
	/// <summary>
	/// These hashes are compared with shortNameHash to confirm which clip is playing before its
	/// normalizedTime is trusted.
	/// </summary>
	private int ani_waitForState = Animator.StringToHash("waitFor");
	private int ani_idleState = Animator.StringToHash("idle");
	private int ani_moveState = Animator.StringToHash("move");
	private int ani_attackState = Animator.StringToHash("attack1");
	private int ani_deadState = Animator.StringToHash("dead");

    //移动
    private const float moveAniEffectMin = 0.16f;
    /// <summary>
    /// Together with moveAniEffectMin this is the window of the move clip's normalizedTime, 16% to
    /// 66% of one cycle, during which the body actually slides; outside it the step animates in
    /// place.
    /// </summary>
    private const float moveAniEffectMax = 0.66f;

    public float moveSpeed;

    //转向
    private float rotateTimeCount;
	/// <summary>
	/// Seconds a ready turn lasts: the yaw gap divided by rotateSpeed. rotateTimeCount advances by
	/// timePassed/rotateNeedTime, so it reaches 1 when the turn ends.
	/// </summary>
	private float rotateNeedTime;
	public float rotateSpeed;
	/// <summary>
	/// Both ends of a ready turn are fixed when the state starts, so the Lerp runs between fixed
	/// ends rather than from the current rotation.
	/// </summary>
	private Quaternion beginQuaternion;
	private Quaternion targetQuaternion;

	public float waitForLength;
	/// <summary>
	/// Distance from either road edge inside which idle forces a turn back instead of choosing at
	/// random.
	/// </summary>
	public float forceTurnDis;

	private float restTimeCount;
	public float restRotateSpeed;

	/// <summary>
	/// Percent chance, out of 0 to 100, that an idle decision starts an attack.
	/// </summary>
	public float attackRandom;

	public float moveAngleScopeMin;
	public float moveAngleScopeMax;

	public float bodyAngleX;
	public float restTime;

	//动画速度参数
	public float ani_moveSpeed;
	public float ani_attackSpeed;
	public float ani_idleSpeed;

    /// <summary>
    /// Positions of fields in the comma-separated level string; bullet names follow the count at
    /// INI_BULLET_TYPE_COUNT, starting at index 19.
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

	private float currentHp;
	private float totalHp;
	private float attackValue;//发射一次子弹，伤害值

	/// <summary>
	/// While true, a flash is already showing and changeShader is pending, so further surviving
	/// hits don't schedule another restore.
	/// </summary>
	private bool isBeAttack;//判断在状态转换时，是否需要瞬间当前材质颜色的更改。
	/// <summary>
	/// Set only in toStateDead; every damage and death path checks it, so the kill, gold and exp
	/// are handed out once.
	/// </summary>
	private bool isDead;

	public Vector3 bulletCreateVec1;//子弹1发射偏移量

	/// <summary>
	/// Bullet indexes resolved in loadLevelIni; toAttack1 picks one of them at random per shot.
	/// </summary>
	private List<int> ownBulletIndexList;

	/// <summary>
	/// Most recent bullet from toAttack1; if it is still active when this enemy dies, it is sent
	/// toStateDead.
	/// </summary>
	private GameObject bulletCreater1;

	private GameObject enemyHpObject;

	/// <summary>
	/// These are captured once in initOwnShader so changeShader can restore the normal look after
	/// each flash.
	/// </summary>
	private Material ownTextureMaterial;//用于处理一些材质参数的获取
	private float material_normal_Brigness;//材质一般亮度
	private Color material_normal_Color;
	private float material_beAttack_Brigness;//材质被攻击亮度,材质被攻击，需要设置的亮度
	private Color material_beAttack_Color;

	private int heroId;
    private Transform attackPoint1;//发射点

    private int ownLevel;
	/// <summary>
	/// Multiplies localScale, scales the hp bar offset and is handed to the death effect; it stays
	/// 0 until setGuanKaScale runs.
	/// </summary>
	private float guanKaScale;//这个数值，是由关卡控制，

	// Use this for initialization
	void Start () {
		isBeAttack = false;
		isDead = false;
		// The Animator is fetched before toStateWaitFor, which plays a clip on it.
		animator = gameObject.GetComponent<Animator>();
		toStateWaitFor();
		initOwnShader();
	}

	void initOwnShader(){//获取





		// The first child carries the Renderer. Reading .material gives that renderer its own
		// material instance, so a flash changes only this enemy.
		Transform ownRoleObject = this.transform.GetChild(0);
		ownTextureMaterial = ownRoleObject.GetComponent<Renderer>().material;
		material_normal_Color = ownRoleObject.GetComponent<Renderer>().material.color;
		material_normal_Brigness = ownRoleObject.GetComponent<Renderer>().material.GetFloat ("_V_CW_IBL_Intensity");

		material_beAttack_Color = material_normal_Color;
		// The flash keeps the normal color and only raises the intensity property to this value.
		material_beAttack_Brigness = 4;

	}


	//设置状态//将状态改变过程中的瞬间设置数据，放到这部分
	void toStateWaitFor(){
		currentState = STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}
	
	// Update is called once per frame
	void Update () {
		// While the game is not playing, no state advances and nothing moves.
		if (!GameStateManager.Static.getIsGamePlaying()) {
			return;
		}
		this.runGameLogic (Time.deltaTime);

		// Clamping after the state logic keeps any state's movement, including rest and disappear,
		// inside the road range.
		if (this.transform.position.x < playerManagerScript.getRoadScopeMin ()) {
			this.transform.position = new Vector3 (playerManagerScript.getRoadScopeMin (), this.transform.position.y, this.transform.position.z);
		}
		if (this.transform.position.x > playerManagerScript.getRoadScopeMax ()) {
			this.transform.position = new Vector3 (playerManagerScript.getRoadScopeMax (), this.transform.position.y, this.transform.position.z);
		}

        // An enemy whose z drops below 0 is destroyed in any state, without going through
        // toStateDead, so no kill rewards are given.
        if (this.transform.position.z < 0)
        {
            Object.Destroy(this.gameObject);
        }



    }

	void runGameLogic(float timePassed){
		// A zero step, as when Time.timeScale is 0, advances nothing.
		if (timePassed == 0) {
			return;
		}

		switch (currentState) {
		case STATE_WAIT_FOR:
			this.waitForLogic (timePassed);
			break;
		case STATE_IDLE:
			this.idleLogic (timePassed);
			break;
		case STATE_ATTACK:
			this.attackLogic (timePassed);
			break;
		case STATE_GO_LEFT:
			this.goLeftLogic (timePassed);
			break;
		case STATE_GO_RIGHT:
			this.goRightLogic (timePassed);
			break;
		case STATE_REST:
			this.restLogic (timePassed);
			break;
		case STATE_READY_GO_LEFT:
			this.readyGoLeftLogic (timePassed);
			break;
		case STATE_READY_GO_RIGHT:
			this.readGoRightLogic (timePassed);
			break;
		case STATE_READY_ATTACK:
			this.readyAttackLogic (timePassed);
			break;
		case STATE_DEAD:
			this.deadLogic (timePassed);
			break;
        case STATE_DISAPPEAR:
            this.disappearLogic(timePassed);
            break;
        default:
			break;
		}
	}

	void deadLogic(float timePassed){//死亡状态，死亡动画播放完后，进入消失过程
		// The hash is checked first because right after Play the animator can still report the
		// previous state for a frame, whose normalizedTime may already be past 1.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1.0f) {
				toStateDisappear ();//执行消失过程
			}
		}
	}

	void waitForLogic(float timePassed){//等待状态，逻辑
		if (this.transform.position.z < waitForLength) {//当物体进入视野中的某个值时，转换到待机模式
			this.toStateIdle ();
		}
	}

	//切换待机状态
	void toStateIdle(){
		currentState = STATE_IDLE;
		animator.Play (ani_idleState);
	}

	void idleLogic(float timePassed){
		// Idle never lasts past one frame. Near an edge it forces a turn back inward; otherwise
		// attackRandom 30 gives 30% attack and the other 70% splits evenly, 35% right and 35%
		// left.
		if (this.transform.position.x > playerManagerScript.getRoadScopeMax () - forceTurnDis) {//临界点，需要向左方转
			this.toStateReadyGoLeft ();
		} else if (this.transform.position.x < playerManagerScript.getRoadScopeMin () + forceTurnDis) {//临界点，需要向右方转
			this.toStateReadyGoRight ();
		} else {
			float value = Random.Range (0f, 100f);
			if (value < attackRandom) {//攻击
				this.toStateReadyAttack ();
			} else {
				value = Random.Range (0f, 100f);
				if (value < 50) {//走右方
					this.toStateReadyGoRight ();
				} else {
					this.toStateReadyGoLeft ();
				}
			}
		}
	}
    

	//切换向左方，动作
	void toStateGoLeft(){
		currentState = STATE_GO_LEFT;
		animator.Play (ani_moveState);
        // The move speed parameter sets how fast the clip cycles, and so how long the movement
        // window and the whole step last.
        animator.SetFloat("moveSpeed", ani_moveSpeed);
	}

	//切换，准备向左方转动
	void toStateReadyGoLeft(){//准备向左转，逻辑数据初始化
		rotateTimeCount = 0;
		float beginAngleY = this.transform.rotation.eulerAngles.y;
		// The left turn aims at a yaw above 180. With min 20 and max 40 the target is 200 to 220
		// degrees; from 180 to 210 at rotateSpeed 60 the turn takes 0.5 s.
		float targetAngleY = 180 + Random.Range (moveAngleScopeMin, moveAngleScopeMax);
		beginQuaternion = this.transform.rotation;
		targetQuaternion = Quaternion.Euler (new Vector3 (bodyAngleX, targetAngleY, 0));
		rotateNeedTime = Mathf.Abs (targetAngleY - beginAngleY) / rotateSpeed;//计算旋转需要的时间

		currentState = STATE_READY_GO_LEFT;
	}

	//切换向右方准备，逻辑初始化
	void toStateReadyGoRight(){
		rotateTimeCount = 0;
		float beginAngleY = this.transform.rotation.eulerAngles.y;
		// Mirror of the left turn: the yaw lands below 180, 140 to 160 for the same 20 to 40
		// range.
		float targetAngleY = 180 - Random.Range (moveAngleScopeMin, moveAngleScopeMax);
		beginQuaternion = this.transform.rotation;
		targetQuaternion = Quaternion.Euler (new Vector3(bodyAngleX,targetAngleY,0));
		rotateNeedTime = Mathf.Abs (targetAngleY - beginAngleY) / rotateSpeed;//计算旋转需要的时间
		currentState = STATE_READY_GO_RIGHT;
	}

	//切换准备攻击，转向玩家
	void toStateReadyAttack(){
		rotateTimeCount = 0;
		float beginAngleY = this.transform.rotation.eulerAngles.y;
		//获取方向
        Vector3 targetVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
        Quaternion qian = DalmebexMathTools.Static.getQuaternion(targetVec - this.transform.position);
		float targetAngleY = qian.eulerAngles.y;
		beginQuaternion = this.transform.rotation;
		targetQuaternion = Quaternion.Euler (new Vector3(bodyAngleX,targetAngleY,0));
		rotateNeedTime = Mathf.Abs (targetAngleY - beginAngleY) / rotateSpeed;//计算旋转需要的时间
		currentState = STATE_READY_ATTACK;

		// Idle plays during the turn; the attack clip starts only when rotateTimeCount reaches 1.
		animator.Play (ani_idleState);
	}

	//切换向右方，动作
	void toStateGoRight(){
		currentState = STATE_GO_RIGHT;
		animator.Play (ani_moveState);
        animator.SetFloat("moveSpeed",ani_moveSpeed);
	}

	//切换攻击
	void toStateAttack (){
		currentState = STATE_ATTACK;
		animator.Play (ani_attackState);
		animator.SetFloat ("attackSpeed", ani_attackSpeed);
	}


    void attackLogic(float timePassed){
		// Waits for one full cycle of the attack clip, then rests.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_attackState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1.0f) {
				this.toStateRest ();
			}
		}
	}

	void goLeftLogic(float timePassed){
		// The offset is computed every frame but applied only inside the movement window; once
		// normalizedTime reaches 1 the step ends in rest.
		Vector3 nextOffset = DalmebexMathTools.Static.getVector3 (0, this.transform.rotation.eulerAngles.y, 0) * moveSpeed * timePassed;
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_moveState) {
			float aniTime = animator.GetCurrentAnimatorStateInfo (0).normalizedTime;
			if (aniTime >= 1.0f) {//走完一个动作
				this.toStateRest ();
			}else if(aniTime >= moveAniEffectMin && aniTime <= moveAniEffectMax){
				this.transform.position += nextOffset;
			}
		}
		// Only the lower bound is checked here; Update clamps both bounds after runGameLogic
		// anyway.
		if (this.transform.position.x < playerManagerScript.getRoadScopeMin ()) {//边界检查
			this.transform.position = new Vector3 (playerManagerScript.getRoadScopeMin (), this.transform.position.y, this.transform.position.z);
		}
	}

	void goRightLogic(float timePassed){
		Vector3 nextOffset = DalmebexMathTools.Static.getVector3 (0, this.transform.rotation.eulerAngles.y, 0) * moveSpeed * timePassed;
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_moveState) {
			float aniTime = animator.GetCurrentAnimatorStateInfo (0).normalizedTime;
			if (aniTime >= 1.0f) {//走完一个动作
				this.toStateRest ();
			}else if(aniTime >= moveAniEffectMin && aniTime <= moveAniEffectMax){
				this.transform.position += nextOffset;
			}
		}
		// Only the upper bound is checked here; Update clamps both bounds as well.
		if (this.transform.position.x > playerManagerScript.getRoadScopeMax ()) {//边界检查
			this.transform.position = new Vector3 (playerManagerScript.getRoadScopeMax (), this.transform.position.y, this.transform.position.z);
		}
	}

	void toStateRest(){
		currentState = STATE_REST;
		animator.Play (ani_idleState);
		animator.SetFloat ("idleSpeed", ani_idleSpeed);
		// The rest timer is reset here and read by restLogic.
		restTimeCount = 0;
	}

	void restLogic(float timePassed){

		// Each frame the enemy turns toward the middle player with t = timePassed / (yaw gap /
		// restRotateSpeed). For a 30 degree gap at 60 degrees per second and a 0.1 s frame, t is
		// 0.2. The gap is recomputed every frame, so the turn slows as it closes.
		Vector3 targetVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion qian = DalmebexMathTools.Static.getQuaternion(targetVec - this.transform.position);
		float targetAngleY = qian.eulerAngles.y;
		float nextRotateTime = Mathf.Abs (targetAngleY - this.transform.rotation.eulerAngles.y)/restRotateSpeed;
		this.transform.rotation = Quaternion.Lerp (this.transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX,targetAngleY,0)), timePassed/nextRotateTime);

		// The rest timer counts only once the idle clip is actually playing, then hands back to
		// idle for the next decision.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			restTimeCount += timePassed;
			if (restTimeCount > restTime) {
				toStateIdle ();
			}
		}
	}

	void readyGoLeftLogic(float timePassed){
		// Quaternion.Lerp clamps t to 0..1, so overshooting on the last frame lands exactly on the
		// target rotation.
		rotateTimeCount += timePassed/rotateNeedTime;
		Quaternion nextQuaternion = Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		this.transform.rotation = nextQuaternion;

		if (rotateTimeCount >= 1.0f ) {//准备完成
			this.toStateGoLeft ();
		}
	}

	void readGoRightLogic(float timePassed){
		rotateTimeCount += timePassed/rotateNeedTime;

		Quaternion nextQuaternion = Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		this.transform.rotation = nextQuaternion;

		if (rotateTimeCount >= 1.0f ) {//准备完成
			this.toStateGoRight ();
		}
	}

	void readyAttackLogic(float timePassed){
		rotateTimeCount += timePassed/rotateNeedTime;

		Quaternion nextQuaternion = Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);

		this.transform.rotation = nextQuaternion;

		if (rotateTimeCount >= 1.0f ) {//准备完成//开始攻击
			this.toStateAttack ();
		}
	}

	/// <summary>
	/// Spawns the hit effect at the bullet collider's position.
	/// </summary>
	void toCreaterEffectHit(Collider other){
		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
	}

	/// <summary>
	/// Called on a killing hit with the bullet collider that landed it.
	/// </summary>
	void toCreaterEffectDead(Collider other){
		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
	}

	//受到大招伤害
	public void toBigSkillHurt(float valueP){
		// Damage is applied first. A survivor flashes only if no flash is running, while a kill
		// always flashes and enters the dead state. Invoke restores the normal material 0.05 s
		// later.
		if (isDead) {
			return;
		}
		toHurt (valueP);
		if (currentHp > 0) {
			if (!isBeAttack) {
				isBeAttack = true;
				Transform ownRoleObject = this.transform.GetChild(0);
				ownRoleObject.GetComponent<Renderer>().material.color = material_beAttack_Color;
				ownRoleObject.GetComponent<Renderer>().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				Invoke ("changeShader", 0.05f);	
			}
		} else {
			Transform ownRoleObject = this.transform.GetChild(0);
			ownRoleObject.GetComponent<Renderer>().material.color = material_beAttack_Color;
			ownRoleObject.GetComponent<Renderer>().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);

			Invoke ("changeShader", 0.05f);	
			this.toStateDead ();
		}
	}

	public void toHurt(float valueP){
		// Neither clamps nor checks for death; callers decide. The bar receives the remaining
		// fraction: 50 of 200 sends 0.25.
		currentHp -= valueP;
		enemyHpObject.SendMessage ("setValue", currentHp/totalHp);
	}

	public void setHeroId(int valueP){
		heroId = valueP;
	}


	void OnTriggerEnter(Collider other) {
		if (isDead) {
			return;
		}
        
		// currentHp is read after PlayerBulletColliderManager handles the collision, so whatever
		// it changes decides between the hit and kill branches.
		if (other.tag.Contains("playerBullet")) {
			PlayerBulletColliderManager.Static.toHandleCollider (other, gameObject);
			if (currentHp > 0 ) {
				this.toCreaterEffectHit (other);
				if (!isBeAttack) {
					isBeAttack = true;
					Transform ownRoleObject = this.transform.GetChild(0);
					ownRoleObject.GetComponent<Renderer>().material.color = material_beAttack_Color;
					ownRoleObject.GetComponent<Renderer>().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);
					Invoke ("changeShader", 0.05f);	
					//受到攻击，闪一下
				}
			} else {
				Transform ownRoleObject = this.transform.GetChild(0);
				ownRoleObject.GetComponent<Renderer>().material.color = material_beAttack_Color;
				ownRoleObject.GetComponent<Renderer>().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);

				Invoke ("changeShader", 0.05f);	
				this.toCreaterEffectDead (other);
				this.toStateDead ();
			}

		}
	}

	void toStateDead(){
		// Repeated calls from hits, big skills or toForceDead return here, so rewards and the kill
		// count are handed out once.
		if (isDead) {
			return;
		}

		playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy (heroId,this.transform.position);
        if (bulletCreater1 != null && bulletCreater1.activeSelf ) {//如果创建出的子弹是被激活状态，那么通知其死亡。
			bulletCreater1.SendMessage ("toStateDead");
		} 
        //计算金币奖励，根据关卡，
        GameGoldCreate.Static.toCreateEnemyGold(this.transform.position, ownLevel);
        TeamManager.Static.toCreateEnemyExp(ownLevel);
        isDead = true;
		currentState = STATE_DEAD;
		// Drops the bodyAngleX pitch and keeps only the yaw while the death clip plays.
		this.transform.rotation = Quaternion.Euler (new Vector3 (0, this.transform.rotation.eulerAngles.y, 0));
		animator.Play (ani_deadState);
		this.transform.parent = null;//脱离父节点，以免位置发生变化
		GamePassManager.Static.toKillOneEnemy();
        // When the separate death effect is allowed, it receives this enemy's texture and the
        // object is destroyed at once; only otherwise do the dead and disappear states run.
        if (GameValueTools.Static.getIsCanCreateEnemyDeadAni()){
		    GameEffectCreator.Static.toCreateEnemyDeadAni (this.transform.position, guanKaScale,  ownTextureMaterial.mainTexture);
			//呼唤敌机的死亡组件
			//不管传入何种参数，都要给予敌机以材质贴图
			//材质贴图由分离的效果组件使用
			Object.Destroy(this.gameObject);
        }
	}

	void changeShader(){//将改变的材质颜色放回来
		// Clearing the flag lets the next surviving hit flash again.
		isBeAttack = false;
		Transform ownRoleObject = this.transform.GetChild(0);
		ownRoleObject.GetComponent<Renderer>().material.color = material_normal_Color;
		ownRoleObject.GetComponent<Renderer>().material.SetFloat ("_V_CW_IBL_Intensity", material_normal_Brigness);
	}

	void toAttack1(){
		// The integer Random.Range excludes its maximum, so the pick is uniform over indexes 0 to
		// Count-1.
		int value = Random.Range (0, ownBulletIndexList.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet (this.gameObject, this.bulletCreateVec1, ownBulletIndexList[value],attackValue,ownFiveElement);
	}

	//被玩家"炸弹"大招炸了后，
	public void toForceDead(){
		if (!isDead) {
			// Damaging by the full totalHp updates the hp bar before death.
			this.toHurt (totalHp);
			this.toStateDead ();
		}

	}

	//读取等级配置数据
	public void loadLevelIni(int level){//等级，0开始计算
        ownLevel = level;

        // Fields are read by fixed INI_ positions with the invariant culture, so '.' is always the
        // decimal separator whatever the device locale.
        string[] valueList = GameEnemyIniManager.Static.getLevelEnemy("e070",level).Split(new char[]{ ',' });

		totalHp = float.Parse (valueList [INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;
		attackValue = float.Parse (valueList [INI_ATTACK], CultureInfo.InvariantCulture);
		attackRandom = float.Parse (valueList [INI_ATTACK_RANDOM], CultureInfo.InvariantCulture);
		waitForLength = float.Parse (valueList [INI_WAIT_FOR_LENGTH], CultureInfo.InvariantCulture);
		bodyAngleX = float.Parse (valueList [INI_ANGLE_X], CultureInfo.InvariantCulture);
		restTime = float.Parse (valueList [INI_REST_TIME], CultureInfo.InvariantCulture);
		moveSpeed = float.Parse (valueList [INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		rotateSpeed = float.Parse (valueList [INI_ROTATE_SPEED], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse (valueList [INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		forceTurnDis = float.Parse (valueList [INI_FORCE_TURN_DIS], CultureInfo.InvariantCulture);
		moveAngleScopeMin = float.Parse (valueList [INI_MOVE_ANGLE_MIN], CultureInfo.InvariantCulture);
		moveAngleScopeMax = float.Parse (valueList [INI_MOVE_ANGLE_MAX], CultureInfo.InvariantCulture);
		ani_moveSpeed = float.Parse(valueList [INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		ani_idleSpeed = float.Parse (valueList [INI_ANI_IDLE_SPEED], CultureInfo.InvariantCulture);
		ani_attackSpeed = float.Parse (valueList [INI_ANI_ATTACK_SPEED], CultureInfo.InvariantCulture);

		float bullet1PX = float.Parse (valueList [INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float bullet1PY = float.Parse (valueList [INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float bullet1PZ = float.Parse (valueList [INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		this.bulletCreateVec1 = new Vector3 (bullet1PX, bullet1PY, bullet1PZ);//发射子弹位置偏移量

		attackPoint1 = this.transform.GetChild(1);
        // This replaces the offset parsed above with one measured from the second child: x and y
        // are child minus self, z is self minus child.
        this.bulletCreateVec1 = new Vector3(attackPoint1.position.x - this.transform.position.x, attackPoint1.position.y - this.transform.position.y, this.transform.position.z - attackPoint1.position.z);

        // Bullet names start right after the count, so a count of 2 reads fields 19 and 20.
        int bulletType = int.Parse (valueList [INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList = new List<int> ();
		for (int i = 0; i < bulletType; i++) {
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(valueList[19+ i]));
		}
	}

	public void setGuanKaScale(float s){//设置在每关里面，敌机的模型大小
		guanKaScale = s;//这个数值，是由关卡控制。
		// This multiplies rather than sets the scale, so a second call compounds.
		this.transform.localScale *= guanKaScale;
	}

	public void setHpObject(GameObject obj){
		enemyHpObject = obj;
		// The bar offset of 0.75 up is scaled by guanKaScale, so setGuanKaScale must run first;
		// before that the offset is zero.
		enemyHpObject.SendMessage ("setHpPosition", new Vector3(0,0.75f,0) * guanKaScale);
	}


	void toStateDisappear(){//消失过程
		currentState = STATE_DISAPPEAR;
	}

    //消失过程里的逻辑，
    void disappearLogic(float timePassed){//想消失，就要向下移动，
        // Sinking speed scales with world y scale, and the object is destroyed once y falls below
        // minus that scale. With lossyScale.y 2 it sinks twice as fast and is removed below y =
        // -2.
        float delUnit = timePassed * EnemyInfoManager.Static.getDisappearMoveSpeed() * this.transform.lossyScale.y;
        Vector3 v = gameObject.transform.position;
        v.y -= delUnit;
        gameObject.transform.position = v;
        if (v.y < -this.transform.lossyScale.y)//消失过程，在战场下方
        {
            Object.Destroy(this.gameObject);
        }
    }
}
