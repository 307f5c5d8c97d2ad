/*
 * Drives one enemy as a per-frame state machine. It waits until its z position drops below a
 * threshold, then loops through idle decisions, turning toward a side or toward the middle player,
 * moving, attacking and resting. Update runs the state logic only while the game is playing, then
 * clamps x to the road range and destroys the object once z goes below zero. loadLevelIni fills
 * hp, speeds, timings and the bullet list from a comma-separated level line, while setGuanKaScale
 * and setHpObject supply scale and the hp bar. Player bullets or skills flash the material
 * briefly, and at zero hp the enemy dies, hands out rewards, sinks and is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy010LogicA : MonoBehaviour {
       /// <summary>
       /// Passed as the last argument to EnemyBulletCreator.toCreateBullet in toAttack1.
       /// </summary>
       public const int ownFiveElement = 1;
	
	//state
	private const int STATE_WAIT_FOR = 1;
	private const int STATE_IDLE = 2;
	private const int STATE_GO_LEFT = 3;
	private const int STATE_GO_RIGHT = 4;
	private const int STATE_ATTACK = 5;
	private const int STATE_REST = 6;
	private const int STATE_READY_GO_LEFT = 7;
	private const int STATE_READY_GO_RIGHT = 8;
	private const int STATE_READY_ATTACK = 9;
	private const int STATE_DEAD = 20;
	private const int STATE_RECYCLE = 30;
	private const int STATE_DISAPPEAR = 40;
	
	//Animation param
	private float moveAniEffectMin;
	private float moveAniEffectMax = 1.0f;
	
	//animation
	private int ani_waitForState = Animator.StringToHash("waitFor");
	private int ani_idleState = Animator.StringToHash("idle");
	private int ani_moveState = Animator.StringToHash("move");
	private int ani_attackState = Animator.StringToHash("attack1");
	private int ani_deadState = Animator.StringToHash("dead");
	
	//log
	private int currentState;
	
	//logic
	private Animator animator;
	public float moveSpeed;
	/// <summary>
	/// Fraction from 0 upward fed to Quaternion.Lerp during the ready turns; rotateNeedTime is the
	/// turn length in seconds.
	/// </summary>
	private float rotateTimeCount;
	private float rotateNeedTime;
	public float rotateSpeed;
	private Quaternion beginQuaternion;
	private Quaternion targetQuaternion;
	public float waitForLength;
	public float forceTurnDis;
	private float restTimeCount;
	public float restRotateSpeed;
	public float attackRandom;
	public float moveAngleScopeMin;
	public float moveAngleScopeMax;
	public float bodyAngleX;
	public float restTime;
	
	//.ini Initialize parameter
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
	private const int INI_BULLET_TYPE_COUNT = 18;
	
	public float ani_moveSpeed;
	public float ani_attackSpeed;
	public float ani_idleSpeed;
	
	private float currentHp;
	private float totalHp;
	private float attackValue;
	/// <summary>
	/// Set while a hit flash is pending so further hits don't restart it; cleared by changeShader.
	/// </summary>
	private bool isBeAttack;
	/// <summary>
	/// Guards hit handling and toStateDead so death and its rewards run once.
	/// </summary>
	private bool isDead;
	
	//attack logic
	public Vector3 bulletCreateVec1;
	private List<int> ownBulletIndexList;
	private GameObject bulletCreater1;
	
	//Relationship object
	private GameObject enemyHpObject;
	
	//Shader reference
	private Material ownTextureMaterial;
	
	//Shader material property reserve
	private float material_normal_Brigness;
	private Color material_normal_Color;
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color;
	
	
	//Custom attributes
	private int heroId;
	private Transform attackPoint1;
	private int ownLevel;
	
	//custom effect attributes
	private float guanKaScale;
	
	/// <summary>
	/// The animator must be fetched before toStateWaitFor plays on it, and the material values are
	/// read before any hit can change them.
	/// </summary>
	void Start () {
		isBeAttack = false;
		isDead = false;
		animator = gameObject.GetComponent<Animator> ();
		toStateWaitFor();
		initOwnShader();
	}
	private void initOwnShader(){
		// Child 0 holds the renderer; reading .material gives this renderer its own material
		// instance, so flashes don't affect other enemies.
		Transform view = transform.GetChild(0);
		ownTextureMaterial = view.GetComponent<Renderer>().material;
		material_normal_Color = view.GetComponent<Renderer>().material.color;
		material_normal_Brigness = view.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		material_beAttack_Color = material_normal_Color;
		material_beAttack_Brigness = 4f;
	}
	private void toStateWaitFor(){
		currentState = STATE_WAIT_FOR;
		animator.Play (ani_waitForState);
	}

	// Update is called once per frame
	void Update () {
		// While the game is paused nothing moves, including the road clamp and the z cleanup
		// below.
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}
		runGameLogic (Time.deltaTime);
		// Clamps after the state logic so any step of this frame stays within the road's x range.
		if(this.transform.position.x < playerManagerScript.getRoadScopeMin()){
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), this.transform.position.y, this.transform.position.z);
		}
		if(this.transform.position.x > playerManagerScript.getRoadScopeMax()){
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), this.transform.position.y, this.transform.position.z);
		}
		
		// An enemy that moved past z = 0 is removed without death or rewards.
		if (this.transform.position.z < 0) {
			GameObject.Destroy (this.gameObject);
		}
	}
	
	private void runGameLogic(float timePassed){
		// Frames with no elapsed time run no state logic at all.
		if (timePassed == 0f) {
			return;
		}
		switch(currentState){
		case STATE_WAIT_FOR:
			waitForLogic(timePassed);
			break;
		case STATE_IDLE:
			idleLogic(timePassed);
			break;
		case STATE_ATTACK:
			attackLogic(timePassed);
			break;
		case STATE_GO_LEFT:
			goLeftLogic(timePassed);
			break;
		case STATE_GO_RIGHT:
			goRightLogic(timePassed);
			break;
		case STATE_REST:
			restLogic(timePassed);
			break;
		case STATE_READY_GO_LEFT:
			readyGoLeftLogic(timePassed);
			break;
		case STATE_READY_GO_RIGHT:
			readGoRightLogic(timePassed);
			break;
		case STATE_READY_ATTACK:
			readyAttackLogic(timePassed);
			break;
		case STATE_DEAD:
			deadLogic(timePassed);
			break;
		case STATE_DISAPPEAR:
			disappearLogic(timePassed);
			break;
		default:
			break;
		}
	}
	private void deadLogic(float timePassed){
		// Waits for the dead clip to finish once before starting the sinking phase.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_deadState) {
			if(animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1){
				toStateDisappear();
			}
		}
	}
	private void waitForLogic(float timePassed){
		// Stays in the waiting pose until the object has moved closer than waitForLength in z.
		if (this.gameObject.transform.position.z < waitForLength) {
			toStateIdle();
		}
	}
	
	private void toStateIdle(){
		currentState = STATE_IDLE;
		animator.Play (ani_idleState);
	}
	/// <summary>
	/// Runs for one frame only, because every branch leaves idle. Within forceTurnDis of an edge
	/// the enemy turns away, e.g. road max 10, forceTurnDis 2, x 8.5 gives go left. Otherwise
	/// attackRandom is a percent chance, e.g. 30 attacks on 30% of decisions, and the rest splits
	/// 50/50 between left and right.
	/// </summary>
	private void idleLogic(float timePassed){
		if (transform.position.x > playerManagerScript.getRoadScopeMax() - forceTurnDis) {
			toStateReadyGoLeft();
		}else if (transform.position.x < playerManagerScript.getRoadScopeMin() + forceTurnDis) {
			toStateReadyGoRight();
		}else{
			float attackRandomValue = UnityEngine.Random.Range(0f, 100f);
			if(attackRandomValue < attackRandom){
				toStateReadyAttack();
			}else {
				attackRandomValue = UnityEngine.Random.Range(0f, 100f);
				if(attackRandomValue < 50){
					toStateReadyGoRight();
				}else{
					toStateReadyGoLeft();
				}
			}
		}
	}
	

	private void toStateGoLeft(){
		currentState = STATE_GO_LEFT;
		animator.Play (ani_moveState);
		animator.SetFloat ("moveSpeed", ani_moveSpeed);
	}
	/// <summary>
	/// Target yaw is 180 plus a random offset. Turn time is degrees over rotateSpeed, e.g. from 180
	/// to 200 at 40 gives 0.5 s. The difference uses raw euler values in 0..360, not the shortest
	/// arc.
	/// </summary>
	private void toStateReadyGoLeft(){
		rotateTimeCount = 0f;
		float beginAngleY = transform.rotation.eulerAngles.y;
		float targetAngleY = 180f + UnityEngine.Random.Range(moveAngleScopeMin, moveAngleScopeMax);
		beginQuaternion = transform.rotation;
		targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX, targetAngleY, 0f));
		rotateNeedTime = Mathf.Abs (targetAngleY - beginAngleY) / rotateSpeed;
		currentState = STATE_READY_GO_LEFT;
	}
	private void toStateReadyGoRight(){
		rotateTimeCount = 0f;
		float beginAngleY = transform.rotation.eulerAngles.y;
		// Mirror of the left case, with the offset subtracted from 180.
		float targetAngleY = 180f - UnityEngine.Random.Range(moveAngleScopeMin, moveAngleScopeMax);
		beginQuaternion = transform.rotation;
		targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX, targetAngleY, 0f));
		rotateNeedTime = Mathf.Abs (targetAngleY - beginAngleY) / rotateSpeed;
		currentState = STATE_READY_GO_RIGHT;
	}
	private void toStateReadyAttack(){
		rotateTimeCount = 0f;
		float beginAngleY = transform.rotation.eulerAngles.y;
		// Aims at the middle player's current position and shows the idle clip while turning.
		Vector3 middlePlayerPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion targetQua = DalmebexMathTools.Static.getQuaternion(middlePlayerPosition - transform.position);
		float targetAngleY = targetQua.eulerAngles.y;
		beginQuaternion = transform.rotation;
		targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX, targetAngleY, 0f));
		rotateNeedTime = Mathf.Abs (targetAngleY - beginAngleY) / rotateSpeed;
		currentState = STATE_READY_ATTACK;
		animator.Play (ani_idleState);
	}
	private void toStateGoRight(){
		currentState = STATE_GO_RIGHT;
		animator.Play (ani_moveState);
		animator.SetFloat ("moveSpeed", ani_moveSpeed);
	}
	private void toStateAttack(){
		currentState = STATE_ATTACK;
		animator.Play (ani_attackState);
		animator.SetFloat ("attackSpeed", ani_attackSpeed);
	}
	
	private void attackLogic(float timePassed){
		// When the attack clip has played through, the enemy goes to rest.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_attackState) {
			if(animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1){
				toStateRest();
			}
		}
	}
	private void goLeftLogic(float timePassed){
		// The step follows the current facing yaw, scaled by moveSpeed and frame time. It is
		// applied only while the move clip is inside the effect window, and the clip's end
		// switches to rest.
		Vector3 step = DalmebexMathTools.Static.getVector3 (0f, transform.rotation.eulerAngles.y, 0f) * moveSpeed * timePassed;

		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_moveState) {
			float normalTime = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if (normalTime >= 1) {
				toStateRest();
			}else if(normalTime >= moveAniEffectMin && normalTime <= moveAniEffectMax){
				transform.position += step;					
			}
		}
		// Keeps the enemy from passing the left road edge mid-move.
		if (transform.position.x < playerManagerScript.getRoadScopeMin ()) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), transform.position.y, transform.position.z);
		}
	}
	private void goRightLogic(float timePassed){
		Vector3 step = DalmebexMathTools.Static.getVector3 (0f, transform.rotation.eulerAngles.y, 0f) * moveSpeed * timePassed;
		
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_moveState) {
			float normalTime = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if (normalTime >= 1) {
				toStateRest();
			}else if(normalTime >= moveAniEffectMin && normalTime <= moveAniEffectMax){
				transform.position += step;					
			}
		}
		if (transform.position.x > playerManagerScript.getRoadScopeMax()) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), transform.position.y, transform.position.z);
		}
	}
	private void toStateRest(){
		currentState = STATE_REST;
		animator.Play (ani_idleState);
		animator.SetFloat ("idleSpeed", ani_idleSpeed);
		// Restarted so every rest lasts restTime counted from entry.
		restTimeCount = 0f;
	}
	/// <summary>
	/// Each frame it turns toward the middle player by a Lerp fraction of timePassed over
	/// targetNeedTime. For example, 30 degrees off with restRotateSpeed 60 gives 0.5 s, so a 0.02 s
	/// frame moves 4% of the way. Rest time counts only once the idle clip is current.
	/// </summary>
	private void restLogic(float timePassed){
		Vector3 middlePlayerCurrentPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();
		Quaternion q = DalmebexMathTools.Static.getQuaternion (middlePlayerCurrentPosition - transform.position);
		float targetAngleY = q.eulerAngles.y;
		float targetNeedTime = Mathf.Abs (targetAngleY - transform.rotation.eulerAngles.y) / restRotateSpeed; 
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, targetAngleY, 0f)), timePassed / targetNeedTime);
	
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {

			restTimeCount += timePassed;
			if (restTimeCount > restTime) {
				toStateIdle();
			}
		}
	}
	
	private void readyGoLeftLogic(float timePassed){
		// If begin and target yaw match, rotateNeedTime is 0 and the fraction becomes infinite.
		// Lerp clamps it, so the turn ends at once.
		rotateTimeCount += timePassed / rotateNeedTime;
		Quaternion nowqua = Quaternion.Lerp (beginQuaternion, targetQuaternion, rotateTimeCount);
		transform.rotation = nowqua;
		if(rotateTimeCount >= 1){
			toStateGoLeft();
		}
	}
	private void readGoRightLogic(float timePassed){
		rotateTimeCount += timePassed / rotateNeedTime;
		Quaternion nowqua = Quaternion.Lerp (beginQuaternion, targetQuaternion, rotateTimeCount);
		transform.rotation = nowqua;
		if(rotateTimeCount >= 1){
			toStateGoRight();
		}
	}
	private void readyAttackLogic(float timePassed){
		rotateTimeCount += timePassed / rotateNeedTime;
		Quaternion nowqua = Quaternion.Lerp (beginQuaternion, targetQuaternion, rotateTimeCount);
		transform.rotation = nowqua;
		if(rotateTimeCount >= 1){
			toStateAttack();
		}
	}
	private void toCreaterEffectHit(Collider other){
		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
	}
	private void toCreaterEffectDead(Collider other){
		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
	}

	
	/// <summary>
	/// Applies skill damage, then either flashes, once per pending flash, or flashes and dies.
	/// </summary>
	public void toBigSkillHurt(float valueP){
		if (isDead) {
			return;
		}
		toHurt(valueP);
		// Invoke restores the normal material after 0.05 s.
		if(currentHp > 0){
			if(!isBeAttack){
				isBeAttack = true;
				Transform view = transform.GetChild(0);
				view.GetComponent<Renderer> ().material.color = material_beAttack_Color;
				view.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				Invoke("changeShader", 0.05f);
			}
		}else{
			// The death flash is applied even if a flash is already pending.
			Transform view = transform.GetChild(0);
			view.GetComponent<Renderer> ().material.color = material_beAttack_Color;
			view.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
			Invoke("changeShader", 0.05f);
			toStateDead();
		}
	}
	
	/// <summary>
	/// Hp may go below zero. The hp bar gets the ratio, e.g. 30 of 120 sends 0.25, so enemyHpObject
	/// must be set before any damage.
	/// </summary>
	public void toHurt(float valueP){//just to hurt
		currentHp -= valueP;

		enemyHpObject.SendMessage ("setValue", currentHp / totalHp);

	}

	public void setHeroId(int valueP){
		heroId = valueP;
	}
	void OnTriggerEnter(Collider other){
		if (isDead) {
			return;
		}
		// Matches any tag containing the text, not only an exact tag.
		if (other.tag.Contains ("playerBullet")) {
			PlayerBulletColliderManager.Static.toHandleCollider(other, this.gameObject);

			// Hp is read after PlayerBulletColliderManager has handled this collider.
			if(currentHp > 0){
				toCreaterEffectHit(other);
				if(!isBeAttack){
					isBeAttack = true;
					Transform view = transform.GetChild(0);
					view.GetComponent<Renderer> ().material.color = material_beAttack_Color;
					view.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
					Invoke("changeShader", 0.05f);
				}
			}else{
				Transform view = transform.GetChild(0);
				view.GetComponent<Renderer> ().material.color = material_beAttack_Color;
				view.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				Invoke("changeShader", 0.05f);
				toCreaterEffectDead(other);
				toStateDead();
			}
		}
	}

	/// <summary>
	/// Reports the kill, stops an active bullet creator, creates gold and exp for ownLevel, and
	/// counts the kill before switching to the dead animation.
	/// </summary>
	private void toStateDead(){
		if (isDead) {
			return;
		}
		playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy (heroId, transform.position);
		if (bulletCreater1 != null) {
			if(bulletCreater1.activeSelf){
				bulletCreater1.SendMessage("toStateDead");
			}
		}

		GameGoldCreate.Static.toCreateEnemyGold (this.transform.position, ownLevel);
		TeamManager.Static.toCreateEnemyExp (ownLevel);

		isDead = true;
		currentState = STATE_DEAD;
		// Drops pitch and roll so the death animation plays upright, keeping only the yaw.
		this.transform.rotation = Quaternion.Euler (new Vector3 (0f, this.transform.rotation.eulerAngles.y, 0f));
		animator.Play (ani_deadState);
		// Detached so the body no longer follows any parent.
		transform.parent = null;
		GamePassManager.Static.toKillOneEnemy ();
		
		//Dead animation
		if(GameValueTools.Static.getIsCanCreateEnemyDeadAni()){
			GameEffectCreator.Static.toCreateEnemyDeadAni(this.transform.position, guanKaScale, ownTextureMaterial.mainTexture);
			GameObject.Destroy(this.gameObject);
		}
		
	}
	
	private void changeShader(){
		isBeAttack = false;
		Transform view = transform.GetChild(0);
		view.GetComponent<Renderer> ().material.color = material_normal_Color;
		view.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_normal_Brigness);
	}
	
	private void toAttack1(){
		// Random.Range with ints excludes the upper bound, so any list index can be chosen. The
		// returned object is kept so death can message it.
		int randomIndex = UnityEngine.Random.Range (0, ownBulletIndexList.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet (this.gameObject, bulletCreateVec1, ownBulletIndexList[randomIndex], attackValue, ownFiveElement);
	}
	//自定义方法
	public void toForceDead(){
		if (!isDead) {
			toHurt(totalHp);
			toStateDead();
		}
	}

	/// <summary>
	/// Numbers are parsed with the invariant culture, so the level line must use '.' as its decimal
	/// mark. The bullet count is parsed as a plain int.
	/// </summary>
	public void loadLevelIni(int level){
		ownLevel = level;
		string levelStr = GameEnemyIniManager.Static.getLevelEnemy ("e010", level);
		string[] valueArray = levelStr.Split (',');
		totalHp = float.Parse(valueArray[INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;
		attackValue = float.Parse(valueArray[INI_ATTACK], CultureInfo.InvariantCulture);
		attackRandom = float.Parse(valueArray[INI_ATTACK_RANDOM], CultureInfo.InvariantCulture);
		waitForLength = float.Parse(valueArray[INI_WAIT_FOR_LENGTH], CultureInfo.InvariantCulture);
		bodyAngleX = float.Parse(valueArray[INI_ANGLE_X], CultureInfo.InvariantCulture);
		restTime = float.Parse (valueArray[INI_REST_TIME], CultureInfo.InvariantCulture);
		moveSpeed = float.Parse(valueArray[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		rotateSpeed = float.Parse(valueArray[INI_ROTATE_SPEED], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse(valueArray[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		forceTurnDis = float.Parse (valueArray[INI_FORCE_TURN_DIS], CultureInfo.InvariantCulture);
		
		moveAngleScopeMin = float.Parse(valueArray[INI_MOVE_ANGLE_MIN], CultureInfo.InvariantCulture);
		moveAngleScopeMax = float.Parse(valueArray[INI_MOVE_ANGLE_MAX], CultureInfo.InvariantCulture);
		ani_moveSpeed = float.Parse(valueArray[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		ani_idleSpeed = float.Parse(valueArray[INI_ANI_IDLE_SPEED], CultureInfo.InvariantCulture);
		ani_attackSpeed = float.Parse(valueArray[INI_ANI_ATTACK_SPEED], CultureInfo.InvariantCulture);

		
		float bulletPosX = float.Parse(valueArray[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float bulletPosY = float.Parse(valueArray[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float bulletPosZ = float.Parse(valueArray[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		
		bulletCreateVec1 = new Vector3 (bulletPosX, bulletPosY, bulletPosZ);
		attackPoint1 = transform.GetChild (1);
		// Offset from the body to child 1, with the z component taken as body minus attack point.
		bulletCreateVec1 = new Vector3 (attackPoint1.position.x - transform.position.x, attackPoint1.position.y - transform.position.y, transform.position.z - attackPoint1.position.z);
		int bulletCount = int.Parse (valueArray [INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList = new List<int> ();
		for (int i = 0; i < bulletCount; i++) {
			// Bullet names sit after the count, so a count of 2 reads indices 19 and 20.
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(valueArray[19+i]));
		}
		
	}
	
	public void setGuanKaScale(float s){
		guanKaScale = s;
		// Multiplies the current scale, so repeated calls compound.
		transform.localScale = transform.localScale * guanKaScale;
	}
	
		//设置血条UIObject
	public void setHpObject(GameObject obj){
		enemyHpObject = obj;
		// The bar sits 1.6 units up times guanKaScale. If the scale has not been set yet, it is 0
		// and the offset is zero.
		enemyHpObject.SendMessage ("setHpPosition", new Vector3 (0f, 1.6f, 0f) * guanKaScale);
	}
	
	private void toStateDisappear(){
		currentState = STATE_DISAPPEAR;
	}
	private void disappearLogic(float timePassed){
		// Sink speed is scaled by world height. The object is destroyed once y falls below minus
		// its own height, e.g. a scale of 2 goes away below y = -2.
		float step = timePassed * EnemyInfoManager.Static.getDisappearMoveSpeed() * this.transform.lossyScale.y;
		Vector3 v = this.gameObject.transform.position;
		v.y -= step;
		this.gameObject.transform.position = v;
		if (v.y < -(this.transform.lossyScale.y)) {
			GameObject.Destroy(this.gameObject);
		}
	}
}
