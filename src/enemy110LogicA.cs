/*
 * Runs one enemy as a frame-driven state machine: it waits until its z position drops below a
 * threshold, then repeatedly picks a turn-and-walk left, turn-and-walk right, or turn-and-attack,
 * resting between actions while facing the middle player. Most transitions wait on Animator
 * playback, using the current state's normalizedTime reaching 1. Damage from bullet triggers or
 * direct calls lowers HP, updates an HP bar by message, and flashes the body brighter for 0.05
 * seconds. Death pays out gold and experience, then either hands off to a death effect and
 * destroys the object at once or sinks it below ground. loadLevelIni, setGuanKaScale and
 * setHpObject must be called before the enemy can take damage.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy110LogicA : MonoBehaviour {
	/// <summary>
	/// Lower bound of the move animation's normalizedTime window in which walking actually moves
	/// the body; 0 by default.
	/// </summary>
	private float moveAniEffectMin;
	/// <summary>
	/// Upper bound of that window; at 1.0 the whole animation cycle moves the body.
	/// </summary>
	private float moveAniEffectMax = 1.0f;
	/// <summary>
	/// Passed to every bullet this enemy creates.
	/// </summary>
	public const int ownFiveElement = 4;

	/// <summary>
	/// Each state constant pairs with the Animator state hash it plays; states without a hash reuse
	/// another state's animation.
	/// </summary>
	private const int STATE_WAIT_FOR = 1;
	private int ani_waitForState = Animator.StringToHash("waitFor");

	private const int STATE_IDLE = 2;
	private int ani_idleState = Animator.StringToHash("idle");

	private const int STATE_GO_LEFT = 3;
	private const int STATE_GO_RIGHT = 4;
	private int ani_moveState = Animator.StringToHash("move");

	private const int STATE_ATTACK = 5;
	private int ani_attackState = Animator.StringToHash("attack1");

	private const int STATE_REST = 6;

	private const int STATE_READY_GO_LEFT = 7;
	private const int STATE_READY_GO_RIGHT = 8;
	private const int STATE_READY_ATTACK = 9;

	/// <summary>
	/// Holds one of the STATE_ constants and selects the per-frame handler in runGameLogic.
	/// </summary>
	private int currentState;

	private const int STATE_DEAD = 20;
	private int ani_deadState = Animator.StringToHash("dead");

	private const int STATE_RECYCLE = 30;

	private Animator animator;

	public float moveSpeed;
	/// <summary>
	/// Fraction from 0 upward of the current turn in the ready states; it reaches 1 when the turn
	/// finishes.
	/// </summary>
	private float rotateTimeCount;
	/// <summary>
	/// Seconds a turn takes, found from the yaw difference divided by rotateSpeed.
	/// </summary>
	private float rotateNeedTime;
	public float rotateSpeed;
	private Quaternion beginQuaternion;
	private Quaternion targetQuaternion;
	/// <summary>
	/// Z distance the enemy must pass below before it leaves the waiting state.
	/// </summary>
	public float waitForLength;
	/// <summary>
	/// Margin from either road edge inside which idle forces a turn back toward the middle.
	/// </summary>
	public float forceTurnDis;
	private float restTimeCount;
	public float restRotateSpeed;
	/// <summary>
	/// Percent chance, on a 0 to 100 scale, that an idle decision is an attack.
	/// </summary>
	public float attackRandom;

	/// <summary>
	/// The min/max range of random yaw offset from 180 degrees used when choosing a walk direction.
	/// </summary>
	public float moveAngleScopeMin;
	public float moveAngleScopeMax;

	public float bodyAngleX;
	public float restTime;

	public float ani_moveSpeed;
	public float ani_attackSpeed;
	public float ani_idleSpeed;

	private float currentHp;
	private float totalHp;
	private float attackValue;
	/// <summary>
	/// True while the hit flash is showing, so repeated hits inside 0.05 seconds do not queue extra
	/// resets.
	/// </summary>
	private bool isBeAttack;
	private bool isDead;

	/// <summary>
	/// Local offset at which bullets are spawned; loadLevelIni sets it from child 1.
	/// </summary>
	public Vector3 bulletCreateVec1;

	/// <summary>
	/// Bullet type indexes from the level row; toAttack1 picks one at random.
	/// </summary>
	private List<int> ownBulletIndexList;

	/// <summary>
	/// Last bullet object created; on death it is sent toStateDead if it is still active.
	/// </summary>
	private GameObject bulletCreater1;
	private GameObject enemyHpObject;

	/// <summary>
	/// Captured in initOwnShader; its main texture is passed to the death effect.
	/// </summary>
	private Material ownTextureMaterial;
	private float material_normal_Brigness;
	private Color material_normal_Color;
	/// <summary>
	/// Set to 4 for hits; the hit colour equals the normal colour, so only brightness changes.
	/// </summary>
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color;
	private int heroId;
	private Transform attackPoint1;
	private int ownLevel;

	/// <summary>
	/// Scale factor applied to the body, the HP bar offset, and the death effect.
	/// </summary>
	private float guanKaScale;

	//INI
	private const int INI_HP = 0;
	/// <summary>
	/// Field positions within the comma-separated level row read by loadLevelIni; bullet type names
	/// follow the count field.
	/// </summary>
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
	/// <summary>
	/// Entered after the dead animation completes, while the body sinks.
	/// </summary>
	private const int STATE_DISAPPEAR = 40;

	//START
	void Start () {
		// Start grabs the Animator before toStateWaitFor, because that method plays an animation
		// on it.
		this.isBeAttack = false;
		this.isDead = false;
		this.animator = this.gameObject.GetComponent<Animator> ();
		this.toStateWaitFor();
		this.initOwnShader();
	}

	/// <summary>
	/// Stores the untouched colour and brightness of child 0's material, so changeShader can
	/// restore them after a hit flash.
	/// </summary>
	private void initOwnShader(){
		Transform childBody = this.transform.GetChild (0);
		this.ownTextureMaterial = childBody.GetComponent<Renderer> ().material;

		this.material_normal_Color = childBody.GetComponent<Renderer> ().material.color;
		this.material_normal_Brigness = childBody.GetComponent<Renderer> ()
			.material.GetFloat ("_V_CW_IBL_Intensity");
		this.material_beAttack_Color = this.material_normal_Color;
		this.material_beAttack_Brigness = 4.0f;
	}

	/// <summary>
	/// Initial state after Start; waitForLogic releases it.
	/// </summary>
	private void toStateWaitFor(){
		this.currentState = STATE_WAIT_FOR;
		this.animator.Play (this.ani_waitForState);
	}

	/// <summary>
	/// Does nothing while the game is not playing, so every timer and movement freezes with the
	/// game.
	/// </summary>
	void Update () {
		if (!GameStateManager.Static.getIsGamePlaying()) {
			return;
		}
		this.runGameLogic (Time.deltaTime);
		// Clamps x into the road range on every frame after the state logic runs, whatever the
		// state did.
		if (this.transform.position.x < playerManagerScript.getRoadScopeMin()) {
			this.transform.position = new Vector3 (
				playerManagerScript.getRoadScopeMin(),
				this.transform.position.y,
				this.transform.position.z
			);
		}
		if (this.transform.position.x > playerManagerScript.getRoadScopeMax()) {
			this.transform.position = new Vector3 (
				playerManagerScript.getRoadScopeMax(),
				this.transform.position.y,
				this.transform.position.z
			);
		}
		// Destroys the enemy once it has passed z = 0.
		if (this.transform.position.z < 0) {
			GameObject.Destroy (this.gameObject);
		}
	}

	/// <summary>
	/// Calls exactly one state handler per frame; a state value with no case, such as
	/// STATE_RECYCLE, makes the frame a no-op.
	/// </summary>
	private void runGameLogic(float timePassed){
		// A zero delta skips the frame, so no handler ever divides a rotate time by a zero delta.
		if (timePassed == 0) {
			return;
		}
		switch (this.currentState) {
		case STATE_WAIT_FOR:
			this.waitForLogic (timePassed);
			break;
		case STATE_IDLE:
			this.idleLogic (timePassed);
			break;
		case STATE_ATTACK:
			this.attackLogic (timePassed);
			break;
		case STATE_GO_LEFT:
			this.goLeftLogic (timePassed);
			break;
		case STATE_GO_RIGHT:
			this.goRightLogic (timePassed);
			break;
		case STATE_REST:
			this.restLogic (timePassed);
			break;
		case STATE_READY_GO_LEFT:
			this.readyGoLeftLogic (timePassed);
			break;
		case STATE_READY_GO_RIGHT:
			this.readGoRightLogic (timePassed);
			break;
		case STATE_READY_ATTACK:
			this.readyAttackLogic (timePassed);
			break;
		case STATE_DEAD:
			this.deadLogic(timePassed);
			break;
		case STATE_DISAPPEAR:
			this.disappearLogic (timePassed);
			break;
		}
	}

	/// <summary>
	/// Starts the sink only after the dead animation has played through once.
	/// </summary>
	private void deadLogic(float timePassed){
		if (this.animator.GetCurrentAnimatorStateInfo (0).shortNameHash == this.ani_deadState) {
			if (this.animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				this.toStateDisappear ();
			}
		}
	}

	/// <summary>
	/// Idle begins as soon as z is below waitForLength, for example z 19.9 against a length of 20.
	/// </summary>
	private void waitForLogic(float timePassed){
		if (this.transform.position.z < this.waitForLength) {
			this.toStateIdle ();
		}
	}

	private void toStateIdle(){
		this.currentState = STATE_IDLE;
		this.animator.Play (this.ani_idleState);
	}

	/// <summary>
	/// Every branch leaves idle, so idle lasts a single frame and makes one decision.
	/// </summary>
	private void idleLogic(float timePassed){
		// Edge checks win over the random choice. With a road maximum of 5 and forceTurnDis 1, any
		// x above 4 always turns left.
		if (this.transform.position.x > playerManagerScript.getRoadScopeMax () - this.forceTurnDis) {
			this.toStateReadyGoLeft ();
			return;
		}
		if (this.transform.position.x < playerManagerScript.getRoadScopeMin () + this.forceTurnDis) {
			this.toStateReadyGoRight ();
			return;
		}
		// Attack wins when the roll is under attackRandom, so 30 means a 30 percent chance;
		// otherwise left and right are an even split.
		float random = UnityEngine.Random.Range (0f, 100f);
		if (random < this.attackRandom) {
			this.toStateReadyAttack ();
		} else {
			random = UnityEngine.Random.Range (0f, 100f);
			if (random < 50) {
				this.toStateReadyGoRight ();
			} else {
				this.toStateReadyGoLeft ();
			}
		}
	}

	private void toStateGoLeft(){
		this.currentState = STATE_GO_LEFT;
		this.animator.Play (this.ani_moveState);
		this.animator.SetFloat ("moveSpeed", this.ani_moveSpeed);
	}

	/// <summary>
	/// Turns first, then walks: the target yaw is 180 plus a random offset. The ready state
	/// interpolates to it over rotateNeedTime.
	/// </summary>
	private void toStateReadyGoLeft(){
		this.rotateTimeCount = 0;
		float fromEulerY = this.transform.rotation.eulerAngles.y;
		float toEulerY = 180 + UnityEngine.Random.Range (this.moveAngleScopeMin, this.moveAngleScopeMax);
		this.beginQuaternion = this.transform.rotation;
		this.targetQuaternion = Quaternion.Euler (new Vector3 (this.bodyAngleX, toEulerY, 0));
		// Uses the raw Euler difference. From yaw 180 to 210 at rotateSpeed 60, the turn takes 0.5
		// seconds. A zero difference gives an infinite step, which finishes the turn in one frame.
		this.rotateNeedTime = Mathf.Abs (toEulerY - fromEulerY) / this.rotateSpeed;
		this.currentState = STATE_READY_GO_LEFT;
	}

	private void toStateReadyGoRight(){
		this.rotateTimeCount = 0;
		float fromEulerY = this.transform.rotation.eulerAngles.y;
		float toEulerY = 180 - UnityEngine.Random.Range (this.moveAngleScopeMin, this.moveAngleScopeMax);
		this.beginQuaternion = this.transform.rotation;
		this.targetQuaternion = Quaternion.Euler (new Vector3 (this.bodyAngleX, toEulerY, 0));
		this.rotateNeedTime = Mathf.Abs (toEulerY - fromEulerY) / this.rotateSpeed;
		this.currentState = STATE_READY_GO_RIGHT;
	}

	/// <summary>
	/// Aims at the middle player's current position when the turn starts; later player movement
	/// does not retarget this turn.
	/// </summary>
	private void toStateReadyAttack(){
		this.rotateTimeCount = 0;
		float fromEulerY = this.transform.rotation.eulerAngles.y;
		// Idle animation plays during the turn; the attack animation starts only once the turn
		// completes.
		Vector3 heroPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();
		Quaternion ownQuaternion = DalmebexMathTools.Static.getQuaternion (heroPosition - this.transform.position);
		float toEulerY = ownQuaternion.eulerAngles.y;
		this.beginQuaternion = this.transform.rotation;
		this.targetQuaternion = Quaternion.Euler (new Vector3 (this.bodyAngleX, toEulerY, 0));
		this.rotateNeedTime = Mathf.Abs (toEulerY - fromEulerY) / this.rotateSpeed;
		this.currentState = STATE_READY_ATTACK;
		this.animator.Play (this.ani_idleState);
	}

	private void toStateGoRight(){
		this.currentState = STATE_GO_RIGHT;
		this.animator.Play (this.ani_moveState);
		this.animator.SetFloat ("moveSpeed", this.ani_moveSpeed);
	}

	/// <summary>
	/// The attack speed parameter is set after Play so the Animator state scales its playback by
	/// it.
	/// </summary>
	private void toStateAttack(){
		this.currentState = STATE_ATTACK;
		this.animator.Play (this.ani_attackState);
		this.animator.SetFloat("attackSpeed", this.ani_attackSpeed);
	}

	/// <summary>
	/// Rest follows once attack1 has played through fully; a different current animation stalls
	/// this state.
	/// </summary>
	private void attackLogic(float timePassed){
		if (this.animator.GetCurrentAnimatorStateInfo (0).shortNameHash == this.ani_attackState) {
			if (this.animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				this.toStateRest ();
			}
		}
	}

	/// <summary>
	/// Takes the step direction from the current yaw. The step scales with moveSpeed and the frame
	/// time, and applies only inside the normalizedTime window.
	/// </summary>
	private void goLeftLogic(float timePassed){
		Vector3 ownOffsetVec = DalmebexMathTools.Static.getVector3 (0, this.transform.rotation.eulerAngles.y, 0) * 
			this.moveSpeed * timePassed;
		if (this.animator.GetCurrentAnimatorStateInfo (0).shortNameHash == this.ani_moveState) {
			float normalizeTime = this.animator.GetCurrentAnimatorStateInfo (0).normalizedTime;
			if (normalizeTime >= 1) {
				this.toStateRest ();
			} else {
				// With the default window of 0 to 1, every frame of the cycle moves the enemy;
				// narrowing the window limits movement to part of the stride.
				if (normalizeTime >= this.moveAniEffectMin && normalizeTime <= this.moveAniEffectMax) {
					this.transform.position += ownOffsetVec;
				}
			}
		}
		// Only the left edge is clamped here; Update clamps both edges after this handler returns.
		if (this.transform.position.x < playerManagerScript.getRoadScopeMin()) {
			this.transform.position = new Vector3 (
				playerManagerScript.getRoadScopeMin(),
				this.transform.position.y,
				this.transform.position.z
			);
		}
	}

	private void goRightLogic(float timePassed){
		Vector3 ownOffsetVec = DalmebexMathTools.Static.getVector3 (0, this.transform.rotation.eulerAngles.y, 0) * 
			this.moveSpeed * timePassed;
		if (this.animator.GetCurrentAnimatorStateInfo (0).shortNameHash == this.ani_moveState) {
			float normalizeTime = this.animator.GetCurrentAnimatorStateInfo (0).normalizedTime;
			if (normalizeTime >= 1) {
				this.toStateRest ();
			} else {
				if (normalizeTime >= this.moveAniEffectMin && normalizeTime <= this.moveAniEffectMax) {
					this.transform.position += ownOffsetVec;
				}
			}
		}
		if (this.transform.position.x > playerManagerScript.getRoadScopeMax()) {
			this.transform.position = new Vector3 (
				playerManagerScript.getRoadScopeMax(),
				this.transform.position.y,
				this.transform.position.z
			);
		}
	}

	/// <summary>
	/// Resets the rest timer each time rest begins, whether it follows an attack or a walk.
	/// </summary>
	private void toStateRest(){
		this.currentState = STATE_REST;
		this.animator.Play (this.ani_idleState);
		this.animator.SetFloat ("idleSpeed", this.ani_idleSpeed);
		this.restTimeCount = 0;
	}

	/// <summary>
	/// Turns toward the middle player each frame with a fraction of frame time over the remaining
	/// angle's cost. Because the Lerp starts from the current rotation, the turn eases in.
	/// </summary>
	private void restLogic(float timePassed){
		Vector3 heroPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();
		Quaternion ownQuaternion = DalmebexMathTools.Static.getQuaternion (heroPosition - this.transform.position);
		float ownY = ownQuaternion.eulerAngles.y;
		// At restRotateSpeed 90 and 45 degrees remaining, costTime is 0.5, so a 0.05 second frame
		// covers 10 percent of the remaining turn.
		float costTime = Mathf.Abs (ownY - this.transform.rotation.eulerAngles.y) / this.restRotateSpeed;
		this.transform.rotation = Quaternion.Lerp (this.transform.rotation, Quaternion.Euler (new Vector3 (this.bodyAngleX, ownY, 0)), 
			timePassed / costTime);

		// The rest timer advances only while the idle animation is current, so restTime counts
		// idle playback time.
		if (this.animator.GetCurrentAnimatorStateInfo (0).shortNameHash == this.ani_idleState) {
			this.restTimeCount += timePassed;
			if (this.restTimeCount > this.restTime) {
				this.toStateIdle ();
			}
		}
	}

	/// <summary>
	/// Accumulates elapsed time as a fraction of rotateNeedTime. Quaternion.Lerp clamps t at 1, so
	/// overshooting on the last frame still lands on the target.
	/// </summary>
	private void readyGoLeftLogic(float timePassed){
		this.rotateTimeCount += timePassed / this.rotateNeedTime;
		Quaternion q = Quaternion.Lerp(this.beginQuaternion,this.targetQuaternion,this.rotateTimeCount); 
		this.transform.rotation = q;
		if (this.rotateTimeCount >= 1) {
			this.toStateGoLeft ();
		}
	}

	private void readGoRightLogic(float timePassed){
		this.rotateTimeCount += timePassed / this.rotateNeedTime;
		Quaternion q = Quaternion.Lerp(this.beginQuaternion,this.targetQuaternion,this.rotateTimeCount); 
		this.transform.rotation = q;
		if (this.rotateTimeCount >= 1) {
			this.toStateGoRight ();
		}
	}

	/// <summary>
	/// Same turn as the walk states, but it ends in the attack animation instead of movement.
	/// </summary>
	private void readyAttackLogic(float timePassed){
		this.rotateTimeCount += timePassed / this.rotateNeedTime;
		Quaternion q = Quaternion.Lerp(this.beginQuaternion,this.targetQuaternion,this.rotateTimeCount); 
		this.transform.rotation = q;
		if (this.rotateTimeCount >= 1) {
			this.toStateAttack ();
		}
	}
		
	//创建打击特效
	private void toCreaterEffectHit(Collider other){
		// Spawns the hit effect at the colliding object's position, not at the enemy.
		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
	}

	//创建死亡特效
	private void toCreaterEffectDead(Collider other){
		// Uses the same hit effect call as a normal hit.
		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
	}

	/// <summary>
	/// Damage path for skills with no collider. It repeats the trigger's flash-or-die logic but
	/// creates no hit effect.
	/// </summary>
	public void toBigSkillHurt(float valueP){
		if (this.isDead) {
			return;
		}
		this.toHurt (valueP);
		if (this.currentHp > 0) {
			// Only the first hit in a flash window changes the material and schedules the reset;
			// later hits just deal damage.
			if (!this.isBeAttack) {
				this.isBeAttack = true;
				Transform childBody = this.transform.GetChild(0);
				childBody.GetComponent<Renderer> ().material.color = this.material_beAttack_Color;
				childBody.GetComponent<Renderer> ().material.SetFloat (
					"_V_CW_IBL_Intensity", this.material_beAttack_Brigness);
				// Invoke calls changeShader by name after 0.05 seconds, which ends the flash and
				// clears isBeAttack.
				this.Invoke ("changeShader", 0.05f);
			}
		} else {
			Transform childBody = this.transform.GetChild (0);
			childBody.GetComponent<Renderer> ().material.color = this.material_beAttack_Color;
			childBody.GetComponent<Renderer> ().material.SetFloat (
				"_V_CW_IBL_Intensity", this.material_beAttack_Brigness);
			this.Invoke ("changeShader", 0.05f);
			this.toStateDead ();
		}
	}

	/// <summary>
	/// Does not check isDead or clamp at zero. The HP bar receives current over total, so 30 of 120
	/// sends 0.25.
	/// </summary>
	public void toHurt(float valueP){
		this.currentHp -= valueP;
		// Requires setHpObject to have run; a null enemyHpObject here throws.
		this.enemyHpObject.SendMessage ("setValue", this.currentHp / this.totalHp);
	}

	public void setHeroId(int valueP){
		this.heroId = valueP;
	}

	/// <summary>
	/// Ignored once dead, so bullets passing through a corpse do nothing.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (this.isDead) {
			return;
		}
		// Any tag containing the text matches, so several player bullet tag variants all count.
		if (other.tag.Contains ("playerBullet")) {
			PlayerBulletColliderManager.Static.toHandleCollider (other, this.gameObject);
			// HP is read after the bullet manager handles the collision, so the damage from that
			// hit decides between flash and death.
			if (this.currentHp > 0) {
				this.toCreaterEffectHit (other);
				if (!this.isBeAttack) {
					this.isBeAttack = true;
					Transform childBody = this.transform.GetChild(0);
					childBody.GetComponent<Renderer> ().material.color = this.material_beAttack_Color;
					childBody.GetComponent<Renderer> ().material.SetFloat (
						"_V_CW_IBL_Intensity", this.material_beAttack_Brigness);
					this.Invoke ("changeShader", 0.05f);
				}
			} else {
				Transform childBody = this.transform.GetChild (0);
				childBody.GetComponent<Renderer> ().material.color = this.material_beAttack_Color;
				childBody.GetComponent<Renderer> ().material.SetFloat (
					"_V_CW_IBL_Intensity", this.material_beAttack_Brigness);
				this.Invoke ("changeShader", 0.05f);
				this.toCreaterEffectDead (other);
				this.toStateDead ();
			}
		}
	}
	/// <summary>
	/// Guarded by isDead, so every path into death (trigger, skill, force) pays rewards only once.
	/// </summary>
	private void toStateDead(){
		if (this.isDead) {
			return;
		}
		playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy (this.heroId,this.transform.position);
		// The bullet object is told to die only if it exists and is still active.
		if (this.bulletCreater1 != null && this.bulletCreater1.activeSelf) {
			this.bulletCreater1.SendMessage("toStateDead");
		}
		GameGoldCreate.Static.toCreateEnemyGold(this.transform.position, this.ownLevel);
		TeamManager.Static.toCreateEnemyExp(this.ownLevel);

		this.isDead = true;
		this.currentState = STATE_DEAD;
		// Clears the pitch from bodyAngleX and keeps the yaw, so the dead animation plays upright.
		this.transform.rotation = Quaternion.Euler (new Vector3 (0, this.transform.rotation.eulerAngles.y, 0));
		this.animator.Play (this.ani_deadState);
		// Detaches from any parent, so the corpse stops following it.
		this.transform.parent = null;
		GamePassManager.Static.toKillOneEnemy ();
		// When the death effect is allowed, the object is destroyed at once. The dead animation,
		// deadLogic and the sink never run in that case.
		if (GameValueTools.Static.getIsCanCreateEnemyDeadAni ()) {
			GameEffectCreator.Static.toCreateEnemyDeadAni (this.transform.position, this.guanKaScale, this.ownTextureMaterial.mainTexture);
			GameObject.Destroy (this.gameObject);
		}
	}

	/// <summary>
	/// Restores the colour and brightness saved by initOwnShader and allows the next hit to flash
	/// again.
	/// </summary>
	private void changeShader(){
		this.isBeAttack = false;
		Transform childBody = this.transform.GetChild(0);
		childBody.GetComponent<Renderer> ().material.color = this.material_normal_Color;
		childBody.GetComponent<Renderer> ().material.SetFloat (
			"_V_CW_IBL_Intensity", this.material_normal_Brigness);
	}

	/// <summary>
	/// Chooses a random bullet type from ownBulletIndexList and keeps the created object for the
	/// death cleanup. An empty list makes the index lookup throw.
	/// </summary>
	private void toAttack1(){
		int index = UnityEngine.Random.Range (0, this.ownBulletIndexList.Count);
		this.bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet (
			this.gameObject, this.bulletCreateVec1, 
			this.ownBulletIndexList [index], this.attackValue, enemy110LogicA.ownFiveElement);
	}

	/// <summary>
	/// Subtracting the full HP lowers the bar to zero or below whenever current HP does not exceed
	/// the total, then the enemy dies with normal rewards.
	/// </summary>
	public void toForceDead(){
		if (!this.isDead) {
			this.toHurt (this.totalHp);
			this.toStateDead ();
		}
	}

	/// <summary>
	/// Reads this enemy's row for the given level. Every field index used below must exist in the
	/// row, or the array access throws.
	/// </summary>
	public void loadLevelIni(int level){
		this.ownLevel = level;
		string indexLevelContent = GameEnemyIniManager.Static.getLevelEnemy ("e110", level);
		// Numbers parse with the invariant culture, so decimals must use a dot regardless of
		// device locale.
		string[] iniValue = indexLevelContent.Split (',');
		this.totalHp = float.Parse (iniValue [enemy110LogicA.INI_HP], CultureInfo.InvariantCulture);
		this.currentHp = this.totalHp;
		this.attackValue = float.Parse (iniValue [enemy110LogicA.INI_ATTACK], CultureInfo.InvariantCulture);
		this.attackRandom = float.Parse (iniValue [enemy110LogicA.INI_ATTACK_RANDOM], CultureInfo.InvariantCulture);
		this.waitForLength = float.Parse (iniValue [enemy110LogicA.INI_WAIT_FOR_LENGTH], CultureInfo.InvariantCulture);
		this.bodyAngleX = float.Parse (iniValue [enemy110LogicA.INI_ANGLE_X], CultureInfo.InvariantCulture);
		this.restTime = float.Parse (iniValue [enemy110LogicA.INI_REST_TIME], CultureInfo.InvariantCulture);
		this.moveSpeed = float.Parse (iniValue [enemy110LogicA.INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		this.rotateSpeed = float.Parse (iniValue [enemy110LogicA.INI_ROTATE_SPEED], CultureInfo.InvariantCulture);
		this.restRotateSpeed = float.Parse (iniValue [enemy110LogicA.INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		this.forceTurnDis = float.Parse (iniValue [enemy110LogicA.INI_FORCE_TURN_DIS], CultureInfo.InvariantCulture);

		this.moveAngleScopeMin = float.Parse (iniValue [enemy110LogicA.INI_MOVE_ANGLE_MIN], CultureInfo.InvariantCulture);
		this.moveAngleScopeMax = float.Parse (iniValue [enemy110LogicA.INI_MOVE_ANGLE_MAX], CultureInfo.InvariantCulture);

		this.ani_moveSpeed = float.Parse(iniValue [enemy110LogicA.INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		this.ani_idleSpeed = float.Parse(iniValue [enemy110LogicA.INI_ANI_IDLE_SPEED], CultureInfo.InvariantCulture);
		this.ani_attackSpeed = float.Parse(iniValue [enemy110LogicA.INI_ANI_ATTACK_SPEED], CultureInfo.InvariantCulture);

		float offsetX1 = float.Parse (iniValue [enemy110LogicA.INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float offsetY1 = float.Parse (iniValue [enemy110LogicA.INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float offsetZ1 = float.Parse (iniValue [enemy110LogicA.INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		this.bulletCreateVec1 = new Vector3 (offsetX1, offsetY1, offsetZ1);

		// The spawn offset is then measured from child 1's position, replacing the one read from
		// fields 15 to 17. Its z is taken as body minus point, with the sign reversed relative to
		// x and y.
		this.attackPoint1 = this.transform.GetChild (1);
		this.bulletCreateVec1 = new Vector3 (
			this.attackPoint1.position.x - this.transform.position.x,
			this.attackPoint1.position.y - this.transform.position.y,
			this.transform.position.z - this.attackPoint1.position.z);

		// Field 18 is the count of type names that follow. A count of 2 reads fields 19 and 20.
		int bulletTypeCount = int.Parse (iniValue [enemy110LogicA.INI_BULLET_TYPE_COUNT]);
		this.ownBulletIndexList = new List<int> ();
		for (int i = 0; i < bulletTypeCount; i++) {
			this.ownBulletIndexList.Add (
				GameBulletManager.Static.getBulletIndex(iniValue[enemy110LogicA.INI_BULLET_TYPE_COUNT + 1 + i]));
		}
	}

	/// <summary>
	/// Multiplies rather than sets the scale, so calling it twice compounds.
	/// </summary>
	public void setGuanKaScale(float s){
		this.guanKaScale = s;
		// Must run before setHpObject, which scales the bar offset by guanKaScale.
		this.transform.localScale *= this.guanKaScale;
	}

	/// <summary>
	/// The bar is placed 1.3 units up, scaled by guanKaScale; at scale 2 it sits at 2.6.
	/// </summary>
	public void setHpObject(GameObject obj){
		this.enemyHpObject = obj;
		this.enemyHpObject.SendMessage ("setHpPosition", new Vector3(0,1.3f,0) * this.guanKaScale);
	}

	//消失
	private void toStateDisappear(){
		this.currentState = STATE_DISAPPEAR;
	}

	/// <summary>
	/// Sinks at a rate scaled by the body's world height, so larger enemies sink proportionally
	/// faster.
	/// </summary>
	private void disappearLogic(float timePassed){
		float offsetY = timePassed * EnemyInfoManager.Static.getDisappearMoveSpeed () *
			this.transform.lossyScale.y;
		Vector3 pos = this.gameObject.transform.position;
		pos.y -= offsetY;
		this.gameObject.transform.position = pos;
		// Destroyed once its position is a full body height below zero, for example y below -2
		// when lossyScale.y is 2.
		if (pos.y < -this.transform.lossyScale.y) {
			GameObject.Destroy (this.gameObject);
		}
	}
}
