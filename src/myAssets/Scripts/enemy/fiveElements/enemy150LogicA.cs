/*
 * Runs one enemy as a frame-by-frame state machine. It waits until its z position drops below a
 * threshold, then from idle it either turns to face the middle player and attacks, or turns to a
 * random heading and steps sideways. Between actions it rests while easing round toward the
 * player. Update passes Time.deltaTime to runGameLogic, which dispatches on currentState; each
 * toState method sets the state, starts an animation and resets the counters that the matching
 * logic method reads. loadLevelIni fills HP, tuning fields and the bullet list from a
 * comma-separated row; until it runs, those fields stay at zero. Player bullets and skills flash
 * the material briefly, and at zero HP the enemy hands out rewards, then is destroyed at once or
 * plays its dead clip and sinks away.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy150LogicA : MonoBehaviour {

	public const int ownFiveElement = 1;

	/// <summary>
	/// State codes are read only by the switch in runGameLogic; the READY states are turning phases
	/// that lead into moving or attacking.
	/// </summary>
	const int STATE_WAIT_FOR = 1;
	const int STATE_IDLE = 2;
	const int STATE_GO_LEFT = 3;
	const int STATE_GO_RIGHT = 4;
	const int STATE_ATTACK = 5;
	const int STATE_REST = 6;

	const int STATE_READY_GO_LEFT = 7;
	const int STATE_READY_GO_RIGHT = 8;
	const int STATE_READY_ATTACK = 9;


	const int STATE_DEAD = 20;
	const int STATE_RECYCLE = 30;

	/// <summary>
	/// Positions of fields in the comma-separated row that loadLevelIni splits; index 18 holds a
	/// count, and that many bullet names follow from index 19.
	/// </summary>
	const int INI_HP = 0;
	const int INI_ATTACK = 1;
	const int INI_ATTACK_RANDOM = 2;
	const int INI_WAIT_FOR_LENGTH = 3;
	const int INI_ANGLE_X = 4;
	const int INI_REST_TIME = 5;

	const int INI_MOVE_SPEED = 6;
	const int INI_ROTATE_SPEED = 7;
	const int INI_REST_ROTATE_SPEED = 8;
	const int INI_FORCE_TURN_DIS = 9;
	const int INI_MOVE_ANGLE_MIN = 10;
	const int INI_MOVE_ANGLE_MAX = 11;
	const int INI_ANI_MOVE_SPEED = 12;
	const int INI_ANI_IDLE_SPEED = 13;
	const int INI_ANI_ATTACK_SPEED = 14;
	const int INI_BULLET_POSITION_X = 15;
	const int INI_BULLET_POSITION_Y = 16;
	const int INI_BULLET_POSITION_Z = 17;
	const int INI_BULLET_TYPE_COUNT = 18;

	const int STATE_DISAPPEAR = 40;

	int currentState;
	Animator animator;

	/// <summary>
	/// These hashes are compared with shortNameHash, so the strings must match the Animator's state
	/// names exactly.
	/// </summary>
	int ani_waitForState=Animator.StringToHash("waitFor");
	int ani_idleState=Animator.StringToHash("idle");
	int ani_moveState=Animator.StringToHash("move");
	int ani_attackState=Animator.StringToHash("attack1");
	int ani_deadState=Animator.StringToHash("dead");

	public float moveSpeed;

	/// <summary>
	/// Lerp fraction for the READY turns: it starts at 0 and grows by timePassed / rotateNeedTime
	/// until it reaches 1.
	/// </summary>
	float rotateTimeCount;
	float rotateNeedTime;
	public float rotateSpeed;
	Quaternion  beginQuaternion;
	Quaternion targetQuaternion;

	public float waitForLength;

	public float forceTurnDis;

	float restTimeCount;
	public float restRotateSpeed;
	public float attackRandom;

	public float moveAngleScopeMin;
	public float moveAngleScopeMax;

	public float bodyAngleX;
	public float restTime;

	public float ani_moveSpeed;
	public float ani_attackSpeed;
	public float ani_idleSpeed;

	float currentHp;
	float totalHp;
	float attackValue;
	bool  isBeAttack; // change shader to attack
	bool  isDead;

	public Vector3 bulletCreateVec1;
	List<int> ownBulletIndexList;


	GameObject bulletCreater1;
	GameObject enemyHpObject;

	Material ownTextureMaterial;

	float material_normal_Brigness;
	Color material_normal_Color;

	float material_beAttack_Brigness;
	Color material_beAttack_Color;

	int heroId;

	Transform attackPoint1;

	int ownLevel;

	/// <summary>
	/// Window of normalized move-clip time during which the body actually advances; with 0.22 and
	/// 0.85, only the middle 63% of the clip moves it.
	/// </summary>
	float moveAniEffectMin=0.22f;
	float moveAniEffectMax=0.85f;

	float guanKaScale;

	void Start () {
		isBeAttack = false;
		isDead = false;
		animator = gameObject.GetComponent<Animator> ();
		toStateWaitFor ();

		initOwnShader ();

	}	
	
	/// <summary>
	/// Caches the first child's material, its colour and its "_V_CW_IBL_Intensity" value so
	/// changeShader can restore them; the hit colour equals the normal colour, so a flash only
	/// raises intensity to 4.
	/// </summary>
	void initOwnShader()
	{
		


		Transform tmpObj2 = transform.GetChild (0);
		ownTextureMaterial = tmpObj2.gameObject.GetComponent<Renderer> ().material;


		material_normal_Color = tmpObj2.gameObject.GetComponent<Renderer> ().material.color;
		material_normal_Brigness=tmpObj2.gameObject.GetComponent<Renderer> ().material.GetFloat("_V_CW_IBL_Intensity");
	

		material_beAttack_Color = material_normal_Color;
		material_beAttack_Brigness = 4f;
	}

	void toStateWaitFor()
	{
		currentState = STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}

	void Update () {
		// While the game is not playing, logic, clamping and the z check are all skipped.
		if (!GameStateManager.Static.getIsGamePlaying ()) {
			return;
		}
		runGameLogic (Time.deltaTime);
		// After the state logic has moved the enemy, x is clamped into the road range reported by
		// playerManagerScript.
		if (transform.position.x < playerManagerScript.getRoadScopeMin ()) {
			transform.position = new Vector3 (playerManagerScript.getRoadScopeMin(), transform.position.y, transform.position.z);
		}
		if (transform.position.x > playerManagerScript.getRoadScopeMax ()) {
			transform.position = new Vector3 (playerManagerScript.getRoadScopeMax(), transform.position.y, transform.position.z);
		}
		if (transform.position.z<0) {
			Destroy (gameObject);
		}
	}

	void runGameLogic(float timePassed)
	{
		// A frame with zero elapsed time changes nothing.
		if (timePassed == 0) {
			return;
		}

		switch (currentState) {
		case STATE_WAIT_FOR:
			waitForLogic (timePassed);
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
		case STATE_REST:
			restLogic (timePassed);
			break;
		case STATE_READY_GO_LEFT:
			readyGoLeftLogic (timePassed);
			break;
		case STATE_READY_GO_RIGHT:
			readGoRightLogic (timePassed);
			break;
		case STATE_READY_ATTACK:
			readyAttackLogic (timePassed);
			break;
		case STATE_DEAD:
			deadLogic (timePassed);
			break;
		case STATE_DISAPPEAR:
			disappearLogic(timePassed);
			break;
		}
	}
	void deadLogic(float timePassed)
	{

	


		// Animator.Play takes effect on the animator's next update, so checking the hash keeps the
		// previous clip's normalizedTime from ending the state early; disappearing starts once the
		// dead clip reaches 1.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_deadState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateDisappear ();
			}
		} 
	}


	void waitForLogic(float timePassed)
	{
		// Idle begins the first frame z is below waitForLength.
		if (transform.position.z < waitForLength) {
			toStateIdle ();
		}
	}
	void toStateIdle()
	{
		currentState = STATE_IDLE;
		animator.Play(ani_idleState);
	}

	void idleLogic(float timePassed)
	{

		// Near either edge the turn direction is forced. For example, with road max 5 and
		// forceTurnDis 1, any x above 4 turns to the toStateReadyGoLeft heading.
		if(transform.position.x > (playerManagerScript.getRoadScopeMax()-forceTurnDis))
		{
			toStateReadyGoLeft ();
			return;
		}
	
			if(transform.position.x < (playerManagerScript.getRoadScopeMin()+forceTurnDis))
			{
			toStateReadyGoRight ();
			return;
			}
			
		

		// attackRandom is a percentage: at 30, about 30% of idle frames start an attack. Every
		// path through this method leaves idle, so idle lasts a single frame.
		float probability=UnityEngine.Random.Range(0f,100f);
		if (probability<attackRandom) {
			toStateReadyAttack ();
			return;
		}


	

		probability=UnityEngine.Random.Range(0f,100f);
		if (probability < 50f) {
			toStateReadyGoRight ();
		} else {
			toStateReadyGoLeft ();
		}
	
	}

	void toStateGoLeft()
	{
		currentState = STATE_GO_LEFT;
		animator.Play(ani_moveState);
		animator.SetFloat ("moveSpeed", ani_moveSpeed);
	}

	void toStateReadyGoLeft()
	{
		rotateTimeCount = 0f;

		float startAngle = transform.rotation.eulerAngles.y;


		// Target yaw is 180 plus a random offset; with min 20 and max 40 it lands between 200 and
		// 220 degrees.
		float targetAngle = 180+UnityEngine.Random.Range (moveAngleScopeMin, moveAngleScopeMax);
		beginQuaternion=transform.rotation;
		targetQuaternion = Quaternion.Euler (new Vector3(bodyAngleX,targetAngle,0));


		// rotateSpeed is in degrees per second. Turning from 180 to 210 at 60 takes 0.5 s;
		// eulerAngles.y lies in 0 to 360.
		rotateNeedTime = Mathf.Abs (targetAngle - startAngle) / rotateSpeed;
		currentState = STATE_READY_GO_LEFT;
	}
	void toStateReadyGoRight()
	{
		rotateTimeCount = 0f;
		float startAngle = transform.rotation.eulerAngles.y;

		// Mirror of the left turn: with the same 20–40 range the yaw lands between 140 and 160.
		float targetAngle = 180-UnityEngine.Random.Range (moveAngleScopeMin, moveAngleScopeMax);



		beginQuaternion=transform.rotation;
		targetQuaternion = Quaternion.Euler (new Vector3(bodyAngleX,targetAngle,0));


		rotateNeedTime = Mathf.Abs(targetAngle - startAngle) / rotateSpeed;
		currentState = STATE_READY_GO_RIGHT;
	}
	void toStateReadyAttack()
	{
		rotateTimeCount = 0f;

		float startAngle = transform.rotation.eulerAngles.y;
		Vector3 playerPos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();

		// The target yaw is taken from the rotation returned for the vector from this enemy to the
		// middle player.
		Quaternion qua=DalmebexMathTools.Static.getQuaternion (playerPos - transform.position);
		float targetAngle = qua.eulerAngles.y;


		beginQuaternion=transform.rotation;
		targetQuaternion = Quaternion.Euler (new Vector3(bodyAngleX,targetAngle,0));
		rotateNeedTime = Mathf.Abs(targetAngle - startAngle) / rotateSpeed;
		currentState = STATE_READY_ATTACK;
	
		// The idle clip plays while the body turns toward the player.
		animator.Play(ani_idleState);

	}

	void toStateGoRight()
	{
		currentState = STATE_GO_RIGHT;
		animator.Play(ani_moveState);
		animator.SetFloat ("moveSpeed", ani_moveSpeed);
	}



	void toStateAttack()
	{
		currentState = STATE_ATTACK;

		animator.Play(ani_attackState);
		animator.SetFloat ("attackSpeed", ani_attackSpeed);

	}

	void attackLogic(float timePassed)
	{
		// The attack ends, and rest begins, once the attack clip has fully played.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_attackState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateRest ();
			}
		}
	}

	void goLeftLogic(float timePassed)
	{
		// The step follows the current yaw and scales with moveSpeed and frame time; it is applied
		// only inside the move-clip window.
		Vector3 vec = DalmebexMathTools.Static.getVector3 (0f , transform.rotation.eulerAngles.y, 0f) * moveSpeed * timePassed;


		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_moveState) {
			float anitime=animator.GetCurrentAnimatorStateInfo (0).normalizedTime;

			if (anitime >= 1) {

				toStateRest ();
			}else if(anitime >= moveAniEffectMin && anitime <= moveAniEffectMax){
				transform.position += vec;
			}
		}
		// Only the lower road bound matters while heading this way; Update clamps both bounds
		// again afterwards.
		if (transform.position.x < playerManagerScript.getRoadScopeMin ()) {
			transform.position = new Vector3 (playerManagerScript.getRoadScopeMin (), transform.position.y, transform.position.z);

		}
	}
	void goRightLogic(float timePassed)
	{
		Vector3 vec = DalmebexMathTools.Static.getVector3 (0f , transform.rotation.eulerAngles.y, 0f) * moveSpeed * timePassed;

		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_moveState) {
			float anitime=animator.GetCurrentAnimatorStateInfo (0).normalizedTime;
			if (anitime >= 1 ) {

				toStateRest ();
			}else if(anitime >= moveAniEffectMin && anitime <= moveAniEffectMax){
				transform.position += vec;
			}
		}
		if (transform.position.x >playerManagerScript.getRoadScopeMax()  ) {
			transform.position = new Vector3 (playerManagerScript.getRoadScopeMax(), transform.position.y, transform.position.z);

		}
	}

	/// <summary>
	/// Resets the rest timer that restLogic accumulates.
	/// </summary>
	void toStateRest()
	{
		currentState = STATE_REST;
		animator.Play(ani_idleState);
		animator.SetFloat ("idleSpeed", ani_idleSpeed);
		restTimeCount = 0f;
	}
	void restLogic(float timePassed)
	{
		Vector3 playerPos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();

		Quaternion qua=DalmebexMathTools.Static.getQuaternion (playerPos - transform.position);
		float targetAngle = qua.eulerAngles.y;
	

		// Lerping by timePassed / needed time eases toward the player rather than turning at a
		// fixed rate. A 90-degree gap at restRotateSpeed 45 gives 2 s, so a 0.02 s frame covers 1%
		// of the remaining turn.
		float rotateNeedTime1 = Mathf.Abs(targetAngle - transform.rotation.eulerAngles.y) / restRotateSpeed;

		transform.rotation = Quaternion.Lerp (transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,targetAngle,0)) , timePassed / rotateNeedTime1); 
		// Rest time is counted only once the idle clip is actually playing.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			restTimeCount += timePassed;
			if (restTimeCount > restTime) {
				toStateIdle ();
			}
		}
	}

	void readyGoLeftLogic(float timePassed)
	{
		// Quaternion.Lerp clamps its fraction to 1, so overshooting on the last frame leaves the
		// body exactly at the target before the state changes.
		rotateTimeCount += timePassed / rotateNeedTime;
		Quaternion middleQuaternion = Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		transform.rotation = middleQuaternion;

	
		if (rotateTimeCount >= 1f) {
			toStateGoLeft ();
		}

	}
	void readGoRightLogic(float timePassed)
	{
		rotateTimeCount += timePassed / rotateNeedTime;
		Quaternion middleQuaternion = Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		transform.rotation = middleQuaternion;

		
		if (rotateTimeCount >= 1f) {
			toStateGoRight ();
		}
	}
	void readyAttackLogic(float timePassed)
	{
		rotateTimeCount += timePassed / rotateNeedTime;
		Quaternion middleQuaternion = Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		transform.rotation = middleQuaternion;
	
		
		if (rotateTimeCount >= 1f) {
			toStateAttack ();
		}
	}



	/// <summary>
	/// Spawns the shared hit effect at the colliding object's position.
	/// </summary>
	void toCreaterEffectHit(Collider other)
	{
		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
	}

	/// <summary>
	/// Uses the same hit-effect call as toCreaterEffectHit, at the collider's position.
	/// </summary>
	void toCreaterEffectDead(Collider other)
	{
		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
	}


	/// <summary>
	/// Skill damage ignores an enemy that is already dead and spawns no hit effect. The isBeAttack
	/// flag prevents a new flash and Invoke from starting while one is still pending.
	/// </summary>
	public void toBigSkillHurt(float valueP)
	{
		if (isDead) {
			return;
		}
		toHurt (valueP);
		if (currentHp > 0)
		{
			if (!isBeAttack)
			{
				isBeAttack = true;

				Transform tmpObj = transform.GetChild(0);

				tmpObj.GetComponent<Renderer>().material.color=material_beAttack_Color;
				tmpObj.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader", 0.05f);
			}
		}
		else
		{
			Transform tmpObj = transform.GetChild(0);

			tmpObj.GetComponent<Renderer>().material.color=material_beAttack_Color;
			tmpObj.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			Invoke("changeShader", 0.05f);
			toStateDead();
		}
	}

	/// <summary>
	/// HP may go below zero; the bar receives the ratio, e.g. 30 of 120 sends 0.25. setHpObject
	/// must have run first.
	/// </summary>
	public void toHurt(float valueP)
	{

		currentHp -= valueP;
		enemyHpObject.SendMessage ("setValue", currentHp/totalHp);
	}

	public void setHeroId(int valueP)
	{
		heroId = valueP;
	}

	void OnTriggerEnter(Collider other)
	{
		if (isDead) {
			return;
		}
		// Any tag containing "playerBullet" matches. The HP check comes after the handler call, so
		// it sees whatever HP the handler leaves.
		if (other.tag.Contains ("playerBullet")) {
			PlayerBulletColliderManager.Static.toHandleCollider(other,this.gameObject);

			if (currentHp > 0)
			{
				toCreaterEffectHit(other);
				if (!isBeAttack)
				{
					isBeAttack = true;
					
					Transform tmpObj = transform.GetChild(0);
					
					tmpObj.GetComponent<Renderer>().material.color=material_beAttack_Color;
					tmpObj.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					Invoke("changeShader", 0.05f);
				}
			}
			else
			{
				Transform tmpObj = transform.GetChild(0);
				
				tmpObj.GetComponent<Renderer>().material.color=material_beAttack_Color;
				tmpObj.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader", 0.05f);
				
				toCreaterEffectDead(other);
				toStateDead();
			}
		}
	}

	void toStateDead()
	{

		// The guard makes death run once, even when bullets, skills and toForceDead overlap.
		if (isDead) {
			return;
		}
		// Rewards, the kill message and the bullet creator's shutdown all happen before isDead is
		// set.
		playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy (heroId,this.gameObject.transform.position);
		if (bulletCreater1 != null && bulletCreater1.activeSelf) {
			bulletCreater1.SendMessage ("toStateDead");
		}

	
		GameGoldCreate.Static.toCreateEnemyGold (transform.position, ownLevel);
		TeamManager.Static.toCreateEnemyExp (ownLevel);
		isDead = true;
		currentState = STATE_DEAD;
		// Pitch and roll are cleared so the dead clip plays upright; clearing the parent detaches
		// the body from its hierarchy.
		transform.rotation = Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));
		animator.Play(ani_deadState);
		transform.parent = null;

			GamePassManager.Static.toKillOneEnemy();

			// When the separate dead animation is allowed, the object is destroyed at once, so the
			// dead and disappear states never run.
			if(GameValueTools.Static.getIsCanCreateEnemyDeadAni()){
				GameEffectCreator.Static.toCreateEnemyDeadAni(gameObject.transform.position,guanKaScale,ownTextureMaterial.mainTexture);	
				Destroy(this.gameObject);
			}
	}

	/// <summary>
	/// Runs 0.05 s after a flash, restoring the cached colour and intensity and allowing the next
	/// flash.
	/// </summary>
	void changeShader()
	{
		isBeAttack = false;
		Transform tmpObj = transform.GetChild(0);
		tmpObj.GetComponent<Renderer>().material.color=material_normal_Color;
		tmpObj.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}

	void toAttack1()
	{
		// The integer Random.Range excludes its upper bound, so r indexes 0 to Count-1. The
		// returned creator is kept so toStateDead can message it.
		int r = Random.Range (0, ownBulletIndexList.Count);
		bulletCreater1 =EnemyBulletCreator.Static.toCreateBullet(gameObject,bulletCreateVec1,ownBulletIndexList[r],attackValue,1);
	}


	public void toForceDead()
	{
		if (!isDead) {

			// Damage equal to full HP drives the bar to zero or below before dying; no flash or
			// hit effect is shown.
			toHurt(totalHp);
			toStateDead();
		
		}
	}

	public void loadLevelIni(int level)
	{
		ownLevel = level;
		// The row is split on commas, and floats are parsed with invariant culture so a decimal
		// point reads the same in every locale.
		string iniStr = GameEnemyIniManager.Static.getLevelEnemy ("e150", level);
		string[] iniStrArray1 = iniStr.Split (',');
		totalHp = float.Parse (iniStrArray1 [INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;
		
		attackValue = float.Parse (iniStrArray1 [INI_ATTACK], CultureInfo.InvariantCulture);
		attackRandom = float.Parse (iniStrArray1 [INI_ATTACK_RANDOM], CultureInfo.InvariantCulture);
		waitForLength = float.Parse (iniStrArray1 [INI_WAIT_FOR_LENGTH], CultureInfo.InvariantCulture);
		bodyAngleX = float.Parse (iniStrArray1 [INI_ANGLE_X], CultureInfo.InvariantCulture);
		restTime= float.Parse (iniStrArray1[INI_REST_TIME], CultureInfo.InvariantCulture);
		
		moveSpeed = float.Parse (iniStrArray1 [INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		rotateSpeed = float.Parse (iniStrArray1 [INI_ROTATE_SPEED], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse (iniStrArray1 [INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		forceTurnDis = float.Parse (iniStrArray1 [INI_FORCE_TURN_DIS], CultureInfo.InvariantCulture);
		moveAngleScopeMin = float.Parse (iniStrArray1 [INI_MOVE_ANGLE_MIN], CultureInfo.InvariantCulture);
		moveAngleScopeMax = float.Parse (iniStrArray1 [INI_MOVE_ANGLE_MAX], CultureInfo.InvariantCulture);
		ani_moveSpeed = float.Parse (iniStrArray1 [INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		ani_idleSpeed = float.Parse (iniStrArray1 [INI_ANI_IDLE_SPEED], CultureInfo.InvariantCulture);
		ani_attackSpeed = float.Parse (iniStrArray1 [INI_ANI_ATTACK_SPEED], CultureInfo.InvariantCulture);
		float v1 = float.Parse (iniStrArray1 [INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float v2 = float.Parse (iniStrArray1 [INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float v3 = float.Parse (iniStrArray1 [INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);

		bulletCreateVec1 = new Vector3 (v1, v2, v3);

		attackPoint1 = transform.GetChild (1);
		// The offset is taken from the second child relative to the enemy, with z measured as
		// enemy minus point.
		bulletCreateVec1 = new Vector3 (attackPoint1.position.x-transform.position.x, attackPoint1.position.y-transform.position.y, transform.position.z-attackPoint1.position.z);


		// Reads the bullet count, then resolves that many names from index 19 onward into bullet
		// indices.
		int bulletCountChoose = int.Parse (iniStrArray1 [INI_BULLET_TYPE_COUNT]);
		
		ownBulletIndexList = new List<int> ();
		for (int i = 0; i < bulletCountChoose; i++) {
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(iniStrArray1[19+i]));
				}
	}


	public void setGuanKaScale(float s)
	{
		guanKaScale = s;
		// The current scale is multiplied, so two calls with 2 give four times the original size.
		this.transform.localScale = this.transform.localScale * guanKaScale;
	}
	
	public void setHpObject(GameObject obj)
	{
		enemyHpObject = obj;
		// The bar sits 1.1 units up, times the scale; a scale of 2 gives 2.2. Call setGuanKaScale
		// first, or the offset is multiplied by zero.
		enemyHpObject.SendMessage ("setHpPosition", new Vector3 (0, 1.1f, 0)*guanKaScale);
	}

	void toStateDisappear()
	{
		currentState = STATE_DISAPPEAR;
	}

	void disappearLogic(float timePassed){
		// The sinking speed scales with the body's world height, and the object is destroyed once
		// y falls below minus that height.
		float s = timePassed * EnemyInfoManager.Static.getDisappearMoveSpeed()*this.transform.lossyScale.y;

		GameObject enemyObj = this.gameObject;
		Vector3 pos= enemyObj.transform.position;
		pos.y = pos.y - s;
		enemyObj.transform.position = pos;


		if (pos.y < -this.transform.lossyScale.y) {
			Destroy(this.gameObject);

		}
	}
}
