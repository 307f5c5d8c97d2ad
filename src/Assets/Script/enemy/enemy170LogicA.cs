/*
 * Drives one enemy as a per-frame state machine: Update forwards the frame time to runGameLogic
 * only while the game is playing, then keeps x inside the road range and destroys the object once
 * z drops below 0. The enemy waits until it comes within waitForLength in z. Idle then picks a
 * turn or an attack, a ready state rotates by lerping between stored begin and target rotations,
 * and the move or attack clip runs once before a rest that faces the player and returns to idle.
 * Player bullets or toBigSkillHurt flash the material for 0.05 s, and at zero hp toStateDead pays
 * rewards before the body sinks away. Call loadLevelIni before any damage or attack, and call
 * setGuanKaScale before setHpObject.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
/*
 * 一条龙的逻辑
 */

public class enemy170LogicA : MonoBehaviour
{
	/// <summary>
	/// Passed unchanged as the last argument of every bullet this enemy creates in toAttack1.
	/// </summary>
	public const int ownFiveElement = 3;

	// 等待进入游戏界面的状态
	private const int STATE_WAIT_FOR = 1;
	
	// 空闲状态 
	private const int STATE_IDLE = 2;
	
	// 向左移动的状态 
	private const int STATE_GO_LEFT = 3;
	
	// 向右移动的状态 
	private const int STATE_GO_RIGHT = 4;
	
	// 攻击状态 
	private const int STATE_ATTACK = 5;
	
	// 休息状态 
	private const int STATE_REST = 6;
	
	// 准备向左移动的情况 
	private const int STATE_READY_GO_LEFT = 7;

	// 准备向右移动的状态 
	private const int STATE_READY_GO_RIGHT = 8;
	
	// 准备攻击 
	private const int STATE_READY_ATTACK = 9;

	/// <summary>
	/// Entered only through toStateDead; deadLogic leaves it once the death clip has played
	/// through.
	/// </summary>
	private const int STATE_DEAD = 20;

	private const int STATE_RECYCLE = 30;

	/// <summary>
	/// Column indexes into the comma-separated level string parsed by loadLevelIni; the first ten
	/// columns are read there with literal indexes equal to these values.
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

	/// <summary>
	/// Column holding the count N of bullet names that follow in columns 19 to 18+N.
	/// </summary>
	private const int INI_BULLET_TYPE_COUNT = 18;

	// 消失状态 
	private const int STATE_DISAPPEAR = 40;

	
	// 英雄自身的贴图 
	private Material ownTextureMaterial;
	
	// 普通状态下的亮度 
	private float material_normal_Brigness;
	
	// 普通状态下的颜色RGBA 
	private Color material_normal_Color;

	// 受击状态下的亮度 
	private float material_beAttack_Brigness;
	
	// 受击状态下的颜色RGBA 
	private Color material_beAttack_Color;
	
	// 决定该参数的最低值 
	private float moveAniEffectMin = 0f;
	
	// 决定该参数的最大值 
	private float moveAniEffectMax = 1f;
	

	/// <summary>
	/// Hashes are passed to Animator.Play and compared with shortNameHash to tell which clip is
	/// actually current.
	/// </summary>
	private int ani_waitForState = Animator.StringToHash("waitFor");

	// 待机动画的索引 
	private int ani_idleState = Animator.StringToHash("idle");
	
	// 走动动画的索引 
	private int ani_moveState = Animator.StringToHash("move");
	
	// 攻击动画的索引 
	private int ani_attackState = Animator.StringToHash("attack1");
	
	// 死亡动画的索引 
	private int ani_deadState = Animator.StringToHash("dead");
	
	// 当前的状态
	private int currentState;



	/// <summary>
	/// Fetched in Start before the first state change, because every toState method plays a clip on
	/// it.
	/// </summary>
	private Animator animator;
    
	/// <summary>
	/// World units per second along the facing direction, applied only during the moving part of
	/// the move clip.
	/// </summary>
	public float moveSpeed;

	// 转头的时间计数 
	private float rotateTimeCount;
	
