/*
 * Runs one enemy as a per-frame state machine. It waits until its z drops below waitForLength,
 * then repeatedly picks at random between turning toward the middle player to attack and turning
 * to walk left or right, and rests facing that player between actions. loadLevelIni fills hp and
 * all tuning values from a comma-separated level string. setGuanKaScale should come before
 * setHpObject, because the hp bar offset is multiplied by the stored scale. Player bullets and big
 * skills lower hp and briefly brighten the material. At zero hp, toStateDead hands out rewards and
 * then either swaps in a death effect at once or plays the dead clip, sinks and destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy120LogicA : MonoBehaviour {

	public const int ownFiveElement = 1;
	
	//=========================
	private const int STATE_WAIT_FOR =1;
	private const int STATE_IDLE = 2;
	private const int STATE_GO_LEFT = 3;
	private const int STATE_GO_RIGHT = 4;
	private const int STATE_ATTACK = 5;
	private const int STATE_REST = 6;
	private const int STATE_READY_GO_LEFT =7;
	private const int STATE_READY_GO_RIGHT = 8;
	private const int STATE_READY_ATTACK =9;
	private const int STATE_DEAD = 20;
	private const int STATE_RECYCLE = 30;
	
	/// <summary>
	/// Positions in the comma-separated level string read by loadLevelIni. After index 18, which
	/// holds the bullet type count N, come N bullet names at 19 to 18+N; with a count of 2, the
	/// names sit at 19 and 20.
	/// </summary>
	private const int INI_HP = 0;
	private const int INI_ATTACK =1;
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
	/// <summary>
	/// Window of the move clip's normalized time during which the enemy actually moves; 0 to 1
	/// covers the whole first play of the clip.
	/// </summary>
	private float moveAniEffectMin=0;
	private float moveAniEffectMax=1;
	//=======================
	//===============================================
	
	private int ani_waitForState = Animator.StringToHash("waitFor");
	private int ani_idleState = Animator.StringToHash("idle");
	private int ani_moveState = Animator.StringToHash("move");
	private int ani_attackState = Animator.StringToHash("attack1");
	private int ani_deadState = Animator.StringToHash("dead");


	//==========================================================
	private int currentState;
	
	
	private Animator animator;
	public 	float moveSpeed;
	
	/// <summary>
	/// rotateTimeCount is the Lerp fraction, from 0 to 1, during the ready states; rotateNeedTime
	/// is the number of seconds the turn should take.
	/// </summary>
	private float rotateTimeCount;
	private float rotateNeedTime;
	public float rotateSpeed;
	
	/// <summary>
	/// End points of the turn performed by the ready states, captured when a ready state is
	/// entered.
	/// </summary>
	private Quaternion beginQuaternion;
	private Quaternion targetQuaternion;
	
	//初始集结点的z坐标，小于这个值，进行正式攻击
	public float waitForLength;
	
	//强制转身的x坐标
	public float forceTurnDis;
	
	// 休息时间
	private float restTimeCount;
	// 返回本位的休息时间转身速度
	public float restRotateSpeed;
	
	//攻击几率（按百分比）
	public float attackRandom;
	
	//移动时角度范围
	public float moveAngleScopeMin;
	public float moveAngleScopeMax;
	
	//敌人的X转身角度，不更改
	public float bodyAngleX;
	
	//敌人返回原位置的的时间
	public float restTime;
	
	public float ani_moveSpeed;
	public float ani_attackSpeed;
	public float ani_idleSpeed;
	
	private float currentHp;
	private float totalHp;
	private float attackValue;
	
	//是否被击中，主要用来变色
	private  bool isBeAttack;
	//是否已死亡
	private  bool isDead;
	
	/// <summary>
	/// Offset from the enemy to its muzzle, passed to EnemyBulletCreator; loadLevelIni sets its
	/// final value from child 1.
	/// </summary>
	public Vector3 bulletCreateVec1;
	/// <summary>
	/// Bullet indexes from GameBulletManager; toAttack1 picks one at random for each shot.
	/// </summary>
	private List<int>  ownBulletIndexList;

	//=== 变色部份
	
	private GameObject bulletCreater1;
	
	//血量条GameObject
	private GameObject enemyHpObject;
	
	private Material ownTextureMaterial;
	
	/// <summary>
	/// Intensity read from the shader at start; the hit flash swaps it for 4 and changeShader puts
	/// it back.
	/// </summary>
	private float material_normal_Brigness;
	//自身的texture的物质颜色
	private Color material_normal_Color;
	private float material_beAttack_Brigness;
	//自身的texture物质底颜色
	private Color material_beAttack_Color;
	//受击时的物质底色
	
	///受击的主角ID
	private  int heroId;
	
	private Transform  attackPoint1;
	
	private int ownLevel;
	
	/// <summary>
	/// Scale factor applied to the transform, to the hp bar offset and to the death effect. It
	/// stays 0 until setGuanKaScale runs.
	/// </summary>
	private float guanKaScale;

	/// <summary>
	/// The animator must be fetched before toStateWaitFor, because that method plays a clip on it.
	/// </summary>
	void Start () {
		isBeAttack = false;
		isDead = false;
		animator = gameObject.GetComponent<Animator>();
		toStateWaitFor();
		initOwnShader();
	}
	
	void initOwnShader()
	{
		Transform  child1 = transform.GetChild(0);
		// Renderer.material returns this renderer's own material instance, so colour and intensity
		// changes here do not reach other enemies sharing the asset.
		ownTextureMaterial = child1.GetComponent<Renderer>().material;
		
		material_normal_Color = child1.GetComponent<Renderer>().material.color;
		material_normal_Brigness = child1.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		
		// The hit colour equals the normal colour, so the flash visibly changes only the
		// intensity.
		material_beAttack_Color = material_normal_Color;
		material_beAttack_Brigness = 4;
	}
	
	private void toStateWaitFor()
	{
		currentState = STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}
	
	/// <summary>
	/// Skips everything while the game is not playing. After the state logic runs, x is clamped to
	/// the road bounds, and the enemy is destroyed once it passes z = 0.
	/// </summary>
	void Update () {
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}
		float timePassed = Time.deltaTime;
		runGameLogic(timePassed);
		if(transform.position.x < playerManagerScript.getRoadScopeMin()){
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
		if(transform.position.x> playerManagerScript.getRoadScopeMax()){
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
		if(transform.position.z < 0){
			Destroy(gameObject);
		}
	}
	
	private void runGameLogic(float timePassed)
	{
		// A zero-length frame leaves every state untouched.
		if(timePassed == 0)
		{
			return;
		}
		switch(currentState){
		case STATE_WAIT_FOR :
			waitForLogic(timePassed);
			break;
		case STATE_IDLE :
			idleLogic(timePassed);
			break;
		case STATE_ATTACK :
			attackLogic(timePassed);
			break;
		case STATE_GO_LEFT :
			goLeftLogic(timePassed);
			break;
		case STATE_GO_RIGHT :
			goRightLogic(timePassed);
			break;
		case STATE_REST :
			restLogic(timePassed);
			break;
		case STATE_READY_GO_LEFT :
			readyGoLeftLogic(timePassed);
			break;
		case STATE_READY_GO_RIGHT :
			readGoRightLogic(timePassed);
			break;
		case STATE_READY_ATTACK :
			readyAttackLogic(timePassed);
			break;
		case STATE_DEAD:
			deadLogic(timePassed);
			break;
		case STATE_DISAPPEAR :
			disappearLogic(timePassed);
			break;
		// Codes without a case, such as STATE_RECYCLE, fall through here and do nothing.
		default : 
			break;
		}
	}
	//死亡状态
	private void deadLogic(float timePassed)
	{
		// Checking the hash first keeps a previous clip's normalizedTime from ending the dead
		// state early; reaching 1 means one full play of the dead clip.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState
		)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				toStateDisappear();
			}
		}
	}
	//集结状态
	private void waitForLogic(float timePassed){
		
		// Enemies approach with falling z; crossing waitForLength starts the fight loop.
		if(transform.position.z < waitForLength)
		{
			toStateIdle();
		}
	}
	private void toStateIdle(){
		
		currentState = STATE_IDLE;
		animator.Play(ani_idleState);
	}
	//判断接下来要作什么动作
	private void idleLogic(float timePassed){
		
		//先判断是否超出了边界值
		if(transform.position.x > playerManagerScript.getRoadScopeMax() - forceTurnDis)
		{
			toStateReadyGoLeft();
			return;
		} else if(transform.position.x < playerManagerScript.getRoadScopeMin() + forceTurnDis)
		{
			toStateReadyGoRight();
			return;
		}
		//===== 以下是执行动作判断
		float randomValue = Random.Range(0f,100f);
		// attackRandom is a percentage; a value of 30 gives a 30% chance to attack, and the
		// remaining cases split 50/50 between right and left.
		if(randomValue < attackRandom)
		{
			toStateReadyAttack();
			return;
		}
		randomValue = Random.Range(0f,100f);
		if(randomValue <50)
		{
			toStateReadyGoRight();
		}else{
			toStateReadyGoLeft();
		}
	}
	
	private void toStateGoLeft()
	{
		currentState =STATE_GO_LEFT;
		animator.Play(ani_moveState);
		animator.SetFloat("moveSpeed",ani_moveSpeed);
	}
	
	private void toStateReadyGoLeft(){
		rotateTimeCount = 0;
		float currentY = transform.rotation.eulerAngles.y;
		// The target yaw is 180 plus a random offset within the move angle scope, and the turn
		// time is that yaw difference divided by rotateSpeed in degrees per second. With a current
		// yaw of 180, an offset of 30 and a speed of 60, that is 30/60 = 0.5 s. eulerAngles.y lies
		// in [0, 360), so the difference is taken without wrapping.
		float targetY = 180 + Random.Range(moveAngleScopeMin,moveAngleScopeMax);
		beginQuaternion = transform.rotation;
		targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX,targetY,0));
		
		rotateNeedTime = Mathf.Abs(targetY - currentY) / rotateSpeed;
		
		currentState = STATE_READY_GO_LEFT;
	}
	
	private void toStateReadyGoRight(){
		rotateTimeCount = 0;
		float currentY = transform.rotation.eulerAngles.y;
		// Mirror of toStateReadyGoLeft, with the offset subtracted from 180 instead of added.
		float targetY = 180 - Random.Range(moveAngleScopeMin,moveAngleScopeMax);
		beginQuaternion = transform.rotation;
		targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX,targetY,0));
		
		rotateNeedTime = Mathf.Abs(targetY - currentY) / rotateSpeed;
		
		currentState = STATE_READY_GO_RIGHT;
	}
	
	private void toStateReadyAttack(){
		rotateTimeCount = 0;
		float currentY = transform.rotation.eulerAngles.y;
		
		//===
		Vector3 targetPoint = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion targetQua = DalmebexMathTools.Static.getQuaternion (targetPoint-transform.position);
		
		float targetY = targetQua.eulerAngles.y;
		
		beginQuaternion = transform.rotation;
		targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX,targetY,0));
		
		rotateNeedTime = Mathf.Abs(targetY - currentY) / rotateSpeed;
		
		currentState = STATE_READY_ATTACK;
		animator.Play(ani_idleState);
	}
	
	private void toStateGoRight()
	{
		currentState =STATE_GO_RIGHT;
		animator.Play(ani_moveState);
		animator.SetFloat("moveSpeed",ani_moveSpeed);
	}
	
	private void toStateAttack()
	{
		currentState =STATE_ATTACK;
		animator.Play(ani_attackState);
		animator.SetFloat("attackSpeed",ani_attackSpeed);
	}
	
	private void attackLogic(float timePassed)
	{
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				toStateRest();
			}
		}
	}

	
	//===================
	//向左方向的移动方法--新方法
	//===================
	private void goLeftLogic(float timePassed){
		
		
		
		// The step direction comes from the current yaw via getVector3 and is scaled by moveSpeed
		// and the frame time.
		Vector3 moveVec =DalmebexMathTools.Static.getVector3 (0,transform.rotation.eulerAngles.y,0)* moveSpeed * timePassed;
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState
		)
		{
			float timeShow = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			// One full play of the move clip ends the walk, so the travel distance is roughly
			// moveSpeed times the clip length covered by the effect window.
			if(timeShow >= 1)
			{
				toStateRest();
			}else
			{
				if(timeShow >= moveAniEffectMin && timeShow <= moveAniEffectMax)
				{
					transform.position += moveVec;
				}
			}
		}
		
		// Keeps the walk from going past the left road bound during this state.
		if(transform.position.x < playerManagerScript.getRoadScopeMin())
		{
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
	}
	//==============
	//向右方向的移动方法
	//==============
	private void goRightLogic(float timePassed){
		
		
		Vector3 moveVec =DalmebexMathTools.Static.getVector3 (0,transform.rotation.eulerAngles.y,0)* moveSpeed * timePassed;
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState
		)
		{
			float timeShow = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(timeShow >= 1)
			{
				toStateRest();
			}else
			{
				if(timeShow >= moveAniEffectMin && timeShow <= moveAniEffectMax)
				{
					transform.position += moveVec;
				}
			}
			
		}
		// Keeps the walk from going past the right road bound during this state.
		if(transform.position.x > playerManagerScript.getRoadScopeMax())
		{
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
	}
	
	private void toStateRest()
	{
		currentState =STATE_REST;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",ani_idleSpeed);
		// Restarts the rest timer that restLogic counts against restTime.
		restTimeCount = 0;
	}

	
	//========
	//返回休息逻辑
	private void restLogic(float timePassed)
	{
		// The middle player's position is re-read every frame, so the enemy keeps tracking it
		// while resting.
		Vector3  targetPoint = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion nextRotateQua = DalmebexMathTools.Static.getQuaternion (targetPoint - transform.position);
		float nextRotateY = nextRotateQua.eulerAngles.y;

		// needMoveTime is the yaw gap divided by restRotateSpeed. With a gap of 90, a speed of 180
		// and a frame of 0.02 s, the Lerp fraction is 0.02/0.5 = 0.04. Recomputing it each frame
		// slows the turn as the gap closes. Quaternion.Lerp clamps the fraction to 1, so a zero
		// gap simply snaps.
		float needMoveTime = Mathf.Abs(nextRotateY - transform.rotation.eulerAngles.y)/restRotateSpeed;
		
		transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,nextRotateY,0)),timePassed/needMoveTime);
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState
		)
		{
			// Rest time only accumulates once the idle clip is actually current.
			restTimeCount += timePassed;
			
			if(restTimeCount > restTime)
			{
				toStateIdle();
			}
		}
	}
	
	private void readyGoLeftLogic(float timePassed)
	{
		
		// When the start and target yaw match, rotateNeedTime is 0 and this float division gives
		// infinity; Lerp clamps it and the turn finishes on this frame.
		rotateTimeCount += timePassed/rotateNeedTime;
		
		Quaternion currentQua = Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		
		transform.rotation = currentQua;
		
		if(rotateTimeCount >= 1)
		{
			toStateGoLeft();
		}
	}
	private void readGoRightLogic(float timePassed)
	{
		rotateTimeCount += timePassed/rotateNeedTime;
		
		Quaternion currentQua = Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		
		transform.rotation = currentQua;
		
		
		if(rotateTimeCount >= 1)
		{
			toStateGoRight();
		}
	}
	private void readyAttackLogic(float timePassed)
	{
		rotateTimeCount += timePassed/rotateNeedTime;
		
		Quaternion currentQua = Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		
		transform.rotation = currentQua;
		
		if(rotateTimeCount >= 1)
		{
			toStateAttack();
		}
	}
	
	/// <summary>
	/// 敌人受击时
	/// 创建受击特效
	/// </summary>
	/// <param name="other">Other.</param>
	private void toCreaterEffectHit(Collider other)
	{
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	/// <summary>
	/// 敌人死亡时，创建死亡特效
	/// </summary>
	/// <param name="other">Other.</param>
	private void toCreaterEffectDead(Collider other)
	{
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}

	
	/// <summary>
	/// Damage that arrives without a collider. isBeAttack stops a second flash from being scheduled
	/// while one is still pending. A killing blow flashes regardless of that flag and then enters
	/// the dead state.
	/// </summary>
	public  void toBigSkillHurt(float valueP)
	{
		
		if(isDead)
		{
			return;
		}
		toHurt (valueP);
		
		if(currentHp > 0)
		{
			if(!isBeAttack)
			{
				isBeAttack = true;
				Transform  child1 = transform.GetChild(0);
				child1.GetComponent<Renderer>().material.color = material_beAttack_Color;
				child1.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
			}
		}else
		{
			Transform  child1 = transform.GetChild(0);
			child1.GetComponent<Renderer>().material.color = material_beAttack_Color;
			child1.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			Invoke("changeShader",0.05f);
			toStateDead();
		}
		
	}
	
	/// <summary>
	/// 减指定值的血量
	/// 会自动更新自身的血量条
	/// </summary>
	/// <param name="valueP">Value p.</param>
	public  void toHurt(float valueP)
	{
		// Hp is not floored at zero. The bar receives the remaining ratio; for example, a total of
		// 200 hit for 50 sends 0.75. setHpObject must have run first.
		currentHp -= valueP;
		enemyHpObject.SendMessage("setValue", currentHp/totalHp);
	}

	public void setHeroId(int valueP)
	{
		heroId = valueP;
	}
	///玩家子弹撞击后要执行的方法
	private  void OnTriggerEnter(Collider other)
	{
		if(isDead)
		{
			return;
		}
		// Any tag containing "playerBullet" counts as a hit.
		if(other.tag.Contains("playerBullet"))
		{
			PlayerBulletColliderManager.Static.toHandleCollider(other,gameObject);
			// currentHp is read after toHandleCollider runs, so any change that call makes to this
			// enemy decides between flash and death.
			if(currentHp > 0)
			{
				toCreaterEffectHit(other);
				if(!isBeAttack)
				{
				
					isBeAttack = true;
					Transform  child1 = transform.GetChild(0);
					child1.GetComponent<Renderer>().material.color = material_beAttack_Color;
					child1.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					Invoke("changeShader",0.05f);
				}
			}else
			{
				Transform  child1 = transform.GetChild(0);
				child1.GetComponent<Renderer>().material.color = material_beAttack_Color;
				child1.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
				toCreaterEffectDead(other);
				toStateDead();
			}
		}
	}
	
	private void toStateDead()
	{
		// The isDead guard makes repeated calls harmless, so kill rewards, gold, exp and the pass
		// counter are granted once.
		if(isDead)
		{
			return;
		}
		playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy(heroId,transform.position);
		if(bulletCreater1 != null && bulletCreater1.activeSelf)
		{
			bulletCreater1.SendMessage("toStateDead");
		}
		
		GameGoldCreate.Static.toCreateEnemyGold(transform.position,ownLevel); 
		
		TeamManager.Static.toCreateEnemyExp(ownLevel);
		
		
		isDead = true;
		currentState = STATE_DEAD;
		// Drops the X tilt so the death pose stands upright on the current heading.
		transform.rotation = Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));
		animator.Play(ani_deadState);
		//取消父子，以免震动影响到自身
		transform.parent = null;
		
		GamePassManager.Static.toKillOneEnemy();
		
		float enumValue = Random.Range(0f,100f);
		// When the death effect is allowed, it replaces the enemy at once; otherwise the dead clip
		// plays and deadLogic takes over.
		if(GameValueTools.Static.getIsCanCreateEnemyDeadAni())
		{
			GameEffectCreator.Static.toCreateEnemyDeadAni(transform.position,guanKaScale,ownTextureMaterial.mainTexture);
			Destroy(gameObject);
		}
	}
	
	//=== 变色部份
	/// <summary>
	/// 定时器功能，自动渐变回自身颜色的方法
	/// </summary>
	private void changeShader()
	{
		// Runs 0.05 s after a hit through Invoke. Clearing isBeAttack lets the next hit flash
		// again.
		isBeAttack=false;
		Transform child1 = transform.GetChild(0);
		child1.GetComponent<Renderer>().material.color = material_normal_Color;
		child1.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}
	
	private void toAttack1(){
		// The int overload of Random.Range excludes its upper bound, so the index stays inside the
		// list.
		int randomIndex = Random.Range(0,ownBulletIndexList.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(gameObject,bulletCreateVec1,ownBulletIndexList[randomIndex],attackValue,1);
	}
	
	/// <summary>
	/// 强制杀死本敌人
	/// </summary>
	public void	toForceDead()
	{
		if(isDead == false)
		{
			// Subtracting the full total drives hp to zero or below and updates the bar before the
			// dead state.
			toHurt (totalHp);
			toStateDead();
		}
	}

	
	/// <summary>
	/// 加载关卡的初始值
	/// 参数传入构造时，设置当前敌人所属的关卡
	/// </summary>
	/// <param name="level">Level.</param>
	public void loadLevelIni(int level)
	{
		ownLevel = level;
		
		//=================
		string iniStr = GameEnemyIniManager.Static.getLevelEnemy("e120",level);
		string []iniArr = iniStr.Split(',');
		
		totalHp = float.Parse(iniArr[INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;
		
		attackValue = float.Parse(iniArr[INI_ATTACK], CultureInfo.InvariantCulture);
		attackRandom = float.Parse(iniArr[INI_ATTACK_RANDOM], CultureInfo.InvariantCulture);
		waitForLength = float.Parse(iniArr[INI_WAIT_FOR_LENGTH], CultureInfo.InvariantCulture);
		bodyAngleX = float.Parse(iniArr[INI_ANGLE_X], CultureInfo.InvariantCulture);
		restTime = float.Parse(iniArr[INI_REST_TIME], CultureInfo.InvariantCulture);
		moveSpeed = float.Parse(iniArr[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		rotateSpeed = float.Parse(iniArr[INI_ROTATE_SPEED], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse(iniArr[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		forceTurnDis = float.Parse(iniArr[INI_FORCE_TURN_DIS], CultureInfo.InvariantCulture);
		moveAngleScopeMin = float.Parse(iniArr[INI_MOVE_ANGLE_MIN], CultureInfo.InvariantCulture);
		moveAngleScopeMax = float.Parse(iniArr[INI_MOVE_ANGLE_MAX], CultureInfo.InvariantCulture);
		ani_moveSpeed = float.Parse(iniArr[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		ani_idleSpeed = float.Parse(iniArr[INI_ANI_IDLE_SPEED], CultureInfo.InvariantCulture);
		ani_attackSpeed = float.Parse(iniArr[INI_ANI_ATTACK_SPEED], CultureInfo.InvariantCulture);
		
		float bulletCreatePositionX = float.Parse(iniArr[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float bulletCreatePositionY = float.Parse(iniArr[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float bulletCreatePositionZ = float.Parse(iniArr[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1 = new Vector3(bulletCreatePositionX,bulletCreatePositionY,bulletCreatePositionZ);

		attackPoint1 = this.transform.GetChild(1);
		// Replaces the ini bullet offset with one measured from child 1. x and y are the attack
		// point minus the enemy, while z is the enemy minus the attack point, so an attack point
		// 0.5 in front on z gives −0.5.
		bulletCreateVec1 = new Vector3(attackPoint1.position.x - this.transform.position.x,
		                               attackPoint1.position.y - this.transform.position.y,
		                               this.transform.position.z - attackPoint1.position.z);
		int bulletTypeCount = int.Parse(iniArr[INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList = new List<int>();
		for(int i = 0 ; i < bulletTypeCount ; i++)
		{
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(iniArr[INI_BULLET_TYPE_COUNT +1 + i]));
		}
		
	}
	
	public void setGuanKaScale(float s)
	{
		guanKaScale = s;
		// Multiplies the current scale, so two calls compound; two calls with 2 give four times
		// the size.
		this.transform.localScale = this.transform.localScale *guanKaScale;
	}
	
	/// <summary>
	/// 设置敌人的hp位置方向
	/// </summary>
	/// <param name="obj">Object.</param>
	public void setHpObject(GameObject obj)
	{
		enemyHpObject = obj;
		// The bar offset of 1.6 up is scaled by guanKaScale, which is still 0 if setGuanKaScale
		// has not run, and then the offset is zero.
		enemyHpObject.SendMessage("setHpPosition",new Vector3(0,1.6f,-0)* guanKaScale);
	}
	
	
	
	//======================
	//消失动作
	//======================
	private void toStateDisappear()
	{
		currentState = STATE_DISAPPEAR;
	}
	
	private void disappearLogic(float timePassed){
		// Sinks at the disappear speed times lossyScale.y. With a speed of 2, a scale of 1.5 and a
		// frame of 0.02 s, that is 0.06 per frame, and the enemy is destroyed below y −1.5.
		float moveLength = timePassed*EnemyInfoManager.Static.getDisappearMoveSpeed()* transform.lossyScale.y;
		
		Vector3 tempVec3 = gameObject.transform.position;
		tempVec3.y -= moveLength;
		gameObject.transform.position = tempVec3;

		if(tempVec3.y < -transform.lossyScale.y)
		{
			Destroy(gameObject);
		}
	}
}
