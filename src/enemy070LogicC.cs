/*
 * Runs a boss enemy as a per-frame state machine. Start caches the Animator and the child model's
 * material values, then plays the debut clip. Update ticks runGameLogic only while the game is
 * playing, then clamps x to the road range. Most states wait for their clip to finish and then
 * chain onward: debut, body-angle check, attack 1, stand-still 2, attack 2, stand-still, attack 1
 * again, with injured interrupts returning to stand-still. loadLevelIni and setBossHp must run
 * before any hit, because hits read HP and report to the boss bar.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy070LogicC : MonoBehaviour {
	public const int ownFiveElement = 3;

	//状态
	const int STATE_WAIT_FOR = 0;
	/// <summary>
	/// Values for currentState. Only the ones with a case in runGameLogic do anything each frame.
	/// </summary>
	const int STATE_DEBUT = 1;
	const int STATE_ATTACK_1 = 2;
	const int STATE_ATTACK_2 = 3;
	const int STATE_STAND_STILL = 5;
	const int STATE_STAND_STILL_2 = 6;
	const int STATE_DEAD = 20;
	const int STATE_RECYCLE = 30;
	const int STATE_INJURED = 40;
	const int STATE_CHECK_BODY_ANGLE_X = 60;
	
	//data configure
	const int INI_HP = 0;
	/// <summary>
	/// Together with INI_HP, these index the comma-separated level record split in loadLevelIni.
	/// Fields 0 to 13 are fixed, and bullet names follow from index 14.
	/// </summary>
	const int INI_ATTACK_1 = 1;
	const int INI_ATTACK_2 = 2;
	const int INI_BODY_ANGLE_X = 3;
	const int INI_REST_ROTATE_SPEED = 4;
	const int INI_ACTION_RATE = 5;
	const int INI_BULLET_1_P_X = 6;
	const int INI_BULLET_1_P_Y = 7;
	const int INI_BULLET_1_P_Z = 8;
	const int INI_BULLET_2_P_X = 9;
	const int INI_BULLET_2_P_Y = 10;
	const int INI_BULLET_2_P_Z = 11;
	const int INI_BULLET_1_TOTAL = 12;
	const int INI_BULLET_2_TOTAL = 13;

	//动画切换
	int ani_debutState = Animator.StringToHash ("debut");
	/// <summary>
	/// Animator state hashes, compared with shortNameHash to tell which clip is currently playing.
	/// </summary>
	int ani_idleState = Animator.StringToHash ("idle");
	int ani_attackState1 = Animator.StringToHash ("attack1");
	int ani_attackState2 = Animator.StringToHash ("attack2");
	int ani_deadState = Animator.StringToHash ("dead");
	int ani_injuredState = Animator.StringToHash ("injured");

	/// <summary>
	/// Starts at 0 (STATE_WAIT_FOR), which has no case, until Start switches to debut.
	/// </summary>
	int currentState ;
	
	//基本属性
	int hpState ;
	/// <summary>
	/// hpState only moves forward, from NORMAL to LOW to DANGE, so each speed-up and injured
	/// interrupt happens at most once.
	/// </summary>
	int HP_STATE_NORMAL = 1;
	int HP_STATE_LOW = 2;
	int HP_STATE_DANGE = 3;

	float currentHp;
	float totalHp;
	
	private Animator animator;
	
	/// <summary>
	/// Set to 0.8×actionSpeedRate on load, 1× at low HP and 1.1× at danger HP. It feeds the
	/// animator speed parameters and the turn time.
	/// </summary>
	public float currentActionSpeed;
	public float actionSpeedRate;
	
	/// <summary>
	/// Allows only one pending flash at a time; changeShader clears it.
	/// </summary>
	bool isBeAttack = false;
	/// <summary>
	/// Set once in toStateDead. It blocks later hits and any repeat of the death handling.
	/// </summary>
	bool isDead = false;
	
	public float restRotateSpeed ;
	public float bodyAngleX;

	float hpRate;
	
	public Vector3 bulletCreateVec1;
	
	int ownBulletIndex1;
	List<int> ownBulletIndexList1;
	/// <summary>
	/// Last bullet object made by toAttack1. On death it is told to die too if it is still active.
	/// </summary>
	GameObject bulletCreater1 = null;
	float attackValue1;
	
	public Vector3 bulletCreateVec2;
	int ownBulletIndex2;
	List<int> ownBulletIndexList2;
	GameObject bulletCreater2 = null;
	float attackValue2;
	
	
	/// <summary>
	/// Captured in initOwnShader and restored by changeShader after each flash.
	/// </summary>
	float material_normal_Brigness;
	Color material_normal_Color;
	
	
	float material_beAttack_Brigness ;
	Color material_beAttack_Color ;
	
	int heroId;

	/// <summary>
	/// Receives setBossPercent and setIsBossShow messages; it is assigned by setBossHp.
	/// </summary>
	GameObject bossHp;

	void Start(){
		hpState = HP_STATE_NORMAL;
		
		isBeAttack = false;
		isDead = false;
		
		animator = gameObject.GetComponent<Animator> ();
		
		// Must run before any hit, so that changeShader has the normal values to restore.
		initOwnShader ();
		
		toStateDebut ();
	}
	
	void toStateInjured(){
		currentState = STATE_INJURED;
		
		animator.Play (ani_injuredState);
		animator.SetFloat ("injuredSpeed", currentActionSpeed);
	}


	void toStateDebut(){
		currentState = STATE_DEBUT;
		animator.Play (ani_debutState);
	}
	
	
	
	//初始化自身shader
	void initOwnShader(){
		// The first child holds the renderer. Reading .material gives that renderer its own
		// material instance. The flash keeps the colour and raises only _V_CW_IBL_Intensity to 4.
		Transform ownModel = transform.GetChild (0);
		
		material_normal_Color = ownModel.GetComponent<Renderer> ().material.color;
		material_normal_Brigness = ownModel.GetComponent<Renderer> ().material.GetFloat ("_V_CW_IBL_Intensity");
		
		
		material_beAttack_Color = material_normal_Color;
		material_beAttack_Brigness = 4;
	}
	
	void Update () {
		if (!GameStateManager.Static.getIsGamePlaying ()) {
			return;
		}

		runGameLogic (Time.deltaTime);
		
		// Runs after the state logic. For example, with a minimum of -3, an x of -3.5 becomes -3
		// while y and z stay the same.
		if (transform.position.x < playerManagerScript.getRoadScopeMin ()) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin (),transform.position.y,transform.position.z);
		}
		
		if (transform.position.x > playerManagerScript.getRoadScopeMax ()) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax (),transform.position.y,transform.position.z);
		}
	}

	void runGameLogic(float timePassed){

		// A zero frame time skips the tick entirely, so no state check or rotation happens that
		// frame.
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

	void injuredLogic(float timePassed){
		// The hash is checked first because the Animator can still report the previous clip's
		// normalizedTime on the frame right after Play. That would otherwise end the state at
		// once. Every state below uses this same check.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_injuredState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateStandStill ();
			}
		}
	}
	
	void deadLogic(float timePassed){
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_deadState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				// The object is removed only after the dead clip has fully played.
				Destroy(gameObject);
			}
		}
	}
	
	void debutLogic(float timePassed){
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_debutState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateCheckBodyAngleX();
			}
		}
	}
	
	void attack1Logic(float timePassed){
		
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_attackState1) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateStandStill2 ();
			}
		}
		
	}

	void attack2Logic(float timePassed){


		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_attackState2) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateStandStill ();
			}
		}
	}

	//转向主角状态
	void standStillLogic(float timePassed){
		
		Vector3 playerNowPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();
		
		Quaternion quaternion = DalmebexMathTools.Static.getQuaternion (playerNowPosition - transform.position);
		
		// The target yaw is the direction from this enemy to the middle player.
		float angleY = quaternion.eulerAngles.y;

		// With a yaw gap of 90, restRotateSpeed 180 and speed 1, this gives 0.5. At a frame time
		// of 0.02 the Lerp factor is 0.04, so each frame covers 4% of the remaining turn. With a
		// zero gap the factor becomes infinite, and Lerp clamps it to 1.
		float rotatePassTime = Mathf.Abs(angleY - transform.rotation.eulerAngles.y) / restRotateSpeed 
																						* currentActionSpeed;

		// Pitch is held at bodyAngleX and roll is zeroed while the yaw turns.
		transform.rotation = Quaternion.Lerp (transform.rotation, 
		                                      Quaternion.Euler(new Vector3(bodyAngleX,angleY,0)), 
		                                      timePassed / rotatePassTime);

		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateAttack1();
			}
		}
	}


	void standStill2Logic(float timePassed){

		// Unlike standStillLogic, this turns toward a fixed yaw of 180 rather than toward the
		// player.
		float angleY = 180;

		float rotatePassTime = Mathf.Abs(angleY - transform.rotation.eulerAngles.y) / restRotateSpeed 
			* currentActionSpeed;
		
		transform.rotation = Quaternion.Lerp (transform.rotation, 
		                                      Quaternion.Euler(new Vector3(bodyAngleX,angleY,0)), 
		                                      timePassed / rotatePassTime);
		
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateAttack2();
			}
		}
	}

	//从动画开始状态过来到正常站立状态
	void checkBodyAngleXLogic(float timePassed){
		
		//top down checked
		float bodyAngleXNow = bodyAngleX * animator.GetCurrentAnimatorStateInfo (0).normalizedTime;
		// The pitch grows with the idle clip's progress, from 0 up to bodyAngleX. For example,
		// bodyAngleX 30 at normalizedTime 0.5 gives 15. The yaw Lerp below keeps whatever pitch
		// this sets.
		transform.rotation = Quaternion.Euler (new Vector3 (bodyAngleXNow, transform.eulerAngles.y, transform.eulerAngles.z));//测试完成 【不用减去九十度哦。】
		
		Vector3 playerNowPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();
		
		Quaternion quaternion = DalmebexMathTools.Static.getQuaternion (playerNowPosition - transform.position);
		
		float angleY = quaternion.eulerAngles.y;
		
		float rotatePassTime = Mathf.Abs(angleY - transform.rotation.eulerAngles.y) / restRotateSpeed 
																						* currentActionSpeed;
		
		transform.rotation = Quaternion.Lerp (transform.rotation, 
		                                      Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x,angleY,0)), 
		                                      timePassed / rotatePassTime);
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateAttack1();
			}
		}
	}

	/// <summary>
	/// The attack speed parameter is set after Play and follows the current HP tier.
	/// </summary>
	void toStateAttack1(){
		currentState = STATE_ATTACK_1;
		animator.Play (ani_attackState1);
		animator.SetFloat ("attackSpeed", currentActionSpeed);
	}

	void toStateAttack2(){
		currentState = STATE_ATTACK_2;
		animator.Play (ani_attackState2);
		animator.SetFloat ("attackSpeed", currentActionSpeed);
	}

	void toStateStandStill(){
		currentState = STATE_STAND_STILL;
		animator.Play (ani_idleState);
		animator.SetFloat ("idleSpeed", currentActionSpeed);
	}



	void toStateStandStill2(){
		currentState = STATE_STAND_STILL_2;
		animator.Play (ani_idleState);
		animator.SetFloat ("idleSpeed", currentActionSpeed);
	}
	
	void toStateCheckBodyAngleX(){
		currentState = STATE_CHECK_BODY_ANGLE_X;
		animator.Play (ani_idleState);
		animator.SetFloat ("idleSpeed", currentActionSpeed);
		
	}
	
	void toAttack2(){
		
		// Random.Range with ints excludes the upper bound, so the index always falls inside the
		// list. The list must hold at least one entry.
		int bulletIndex = Random.Range (0, ownBulletIndexList2.Count);
		
		bulletCreater2 = EnemyBulletCreator.Static.toCreateBullet(gameObject,
		                                                          bulletCreateVec2,
		                                                          ownBulletIndexList2[bulletIndex],
		                                                          attackValue2,
		                                                          ownFiveElement);
	}
	
	void toAttack1(){
		int bulletIndex = Random.Range (0, ownBulletIndexList1.Count);
		
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(gameObject,
		                                                          bulletCreateVec1,
		                                                          ownBulletIndexList1[bulletIndex],
		                                                          attackValue1,
		                                                          ownFiveElement);
	}
	
	
	void toCreaterEffectHit(Collider other){

		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);

	}
	
	void toCreaterEffectSmite(Collider other){

		GameEffectCreator.Static.toCreateEffectSmite (other.transform.position);
	}
	
	void toCreaterEffectDead(Collider other){

		GameEffectCreator.Static.toCreateEffectSmite (other.transform.position);
	}

	//大招
	public void toBigSkillHurt(float valueP){
		
		if (isDead) {
			return;
		}
		
		// HP drops first; the branches below read the new value.
		toHurt (valueP);
		
		if (currentHp > 0) {
			//只能中弹自身变色

			if (!isBeAttack) {

				isBeAttack = true;
				Transform ownModel = transform.GetChild (0);
				ownModel.GetComponent<Renderer> ().material.color = material_beAttack_Color;
				ownModel.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				// The flash is undone 0.05 s later by changeShader.
				Invoke ("changeShader", 0.05f);
			}
			if (hpState == HP_STATE_NORMAL) {
				// With totalHp 1000, a hit that leaves 490 moves to LOW. One big hit from NORMAL
				// down past 20% still moves only to LOW, and the next hit moves to DANGE.
				if (currentHp < totalHp * 0.5f) {
					hpState = HP_STATE_LOW;
					
					currentActionSpeed = 1 * actionSpeedRate;
					
					toStateInjured();
				}else{
					
				}
			}else if (hpState == HP_STATE_LOW) {
				// With totalHp 1000, LOW turns to DANGE once HP falls below 200.
				if (currentHp < totalHp * 0.2f) {
					hpState = HP_STATE_DANGE;
					
					currentActionSpeed = 1.1f * actionSpeedRate;
					
					toStateInjured();
				}else{
					
				}
			}
		}else{
			// On a killing blow the flash skips the isBeAttack gate.
			Transform ownModel = transform.GetChild (0);
			ownModel.GetComponent<Renderer> ().material.color = material_beAttack_Color;
			ownModel.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);
			Invoke ("changeShader", 0.05f);
			
			toStateDead();
		}
	}
	
	/// <summary>
	/// HP is not clamped and can go negative. bossHp must already be set. For example, 300 left of
	/// 1000 sends 0.3.
	/// </summary>
	public void toHurt(float valueP){

		currentHp -= valueP;
		if (currentHp <= 0) {
			bossHp.SendMessage("setIsBossShow",false);
		}else{

			bossHp.SendMessage("setBossPercent",currentHp / totalHp);
		}
	}
	
	public void setHeroId(int valueP){
		heroId = valueP;
	}
	
	void OnTriggerEnter(Collider other) {
		
		if (isDead) {
			return;
		}

		// Any tag that contains this text counts as a player bullet.
		if (other.tag.Contains ("playerBullet")) {
			
			// The HP checks below read currentHp after this call returns.
			PlayerBulletColliderManager.Static.toHandleBossCollider(other,gameObject);
			
			if (currentHp > 0 ) {
				
				if (!isBeAttack) {
					isBeAttack = true;
					
					Transform ownModel = transform.GetChild (0);
					ownModel.GetComponent<Renderer> ().material.color = material_beAttack_Color;
					ownModel.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);
					Invoke ("changeShader", 0.05f);
				}
				
				if (hpState == HP_STATE_NORMAL) {
					if (currentHp < totalHp * 0.5f) {
						hpState = HP_STATE_LOW;
						
						currentActionSpeed = 1 * actionSpeedRate;
						
						toStateInjured();
						
						toCreaterEffectSmite(other);
					}else{
						toCreaterEffectHit(other);
					}
				}else if (hpState == HP_STATE_LOW ) {
					if (currentHp < totalHp * 0.2f) {
						hpState = HP_STATE_DANGE;
						
						currentActionSpeed = 1.1f * actionSpeedRate;
						
						toStateInjured();
						
						toCreaterEffectSmite(other);
					}else{
						toCreaterEffectHit(other);
					}
				}else{
					toCreaterEffectHit(other);
				}
			}else{
				
				// Reached when HP is already at or below zero after the collision is handled.
				toCreaterEffectDead(other);
				toStateDead();
			}
		}
	}
	
	void toStateDead(){
		
		// Both a bullet hit and a skill hit can call this, so the guard keeps the kill from being
		// reported twice.
		if (isDead) {
			return;
		}

		playerManagerScript.Static.receiveMessagePlayerKillBigBoss (heroId);

		// Skipped when a bullet was never made or is already inactive.
		if (bulletCreater1 != null && bulletCreater1.activeSelf) {
			bulletCreater1.SendMessage("toStateDead");
		}
		
		if (bulletCreater2 != null && bulletCreater2.activeSelf) {
			bulletCreater2.SendMessage("toStateDead");
		}
		
		isDead = true;
		currentState = STATE_DEAD;
		
		// Pitch and roll are cleared so that the dead clip plays upright while keeping the current
		// yaw.
		transform.rotation = Quaternion.Euler (new Vector3 (0, transform.rotation.eulerAngles.y, 0));

		animator.Play (ani_deadState);
		
		// Detaching from the parent lets the body stay in place while the dead clip plays.
		transform.parent = null;
		
		GamePassManager.Static.toKillBigBoss ();

	}
	
	/// <summary>
	/// Called by name through Invoke, so renaming it silently stops the flash from being undone.
	/// </summary>
	void changeShader(){
		isBeAttack = false;
		Transform ownModel = transform.GetChild (0);
		ownModel.GetComponent<Renderer> ().material.color = material_normal_Color;
		ownModel.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_normal_Brigness);
	}
	
	public void toForceDead(){
		if (!isDead) {
			// Subtracting the full total drives any positive HP to zero or below, which hides the
			// boss bar before the death state runs.
			toHurt(totalHp);
			toStateDead();
			
		}
	}
	
	public void setBossHp(GameObject obj){
		bossHp = obj;
	}

	public void loadLevelIni(int level){
		// The record for "b070" at this level is split on commas. The fixed fields come first and
		// are read through the INI_ constants.
		string[] iniDatas = GameEnemyIniManager.Static.getLevelEnemy("b070",level).Split (',');
		totalHp = float.Parse(iniDatas[INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;

		attackValue1 = float.Parse (iniDatas [INI_ATTACK_1], CultureInfo.InvariantCulture);
		attackValue2 = float.Parse (iniDatas [INI_ATTACK_2], CultureInfo.InvariantCulture);

		bodyAngleX = float.Parse (iniDatas [INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse (iniDatas [INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		actionSpeedRate = float.Parse (iniDatas [INI_ACTION_RATE], CultureInfo.InvariantCulture);
		// Starts below the LOW tier's 1× multiplier.
		currentActionSpeed = 0.8f * actionSpeedRate;

		float buletX = float.Parse (iniDatas [INI_BULLET_1_P_X], CultureInfo.InvariantCulture);
		float buletY = float.Parse (iniDatas [INI_BULLET_1_P_Y], CultureInfo.InvariantCulture);
		float buletZ = float.Parse (iniDatas [INI_BULLET_1_P_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1 = new Vector3 (buletX, buletY, buletZ);


		float buletX2 = float.Parse (iniDatas [INI_BULLET_2_P_X], CultureInfo.InvariantCulture);
		float buletY2 = float.Parse (iniDatas [INI_BULLET_2_P_Y], CultureInfo.InvariantCulture);
		float buletZ2 = float.Parse (iniDatas [INI_BULLET_2_P_Z], CultureInfo.InvariantCulture);
		bulletCreateVec2 = new Vector3 (buletX2, buletY2, buletZ2);

		int bullet1Total = int.Parse (iniDatas [INI_BULLET_1_TOTAL]);
		int bullet2Total = int.Parse (iniDatas [INI_BULLET_2_TOTAL]);

		ownBulletIndexList1 = new List<int> ();
		for (int i = 0; i<bullet1Total; i++) {
			// The names for attack 1 start right after the fixed fields, at index 14.
			int bulletIndex = GameBulletManager.Static.getBulletIndex (iniDatas [14 + i]);
			ownBulletIndexList1.Add (bulletIndex);
		}

		ownBulletIndexList2 = new List<int> ();
		for (int i = 0; i<bullet2Total; i++) {
			// The names for attack 2 follow attack 1's. For example, with totals 2 and 3, list 1
			// reads fields 14 and 15 and list 2 reads fields 16 to 18.
			int bulletIndex = GameBulletManager.Static.getBulletIndex (iniDatas [14 +  bullet1Total + i]);
			ownBulletIndexList2.Add (bulletIndex);
		}

	}
}
