/*
 * Drives one boss enemy as a state machine that plays Animator clips in a loop and moves to the
 * next state when each clip finishes. Before it takes damage, setBossHp and loadLevelIni must
 * supply the boss health bar and the level row (hp, attack values, angles, speeds, bullet lists).
 * Start then plays the debut clip. Update runs the current state's logic each frame and clamps x
 * to the road. Damage arrives through OnTriggerEnter, toBigSkillHurt or toForceDead; they share
 * currentHp, hpState and isBeAttack, and each can speed the boss up, flash its material or end in
 * toStateDead.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;
using LitJson;

public class enemy220LogicC : MonoBehaviour
{
	public const int ownFiveElement = 2;

	/// <summary>
	/// State codes held in currentState; runGameLogic dispatches on them.
	/// </summary>
	private const int STATE_WAIT_FOR = 0;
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
	/// Positions of fixed fields in the comma-separated level row that loadLevelIni splits. From
	/// index 14 onward the row holds bullet names, first BULLET_1_TOTAL of them, then
	/// BULLET_2_TOTAL more.
	/// </summary>
	private const int INI_HP = 0;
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

	private int currentState;
	private int hpState;
	private float currentHp;
	private float totalHp;
	/// <summary>
	/// Hashes compared with shortNameHash to confirm which clip is playing before its
	/// normalizedTime is trusted.
	/// </summary>
	private int ani_debutState = Animator.StringToHash ("debut");
	private int ani_idleState = Animator.StringToHash ("idle");
	private int ani_attackState1 = Animator.StringToHash ("attack1");
	private int ani_attackState2 = Animator.StringToHash ("attack2");
	private int ani_deadState = Animator.StringToHash ("dead");
	private int ani_injuredState = Animator.StringToHash ("injured");
	private Animator animator;
	public float currentActionSpeed;
	public float actionSpeedRate;
	private bool isBeAttack;
	private bool isDead;

	/// <summary>
	/// hpState only moves forward, NORMAL to LOW to DANGE, and each step raises currentActionSpeed.
	/// </summary>
	private int HP_STATE_NORMAL = 1;
	private int HP_STATE_LOW = 2;
	private int HP_STATE_DANGE = 3;

	// Use this for initialization
	void Start ()
	{
		// currentActionSpeed is not set here; loadLevelIni sets it to 0.8 times actionSpeedRate.
		hpState = HP_STATE_NORMAL;
		isBeAttack = false;
		isDead = false;
		animator = gameObject.GetComponent<Animator> ();
		initOwnShader ();
		toStateDebut ();
	}

	private void toStateInjured ()
	{
		currentState = STATE_INJURED;
		animator.Play (ani_injuredState);
		animator.SetFloat ("injuredSpeed", currentActionSpeed);
	}

	private void toStateDebut ()
	{
		currentState = STATE_DEBUT;
		animator.Play (ani_debutState);
	}

	public float restRotateSpeed;
	public float bodyAngleX;
	private float hpRate;

	//初始化自身的Shader
	private void initOwnShader ()
	{
		// The first child's renderer is the one recoloured by the hit flash. Its normal colour and
		// "_V_CW_IBL_Intensity" are cached so changeShader can restore them.
		Transform child = transform.GetChild (0);
		this.material_normal_Color = child.GetComponent<Renderer> ().material.color;
		this.material_normal_Brigness = child.GetComponent<Renderer> ().material.GetFloat ("_V_CW_IBL_Intensity");

		// The flash keeps the same colour and only raises the intensity to 4.
		this.material_beAttack_Color = this.material_normal_Color;
		this.material_beAttack_Brigness = 4.0f;
	}

	//auto update-----------------------------------------------------------
	void Update ()
	{
		// While the game is not playing, no state logic runs and no road clamping happens.
		if (!GameStateManager.Static.getIsGamePlaying ()) {
			return;
		}
		runGameLogic (Time.deltaTime);

		// Keeps x inside the road limits from playerManagerScript after this frame's state logic
		// has run.
		if (transform.position.x < playerManagerScript.getRoadScopeMin ()) {
			transform.position = new Vector3 (playerManagerScript.getRoadScopeMin (), transform.position.y, transform.position.z);
		}
		if (transform.position.x > playerManagerScript.getRoadScopeMax ()) {
			transform.position = new Vector3 (playerManagerScript.getRoadScopeMax (), transform.position.y, transform.position.z);
		}
	}


	//game logic process-------------------------------
	private void runGameLogic (float timePassed)
	{
		// A zero frame time returns before any state logic. This also keeps the timePassed /
		// angle2 Lerp factors below from being computed with zero time.
		if (timePassed == 0f) {
			return;
		}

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
				checkBodyAngleXLogic (timePassed);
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

	private void injuredLogic (float timePassed)
	{
		// normalizedTime >= 1 means the injured clip has played once, so control returns to the
		// player-facing idle state.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_injuredState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateStandStill ();
			}
		}
	}

	private void deadLogic (float timePassed)
	{
		// After the dead clip has played once, the boss object is destroyed.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_deadState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				Destroy (gameObject);
			}
		}
	}

	private void debutLogic (float timePassed)
	{
		// The debut clip leads into the tilt-in idle state.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_debutState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateCheckBodyAngleX ();
			}
		}
	}

	private void attack1Logic (float timePassed)
	{
		// Attack 1 is followed by the idle that turns the boss to yaw 180; attack 2 is followed by
		// the idle that faces the player. The loop is therefore attack1, face 180, attack2, face
		// player, attack1.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_attackState1) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateStandStill2 ();
			}
		}
	}

	private void attack2Logic (float timePassed)
	{
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_attackState2) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateStandStill ();
			}
		}
	}

	private void standStillLogic (float timePassed)
	{

		// Turns toward the middle player while idling. The Lerp factor is frame time divided by
		// (yaw gap / restRotateSpeed * currentActionSpeed). For example, a gap of 60 with
		// restRotateSpeed 60 and speed 0.8 gives 0.8, so a 0.016 s frame gives t = 0.02.
		// Quaternion.Lerp clamps t to 1, so small gaps snap straight to the target.
		Vector3 endP = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();

		Quaternion qua = DalmebexMathTools.Static.getQuaternion (endP - transform.position);

		float angle = qua.eulerAngles.y;

		float angle2 = Mathf.Abs (angle - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;

		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3 (bodyAngleX, angle, 0)), timePassed / angle2);

		// Attack 1 starts once the idle clip finishes, whether or not the turn is complete.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateAttack1 ();
			}
		}
	}

	private void standStill2Logic (float timePassed)
	{
		// Same easing as standStillLogic, but the target yaw is fixed at 180 instead of the
		// player.
		float angle = 180.0f;
		float angle2 = Mathf.Abs (angle - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3 (bodyAngleX, angle, 0)), timePassed / angle2);
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateAttack2 ();
			}
		}
	}

	private void checkBodyAngleXLogic (float timePassed)
	{
		// Tilts the x angle from 0 up to bodyAngleX as the idle clip progresses, e.g. 0.5 of the
		// way through with bodyAngleX 20 gives 10. It also turns toward the player, keeping the x
		// just set.
		float x = bodyAngleX * animator.GetCurrentAnimatorStateInfo (0).normalizedTime;
		transform.rotation = Quaternion.Euler (new Vector3 (x, transform.eulerAngles.y, transform.eulerAngles.z));

		Vector3 endP = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();

		Quaternion qua = DalmebexMathTools.Static.getQuaternion (endP - transform.position);

		float angle = qua.eulerAngles.y;

		float angle2 = Mathf.Abs (angle - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;

		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3 (transform.rotation.eulerAngles.x, angle, 0)), timePassed / angle2);

		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateAttack1 ();
			}
		}
	}

	//change to state-----------------------------------------
	private void toStateAttack1 ()
	{
		currentState = STATE_ATTACK_1;
		animator.Play (ani_attackState1);
		animator.SetFloat ("attackSpeed", currentActionSpeed);
	}

	private void toStateAttack2 ()
	{
		currentState = STATE_ATTACK_2;
		animator.Play (ani_attackState2);
		animator.SetFloat ("attackSpeed", currentActionSpeed);
	}

	private void toStateStandStill ()
	{
		currentState = STATE_STAND_STILL;
		animator.Play (ani_idleState);
		animator.SetFloat ("idleSpeed", currentActionSpeed);
	}

	private void toStateStandStill2 ()
	{
		currentState = STATE_STAND_STILL_2;
		animator.Play (ani_idleState);
		animator.SetFloat ("idleSpeed", currentActionSpeed);
	}

	private void toStateCheckBodyAngleX ()
	{
		currentState = STATE_CHECK_BODY_ANGLE_X;
		animator.Play (ani_idleState);
		animator.SetFloat ("idleSpeed", currentActionSpeed);
	}

	//to attack
	private void toAttack2 ()
	{
		// Picks one of the level's type-2 bullets at random and keeps the spawned object, so
		// toStateDead can send it "toStateDead".
		int index = UnityEngine.Random.Range (0, ownBulletIndexList2.Count);
		bulletCreater2 = EnemyBulletCreator.Static.toCreateBullet (gameObject, bulletCreateVec2, ownBulletIndexList2 [index], attackValue2, 2);
	}

	/// <summary>
	/// Spawn offsets and damage values for the two attacks, filled by loadLevelIni.
	/// </summary>
	public Vector3 bulletCreateVec1;
	private int ownBulletIndex1;
	private List<int> ownBulletIndexList1;
	private GameObject bulletCreater1;
	private float attackValue1;

	public Vector3 bulletCreateVec2;
	private int ownBulletIndex2;
	private List<int> ownBulletIndexList2;
	private GameObject bulletCreater2;
	private float attackValue2;

	private void toAttack1 ()
	{
		// Random.Range with int arguments excludes the max, so every index is valid while the list
		// is non-empty.
		int index = UnityEngine.Random.Range (0, ownBulletIndexList1.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet (gameObject, bulletCreateVec1, ownBulletIndexList1 [index], attackValue1, 2);
	}

	private void toCreaterEffectHit (Collider other)
	{
		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
	}

	private void toCreaterEffectSmite (Collider other)
	{
		GameEffectCreator.Static.toCreateEffectSmite (other.transform.position);
	}

	/// <summary>
	/// Uses the smite effect at the hitting collider's position.
	/// </summary>
	private void toCreaterEffectDead (Collider other)
	{
		GameEffectCreator.Static.toCreateEffectSmite (other.transform.position);
	}

	private float material_normal_Brigness;
	private Color material_normal_Color;
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color;

	//由英雄只能产生的伤害,这里只处理大招攻击
	//valueP:伤害值
	public void toBigSkillHurt (float valueP)
	{
		// Damage after death is ignored, so toStateDead and its notifications are not repeated.
		if (isDead) {
			return;
		}
		toHurt (valueP);

		// The flash runs only when isBeAttack is false; changeShader clears it 0.05 s later, so
		// repeated hits within that time do not restart the flash. With totalHp 1000, falling
		// below 500 enters LOW at speed 1x rate, and falling below 200 enters DANGE at 1.1x rate.
		// Each step replays the injured clip. From NORMAL, a single hit that goes straight below
		// 200 only reaches LOW; the next hit moves it to DANGE.
		if (currentHp > 0) { 
			if (!isBeAttack) {
				isBeAttack = true;
				Transform child = transform.GetChild (0);
				child.GetComponent<Renderer> ().material.color = material_beAttack_Color;
				child.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				Invoke ("changeShader", 0.05f);
			}

			if (hpState == HP_STATE_NORMAL) {//normal
				if (currentHp < totalHp * 0.5f) {
					hpState = HP_STATE_LOW;
					currentActionSpeed = 1 * actionSpeedRate;
					toStateInjured ();
				}
			} else if (hpState == HP_STATE_LOW) {//low
				if (currentHp < totalHp * 0.2f) {
					hpState = HP_STATE_DANGE;
					currentActionSpeed = 1.1f * actionSpeedRate;
					toStateInjured ();
				}
			}
		} else {
			// A fatal hit flashes regardless of isBeAttack, then starts the death sequence.
			Transform child = transform.GetChild (0);
			child.GetComponent<Renderer> ().material.color = material_beAttack_Color;
			child.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);
			Invoke ("changeShader", 0.05f);
			toStateDead ();
		}
	}

	public void toHurt (float valueP)
	{
		// This only updates hp and the health bar; state changes are left to the callers. Hp at or
		// below 0 hides the bar; otherwise the bar gets the remaining fraction, e.g. 300 of 1000
		// sends 0.3. bossHp must already be set by setBossHp.
		currentHp -= valueP;
		if (currentHp <= 0) {
			this.bossHp.SendMessage ("setIsBossShow", false);
		} else {
			this.bossHp.SendMessage ("setBossPercent", currentHp / totalHp);
		}
	}

	private int heroId;

	public void setHeroId (int valueP)
	{
		heroId = valueP;	
	}

	//碰撞检测函数-----------------------------------------------------
	void OnTriggerEnter (Collider other)
	{
		if (isDead) {
			return;
		}
		// Any tag containing "playerBullet" counts. The shared handler runs first, and the hp
		// checks below read currentHp after it returns.
		if (other.tag.Contains ("playerBullet")) {//碰到子弹时候
			PlayerBulletColliderManager.Static.toHandleBossCollider (other, gameObject);
		
			if (currentHp > 0) { 
				if (!isBeAttack) {
					isBeAttack = true;
					Transform child = transform.GetChild (0);
					child.GetComponent<Renderer> ().material.color = material_beAttack_Color;
					child.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);
					Invoke ("changeShader", 0.05f);
				}

				// Same threshold logic as toBigSkillHurt, but it also picks an effect: smite when
				// a threshold is crossed, hit otherwise.
				if (hpState == HP_STATE_NORMAL) {//normal
					if (currentHp  < totalHp * 0.5f) {
						hpState = HP_STATE_LOW;
						currentActionSpeed = 1 * actionSpeedRate;
						toStateInjured ();
						toCreaterEffectSmite (other);
					} else {
						toCreaterEffectHit (other);
					}
				} else if (hpState == HP_STATE_LOW) {//low
					if (currentHp < totalHp * 0.2f) {
						hpState = HP_STATE_DANGE;
						currentActionSpeed = 1.1f * actionSpeedRate;
						toStateInjured ();
						toCreaterEffectSmite (other);
					} else {
						toCreaterEffectHit (other);
					}
				} else {
					toCreaterEffectHit (other);
				}
			} else {
				toCreaterEffectDead (other);
				toStateDead ();
			}
		}
	}

	private void toStateDead ()
	{
		// The guard lets the kill reward, the bullet cleanup and toKillBigBoss happen once per
		// boss.
		if (isDead) {
			return;
		}
		playerManagerScript.Static.receiveMessagePlayerKillBigBoss (heroId);
		// Bullets that are still active are told to die with the boss; inactive or null ones are
		// skipped.
		if (bulletCreater1 != null && bulletCreater1.activeSelf) {
			bulletCreater1.SendMessage ("toStateDead");
		}
		if (bulletCreater2 != null && bulletCreater2.activeSelf) {
			bulletCreater2.SendMessage ("toStateDead");
		}

		isDead = true;
		currentState = STATE_DEAD;
		// Clears any x tilt so the death clip plays level. The boss is then detached from its
		// parent before the game is told the boss was killed.
		transform.rotation = Quaternion.Euler (new Vector3 (0, transform.rotation.eulerAngles.y, 0));
		animator.Play (ani_deadState);
		transform.parent = null;
		GamePassManager.Static.toKillBigBoss ();
	}

	private void changeShader ()
	{
		// Clearing isBeAttack lets the next hit flash again.
		isBeAttack = false;
		Transform child = transform.GetChild (0);
		child.GetComponent<Renderer> ().material.color = material_normal_Color;
		child.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_normal_Brigness);
	}

	//强行解决,遇到外部任务就死亡
	public void toForceDead ()
	{
		// Hurting by totalHp drives hp to 0 or below, which hides the health bar before death.
		if (!isDead) {
			toHurt (totalHp);
			toStateDead ();
		}
	}

	//状态和加载初始化--------------------------
	private GameObject bossHp;

	public void setBossHp (GameObject obj)
	{
		this.bossHp = obj;
	}

	public void loadLevelIni (int level)
	{
		// The row is parsed with the invariant culture so decimal points read the same in every
		// locale. For example, with BULLET_1_TOTAL 2 and BULLET_2_TOTAL 1, entries 14 and 15
		// become list 1 and entry 16 becomes list 2. Each entry is mapped to an index by
		// GameBulletManager.
		string strP = GameEnemyIniManager.Static.getLevelEnemy ("b220", level);

		string[] dataP = strP.Split (',');
		totalHp = float.Parse (dataP [INI_HP], CultureInfo.InvariantCulture);
		// Hp starts full, and the action speed starts at 0.8 times the rate before any hp
		// threshold raises it.
		currentHp = totalHp;
		attackValue1 = float.Parse (dataP [INI_ATTACK_1], CultureInfo.InvariantCulture);
		attackValue2 = float.Parse (dataP [INI_ATTACK_2], CultureInfo.InvariantCulture);
		bodyAngleX = float.Parse (dataP [INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse (dataP [INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		actionSpeedRate = float.Parse (dataP [INI_ACTION_RATE], CultureInfo.InvariantCulture);
		currentActionSpeed = 0.8f * actionSpeedRate;

		float xp1 = float.Parse (dataP [INI_BULLET_1_P_X], CultureInfo.InvariantCulture);
		float yp1 = float.Parse (dataP [INI_BULLET_1_P_Y], CultureInfo.InvariantCulture);
		float zp1 = float.Parse (dataP [INI_BULLET_1_P_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1 = new Vector3 (xp1, yp1, zp1);

		float xp2 = float.Parse (dataP [INI_BULLET_2_P_X], CultureInfo.InvariantCulture);
		float yp2 = float.Parse (dataP [INI_BULLET_2_P_Y], CultureInfo.InvariantCulture);
		float zp2 = float.Parse (dataP [INI_BULLET_2_P_Z], CultureInfo.InvariantCulture);
		bulletCreateVec2 = new Vector3 (xp2, yp2, zp2);

		int size1 = int.Parse (dataP [INI_BULLET_1_TOTAL]);
		int size2 = int.Parse (dataP [INI_BULLET_2_TOTAL]);

		ownBulletIndexList1 = new List<int> ();
		for (int i = 0; i < size1; i++) {
			ownBulletIndexList1.Add (GameBulletManager.Static.getBulletIndex (dataP [14 + i]));
		}
		ownBulletIndexList2 = new List<int> ();
		for (int i = 0; i < size2; i++) {
			ownBulletIndexList2.Add (GameBulletManager.Static.getBulletIndex (dataP [14 + size1 + i]));
		}
	}
}
