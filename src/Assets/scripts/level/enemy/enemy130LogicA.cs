/*
 * Runs one enemy as a per-frame state machine. The enemy waits until its z drops below
 * waitForLength, then cycles through idle choices, timed turns, animation-gated side steps or
 * attacks, and rests that turn it toward the middle player. Update feeds Time.deltaTime to
 * runGameLogic, which dispatches on currentState, then clamps x to the road bounds and destroys
 * the object once z is below zero. Each toState method prepares the rotation fields or animator
 * state that its logic method reads on later frames. loadLevelIni must run first to fill the stats
 * from a config row. Hits lower hp and flash the armor, and at zero or below end in toStateDead.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy130LogicA : MonoBehaviour {
	public const int ownFiveElement = 2;

	// 游戏逻辑状态
	private int currentState;
	private const int STATE_WAIT_FOR = 1;	// 刚出来的等待入场
	private const int STATE_IDLE = 2;		// 待机状态，待机状态时，只有转身攻击
	private const int STATE_GO_LEFT = 3;	// 往左行走
	private const int STATE_GO_RIGHT = 4;	// 往右行走
	private const int STATE_ATTACK = 5;		// 攻击
	private const int STATE_REST = 6;	// 攻击后的动作
	private const int STATE_READY_GO_LEFT = 7;	// 准备往左转
	private const int STATE_READY_GO_RIGHT = 8;	// 准备往右转
	private const int STATE_READY_ATTACK = 9;	// 准备攻击
	private const int STATE_DEAD = 20;	// 死亡状态
	private const int STATE_RECYCLE = 30;		// 回收
	
	// 初始化值
	private const int INI_HP = 0;
	/// <summary>
	/// Along with INI_HP, these are field positions in the comma-separated row that loadLevelIni
	/// parses.
	/// </summary>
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
	/// After this index come that many bullet type names, so a count of 2 makes loadLevelIni read
	/// entries 19 and 20.
	/// </summary>
	private const int INI_BULLET_TYPE_COUNT = 18;

	// 动画状态对应值
	private int ani_waitForState = Animator.StringToHash("waitFor");
	/// <summary>
	/// These hashes go to Animator.Play and are compared with shortNameHash to tell which clip is
	/// current.
	/// </summary>
	private int ani_idleState = Animator.StringToHash("idle");
	private int ani_moveState = Animator.StringToHash("move");
	private int ani_attackState = Animator.StringToHash("attack1");
	private int ani_deadState = Animator.StringToHash("dead");

	// 游戏状态
	private const int STATE_DISAPPEAR = 40;	// 直接下落消失状态

	// 常量值
	private float moveAniEffectMin = 0.23f;
	/// <summary>
	/// Together with moveAniEffectMin, this is the normalized-time window of the move clip in which
	/// goLeftLogic and goRightLogic translate the enemy; outside 0.23 to 0.79 the clip plays but
	/// the position stays put.
	/// </summary>
	private float moveAniEffectMax = 0.79f;
	
	// 自身引用
	private Animator animator;
	
	// 移动速度
	public float moveSpeed;
	// 旋转时间变量
	private float rotateTimeCount;
	/// <summary>
	/// Seconds a timed turn should take; the ready logic methods add timePassed / rotateNeedTime to
	/// rotateTimeCount, which makes rotateTimeCount a 0-to-1 lerp fraction.
	/// </summary>
	private float rotateNeedTime;
	// 左右移动时每秒的转速
	public float rotateSpeed;
	// 旋转过程的开始角度和结束角度
	private Quaternion beginQuaternion;
	/// <summary>
	/// The endpoints of the current timed turn are fixed when a toStateReady method runs and are
	/// not refreshed while turning, so the attack turn aims at where the player was at that moment.
	/// </summary>
	private Quaternion targetQuaternion;

	// 多少米范围之后，变换为待机状态
	public float waitForLength;
	// 离两旁边的墙体多少米之后，会自动转身，
	public float forceTurnDis;
	// 攻击之后的休息时间
	private float restTimeCount;
	// 休息之后，面朝主角的旋转速度
	public float restRotateSpeed;
	// 攻击发生的几率
	public float attackRandom;
	// 如果是左右移动，额外附加的随机旋转角度范围，
	// 往左时朝左边再旋转一个随机角度，
	// 往右时朝右边再旋转一个随机角度
	public float moveAngleScopeMin;
	public float moveAngleScopeMax;
	// 角色会被向下旋转一定的角度，这样会有在座位上的感觉啊
	public float bodyAngleX;
	// 攻击之后，自身待机的时间
	public float restTime;
	// 附加的动画播放速度
	public float ani_moveSpeed;
	public float ani_attackSpeed;
	public float ani_idleSpeed;

	// 自身的属性值：攻击修正值，血量，
	private float currentHp;
	/// <summary>
	/// currentHp starts equal to totalHp in loadLevelIni, and toHurt sends currentHp/totalHp to the
	/// hp bar, so a 300 hp enemy hit for 75 reports 0.75.
	/// </summary>
	private float totalHp;
	/// <summary>
	/// Forwarded to EnemyBulletCreator for each bullet spawned in toAttack1.
	/// </summary>
	private float attackValue;

	// 被攻击的时的闪光值
	private bool isBeAttack;

	// 是否已经死亡
	private bool isDead;

	// 攻击方式一的偏移量
	public Vector3 bulletCreateVec1;

	// 攻击类型数组
	private List<int> ownBulletIndexList;

	// 攻击1的Ins对象
	private GameObject bulletCreater1;

	// 头上的血条对象，
	private GameObject enemyHpObject;

	// 当前角色的材质，
	private Material ownTextureMaterial;
	// 正常状态下的盔甲亮度
	private float material_normal_Brigness;
	// 正常状态下的盔甲颜色，
	private Color material_normal_Color;
	// 被打时的盔甲亮度，
	private float material_beAttack_Brigness;
	// 被打的盔甲颜色，
	private Color material_beAttack_Color;

	// 英雄Id
	private int heroId;

	// 子弹发射点
	private Transform attackPoint1;

	// 本身所在的级别
	private int ownLevel;

	// 所属的关卡Scale
	private float guanKaScale;

	// Use this for initialization
	void Start () {
		// isBeAttack guards the hit flash so that only one changeShader restore is pending at a
		// time; isDead stops further damage and a second toStateDead.
		isBeAttack = false;
		isDead = false;

		// The animator must be fetched before toStateWaitFor, which plays the waitFor clip through
		// it.
		animator = gameObject.GetComponent<Animator>();

		toStateWaitFor();

		initOwnShader();
	}

	void initOwnShader() {
		// 取得盔甲的Transform，
		Transform armorObj = transform.GetChild(0);
		// Armor is taken to be child 0; reading Renderer.material gives this renderer its own
		// material instance, so the flash changes touch only this enemy.
		ownTextureMaterial = armorObj.GetComponent<Renderer>().material;
		// 初始化初始颜色和状态
		material_normal_Color = armorObj.GetComponent<Renderer>().material.color;
		// The normal color and intensity are captured once so that changeShader can restore them
		// after each flash.
		material_normal_Brigness = armorObj.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");

		// 初始化敌人被打时的颜色和状态
		material_beAttack_Color =  material_normal_Color;
		// The flash keeps the normal color and only raises the shader intensity to 4.
		material_beAttack_Brigness = 4.0f;
	}

	void toStateWaitFor() {
		currentState = STATE_WAIT_FOR;
		// 播放仅有的animation，
		animator.Play(ani_waitForState);
	}

	// Update is called once per frame
	void Update () {
		// Nothing moves or changes state while the game is not in the playing state.
		if (GameStateManager.Static.getIsGamePlaying() == false) {
			return;
		}
		// After the state logic, x is clamped to the road bounds and an enemy whose z passes below
		// zero is destroyed, whatever state it is in.
		runGameLogic(Time.deltaTime);

		// 移动不要超出范围
		if (transform.position.x < playerManagerScript.getRoadScopeMin()) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), 
				transform.position.y, transform.position.z);
		}
		if (transform.position.x > playerManagerScript.getRoadScopeMax()) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), 
				transform.position.y, transform.position.z);
		}
		// 检查是否到达了Z轴的小于0的临界点之外，直接销毁自身
		if (transform.position.z < 0) {
			Destroy(gameObject);
		}
	}

	void runGameLogic(float timePassed) {
		// A zero delta, as when the time scale is zero, skips the frame entirely.
		if (timePassed == 0.0f) {
			return;
		}
		// Each case handles one frame of its state; transitions happen inside those methods
		// through the toState calls.
		switch (currentState) {
		case STATE_WAIT_FOR:
			// 等待入场状态，朝下直行，直到离Z轴waitForLength的距离
			waitForLogic(timePassed);
			break;
		case STATE_IDLE:
			// 进行待机状态，等待下一个行动命令
			idleLogic(timePassed);
			break;
		case STATE_ATTACK:
			// 攻击逻辑，播放攻击动画，
			attackLogic(timePassed);
			break;
		case STATE_GO_LEFT:
			// 转向左边的逻辑，
			goLeftLogic(timePassed);
			break;
		case STATE_GO_RIGHT:
			// 往右边走的逻辑
			goRightLogic(timePassed);
			break;
		case STATE_REST:
			// 攻击或走到之后的休息状态，会逐渐面向主角，
			restLogic(timePassed);
			break;
		case STATE_READY_GO_LEFT:
			// 准备往左边走的旋转状态
			readyGoLeftLogic(timePassed);
			break;
		case STATE_READY_GO_RIGHT:
			// 准备往右边走的旋转状态，
			readGoRightLogic(timePassed);
			break;
		case STATE_READY_ATTACK:
			// 准备向主角发起进攻，
			readyAttackLogic(timePassed);
			break;
		case STATE_DEAD:
			// 死亡状态
			deadLogic(timePassed);
			break;
		case STATE_DISAPPEAR:
			// 消失逻辑，死亡之后下落消失，
			disappearLogic(timePassed);
			break;
		}
	}

	void deadLogic(float timePassed) {
		// Only once the dead clip is current and has played through once, with normalized time at
		// 1 or more, does the enemy begin sinking.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1) {
				// 切换到消失状态
				toStateDisappear();
			}
		}
	}

	// 等待入场
	void waitForLogic(float timePassed) {
		// waitForLength is a z threshold: with 20, the enemy stays in waitFor until its z is below
		// 20 and then goes idle; this method itself does not move it.
		if (transform.position.z < waitForLength) {
			toStateIdle();
		}
	}

	/// <summary>
	/// Idle never lasts past one logic frame, because idleLogic always picks a turn or an attack.
	/// </summary>
	void toStateIdle() {
		currentState = STATE_IDLE;
		// 播放待机动画，
		animator.Play(ani_idleState);
	}

	// 待机状态，决定下一步行动：
	// 攻击，向左移动，或向右移动
	void idleLogic(float timePassed) {
		// 检查是否超出右边的可移动范围，
		if (transform.position.x > playerManagerScript.getRoadScopeMax() - forceTurnDis) {
			// 强行向左边转身移动，
			toStateReadyGoLeft();
		} else if (transform.position.x < playerManagerScript.getRoadScopeMin() + forceTurnDis) {
			// 强行向右转身移动，准备向右转向移动，
			toStateReadyGoRight();
		} else {
			// Reached only when x is within forceTurnDis of neither edge, for example x in 2 to 8
			// for a road from 0 to 10 with forceTurnDis 2; rand in 0 to 100 is then compared with
			// attackRandom as a percentage, so 30 starts an attack turn about 30 percent of the
			// time.
			float rand = Random.Range(0, 100f);
			// 决定在待机状态下，是否开始攻击
			if (rand < attackRandom) {
				// 开始到攻击之前的转身状态
				toStateReadyAttack();
			} else {
				// 决定是开始到左转路线，还是右转路线，每种出现的几率1/2
				rand = Random.Range(0, 100f);
				// Otherwise a fresh roll picks right below 50 and left at or above it, an even
				// split.
				if (rand < 50f) {
					toStateReadyGoRight();
				} else {
					toStateReadyGoLeft();
				}
			}
		}
	}

	void toStateGoLeft() {
		currentState = STATE_GO_LEFT;
		animator.Play(ani_moveState);	// 由于行走动画和绕转动画是同一个动画，所以共用
		animator.SetFloat("moveSpeed", ani_moveSpeed);
	}

	// 开始看向左边的角色方向，初始向左，
	void toStateReadyGoLeft() {
		rotateTimeCount = 0;
		float beginAngle = transform.rotation.eulerAngles.y;
		// A y facing of 180 is the base heading; left adds a random extra between min and max,
		// giving for example 180 + 25 = 205, and toStateReadyGoRight subtracts it, giving 155.
		float endAngle = 180.0f + Random.Range(moveAngleScopeMin, moveAngleScopeMax);
		beginQuaternion = transform.rotation;

		var headRotationZ = bodyAngleX;
		// The target also pitches x by bodyAngleX, so the body stays tilted during and after the
		// turn.
		targetQuaternion = Quaternion.Euler(new Vector3(headRotationZ, endAngle, 0)); 
		// 计算转过去所有需要的最长时间，
		rotateNeedTime = Mathf.Abs(endAngle - beginAngle) / rotateSpeed;
		
		// The turn time uses the difference of the euler y values: from 90 to 205 at rotateSpeed
		// 60 it is 115/60, about 1.92 s.
		currentState = STATE_READY_GO_LEFT;
	}

	// 开始转身向右边进发，初始思想为向右边冲，
	void toStateReadyGoRight() {
		rotateTimeCount = 0;
		float beginAngle = transform.rotation.eulerAngles.y;
		float endAngle = 180.0f - Random.Range(moveAngleScopeMin, moveAngleScopeMax);
		beginQuaternion = transform.rotation;
		
		var headRotationZ = bodyAngleX;
		targetQuaternion = Quaternion.Euler(new Vector3(headRotationZ, endAngle, 0)); 
		// 计算转过去所有需要的最长时间，
		rotateNeedTime = Mathf.Abs(endAngle - beginAngle) / rotateSpeed;

		currentState = STATE_READY_GO_RIGHT;
	}

	// 开始角度，衔接休息状态，主角没有移动的时候，可以直接过去，如果主角在移动的时候，两个点是不会重合的，
	void toStateReadyAttack() {
		rotateTimeCount = 0;
		float beginAngle = transform.rotation.eulerAngles.y;
		// The attack heading is the y angle of the direction from this enemy to the middle
		// player's position at this moment.
		Vector3 player = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		var headRotationEuler = DalmebexMathTools.Static.getQuaternion(player - transform.position);
		var endAngle = headRotationEuler.eulerAngles.y;

		beginQuaternion = transform.rotation;

		var headRotationZ = bodyAngleX;
		targetQuaternion = Quaternion.Euler(new Vector3(headRotationZ, endAngle, 0)); 
		// 计算转过去所有需要的最长时间，
		rotateNeedTime = Mathf.Abs(endAngle - beginAngle) / rotateSpeed;
		
		currentState = STATE_READY_ATTACK;
		// The idle clip plays during the attack turn; the attack clip waits until the turn
		// completes.
		animator.Play(ani_idleState);
	}

	// 开始运动，
	void toStateGoRight() {
		currentState = STATE_GO_RIGHT;
		animator.Play(ani_moveState);
		animator.SetFloat("moveSpeed", ani_moveSpeed);
	}

	// 开始攻击，
	void toStateAttack() {
		currentState = STATE_ATTACK;
		animator.Play(ani_attackState);
		animator.SetFloat("attackSpeed", ani_attackSpeed);
	}

	// 攻击的逻辑，
	void attackLogic(float timePassed) {
		// 攻击动画播放完毕之后，切换到休息状态，
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState) {
			// Both checks are needed because, right after Play, the animator can still report the
			// previous state, whose normalized time may already be past 1.
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1) {
				// 切换到休息状态
				toStateRest();
			}
		}
	}

	/// <summary>
	/// The direction comes from DalmebexMathTools.getVector3 of the current facing y angle, scaled
	/// by moveSpeed times timePassed, so the step follows wherever the ready turn left the enemy
	/// facing.
	/// </summary>
	void goLeftLogic(float timePassed) {
		// 向左移动，直到移动动画播放完毕
		var actualMove = DalmebexMathTools.Static.getVector3(0, transform.rotation.eulerAngles.y, 0) 
			* moveSpeed * timePassed;
		// Once the move clip has played through, the enemy rests; position changes only inside the
		// 0.23 to 0.79 window, so each side step spans roughly that share of the clip.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1) {
				// 切换到休息状态
				toStateRest();
			} else if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= moveAniEffectMin 
				&& animator.GetCurrentAnimatorStateInfo(0).normalizedTime <= moveAniEffectMax) {	// 只有在动画的这一段区间内才会发挥效果，
				transform.position += actualMove;
			}
		}
		
		// Left walking clamps only the minimum x here; Update clamps both sides afterward.
		if (transform.position.x < playerManagerScript.getRoadScopeMin()) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), transform.position.y, transform.position.z);
		}
	}
	
	void goRightLogic(float timePassed) {
		// 向右移动，直到移动动画播放完毕
		var actualMove = DalmebexMathTools.Static.getVector3(0, transform.rotation.eulerAngles.y, 0) 
			* moveSpeed * timePassed;
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1) {
				// 切换到休息状态
				toStateRest();
			} else if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= moveAniEffectMin 
				&& animator.GetCurrentAnimatorStateInfo(0).normalizedTime <= moveAniEffectMax) {		// 只有在动画的这一段区间内才会发挥效果
				transform.position += actualMove;
			}
		}
		
		if (transform.position.x > playerManagerScript.getRoadScopeMax()) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), transform.position.y, transform.position.z);
		}
	}

	// 攻击或走动之后的休息状态，
	void toStateRest() {
		currentState = STATE_REST;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed", ani_idleSpeed);
		
		// The rest timer resets here and counts only while the idle clip is current, so restTime
		// is measured from when the animator actually shows idle.
		restTimeCount = 0;
	}
	
	// 休息状态的逻辑，面向主角状态，可使得下一次攻击顺利获得主角的碰撞，这是一个良性的机制，
	void restLogic(float timePassed) {
		Vector3 charactor = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		var headRotationEuler = DalmebexMathTools.Static.getQuaternion(charactor - transform.position);
		var endAngle = headRotationEuler.eulerAngles.y;
		// 计算转过去所有需要的最长时间，
		var needTime = Mathf.Abs(endAngle - transform.rotation.eulerAngles.y) / restRotateSpeed;
		
		// Lerping by timePassed / needTime each frame moves a fraction of the remaining angle, so
		// the facing eases toward the player: 60 degrees at restRotateSpeed 120 gives needTime
		// 0.5, and a 0.02 s frame covers 4 percent of the way.
		transform.rotation = Quaternion.Lerp(transform.rotation, 
			Quaternion.Euler(new Vector3(bodyAngleX, endAngle, 0)), timePassed / needTime);
		
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState) {
			restTimeCount += timePassed;
			
			// After more than restTime seconds of idle the enemy returns to idle and picks a new
			// action on the next frame.
			if (restTimeCount > restTime) {
				toStateIdle();
				return;
			}
		}
	}
	
	// 睡后转动逻辑，面向左边，
	void readyGoLeftLogic(float timePassed) {
		// Quaternion.Lerp clamps its fraction at 1, so the frame that pushes rotateTimeCount past
		// 1 lands exactly on targetQuaternion before the state changes.
		rotateTimeCount += timePassed / rotateNeedTime;
		var currentQuant = Quaternion.Lerp(beginQuaternion, targetQuaternion, rotateTimeCount);    
		transform.rotation = currentQuant;
		
		if (rotateTimeCount >= 1.0f) {
			// 切换到左向移动逻辑，
			toStateGoLeft();
		}
	}
	
	// 睡后转动逻辑，向右转身，
	void readGoRightLogic(float timePassed) {
		rotateTimeCount += timePassed / rotateNeedTime;
		var currentQuant = Quaternion.Lerp(beginQuaternion, targetQuaternion, rotateTimeCount);    
		transform.rotation = currentQuant;
		
		if (rotateTimeCount >= 1.0f) {
			// 切换到右向移动逻辑，
			toStateGoRight();
		}
	}
	
	// 准备攻击之前的旋转讯号，旋转的方向为老是面向主角，这个方向与休息方向的逻辑是统一的，
	void readyAttackLogic(float timePassed) {
		rotateTimeCount += timePassed / rotateNeedTime;
		var currentQuant = Quaternion.Lerp(beginQuaternion, targetQuaternion, rotateTimeCount);    
		transform.rotation = currentQuant;
		
		if (rotateTimeCount >= 1.0f) {
			// 切换到攻击逻辑，
			toStateAttack();
		}
	}

	// 生成打中对象时的效果，
	void toCreaterEffectHit(Collider other) {
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}

	// 生成打中死亡时的效果
	void toCreaterEffectDead(Collider other) {
		// Uses the same hit effect at the collider's position as toCreaterEffectHit.
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	
	// 大招杀敌方会调用这个方法，
	public void toBigSkillHurt(float valueP) {
		// Ignored after death, so a kill is reported only once.
		if (isDead) {
			return;
		}
		
		toHurt(valueP);
		
		// A surviving enemy flashes only if no flash is pending, and the Invoke restores the
		// normal look after 0.05 s.
		if (currentHp > 0) {
			if (!isBeAttack) {
				isBeAttack = true;
				
				// 取得盔甲的Transform，
				Transform armorObj = transform.GetChild(0);
				armorObj.GetComponent<Renderer>().material.color = material_beAttack_Color;
				armorObj.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				
				Invoke("changeShader", 0.05f);
			}
		} else {
			// 取得盔甲的Transform，
			Transform armorObj = transform.GetChild(0);
			// A lethal hit flashes even if a flash is pending, then enters the dead state.
			armorObj.GetComponent<Renderer>().material.color = material_beAttack_Color;
			armorObj.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
			Invoke("changeShader", 0.05f);
			
			toStateDead();
		}
	}
	
	// 只减少敌机的血量
	public void toHurt(float valueP) {
		// 按默认的伤害扣取，
		currentHp -= valueP;
		// The bar receives the ratio, which goes negative on overkill: a 50 hp enemy hit for 80
		// sends -0.6.
		enemyHpObject.SendMessage("setValue", currentHp/totalHp);
	}
	
	// 设置英雄Id，
	public void setHeroId(int valueP) {
		heroId = valueP;
	}

	// 碰撞处理方式，
	void OnTriggerEnter(Collider other) {
		if (isDead) {
			return;
		}

		// Only colliders whose tag contains playerBullet count; currentHp is read after
		// PlayerBulletColliderManager handles the collision, so any hp change it makes decides
		// between the hit branch and the death branch.
		if (other.tag.Contains("playerBullet") ) { 
			PlayerBulletColliderManager.Static.toHandleCollider(other, this.gameObject);
			
			if (currentHp > 0) {
				toCreaterEffectHit(other);			// 生成攻击效果，
				if (!isBeAttack) {
					isBeAttack = true;
					
					// 取得盔甲的Transform，
					Transform armorObj = transform.GetChild(0);
					armorObj.GetComponent<Renderer>().material.color = material_beAttack_Color;
					armorObj.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
					
					Invoke("changeShader", 0.05f);
				}
			} else {
				// 取得盔甲的Transform，
				Transform armorObj = transform.GetChild(0);
				armorObj.GetComponent<Renderer>().material.color = material_beAttack_Color;
				armorObj.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				Invoke("changeShader", 0.05f);
				
				toCreaterEffectDead(other);			// 生成死亡效果，
				toStateDead();
			}
		}
	}

	// 切换到死亡状态
	void toStateDead() {
		// This guard makes the kill report, gold, experience and level counter happen only once,
		// even if several hits land in one frame.
		if (isDead) {
			return;
		}
		
		playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy(heroId, transform.position);
		// 需要销毁对应的攻击对象，
		if (bulletCreater1 != null && bulletCreater1.activeSelf) {
			bulletCreater1.SendMessage("toStateDead");
		}
		
		GameGoldCreate.Static.toCreateEnemyGold(transform.position, ownLevel);
		
		// 生成经验值，
		TeamManager.Static.toCreateEnemyExp(ownLevel);
		
		// 修改为死亡状态，
		isDead = true;
		currentState = STATE_DEAD;
		// 还原为朝后
		transform.rotation = Quaternion.Euler(new Vector3(0, transform.rotation.eulerAngles.y, 0));
		animator.Play(ani_deadState);
		
		// Once detached, the former parent's movement no longer carries the body.
		transform.parent = null;
		
		// 告诉关卡管理器，已经杀死了一个敌机，
		GamePassManager.Static.toKillOneEnemy();
		
		// 如果可以生成敌机死亡动画，生成对应的死亡效果，并销毁自身
		if (GameValueTools.Static.getIsCanCreateEnemyDeadAni()) {
			GameEffectCreator.Static.toCreateEnemyDeadAni(transform.position, 
				guanKaScale,
				ownTextureMaterial.mainTexture);
			Destroy(gameObject);
		}
	}

	// 切换Shader状态变化，
	void changeShader() {
		// Clears the flash guard and restores the material values captured in initOwnShader.
		isBeAttack = false;
		// 取得盔甲的Transform，
		Transform armorObj = transform.GetChild(0);
		armorObj.GetComponent<Renderer>().material.color = material_normal_Color;
		armorObj.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_normal_Brigness);
	}

	// 生成子弹，
	void toAttack1() {
		// 取得一个随机的攻击类型
		int rand = Random.Range(0, ownBulletIndexList.Count);
		// Random.Range with ints excludes the upper bound, so with 3 types the index is 0, 1 or 2,
		// each equally likely.
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(gameObject, bulletCreateVec1, 
			ownBulletIndexList[rand],
			attackValue, 2);
	}
	
	// 强制杀死敌机，
	public void toForceDead() {
		// Deals exactly totalHp so the bar shows zero or less before dying; after death the call
		// does nothing.
		if (isDead == false) {
			toHurt(totalHp);
			toStateDead();
		}
	}
	
	// 根据传入的Level构造自身的血量，攻击量，攻击随机度，
	public void loadLevelIni(int level) {
		ownLevel = level;
		
		string iniInfo = GameEnemyIniManager.Static.getLevelEnemy("e130", level);
		// Fields are split on commas and parsed with the invariant culture, so decimals use a
		// period whatever the device locale.
		string[] values = iniInfo.Split(',');
		
		totalHp = float.Parse(values[INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;
		
		attackValue = float.Parse(values[INI_ATTACK], CultureInfo.InvariantCulture);
		attackRandom = float.Parse(values[INI_ATTACK_RANDOM], CultureInfo.InvariantCulture);
		waitForLength = float.Parse(values[INI_WAIT_FOR_LENGTH], CultureInfo.InvariantCulture);
		
		bodyAngleX = float.Parse(values[INI_ANGLE_X], CultureInfo.InvariantCulture);
		restTime = float.Parse(values[INI_REST_TIME], CultureInfo.InvariantCulture);

		moveSpeed = float.Parse(values[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		rotateSpeed = float.Parse(values[INI_ROTATE_SPEED], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse(values[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);

		forceTurnDis = float.Parse(values[INI_FORCE_TURN_DIS], CultureInfo.InvariantCulture);
		
		moveAngleScopeMin = float.Parse(values[INI_MOVE_ANGLE_MIN], CultureInfo.InvariantCulture);
		moveAngleScopeMax = float.Parse(values[INI_MOVE_ANGLE_MAX], CultureInfo.InvariantCulture);

		ani_moveSpeed = float.Parse(values[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		ani_idleSpeed = float.Parse(values[INI_ANI_IDLE_SPEED], CultureInfo.InvariantCulture);
		ani_attackSpeed = float.Parse(values[INI_ANI_ATTACK_SPEED], CultureInfo.InvariantCulture);

		// 技能1
		float x = float.Parse(values[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float y = float.Parse(values[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float z = float.Parse(values[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1 = new Vector3(x, y, z);

		// 取得子弹发射口相对于自身的偏移量
		attackPoint1 = transform.GetChild(1);
		// The offset read from the row is replaced by one measured from child 1, the attack point;
		// z is this position minus the point's, the reverse order of x and y.
		bulletCreateVec1 = new Vector3(
			attackPoint1.position.x - transform.position.x,
			attackPoint1.position.y - transform.position.y,
			transform.position.z - attackPoint1.position.z);
		
		// Parsed without an explicit culture, unlike the float fields.
		int ownBulletCount = int.Parse(values[INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList = new List<int>();
		for (int i = 0; i < ownBulletCount; i++) {
			// 按顺序读取所对应的子弹类型
			ownBulletIndexList.Add(
				GameBulletManager.Static.getBulletIndex(values[INI_BULLET_TYPE_COUNT + 1 + i]));
		}
	}

	public void setGuanKaScale(float s) {
		guanKaScale = s;
		// Multiplies the current scale, so calls compound: 2 and then 2 gives 4 times the size.
		transform.localScale *= guanKaScale;
	}
	
	public void setHpObject(GameObject obj) {
		enemyHpObject = obj;
		// The bar offset uses guanKaScale at call time, so setGuanKaScale should come first;
		// before it, guanKaScale is 0 and the offset is zero.
		enemyHpObject.SendMessage("setHpPosition", new Vector3(0, 1.0f, 0.0f) * guanKaScale);
	}

	void toStateDisappear() {
		// Only sets the state; disappearLogic does the sinking from the next frame on.
		currentState = STATE_DISAPPEAR;
	}

	// 消失逻辑，下降到一定的高度之后，销毁，
	void disappearLogic(float timePassed) {
		// The sink speed scales with lossyScale.y, so a body twice as tall falls twice as fast,
		// and it is destroyed once y is below minus that scale, for example below -2 at scale 2.
		float singleValue = timePassed * EnemyInfoManager.Static.getDisappearMoveSpeed() * transform.lossyScale.y;
		Vector3 pos = gameObject.transform.position;
		pos.y -= singleValue;
		gameObject.transform.position = pos;
		
		if (pos.y < - transform.lossyScale.y) {
			Destroy(gameObject);
		}
	}
}