	// 转头一次需要的时间 
	private float rotateNeedTime;


	// 转头的速度 
	public float rotateSpeed;
	
	// 转头开始的四元组 
	private Quaternion beginQuaternion;
	
	// 转头结束时的四元组 
	private Quaternion targetQuaternion;


	/// <summary>
	/// Z threshold: the enemy stays in the wait state until its z is below this value.
	/// </summary>
	public float waitForLength;

	// 强制转弯的距离 
	public float forceTurnDis;



	
	/// <summary>
	/// Seconds spent resting, counted only while the idle clip is reported current; reset on each
	/// entry to rest.
	/// </summary>
	private float restTimeCount;
	
	// 休息状态下的转向速度 
	public float restRotateSpeed;
	
	// 攻击概率 
	public float attackRandom;
	
	// 最小移动角度 
	public float moveAngleScopeMin;
	
	// 最大移动角度 
	public float moveAngleScopeMax;
	
	// X轴方向的角度倾斜 
	public float bodyAngleX;
	
	// 休息时间 
	public float restTime;
	
	// 移动动画的移动速度 
	public float ani_moveSpeed;
	
	// 攻击动画的播放速度 
	public float ani_attackSpeed;
	
	// 待机动画的播放速度 
	public float ani_idleSpeed;

	/// <summary>
	/// Not clamped, so it can go negative; the hp bar always receives currentHp / totalHp.
	/// </summary>
	private float currentHp;
	
	// 总血量 
	private float totalHp;
	
	// 当前的攻击力 
	private float attackValue;

	/// <summary>
	/// True while a hit flash is pending, so further hits do not schedule another changeShader
	/// until it fires.
	/// </summary>
	private bool isBeAttack = false;

	/// <summary>
	/// Set once in toStateDead; every damage path and a second death check it first.
	/// </summary>
	private bool isDead = false;

	// 子弹生成点1在自己局部坐标的位置 
	public Vector3 bulletCreateVec1;

	// 自己可以发射的子弹来源 
	private List<int> ownBulletIndexList;


	// 子弹1发射器 
	private GameObject bulletCreater1;
	
	// 血量的进度条 
	private GameObject enemyHpObject;
	

	/// <summary>
	/// Forwarded with the kill message in toStateDead.
	/// </summary>
	private int heroId;

	/// <summary>
	/// Child index 1, whose world position sets the bullet offset in loadLevelIni.
	/// </summary>
	private Transform attackPoint1;

	/// <summary>
	/// Level passed to loadLevelIni; it scales the gold and experience created on death.
	/// </summary>
	private int ownLevel;

	/// <summary>
	/// Multiplies the local scale, the hp bar offset and the death effect; it stays 0 until
	/// setGuanKaScale is called.
	/// </summary>
	private float guanKaScale;
	/// <summary>
	/// Flags are reset and the Animator is fetched before toStateWaitFor, which needs it to play a
	/// clip.
	/// </summary>
	void Start()
	{
		isBeAttack = false;
		isDead = false;

		animator = gameObject.GetComponent<Animator>();

		toStateWaitFor();

		initOwnShader();
	}

	/// <summary>
	/// Renderer.material gives this renderer its own material instance, so changing its colour or
	/// brightness affects only this enemy. The hit colour equals the normal colour, so the flash
	/// only raises the brightness float to 4.
	/// </summary>
	void initOwnShader()
	{
		// 身体贴图 
		Transform body3Child30 = transform.GetChild(0);
		ownTextureMaterial = body3Child30.GetComponent<Renderer>().material;
		material_normal_Color = body3Child30.GetComponent<Renderer>().material.color;
		material_normal_Brigness = body3Child30.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		
		material_beAttack_Color = material_normal_Color;
		material_beAttack_Brigness = 4f;
	}
	private void toStateWaitFor()
	{
		currentState = STATE_WAIT_FOR;
		animator.Play (ani_waitForState);
	}

