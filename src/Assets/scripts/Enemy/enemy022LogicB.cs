/*
 * Runs one enemy as a state machine held in currentState and advanced from Update while the game
 * is playing. It plays a debut, then tilts and turns to face the middle player, then loops through
 * attack, stand still and a random left or right move that ends in another attack. Most changes of
 * state wait for the current Animator state to reach normalizedTime 1. loadLevelIni must fill the
 * stats and setBossHp must supply the health bar before any damage arrives, because toHurt sends
 * messages to that object. A hit at zero hp enters the dead state, which destroys the object once
 * the death clip ends.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy022LogicB : MonoBehaviour {

	/// <summary>
	/// Passed as the last argument to EnemyBulletCreator.toCreateBullet in toAttack2.
	/// </summary>
	public const int ownFiveElement = 5;

	/// <summary>
	/// runGameLogic switches on these values, and WAIT_FOR and RECYCLE do no work per frame.
	/// </summary>
	private const int STATE_WAIT_FOR = 0; 
	private const int STATE_DEBUT = 1; 
	private const int STATE_ATTACK = 2;
	private const int STATE_MOVE_LEFT = 3;
	private const int STATE_MOVE_RIGHT = 4;
	private const int STATE_STAND_STILL = 5;

	private const int STATE_DEAD = 20; 
	private const int STATE_RECYCLE = 30; 

	private const int STATE_CHECK_BODY_ANGLE_X = 60; 

	/// <summary>
	/// Indexes into the comma-split level record read by loadLevelIni; the bullet names follow from
	/// field 12, and field 11 gives how many there are.
	/// </summary>
	private const int INI_HP = 0;		
	private const int INI_ATTACK = 1;	
	private const int INI_STAND_STILL_SPEED = 2;	
	private const int INI_REST_ROTATE_SPEED = 3;	
	private const int INI_BODY_ANGLE_X = 4;		
	private const int INI_MOVE_SPEED = 5;		
	private const int INI_ANI_MOVE_SPEED = 6;	
	private const int INI_ROAD_DIS = 7;		
	private const int INI_BULLET_POSITION_X = 8;	
	private const int INI_BULLET_POSITION_Y = 9;	
	private const int INI_BULLET_POSITION_Z = 10;	
	private const int INI_BULLET_TYPE_COUNT = 11;

	/// <summary>
	/// Window of the move clip's normalized time in which the body actually slides, so it travels
	/// for the first 75% of the clip and plays the rest in place.
	/// </summary>
	private float moveAniEffectMin = 0.0f; 
	private float moveAniEffectMax = 0.75f; 

	/// <summary>
	/// Hashes compared with shortNameHash, so each logic method only acts on progress of the clip
	/// it started.
	/// </summary>
	private int ani_debutState = Animator.StringToHash ("debut");
	private int ani_waitForState = Animator.StringToHash ("waitFor");
	private int ani_idleState = Animator.StringToHash ("idle");
	private int ani_moveState = Animator.StringToHash ("move");
	private int ani_attackState = Animator.StringToHash ("attack2");
	private int ani_deadState = Animator.StringToHash ("dead");

	private int currentState;
	private float currentHp; 
	private float totalHp; 

	private Animator animator; 
	public float restRotateSpeed;
	public float bodyAngleX;
	private float moveSpeed;
	private float aniMoveSpeed;
	private float roadDis;

	private float hpRate;
	private float standStillSpeed;
	/// <summary>
	/// True while the hit flash is showing, so repeated hits within 0.05 s do not stack Invoke
	/// calls; changeShader clears it.
	/// </summary>
	private bool isBeAttack;
	/// <summary>
	/// Guards toStateDead, toBigSkillHurt, OnTriggerEnter and toForceDead so the death side effects
	/// run once.
	/// </summary>
	private bool isDead;


	public Vector3 bulletCreateVec1; 
	private List<int> ownBulletIndexList;
	private GameObject bulletCreater1; 

	private float attackValue1;

	/// <summary>
	/// Saved by initOwnShader and restored by changeShader after each flash.
	/// </summary>
	private float material_normal_Brigness; 
	private Color material_normal_Color; 
	private float material_beAttack_Brigness; 
	private Color material_beAttack_Color; 

	private int heroId = 0; 
	private GameObject bossHp;


	// Use this for initialization
	void Start () {
		isBeAttack = false;
		isDead = false;
		// The Animator must be fetched before toStateDebut calls Play on it.
		animator = gameObject.GetComponent<Animator> ();
		toStateDebut ();
		initOwnShader ();
	}

	private void initOwnShader(){
		// The first child is taken to be the body whose renderer is flashed; reading .material
		// gives this object its own material instance.
		Transform body = transform.GetChild(0);
		material_normal_Color = body.GetComponent<Renderer> ().material.color;
		material_normal_Brigness = body.GetComponent<Renderer> ().material.GetFloat ("_V_CW_IBL_Intensity");
		// The flash colour equals the normal colour, so a hit only raises the shader brightness to
		// 4.
		material_beAttack_Color = material_normal_Color;
		material_beAttack_Brigness = 4f;
	}

	// ~~~~~~~~~~~ 状态切换 开始 ~~~~~~~~~~~

	// 休眠状态
	void toStateWaitFor(){
		currentState = STATE_WAIT_FOR;
		animator.Play (ani_waitForState);
	}

	// 出场
	void toStateDebut(){
		currentState = STATE_DEBUT; 
		animator.Play (ani_debutState);
	}

	//~~~~~~~~~~~ 状态切换 结束 ~~~~~~~~~~~

	// Update is called once per frame
	void Update () {
		// While the game is not playing, neither the state logic nor the road clamp runs.
		if (!GameStateManager.Static.getIsGamePlaying ()) {
			return;
		}
		runGameLogic (Time.deltaTime);
		// After the state logic, x is clamped into the road range, e.g. with a minimum of -5 a
		// position of -6 becomes -5.
		if(transform.position.x< playerManagerScript.getRoadScopeMin()){
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
		if(transform.position.x> playerManagerScript.getRoadScopeMax()){
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
	}

	// 运行游戏流程
	void runGameLogic(float timePassed){
		// A frame with no elapsed time advances nothing.
		if (timePassed == 0f) {
			return;
		}
		switch (currentState) {
		case STATE_WAIT_FOR: // 休眠
			break;
		case STATE_DEBUT: //出场
			debutLogic (timePassed);
			break;
		case STATE_CHECK_BODY_ANGLE_X:
			checkBodyAngleXLogic (timePassed);
			break;
		case STATE_ATTACK: // 攻击
			attackLogic (timePassed);
			break;
		case STATE_MOVE_LEFT: 
			moveLeftLogic (timePassed);
			break;
		case STATE_MOVE_RIGHT: 
			moveRightLogic (timePassed);
			break;
		case STATE_STAND_STILL:
			standStillLogic (timePassed);
			break;
		case STATE_DEAD: // 死亡
			deadLogic (timePassed);
			break;
		case STATE_RECYCLE:
			break;
		default:
			break;
		} 
	}

	// 死亡逻辑
	void deadLogic(float timePassed){
		// Checking the hash first skips frames where the Animator still reports the previous state
		// because Play has not taken effect yet.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_deadState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				Destroy (gameObject);
			}
		}
	}

	// 攻击逻辑
	void attackLogic(float timePassed){
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_attackState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateStandStill ();
			}
		}
	}

	void checkBodyAngleXLogic(float timePassed){
		// Tilts forward in step with the idle clip, e.g. bodyAngleX 20 at normalizedTime 0.5 gives
		// 10 degrees.
		float nX = bodyAngleX * animator.GetCurrentAnimatorStateInfo (0).normalizedTime;
		transform.rotation = Quaternion.Euler(new Vector3(nX,transform.eulerAngles.y ,transform.eulerAngles.z));
		Vector3 targetPlayer = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion tmpQuaternion = DalmebexMathTools.Static.getQuaternion(targetPlayer-transform.position);
		float ty = tmpQuaternion.eulerAngles.y;
		// Turn time is the yaw gap divided by restRotateSpeed, here scaled by standStillSpeed: a
		// 90 degree gap, speed 45 and standStillSpeed 2 give 4 s, so each frame lerps timePassed/4
		// of the way. A zero gap gives an infinite t, which Quaternion.Lerp clamps to 1.
		float needTime = Mathf.Abs(ty-transform.rotation.eulerAngles.y)/restRotateSpeed*standStillSpeed;
		transform.rotation = Quaternion.Lerp (transform.rotation,Quaternion.Euler( new Vector3(transform.rotation.eulerAngles.x,ty,0)),timePassed/needTime );

		// When the idle clip finishes, the first attack begins.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateAttack ();
			}
		}
	}

	void moveLeftLogic(float timePassed){
		Vector3 targetPlayer = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion tmpQuaternion = DalmebexMathTools.Static.getQuaternion(targetPlayer-transform.position);
		float ty = tmpQuaternion.eulerAngles.y;
		// Same turn as in checkBodyAngleXLogic but without the standStillSpeed factor, and the
		// tilt is held at bodyAngleX.
		float needTime = Mathf.Abs(ty-transform.rotation.eulerAngles.y)/restRotateSpeed;
		transform.rotation = Quaternion.Lerp (transform.rotation,Quaternion.Euler( new Vector3(bodyAngleX,ty,0)),timePassed/needTime );

		Vector3 tmpVec = new Vector3 (-1, 0, 0) * moveSpeed * timePassed; 

		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_moveState) {
			float tmpValue = animator.GetCurrentAnimatorStateInfo (0).normalizedTime;
			// The end of the move clip leads straight into an attack, not back to standing still.
			if (tmpValue >= 1) {
				toStateAttack ();
			} else if (tmpValue >= moveAniEffectMin && tmpValue <= moveAniEffectMax) {
				transform.position = transform.position + tmpVec;
			}
		}
		// Keeps the body roadDis inside the left edge, e.g. edge -5 and roadDis 1 stop it at -4,
		// tighter than the clamp in Update.
		if (transform.position.x < playerManagerScript.getRoadScopeMin () + roadDis) {
			transform.position = new Vector3 (playerManagerScript.getRoadScopeMin () + roadDis, transform.position.y, transform.position.z);
		}
	}

	void moveRightLogic(float timePassed){
		Vector3 targetPlayer = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion tmpQuaternion = DalmebexMathTools.Static.getQuaternion(targetPlayer-transform.position);
		float ty = tmpQuaternion.eulerAngles.y;
		float needTime = Mathf.Abs(ty-transform.rotation.eulerAngles.y)/restRotateSpeed;
		transform.rotation = Quaternion.Lerp (transform.rotation,Quaternion.Euler( new Vector3(bodyAngleX,ty,0)),timePassed/needTime );

		Vector3 tmpVec = new Vector3 (1, 0, 0) * moveSpeed * timePassed; 

		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_moveState) {
			float tmpValue = animator.GetCurrentAnimatorStateInfo (0).normalizedTime;
			if (tmpValue >= 1) {
				toStateAttack ();
			} else if (tmpValue >= moveAniEffectMin && tmpValue <= moveAniEffectMax) {
				transform.position = transform.position + tmpVec;
			}
		}
		// Mirror of the left-edge limit, e.g. edge 5 and roadDis 1 stop it at 4.
		if (transform.position.x > playerManagerScript.getRoadScopeMax () - roadDis) {
			transform.position = new Vector3 (playerManagerScript.getRoadScopeMax () - roadDis, transform.position.y, transform.position.z);
		}
	}

	// 进入攻击状态
	void toStateAttack(){
		currentState = STATE_ATTACK; 
		animator.Play (ani_attackState);
	}

	// 出场
	void debutLogic(float timePassed){
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_debutState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateCheckBodyAngleX ();
			}
		}
	}

	void toStateStandStill(){
		currentState = STATE_STAND_STILL;
		animator.Play (ani_idleState);
		// The idle clip's speed follows standStillSpeed, so this value sets how long the pause
		// lasts before the next move.
		animator.SetFloat ("idleSpeed" ,standStillSpeed);
	}

	void toStateCheckBodyAngleX(){
		currentState = STATE_CHECK_BODY_ANGLE_X;
		// Reuses the idle clip; its progress drives the tilt in checkBodyAngleXLogic.
		animator.Play (ani_idleState);
		animator.SetFloat ("idleSpeed" ,standStillSpeed);
	}

	void standStillLogic(float timePassed){
		Vector3 targetPlayer = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion tmpQuaternion = DalmebexMathTools.Static.getQuaternion(targetPlayer-transform.position);
		float ty = tmpQuaternion.eulerAngles.y;
		float needTime = Mathf.Abs(ty-transform.rotation.eulerAngles.y)/restRotateSpeed;
		transform.rotation = Quaternion.Lerp (transform.rotation,Quaternion.Euler( new Vector3(bodyAngleX,ty,0)),timePassed/needTime );

		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toRandomMove ();
			}
		}
	}

	void toRandomMove(){
		// The move clip's speed is set before either move state plays, so it also changes how long
		// the slide window lasts.
		animator.SetFloat ("moveSpeed", aniMoveSpeed);
		// A float in [0, 100]; values under 50 go right, so each side is picked about half the
		// time.
		float tmpValue = Random.Range (0f, 100f);
		if (tmpValue < 50f) {
			toStateMoveRight ();
		} else {
			toStateMoveLeft ();
		}
	}

	// 进入右侧出击状态
	void toStateMoveRight(){
		currentState = STATE_MOVE_RIGHT; 
		animator.Play (ani_moveState);
	}

	// 进入左侧出击状态
	void toStateMoveLeft(){
		currentState = STATE_MOVE_LEFT; 
		animator.Play (ani_moveState);
	}

	// 进入死亡状态，播放怪物死亡动画
	void toStateDead(){
		if (isDead) {
			return;
		}
		// The isDead check above ensures the kill is reported once.
		playerManagerScript.Static.receiveMessagePlayerKillSmallBoss(heroId);
		// Ends the bullet most recently made by toAttack2 if it is still active.
		if (bulletCreater1 != null && bulletCreater1.activeSelf) {
			bulletCreater1.SendMessage ("toStateDead");
		}
		isDead = true;
		currentState = STATE_DEAD; 
		// Clears tilt and roll while keeping the heading.
		transform.rotation = Quaternion.Euler (new Vector3(0,transform.rotation.eulerAngles.y,0));
		animator.Play (ani_deadState);
		// Detached so it stays where it is if its former parent moves or is removed.
		transform.parent = null;
		GamePassManager.Static.toKillOneEnemy ();
	}

	// 创建被击中特效
	void toCreaterEffectHit(Collider other){
		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
	}
	// 创建死亡特效
	void toCreaterEffectDead(Collider other){
		GameEffectCreator.Static.toCreateEffectSmite (other.transform.position);
	}

	public void toBigSkillHurt (float valueP) {
		if (isDead) {
			return;
		}
		// toHurt updates the boss bar first; currentHp then decides between a flash and death.
		toHurt (valueP);
		if (currentHp > 0) {
			if (!isBeAttack) {
				isBeAttack = true;
				Transform body = transform.GetChild(0);
				body.GetComponent<Renderer> ().material.color = material_beAttack_Color;
				body.GetComponent<Renderer> ().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke ("changeShader", 0.05f);
			}
		} else {
			// The death path flashes even when a flash is already showing.
			Transform body = transform.GetChild(0);
			body.GetComponent<Renderer> ().material.color = material_beAttack_Color;
			body.GetComponent<Renderer> ().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			Invoke ("changeShader", 0.05f);
			toStateDead ();
		}
	}

	public void toHurt (float valueP) {
		// toHurt does not check isDead, and hp may go below zero. At or below zero the bar is
		// hidden; otherwise it gets the remaining fraction, e.g. 30 of 120 sends 0.25.
		currentHp -= valueP;
		if (currentHp <= 0) {
			bossHp.SendMessage("setIsBossShow",false);
		} else {
			bossHp.SendMessage("setBossPercent",currentHp/totalHp);
		}
	}

	public void setHeroId(int valueP) {
		heroId = valueP;
	}

	// 碰撞检测
	void OnTriggerEnter(Collider other){
		if (isDead) {
			return;
		}
		// During the first half of the debut clip, hits are ignored.
		if (currentState == STATE_DEBUT) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.5f) {
				return;
			}
		}

		if(other.tag.Contains("playerBullet")){ // 子弹碰撞
			// currentHp is read after this call, so any damage it applies decides which branch
			// runs.
			PlayerBulletColliderManager.Static.toHandleCollider (other, gameObject);
			if (currentHp > 0) {
				toCreaterEffectHit (other);
				if (!isBeAttack) {
					isBeAttack = true;
					Transform body = transform.GetChild(0);
				    body.GetComponent<Renderer> ().material.color = material_beAttack_Color;
				    body.GetComponent<Renderer> ().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					Invoke ("changeShader", 0.05f);
				}
			} else {
				Transform body = transform.GetChild(0);
				body.GetComponent<Renderer> ().material.color = material_beAttack_Color;
				body.GetComponent<Renderer> ().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke ("changeShader", 0.05f);
				toCreaterEffectDead (other);
				toStateDead ();
			}
		}
	}

	// 改变身体shader
	void changeShader(){
		isBeAttack = false;
		Transform body = transform.GetChild(0);
		body.GetComponent<Renderer> ().material.color = material_normal_Color;
		body.GetComponent<Renderer> ().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}
		
	private void toAttack2(){
		// The integer Random.Range excludes its upper bound, so it picks one of the loaded bullet
		// types evenly.
		int tmpValue = Random.Range (0, ownBulletIndexList.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet (gameObject, bulletCreateVec1, ownBulletIndexList [tmpValue], attackValue1, ownFiveElement);
	}

	public void toForceDead(){
		if (!isDead) {
			// Deals the full totalHp so the bar is hidden, then dies without a flash or effects.
			toHurt (totalHp);
			toStateDead ();
		}
	}

	/// <summary>
	/// 加载关卡怪物数据
	/// </summary>
	public void loadLevelIni(int level){
		// The "s022" record for this level is split on commas into the fields named by the INI_
		// constants.
		string[] enemyData = GameEnemyIniManager.Static.getLevelEnemy ("s022",level).Split(',');
		// InvariantCulture makes '.' the decimal mark whatever the device locale.
		totalHp = float.Parse (enemyData [INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;
		attackValue1 = float.Parse (enemyData [INI_ATTACK], CultureInfo.InvariantCulture);
		standStillSpeed = float.Parse (enemyData [INI_STAND_STILL_SPEED], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse (enemyData [INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		bodyAngleX = float.Parse (enemyData [INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		moveSpeed = float.Parse (enemyData [INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		aniMoveSpeed = float.Parse (enemyData [INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		roadDis = float.Parse (enemyData [INI_ROAD_DIS], CultureInfo.InvariantCulture);

		float tmpPositionX = float.Parse (enemyData [INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float tmpPositionY = float.Parse (enemyData [INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float tmpPositionZ = float.Parse (enemyData [INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1 = new Vector3 (tmpPositionX,tmpPositionY,tmpPositionZ);
		int bulletCount = int.Parse (enemyData [INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList = new List<int> ();
		for (int i = 0; i < bulletCount; i++) {
			// Bullet names start at field 12, right after the count, e.g. a count of 2 reads
			// fields 12 and 13.
			ownBulletIndexList.Add (GameBulletManager.Static.getBulletIndex (enemyData [12 + i]));
		}
	}

	public void setBossHp(GameObject obj){
		this.bossHp = obj;
	}
}
