/*
 * Runs a boss enemy as a per-frame state machine whose transitions wait for the current Animator
 * clip to finish. Start plays the debut clip, and Update then dispatches on currentState through a
 * cycle: debut, an idle that tilts the boss and faces it toward the player, attack1, an idle that
 * turns to yaw 180, attack2, then an idle facing the player before attack1 repeats. Bullet
 * triggers or big-skill calls lower currentHp and flash the child renderer's material. They also
 * step an HP tier that raises currentActionSpeed and plays the injured clip, and at zero HP they
 * start the dead state, which destroys the object once its clip ends. loadLevelIni and setBossHp
 * must run before any damage or attack arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;

/// <summary>
/// Boss022的逻辑类.
/// 
/// 本BOSS有两种攻击
/// 		- 攻击1		面向角色发动
/// 		- 攻击2		转向背面发动
/// 攻击1和攻击2之间交替切换
/// 
/// 详细规则：
/// 	Boss出场动画是固定的
/// 	受到伤害时HP低于一定比例会加快动作速度
/// </summary>
public class enemy022LogicC : MonoBehaviour
{
		/// <summary>
		// 分辨用的参数用
		/// </summary>
		public const int ownFiveElement = 5;

		/// <summary>
		/// 当前的角色动画状态
		/// </summary>
		private const int STATE_WAIT_FOR = 0;
		/// <summary>
		/// State codes stored in currentState. runGameLogic dispatches on them, and a value with no
		/// case there makes the boss do nothing each frame.
		/// </summary>
		private const int STATE_DEBUT = 1;
		private const int STATE_ATTACK_1 = 2;
		private const int STATE_ATTACK_2 = 3;
		private const int STATE_STAND_STILL = 5;
		private const int STATE_STAND_STILL_2 = 6;
		private const int STATE_DEAD = 20;
		private const int STATE_RECYCLE = 30;
		private const int STATE_INJURED = 40;
		private const int STATE_CHECK_BODY_ANGLE_X = 60;

		/// <summary>
        /// 数值读取相关
        /// </summary>
        private const int INI_HP = 0;
        /// <summary>
        /// Positions in the comma-separated level record read by loadLevelIni. Entries after index
        /// 13 are bullet names, and the two totals give how many there are.
        /// </summary>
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
		/// 当前的状态
		/// </summary>
		private int currentState;

		// hp状态（正常）
		private int hpState;

		/// <summary>
		/// 当前的HP
		/// </summary>
		private float currentHp;

		/// <summary>
		/// 总HP
		/// </summary>
		private float totalHp;

		/// <summary>
		/// 动画状态逻辑器
		/// </summary>
		private Animator animator;

		/// <summary>
		/// 当前的ACTION的速度
		/// </summary>
		public float currentActionSpeed;

		/// <summary>
		/// 当前动画的频率
		/// </summary>
		public float actionSpeedRate;

		/// <summary>
		/// 是否在被打击
		/// </summary>
		private bool isBeAttack;
		
		/// <summary>
		/// 是否死掉了
		/// </summary>
		private bool isDead;

		/// <summary>
		/// rotate在照相馆下的速度
		/// </summary>
		public float restRotateSpeed;

		/// <summary>
		/// 照向角色的角度
		/// </summary>
		public float bodyAngleX;
		
		/// <summary>
		/// HP的百分比
		/// </summary>
		private float hpRate;
		
		/// <summary>
		/// First攻击所用的位置
		/// </summary>
		public Vector3 bulletCreateVec1;
		
		/// <summary>
		/// 自身的bullet1的Index
		/// </summary>
		private int ownBulletIndex1;
		
		/// <summary>
		/// 自身的bullet1的List
		/// </summary>
		private List<int> ownBulletIndexList1;
		
		/// <summary>
		/// bullet1的创建机
		/// </summary>
		private GameObject bulletCreater1;
		
		/// <summary>
		/// 子弹的破坏力1
		/// </summary>
		private float attackValue1;
		
		/// <summary>
		/// Second攻击所用的位置
		/// </summary>
		public Vector3 bulletCreateVec2;
		
		/// <summary>
		/// 自身的bullet2的Index
		/// </summary>
		private int ownBulletIndex2;
		
		/// <summary>
		/// 自身的bullet2的List
		/// </summary>
		private List<int> ownBulletIndexList2;
		
		/// <summary>
		/// bullet2的创建机
		/// </summary>
		private GameObject bulletCreater2;
		
		/// <summary>
		/// 子弹的破坏力2
		/// </summary>
		private float attackValue2;

		/// <summary>
		/// BOSS自身材质的正常亮度
		/// </summary>
		private float material_normal_Brigness;

		/// <summary>
		/// BOSS自身材质的正常颜色
		/// </summary>
		private Color material_normal_Color;

		/// <summary>
		/// BOSS自身材质的被攻击亮度
		/// </summary>
		private float material_beAttack_Brigness;

		/// <summary>
		/// BOSS自身材质的被攻击颜色
		/// </summary>
		private Color material_beAttack_Color;

		/// <summary>
		/// 杀死我的Hero的ID
		/// </summary>
		private int heroId;

		/// <summary>
		/// Boss血条控制
		/// </summary>
		private GameObject bossHp;

		/// <summary>
		/// 动画的hash
		/// </summary>
		private int ani_debutState = Animator.StringToHash("debut");
		/// <summary>
		/// Compared against layer 0's shortNameHash to confirm which clip is playing before its
		/// normalizedTime is trusted. The idle hash serves all three waiting states.
		/// </summary>
		private int ani_idleState = Animator.StringToHash("idle");
		private int ani_attackState1 = Animator.StringToHash("attack1");
		private int ani_attackState2 = Animator.StringToHash("attack2");
		private int ani_deadState = Animator.StringToHash("dead");
		private int ani_injuredState = Animator.StringToHash("injured");

		/// <summary>
		/// HP的Boss的状态
		/// </summary>
		private int HP_STATE_NORMAL = 1;
		/// <summary>
		/// Tiers only advance, from normal to low to danger, one step per damage check, and never
		/// move back.
		/// </summary>
		private int HP_STATE_LOW = 2;
		private int HP_STATE_DANGE = 3;


		void Start ()
		{	
			// The boss starts in the normal tier. The animator must be fetched before toStateDebut
			// calls Play on it.
			this.hpState = HP_STATE_NORMAL;
			// 初始的状态
			this.isBeAttack = false;
			// 初始状态不是死掉了的
			this.isDead = false;

			// 动画逻辑器的获得
			this.animator = gameObject.GetComponent<Animator>();
			// 初始化自身的shader
			initOwnShader();
			// 状态的转移
			toStateDebut();

		}

		/// <summary>
		/// trrigger设置:stateToInjured
		/// 
		/// BOSS受伤
		/// </summary>
		private void toStateInjured() {

			// Set before Play so the next Update routes to injuredLogic, which returns to the
			// face-player idle when this clip ends.
			this.currentState = STATE_INJURED;

			// Animation设置
			animator.Play(ani_injuredState);
			animator.SetFloat("injuredSpeed",currentActionSpeed);

		}

		/// <summary>
		/// trigger设置：stateToDebut
		/// 
		/// 出场状态
		/// </summary>
		private void toStateDebut() {

			this.currentState = STATE_DEBUT;
			// debutLogic waits for this clip to reach normalizedTime 1 before moving on.
			animator.Play(ani_debutState);

		}

		private void initOwnShader() {
			
			// Only the first child's renderer is read and later tinted. Renderer.material returns
			// that renderer's own material instance, so changes made through it leave the shared
			// asset alone.
			Transform childT = transform.GetChild(0);
			material_normal_Color = childT.GetComponent<Renderer>().material.color;
			material_normal_Brigness = childT.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
			
			material_beAttack_Color = material_normal_Color;
			// The hit flash keeps the normal colour and only raises the IBL intensity to 4, so the
			// flash is purely a brightness change.
			material_beAttack_Brigness = 4f;
			
		}


		void Update ()
		{

			// While the game is not playing, the boss neither advances states nor gets clamped.
			if(!GameStateManager.Static.getIsGamePlaying()) {
				return;
			}
			
			
			// 游戏逻辑
			runGameLogic(Time.deltaTime);
			
			// 修正输出
			if(transform.position.x < playerManagerScript.getRoadScopeMin()) {
				// The clamp runs after the state logic, keeping x within the road range from
				// playerManagerScript while y and z are kept.
				transform.position = new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
			}
			
			if(transform.position.x > playerManagerScript.getRoadScopeMax()) {
				transform.position = new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
			}
			

		}

		/// <summary>
		/// 游戏的业务逻辑
		/// </summary>
		/// <param name="timePassed">Time passed.</param>
		private void runGameLogic(float timePassed) {

			// A zero delta, as with Time.timeScale at 0, skips all state logic for the frame.
			if(timePassed == 0) {
				return;
			}

			switch(currentState) {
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
		/// 受伤逻辑
		/// </summary>
		/// <param name="timePassed">Time passed.</param>
		private void injuredLogic(float timePassed) {

			// Both checks are needed. Right after Play, the state info can still report the
			// previous clip until the animator updates, so matching the hash first keeps a stale
			// normalizedTime from ending this state early.
			if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_injuredState) {
				if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f) {
					toStateStandStill();
				}
			}

		}

		/// <summary>
		/// 死亡逻辑
		/// </summary>
		/// <param name="timePassed">Time passed.</param>
		private void deadLogic(float timePassed) {

			if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState) {
				if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f) {
					// Destroy runs only after the dead clip plays once. isDead already blocks
					// further damage while it plays.
					Destroy(gameObject);
				}
			}

		}

		/// <summary>
		/// 出场逻辑
		/// 正常状态
		/// </summary>
		/// <param name="timePassed">Time passed.</param>
		private void debutLogic(float timePassed) {
			
			if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_debutState) {
				if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f) {
					// Debut hands over to the tilt state, which plays idle and then enters
					// attack1.
					toStateCheckBodyAngleX();
				}
			}

		}

		/// <summary>
		/// 攻击1的逻辑
		/// </summary>
		/// <param name="timePassed">Time passed.</param>
		private void attack1Logic(float timePassed) {

			if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState1) {
				if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f) {
					// After attack1, the boss turns to yaw 180 during idle before attack2, which
					// gives the alternation between the two attacks.
					toStateStandStill2();
				}
			}
		}

		/// <summary>
		/// 攻击2的逻辑
		/// </summary>
		/// <param name="timePassed">Time passed.</param>
		private void attack2Logic(float timePassed) {
			
			if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState2) {
				if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f) {
					// After attack2, the boss turns back toward the player during idle and then
					// attacks with attack1 again.
					toStateStandStill();
				}
			}
		}


		/// <summary>
		/// StandStill逻辑
		/// </summary>
		/// <param name="timePassed">Time passed.</param>
		private void standStillLogic(float timePassed) {

			// 进行旋转的角度计算，向玩家靠近
			Vector3 enemyDiff1 = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition() - transform.position;

			// 计算欧拉角
			Quaternion quaterValue1 = DalmebexMathTools.Static.getQuaternion(enemyDiff1);
			// 根据四元数获得欧拉角
			float angleY1 = quaterValue1.eulerAngles.y;

			// 计算旋转需要的时间
			float delTime1 = Mathf.Abs(angleY1 - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;
			
			// The Lerp fraction is timePassed divided by an estimated turn time. Example: target
			// yaw 90 from yaw 0, restRotateSpeed 180 and currentActionSpeed 0.8 give delTime1 = 90
			// / 180 * 0.8 = 0.4, so a 0.02 s frame moves 0.05 of the way. A larger
			// currentActionSpeed lengthens delTime1 and so slows the turn per frame. When the yaws
			// match, delTime1 is 0 and the fraction is infinite, which Quaternion.Lerp clamps to
			// 1.
			transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,angleY1,0)),timePassed/delTime1);



			// The turn continues every frame until the idle clip ends, whether or not the target
			// yaw has been reached.
			if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState) {
				if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f) {
					toStateAttack1();
				}
			}

		}

		/// <summary>
		/// standStill逻辑2（角色后方）
		/// </summary>
		/// <param name="timePassed">Time passed.</param>
		private void standStill2Logic(float timePassed) {

			// A fixed world yaw of 180 rather than a player-relative direction. Pitch stays at
			// bodyAngleX.
			float angleY2 = 180f;

			// 计算旋转需要的时间
			float delTime2 = Mathf.Abs(angleY2 - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;
			
			// Same timing rule as standStillLogic. At yaw 0 with restRotateSpeed 180 and
			// currentActionSpeed 1, delTime2 = 180 / 180 * 1 = 1, so each frame covers a
			// timePassed fraction of the remaining rotation.
			transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,angleY2,0)),timePassed/delTime2);
			
			
			if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState) {
				if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f) {
					toStateAttack2();
				}
			}
		}

        /// <summary>
        /// chekcBodyAngleX逻辑
        /// </summary>
        /// <param name="timePassed">Time passed.</param>
        private void checkBodyAngleXLogic(float timePassed) {

			// 进行照相角度增加
			float currentBodyAngleX = bodyAngleX * animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			// Pitch ramps with idle progress. With bodyAngleX 20, normalizedTime 0.5 gives a 10
			// degree tilt, reaching 20 when the clip ends. Yaw and roll are kept from the current
			// rotation.
			transform.rotation = Quaternion.Euler(new Vector3(currentBodyAngleX,transform.eulerAngles.y,transform.eulerAngles.z));
			
			// BOSS正常转向玩家
			// 进行旋转的角度计算，向玩家靠近
			Vector3 enemyDiff2 = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition() - transform.position;
			
			// 计算欧拉角
			Quaternion quaterValue2 = DalmebexMathTools.Static.getQuaternion(enemyDiff2);
			// 根据四元数获得欧拉角
			float angleY2 = quaterValue2.eulerAngles.y;
			
			// 计算旋转需要的时间
			float delTime2 = Mathf.Abs(angleY2 - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;
			
			// Uses the pitch just set above rather than bodyAngleX, so the tilt keeps ramping
			// while the yaw eases toward the middle player.
			transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x,angleY2,0)),timePassed/delTime2);
			
			
			if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState) {
				if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f) {
					// This path is entered only once, from debut. Later cycles reach attack1
					// through toStateStandStill instead.
					toStateAttack1();
				}
			}

        }

		/// <summary>
		/// 2012.9.6
		/// change state : stateToAttack1
		///  state from stand to attack 1
		/// </summary>
		private void toStateAttack1() {
			
			// 状态的变化
			currentState = STATE_ATTACK_1;
			
			// 动画逻辑器变化
			animator.Play(ani_attackState1);
			// The shared attackSpeed parameter carries the current tier speed into whichever
			// attack clip plays.
			animator.SetFloat("attackSpeed",currentActionSpeed);
			
		}

		/// <summary>
		/// 2012.9.9
		/// change state : stateToAttack2
		///  state from standStill to attack 2
		/// </summary>
		private void toStateAttack2() {
			
			// 状态的变化
			currentState = STATE_ATTACK_2;
			
			// 动画逻辑器变化
			animator.Play(ani_attackState2);
			animator.SetFloat("attackSpeed",currentActionSpeed);
			
		}

		/// <summary>
		/// change state : stateToStandStill
		/// state from attack2 and injured to standStill
		/// </summary>
		private void toStateStandStill() {
			
			// 状态的变化
			currentState = STATE_STAND_STILL;
			
			// 动画逻辑器变化
			animator.Play(ani_idleState);
			// idleSpeed is set on every idle entry, so a tier change made during injured takes
			// effect in the next idle.
			animator.SetFloat("idleSpeed",currentActionSpeed);

		}
		
		/// <summary>
		/// change stae : stateToStandStill2
		/// state from attack1 to stand2
		/// </summary>
		private void toStateStandStill2() {
			
			// 状态的变化
			currentState = STATE_STAND_STILL_2;
			
			// 动画逻辑器变化
			animator.Play(ani_idleState);
			// Plays the same idle clip as the other waiting states. Only currentState decides that
			// the boss turns to yaw 180 and follows with attack2.
			animator.SetFloat("idleSpeed",currentActionSpeed);
			
		}

		/// <summary>
		/// change stae : stateToCheckBodyAngleX
		/// state from debut to checkBodyAngleX
		/// </summary>
		private void toStateCheckBodyAngleX() {
			
			// 状态的变化
			currentState = STATE_CHECK_BODY_ANGLE_X;
			
			// 动画逻辑器变化
			animator.Play(ani_idleState);
			// Entered from debut only. The idle clip here also times the pitch ramp in
			// checkBodyAngleXLogic.
			animator.SetFloat("idleSpeed",currentActionSpeed);
			
		}


		/// <summary>
		/// 攻击2的处理
		/// </summary>
		private void toAttack2() {
			
			// Random.Range with int arguments excludes the upper bound, so index is a valid list
			// position. With an empty list there is no valid index and the lookup throws. The
			// returned object is kept so that toStateDead can stop it.
			int index = UnityEngine.Random.Range (0, ownBulletIndexList2.Count);
			
			// 创建子弹
			bulletCreater2 = EnemyBulletCreator.Static.toCreateBullet (gameObject, bulletCreateVec2, 
			                                                           ownBulletIndexList2[index],attackValue2,ownFiveElement);

		}

		/// <summary>
		/// 攻击1的处理
		/// </summary>
		private void toAttack1() {

			// Picks uniformly among the bullet kinds named in the level record. Only the latest
			// creator is kept in bulletCreater1, so that is the one toStateDead reaches.
			int index = UnityEngine.Random.Range (0, ownBulletIndexList1.Count);
			
			// 创建子弹
			bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet (gameObject, bulletCreateVec1, 
			                                                           ownBulletIndexList1[index],attackValue1,ownFiveElement);

		}

        /// <summary>
        /// 到创建击打特效
        /// </summary>
        /// <param name="other">Other.</param>
        private void toCreaterEffectHit(Collider other) {

            // The effect spawns at the colliding object's position, not on the boss.
            GameEffectCreator.Static.toCreateEffectHit(other.transform.position);

        }

        /// <summary>
        /// 到创建猛击特效
        /// </summary>
        /// <param name="other">Other.</param>
        private void toCreaterEffectSmite(Collider other) {

            GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);

        }

        /// <summary>
        /// 到创建一波带走特效
        /// </summary>
        /// <param name="other">Other.</param>
        private void toCreaterEffectDead(Collider other) {
            
            GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
            
        }



		///<summary>
		/// 大招伤害
		/// </summary>
		public void toBigSkillHurt(float valueP) {

			// A dead boss ignores further big-skill damage, so the death path below runs at most
			// once from here.
			if(isDead) {
				return;
			}

			// toHurt lowers currentHp and updates the HP bar first, so the checks below read the
			// reduced value.
			toHurt(valueP);
			if(currentHp > 0) {
				// 受到攻击
				if(!isBeAttack) {
					// 装置被攻击的标志
					isBeAttack = true;
					
					// 变更自身shader的颜色和亮度
					Transform childT = transform.GetChild(0);
					childT.GetComponent<Renderer>().material.color = material_beAttack_Color;
					childT.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					
					// 开始调动shder回复
					Invoke("changeShader", 0.05f);
				}

				// 根据HP的情况来决定是否变化动画速度
				if(hpState == HP_STATE_NORMAL) {
					// Tiers advance one step per hit. Example: with totalHp 1000, a hit from 600
					// to 150 only moves normal to low, and the next hit while HP is under 200
					// moves low to danger.
					if(currentHp < totalHp * 0.5f) {
						hpState = HP_STATE_LOW;
						
						// Each tier resets speed from actionSpeedRate: 0.8x at first, 1x at low
						// and 1.1x at danger. With a rate of 1.5, these are 1.2, 1.5 and 1.65.
						this.currentActionSpeed = 1f * actionSpeedRate;
						// toStateInjured interrupts whatever state was running, including an
						// attack, and afterwards returns through toStateStandStill.
						toStateInjured();
					}
				} else if(hpState == HP_STATE_LOW) {
					if(currentHp < totalHp * 0.2f) {
						hpState = HP_STATE_DANGE;
						this.currentActionSpeed = 1.1f * actionSpeedRate;
						toStateInjured();
					}
				}

			} else {

				// 变更自身shader的颜色和亮度
				Transform childT = transform.GetChild(0);
				childT.GetComponent<Renderer>().material.color = material_beAttack_Color;
				childT.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				
				// 开始调动shder回复
				Invoke("changeShader", 0.05f);

				// The isDead guard inside toStateDead keeps this from running twice.
				toStateDead();
			}

		}

		///<summary>
		/// 造成伤害
		/// </summary>
		public void toHurt(float valueP) {
			// No lower bound is kept, so currentHp can go negative, and any value at or below zero
			// counts as dead.
			currentHp -= valueP;

			if(currentHp <= 0) {
				// The bar receives these calls by method name through SendMessage. bossHp must be
				// set by setBossHp before the first damage.
				this.bossHp.SendMessage("setIsBossShow",false);
			} else {
				// 计算hp的百分比
				this.bossHp.SendMessage("setBossPercent",currentHp/totalHp);
			}
		}

		/// <summary>
		/// 设置HeroId
		/// </summary>
		/// <param name="valueP">Value p.</param>
		public void setHeroId(int valueP) {
			// Stored for toStateDead, which reports this id to playerManagerScript when the boss
			// dies.
			heroId = valueP;
		}

		void OnTriggerEnter(Collider other){

			if(isDead) {
				return;
			}

			// Any tag containing this substring qualifies, so several bullet tag variants share
			// this path.
			if(other.tag.Contains("playerBullet")) {
				
				// 统一进行子弹类型处理
				PlayerBulletColliderManager.Static.toHandleBossCollider(other,gameObject);

				// HP is checked only after the shared handler returns, so the tier and death logic
				// see whatever that call changed.
				if(currentHp > 0) {
					// 受到攻击
					if(!isBeAttack) {
						// 装置被攻击的标志
						isBeAttack = true;
						
						// 变更自身shader的颜色和亮度
						Transform childT = transform.GetChild(0);
						childT.GetComponent<Renderer>().material.color = material_beAttack_Color;
						childT.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
						
						// 开始调动shder回复
						Invoke("changeShader", 0.05f);
					}
					
					// 根据HP的情况来决定是否变化动画速度
					if(hpState == HP_STATE_NORMAL) {
						// Uses the same 50% and 20% thresholds as toBigSkillHurt. A bullet hit
						// also picks the effect: smite when the tier changes, the plain hit effect
						// otherwise.
						if(currentHp < totalHp * 0.5f) {
							hpState = HP_STATE_LOW;

							this.currentActionSpeed = 1f * actionSpeedRate;
							toStateInjured();
						
							toCreaterEffectSmite(other);
						} else {
							toCreaterEffectHit(other);
						}
					} else if(hpState == HP_STATE_LOW) {
						if(currentHp < totalHp * 0.2f) {
							hpState = HP_STATE_DANGE;
							this.currentActionSpeed = 1.1f * actionSpeedRate;
							toStateInjured();

							toCreaterEffectSmite(other);
						} else {
							toCreaterEffectHit(other);
						}
					} else {

						toCreaterEffectHit(other);

					}
					
				} else {

					// At zero or less HP, an effect spawns and the boss enters the dead state.
					// isDead then makes later triggers return at once.
					toCreaterEffectDead(other);
					
					toStateDead();
				}

			}
		}

		/// <summary>
		/// 死掉
		/// </summary>
		private void toStateDead() {
			
			// The guard makes repeated calls from bullets, big skills and toForceDead report and
			// count the kill only once.
			if(isDead) {
				return;
			}

			// 通知给玩家的活动管理器，BOSS被消灭了
			playerManagerScript.Static.receiveMessagePlayerKillBigBoss(heroId);

			// bullet正常都是爆炸的，但是为了安全，这里我们在销毁一次
			if(bulletCreater1 != null && bulletCreater1.activeSelf) {
				// Each bullet creator is reached only if it still exists and is active.
				bulletCreater1.SendMessage("toStateDead");
			}
			
			if(bulletCreater2 != null && bulletCreater2.activeSelf) {
				bulletCreater2.SendMessage("toStateDead");
			}

			// 死掉的标志
			this.isDead = true;
			
			// 状态迁移
			this.currentState = STATE_DEAD;

			// 摆正角度
			transform.rotation = Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));

			// Pitch and roll were zeroed just above so the dead clip plays upright. deadLogic
			// destroys the object when this clip ends.
			animator.Play(ani_deadState);
        
			// 解除对chara的附属
            transform.parent = null;
		
			// 关卡通过的管理器中加入消灭一个BOSS
			GamePassManager.Static.toKillBigBoss();

		}

		private void changeShader() {
			// Clearing the flag lets the next hit start a new flash. The restore uses the colour
			// and brightness captured by initOwnShader.
			isBeAttack = false;
			
			Transform childT = transform.GetChild(0);
			childT.GetComponent<Renderer>().material.color = material_normal_Color;
			childT.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
			
		}

        /// <summary>
        /// 特殊处理等所有hp清零成死亡状态
        /// </summary>
        public void toForceDead() {

            if(!isDead) {
				// Hurting by totalHp brings currentHp to zero or below, since it starts at totalHp
				// and only falls. That hides the bar before the death transition.
				toHurt(totalHp);
				toStateDead();
			}
            
		}

		/// <summary>
		/// 设置Boss血条控制
		/// </summary>
		/// <param name="obj">Object.</param>
		public void setBossHp(GameObject obj) {
			this.bossHp = obj;
		}

		/// <summary>
		/// 数值读取
		/// </summary>
		/// <param name="level">Level.</param>
		public void loadLevelIni(int level) {
			
			// The record is split on commas only. The float fields are parsed with the invariant
			// culture, so a dot decimal works under any locale.
			string [] str = GameEnemyIniManager.Static.getLevelEnemy("b022",level).Split(new char[]{','});

            totalHp = float.Parse(str[INI_HP], CultureInfo.InvariantCulture);
            currentHp = totalHp;

            attackValue1 = float.Parse(str[INI_ATTACK_1], CultureInfo.InvariantCulture);
            attackValue2 = float.Parse(str[INI_ATTACK_2], CultureInfo.InvariantCulture);

            bodyAngleX = float.Parse(str[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);

            restRotateSpeed = float.Parse(str[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);

			actionSpeedRate = float.Parse(str[INI_ACTION_RATE], CultureInfo.InvariantCulture);
			// Speed starts at 0.8 times the level rate, and the HP tiers later raise it to 1 and
			// 1.1 times.
			currentActionSpeed = 0.8f * actionSpeedRate;

            float bullet1PositionX = float.Parse(str[INI_BULLET_1_P_X], CultureInfo.InvariantCulture);
            float bullet1PositionY = float.Parse(str[INI_BULLET_1_P_Y], CultureInfo.InvariantCulture);
            float bullet1PositionZ = float.Parse(str[INI_BULLET_1_P_Z], CultureInfo.InvariantCulture);
            bulletCreateVec1 = new Vector3(bullet1PositionX,bullet1PositionY,bullet1PositionZ);

            float bullet2PositionX = float.Parse(str[INI_BULLET_2_P_X], CultureInfo.InvariantCulture);
            float bullet2PositionY = float.Parse(str[INI_BULLET_2_P_Y], CultureInfo.InvariantCulture);
            float bullet2PositionZ = float.Parse(str[INI_BULLET_2_P_Z], CultureInfo.InvariantCulture);
			bulletCreateVec2 = new Vector3(bullet2PositionX,bullet2PositionY,bullet2PositionZ);

            // Each total must not exceed the names present in the record, or the reads below go
            // past the end of the array and throw.
            int bulletTotal1 = int.Parse(str[INI_BULLET_1_TOTAL]);
            int bulletTotal2 = int.Parse(str[INI_BULLET_2_TOTAL]);

			ownBulletIndexList1 = new List<int>();
			for(int i = 0; i < bulletTotal1; i++) {
				// GameBulletManager turns each name into an index. These indices are what
				// toAttack1 passes to the bullet creator.
				ownBulletIndexList1.Add(GameBulletManager.Static.getBulletIndex(str[14+i]));
			}

			ownBulletIndexList2 = new List<int>();
			for(int i = 0; i < bulletTotal2; i++) {
				// The names follow one after another. With totals 2 and 1, list 1 reads str[14]
				// and str[15], and list 2 reads str[16].
				ownBulletIndexList2.Add(GameBulletManager.Static.getBulletIndex(str[14+bulletTotal1+i]));
			}
		}


}
