/*
 * Runs one hero as a per-frame state machine keyed on integer state codes. Update passes the frame
 * time to runGameLogic, which advances anger and fire-rate timers, reconciles auto versus manual
 * control, shifts the hero back by the map scroll, runs the handler for the current state,
 * publishes the hero's position to the shared formation info and finally blends the sideways
 * animation parameter. Every Animator boolean is set inside a toState method, while handlers move
 * the transform toward targets taken from the formation or enemy managers, rescale walk animation
 * speed to the distance covered and pick the next state. Public methods can be called from other
 * objects for hits and jumps, shooting and the SP charge, and the big-skill sequence that spends
 * anger. Start must run before any of them, because it caches the Animator that every transition
 * uses.
 */
using UnityEngine;

public class hero05Logic : MonoBehaviour {

	//public variable
	public int playerCurrentState;
	/// <summary>
	/// Formation slot compared with the DalmebexPlayerFormationInfo.PLAYER_SITE_ constants to pick
	/// follow speeds, shoot ranges and the shared position slot to publish to; toStateDead sets it
	/// to 0.
	/// </summary>
	public int playerSite;
	public GameObject ownShadow;
	/// <summary>
	/// Passed to FiveElementsManager when this hero takes bullet damage and to the SP bullet
	/// creators; being const, it is the same for every instance.
	/// </summary>
	public const int ownFiveElement = 2;
	/// <summary>
	/// Anchor transforms handed to GameEffectCreator for the muzzle effects; the left gun pairs
	/// with toCreateBulletType1A and the right with toCreateBulletType2A.
	/// </summary>
	public Transform leftGun;
	public Transform rightGun;
	public GameObject effectHero05Fire_Mould;
	/// <summary>
	/// Played by toPlayShootAudio and toPlayJumpAudio, which reset the volume on each call.
	/// </summary>
	public AudioSource shootAudio;
	public AudioSource jumpAudio;

	//playerState
	private const int STATE_GAME_BEGIN = 5;
	private const int STATE_MANUAL_WALK_FOREWARD_ATTACK = 11;
	private const int STATE_MANUAL_WALK_FOREWARD_NOT_ATTACK = 12;
	private const int STATE_MANUAL_STAND_ATTACK = 21;
	private const int STATE_MANUAL_STAND_NOT_ATTACK = 22;
	private const int STATE_MANUAL_WALK_BACKWARD_ATTACK = 31;
	private const int STATE_MANUAL_WALK_BACKWARD_NOT_ATTACK = 32;
	private const int STATE_AUTO_WALK_FORWARD_NOT_ATTACK = 111;
	private const int STATE_AUTO_WALK_FORWARD_ATTACK = 112;
	private const int STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP = 115;
	private const int STATE_AUTO_STAND_NOT_ATTACK = 121;
	private const int STATE_AUTO_STAND_ATTACK = 122;
	private const int STATE_AUTO_WALK_BACKWARD_NOT_ATTACK = 131;
	private const int STATE_AUTO_WALK_BACKWARD_ATTACK = 132;
	private const int STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK = 141;
	private const int STATE_AUTO_STAND_LOCK_ENEMY_ATTACK = 142;
	private const int STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK = 143;
	private const int STATE_AUTO_FORCE_FOLLOW = 151;
	private const int STATE_AUTO_JUMP = 161;
	private const int STATE_SP_ACTION = 171;
	private const int STATE_BIG_SKILL_ACTION = 181;
	private const int STATE_DEAD = 191;

	//playerMove
	private const float middleFollowNeedTime = 0.05f;
	private const float leftFollowNeedTime = 1 / 15.0f;
	private const float rightFollowNeedTime = 1 / 15.0f;
	/// <summary>
	/// Distance under which a manually following hero counts as having reached its follow position
	/// and may switch to stand or walk backward.
	/// </summary>
	private const float followReachPositionDis = 0.01f;

	//playerResult
	private const int RESULT_NEED_GO_FORWARD = 1;
	private const int RESULT_NEED_FOLLOW = 2;
	private const int RESULT_NEED_STAND = 3;
	private const int RESULT_NEED_BACKWARD = 4;

	//mapState
	private const int MAP_STOP = 1;
	private const int MAP_FORWARD = 2;
	private const int MAP_BACKWARD = 3;

	//player
	private const float playerEachOffsetX = 0.5f;
	/// <summary>
	/// Offsets added to the hero position for the default aim point in toCreateBulletType1A and
	/// toCreateBulletType2A; the two X values mirror each other for the left and right guns.
	/// </summary>
	private const float BULLET_1_CREATE_POSITION_X = -0.28f;
	private const float BULLET_1_CREATE_POSITION_Y = 0.5f;
	private const float BULLET_1_CREATE_POSITION_Z = 0.7f;
	private const float BULLET_2_CREATE_POSITION_X = 0.28f;
	private const float BULLET_2_CREATE_POSITION_Y = 0.5f;
	private const float BULLET_2_CREATE_POSITION_Z = 0.7f;
	/// <summary>
	/// currentHp divided by totalHp is the fraction sent to the HP UI; setOriginHp resets both
	/// together so the fraction starts at 1.
	/// </summary>
	private float totalHp = 20f;
	private float currentHp = 20f;
	/// <summary>
	/// Overwritten in toGameStart, where attackSpValue becomes three times this value;
	/// attackSpValue is what the SP bullet creators receive.
	/// </summary>
	private float attackValue = 1f;
	private float attackSpValue = 1f;

	//walk
	float AUTO_WalkForward_SPEED = 2;
	float WALK_FORWARD_ACTION_SPEED = 3.5f; //走路动作移动速度为这个速度时动画为正常播放
	/// <summary>
	/// Walk animation speed is distance per second divided by WALK_FORWARD_ACTION_SPEED, clamped
	/// between the MIN and MAX below; for example 4.9 units per second gives 1.4, which is clamped
	/// to 1.2.
	/// </summary>
	float WALK_ANIMATION_SPEED_MAX = 1.2f;
	float WALK_ANIMATION_SPEED_MIN = 1f;
	float AUTO_WalkBackward_SPEED = 0.5f;
	float WALK_BACKWARD_ACTION_SPEED = 2f; //走路动作移动速度为这个速度时动画为正常播放
	float BACKWARD_ANIMATION_SPEED_MIN = 0.5f;
	float AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED = 2f;
	float AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX = 1f;
	float AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN = 0.8f;
	/// <summary>
	/// Backward lock-enemy speed grows with the sideways gap: SPEED_BASE plus SPEED_ADD times the x
	/// distance to the target, so a 0.5 gap gives 0.6 + 0.6 = 1.2 units per second.
	/// </summary>
	float AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE = 0.6f;
	float AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX = 1f;
	float AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN = 0.6f;
	float AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD = 1.2f;
	/// <summary>
	/// stateAutoStandLockEnemyAttackLogic only starts walking backward once z is farther than this
	/// from the shoot z.
	/// </summary>
	float AUTO_STAND_LOCK_ENEMY_MOVE_DIS_SCOPE = 0.5f;
	/// <summary>
	/// rightPlayerLogic pushes the right-site hero sideways while it is closer than this to the
	/// left hero's published position.
	/// </summary>
	float LEFT_SITE_AND_RIGHT_SITE_MIN_DIS = 0.6f;

	//playerReadyMove
	float followDis = 1.6f;
	/// <summary>
	/// Hashes of Animator state names, compared with shortNameHash and passed to Play.
	/// </summary>
	int ani_walkState = Animator.StringToHash("walk");
	int ani_runState = Animator.StringToHash("run");
	int ani_attackState = Animator.StringToHash("attack");
	int ani_standState = Animator.StringToHash("stand");
	int ani_jumpDownState = Animator.StringToHash("jumpDown");
	int ani_jumpUpState = Animator.StringToHash("jumpUp");
	int ani_deadDownState = Animator.StringToHash("deadDown");
	int ani_deadUpState = Animator.StringToHash("deadUp");
	int ani_spActionDown = Animator.StringToHash("spActionDown");
	int ani_spActionUp = Animator.StringToHash("spActionUp");
	int ani_bigSkillUp = Animator.StringToHash("bigSkillUp");
	int ani_bigSkillDown = Animator.StringToHash("bigSkillDown");

	//sp
	int spStateNow;
	int SP_ATTACK_STATE_READY = 0;
	int SP_ATTACK_STATE_XULI = 1;
	/// <summary>
	/// Set to 6 in toFirstBegin and added on each accepted shot; toAttackSpJudge needs a count of
	/// 100, so 17 shots (102) are enough.
	/// </summary>
	private float eachAttackAddSpValue;
	private float currentSpValueCount;
	/// <summary>
	/// True while the SP action should keep pace with the map; cleared by toSpBeginStand.
	/// </summary>
	private bool isSpCanMove;
	/// <summary>
	/// Angle passed to the SP bullet creators; toCreateSpBulletL and toCreateSpBulletR add
	/// spBulletEachAddAngle after each shot, and toCreateEffectSpAttack resets both fields.
	/// </summary>
	private float spBulletAngle;
	private float spBulletEachAddAngle;

	//anger
	private float currentAngerValue;
	private bool isAngerFull;
	private float currentAngerSpeed = 25;
	private float currentAngerCoolingTime = 3f;

	//animator
	private float blendPositionLastFrameX;
	private float targetValue;
	private float currentBlendValue;
	/// <summary>
	/// Maximum change of the blend value per second.
	/// </summary>
	public float blendChangeSpeed = 4;
	private Vector3 bestShootPositonVector;
	/// <summary>
	/// Clamp ranges for getBestShootPositionX, filled in toFirstBegin from the road limits; they
	/// stay 0 until Start has run.
	/// </summary>
	private float SITE_MIDDLE_BEST_SHOOT_X_MIN;
	private float SITE_MIDDLE_BEST_SHOOT_X_MAX;
	private float SITE_LEFT_BEST_SHOOT_X_MIN;
	private float SITE_LEFT_BEST_SHOOT_X_MAX;
	private float SITE_RIGHT_BEST_SHOOT_X_MIN;
	private float SITE_RIGHT_BEST_SHOOT_X_MAX;
	/// <summary>
	/// Half-width in x around the best shoot x inside which a stopped map gives a stand result.
	/// </summary>
	private float standScope = 0.1f;

