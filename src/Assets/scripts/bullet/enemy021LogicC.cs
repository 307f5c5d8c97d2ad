/*
 * Drives one boss enemy through a per-frame state machine keyed on currentState. Each state plays
 * an Animator clip and moves to the next state once that clip's normalizedTime reaches 1. The loop
 * runs debut, then a tilt-and-turn idle, attack 1, an idle facing a fixed yaw, attack 2, an idle
 * facing the player formation, and back to attack 1. Damage arrives through OnTriggerEnter or
 * toBigSkillHurt. Both flash the first child's material, update the health bar through toHurt, and
 * at half and a fifth of total HP raise the action speed and play the injured clip. loadLevelIni
 * must run before play, since it fills HP, attack values, turn settings and the bullet lists.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy021LogicC : MonoBehaviour {
	/// <summary>
	/// Passed unchanged as the last argument of every toCreateBullet call made here.
	/// </summary>
	public const int ownFiveElement = 1;
	
	// boss的所处的状态
	private const int STATE_WAIT_FOR 				= 0;		// 0 - 待机
	/// <summary>
	/// Values for currentState. runGameLogic has no case for STATE_WAIT_FOR or STATE_RECYCLE, so no
	/// per-frame logic runs in those states.
	/// </summary>
	private const int STATE_DEBUT     				= 1;		// 1-进场
	private const int STATE_ATTACK_1				= 2;		// 2-攻击1
	private const int STATE_ATTACK_2				= 3;		// 3-攻击2
	
	private const int STATE_STAND_STILL     		= 5;		// 5-等待，但是身体转向
	private const int STATE_STAND_STILL_2     		= 6;		// 6-等待，但是身体转向
	private const int STATE_DEAD					= 20;		// 20-死亡
	private const int STATE_RECYCLE					= 30;		// 30-自动回收
	private const int STATE_INJURED					= 40;		// 40-受到重伤
	private const int STATE_CHECK_BODY_ANGLE_X		= 60;		// 刷新身体的时候
	
	 // 初始化的定义
	private const int INI_HP 						= 0;		// hp
	/// <summary>
	/// Column positions in the comma-separated level row read by loadLevelIni. Bullet names follow
	/// from column 14: first the INI_BULLET_1_TOTAL names for attack 1, then the INI_BULLET_2_TOTAL
	/// names for attack 2.
	/// </summary>
	private const int INI_ATTACK_1 					= 1;		// attack1
	private const int INI_ATTACK_2 					= 2;		// attack2
	private const int INI_BODY_ANGLE_X 				= 3;		// bodyAngleX
	private const int INI_REST_ROTATE_SPEED 		= 4;		// restRotateSpeed
	private const int INI_ACTION_RATE 				= 5;		// actionSpeed
	private const int INI_BULLET_1_P_X				= 6;		// 子弹1的创建点go相对于body的偏移
	private const int INI_BULLET_1_P_Y				= 7;		// 子弹1的创建点go相对于body的偏移
	private const int INI_BULLET_1_P_Z				= 8;		// 子弹1的创建点go相对于body的偏移
	private const int INI_BULLET_2_P_X				= 9;		// 子弹2的创建点go相对于body的偏移
	private const int INI_BULLET_2_P_Y				= 10;		// 子弹2的创建点go相对于body的偏移
	private const int INI_BULLET_2_P_Z				= 11;		// 子弹2的创建点go相对于body的偏移
	private const int INI_BULLET_1_TOTAL			= 12;		// 子弹1的种类数量
	private const int INI_BULLET_2_TOTAL			= 13;		// 子弹2的种类数量

    // hero变量
	private int currentState = 0;							// 当前的状态
	/// <summary>
	/// Holds one of the HP_STATE_ values and only moves forward, NORMAL to LOW to DANGE, so each
	/// threshold triggers the injured state at most once.
	/// </summary>
	private int hpState;									// 进入吃力的状态标志
	
	private float currentHp;			                    // 当前的hp
	private float totalHp;                                  // 总hp
	/// <summary>
	/// Hashes are computed once so the per-frame checks compare ints against shortNameHash.
	/// </summary>
	private int ani_debutState = Animator.StringToHash("debut");
	private int ani_idleState = Animator.StringToHash("idle");
	private int ani_attackState1 = Animator.StringToHash("attack1");
	private int ani_attackState2 = Animator.StringToHash("attack2");
	private int ani_deadState = Animator.StringToHash("dead");
	private int ani_injuredState = Animator.StringToHash("injured");

    private Animator animator;								// hero的动画管理
	
	/// <summary>
	/// Fed to the animator speed parameters when a state starts and also scales the turn time. It
	/// is 0.8, 1.0 and 1.1 times actionSpeedRate at normal, low and danger HP.
	/// </summary>
	public float currentActionSpeed;						 // 动作速度
	public float actionSpeedRate;						 	// 针对不同boss积累的一个官方配置的速度比率

	/// <summary>
	/// True while the hit flash is showing, which blocks a second flash and Invoke until
	/// changeShader clears it.
	/// </summary>
	private bool isBeAttack;								// true就是在动画
	
	/// <summary>
	/// Set only by toStateDead. It guards the damage entry points and toStateDead against running
	/// twice.
	/// </summary>
	private bool isDead;                                    // true: 已经死亡

    // 身体特点
	public float restRotateSpeed;							// 转弯的时候角度变化速度，数字越大转的越快
	public float bodyAngleX;								// 身体在X抽外形变化量，角度

	private float hpRate;                                   // 攻击的时候血量的变化比，例如：0.2f

	public Vector3 bulletCreateVec1;						// 发射子弹的位置


	private int ownBulletIndex1;							// 发射子弹种类的标志
	private List<int> ownBulletIndexList1;					// 所有子弹的标志

	
	/// <summary>
	/// Holds the last object returned for attack 1; toStateDead sends it toStateDead if it is still
	/// active.
	/// </summary>
	private GameObject bulletCreater1;						// 创建出去的行动键

    private float attackValue1;                             // 评估杀伤力攻击力数值（数字和enemyBulletLogicC的writeIni里面的参数的含义一一对应）


	public Vector3 bulletCreateVec2;						// 发射子弹的位置
	
	private int ownBulletIndex2;							// 发射子弹种类的标志
	private List<int> ownBulletIndexList2;			        // 所有子弹的标志
	
	private GameObject bulletCreater2;						// 创建出去的行动键

    private float attackValue2;                             // 评估杀伤力攻击力数值（数字和enemyBulletLogicC的writeIni里面的参数的含义一一对应）
	
	/// <summary>
	/// Captured by initOwnShader from the first child's material so changeShader can restore it
	/// after a flash.
	/// </summary>
	private float material_normal_Brigness;					// material的正常亮度
	private Color material_normal_Color;					// material的正常颜色
	private float material_beAttack_Brigness;				// material的受伤亮度
	private Color material_beAttack_Color;					// material的受伤颜色

	// 角色id
	private int heroId;
	
	private GameObject bossHp;

	// 状态化所使用的变量
	
	private int HP_STATE_NORMAL 					= 1;
	/// <summary>
	/// LOW is entered below half of totalHp, DANGE below a fifth.
	/// </summary>
	private int HP_STATE_LOW 						= 2;
	private int HP_STATE_DANGE 						= 3;





	/// <summary>
	/// Debut starts at once, so the animator and the saved material values are in place before any
	/// hit can flash or change state.
	/// </summary>
	void Start () {	
		hpState = HP_STATE_NORMAL;

		isBeAttack = false;
		isDead = false;
		

		animator = this.gameObject.GetComponent<Animator>();

		initOwnShader();
		toStateDebut();
	}

	// 进入受伤状态idle状态，开始
	private void toStateInjured(){
		// Interrupts whatever state is active; injuredLogic returns to the player-facing idle once
		// the clip finishes.
		currentState = STATE_INJURED;
		animator.Play(ani_injuredState);
		animator.SetFloat("injuredSpeed", currentActionSpeed);
	}

	/// <summary>
	/// 状态1： 进入场景动作状态
	/// </summary>
	private void toStateDebut () {
		currentState = STATE_DEBUT;
		animator.Play(ani_debutState);
	}



	// 初始化自己的shader部分
	private void initOwnShader(){
		// Renderer.material gives this object its own material instance, so the flash and the
		// restore touch only this boss. The flash keeps the normal colour and only raises the
		// intensity to 4.
		Transform child = transform.GetChild(0);
		
		material_normal_Color = child.GetComponent<Renderer>().material.color;
		material_normal_Brigness = child.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		
		material_beAttack_Color = material_normal_Color;
		material_beAttack_Brigness = 4.0f;
	}


	// Update is called once per frame
	private void Update () {
		// 如果游戏没有进行中，那么直接返回
		if (!GameStateManager.Static.getIsGamePlaying()) {
			return;
		}
		
		runGameLogic(Time.deltaTime);

		// 如果人物超出横坐标的限制， 那么强制到限制位置 
		if (transform.position.x < playerManagerScript.getRoadScopeMin()) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), transform.position.y, transform.position.z);
		}
		if (transform.position.x > playerManagerScript.getRoadScopeMax()) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), transform.position.y, transform.position.z);
		}
	}
	
	/// <summary>
	/// 检查触发条件，并且开始执行
	/// </summary>
	/// <param name="timePassed">Time passed.</param>
	private void runGameLogic (float timePassed) {
		// A zero delta, such as when the time scale is zero, skips all state logic for the frame.
		if (timePassed == 0) {
			return;
		}
		
		switch (currentState) {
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

	
	/// <summary>
	/// 重伤逻辑
	/// </summary>
	private void injuredLogic (float timePassed) {
		// Checking the clip hash first keeps the previous clip's normalizedTime, which is still
		// reported right after Play, from ending the state early.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_injuredState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
				toStateStandStill();
			}
		}
	}
	
	
	/// <summary>
	/// 摧毁自己
	/// </summary>
	private void deadLogic (float timePassed) {
		// The object is destroyed only after the dead clip has played through once.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
				GameObject.Destroy(gameObject);
			}
		}
	}
	
	

	//状态方法
	
	/// <summary>
	/// 状态1： 进入场景动画判断  debutLogic
	/// </summary>
	private void debutLogic (float timePassed) {
		// After the debut clip, the boss goes to the tilt-and-turn idle before its first attack.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_debutState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
				// 恢复待机
 				toStateCheckBodyAngleX();
			}
		}
	}
	
	/// <summary>
	/// 状态-举枪攻击1： attack1Logic
	/// </summary>
	private void attack1Logic (float timePassed) {
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState1) {
			// Attack 1 is followed by the fixed-yaw idle, which leads to attack 2.
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
				// 恢复待机
				toStateStandStill2();
			}
		}
	}
	
	/// <summary>
	/// 状态-攻击2： attack2Logic
	/// </summary>
	private void attack2Logic (float timePassed) {
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState2) {
			// Attack 2 is followed by the player-facing idle, which leads back to attack 1.
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
				// 恢复待机
				
				toStateStandStill();
			}
		}
	}

	/// <summary>
	/// 切换到standStill状态
	/// </summary>
	private void standStillLogic (float timePassed) {
		// 角色移动一点点,使得角色能面向英雄军团的方向。
		// 注意在boss战前期必须强制玩家走动才可以。
		Vector3 v3 = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		// The yaw toward the middle player comes from the direction vector from this position to
		// v3.
		Quaternion currentQ = DalmebexMathTools.Static.getQuaternion(v3 - transform.position);
		float heroRadY = currentQ.eulerAngles.y;
		
		
		// Turn time is the raw yaw gap divided by restRotateSpeed, times currentActionSpeed.
		// Example: a gap of 90, restRotateSpeed 900 and speed 2 give 0.2 seconds. With timePassed
		// 0.02 the Lerp factor is 0.1, so each frame closes a tenth of the remaining gap.
		// Quaternion.Lerp clamps factors above 1.
		float restTime = Mathf.Abs(heroRadY - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;
		
		// X is forced to bodyAngleX and Z to 0 while yaw eases toward the player.
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, heroRadY, 0)), timePassed / restTime);
		
		
		// Waits for one full idle cycle, turning all the while, before attacking.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
				toStateAttack1();
			}
		}
	}


	/// <summary>
	/// 切换到standStill2状态
	/// </summary>
	private void standStill2Logic (float timePassed) {
		// Uses the same easing as standStillLogic, but toward a fixed yaw of 180 instead of the
		// player.
		float fixedAngle = 180.0f;
		float restTime = Mathf.Abs(fixedAngle - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;
		
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, fixedAngle, 0)), timePassed / restTime);
		
		
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
				toStateAttack2();
			}
		}
	}



	/// <summary>
	/// 检查bodyAngle状态
	/// </summary>
	private void checkBodyAngleXLogic (float timePassed) {
		// Tilt grows with the idle clip's progress. With bodyAngleX 20, normalizedTime 0.5 gives
		// 10 degrees, and the tilt reaches bodyAngleX when the clip completes.
		float childAngleX = bodyAngleX * animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		transform.rotation = Quaternion.Euler(new Vector3(childAngleX, transform.eulerAngles.y, transform.eulerAngles.z));
		
		
		// 角色移动一点点,使得角色能面向英雄军团的方向。
		// 注意在boss战前期必须强制玩家走动才可以。
		Vector3 v3 = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion currentQ = DalmebexMathTools.Static.getQuaternion(v3 - transform.position);
		float heroRadY = currentQ.eulerAngles.y;
		
		

		float restTime = Mathf.Abs(heroRadY - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;

		// Keeps the X tilt just set and eases only yaw toward the player.
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, heroRadY, 0)), timePassed / restTime);
		
		
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
				toStateAttack1();
			}
		}
	}

	/// <summary>
	/// 进入攻击 toStateAttack1
	/// </summary>
	private void toStateAttack1 () {
		currentState = STATE_ATTACK_1;
		animator.Play(ani_attackState1);

		// Speed parameters are read from currentActionSpeed only on state entry, so a speed raised
		// by injury applies to clips started afterwards.
		animator.SetFloat("attackSpeed", currentActionSpeed);
	}
	
	/// <summary>
	/// 进入攻击 toStateAttack2
	/// </summary>
	private void toStateAttack2 () {
		currentState = STATE_ATTACK_2;
		animator.Play(ani_attackState2);

		animator.SetFloat("attackSpeed", currentActionSpeed);
	}
	
	/// <summary>
	/// 恢复待机 toStateStandStill
	/// </summary>
	private void toStateStandStill () {
		currentState = STATE_STAND_STILL;
		animator.Play(ani_idleState);

		animator.SetFloat("idleSpeed", currentActionSpeed);
	}
	

	/// <summary>
	/// 恢复待机 toStateStandStill2
	/// </summary>
	private void toStateStandStill2 () {
		currentState = STATE_STAND_STILL_2;
		animator.Play(ani_idleState);

		animator.SetFloat("idleSpeed", currentActionSpeed);
	}

	/// <summary>
	/// 恢复待机 toStateCheckBodyAngleX
	/// </summary>
	private void toStateCheckBodyAngleX () {
		currentState = STATE_CHECK_BODY_ANGLE_X;
		animator.Play(ani_idleState);

		animator.SetFloat("idleSpeed", currentActionSpeed);
	}
	
	
	/// <summary>
	/// 执行任务toAttack2
	/// </summary>
	private void toAttack2 () {
		// Picks one bullet type at random from the list loaded by loadLevelIni. Random.Range with
		// ints excludes the upper bound, so the index is valid for a non-empty list.
		int index = Random.Range(0, ownBulletIndexList2.Count);
		
		// The returned object is kept so toStateDead can stop it.
		bulletCreater2 = EnemyBulletCreator.Static.toCreateBullet(gameObject, bulletCreateVec2, ownBulletIndexList2[index], attackValue2, ownFiveElement);
	}
	
	/// <summary>
	/// 执行任务toAttack1
	/// </summary>
	private void toAttack1 () {
		int index = Random.Range(0, ownBulletIndexList1.Count);
		
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(gameObject, bulletCreateVec1, ownBulletIndexList1[index], attackValue1, ownFiveElement);
	}
	
	
	/// <summary>
	/// 执行任务1
	/// </summary>
	private void toCreaterEffectHit (Collider other) {
		// 创建被撞击的特效
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	
	/// <summary>
	/// 执行任务1
	/// </summary>
	private void toCreaterEffectSmite (Collider other) {
		// 创建被撞击的特效
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}

	/// <summary>
	/// 执行任务1
	/// </summary>
	private void toCreaterEffectDead (Collider other) {
		// 创建被撞击的特效
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}

	/// <summary>
	/// Applies damage through toHurt, then flashes and checks the HP thresholds as OnTriggerEnter
	/// does, but spawns no hit effects.
	/// </summary>
	public void toBigSkillHurt (float valueP) {
		if (isDead) {
			return;
		}
		
		
		// 大招肯定能砍死小boss，这个判断要有，不然肯定会有2次击杀判断
		toHurt(valueP);

		if (currentHp > 0) {
			if (!isBeAttack) {
				isBeAttack = true;
				
				Transform child = transform.GetChild(0);

				child.GetComponent<Renderer>().material.color = material_beAttack_Color;
				child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);

				Invoke("changeShader", 0.05f);
			}
			
			if (hpState == HP_STATE_NORMAL) {
				// Example: with totalHp 1000, HP 480 enters LOW at 1.0 times actionSpeedRate, and
				// a later HP of 190 enters DANGE at 1.1 times.
				if (currentHp < totalHp * 0.5f) {
					hpState = HP_STATE_LOW;
					currentActionSpeed = 1.0f * actionSpeedRate;
					toStateInjured();
				}
			} else if (hpState == HP_STATE_LOW) {
				if (currentHp < totalHp * 0.2f) {
					hpState = HP_STATE_DANGE;
					currentActionSpeed = 1.1f * actionSpeedRate;
					toStateInjured();
				}
			}
		} else {
			// Lethal damage flashes without the isBeAttack guard and then starts death.
			Transform child = transform.GetChild(0);

			child.GetComponent<Renderer>().material.color = material_beAttack_Color;
			child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
			
			Invoke("changeShader", 0.05f);
			
			toStateDead();
		}
	}


	public void toHurt (float valueP) {
		// HP may go below zero. At zero or below the bar is hidden; otherwise it gets the
		// remaining fraction, so 300 of 1000 sends 0.3. setBossHp must have been called before any
		// damage.
		currentHp -= valueP;
		
		if (currentHp <= 0) {
			bossHp.SendMessage("setIsBossShow", false);
		} else {
			bossHp.SendMessage("setBossPercent", currentHp / totalHp);
		}
	}
	
	public void setHeroId (int valueP) {
		heroId = valueP;
	}

	/// <summary>
	/// 碰撞触发 检查碰撞 checkCollider
	/// </summary>
	private void OnTriggerEnter (Collider other) {
		if (isDead) {
			return;
		}

		// The tag is matched by substring, so any tag containing playerBullet counts. The collider
		// manager is called before currentHp is read here.
		if (other.tag.Contains("playerBullet")) {
			
			PlayerBulletColliderManager.Static.toHandleBossCollider(other, gameObject);
			
			// 还处于没死亡状态
			if (currentHp > 0) {

				// 如果是第一次受伤，那么改变shader以显示被攻击到状态
				if (!isBeAttack) {
					isBeAttack = true;
					
					Transform child = transform.GetChild(0);
					
					child.GetComponent<Renderer>().material.color = material_beAttack_Color;
					child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
					
					Invoke("changeShader", 0.05f);
				}

				if (hpState == HP_STATE_NORMAL) {
					if (currentHp < totalHp * 0.5f) {
						hpState = HP_STATE_LOW;
						currentActionSpeed = 1.0f * actionSpeedRate;
						// 进入重伤状态
						toStateInjured();

						// Crossing a threshold spawns the smite effect; other hits spawn the
						// ordinary hit effect.
						toCreaterEffectSmite(other);
					} else {
						toCreaterEffectHit(other);
					}
				} else if (hpState == HP_STATE_LOW) {
					if (currentHp < totalHp * 0.2f) {
						hpState = HP_STATE_DANGE;
						currentActionSpeed = 1.1f * actionSpeedRate;
						// 进入重伤状态
						toStateInjured();

						toCreaterEffectSmite(other);
					} else {
						toCreaterEffectHit(other);
					}
				} else {
					toCreaterEffectHit(other);
				}
			} else {
				// 如果已死亡就会走到这里。

				toCreaterEffectDead(other);
				// toStateDead returns early if the boss is already dead, so the kill is reported
				// once.
				toStateDead();
			}
		}
	}
	
	
	// 状态
	// 死亡
	private void toStateDead () {
		// The kill is reported and active bullets are told to die before isDead is set.
		if (isDead) {
			return;
		}

		playerManagerScript.Static.receiveMessagePlayerKillBigBoss(heroId);
		
		if (bulletCreater1 != null && bulletCreater1.activeSelf) {
			bulletCreater1.SendMessage("toStateDead");
		}
		
		if (bulletCreater2 != null && bulletCreater2.activeSelf) {
			bulletCreater2.SendMessage("toStateDead");
		}
		
		isDead = true;
		
		currentState = STATE_DEAD;
		
		
		// 角色也要回到正常状态，摆正
		transform.rotation = Quaternion.Euler(new Vector3(0, transform.rotation.eulerAngles.y, 0));
		
		animator.Play(ani_deadState);
		
		// Detaching means parent movement no longer carries the body while the dead clip plays.
		transform.parent = null;

		GamePassManager.Static.toKillBigBoss();
	}

	// 改变shader
	private void changeShader () {
		// Runs by Invoke 0.05 seconds after a flash; clearing isBeAttack lets the next hit flash
		// again.
		isBeAttack = false;
		
		Transform child = transform.GetChild(0);
		
		child.GetComponent<Renderer>().material.color = material_normal_Color;
		child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_normal_Brigness);
	}

	// 强制使用大招3杀死Boss
	public void toForceDead () {
		if (!isDead) {
			// Taking away totalHp drives HP from any lower value to zero or below, so toHurt hides
			// the bar before death starts.
			toHurt(totalHp);
			toStateDead();
		}
	}
	
	// 设置boss的血条
	public void setBossHp (GameObject obj) {
		bossHp = obj;
	}

	// 加载关卡配置
	public void loadLevelIni (int level) {
	
		// "1000, 15, 20, 90, 800, 3, 0.3, 0.2, 0, -0.7, 0.3, 0, 1, 3, ジャマーA, 制圧砲B, 制圧砲A, イーターA"
		
		string[] iniData = GameEnemyIniManager.Static.getLevelEnemy("b021", level).Split(',');
		
		// The invariant culture makes a decimal point parse the same whatever the device locale.
		totalHp = float.Parse(iniData[INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;
		
		attackValue1 = float.Parse(iniData[INI_ATTACK_1], CultureInfo.InvariantCulture);
		attackValue2 = float.Parse(iniData[INI_ATTACK_2], CultureInfo.InvariantCulture);

		bodyAngleX = float.Parse(iniData[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse(iniData[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		
		actionSpeedRate = float.Parse(iniData[INI_ACTION_RATE], CultureInfo.InvariantCulture);
		// Starting speed is 0.8 times the configured rate; the injury thresholds later raise it.
		currentActionSpeed = 0.8f * actionSpeedRate;
		
		float vec1_x = float.Parse(iniData[INI_BULLET_1_P_X], CultureInfo.InvariantCulture);
		float vec1_y = float.Parse(iniData[INI_BULLET_1_P_Y], CultureInfo.InvariantCulture);
		float vec1_z = float.Parse(iniData[INI_BULLET_1_P_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1 = new Vector3(vec1_x, vec1_y, vec1_z);
		
		float vec2_x = float.Parse(iniData[INI_BULLET_2_P_X], CultureInfo.InvariantCulture);
		float vec2_y = float.Parse(iniData[INI_BULLET_2_P_Y], CultureInfo.InvariantCulture);
		float vec2_z = float.Parse(iniData[INI_BULLET_2_P_Z], CultureInfo.InvariantCulture);
		bulletCreateVec2 = new Vector3(vec2_x, vec2_y, vec2_z);

		// Counts of bullet names for each attack; they decide how many columns after column 13 are
		// read.
		int bullet1Total = int.Parse(iniData[INI_BULLET_1_TOTAL]);
		int bullet2Total = int.Parse(iniData[INI_BULLET_2_TOTAL]);

		// 单种子弹1种类初始化
		ownBulletIndexList1 = new List<int>();
		for (int i = 0; i < bullet1Total; i++) {
			// Example: totals of 2 and 3 give attack 1 columns 14 and 15.
			ownBulletIndexList1.Add(GameBulletManager.Static.getBulletIndex(iniData[14 + i]));
		}
		
		// 单种子弹2种类初始化
		ownBulletIndexList2 = new List<int>();
		for (int i = 0; i < bullet2Total; i++) {
			// With the same totals, attack 2 reads columns 16 to 18, just after attack 1's names.
			ownBulletIndexList2.Add(GameBulletManager.Static.getBulletIndex(iniData[14 + bullet1Total + i]));
		}
	}
}
