/*
 * Runs a boss enemy as a state machine driven by its Animator. Each state waits for its clip to
 * reach normalizedTime 1 and then moves on, giving the loop debut → pitch-in idle → attack1 → idle
 * turning to yaw 180 → attack2 → idle facing the player → attack1. Damage arrives either through
 * trigger hits or direct calls. Each hit lowers currentHp, updates the boss health bar object,
 * flashes the material, and may step the HP tier up, which speeds actions and plays the injured
 * clip. loadLevelIni and setBossHp have to run before attacks or damage, because these read the
 * lists and the bar object they set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// 飞机的逻辑
/// </summary>

public class enemy060LogicC: MonoBehaviour
{
	
	/// <summary>
	/// Passed as the last argument of every EnemyBulletCreator.toCreateBullet call made here.
	/// </summary>
	public const int ownFiveElement = 2;
	
	//状态
	private const int STATE_WAIT_FOR		= 0;
	/// <summary>
	/// Values held in currentState; runGameLogic dispatches on them, and STATE_WAIT_FOR and
	/// STATE_RECYCLE have no case there, so they do nothing per frame.
	/// </summary>
	private const int STATE_DEBUT 			= 1;
	private const int STATE_ATTACK_1		= 2;
	private const int STATE_ATTACK_2		= 3;
	private const int STATE_STAND_STILL		= 5;
	private const int STATE_STAND_STILL_2	= 6;
	private const int STATE_DEAD			= 20;
	private const int STATE_RECYCLE			= 30;
	private const int STATE_INJURED			= 40;
	private const int STATE_CHECK_BODY_ANGLE_X		= 60;
	
	//动画类型	
	private int ani_debutState 	= Animator.StringToHash ("debut");
	private int ani_idleState 	= Animator.StringToHash ("idle");
	private int ani_attackState1	= Animator.StringToHash ("attack1");
	private int ani_attackState2	= Animator.StringToHash ("attack2");
	private int ani_deadState	= Animator.StringToHash ("dead");
	private int ani_injuredState	= Animator.StringToHash ("injured");
	
	/// <summary>
	/// Positions of fixed fields in the comma-separated level string read by loadLevelIni; bullet
	/// names follow from position 14 onward.
	/// </summary>
	private const int INI_HP				= 0;
	private const int INI_ATTACK_1			= 1;
	private const int INI_ATTACK_2			= 2;
	private const int INI_BODY_ANGLE_X		= 3;
	private const int INI_REST_ROTATE_SPEED	= 4;
	private const int INI_ACTION_RATE		= 5;
	private const int INI_BULLET_1_P_X		= 6;
	private const int INI_BULLET_1_P_Y		= 7;
	private const int INI_BULLET_1_P_Z		= 8;
	private const int INI_BULLET_2_P_X		= 9;
	private const int INI_BULLET_2_P_Y		= 10;
	private const int INI_BULLET_2_P_Z		= 11;
	private const int INI_BULLET_1_TOTAL	= 12;
	private const int INI_BULLET_2_TOTAL	= 13;

	//状态机状态
	private int currentState;
	
	/// <summary>
	/// HP tiers only move forward: NORMAL to LOW below 50% of totalHp, then LOW to DANGE below 20%,
	/// at most one step per hit.
	/// </summary>
	private int		HP_STATE_NORMAL	= 1;
	private int		HP_STATE_LOW	= 2;
	private int		HP_STATE_DANGE	= 3;
	
	private int hpState;
	
	/// <summary>
	/// Lowered by toHurt; totalHp is set only by loadLevelIni, so both stay 0 until it runs.
	/// </summary>
	private float currentHp;
	private float totalHp;
	
	private Animator animator;			//动画器

	/// <summary>
	/// Rate passed to the animator speed parameters and used in the turn interpolation; starts at
	/// 0.8×actionSpeedRate and is raised to 1.0× and then 1.1× as HP tiers advance.
	/// </summary>
	public float 		currentActionSpeed;
	public float 		actionSpeedRate;

	/// <summary>
	/// True while a damage flash is pending, so further hits during the 0.05 s window don't
	/// schedule another changeShader.
	/// </summary>
	private bool isBeAttack;

	private bool isDead;

	/// <summary>
	/// Divisor in the turn timing: a larger value gives a smaller deltaNum, so the turn toward the
	/// target yaw is faster.
	/// </summary>
	public float restRotateSpeed;

	/// <summary>
	/// Pitch the body holds while idling; checkBodyAngleXLogic ramps toward it, and toStateDead
	/// resets pitch to 0.
	/// </summary>
	public float bodyAngleX;
	private float hpRate;

	//子弹发射口
	public Vector3 bulletCreateVec1;
	private int 			ownBulletIndex1;
	/// <summary>
	/// Bullet indexes filled by loadLevelIni; toAttack1 and toAttack2 pick one at random per shot.
	/// </summary>
	private List<int> 		ownBulletIndexList1;
	private GameObject		bulletCreater1 = null;
	private float				attackValue1;

	public Vector3 bulletCreateVec2;
	private int 			ownBulletIndex2;
	private List<int> 		ownBulletIndexList2;
	private GameObject		bulletCreater2 = null;
	private float				attackValue2;

	/// <summary>
	/// Normal values are captured once from the first child's material; the hit color is the same
	/// as the normal color, so the flash changes only the intensity, to 4.0.
	/// </summary>
	private float material_normal_Brigness;
	private Color material_normal_Color;
	private float 			material_beAttack_Brigness;
	private Color			material_beAttack_Color;
	
	private int heroId;
	/// <summary>
	/// Health bar object that toHurt messages on every hit; it must be set through setBossHp before
	/// damage, or SendMessage is called on null.
	/// </summary>
	private GameObject bossHp;
	
	/// <summary>
	/// Start doesn't load level data; HP, speeds and bullet lists come from loadLevelIni.
	/// </summary>
	void Start ()
	{
		hpState = HP_STATE_NORMAL;
		isBeAttack = false;
		isDead = false;
		
		animator = gameObject.GetComponent<Animator> ();
		
		// Captures material values before any hit can flash the material and before changeShader
		// restores them.
		initOwnShader ();
		
		toStateDebut ();
	}
	
	/// <summary>
	/// Plays the injured clip; injuredLogic then returns to STATE_STAND_STILL, which faces the
	/// player, whatever state the hit interrupted.
	/// </summary>
	void toStateInjured ()
	{
		currentState = STATE_INJURED;
		animator.Play (ani_injuredState);
		animator.SetFloat("injuredSpeed", currentActionSpeed);
	}

	void toStateDebut ()
	{
		currentState = STATE_DEBUT;
		animator.Play (ani_debutState);
	}
	
	void initOwnShader ()
	{
		Transform geometryRoot = this.transform.GetChild(0);
		
		material_normal_Color = geometryRoot.GetComponent<Renderer>().material.color;
		material_normal_Brigness = geometryRoot.GetComponent<Renderer> ().material.GetFloat ("_V_CW_IBL_Intensity");
		material_beAttack_Color = material_normal_Color;
		material_beAttack_Brigness = 4.0f;
	}
	
	/// <summary>
	/// Logic is skipped while the game isn't playing; afterwards x is clamped into the road range
	/// that playerManagerScript reports, so position changes during the frame can't leave the boss
	/// outside the road.
	/// </summary>
	void Update ()
	{
		if (GameStateManager.Static.getIsGamePlaying () == false) {
			return;
		}
		
		runGameLogic (Time.deltaTime);

		if (this.transform.position.x < playerManagerScript.getRoadScopeMin())
		{
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin(),
			                                      this.transform.position.y,
			                                      this.transform.position.z);
		}
		
		if (this.transform.position.x > playerManagerScript.getRoadScopeMax())
		{
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax(),
			                                      this.transform.position.y,
			                                      this.transform.position.z);
		}
	}
	
	void runGameLogic (float timePassed)
	{
		if (timePassed == 0) { //游戏暂停的话，时间不再流逝，什么动作都会停止
			return;
		}
		
		// A clip counts as finished only once the animator reports that clip's own hash, which
		// keeps the previous clip's normalizedTime from ending a state early right after Play.
		switch (currentState) {
		case STATE_DEBUT:
			debutLogic (timePassed);
			break;
		
		case STATE_STAND_STILL:
			standStillLogic (timePassed);
			break;
		
		case STATE_STAND_STILL_2:
			standStill2Logic (timePassed);
			break;
			
		case STATE_CHECK_BODY_ANGLE_X:
			checkBodyAngleXLogic(timePassed);
			break;

		case STATE_ATTACK_1:
			attack1Logic (timePassed);
			break;
			
		case STATE_ATTACK_2:
			attack2Logic (timePassed);
			break;
				
		case STATE_DEAD:
			deadLogic (timePassed);
			break;
			
		case STATE_INJURED:
			injuredLogic (timePassed);
			break;
		}
	}

	void injuredLogic (float timePassed)
	{
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_injuredState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
				toStateStandStill ();
			}
		}
	}

	/// <summary>
	/// Destroys the object once the dead clip has run once; toStateDead has already detached it
	/// from its parent.
	/// </summary>
	void deadLogic (float timePassed)
	{
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_deadState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
				Destroy(this.gameObject);
			}
		}
	}
	
	/// <summary>
	/// After the debut clip the boss goes to the pitch-in idle, not to an attack.
	/// </summary>
	void debutLogic (float timePassed)
	{
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_debutState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
				toStateCheckBodyAngleX();
			}
		}
	}
	
	void attack1Logic (float timePassed)
	{
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_attackState1) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
				toStateStandStill2 ();
			} 
		}
	}
	
	void attack2Logic (float timePassed)
	{
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_attackState2) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
				toStateStandStill ();
			} 
		}
	}
	
	/// <summary>
	/// Turns the body toward the middle player while idling, then starts attack1 when the idle clip
	/// ends.
	/// </summary>
	void standStillLogic (float timePassed)
	{
		//朝向玩家
		Vector3 playerPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion playerQua = DalmebexMathTools.Static.getQuaternion (playerPosition-this.transform.position);
		float towardsY = playerQua.eulerAngles.y;
		
		// Time to cover the remaining yaw gap, using raw Euler values that don't wrap: for a 90°
		// gap, restRotateSpeed 180 and speed 1, deltaNum is 0.5, and a 0.016 s frame lerps 3.2% of
		// the way. A gap of 0 makes the factor infinite, which Lerp clamps to 1.
		float deltaNum = Mathf.Abs (towardsY-this.transform.rotation.eulerAngles.y)/restRotateSpeed*currentActionSpeed;
		// Pitch is held at bodyAngleX and roll at 0 while yaw eases toward the target.
		this.transform.rotation = Quaternion.Lerp (this.transform.rotation,
		                                           Quaternion.Euler(new Vector3(bodyAngleX, towardsY, 0)),
		                                           timePassed/deltaNum);
			

		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
				toStateAttack1 ();
			} 
		}
	}
		
	/// <summary>
	/// Same easing as standStillLogic, but toward fixed yaw 180 instead of the player; when the
	/// idle clip ends it leads to attack2.
	/// </summary>
	void standStill2Logic (float timePassed)
	{
		float towardsY = 180.0f;
		float deltaNum = Mathf.Abs (towardsY-this.transform.rotation.eulerAngles.y)/restRotateSpeed*currentActionSpeed;
		this.transform.rotation = Quaternion.Lerp (this.transform.rotation,
		                                           Quaternion.Euler(new Vector3(bodyAngleX, towardsY, 0)),
		                                           timePassed/deltaNum);


		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
				toStateAttack2();
			} 
		}
	}

	void checkBodyAngleXLogic (float timePassed)
	{
		// Pitch grows with idle progress, for example bodyAngleX 20 at normalizedTime 0.5 gives
		// 10°, and it reaches full bodyAngleX as the clip finishes.
		float angleX = this.bodyAngleX*animator.GetCurrentAnimatorStateInfo (0).normalizedTime;
		this.transform.rotation = Quaternion.Euler(new Vector3(angleX,
		                                                     this.transform.eulerAngles.y,
		                                                     this.transform.eulerAngles.z));
		
		//朝向玩家
		Vector3 playerPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion playerQua = DalmebexMathTools.Static.getQuaternion (playerPosition-this.transform.position);
		float towardsY = playerQua.eulerAngles.y;
		
		// Yaw turns toward the player while the pitch just set is kept.
		float deltaNum = Mathf.Abs (towardsY-this.transform.rotation.eulerAngles.y)/restRotateSpeed*currentActionSpeed;
		this.transform.rotation = Quaternion.Lerp (this.transform.rotation,
		                                           Quaternion.Euler(new Vector3(this.transform.rotation.eulerAngles.x, towardsY, 0)),
		                                           timePassed/deltaNum);

		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
				toStateAttack1 ();
			} 
		}
	}
	
	/// <summary>
	/// Entering an attack only plays its clip; bullets are fired by toAttack1 and toAttack2, which
	/// nothing in this class calls.
	/// </summary>
	void toStateAttack1 ()
	{
		currentState = STATE_ATTACK_1;
		animator.Play (ani_attackState1);
		animator.SetFloat("attackSpeed", currentActionSpeed);
	}
		
	void toStateAttack2 ()
	{
		currentState = STATE_ATTACK_2;
		animator.Play (ani_attackState2);
		animator.SetFloat("attackSpeed", currentActionSpeed);
	}

	/// <summary>
	/// STATE_STAND_STILL, STATE_STAND_STILL_2 and STATE_CHECK_BODY_ANGLE_X all play the idle clip,
	/// and only the per-frame logic of each state tells them apart.
	/// </summary>
	void toStateStandStill ()
	{
		currentState = STATE_STAND_STILL;
		animator.Play (ani_idleState);
		animator.SetFloat("idleSpeed", currentActionSpeed);
	}
	
	void toStateStandStill2 ()
	{
		currentState = STATE_STAND_STILL_2;
		animator.Play (ani_idleState);
		animator.SetFloat("idleSpeed", currentActionSpeed);
	}
	
	void toStateCheckBodyAngleX ()
	{
		currentState = STATE_CHECK_BODY_ANGLE_X;
		animator.Play (ani_idleState);
		animator.SetFloat("idleSpeed", currentActionSpeed);
	}
		
	/// <summary>
	/// Keeps the created bullet object in bulletCreater2 so that toStateDead can kill it.
	/// </summary>
	void toAttack2 ()
	{
		// Integer Random.Range excludes the upper bound, so any list entry can be chosen; an empty
		// list makes the index lookup throw.
		int indexB = UnityEngine.Random.Range(0, this.ownBulletIndexList2.Count);
		bulletCreater2 = EnemyBulletCreator.Static.toCreateBullet(this.gameObject, 
		                                                          bulletCreateVec2, 
		                                                          ownBulletIndexList2[indexB], 
		                                                          attackValue2,
		                                                          ownFiveElement);
	}


	void toAttack1 ()
	{
		int indexA = UnityEngine.Random.Range(0, this.ownBulletIndexList1.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(this.gameObject, 
		                                                          bulletCreateVec1, 
		                                                          ownBulletIndexList1[indexA], 
		                                                          	attackValue1,
		                                                         ownFiveElement);
	}

	void toCreaterEffectHit (Collider other)
	{
		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
	}

	void toCreaterEffectSmite (Collider other)
	{
		GameEffectCreator.Static.toCreateEffectSmite (other.transform.position);
	}
	
	void toCreaterEffectDead (Collider other)
	{
		GameEffectCreator.Static.toCreateEffectSmite (other.transform.position);
	}


	
	/// <summary>
	/// Damage path that doesn't come from a collider; it mirrors OnTriggerEnter but creates no hit
	/// effects.
	/// </summary>
	public void toBigSkillHurt (float valueP)
	{
		if (isDead) {
			return;
		}
		
		toHurt (valueP);
		if (currentHp > 0) {
			// Switches to the hit intensity and schedules changeShader to restore the normal look
			// after 0.05 s.
			if (isBeAttack == false) {
				isBeAttack = true;
				
				Transform geometryRoot = this.transform.GetChild(0);
				geometryRoot.GetComponent<Renderer> ().material.color = material_beAttack_Color;
				geometryRoot.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				Invoke ("changeShader", 0.05f);
			}
			
			// Example with totalHp 1000: a hit to 450 moves NORMAL to LOW; a hit from 600 straight
			// to 100 also only reaches LOW, and the next hit moves it on to DANGE.
			if (hpState == HP_STATE_NORMAL) {
				if (currentHp < totalHp*0.5f) {
					hpState = HP_STATE_LOW;
					currentActionSpeed = 1.0f*actionSpeedRate;
					toStateInjured();
				}
			} else if (hpState == HP_STATE_LOW) {
				if (currentHp < totalHp*0.2f) {
					hpState = HP_STATE_DANGE;
					currentActionSpeed = 1.1f*actionSpeedRate;
					toStateInjured();
				}
			}
		} else {
			Transform geometryRoot = this.transform.GetChild(0);
			geometryRoot.GetComponent<Renderer> ().material.color = material_beAttack_Color;
			geometryRoot.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);
			Invoke ("changeShader", 0.05f);
			toStateDead ();
		}
	}
	
	/// <summary>
	/// Only subtracts and updates the health bar, hiding it once HP reaches 0 or below; state
	/// changes are left to the callers.
	/// </summary>
	public void toHurt (float valueP)
	{
		currentHp -= valueP;
		
		if (currentHp <= 0) {
			bossHp.SendMessage ("setIsBossShow", false);
			
		} else {
			bossHp.SendMessage ("setBossPercent", currentHp/totalHp);
		}
	}
	
	public void setHeroId (int valueP)
	{
		heroId = valueP;
	}	
	
	/// <summary>
	/// Ignores hits after death; only colliders whose tag contains "playerBullet" count.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		if (isDead) {
			return;
		}
		
		if (other.tag.Contains ("playerBullet")) {
			PlayerBulletColliderManager.Static.toHandleBossCollider(other, this.gameObject);

			// currentHp is read after the collider manager has handled the hit, so the tier checks
			// below see the HP after this hit.
			if (currentHp > 0) {
				if (isBeAttack == false) {
					isBeAttack = true;
				
					Transform geometryRoot = this.transform.GetChild(0);
					geometryRoot.GetComponent<Renderer> ().material.color = material_beAttack_Color;
					geometryRoot.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);
					Invoke ("changeShader", 0.05f);
				}
			
				if (hpState == HP_STATE_NORMAL) {
					if (currentHp < totalHp*0.5f) {
						hpState = HP_STATE_LOW;
						currentActionSpeed = 1.0f*actionSpeedRate;
						toStateInjured();
						toCreaterEffectSmite(other);
					} else {
						toCreaterEffectHit(other);
					}
				} else if (hpState == HP_STATE_LOW) {
					if (currentHp < totalHp*0.2f) {
						hpState = HP_STATE_DANGE;
						currentActionSpeed = 1.1f*actionSpeedRate;
						toStateInjured();
						toCreaterEffectSmite(other);
					} else {
						toCreaterEffectHit(other);
					}
				} else {
					toCreaterEffectHit(other);
				}
			} else {
				// The dead branch plays its effect at the bullet's position before toStateDead.
				toCreaterEffectDead(other);
				toStateDead();
			}
		}
	}

	/// <summary>
	/// isDead makes this run only once, so the kill is reported and the pass manager notified a
	/// single time even if several paths reach it.
	/// </summary>
	void toStateDead ()
	{
		if (isDead) {
			return;
		}
		
		// Tells any live bullet creators to end before the boss enters its death state.
		playerManagerScript.Static.receiveMessagePlayerKillBigBoss (heroId);
		
		if (bulletCreater1 != null && bulletCreater1.activeSelf) {
			bulletCreater1.SendMessage ("toStateDead");
		}
		
		if (bulletCreater2 != null && bulletCreater2.activeSelf) {
			bulletCreater2.SendMessage ("toStateDead");
		}
		
		isDead = true;
		currentState = STATE_DEAD;

		// Clears pitch and roll so the dead clip plays upright; yaw is kept.
		this.transform.rotation = Quaternion.Euler(new Vector3(0,
		                                                     this.transform.rotation.eulerAngles.y,
		                                                     0));
		animator.Play (ani_deadState);
		// Detaching keeps the boss from following a parent while it dies, until deadLogic destroys
		// it.
		this.transform.parent = null;

		GamePassManager.Static.toKillBigBoss ();
	}
		
	/// <summary>
	/// Restores the normal material and clears isBeAttack, so the next hit can flash again.
	/// </summary>
	void changeShader ()
	{
		isBeAttack = false;
		
		Transform geometryRoot = this.transform.GetChild(0);
		geometryRoot.GetComponent<Renderer> ().material.color = material_normal_Color;
		geometryRoot.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_normal_Brigness);
	}
	
	/// <summary>
	/// Drains the full totalHp, which also hides the health bar, then enters the death state.
	/// </summary>
	public void toForceDead ()
	{
		if (isDead == false) {
			toHurt(totalHp);
			toStateDead();
		}
	}
	
	public void setBossHp (GameObject obj)
	{
		bossHp = obj;
	}
	
	/// <summary>
	/// Parses the level row for "b060" as invariant-culture numbers, so '.' is always the decimal
	/// point.
	/// </summary>
	public void loadLevelIni (int level)
	{
		char[] delimiterChars = { ',' };							//初始化数据分割符
		string lvStr = GameEnemyIniManager.Static.getLevelEnemy("b060",level);
		string[] lvStrArr = lvStr.Split(delimiterChars);
		
		//使用源状态初始化敌人
		totalHp = float.Parse(lvStrArr[INI_HP], CultureInfo.InvariantCulture);
		// Starts at full health; the action speed starts at 0.8× the level rate until HP tiers
		// raise it.
		currentHp = totalHp;
		attackValue1 = float.Parse(lvStrArr[INI_ATTACK_1], CultureInfo.InvariantCulture);
		attackValue2 = float.Parse(lvStrArr[INI_ATTACK_2], CultureInfo.InvariantCulture);
		bodyAngleX = float.Parse(lvStrArr[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse(lvStrArr[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		actionSpeedRate = float.Parse(lvStrArr[INI_ACTION_RATE], CultureInfo.InvariantCulture);
		currentActionSpeed = 0.8f*actionSpeedRate;
		
		float bullet1PosX = float.Parse(lvStrArr[INI_BULLET_1_P_X], CultureInfo.InvariantCulture);
		float bullet1PosY = float.Parse(lvStrArr[INI_BULLET_1_P_Y], CultureInfo.InvariantCulture);
		float bullet1PosZ = float.Parse(lvStrArr[INI_BULLET_1_P_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1 = new Vector3 (bullet1PosX, bullet1PosY, bullet1PosZ);
		
		float bullet2PosX = float.Parse(lvStrArr[INI_BULLET_2_P_X], CultureInfo.InvariantCulture);
		float bullet2PosY = float.Parse(lvStrArr[INI_BULLET_2_P_Y], CultureInfo.InvariantCulture);
		float bullet2PosZ = float.Parse(lvStrArr[INI_BULLET_2_P_Z], CultureInfo.InvariantCulture);
		bulletCreateVec2 = new Vector3 (bullet2PosX, bullet2PosY, bullet2PosZ);
		
		// Counts of bullet names for each muzzle; the names follow the 14 fixed fields.
		int bullet1Total = int.Parse(lvStrArr[INI_BULLET_1_TOTAL]);
		int bullet2Total = int.Parse(lvStrArr[INI_BULLET_2_TOTAL]);
		
		ownBulletIndexList1 = new List<int>(); 
		for(int i=0;i<bullet1Total;i++){
			// List1 takes fields 14 to 14+bullet1Total-1; with bullet1Total 2, entries 14 and 15
			// are used.
			ownBulletIndexList1.Add(GameBulletManager.Static.getBulletIndex(lvStrArr[14+i]));
		}

		ownBulletIndexList2 = new List<int>(); 
		for(int j=0;j<bullet2Total;j++){
			// List2 starts right after list1's names: with bullet1Total 2 and bullet2Total 1,
			// entry 16 is used.
			ownBulletIndexList2.Add(GameBulletManager.Static.getBulletIndex(lvStrArr[14+bullet1Total+j]));
		}
	}
	
	
	
	
}