	//bullet
	private float bulletCreateTime1;
	private float bulletCreateTime2;
	private float bulletSpCreateTime;
	private float bulletBigSkillCreateTime;

	//map
	private float mapForwardSpeed = 0.2f;
	private float mapBackwardSpeed = -0.19f;

	//jump
	private GameObject jumpUiObject;
	private playerJumpUiLogic jumpUiLogic;
	/// <summary>
	/// Signed sideways speed chosen when a jump starts and applied each frame by
	/// stateAutoJumpLogic.
	/// </summary>
	private float jumpCurrentSpeedX;
	private float jumpTimeCount;
	private float jumpSpeedX = 1.2f;

	//component
	private Animator playerAnimator;

	//effect
	public GameObject effectXuli;//这个gameobject本身是个声音播放器

	//audio
	private float shootAudioRate = 0.3f;
	private float jumpAudioRate = 1.0f;

	//setPlayerSite
	public void setPlayerSite(int site){
		playerSite = site;
		if (site == 1) {
			playerManagerScript.Static.setPlayerMiddleHeroId(5);
		} else if (site == 2) {
			playerManagerScript.Static.setPlayerLeftHeroId(5);
		} else if (site == 3) {
			playerManagerScript.Static.setPlayerRightHeroId(5);
		}
	}

	/// <summary>
	/// Sets the site and teleports the hero to the formation's auto position for it; the left and
	/// right variants below do the same for their sites.
	/// </summary>
	public void setPlayerSiteMiddle(){
		playerSite = DalmebexPlayerFormationInfo.PLAYER_SITE_MIDDLE;
		transform.position = DalmebexPlayerFormationInfo.Static.getMiddleAutoPosition ();
	}

	public void setPlayerSiteLeft(){
		playerSite = DalmebexPlayerFormationInfo.PLAYER_SITE_LEFT;
		transform.position = DalmebexPlayerFormationInfo.Static.getLeftAutoPosition();
	}

	public void setPlayerSiteRight(){
		playerSite = DalmebexPlayerFormationInfo.PLAYER_SITE_RIGHT;
		transform.position = DalmebexPlayerFormationInfo.Static.getRightAutoPosition();
	}

	/// <summary>
	/// toStateDead and toColliderJump both call into jumpUiLogic, so this must run before either
	/// can be reached.
	/// </summary>
	public void setJumpUi(GameObject obj){
		jumpUiObject = obj;
		jumpUiLogic = jumpUiObject.GetComponent<playerJumpUiLogic> ();
	}