	/// <summary>
	/// While the game is not playing, no state logic, clamping or destruction runs.
	/// </summary>
	void Update()
	{
		if (!GameStateManager.Static.getIsGamePlaying ()) {
						return ;		
		}
		runGameLogic(Time.deltaTime);

		// The clamp runs after the state logic, so movement from any state ends inside the road
		// range.
		if(transform.position.x < playerManagerScript.getRoadScopeMin()) {
			transform.position = new Vector3 (playerManagerScript.getRoadScopeMin() ,
			                                                           transform.position.y,
			                                        transform.position.z);
		}
		if(transform.position.x > playerManagerScript.getRoadScopeMax()) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax() ,
			                                                                transform.position.y,
			                                      transform.position.z);	
		}

		// Passing below z 0 removes the enemy whatever its state.
		if ( transform.position.z < 0) {
			// 超出界面销毁 
			GameObject.Destroy (gameObject);
		}
	}
	
	// 逻辑的运行 
	private void runGameLogic (float timePassed)
	{
		// A zero frame time, for example with the time scale at 0, advances nothing and so avoids
		// zero-step turns.
		if (timePassed == 0) {
						return ;
				}
		// STATE_RECYCLE and any other value match no case, so nothing happens.
		switch (currentState) 
		{
		case STATE_WAIT_FOR:
			// 等待进入游戏界面 
			waitForLogic(timePassed);
			break;
		case STATE_IDLE:
			idleLogic (timePassed);	
			break;	
		case STATE_ATTACK:
			attackLogic (timePassed);	
			break;
		case STATE_GO_LEFT:
			goLeftLogic (timePassed);	
			break;
		case STATE_GO_RIGHT:
			goRightLogic (timePassed);		
			break;
		case STATE_REST :
			restLogic (timePassed);	
			break;
		case STATE_READY_GO_LEFT :
			readyGoLeftLogic (timePassed);		
			break;
		case STATE_READY_GO_RIGHT :
			readGoRightLogic(timePassed);		
			break;
		case STATE_READY_ATTACK :
			readyAttackLogic(timePassed);		
			break;
		case STATE_DEAD :
			deadLogic(timePassed);		
			break;
		case STATE_DISAPPEAR :
			disappearLogic(timePassed);		
			break;
		}
	}

	private void deadLogic(float timePassed)
	{
		// Checking the clip hash first stops a normalizedTime left over from the previous clip
		// from ending the state early.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_deadState) {
			if(animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1f) {
				toStateDisappear();
			}		
		}

	}
	private void waitForLogic(float timePassed)
	{
		if (transform.position.z < waitForLength) {
			toStateIdle ();
				}
	}

	private void toStateIdle()
	{
		currentState = STATE_IDLE;
		animator.Play (ani_idleState);
	}

	private void idleLogic(float timePassed)
	{
		// Every branch leaves idle, so idle lasts a single logic frame. Example: with a road of 0
		// to 10 and forceTurnDis 2, x 8.5 forces a left turn and x 1.5 forces a right turn.
		if (transform.position.x > playerManagerScript.getRoadScopeMax () - forceTurnDis) {
						// 离最右边距离很近时强制转身向左 
						toStateReadyGoLeft ();
				} else if (transform.position.x < playerManagerScript.getRoadScopeMin () + forceTurnDis) {
						// 离最左边距离很近时强制转身向右 
						toStateReadyGoRight ();
				} else {
						// attackRandom is a percentage: 30 gives a 30% attack chance, and the rest
						// splits 50/50 between the two turns.
						float useRandom = Random.Range (0f, 100f);
						if (useRandom < attackRandom) {
								// 攻击 
								toStateReadyAttack ();
						} else {
								useRandom = Random.Range (0f, 100f);
								// 概率转身 
								if (useRandom < 50f) {
										// 向右转 
										toStateReadyGoRight ();
								} else {
										// 向左转 
										toStateReadyGoLeft ();
								}
						}

				}
	}
	// 向左移动的状态 
	private void toStateGoLeft()
	{
		currentState = STATE_GO_LEFT;
		animator.Play (ani_moveState);
		// Sets the Animator's moveSpeed parameter each time the move clip starts.
		animator.SetFloat("moveSpeed",
		                  ani_moveSpeed);
	}

	// 准备向左移动的状态 
	private void toStateReadyGoLeft()
	{
		// Target yaw is 180 plus a random angle in [moveAngleScopeMin, moveAngleScopeMax].
		// Duration is the raw yaw difference divided by rotateSpeed in degrees per second.
		// Example: current 180, a draw of 30 gives target 210, and at speed 60 the turn takes 0.5
		// s. Eulers run from 0 to 360, so the time follows that raw difference, not the shortest
		// arc that Lerp takes.
		rotateTimeCount = 0f;

		// 自身的朝向 
		float currentAngleY = transform.rotation.eulerAngles.y;
		// 随机角度 
		float targetAngleY = 180f + Random.Range(moveAngleScopeMin,moveAngleScopeMax);
				
		
		beginQuaternion = transform.rotation;
		// The X tilt bodyAngleX is applied on every turn target.
		targetQuaternion = Quaternion.Euler(new Vector3
		                                    (bodyAngleX,targetAngleY,0f));
		
		rotateNeedTime = Mathf.Abs(targetAngleY - currentAngleY) / rotateSpeed; 
		
		currentState = STATE_READY_GO_LEFT;
	}
	
	// 准备向右移动的状态 
	private void toStateReadyGoRight()
	{
		rotateTimeCount = 0f;
		
		// 自身的朝向 
		float currentAngleY = transform.rotation.eulerAngles.y;

		// Mirrors the left turn, with a target of 180 minus a random angle in the same range.
		float targetAngleY = 180f - Random.Range(moveAngleScopeMin,moveAngleScopeMax);
		
		
		beginQuaternion = transform.rotation;
		targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX,targetAngleY,0f));
		
		rotateNeedTime = Mathf.Abs( targetAngleY - currentAngleY) / rotateSpeed; 
		
		currentState = STATE_READY_GO_RIGHT;
	}
	
	// 准备攻击 
	private void toStateReadyAttack()
	{
		rotateTimeCount = 0f;
		
		// 自身的朝向 
		float currentAngleY = transform.rotation.eulerAngles.y;
		
		
		// The target yaw comes from the direction to the middle player's current position, taken
		// when the turn starts and not updated during it.
		Vector3 dirPlayer =	DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		// 差值向量 
		Quaternion differecnceQuaternion =	
			DalmebexMathTools.Static.getQuaternion(dirPlayer - transform.position);
		
		// 目标Y轴的角度 
		float targetAngleY = differecnceQuaternion.eulerAngles.y;
		
		
		beginQuaternion = transform.rotation;
		targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX,targetAngleY,0f));
		
		rotateNeedTime = Mathf.Abs(targetAngleY - currentAngleY) / rotateSpeed; 
		
		currentState = STATE_READY_ATTACK;
		// The idle clip plays while the enemy turns toward the player.
		animator.Play(ani_idleState);
	}

	// 向右移动的状态 
	private void toStateGoRight()
	{
		currentState = STATE_GO_RIGHT;
		animator.Play (ani_moveState);
		animator.SetFloat("moveSpeed",
		                  ani_moveSpeed);
	}
	
	// 攻击状态 
	private void toStateAttack()
	{
		currentState = STATE_ATTACK;
		animator.Play (ani_attackState);
		animator.SetFloat("attackSpeed",
		                  ani_attackSpeed);
	}
	
	// 攻击状态的逻辑 
	private void attackLogic(float timePassed)
	{
		// One full attack clip leads to rest.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_attackState) {
			if(animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1f) {
				toStateRest ();
			}
			
		}
		
	}


	// 向左移动的逻辑 
	private void goLeftLogic(float timePassed)
	{
		// 朝向方向的向量 和朝向一致
		Vector3 dirVec = DalmebexMathTools.Static.getVector3(
			0f,
			transform.rotation.eulerAngles.y,
			0f) * moveSpeed * timePassed;
		
		// 移动动画里需要移动 
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_moveState) {
			// Position only advances while normalizedTime lies in [moveAniEffectMin,
			// moveAniEffectMax], which with 0 and 1 is the whole clip. Example: moveSpeed 2 and a
			// 0.02 s frame give a step of 0.04 units.
			float effectValue = animator.GetCurrentAnimatorStateInfo (0).normalizedTime;
			if(effectValue >= 1f) {
				// 一次走完 进入静止状态随即转身 
				toStateRest ();
			} else if(effectValue >= moveAniEffectMin && effectValue <= moveAniEffectMax) {
				transform.position = transform.position + dirVec;
			}
		}
		
		// Clamps right after the move, so the position is already inside the road range before
		// Update's own clamp.
		if (transform.position.x < playerManagerScript.getRoadScopeMin()) {
			transform.position = new Vector3 (playerManagerScript.getRoadScopeMin() , transform.position.y, 
			                                  transform.position.z);
		}
	}
	
	// 向右移动的逻辑 
	private void goRightLogic(float timePassed)
	{
		// 朝向方向的向量 和朝向一致 
		Vector3 dirVec = DalmebexMathTools.Static.getVector3(0f,
		                                                  transform.rotation.eulerAngles.y,0f) * moveSpeed * timePassed;
		
						// 移动动画里需要移动 
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_moveState) {
			float effectValue = animator.GetCurrentAnimatorStateInfo (0).normalizedTime;
			if(effectValue >= 1f) {
				// 一次走完 进入静止状态随即转身 
				toStateRest ();
			} else if(effectValue >= moveAniEffectMin && effectValue <= moveAniEffectMax) {
				transform.position = transform.position + dirVec;
			}
		}


		if (transform.position.x > playerManagerScript.getRoadScopeMax()) {
			transform.position = new Vector3 (playerManagerScript.getRoadScopeMax() , transform.position.y, 
			                                  transform.position.z);		
		}
	}
	
	
	// 休息状态 
	private void toStateRest()
	{
		// The idle clip plays at ani_idleSpeed, and the rest timer starts from zero.
		currentState = STATE_REST;
		animator.Play (ani_idleState);
		animator.SetFloat("idleSpeed",
		                  ani_idleSpeed);
		
		restTimeCount = 0f;
		
	}
	
	// 休息状态的逻辑 
	private void restLogic(float timePassed)
	{
		// 转头 

		Vector3 dirPlayer =	DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		// 差值向量 
		Quaternion differecnceQuaternion =	
			DalmebexMathTools.Static.getQuaternion(dirPlayer - transform.position);

		// 目标Y轴的角度 
		float targetAngleY = differecnceQuaternion.eulerAngles.y;

		// 计算并需要的时间 
		float rotateNeedTime = Mathf.Abs(targetAngleY - transform.rotation.eulerAngles.y) 
				/ restRotateSpeed; 

		// The local rotateNeedTime is recomputed each frame from the remaining angle, so the turn
		// keeps about restRotateSpeed. Example: 90 degrees left at 45 deg/s gives 2 s, so a 0.02 s
		// frame lerps 1%, which is 0.9 degrees.
		transform.rotation = Quaternion.Lerp (
			transform.rotation , 
			Quaternion.Euler(new Vector3(bodyAngleX,targetAngleY,0f)),timePassed / rotateNeedTime);



		// The rest time only counts once the Animator reports the idle clip.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			restTimeCount += timePassed;

			if(restTimeCount > restTime) {
				// 超过最长休息时间 
				toStateIdle ();
			}
		}
	}
	
	
	// 准备向左移动的逻辑 
	private void readyGoLeftLogic(float timePassed)
	{
		// 计算全局参数 
		rotateTimeCount +=
			timePassed / rotateNeedTime;
		
		Quaternion nowQuaternion =
			Quaternion.Lerp(beginQuaternion,
			                targetQuaternion,
			                rotateTimeCount);
		
		transform.rotation = nowQuaternion;
		
		if (rotateTimeCount >= 1f) {
			// 转向结束 
			toStateGoLeft ();
		}
	}
	
	// 准备向右移动的逻辑 
	private void readGoRightLogic(float timePassed)
	{
		// 计算全局参数 
		rotateTimeCount +=
			timePassed / rotateNeedTime;
		
		// Same progress rule as the left turn, ending in the move-right state.
		Quaternion nowQuaternion =
			Quaternion.Lerp(beginQuaternion,
			                targetQuaternion,
			                rotateTimeCount);
		
		transform.rotation = nowQuaternion;
		
		if (rotateTimeCount >= 1f) {
			// 转向结束 
			toStateGoRight ();
		}
	}

	// 准备攻击的逻辑 
	private void readyAttackLogic(float timePassed)
	{	
		// 计算全局参数 
		rotateTimeCount +=
			timePassed / rotateNeedTime;
		
		// Same progress rule, ending in the attack clip.
		Quaternion nowQuaternion =
			Quaternion.Lerp(beginQuaternion,
			                targetQuaternion,
			                rotateTimeCount);
		
		transform.rotation = nowQuaternion;
		
		if (rotateTimeCount >= 1f) {
			// 转向结束 
			toStateAttack ();
		}
	}

	// 生成一次受伤效果 
	private void toCreaterEffectHit(Collider other)
	{
		// The hit effect appears at the colliding object's position, not at this enemy.
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}

	// 生成死亡的效果 
	private void toCreaterEffectDead(Collider other)
	{
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}

	// 被绝技攻击的逻辑
	public void toBigSkillHurt(float valueP)
	{
		// Damage is applied before the hp check, so one hit that reaches 0 or below goes straight
		// to death without a separate flash check.
		if (isDead) {
						return ;			
				}
		toHurt (valueP);
		
		if (currentHp > 0) {
			// 未死亡 
			if(!isBeAttack) {
				isBeAttack = true;
				
				Transform body3Child30 = transform.GetChild(0);
				body3Child30.GetComponent<Renderer>().material.color = material_beAttack_Color;
				body3Child30.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",
				                                                        material_beAttack_Brigness);
				Invoke ("changeShader",0.05f);
			}
		} else {
			
			// The dying branch flashes whatever isBeAttack holds, and changeShader still runs 0.05
			// s later unless the object was destroyed.
			Transform body3Child30 = transform.GetChild(0);
			body3Child30.GetComponent<Renderer>().material.color = material_beAttack_Color;
			body3Child30.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",
			                                                        material_beAttack_Brigness);
			Invoke ("changeShader",0.05f);
			
			// 死亡 
			toStateDead ();
		}
		
	}

	// 受到伤害 
	public void toHurt(float valueP)
	{
		// Example: totalHp 100 and a 30 hit at 20 hp gives -10, so the bar receives -0.1.
		// setHpObject and loadLevelIni must have run first.
		currentHp = currentHp - valueP;
		enemyHpObject.SendMessage ("setValue",currentHp / totalHp);
	}


	public void setHeroId(int valueP)
	{
		heroId = valueP;
	}

	/// <summary>
	/// Any tag containing "playerBullet" counts. currentHp is read after toHandleCollider, so any
	/// damage that call applies decides between the flash and death.
	/// </summary>
	private void  OnTriggerEnter(Collider other)
	{
		if (isDead) {
						return ;		
				}
		
		if (other.tag.Contains("playerBullet")) {
			// 子弹接触效果 
			PlayerBulletColliderManager.Static.toHandleCollider(other,
			                                                    gameObject);
			
			if (currentHp > 0) {
				// 未死亡 
				
				toCreaterEffectHit(other);
				
				if(!isBeAttack) {
					isBeAttack = true;
					
					Transform body3Child30 = transform.GetChild(0);
					body3Child30.GetComponent<Renderer>().material.color = material_beAttack_Color;
					body3Child30.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",
					                                                        material_beAttack_Brigness);
					Invoke ("changeShader",0.05f);
				}
			} else {
				
				Transform body3Child30 = transform.GetChild(0);
				body3Child30.GetComponent<Renderer>().material.color = material_beAttack_Color;
				body3Child30.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",
				                                                        material_beAttack_Brigness);
				Invoke ("changeShader",0.05f);
				
				// 死亡 
				toCreaterEffectDead(other);
				
				toStateDead ();
			}
		}		

	}

	// 生成死亡的动画 
	private void toStateDead ()
	{
		// The isDead guard comes before the kill message, rewards and kill count, so they happen
		// once even if this is reached twice.
		if (isDead) {
						return ;		
				}
		
		playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy(heroId,		                                      transform.position);


		// Only an active bullet creator is told to die.
		if (bulletCreater1 != null && bulletCreater1.activeSelf) {
			bulletCreater1.SendMessage("toStateDead");
		}

		GameGoldCreate.Static.toCreateEnemyGold(transform.position,ownLevel);
		TeamManager.Static.toCreateEnemyExp(ownLevel);


		
		isDead = true;

		currentState = STATE_DEAD;
		// The X tilt is dropped and the yaw kept, so the death clip plays upright.
		transform.rotation = Quaternion.Euler (new Vector3(0f,
		                                                   transform.rotation.eulerAngles.y,0f));
		animator.Play (ani_deadState);
		
		// Detaching keeps the world position while freeing the enemy from the parent's movement.
		transform.parent = null;
		GamePassManager.Static.toKillOneEnemy ();


		// When the death effect is allowed, the object is destroyed at once, so the dead and
		// disappear states never run.
		if (GameValueTools.Static.getIsCanCreateEnemyDeadAni ()) {
						//生成敌人死亡的效果 
						GameEffectCreator.Static.toCreateEnemyDeadAni (transform.position,
		                                    guanKaScale,
		                                    ownTextureMaterial.mainTexture);
						Object.Destroy (gameObject);
				}



	}
	
	// 改变材质的效果
	private void changeShader()
	{
		// Runs by name through Invoke 0.05 s after a hit and restores the cached colour and
		// brightness.
		isBeAttack = false;
		Transform body3Child30 = transform.GetChild(0);//找到敌人的主要可级阿牛
		body3Child30.GetComponent<Renderer>().material.color = material_normal_Color;
		body3Child30.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",
		                                                        material_normal_Brigness);		
	}

	/// <summary>
	/// Picks a random index in [0, Count), so the list needs at least one bullet type from
	/// loadLevelIni. The result is kept so toStateDead can notify it.
	/// </summary>
	private void toAttack1()
	{
		//生成子弹 
		int randomIndex = Random.Range(0,ownBulletIndexList.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet (gameObject,
		                                 bulletCreateVec1, ownBulletIndexList [randomIndex],
		                                attackValue,
		                                           ownFiveElement);
	}

	/// <summary>
	/// Subtracting totalHp leaves currentHp at or below 0, so the bar shows empty before the death
	/// runs.
	/// </summary>
	public void toForceDead()
	{
		if (!isDead) {
						// 未死亡 
						toHurt (totalHp);
						toStateDead ();		
				}
	}


	/// <summary>
	/// InvariantCulture makes "1.5" parse the same in every locale. Example: 18 columns of values,
	/// then a bullet count of 2 in column 18, then names in columns 19 and 20.
	/// </summary>
	public void loadLevelIni(int level)
	{
		ownLevel = level;
		string valueIni = GameEnemyIniManager.Static.getLevelEnemy ("e170", level);
		string[] levelInfo = valueIni.Split(new char[]{','});
		// 总血量 
		totalHp = float.Parse (levelInfo [0], CultureInfo.InvariantCulture);
		currentHp = totalHp;
		// 当前的攻击力 
		attackValue = float.Parse (levelInfo [1], CultureInfo.InvariantCulture);
		// 攻击概率 
		attackRandom = float.Parse (levelInfo [2], CultureInfo.InvariantCulture);

		waitForLength = float.Parse (levelInfo [3], CultureInfo.InvariantCulture);

		// 初始朝向 
		bodyAngleX = float.Parse (levelInfo [4], CultureInfo.InvariantCulture);
		// 休息时间 
		restTime = float.Parse (levelInfo [5], CultureInfo.InvariantCulture);
		// 移动速度 
		moveSpeed = float.Parse (levelInfo [6], CultureInfo.InvariantCulture);
		// 转向速度 
		rotateSpeed = float.Parse (levelInfo [7], CultureInfo.InvariantCulture);
		// 休眠转向速度 
		restRotateSpeed = float.Parse (levelInfo [8], CultureInfo.InvariantCulture);
		// 强制转弯宽度 
		forceTurnDis = float.Parse (levelInfo [9], CultureInfo.InvariantCulture);
		// 最小转向 
		moveAngleScopeMin = float.Parse(levelInfo [INI_MOVE_ANGLE_MIN], CultureInfo.InvariantCulture);
		// 大转向角度 
		moveAngleScopeMax = float.Parse(levelInfo [INI_MOVE_ANGLE_MAX], CultureInfo.InvariantCulture);
		// 移动动画加速 
		ani_moveSpeed = float.Parse(levelInfo [INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		// 待机动画加速 
		ani_idleSpeed = float.Parse(levelInfo [INI_ANI_IDLE_SPEED], CultureInfo.InvariantCulture);
		// 攻击动画加速 
		ani_attackSpeed = float.Parse(levelInfo [INI_ANI_ATTACK_SPEED], CultureInfo.InvariantCulture);

		float positionX = float.Parse (levelInfo[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float positionY = float.Parse (levelInfo[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float positionZ = float.Parse (levelInfo[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);

		bulletCreateVec1 = new Vector3 (positionX, positionY, positionZ);

		//补丁
		attackPoint1 = transform.GetChild(1);
		// The offset is taken from child 1, with z computed as own z minus the attack point's z,
		// the reverse of the x and y order.
		bulletCreateVec1 = new Vector3 (attackPoint1.position.x - transform.position.x,
		                                attackPoint1.position.y - transform.position.y,
		                                transform.position.z - attackPoint1.position.z);


		int bulletTypeCount = int.Parse (levelInfo[INI_BULLET_TYPE_COUNT]);



		ownBulletIndexList = new List<int>();

		// 子弹类型 
		for (int index = 0;index < bulletTypeCount; index++) {
			// Each name is turned into a bullet index, starting at column 19.
			ownBulletIndexList.Add( GameBulletManager.Static.getBulletIndex(levelInfo[19 + index]));
		}

	}

	/// <summary>
	/// The multiplication compounds, so calling this with 2 twice gives 4 times the original scale.
	/// </summary>
	public void setGuanKaScale(float s)
	{
		guanKaScale = s;

		transform.localScale *= guanKaScale;

	}

	public void setHpObject(GameObject obj)
	{
		enemyHpObject = obj;

		// The bar sits 1.7 units up times guanKaScale, which is read now, so a later
		// setGuanKaScale does not move it.
		enemyHpObject.SendMessage("setHpPosition",
		                          new Vector3(0f,1.7f,0f)
		                          * guanKaScale);
		
	}

	// 切换状态到消失状态 
	private void toStateDisappear()
	{
		// Disappear only sinks the body; no animation change is made.
		currentState = STATE_DISAPPEAR;
	}
	
	// 消失状态处理逻辑 
	private void disappearLogic(float timePassed)
	{
		
		// Sinking speed and the removal depth both scale with lossyScale.y. Example: scale 2,
		// speed 1 and a 0.02 s frame give 0.04 per frame, and the object is destroyed once y is
		// below -2.
		float moveLength = timePassed * EnemyInfoManager.Static.getDisappearMoveSpeed()
			* transform.lossyScale.y;
		
		Vector3 vec3P = gameObject.transform.position;
		
		vec3P.y = vec3P.y - moveLength;
		
		gameObject.transform.position = vec3P;
		
		if (vec3P.y < - transform.lossyScale.y) {
			
			//超出界限 销毁玩家
			Object.Destroy (gameObject);
		}
	}

}
