using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy120LogicB : MonoBehaviour
{
	public const int ownFiveElement = 1;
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
	/// Field positions in the comma-separated level record read by loadLevelIni. Bullet type names
	/// follow INI_BULLET_TYPE_COUNT, one per type: with a count of 2 they sit at indices 12 and 13.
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
	/// Window of the move clip's normalizedTime in which the enemy actually slides sideways. With
	/// the defaults 0 and 1 it moves for the clip's whole first loop.
	/// </summary>
	private float moveAniEffectMin;
	private float moveAniEffectMax = 1;
	
	/// <summary>
	/// Current state of the per-frame state machine. The cycle is debut, then checkBodyAngleX (idle
	/// clip), then attack, then standStill (idle clip), then a random left or right move, then
	/// attack again. Death can interrupt at any point and ends in destruction.
	/// </summary>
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
	/// Set while a hit flash is showing, so repeated hits in the same 0.05 s do not stack extra
	/// changeShader invokes. changeShader clears it.
	/// </summary>
	private bool isBeAttack = false;
	/// <summary>
	/// Latches on the first call to toStateDead so death side effects run once and later hits are
	/// ignored.
	/// </summary>
	private bool isDead = false;
	
	public Vector3 bulletCreateVec1;
	private List<int> ownBulletIndexList;
	private GameObject bulletCreater1;
	private float attackValue1;
	
	private float material_normal_Brigness;
	private Color material_normal_Color;
	
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color;
	
	private int heroId;
	
	private GameObject bossHp;



	
	/// <summary>
	/// Hashes compared against shortNameHash so each state's logic reacts only once the Animator is
	/// really in the clip it played. Without the check, a stale normalizedTime from the previous
	/// clip could trigger the next transition early.
	/// </summary>
	private int ani_debutState = Animator.StringToHash("debut");
	private int ani_waitForState = Animator.StringToHash("waitFor");
	private int ani_idleState = Animator.StringToHash("idle");
	private int ani_moveState = Animator.StringToHash("move");
	private int ani_attackState = Animator.StringToHash("attack2");
	private int ani_deadState = Animator.StringToHash("dead");
	
	
	void Start ()
	{
		isBeAttack = false;
		isDead = false;
		// The Animator must be fetched before toStateDebut, which plays a clip on it.
		animator = gameObject.GetComponent<Animator> ();
		toStateDebut();
		
		initOwnShader ();
	}
	
	/// <summary>
	/// Caches the first child's material colour and the _V_CW_IBL_Intensity value so changeShader
	/// can restore them after a hit flash.
	/// </summary>
	private void initOwnShader(){
		
		Transform bone1 = transform.GetChild(0);
		material_normal_Color = bone1.GetComponent<Renderer>().material.color;
		material_normal_Brigness = bone1.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		
		material_beAttack_Color = material_normal_Color;
		// The flash keeps the normal colour and only raises the intensity to 4.
		material_beAttack_Brigness = 4;
	}
	
	
	
	
	

	
	
	private void toStateWaitFor(){
		this.currentState = STATE_WAIT_FOR;
		
		animator.Play(ani_waitForState);
	}
	
	private void toStateDebut(){
		this.currentState = STATE_DEBUT;
		
		animator.Play(ani_debutState);
	}
	
	
	void Update ()
	{
		
		// Nothing moves or clamps while the game is not playing.
		if (!GameStateManager.Static.getIsGamePlaying ()) {
			return;	
		}
		
		runGameLogic (Time.deltaTime);
		
		// After the state logic has moved the enemy, x is clamped to the road range every frame
		// whatever the state.
		if (this.transform.position.x < playerManagerScript.getRoadScopeMin()) {
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin (), this.transform.position.y, this.transform.position.z);	
		}
		
		if (this.transform.position.x > playerManagerScript.getRoadScopeMax ()) {
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax (), this.transform.position.y, this.transform.position.z);	
		}
	}
	
	private void runGameLogic(float timePassed){
		
		// A zero frame time, for example while the time scale is 0, would make the Lerp factors
		// below 0. Skipping the frame leaves everything unchanged.
		if (timePassed == 0) {
			return;
		}
		
		switch(currentState){
		case STATE_WAIT_FOR: break;
		case STATE_DEBUT: debutLogic(timePassed); break;
		case STATE_CHECK_BODY_ANGLE_X: checkBodyAngleXLogic(timePassed); break;
		case STATE_ATTACK: attackLogic(timePassed); break;
		case STATE_MOVE_LEFT: moveLeftLogic(timePassed); break;
		case STATE_MOVE_RIGHT: moveRightLogic(timePassed); break;
		case STATE_STAND_STILL: standStillLogic(timePassed); break;
		case STATE_DEAD: deadLogic(timePassed); break;
		case STATE_RECYCLE: break;
			
		}
	}
	
	/// <summary>
	/// Waits until the dead clip has played once fully (normalizedTime of 1) before destroying the
	/// object.
	/// </summary>
	private void deadLogic(float timePassed){
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_deadState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				Destroy (gameObject);	
			}
		}
	}
	

	private void attackLogic(float timePassed){
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_attackState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateStandStill ();	
			}
		}
	}
	
	/// <summary>
	/// Tilts the body toward bodyAngleX in step with the idle clip. With bodyAngleX 20 and
	/// normalizedTime 0.5, x is 10 degrees. It also turns the yaw toward the middle player and
	/// starts the attack when the clip ends.
	/// </summary>
	private void checkBodyAngleXLogic(float timePassed){
		
		float angleX = bodyAngleX * animator.GetCurrentAnimatorStateInfo (0).normalizedTime;
		transform.rotation = Quaternion.Euler (new Vector3 (angleX, transform.eulerAngles.y, transform.eulerAngles.z));
		
		
		Vector3 targetPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();		
		
		Quaternion toPlayerQuaternion = DalmebexMathTools.Static.getQuaternion (targetPosition - transform.position);
		float toY = toPlayerQuaternion.eulerAngles.y;
		
		// Time the remaining turn should take. A 90 degree gap with restRotateSpeed 180 and
		// standStillSpeed 1 gives 0.5 s, so a 0.02 s frame moves 4% of the way. A zero gap gives a
		// factor of infinity, which Quaternion.Lerp clamps to 1.
		float useTime = Mathf.Abs (toY - transform.rotation.eulerAngles.y) / restRotateSpeed * standStillSpeed;
		
		// Keeps the x tilt just set above and zeroes z while only the yaw is lerped.
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3 (transform.rotation.eulerAngles.x, toY, 0 )), timePassed / useTime);
		
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateAttack ();	
			}	
		}
	}
	
	/// <summary>
	/// Faces the middle player while sliding in negative x during the move window. When the move
	/// clip ends it switches to attack.
	/// </summary>
	private void moveLeftLogic(float timePassed){
		
		Vector3 targetPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		
		
		Quaternion toPlayerQuaternion = DalmebexMathTools.Static.getQuaternion (targetPosition - transform.position);
		float toY = toPlayerQuaternion.eulerAngles.y;
		
		float useTime = Mathf.Abs (toY - transform.rotation.eulerAngles.y) / restRotateSpeed;
		
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3 (bodyAngleX, toY, 0 )), timePassed / useTime);
		
		Vector3 movePath = new Vector3(-1, 0, 0) * moveSpeed * timePassed;
		
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_moveState) {
			
			float ratio = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(ratio >= 1){
				toStateAttack ();
			}else if(ratio >= moveAniEffectMin && ratio <= moveAniEffectMax){
				transform.position += movePath;
			}
		}
		
		// A tighter clamp than the one in Update, keeping the enemy roadDis inside the left edge.
		// With a minimum of -5 and roadDis 1, x stays at -4 or more.
		if (transform.position.x < playerManagerScript.getRoadScopeMin() + roadDis) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin () + roadDis, transform.position.y, transform.position.z);	
		}
	}
	
	/// <summary>
	/// Mirror of moveLeftLogic. It moves in positive x and keeps roadDis away from the right edge.
	/// </summary>
	private void moveRightLogic(float timePassed){
		Vector3 targetPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		
		
		
		Quaternion toPlayerQuaternion = DalmebexMathTools.Static.getQuaternion (targetPosition - transform.position);
		float toY = toPlayerQuaternion.eulerAngles.y;
		
		float useTime = Mathf.Abs (toY - transform.rotation.eulerAngles.y) / restRotateSpeed;
		
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3 (bodyAngleX, toY, 0 )), timePassed / useTime);
		
		Vector3 movePath = new Vector3 (1, 0, 0) * moveSpeed * timePassed;
		
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_moveState) {
			float ratio = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(ratio >= 1){
				toStateAttack ();
			}else if(ratio >= moveAniEffectMin && ratio <= moveAniEffectMax){
				transform.position += movePath;
			}
		}
		
		if (transform.position.x > playerManagerScript.getRoadScopeMax() - roadDis) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax () - roadDis, transform.position.y, transform.position.z);	
		}
		
	}
	
	/// <summary>
	/// Bullets are not spawned here. toAttack2 is the shown code that creates them.
	/// </summary>
	private void toStateAttack(){
		this.currentState = STATE_ATTACK;
		
		animator.Play(ani_attackState);
	}
	
	/// <summary>
	/// Leaving debut only after its clip finishes also starts the x tilt, which
	/// checkBodyAngleXLogic scales by the idle clip's progress.
	/// </summary>
	private void debutLogic(float timePassed){
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_debutState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toStateCheckBodyAngleX ();	
			}
		}
	}
	
	/// <summary>
	/// Sets the Animator's idleSpeed parameter to standStillSpeed, matching toStateCheckBodyAngleX.
	/// </summary>
	private void toStateStandStill(){
		this.currentState = STATE_STAND_STILL;
		
		animator.Play(ani_idleState);
		animator.SetFloat ("idleSpeed", standStillSpeed);
	}
	
	private void toStateCheckBodyAngleX(){
		this.currentState = STATE_CHECK_BODY_ANGLE_X;
		
		animator.Play(ani_idleState);
		animator.SetFloat ("idleSpeed", standStillSpeed);
	}
	
	/// <summary>
	/// Keeps turning toward the middle player at the full body tilt. When the idle clip ends it
	/// picks a random move.
	/// </summary>
	private void standStillLogic(float timePassed){
		
		Vector3 targetPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		
		Quaternion toPlayerQuaternion = DalmebexMathTools.Static.getQuaternion (targetPosition - transform.position);
		float toY = toPlayerQuaternion.eulerAngles.y;
		
		float useTime = Mathf.Abs (toY - transform.rotation.eulerAngles.y) / restRotateSpeed;
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3 (bodyAngleX, toY, 0 )), timePassed / useTime);
		
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				toRandomMove ();	
			}	
		}
	}
	
	/// <summary>
	/// The moveSpeed Animator parameter is set before either move clip plays. A roll below 50 out
	/// of 0 to 100 goes right and anything else goes left, so each is about even.
	/// </summary>
	private void toRandomMove(){
		animator.SetFloat ("moveSpeed", aniMoveSpeed);
		
		float temp = Random.Range (0.0f, 100.0f);
		if (temp < 50) {
			toStateMoveRight ();
		} else {
			toStateMoveLeft ();
		}
	}
	
	private void toStateMoveRight(){
		this.currentState = STATE_MOVE_RIGHT;
		
		animator.Play (ani_moveState);
	}
	
	private void toStateMoveLeft(){
		this.currentState = STATE_MOVE_LEFT;
		
		animator.Play (ani_moveState);
	}
	
	/// <summary>
	/// Order matters. The isDead guard comes first so the kill report and kill count happen once.
	/// The bullet creator is told to die only if it still exists and is active.
	/// </summary>
	private void toStateDead(){
		if (isDead) {
			return;	
		}
		
		playerManagerScript.Static.receiveMessagePlayerKillSmallBoss(heroId);
		
		if (bulletCreater1 != null) {
			if (bulletCreater1.activeSelf) {
				bulletCreater1.SendMessage ("toStateDead");
			}
		}
		
		isDead = true;
		
		currentState = STATE_DEAD;
		// Clears the x and z tilt but keeps the yaw, so the dead clip plays upright.
		transform.rotation = Quaternion.Euler (new Vector3 (0, transform.rotation.eulerAngles.y, 0));
		
		animator.Play (ani_deadState);
		
		// Detaching the parent keeps the world position, so the corpse no longer follows the
		// former parent.
		transform.parent = null;
		
		GamePassManager.Static.toKillOneEnemy ();
		
	}
	
	private void toCreaterEffectHit(Collider other){
		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
	}
	
	private void toCreaterEffectDead(Collider other){
		GameEffectCreator.Static.toCreateEffectSmite (other.transform.position);
	}
	
	/// <summary>
	/// Damage that skips the bullet trigger path. It flashes on a surviving hit. On a lethal hit it
	/// flashes without the isBeAttack gate and then dies.
	/// </summary>
	public void toBigSkillHurt(float valueP){
		if (isDead) {
			return;	
		}
		
		toHurt (valueP);
		
		
		if (currentHp > 0) {
			if (!isBeAttack) {
				isBeAttack = true;
				
				Transform bone1 = transform.GetChild (0);
				bone1.GetComponent<Renderer> ().material.color = material_beAttack_Color;
				bone1.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				
				
				Invoke ("changeShader", 0.05f);
				
			}
		}else {
			
			Transform bone1 = transform.GetChild (0);
			bone1.GetComponent<Renderer> ().material.color = material_beAttack_Color;
			bone1.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);
			
			Invoke ("changeShader", 0.05f);
			
			toStateDead ();
		}
	}
	
	/// <summary>
	/// Invoked 0.05 s after a flash. It restores the cached colour and intensity and re-opens the
	/// flash gate.
	/// </summary>
	private void changeShader(){
		
		isBeAttack = false;
		
		Transform bone1 = transform.GetChild (0);
		bone1.GetComponent<Renderer> ().material.color = material_normal_Color;
		bone1.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_normal_Brigness);
	}
	
	/// <summary>
	/// HP is not clamped and may go negative. The boss bar gets the remaining fraction, so totalHp
	/// 200 after a 50 hit shows 0.75. At 0 or below the bar is hidden instead. bossHp must be set
	/// before any damage.
	/// </summary>
	public void toHurt(float valueP){

		currentHp = currentHp - valueP;

		
		if (currentHp <= 0) {
			bossHp.SendMessage ("setIsBossShow", false);	
			
		} else{
			bossHp.SendMessage ("setBossPercent", currentHp/totalHp);	
		}
	}
	
	/// <summary>
	/// Passed to the player manager when this enemy dies.
	/// </summary>
	public void setHeroId(int valueP){
		heroId = valueP;
	}
	
	void OnTriggerEnter(Collider other){
		
		if (isDead) {
			return;	
		}
		
		// Hits are ignored during the first 68% of the debut clip.
		if (currentState == STATE_DEBUT) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.68f) {
				return;	
			}	
		}
		
		string otherTag = other.tag;
		
		// Contains matches any tag with playerBullet as a substring. currentHp is read after the
		// collider handler runs, so any damage it applies decides between the hit flash and death.
		if (otherTag.Contains ("playerBullet")) {
			
			PlayerBulletColliderManager.Static.toHandleCollider(other, gameObject);
			
			if (currentHp > 0) {
				
				toCreaterEffectHit (other);
				
				if (!isBeAttack) {
					isBeAttack = true;
					
					Transform bone1 = transform.GetChild (0);
					bone1.GetComponent<Renderer> ().material.color = material_beAttack_Color;
					bone1.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);
					
					Invoke ("changeShader", (float)0.05);
				}
			}else {
				
				Transform bone1 = transform.GetChild (0);
				bone1.GetComponent<Renderer> ().material.color = material_beAttack_Color;
				bone1.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				
				Invoke ("changeShader", 0.05f);
				
				toCreaterEffectDead (other);
				toStateDead ();
			}
		}
	}
	
	
	
	/// <summary>
	/// Picks one of the loaded bullet types at random. Integer Random.Range excludes its maximum,
	/// so the index falls in 0 to Count - 1. It needs loadLevelIni to have filled
	/// ownBulletIndexList. The returned creator is kept so toStateDead can end it.
	/// </summary>
	private void toAttack2(){
		int randomIndex = Random.Range (0, ownBulletIndexList.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet (gameObject, bulletCreateVec1, ownBulletIndexList [randomIndex], attackValue1, 1);
	}
	
	/// <summary>
	/// Subtracting totalHp drives any HP at or below totalHp to 0 or below, which hides the boss
	/// bar before dying. For example, 120 minus 200 gives -80.
	/// </summary>
	public void toForceDead(){
		if (!isDead) {
			toHurt (totalHp);
			toStateDead();
		}
	}
	
	
	
	/// <summary>
	/// Reads the s120 record for the given level. The move and rotate states divide by
	/// restRotateSpeed and read the speeds, so this must run before they are reached. Floats parse
	/// with the invariant culture so a value like 1.5 reads the same on any locale.
	/// </summary>
	public void loadLevelIni(int level){
		
		string iniInfo = GameEnemyIniManager.Static.getLevelEnemy ("s120", level);
		string[] iniArr = iniInfo.Split(',');
		
		totalHp = float.Parse (iniArr [INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;
		
		attackValue1 = float.Parse (iniArr [INI_ATTACK], CultureInfo.InvariantCulture);
		standStillSpeed = float.Parse (iniArr [INI_STAND_STILL_SPEED], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse (iniArr [INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		bodyAngleX = float.Parse (iniArr [INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		moveSpeed = float.Parse (iniArr [INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		aniMoveSpeed = float.Parse (iniArr [INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		roadDis = float.Parse (iniArr [INI_ROAD_DIS], CultureInfo.InvariantCulture);
		
		float bulletPositionX = float.Parse(iniArr[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float bulletPositionY = float.Parse(iniArr[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float bulletPositionZ = float.Parse(iniArr[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		
		bulletCreateVec1 = new Vector3 (bulletPositionX, bulletPositionY, bulletPositionZ);
		
		// The type count is parsed without a culture argument. The record then needs at least 12 +
		// count fields; a count of 3 needs 15.
		int bulletTypeCount = int.Parse(iniArr[INI_BULLET_TYPE_COUNT]);
		
		ownBulletIndexList = new List<int>();
		for (int i = 0; i < bulletTypeCount; i++) {
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(iniArr[INI_BULLET_TYPE_COUNT + 1 + i]));	
		}
		
	}
	
	/// <summary>
	/// Target of the setBossPercent and setIsBossShow messages sent by toHurt.
	/// </summary>
	public void setBossHp(GameObject obj){
		bossHp = obj;
	}
}
