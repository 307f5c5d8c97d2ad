/*
 * An enemy is driven by a per-frame state machine. It plays a debut clip, tilts and turns toward
 * the middle player during an idle clip, and then attacks. After that it idles and moves left or
 * right at random before attacking again, repeating until its hit points run out. Each state's
 * logic method moves to the next state when the current clip's normalizedTime reaches 1. Damage
 * arrives through OnTriggerEnter or toBigSkillHurt; both briefly brighten the first child's
 * material, and at zero hit points they enter the dead state, which destroys the object once the
 * dead clip ends. Numeric tuning and bullet types come from loadLevelIni, and the boss bar object
 * from setBossHp.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy110LogicB : MonoBehaviour 
{
	/// <summary>
	/// Passed as the last argument each time toAttack2 asks EnemyBulletCreator for a bullet.
	/// </summary>
	public const int ownFiveElement = 4;
	/// <summary>
	/// Window of move-clip normalizedTime in which position advances; with 0 and 1 the enemy moves
	/// for the whole clip until it completes.
	/// </summary>
	private float moveAniEffectMin = 0f;
	private float moveAniEffectMax = 1f;

	/// <summary>
	/// State codes held in currentState and dispatched by runGameLogic.
	/// </summary>
	private const int STATE_WAIT_FOR = 0;
	private const int STATE_DEBUT = 1;
	private const int STATE_ATTACK = 2;
	private const int STATE_MOVE_LEFT = 3;
	private const int STATE_MOVE_RIGHT = 4;
	private const int STATE_STAND_STILL = 5;
	
	private const int STATE_DEAD = 20;
	private const int STATE_RECYCLE = 30;

	/// <summary>
	/// Entered after the debut clip, before the first attack.
	/// </summary>
	private const int STATE_CHECK_BODY_ANGLE_X = 60;
	
	/// <summary>
	/// Column indices into the comma-separated level row; bullet names follow the count, starting
	/// at column 12.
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
	/// Hashes are passed to Animator.Play and compared with shortNameHash on layer 0.
	/// </summary>
	private int ani_debutState = Animator.StringToHash("debut");
	private int ani_waitForState = Animator.StringToHash("waitFor");
	private int ani_idleState = Animator.StringToHash("idle");
	private int ani_moveState = Animator.StringToHash("move");
	private int ani_attackState = Animator.StringToHash("attack2");
	private int ani_deadState = Animator.StringToHash("dead");
	
	private int currentState = 0;
	
	private float currentHp = 0;
	private float totalHp = 0;

	private Animator animator;
	public float restRotateSpeed = 0;
	public float bodyAngleX = 0;
	
	private float moveSpeed = 0;
	private float aniMoveSpeed = 0;
	private float roadDis = 0;
	
	private float hpRate = 0;

	private float standStillSpeed = 0;

	/// <summary>
	/// isBeAttack stops overlapping hit flashes until changeShader clears it; isDead makes death
	/// handling run once.
	/// </summary>
	private bool isBeAttack = false;
	private bool isDead = false;
	
	public Vector3 bulletCreateVec1;
	private List<int> ownBulletIndexList;
	
	private GameObject bulletCreater1;
	
	private float attackValue1 = 0;

	/// <summary>
	/// Captured in initOwnShader; the hit color equals the normal color, so a flash only raises the
	/// IBL intensity to 4.
	/// </summary>
	private float material_normal_Brigness;
	private Color material_normal_Color;
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color;

	//boss's hero id
	private int heroId;

	//boss's hp
	private GameObject bossHp;
	
	void Start () 
	{
		isBeAttack = false;
		isDead = false;
		
		animator = gameObject.GetComponent<Animator>();
		
		toStateDebut();

		initOwnShader();
	}

	/// <summary>
	/// Needs child 0 to carry a Renderer whose material has the _V_CW_IBL_Intensity property.
	/// </summary>
	private void initOwnShader(){
		
		Transform renChild1 = transform.GetChild(0);	
		
		material_normal_Color = renChild1.GetComponent<Renderer>().material.color;
		material_normal_Brigness = renChild1.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		
		material_beAttack_Color =  material_normal_Color;
		material_beAttack_Brigness = 4f;
		
	}

	private void toStateWaitFor(){
		currentState = STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}
	
	private void toStateDebut(){
		currentState = STATE_DEBUT;
		animator.Play(ani_debutState);
	}
	
	void Update () 
	{
		// While play is paused, nothing moves or changes state.
		if (!GameStateManager.Static.getIsGamePlaying()) {
			return;
		}

		runGameLogic (Time.deltaTime);

		//check player can across the border...
		if(transform.position.x < playerManagerScript.getRoadScopeMin()){
			transform.position = new Vector3( playerManagerScript.getRoadScopeMin() , transform.position.y,transform.position.z);
		}
		
		if (transform.position.x > playerManagerScript.getRoadScopeMax()) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), transform.position.y,transform.position.z);
		}
	}


	private void runGameLogic(float timePassed){
		
		// A zero-length frame skips all state logic.
		if (timePassed == 0) {
			return;
		} 
		
		switch (currentState) {
			
		// Waiting and recycle states do nothing per frame; unknown codes are ignored as well.
		case STATE_WAIT_FOR:
			
			break;

		case STATE_DEBUT:
			
			debutLogic (timePassed);
			break;

		case STATE_CHECK_BODY_ANGLE_X:
			
			checkBodyAngleXLogic(timePassed);
			break;

		case STATE_ATTACK:
			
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

		case STATE_DEAD:

			deadLogic(timePassed);
			break;

		case STATE_RECYCLE:

			break;
			
		default:
			break;
			
		}

	}

	private void deadLogic(float timePassed){
		
		// Checking the hash first ensures the normalizedTime read belongs to the dead clip and not
		// the clip that was playing before Play took effect.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_deadState) {
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				Destroy(gameObject);
			}
		}
	}
	
	private void attackLogic(float timePassed){
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				toStateStandStill();
			}
		}
	}
	
	private void checkBodyAngleXLogic(float timePassed){

		// The tilt follows idle-clip progress, e.g. bodyAngleX 30 at normalizedTime 0.5 gives 15
		// degrees.
		float changeAngle = bodyAngleX * animator.GetCurrentAnimatorStateInfo(0).normalizedTime;

		transform.rotation = Quaternion.Euler(new Vector3(changeAngle, transform.eulerAngles.y, transform.eulerAngles.z));

		Vector3 playerPos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();

		Quaternion targetRot = DalmebexMathTools.Static.getQuaternion (playerPos - transform.position);
		float targetY = targetRot.eulerAngles.y;

		// Turn duration is the raw yaw gap divided by restRotateSpeed and, only in this state,
		// scaled by standStillSpeed. For example, a 90 degree gap at 45 per second with
		// standStillSpeed 1 gives 2 seconds. The gap is not wrapped, so 350 against 10 counts as
		// 340.
		float changTime = Mathf.Abs(targetY - transform.rotation.eulerAngles.y)/restRotateSpeed * standStillSpeed;
		
		// The Lerp fraction is timePassed/changTime, e.g. 0.02/2 = 0.01 per frame; Quaternion.Lerp
		// clamps it to 1, so a zero gap snaps in one step. Pitch keeps the tilt just set, and roll
		// is zeroed.
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3(transform.rotation.eulerAngles.x,targetY,0)), timePassed / changTime);

		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				toStateAttack();
			}
		}
	}
	
	/// <summary>
	/// Keeps yawing toward the player with the full bodyAngleX tilt, slides in -x only while the
	/// move clip is current and inside the window, and attacks when the clip ends.
	/// </summary>
	private void moveLeftLogic(float timePassed){
		

		Vector3 playerPos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion targetRot = DalmebexMathTools.Static.getQuaternion (playerPos - transform.position);
		float targetY = targetRot.eulerAngles.y;
		
		float changTime = Mathf.Abs(targetY - transform.rotation.eulerAngles.y)/restRotateSpeed;
		
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3(bodyAngleX,targetY,0)), timePassed / changTime);

		Vector3 move = new Vector3 (-1, 0, 0) * moveSpeed * timePassed;
		
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState) {
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				toStateAttack();
			} else if ( animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= moveAniEffectMin && animator.GetCurrentAnimatorStateInfo(0).normalizedTime <= moveAniEffectMax){
				transform.position += move;
			}
		}		
		
		// A tighter limit than Update's: with min -5 and roadDis 1 the enemy stops at -4.
		if (transform.position.x < playerManagerScript.getRoadScopeMin() + roadDis) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin() + roadDis, transform.position.y,transform.position.z);
		}
	}
	
	/// <summary>
	/// Mirror of moveLeftLogic in +x, limited to roadScopeMax minus roadDis.
	/// </summary>
	private void moveRightLogic(float timePassed){
		
		Vector3 playerPos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion targetRot = DalmebexMathTools.Static.getQuaternion (playerPos - transform.position);
		float targetY = targetRot.eulerAngles.y;
		
		float changTime = Mathf.Abs(targetY - transform.rotation.eulerAngles.y)/restRotateSpeed;
		
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3(bodyAngleX,targetY,0)), timePassed / changTime);
		
		Vector3 move = new Vector3 (1, 0, 0) * moveSpeed * timePassed;
		
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState) {
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				toStateAttack();
			} else if ( animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= moveAniEffectMin && animator.GetCurrentAnimatorStateInfo(0).normalizedTime <= moveAniEffectMax){
				transform.position += move;
			}
		}
		
		if (transform.position.x > playerManagerScript.getRoadScopeMax() - roadDis) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax() - roadDis, transform.position.y,transform.position.z);
		}
	}
	
	/// <summary>
	/// When the attack2 clip ends, attackLogic returns to stand still.
	/// </summary>
	private void toStateAttack(){
		currentState = STATE_ATTACK;
		animator.Play(ani_attackState);
	}
	
	
	private void debutLogic(float timePassed){
		
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_debutState) {
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				toStateCheckBodyAngleX();
			}
		}
	}
	
	/// <summary>
	/// toStateStandStill and toStateCheckBodyAngleX both play idle at standStillSpeed; only the
	/// state code decides whether idle ends in a random move or in an attack.
	/// </summary>
	private void toStateStandStill(){
		currentState = STATE_STAND_STILL;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed", standStillSpeed);
	}
	
	private void toStateCheckBodyAngleX(){
		currentState = STATE_CHECK_BODY_ANGLE_X;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed", standStillSpeed);
	}
	
	private void standStillLogic(float timePassed){
		
		Vector3 playerPos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion targetRot = DalmebexMathTools.Static.getQuaternion (playerPos - transform.position);
		float targetY = targetRot.eulerAngles.y;
		
		float changTime = Mathf.Abs(targetY - transform.rotation.eulerAngles.y)/restRotateSpeed;
		
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3(bodyAngleX,targetY,0)), timePassed / changTime);
		
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				toRandomMove();
			}
		}
	}
	
	
	/// <summary>
	/// The move speed parameter is set before the clip starts. A uniform draw from 0 to 100 below
	/// 50 goes right and the rest go left, an even split.
	/// </summary>
	private void toRandomMove(){
		
		animator.SetFloat("moveSpeed", aniMoveSpeed);
		
		float move = Random.Range (0f, 100f);
		
		if (move < 50) {
			toStateMoveRight();
		} else {
			toStateMoveLeft();
		}
	}
	
	private void toStateMoveRight(){
		currentState = STATE_MOVE_RIGHT;
		animator.Play(ani_moveState);
	}
	
	private void toStateMoveLeft(){
		currentState = STATE_MOVE_LEFT;
		animator.Play(ani_moveState);
	}


	/// <summary>
	/// Guarded by isDead, so later calls are no-ops. The kill is reported with heroId, and a
	/// still-active bullet from toAttack2 is told to die.
	/// </summary>
	private void toStateDead(){
		if (isDead) {
			return;
		}

		playerManagerScript.Static.receiveMessagePlayerKillSmallBoss (heroId);

		if (bulletCreater1 != null) {
			if (bulletCreater1.activeSelf){
				bulletCreater1.SendMessage("toStateDead");
			}
		}
		
		isDead = true;
		
		currentState = STATE_DEAD;

		// Removes tilt and roll so the dead clip plays upright, keeping only the yaw.
		transform.rotation = Quaternion.Euler (new Vector3 (0, transform.rotation.eulerAngles.y, 0));
		
		animator.Play(ani_deadState);

		//make boss self not move with baground
		transform.parent = null;

		//checker
		GamePassManager.Static.toKillOneEnemy ();
	}


	private void toCreaterEffectHit(Collider other){
		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
	}

	private void toCreaterEffectDead(Collider other){
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}


	//be use by bullet outside
	public void toBigSkillHurt(float valueP){
		
		if (isDead) {
			return;
		}		

		toHurt (valueP);

		if (currentHp > 0) {
			
			
			if(!isBeAttack){
				isBeAttack = true;		
						
				
				Transform renChild1 = transform.GetChild(0);	
				
				renChild1.GetComponent<Renderer>().material.color =  material_beAttack_Color;
				renChild1.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness); 
				
				Invoke("changeShader",0.05f);	
			}
			
		} else {			
			
			Transform renChild1 = transform.GetChild(0);		
			
			renChild1.GetComponent<Renderer>().material.color =  material_beAttack_Color;
			renChild1.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness); 
			
			Invoke("changeShader",0.05f);
			
			toStateDead ();
		}
	}


	/// <summary>
	/// Hit points are not clamped. At zero or below, the boss bar is hidden; otherwise it gets the
	/// remaining fraction, e.g. 300 of 1000 gives 0.3.
	/// </summary>
	public void toHurt(float valueP)
	{	
		currentHp = currentHp - valueP;
		
		if (currentHp <= 0f) {
			bossHp.SendMessage("setIsBossShow",false);
		} else {
			bossHp.SendMessage("setBossPercent",currentHp/totalHp);
		}
	}

	public void setHeroId(int valueP){
		heroId = valueP;
	}

	
	/// <summary>
	/// Hits are ignored after death and until the debut clip is 99% played. Tags only need to
	/// contain "playerBullet".
	/// </summary>
	private void OnTriggerEnter(Collider other) {
		if (isDead) {
			return;
		}	

		if (currentState == STATE_DEBUT) {
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.99f){
				return;
			}
		}

		if(other.tag.Contains("playerBullet")){
			
			PlayerBulletColliderManager.Static.toHandleCollider(other,gameObject);

			// Hit points are read after toHandleCollider, so any damage that call applies decides
			// between the hit and death branches here.
			if (currentHp > 0) {
				
				toCreaterEffectHit(other);
				if(!isBeAttack){
					
					isBeAttack = true;		
					
					
					Transform renChild1 = transform.GetChild(0);	
					
					renChild1.GetComponent<Renderer>().material.color =  material_beAttack_Color;
					renChild1.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness); 
					
					Invoke("changeShader",0.05f);	
				}
				
			} else {
				Transform renChild1 = transform.GetChild(0);			
				
				renChild1.GetComponent<Renderer>().material.color =  material_beAttack_Color;
				renChild1.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness); 
				
				Invoke("changeShader",0.05f);
				
				toCreaterEffectDead(other);
				toStateDead ();
			}
			
		}
	}
	

	/// <summary>
	/// Invoked 0.05 seconds after a flash; restores the captured color and intensity and allows the
	/// next flash.
	/// </summary>
	private void changeShader(){
		
		isBeAttack = false;
		
		Transform child = transform.GetChild (0);
		child.GetComponent<Renderer>().material.color = material_normal_Color;
		child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}
	
	private void toAttack2(){
		// Integer Random.Range excludes the upper bound, so every configured bullet type is
		// equally likely. The returned object is kept so toStateDead can stop it.
		int bul1Random = Random.Range(0,ownBulletIndexList.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet (this.gameObject, bulletCreateVec1,ownBulletIndexList[bul1Random] , attackValue1,ownFiveElement);
	}

	//for test
	public void toForceDead(){
		if (!isDead) {
			toHurt(totalHp);
			toStateDead();
		}
	}


	/// <summary>
	/// Reads this enemy's row for the level, resets currentHp to the full total, and parses the
	/// floats with the invariant culture.
	/// </summary>
	public void loadLevelIni(int level){
		
		string iniSourceStr = GameEnemyIniManager.Static.getLevelEnemy ("s110", level);
		string[] iniSourceArray = iniSourceStr.Split (',');
		
		this.totalHp = float.Parse (iniSourceArray [INI_HP], CultureInfo.InvariantCulture);
		this.currentHp = this.totalHp;
		this.attackValue1 = float.Parse (iniSourceArray [INI_ATTACK], CultureInfo.InvariantCulture);
		this.standStillSpeed = float.Parse (iniSourceArray [INI_STAND_STILL_SPEED], CultureInfo.InvariantCulture);
		this.restRotateSpeed = float.Parse (iniSourceArray [INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		this.bodyAngleX = float.Parse (iniSourceArray [INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		this.moveSpeed = float.Parse (iniSourceArray [INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		this.aniMoveSpeed = float.Parse (iniSourceArray [INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		this.roadDis = float.Parse (iniSourceArray [INI_ROAD_DIS], CultureInfo.InvariantCulture);
		
		float pX1 = float.Parse (iniSourceArray [INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float pY1 = float.Parse (iniSourceArray [INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float pZ1 = float.Parse (iniSourceArray [INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		this.bulletCreateVec1 = new Vector3 (pX1, pY1, pZ1);
		
		int bulletCount = int.Parse (iniSourceArray [INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList = new List<int> ();
		// Bullet names sit in the columns after the count, e.g. count 2 reads columns 12 and 13,
		// each mapped to an index by GameBulletManager.
		for (int i = 0; i < bulletCount; i++) {
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(iniSourceArray[12+i]));
		}
	}
	
	/// <summary>
	/// toHurt sends messages to this object, so it is needed before any damage lands.
	/// </summary>
	public void setBossHp(GameObject obj){
		this.bossHp = obj;
	}
}