	//stateToChange
	void toStateManualWalkForewardAttack(){
		playerCurrentState = STATE_MANUAL_WALK_FOREWARD_ATTACK;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", true);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", true);
		playerAnimator.SetBool ("isToRun", false);
	}

	/// <summary>
	/// Not-attack transitions set isToRun where attack transitions set isToAttack, so in every
	/// movement transition exactly one of the two is true.
	/// </summary>
	void toStateManualWalkForewardNotAttack(){
		playerCurrentState = STATE_MANUAL_WALK_FOREWARD_NOT_ATTACK;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", true);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", false);
		playerAnimator.SetBool ("isToRun", true);
	}

	void toStateManualStandNotAttack(){
		playerCurrentState = STATE_MANUAL_STAND_NOT_ATTACK;
		playerAnimator.SetBool ("isToStand", true);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", false);
		playerAnimator.SetBool ("isToRun", true);
	}

	void toStateManualStandAttack(){
		playerCurrentState = STATE_MANUAL_STAND_ATTACK;
		playerAnimator.SetBool ("isToStand", true);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", true);
		playerAnimator.SetBool ("isToRun", false);
	}

	void toStateManualWalkBackwardAttack(){
		playerCurrentState = STATE_MANUAL_WALK_BACKWARD_ATTACK;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", true);
		playerAnimator.SetBool ("isToAttack", true);
		playerAnimator.SetBool ("isToRun", false);
	}

	void toStateManualWalkBackwardNotAttack(){
		playerCurrentState = STATE_MANUAL_WALK_BACKWARD_ATTACK;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", true);
		playerAnimator.SetBool ("isToAttack", false);
		playerAnimator.SetBool ("isToRun", true);
	}

	void toStateAutoWalkForwardNotAttack(){
		playerCurrentState = STATE_AUTO_WALK_FORWARD_NOT_ATTACK;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", true);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", false);
		playerAnimator.SetBool ("isToRun", true);
	}

	void toStateAutoWalkForwardNotAttackSp(){
		playerCurrentState = STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", true);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", false);
		playerAnimator.SetBool ("isToRun", true);
	}

	void toStateAutoWalkForwardAttack(){
		playerCurrentState = STATE_AUTO_WALK_FORWARD_ATTACK;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", true);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", true);
		playerAnimator.SetBool ("isToRun", false);
	}

	void toStateAutoStandNotAttack(){
		playerCurrentState = STATE_AUTO_STAND_NOT_ATTACK;
		playerAnimator.SetBool ("isToStand", true);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", false);
		playerAnimator.SetBool ("isToRun", true);
	}

	void toStateAutoStandAttack(){
		playerCurrentState = STATE_AUTO_STAND_ATTACK;
		playerAnimator.SetBool ("isToStand", true);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", true);
		playerAnimator.SetBool ("isToRun", false);
	}

	void toStateAutoWalkBackwardNotAttack(){
		playerCurrentState = STATE_AUTO_WALK_BACKWARD_NOT_ATTACK;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", true);
		playerAnimator.SetBool ("isToAttack", false);
		playerAnimator.SetBool ("isToRun", true);
	}

	void toStateAutoWalkBackwardAttack(){
		playerCurrentState = STATE_AUTO_WALK_BACKWARD_ATTACK;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", true);
		playerAnimator.SetBool ("isToAttack", true);
		playerAnimator.SetBool ("isToRun", false);
	}

	void toStateAutoLockEnemyWalkForward(){
		playerCurrentState = STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", true);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", true);
		playerAnimator.SetBool ("isToRun", false);
	}

	/// <summary>
	/// Does nothing unless the hero is within 0.2 in z of its auto position, so the caller's state
	/// can be left unchanged; toBigSkillActionEnd checks for that case.
	/// </summary>
	void toStateAutoLockEnemyStand(){
		if (isNeerPlayerSitePosition () == false) {
			return;
		}
		playerCurrentState = STATE_AUTO_STAND_LOCK_ENEMY_ATTACK;
		playerAnimator.SetBool ("isToStand", true);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", true);
		playerAnimator.SetBool ("isToRun", false);
	}

	void toStateAutoLockEnemyWalkBackward(){
		playerCurrentState = STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", true);
		playerAnimator.SetBool ("isToAttack", true);
		playerAnimator.SetBool ("isToRun", false);
	}

	/// <summary>
	/// Entered from judgeForceFollowLogic when a side hero falls too far from the middle hero in x.
	/// </summary>
	void toStateForceFollow(){
		playerCurrentState = STATE_AUTO_FORCE_FOLLOW;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", true);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", true);
		playerAnimator.SetBool ("isToRun", false);
	}

	/// <summary>
	/// Sets no Animator booleans: it plays jumpDown then jumpUp directly and restarts the clock
	/// that stateAutoJumpLogic uses to end the jump. The sideways speed is set by the caller after
	/// this returns.
	/// </summary>
	void toStateAutoJump(){
		playerCurrentState = STATE_AUTO_JUMP;
		playerAnimator.Play(ani_jumpDownState);
		playerAnimator.Play(ani_jumpUpState);
		jumpTimeCount = 0;
	}


	/// <summary>
	/// Clears the movement booleans and plays the death states while the Animator is briefly
	/// disabled, then hides the shadow and jump UI and notifies the UI and player managers.
	/// playerSite is zeroed last because those two manager calls take the old site.
	/// </summary>
	void toStateDead(){
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", false);
		playerAnimator.SetBool ("isToRun", false);
		playerAnimator.enabled = false;
		playerCurrentState = STATE_DEAD;

		playerAnimator.Play(ani_deadDownState);
		playerAnimator.Play(ani_deadUpState);
		playerAnimator.enabled = true;
		ownShadow.SetActive (false);
		jumpUiLogic.toStateHide ();
		playerUiManager.Static.toPlayerDead (playerSite);
		playerManagerScript.Static.toPlayerDead (playerSite);
		playerSite = 0;
	}

	// Use this for initialization
	void Start () {
		toFirstBegin ();
	}

	/// <summary>
	/// Derives the best-shoot x ranges from the road limits: middle stays 0.5 inside each edge,
	/// left may reach the left edge but stops 1 short of the right, and right mirrors that. For a
	/// road from -2 to 2 this gives middle [-1.5, 1.5], left [-2, 1] and right [-1, 2].
	/// </summary>
	void toFirstBegin(){
		SITE_MIDDLE_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin () + 0.5f;
		SITE_MIDDLE_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax () - 0.5f;
		SITE_LEFT_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin ();
		SITE_LEFT_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax () - 1f;
		SITE_RIGHT_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin () + 1f;
		SITE_RIGHT_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax ();

		playerAnimator = gameObject.GetComponentInChildren<Animator> ();
		// STATE_GAME_BEGIN has no case in runGameLogic, so the hero only shifts with the map
		// scroll until toGameStart sets a movement state or playerControlLogic does so under
		// manual control.
		toStateGameBegin ();
		eachAttackAddSpValue = 6;
		currentSpValueCount = 0;
		isSpCanMove = false;

		spStateNow = SP_ATTACK_STATE_READY;
	}

	void toStateGameBegin(){
		playerCurrentState = STATE_GAME_BEGIN;
	}

	//update
	//自动系统会干涉移动，跑完自动后可能将敌人范围内判断敌人下场了，然后再开始自动跑，可能仍旧是跑到最远最后开始攻击
	void Update () {
		// Frames while the game is not playing are skipped entirely, so timers, anger and map
		// shifting all pause.
		if (GameStateManager.Static.getIsGamePlaying () == false) {
			return;
		}
		runGameLogic (Time.deltaTime);
	}

	/// <summary>
	/// Reconciles the state with the control mode: under auto control a manual attack state drops
	/// to auto walk forward, and under manual control any state other than a manual attack state or
	/// SP action becomes manual walk forward attack. Big-skill and dead states return early so
	/// their sequences are not interrupted.
	/// </summary>
	void playerControlLogic(float timePassed){
		//逻辑判断
		if (playerCurrentState == STATE_BIG_SKILL_ACTION) {
			return;
		}
		if (playerCurrentState == STATE_DEAD) {
			return;
		}
		//速度判断
		if (playerManagerScript.Static.getIsAutoControl ()) {
			if (judgePlayerIsManualState ()) {
				toStateAutoWalkForwardNotAttack ();
			}
		} else if (judgePlayerIsManualState () == false && playerCurrentState != STATE_SP_ACTION) {
			toStateManualWalkForewardAttack ();
		}
	}

	/// <summary>
	/// Counts only the three manual attack states; the manual not-attack states return false, so in
	/// manual mode playerControlLogic turns them into manual walk forward attack.
	/// </summary>
	bool judgePlayerIsManualState(){
		if (playerCurrentState == STATE_MANUAL_WALK_FOREWARD_ATTACK) {
			return true;
		}
		if (playerCurrentState == STATE_MANUAL_STAND_ATTACK) {
			return true;
		}
		if (playerCurrentState == STATE_MANUAL_WALK_BACKWARD_ATTACK) {
			return true;
		}
		return false;
	}

	//anger
	private void angerLogic(float timePassed){
		if (DalmebexGameSaveManager.Static.getIsFinishTeachingPlayerMove () == false) {
			return;
		}

		if (isAngerFull) {
			playerUiManager.Static.setPlayerAngerIsFull (playerSite, true);
			return;
		}
		// The cooling time counts down before any anger is gained; toStateBigSkill sets it back to
		// 3 seconds.
		currentAngerCoolingTime -= timePassed;
		if (currentAngerCoolingTime > 0) {
			return;
		}

		// With 0.02 s frames and speed 25 each frame adds 0.0008; the value is clamped to 1 on the
		// frame it fills.
		currentAngerValue += timePassed / currentAngerSpeed;
		if (currentAngerValue >= 1) {
			currentAngerValue = 1;
			isAngerFull = true;
			playerUiManager.Static.setPlayerAngerIsFull (playerSite, true);
		}
		playerUiManager.Static.toSetPlayerUiAnger (playerSite, currentAngerValue);
	}

	//玩家是是否到达玩家自动位置
	bool isNeerPlayerSitePosition(){
		if (Mathf.Abs (DalmebexPlayerFormationInfo.Static.getAutoPositionBySite (playerSite).z - transform.position.z) < 0.2f) {
			return true;
		}
		return false;
	}

	//Logic
	private void runGameLogic(float timePassed){
		// A zero frame time would divide by zero in every handler's needSpeed formula, so such
		// frames do nothing.
		if (timePassed == 0) {
			return;
		}

		//angerLogic
		angerLogic(timePassed);

		//bulletCreate
		bulletCreateLogic (timePassed);

		//控制系统
		playerControlLogic (timePassed);

		//地图移动逻辑
		mapMoveLogic(timePassed);

		//游戏逻辑
		switch (playerCurrentState) {
		case STATE_MANUAL_WALK_FOREWARD_ATTACK:
			stateManualWalkForwardAttackLogic (timePassed);
			break;
		case STATE_MANUAL_WALK_FOREWARD_NOT_ATTACK:
			stateManualWalkForwardNotAttackLogic (timePassed);
			break;
		case STATE_MANUAL_STAND_ATTACK:
			stateManualStandAttackLogic (timePassed);
			break;
		case STATE_MANUAL_STAND_NOT_ATTACK:
			stateManualStandNotAttackLogic (timePassed);
			break;
		case STATE_MANUAL_WALK_BACKWARD_ATTACK:
			stateManualWalkBackwardAttackLogic (timePassed);
			break;
		case STATE_MANUAL_WALK_BACKWARD_NOT_ATTACK:
			stateManualWalkBackwardNotAttackLogic (timePassed);
			break;
		case STATE_AUTO_WALK_FORWARD_NOT_ATTACK:
			stateAutoWalkForwardNotAttackLogic (timePassed);
			// These follow-up lines run even if the handler has just moved to the SP variant;
			// toStateAutoLockEnemyStand takes effect only near the auto position.
			walkAnimationSpeedAdjust ();
			if(MapMoveManager.Static.getIsMapMoving() == false && isNeerPlayerSitePosition()){
				toStateAutoLockEnemyStand ();
			}
			break;
		case STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP:
			stateAutoWalkForwardNotAttackSpLogic (timePassed);
			walkAnimationSpeedAdjust ();//现在这个被判断了，没有走到就判断为进入STAND了
			// Unlike the case above, position is not tested here, but toStateAutoLockEnemyStand
			// applies its own z check.
			if(MapMoveManager.Static.getIsMapMoving() == false){
				toStateAutoLockEnemyStand ();
			}
			break;
		case STATE_AUTO_WALK_FORWARD_ATTACK:
			stateAutoWalkForwardAttackLogic (timePassed);
			break;
		case STATE_AUTO_STAND_NOT_ATTACK:
			stateAutoStandNotAttackLogic (timePassed);
			break;
		case STATE_AUTO_STAND_ATTACK:
			stateAutoStandAttackLogic (timePassed);
			break;
		case STATE_AUTO_WALK_BACKWARD_NOT_ATTACK:
			stateAutoWalkBackwardNotAttackLogic (timePassed);
			break;
		case STATE_AUTO_WALK_BACKWARD_ATTACK:
			stateAutoWalkBackwardAttackLogic (timePassed);
			break;
		case STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK:
			stateAutoWalkForwardLockEnemyAttackLogic (timePassed);
			break;
		case STATE_AUTO_STAND_LOCK_ENEMY_ATTACK:
			stateAutoStandLockEnemyAttackLogic (timePassed);
			break;
		case STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK:
			stateAutoWalkBackwardLockEnemyAttackLogic (timePassed);
			break;
		case STATE_AUTO_FORCE_FOLLOW:
			stateAutoForceFollowLogic (timePassed);
			break;
		case STATE_AUTO_JUMP:
			stateAutoJumpLogic (timePassed);
			break;
		case STATE_SP_ACTION:
			stateSpActionLogic (timePassed);
			break;
		case STATE_DEAD:
			stateDeadLogic (timePassed);
			break;
		}
		toCheckPlayerPosition ();

		blendAnimatorLogic (timePassed);
	}

	/// <summary>
	/// Turns the sign of this frame's x movement into a target of -1, 0 or 1 and moves
	/// currentBlendValue toward it by at most blendChangeSpeed per second, snapping once within one
	/// step. At 4 per second and 0.02 s frames each step is 0.08, so going from 0 to 1 takes 13
	/// frames. speedT receives that value scaled by the formation's blend rate.
	/// </summary>
	void blendAnimatorLogic(float timePassed){
		if (transform.position.x < blendPositionLastFrameX) {
			targetValue = -1;
		} else if (transform.position.x > blendPositionLastFrameX) {
			targetValue = 1;
		} else {
			targetValue = 0;
		}

		float blendCanAdd = blendChangeSpeed * timePassed;
		float blendGap = Mathf.Abs (targetValue - currentBlendValue);
		if (blendGap <= blendCanAdd) {
			currentBlendValue = targetValue;
			playerAnimator.SetFloat ("speedT", currentBlendValue*DalmebexPlayerFormationInfo.Static.getBlendRate());
		} else {
			if (currentBlendValue < targetValue) {
				currentBlendValue += blendCanAdd;
			} else {
				currentBlendValue -= blendCanAdd;
			}
			playerAnimator.SetFloat ("speedT", currentBlendValue*DalmebexPlayerFormationInfo.Static.getBlendRate());
		}
		// Stored after the comparison so that the next frame measures only its own movement.
		blendPositionLastFrameX = transform.position.x;
	}

	/// <summary>
	/// Cancels the map shift first, then closes a fixed fraction of the gap to the follow position
	/// each frame, as set by the follow-time constants.
	/// </summary>
	void stateManualWalkForwardAttackLogic(float timePassed){
		moveWithMapMoveLogic (timePassed);

		Vector3 followPosition = DalmebexPlayerFormationInfo.Static.getFollowPosition (playerSite);
		Vector3 currentPosition = transform.position;
		Vector3 differenceVector = followPosition - transform.position;
		if (playerSite == DalmebexPlayerFormationInfo.PLAYER_SITE_LEFT) {
			float disRate = timePassed / leftFollowNeedTime;
			transform.position += new Vector3 (differenceVector.x * disRate, differenceVector.y * disRate, differenceVector.z * disRate);
		} else if (playerSite == DalmebexPlayerFormationInfo.PLAYER_SITE_RIGHT) {
			float disRate = timePassed / rightFollowNeedTime;
			transform.position += new Vector3 (differenceVector.x * disRate, differenceVector.y * disRate, differenceVector.z * disRate);
		} else if (playerSite == DalmebexPlayerFormationInfo.PLAYER_SITE_MIDDLE) {
			float disRate = timePassed / middleFollowNeedTime;
			transform.position += new Vector3 (differenceVector.x * disRate, differenceVector.y * disRate, differenceVector.z * disRate);
		}
		//update animation
		float disBetweenThisTimeAndLastTime = Vector3.Distance (currentPosition, transform.position);
		float needSpeed = (disBetweenThisTimeAndLastTime+Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed))/timePassed;
		float needToSetValue = needSpeed / WALK_FORWARD_ACTION_SPEED;
		if (needToSetValue > WALK_ANIMATION_SPEED_MAX) {
			needToSetValue = WALK_ANIMATION_SPEED_MAX;
		}
		if (needToSetValue < WALK_ANIMATION_SPEED_MIN) {
			needToSetValue = WALK_ANIMATION_SPEED_MIN;
		}
		playerAnimator.SetFloat ("speedWalk",needToSetValue);

		// Once within followReachPositionDis, a stopped map leads to stand and a backward map to
		// walk backward; a forward map keeps the hero walking.
		int mapState = getMapState (MapMoveManager.Static.getMapMoveSpeed());
		if ((Vector3.Distance (differenceVector, Vector3.zero) < followReachPositionDis) && mapState == MAP_STOP) {
			toStateManualStandAttack ();
		} else if ((Vector3.Distance (differenceVector, Vector3.zero) < followReachPositionDis) && mapState == MAP_BACKWARD) {
			toStateManualWalkBackwardAttack ();
		}
	}

	void stateManualWalkForwardNotAttackLogic(float timePassed){
	}

	/// <summary>
	/// The distance check runs after the map check, so a hero farther than followReachPositionDis
	/// from its follow position ends the frame in manual walk forward even if the map has just
	/// turned backward.
	/// </summary>
	void stateManualStandAttackLogic(float timePassed){
		int mapState = getMapState (MapMoveManager.Static.getMapMoveSpeed ());
		if (mapState == MAP_BACKWARD) {
			toStateManualWalkBackwardAttack ();
		} else if (mapState == MAP_FORWARD) {
			// Playing walk directly starts that animation at once instead of waiting on the
			// transition the booleans trigger.
			playerAnimator.Play (ani_walkState);
			toStateManualWalkForewardAttack ();
		}

		//玩家不能位移过大
		Vector3 followPosition = DalmebexPlayerFormationInfo.Static.getFollowPosition (playerSite);	
		Vector3 differenceVector = followPosition - transform.position;
		if ((Vector3.Distance (differenceVector, Vector3.zero) > followReachPositionDis)) {
			toStateManualWalkForewardAttack ();

		}
	}

	void stateManualStandNotAttackLogic(float timePassed){

	}

	/// <summary>
	/// Moves toward the follow position at the gap-dependent backward speed; the remaining length
	/// includes map speed times timePassed, which is negative when the map goes backward and so
	/// shortens it. Reaching the target snaps to it and picks the next state from the map state;
	/// otherwise the hero steps partway and switches to manual walk forward.
	/// </summary>
	void stateManualWalkBackwardAttackLogic(float timePassed){
		Vector3 followPosition = DalmebexPlayerFormationInfo.Static.getFollowPosition (playerSite);
		Vector3 currentPosition = transform.position;
		float differenceVectorLength = Vector3.Distance (followPosition, currentPosition)+(MapMoveManager.Static.getMapMoveSpeed () * timePassed);
		float currentRealSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs(followPosition.x - transform.position.x);
		float needMoveTime = differenceVectorLength / currentRealSpeed;
		if (needMoveTime <= timePassed) {
			transform.position = followPosition;
			// On arrival only the map scroll contributes to the animation rate, which is then
			// clamped between 0.6 and 1.
			float needSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed () * timePassed) / timePassed;
			float needToSetValue = needSpeed / currentRealSpeed;
			if (needToSetValue > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX) {
				needToSetValue = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
			}
			if (needToSetValue < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN) {
				needToSetValue = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedBackward",needToSetValue);
		} else {
			Vector3 offsetVector = followPosition - currentPosition;
			Vector3 tVector = offsetVector * (timePassed / needMoveTime);
			float tVectorLength = Vector3.Distance (tVector, Vector3.zero);
			float needSpeed = (tVectorLength + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
			float needToSetValue = needSpeed / currentRealSpeed;
			if (needToSetValue > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX) {
				needToSetValue = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
			}
			if (needToSetValue < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN) {
				needToSetValue = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedBackward",needToSetValue);
			transform.position += tVector;

			//positon not reach
			toStateManualWalkForewardAttack();
			return;
		}
		//to judge state change
		int mapState = getMapState(MapMoveManager.Static.getMapMoveSpeed());
		if(mapState == MAP_STOP){
			toStateManualStandAttack();
		}else if(mapState == MAP_FORWARD){
			toStateManualWalkForewardAttack();
		}
	}

	void stateManualWalkBackwardNotAttackLogic(float timePassed){

	}

	/// <summary>
	/// Pins the hero to its auto position every frame and waits for an enemy in attack scope; a
	/// stand result still depends on toStateAutoLockEnemyStand's own position check.
	/// </summary>
	void stateAutoWalkForwardNotAttackSpLogic(float timePassed){
		Vector3 bestWalkPosition = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite (playerSite);
		transform.position = bestWalkPosition;
		bool isHaveMonster = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope (gameObject.transform.position.z);
		if (isHaveMonster) {
			int result = getResultToJudgeSwitchWhichLockEnemyState ();
			//无需判断前进，大招后从后面一定可以发现敌人
			if (result == RESULT_NEED_FOLLOW) {
				toStateAutoLockEnemyWalkForward ();
			} else if (result == RESULT_NEED_STAND) {
				toStateAutoLockEnemyStand ();
			} else if (result == RESULT_NEED_BACKWARD) {
				toStateAutoLockEnemyWalkBackward ();
			}
		}
	}

	/// <summary>
	/// Walks toward the site's auto position at AUTO_WalkForward_SPEED. On the frame it would
	/// arrive it snaps there, switches to the SP variant and returns before the enemy check;
	/// otherwise it steps by the fraction timePassed over timeNeeded of the offset, for example 1
	/// unit away at speed 2 and 0.02 s gives a 0.04 step.
	/// </summary>
	void stateAutoWalkForwardNotAttackLogic(float timePassed){
		Vector3 targetPosition = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite (playerSite);
		Vector3 curerntPosition = transform.position;
		float disGoOrigin = Vector3.Distance (targetPosition, curerntPosition);
		float timeNeeded = disGoOrigin / AUTO_WalkForward_SPEED;
		//到达位置
		if (timeNeeded <= timePassed) {
			transform.position = targetPosition;
			float needSpeed = Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed) / timePassed;
			float needToSetValue = needSpeed / WALK_FORWARD_ACTION_SPEED;
			if (needToSetValue > WALK_ANIMATION_SPEED_MAX) {
				needToSetValue = WALK_ANIMATION_SPEED_MAX;
			}
			if (needToSetValue < WALK_ANIMATION_SPEED_MIN) {
				needToSetValue = WALK_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedWalk", needToSetValue);
			toStateAutoWalkForwardNotAttackSp ();
			return;

		} else {//未到达位置
			Vector3 differenceVector = targetPosition - curerntPosition;
			Vector3 tVector = differenceVector * (timePassed / timeNeeded);
			float tVectorLength = Vector3.Distance (tVector, Vector3.zero);
			float needSpeed = (tVectorLength + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)) / timePassed;
			float needToSetValue = needSpeed / WALK_FORWARD_ACTION_SPEED;
			if (needToSetValue > WALK_ANIMATION_SPEED_MAX) {
				needToSetValue = WALK_ANIMATION_SPEED_MAX;
			}
			if (needToSetValue < WALK_ANIMATION_SPEED_MIN) {
				needToSetValue = WALK_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedWalk", needToSetValue);
			//estimatePlayerCanWalkMaxDistance
			transform.position += tVector;
			// Cancels the map shift only while still approaching; on arrival the snap to the auto
			// position already overrides it.
			moveWithMapMoveLogic (timePassed);
		}

		// An enemy in attack scope at the hero's z hands control to one of the lock-enemy states.
		bool isHaveMonster = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope (gameObject.transform.position.z);
		if (isHaveMonster) {
			int result = getResultToJudgeSwitchWhichLockEnemyState ();
			if (result == RESULT_NEED_GO_FORWARD) {
				//do Nothing
			} else if (result == RESULT_NEED_FOLLOW) {
				toStateAutoLockEnemyWalkForward ();
			} else if (result == RESULT_NEED_STAND) {
				toStateAutoLockEnemyStand ();
			} else if (result == RESULT_NEED_BACKWARD) {
				toStateAutoLockEnemyWalkBackward ();
			}
		} 

		//整体移动
		rightPlayerLogic (curerntPosition, timePassed);
	}

	/// <summary>
	/// Targets the best shoot x for the current enemy, clamped per site, with y 0 and the site's
	/// shoot z. Adding map speed times timePassed to the distance lengthens the path while the map
	/// moves forward, and the step uses the same fraction method as the other walk handlers.
	/// </summary>
	void stateAutoWalkForwardLockEnemyAttackLogic(float timePassed){
		Vector3 enemyTargetPosition = EnemyInfoManager.Static.getEnemyTarget(transform.position);
		float bestShotPositionX = getBestShootPositionX(enemyTargetPosition.x);
		Vector3 targetPosition = new Vector3 (bestShotPositionX, 0, DalmebexPlayerFormationInfo.Static.getShootPositoinZ(playerSite,transform.position.x));
		Vector3 curerntPosition = transform.position;
		float disGoOrigin = Vector3.Distance (targetPosition, curerntPosition) + MapMoveManager.Static.getMapMoveSpeed () * timePassed;
		float timeNeeded = disGoOrigin / AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED;
		//到达位置
		if (timeNeeded <= timePassed) {
			transform.position = targetPosition;
			float needSpeed = Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed) / timePassed;
			float needToSetValue = needSpeed / AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED;
			if (needToSetValue > AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX) {
				needToSetValue = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
			}
			if (needToSetValue < AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN) {
				needToSetValue = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedWalk", needToSetValue);

		} else {//未到达位置
			Vector3 differenceVector = targetPosition - curerntPosition;
			Vector3 tVector = differenceVector * (timePassed / timeNeeded);
			float tVectorLength = Vector3.Distance (tVector, Vector3.zero);
			float needSpeed = (tVectorLength + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)) / timePassed;
			float needToSetValue = needSpeed / AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED;
			if (needToSetValue > AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX) {
				needToSetValue = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
			}
			if (needToSetValue < AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN) {
				needToSetValue = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedWalk", needToSetValue);
			transform.position += tVector;
		}
		// Runs after both branches, so even a snapped hero is shifted forward by this frame's
		// scroll, offsetting mapMoveLogic's earlier shift.
		moveWithMapMoveLogic (timePassed);

		//keep walkingForward? or to judge and state change
		bool isHaveMonster = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope (gameObject.transform.position.z);
		if (isHaveMonster) {
			int result = getResultToJudgeSwitchWhichLockEnemyState ();
			// A follow result keeps this state, a stand result waits until the hero is near its
			// auto z, and no enemy in scope returns to auto walk forward.
			if (result == RESULT_NEED_GO_FORWARD) {
				//do Nothing
			} else if (result == RESULT_NEED_FOLLOW) {
			} else if (result == RESULT_NEED_STAND) {
				if (isNeerPlayerSitePosition ()) {
					toStateAutoLockEnemyStand ();
				}
			} else if (result == RESULT_NEED_BACKWARD) {
				toStateAutoLockEnemyWalkBackward ();
			}
		} else {
			toStateAutoWalkForwardNotAttack ();
		}
		rightPlayerLogic (curerntPosition, timePassed);
		// Runs last, so a side hero too far from the middle hero is forced into follow even if a
		// state was chosen above.
		judgeForceFollowLogic ();
	}

	/// <summary>
	/// Nothing here moves the hero, so only mapMoveLogic's scroll shift changes its z. A stand
	/// result does nothing, and a backward result acts only once z is more than 0.5 from the shoot
	/// z.
	/// </summary>
	void stateAutoStandLockEnemyAttackLogic(float timePass){
		//判断是否需要走动，不需要走动时停着不做移动就行了
		bool isHaveMonster = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope (gameObject.transform.position.z);
		if (isHaveMonster) {
			int result = getResultToJudgeSwitchWhichLockEnemyState ();
			if (result == RESULT_NEED_FOLLOW) {
				playerAnimator.Play (ani_walkState);
				toStateAutoLockEnemyWalkForward ();
			} else if (result == RESULT_NEED_STAND) {
				//DO Nothing
			} else if (result == RESULT_NEED_BACKWARD) {
				//currentShootPosition is change
				float dis = Mathf.Abs(transform.position.z - DalmebexPlayerFormationInfo.Static.getShootPositoinZ (playerSite,transform.position.x));
				if (dis > AUTO_STAND_LOCK_ENEMY_MOVE_DIS_SCOPE) {
					toStateAutoLockEnemyWalkBackward ();
				}
			}
		} else {
			toStateAutoWalkForwardNotAttack ();
		}

		judgeForceFollowLogic ();
	}

	/// <summary>
	/// Works like the forward lock handler but with the gap-dependent backward speed and without
	/// moveWithMapMoveLogic, so mapMoveLogic's backward shift adds to the hero's own step.
	/// </summary>
	void stateAutoWalkBackwardLockEnemyAttackLogic(float timePassed){
		Vector3 enemyTargetPosition = EnemyInfoManager.Static.getEnemyTarget(transform.position);
		float bestShotPositionX = getBestShootPositionX(enemyTargetPosition.x);
		Vector3 targetPosition = new Vector3 (bestShotPositionX, 0, DalmebexPlayerFormationInfo.Static.getShootPositoinZ(playerSite,transform.position.x));
		Vector3 curerntPosition = transform.position;
		float differenceVectorLength = Vector3.Distance (targetPosition, curerntPosition)+(MapMoveManager.Static.getMapMoveSpeed () * timePassed);
		float currentRealSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs(targetPosition.x - transform.position.x);
		float needMoveTime = differenceVectorLength / currentRealSpeed;
		if (needMoveTime <= timePassed) {
			transform.position = targetPosition;
			float needSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed () * timePassed) / timePassed;
			float needToSetValue = needSpeed / currentRealSpeed;
			if (needToSetValue > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX) {
				needToSetValue = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
			}
			if (needToSetValue < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN) {
				needToSetValue = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedBackward",needToSetValue);
		} else {
			Vector3 offsetVector = targetPosition - curerntPosition;
			Vector3 tVector = offsetVector * (timePassed / needMoveTime);
			float tVectorLength = Vector3.Distance (tVector, Vector3.zero);
			float needSpeed = (tVectorLength + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
			float needToSetValue = needSpeed / currentRealSpeed;
			if (needToSetValue > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX) {
				needToSetValue = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
			}
			if (needToSetValue < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN) {
				needToSetValue = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedBackward",needToSetValue);
			transform.position += tVector;
		}

		//keep walking or judge switch state
		bool isHaveMonster = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope (gameObject.transform.position.z);
		if (isHaveMonster) {
			int result = getResultToJudgeSwitchWhichLockEnemyState ();
			if (result == RESULT_NEED_GO_FORWARD) {
			} else if (result == RESULT_NEED_FOLLOW) {
				toStateAutoLockEnemyWalkForward ();
			} else if (result == RESULT_NEED_STAND) {
				toStateAutoLockEnemyStand ();
			} else if (result == RESULT_NEED_BACKWARD) {
				//do Nothing
			}
		} else {
			toStateAutoWalkForwardNotAttack ();
		}

		judgeForceFollowLogic ();
	}

	/// <summary>
	/// A map that is not moving is STOP whatever the speed; a moving map is BACKWARD below -0.19,
	/// FORWARD above 0.2 and STOP in between, so a speed of 0.1 while moving counts as STOP.
	/// </summary>
	int getMapState(float speed){
		if (MapMoveManager.Static.getIsMapMoving () == false) {
			return MAP_STOP;
		}
		if (speed < mapBackwardSpeed) {
			return MAP_BACKWARD;
		}
		if (speed > mapForwardSpeed) {
			return MAP_FORWARD;
		}
		return MAP_STOP;
	}

	//if return 1 go forward
	//if return 2 walk forward to bestPosition
	//if return 3 stand to wait bestShootPosition
	//if return 4 walk backward to bestShootPosition
	int getResultToJudgeSwitchWhichLockEnemyState(){
		Vector3 enemyTargetPosition = EnemyInfoManager.Static.getEnemyTarget(transform.position);
		float bestShotPositionX = getBestShootPositionX(enemyTargetPosition.x);
		float disToShotPositon = Mathf.Abs(bestShotPositionX - transform.position.x);
		int mapState = getMapState (MapMoveManager.Static.getMapMoveSpeed());
		//don't move
		if (mapState == MAP_STOP) {
			//position is right to stand
			if(disToShotPositon < standScope){
				return RESULT_NEED_STAND;
			}

			//position left than
			if (transform.position.z < DalmebexPlayerFormationInfo.Static.getAutoPositionBySite (playerSite).z) {
				return RESULT_NEED_BACKWARD;
			}

			//position right than
			return RESULT_NEED_FOLLOW;
		} 

		//forward
		if (mapState == MAP_FORWARD) {
			return RESULT_NEED_FOLLOW;
		}

		//backward
		if (mapState == MAP_BACKWARD) {
			return RESULT_NEED_BACKWARD;
		}
		//never excute here
		return RESULT_NEED_GO_FORWARD;
	}

	/// <summary>
	/// Offsets the enemy x by site (left -0.5, right +0.5, middle none) and clamps it to that
	/// site's range from toFirstBegin. On a -2 to 2 road an enemy at 2.5 gives middle 1.5, left 1
	/// and right 2; any other site returns the enemy x unchanged.
	/// </summary>
	float getBestShootPositionX(float xP){
		float result = xP;
		if (playerSite == DalmebexPlayerFormationInfo.PLAYER_SITE_MIDDLE) {
			result = xP;
			if (result < SITE_MIDDLE_BEST_SHOOT_X_MIN) {
				result = SITE_MIDDLE_BEST_SHOOT_X_MIN;
			} else if (result > SITE_MIDDLE_BEST_SHOOT_X_MAX) {
				result = SITE_MIDDLE_BEST_SHOOT_X_MAX;
			}
		} else if (playerSite == DalmebexPlayerFormationInfo.PLAYER_SITE_LEFT) {
			result = xP - 0.5f;
			if (result < SITE_LEFT_BEST_SHOOT_X_MIN) {
				result = SITE_LEFT_BEST_SHOOT_X_MIN;
			} else if (result > SITE_LEFT_BEST_SHOOT_X_MAX) {
				result = SITE_LEFT_BEST_SHOOT_X_MAX;
			}
		} else if (playerSite == DalmebexPlayerFormationInfo.PLAYER_SITE_RIGHT) {
			result = xP + 0.5f;
			if (result < SITE_RIGHT_BEST_SHOOT_X_MIN) {
				result = SITE_RIGHT_BEST_SHOOT_X_MIN;
			} else if (result > SITE_RIGHT_BEST_SHOOT_X_MAX) {
				result = SITE_RIGHT_BEST_SHOOT_X_MAX;
			}
		}
		return result;
	}

	/// <summary>
	/// Heads for a point half of followDis (0.8) beside the middle hero's published position, at
	/// its z and with y 0, at twice the auto walk speed. It hands back to lock-enemy walk forward
	/// once the x gap drops below 0.8 times followDis (1.28), below the 1.6 that
	/// judgeForceFollowLogic uses to enter.
	/// </summary>
	void stateAutoForceFollowLogic(float timePassed){
		float realFollowDis = followDis * 0.5f;
		float targetX = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ().x;
		if (playerSite == DalmebexPlayerFormationInfo.PLAYER_SITE_RIGHT) {
			targetX += realFollowDis;
		} else if (playerSite == DalmebexPlayerFormationInfo.PLAYER_SITE_LEFT) {
			targetX -= realFollowDis;
		}
		Vector3 targetPosition = new Vector3 (targetX, 0, DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ().z);
		Vector3 curerntPosition = transform.position;
		float disGoOrigin = Vector3.Distance (targetPosition, curerntPosition);
		float timeNeeded = disGoOrigin / (AUTO_WalkForward_SPEED * 2);
		//到达位置
		if (timeNeeded <= timePassed) {
			transform.position = targetPosition;
			float needSpeed = Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed) / timePassed;
			float needToSetValue = needSpeed / WALK_FORWARD_ACTION_SPEED;
			if (needToSetValue > WALK_ANIMATION_SPEED_MAX) {
				needToSetValue = WALK_ANIMATION_SPEED_MAX;
			}
			if (needToSetValue < WALK_ANIMATION_SPEED_MIN) {
				needToSetValue = WALK_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedWalk", needToSetValue);
		} else {//未到达位置
			Vector3 differenceVector = targetPosition - curerntPosition;
			Vector3 tVector = differenceVector * (timePassed / timeNeeded);
			float tVectorLength = Vector3.Distance (tVector, Vector3.zero);
			float needSpeed = (tVectorLength + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)) / timePassed;
			float needToSetValue = needSpeed / WALK_FORWARD_ACTION_SPEED;
			if (needToSetValue > WALK_ANIMATION_SPEED_MAX) {
				needToSetValue = WALK_ANIMATION_SPEED_MAX;
			}
			if (needToSetValue < WALK_ANIMATION_SPEED_MIN) {
				needToSetValue = WALK_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedWalk", needToSetValue);
			transform.position += tVector;
		}

		float disBetweenPlayerThisTime = Mathf.Abs (transform.position.x - DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ().x);
		if (disBetweenPlayerThisTime < followDis * 0.8f) {
			toStateAutoLockEnemyWalkForward ();
		}
	}

	/// <summary>
	/// Same approach to the auto position as the not-attack handler, but without the map-shift
	/// cancel, the SP hand-off or any enemy check.
	/// </summary>
	void stateAutoWalkForwardAttackLogic(float timePassed){
		Vector3 targetPosition = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite (playerSite);
		Vector3 curerntPosition = transform.position;
		float disGoOrigin = Vector3.Distance (targetPosition, curerntPosition);
		float timeNeeded = disGoOrigin / AUTO_WalkForward_SPEED;
		//到达位置
		if (timeNeeded <= timePassed) {
			transform.position = targetPosition;
			float needSpeed = Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed) / timePassed;
			float needToSetValue = needSpeed / WALK_FORWARD_ACTION_SPEED;
			if (needToSetValue > WALK_ANIMATION_SPEED_MAX) {
				needToSetValue = WALK_ANIMATION_SPEED_MAX;
			}
			if (needToSetValue < WALK_ANIMATION_SPEED_MIN) {
				needToSetValue = WALK_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedWalk", needToSetValue);
		} else {//未到达位置
			Vector3 differenceVector = targetPosition - curerntPosition;
			Vector3 tVector = differenceVector * (timePassed / timeNeeded);
			float tVectorLength = Vector3.Distance (tVector, Vector3.zero);
			float needSpeed = (tVectorLength + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)) / timePassed;
			float needToSetValue = needSpeed / WALK_FORWARD_ACTION_SPEED;
			if (needToSetValue > WALK_ANIMATION_SPEED_MAX) {
				needToSetValue = WALK_ANIMATION_SPEED_MAX;
			}
			if (needToSetValue < WALK_ANIMATION_SPEED_MIN) {
				needToSetValue = WALK_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedWalk", needToSetValue);
			transform.position += tVector;
		}

		//整体移动
		rightPlayerLogic (curerntPosition, timePassed);
	}

	/// <summary>
	/// Only the right-site hero reacts: while within LEFT_SITE_AND_RIGHT_SITE_MIN_DIS of the left
	/// hero's last published position it slides toward +x at 1 unit per second.
	/// </summary>
	void rightPlayerLogic(Vector3 lastPosition,float timePassed){
		if (playerSite == DalmebexPlayerFormationInfo.PLAYER_SITE_RIGHT) {
			if (Vector3.Distance (transform.position, DalmebexPlayerFormationInfo.Static.getLeftPlayerCurrentPosition ()) < LEFT_SITE_AND_RIGHT_SITE_MIN_DIS) {
				transform.position += new Vector3 (1.0f * timePassed, 0, 0);
			}
		}
	}

	void stateAutoStandNotAttackLogic(float timePassed){

	}

	void stateAutoStandAttackLogic(float timePassed){

	}

	/// <summary>
	/// Moves only in z toward the auto position's z, keeping x and y, at AUTO_WalkBackward_SPEED.
	/// On arrival the backward animation speed is the raw map scroll speed with a floor of 0.5;
	/// while moving it is distance per second divided by WALK_BACKWARD_ACTION_SPEED, with the same
	/// floor.
	/// </summary>
	void stateAutoWalkBackwardNotAttackLogic(float timePassed){
		Vector3 targetPosition = new Vector3(transform.position.x,transform.position.y,DalmebexPlayerFormationInfo.Static.getAutoPositionBySite (playerSite).z);
		Vector3 curerntPosition = transform.position;
		float disGoOrigin = Vector3.Distance (targetPosition, curerntPosition);
		float timeNeeded = disGoOrigin / AUTO_WalkBackward_SPEED;
		//到达位置
		if (timeNeeded <= timePassed) {
			transform.position = targetPosition;
			float needSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed () * timePassed) / timePassed;
			if (needSpeed < BACKWARD_ANIMATION_SPEED_MIN) {
				needSpeed = BACKWARD_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedBackward",needSpeed);
		} else {//未到达位置
			Vector3 differenceVector = targetPosition - curerntPosition;
			Vector3 tVector = differenceVector * (timePassed / timeNeeded);
			float tVectorLength = Vector3.Distance (tVector, Vector3.zero);
			float needSpeed = (tVectorLength + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed () * timePassed)) / timePassed;
			float timeNeedToSet = needSpeed / WALK_BACKWARD_ACTION_SPEED;
			if (timeNeedToSet < BACKWARD_ANIMATION_SPEED_MIN) {
				timeNeedToSet = BACKWARD_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedBackward",timeNeedToSet);
			transform.position += tVector;
		}

		//整体移动
		rightPlayerLogic (curerntPosition, timePassed);
	}

	/// <summary>
	/// The target keeps the current x, so the x gap term is zero and the speed is always the base
	/// 0.6; for example a 0.3 gap in z takes 0.5 s.
	/// </summary>
	void stateAutoWalkBackwardAttackLogic(float timePassed){
		Vector3 targetPosition = new Vector3(transform.position.x,transform.position.y,DalmebexPlayerFormationInfo.Static.getAutoPositionBySite (playerSite).z);
		Vector3 curerntPosition = transform.position;
		float disGoOrigin = Vector3.Distance (targetPosition, curerntPosition);
		float timeNeeded = disGoOrigin / (AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs(targetPosition.x - transform.position.x));
		//到达位置
		if (timeNeeded <= timePassed) {
			transform.position = targetPosition;
			float needSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed () * timePassed) / timePassed;
			if (needSpeed < BACKWARD_ANIMATION_SPEED_MIN) {
				needSpeed = BACKWARD_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedBackward",needSpeed);
		} else {//未到达位置
			Vector3 differenceVector = targetPosition - curerntPosition;
			Vector3 tVector = differenceVector * (timePassed / timeNeeded);
			float tVectorLength = Vector3.Distance (tVector, Vector3.zero);
			float needSpeed = (tVectorLength + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed () * timePassed)) / timePassed;
			float timeNeedToSet = needSpeed / WALK_BACKWARD_ACTION_SPEED;
			if (timeNeedToSet < BACKWARD_ANIMATION_SPEED_MIN) {
				timeNeedToSet = BACKWARD_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedBackward",timeNeedToSet);
			transform.position += tVector;
		}

		//整体移动
		rightPlayerLogic (curerntPosition, timePassed);
	}

	/// <summary>
	/// While isSpCanMove is set, this adds back the scroll that mapMoveLogic removed, so the hero
	/// holds its z; after toSpBeginStand clears it, the hero shifts with the map.
	/// </summary>
	void stateSpActionLogic(float timePassed){
		if (isSpCanMove) {
			transform.position += new Vector3 (0, 0, MapMoveManager.Static.getMapMoveSpeed () * timePassed);
		}
	}

	/// <summary>
	/// Destroys the object once the layer-0 animation has reached normalized time 1, that is,
	/// played through once.
	/// </summary>
	void stateDeadLogic(float timePassed){
		if (playerAnimator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1f) {
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Adds the map scroll to cancel mapMoveLogic's shift and moves sideways at jumpCurrentSpeedX,
	/// clamped to the road limits. After 0.3 seconds the jump ends on the first frame in which
	/// layer 0 is no longer in jumpDown, returning to auto walk forward.
	/// </summary>
	void stateAutoJumpLogic(float timePassed){
		jumpTimeCount += timePassed;
		transform.position += new Vector3 (0, 0, MapMoveManager.Static.getMapMoveSpeed () * timePassed);
		float currentX = transform.position.x + jumpCurrentSpeedX * timePassed;
		if (currentX > playerManagerScript.getRoadScopeMax ()) {
			currentX = playerManagerScript.getRoadScopeMax ();
		} else if (currentX < playerManagerScript.getRoadScopeMin ()) {
			currentX = playerManagerScript.getRoadScopeMin ();
		}
		transform.position = new Vector3 (currentX, transform.position.y, transform.position.z);
		if (jumpTimeCount > 0.3f) {
			if (playerAnimator.GetCurrentAnimatorStateInfo (0).shortNameHash != ani_jumpDownState) {
				toStateAutoWalkForwardNotAttack ();
			}
		}
	}

	//exterFunction
	//change character info
	public void setOriginHp(float valueP){
		currentHp = valueP;
		totalHp = valueP;
	}

	//audio
	public void toPlayShootAudio(){
		if (DalmebexGameAudioManager.Static.getIsSoundOpen () == false) {
			return;
		}
		shootAudio.volume = DalmebexGameAudioManager.Static.getSoundVolume () * shootAudioRate;
		shootAudio.Play ();
	}

	public void toPlayJumpAudio(){
		if (DalmebexGameAudioManager.Static.getIsSoundOpen () == false) {
			return;
		}
		jumpAudio.volume = DalmebexGameAudioManager.Static.getSoundVolume () * jumpAudioRate;
		jumpAudio.Play ();
	}

	/// <summary>
	/// Applies only to side heroes in one of the three lock-enemy states; the middle hero is the
	/// reference and never force-follows.
	/// </summary>
	void judgeForceFollowLogic(){
		if (playerSite == DalmebexPlayerFormationInfo.PLAYER_SITE_LEFT || playerSite == DalmebexPlayerFormationInfo.PLAYER_SITE_RIGHT) {
			if (playerCurrentState == STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK || playerCurrentState == STATE_AUTO_STAND_LOCK_ENEMY_ATTACK || playerCurrentState == STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK) {
				float disBetweenLeftPlayerThisTime = Mathf.Abs (transform.position.x - DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ().x);
				if (disBetweenLeftPlayerThisTime > followDis) {
					toStateForceFollow ();
				}
			}
		}
	} 

	//mapMove
	void mapMoveLogic(float timePassed){
		transform.position += new Vector3 (0, 0, -MapMoveManager.Static.getMapMoveSpeed () * timePassed);
	}

	void moveWithMapMoveLogic(float timePassed){
		transform.position += new Vector3 (0, 0, MapMoveManager.Static.getMapMoveSpeed() * timePassed);
	}

	/// <summary>
	/// Publishes this frame's position into the formation slot for the site; rightPlayerLogic reads
	/// the left slot and force-follow reads the middle slot, so this runs after the state handler.
	/// </summary>
	void toCheckPlayerPosition(){
		if (playerSite == DalmebexPlayerFormationInfo.PLAYER_SITE_LEFT) {
			DalmebexPlayerFormationInfo.Static.setLeftPlayerCurrentPosition (transform.position);
		} else if (playerSite == DalmebexPlayerFormationInfo.PLAYER_SITE_MIDDLE) {
			DalmebexPlayerFormationInfo.Static.setMiddlePlayerCurrentPosition (transform.position);
		} else if (playerSite == DalmebexPlayerFormationInfo.PLAYER_SITE_RIGHT) {
			DalmebexPlayerFormationInfo.Static.setRightPlayerCurrentPosition (transform.position);
		}
	}

	/// <summary>
	/// Advances all four rate-limit timers; each firing method zeros only its own.
	/// </summary>
	void bulletCreateLogic(float timePassed){
		bulletCreateTime1 += timePassed;
		bulletCreateTime2 += timePassed;
		bulletSpCreateTime += timePassed;
		bulletBigSkillCreateTime += timePassed;
	}

	//sp
	void toCreateEffectXuLi(){
		if (playerCurrentState == STATE_BIG_SKILL_ACTION) {
			return;
		}
		if (playerCurrentState == STATE_DEAD) {
			return;
		}
		GameObject effectObject = GameObject.Instantiate(effectXuli);
		effectObject.transform.position = transform.position + new Vector3 (0, 0.4f, -0.2f);
		effectObject.transform.parent = transform;
		effectObject.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
	}

	/// <summary>
	/// Scheduled 1.2 s after a charge starts. If a big skill began in the meantime, it only returns
	/// spStateNow to READY and keeps the SP count, so a later toAttackSpJudge can start a charge
	/// again straight away. Otherwise it spends the count, enters SP action moving with the map,
	/// plays the SP animations and resets the SP bullet angle and its step of 5.
	/// </summary>
	void toCreateEffectSpAttack(){
		if (playerCurrentState == STATE_BIG_SKILL_ACTION) {
			spStateNow = SP_ATTACK_STATE_READY;
			return;
		}
		if (playerCurrentState == STATE_DEAD) {
			return;
		}
		currentSpValueCount = 0;
		spStateNow = SP_ATTACK_STATE_READY;
		//create effect
		playerCurrentState = STATE_SP_ACTION;
		isSpCanMove = true;
		playerAnimator.Play (ani_spActionDown);
		playerAnimator.Play (ani_spActionUp);
		spBulletAngle = 0;
		spBulletEachAddAngle = 5;
	}

	/// <summary>
	/// Starts a charge only with at least 100 SP and no charge pending. The effect follows after
	/// middleFollowNeedTime (0.05 s) and the SP action after 1.2 s, both through Invoke, so each
	/// delayed method checks the state again when it runs.
	/// </summary>
	public void toAttackSpJudge(){
		if (currentSpValueCount >= 100 && spStateNow == SP_ATTACK_STATE_READY) {
			//ui change
			spStateNow = SP_ATTACK_STATE_XULI;
			Invoke ("toCreateEffectXuLi",middleFollowNeedTime);
			Invoke ("toCreateEffectSpAttack", 1.2f);
		}
	}

	//jump
	public void toColliderJump(Collider other){
		if (playerCurrentState == STATE_BIG_SKILL_ACTION) {
			return;
		}
		if (playerCurrentState == STATE_DEAD) {
			return;
		}
		if (playerCurrentState == STATE_AUTO_JUMP) {
			return;
		}
		EnemyBulletInfo enemyBullet = other.gameObject.GetComponent<EnemyBulletInfo> ();
		//judge if it is auto and judge it is ok to jump
		if (jumpUiLogic.getCurrentState () == 1 && playerManagerScript.Static.getIsAutoControl () && judgeIsCanJump ()) {
			// The hero jumps away from the bullet: a bullet at greater x sends it toward negative
			// x.
			if (other.transform.position.x > transform.position.x) {
				toJumpLeft ();
			} else {
				toJumpRight ();
			}
			jumpUiLogic.toStateWait (1.0f);
		} else {
			float oddsOrEvens = enemyBullet.power;
			int bulletFiveElement = enemyBullet.elementValue;
			// getAttackValue receives the bullet's power, the bullet's element and this hero's
			// element; its result is subtracted directly from currentHp.
			currentHp -= FiveElementsManager.Static.getAttackValue (oddsOrEvens, bulletFiveElement, ownFiveElement);
			PlayerBulletColliderManager.Static.toHandleEnemyBulletCollider (other);	
			// HP is clamped at 0 so the UI gets a fraction of exactly 0 before the death
			// transition.
			if (currentHp <= 0) {
				currentHp = 0;
				playerUiManager.Static.toSetPlayerUiHp (playerSite, currentHp / totalHp);
				toStateDead ();
			} else {
				playerUiManager.Static.toSetPlayerUiHp (playerSite, currentHp / totalHp);
			}
		}
	}

	//jump
	void toJumpLeft(){
		toPlayJumpAudio ();
		toStateAutoJump ();
		jumpCurrentSpeedX = -jumpSpeedX * UnityEngine.Random.Range (0.6f, 1.4f);
	}

	void toJumpRight(){
		toPlayJumpAudio ();
		toStateAutoJump ();
		jumpCurrentSpeedX = jumpSpeedX * UnityEngine.Random.Range (0.6f, 1.4f);
	}

	/// <summary>
	/// Every auto state except the jump itself allows jumping, as does SP action; manual states,
	/// game begin, big skill, jump and dead do not.
	/// </summary>
	bool judgeIsCanJump(){
		if (playerCurrentState == STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP) {
			return true;
		}
		if (playerCurrentState == STATE_AUTO_WALK_FORWARD_NOT_ATTACK) {
			return true;
		}
		if (playerCurrentState == STATE_AUTO_WALK_FORWARD_ATTACK) {
			return true;
		}
		if (playerCurrentState == STATE_AUTO_STAND_NOT_ATTACK) {
			return true;
		}
		if (playerCurrentState == STATE_AUTO_STAND_ATTACK) {
			return true;
		}
		if (playerCurrentState == STATE_AUTO_WALK_BACKWARD_NOT_ATTACK) {
			return true;
		}
		if (playerCurrentState == STATE_AUTO_WALK_BACKWARD_ATTACK) {
			return true;
		}
		if (playerCurrentState == STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK) {
			return true;
		}
		if (playerCurrentState == STATE_AUTO_STAND_LOCK_ENEMY_ATTACK) {
			return true;
		}
		if (playerCurrentState == STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK) {
			return true;
		}
		if (playerCurrentState == STATE_AUTO_FORCE_FOLLOW) {
			return true;
		}
		if (playerCurrentState == STATE_SP_ACTION) {
			return true;
		}
		return false;
	}

	//game from teach to start play
	public void toGameStart(){
		setOriginHp (PlayerInformationManager.Static.getPlayerBeginHp (playerSite));
		attackValue = PlayerInformationManager.Static.getPlayerBeginAttack (playerSite);
		attackSpValue = attackValue * 3;
		playerAnimator.Play (ani_walkState);
		playerAnimator.Play (ani_runState);
		toStateAutoWalkForwardNotAttack ();
	}

	//walkAnimationSpeedAdjust
	private void walkAnimationSpeedAdjust(){
		if (playerAnimator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_walkState) {
			if (playerAnimator.GetCurrentAnimatorStateInfo (1).shortNameHash == ani_runState) {
				float timeGap = Mathf.Abs (playerAnimator.GetCurrentAnimatorStateInfo (0).normalizedTime - playerAnimator.GetCurrentAnimatorStateInfo (1).normalizedTime);
				if (timeGap > 0.1f) {
					playerAnimator.Play (ani_runState, 1, playerAnimator.GetCurrentAnimatorStateInfo (0).normalizedTime);
				}
			}
		}
	}

	private void attackAnimationSpeedAdjust(){
		if (playerAnimator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_walkState) {
			if (playerAnimator.GetCurrentAnimatorStateInfo (1).shortNameHash == ani_attackState) {
			}
		}
	}

	/// <summary>
	/// Acts only during SP action; it returns to lock-enemy walk forward under auto control or to
	/// manual walk forward attack otherwise, with walk and attack played directly.
	/// </summary>
	public void toSpActionEnd(){
		if (playerCurrentState == STATE_SP_ACTION) {
			playerAnimator.Play ("walk");
			playerAnimator.Play ("attack");
			if (playerManagerScript.Static.getIsAutoControl ()) {
				toStateAutoLockEnemyWalkForward ();
			} else {
				toStateManualWalkForewardAttack ();
			}
		}
	}

	//no move state
	public void toSpBeginStand(){
		if (playerCurrentState == STATE_SP_ACTION) {
			isSpCanMove = false;
		}
	}

	//create sp bullet action
	public void toCreateSpBulletL(){
		Vector3 aimPostion = new Vector3 (transform.position.x,transform.position.y + 0.4f,transform.position.z + 20.0f);
		if (EnemyInfoManager.Static.isHaveEnemyTarget (transform.position)) {
			Vector3 aimPosition = EnemyInfoManager.Static.getEnemyTarget (transform.position);
			if (aimPosition.y > aimPostion.y) {
				aimPostion = new Vector3 (aimPostion.x, aimPosition.y, aimPosition.z);
			}
		}
		PlayerBulletCreator.Static.toCreateBulletHero01SpL (new Vector3 (transform.position.x,transform.position.y + 0.4f,transform.position.z + 0.5f),aimPostion,spBulletAngle,attackSpValue,ownFiveElement);
		spBulletAngle += spBulletEachAddAngle;
	}

	//create sp bullet action
	public void toCreateSpBulletR(){
		Vector3 aimPostion = new Vector3 (transform.position.x,transform.position.y + 0.4f,transform.position.z + 20.0f);
		if (EnemyInfoManager.Static.isHaveEnemyTarget (transform.position)) {
			Vector3 aimPosition = EnemyInfoManager.Static.getEnemyTarget (transform.position);
			if (aimPosition.y > aimPostion.y) {
				aimPostion = new Vector3 (aimPostion.x, aimPosition.y, aimPosition.z);
			}
		}
		PlayerBulletCreator.Static.toCreateBulletHero01SpR (new Vector3 (transform.position.x,transform.position.y + 0.4f,transform.position.z + 0.5f),aimPostion,spBulletAngle,attackSpValue,ownFiveElement);
		spBulletAngle += spBulletEachAddAngle;
	}

	/// <summary>
	/// Same aiming as toCreateSpBulletL, limited to one shot per 0.1 s and leaving spBulletAngle
	/// unchanged.
	/// </summary>
	public void toHeroCreateSpBullet(){
		if (bulletSpCreateTime < 0.1f) {
			return;
		}
		Vector3 aimPostion = new Vector3 (transform.position.x,transform.position.y + 0.4f,transform.position.z + 20.0f);
		if (EnemyInfoManager.Static.isHaveEnemyTarget (transform.position)) {
			Vector3 aimPosition = EnemyInfoManager.Static.getEnemyTarget (transform.position);
			if (aimPosition.y > aimPostion.y) {
				aimPostion = new Vector3 (aimPostion.x, aimPosition.y, aimPosition.z);
			}
		}
		bulletSpCreateTime = 0;
		PlayerBulletCreator.Static.toCreateBulletHero05Sp (new Vector3 (transform.position.x,transform.position.y + 0.4f,transform.position.z + 0.5f),aimPostion,spBulletAngle,attackSpValue,ownFiveElement);
	}

	//big skill
	public void toStateBigSkill(){
		if (playerCurrentState == STATE_DEAD) {
			return;
		}
		playerAnimator.Play (ani_bigSkillUp);
		playerAnimator.Play (ani_bigSkillDown);
		playerCurrentState = STATE_BIG_SKILL_ACTION;
		isAngerFull = false;
		currentAngerValue = 0;
		currentAngerCoolingTime = 3f;
	}

	public void toBigSkillCameraMove(){
		camerFollowScript.Static.toPlayerBigSkillActionEnd ();
	}

	/// <summary>
	/// Rate-limited by bulletBigSkillCreateTime, which must exceed 0.1 s, and spawned at the fixed
	/// point (0, 0, 8) instead of at the hero, with three times attackValue.
	/// </summary>
	public void toBigSkillEffectCreate(){
		if (bulletBigSkillCreateTime <= 0.1f) {
			return;
		}
		bulletBigSkillCreateTime = 0;
		GameEffectCreator.Static.toCreateEffectHero05BigSkill (new Vector3(0,0, 8f),attackValue*3);
	}

	/// <summary>
	/// Under auto control it tries lock-enemy stand, which is skipped when the hero is away from
	/// its auto z; the state then still reads big skill, so auto walk forward is used instead. The
	/// first child's local rotation and position are reset afterwards.
	/// </summary>
	public void toBigSkillActionEnd(){
		playerAnimator.Play (ani_standState);
		playerAnimator.Play (ani_attackState);
		if (playerManagerScript.Static.getIsAutoControl ()) {
			toStateAutoLockEnemyStand ();
			if (playerCurrentState == STATE_BIG_SKILL_ACTION) {
				toStateAutoWalkForwardNotAttack ();
			}
		} else {
			toStateManualStandAttack ();
		}
		gameObject.transform.GetChild (0).transform.localRotation = Quaternion.Euler (Vector3.zero);
		gameObject.transform.GetChild (0).transform.localPosition = Vector3.zero;
	}

	//recove to stand
	private void toBigSkillActionEndRecove(){
	}

	/// <summary>
	/// Passes the gun transform and a local offset to GameEffectCreator for the muzzle effect.
	/// </summary>
	public void toCreateEffectHero05FireLeft(Vector3 position){
		GameEffectCreator.Static.toCreateEffectHero05FireLeft (leftGun, position);
	}

	public void toCreateEffectHero05FireRight(Vector3 position){
		GameEffectCreator.Static.toCreateEffectHero05FireRight (rightGun, position);
	}

	//active create bullet
	public void toCreateBullet1(){
		if (bulletCreateTime1 < 0.1f) {
			return;
		}
		currentSpValueCount += eachAttackAddSpValue;
		bulletCreateTime1 = 0;
		toCreateBulletType1A ();
	}

	public void toCreateBullet2(){
		if (bulletCreateTime2 < 0.1f) {
			return;
		}
		currentSpValueCount += eachAttackAddSpValue;
		bulletCreateTime2 = 0;
		toCreateBulletType2A ();
	}

	/// <summary>
	/// Plays the shoot sound and shows the left-gun muzzle effect at a small local offset.
	/// </summary>
	public void toCreateBulletType1A(){
		toPlayShootAudio ();
		Vector3 aimPostion = new Vector3 (transform.position.x + BULLET_1_CREATE_POSITION_X + UnityEngine.Random.Range (-0.3f, 0.3f), transform.position.y + BULLET_1_CREATE_POSITION_Y + UnityEngine.Random.Range (0, 1f), transform.position.z + BULLET_1_CREATE_POSITION_Z + 20.0f);
		if (EnemyInfoManager.Static.isHaveEnemyTarget (transform.position)) {
			aimPostion = EnemyInfoManager.Static.getEnemyTarget (transform.position);
		}
		toCreateEffectHero05FireLeft (new Vector3(-0.04f,0.1f,0.35f));
		if (playerManagerScript.Static.getIsAutoControl ()) {
		}
	}

	/// <summary>
	/// Plays the shoot sound and shows the right-gun muzzle effect at the mirrored offset.
	/// </summary>
	void toCreateBulletType2A(){
		toPlayShootAudio ();
		Vector3 aimPostion = new Vector3 (transform.position.x + BULLET_2_CREATE_POSITION_X + UnityEngine.Random.Range (-0.3f, 0.3f), transform.position.y + BULLET_2_CREATE_POSITION_Y + UnityEngine.Random.Range (0, 1f), transform.position.z + BULLET_2_CREATE_POSITION_Z + 20.0f);
		if (EnemyInfoManager.Static.isHaveEnemyTarget (transform.position)) {
			aimPostion = EnemyInfoManager.Static.getEnemyTarget (transform.position);
		}
		toCreateEffectHero05FireRight (new Vector3(0.04f,0.1f,0.35f));


		GameObject bulletCreator = GameObject.Find ("playerBullet");
		PlayerBulletCreator bulletCreatorScirpt = bulletCreator.GetComponent<PlayerBulletCreator> ();
		if (playerManagerScript.Static.getIsAutoControl ()) {
		}
	}

	//dead and fuhuo
	public void toFuHuo(){
		playerAnimator.Play ("walk");
		playerAnimator.Play ("run");
		toStateAutoWalkForwardNotAttack ();
	}
}
