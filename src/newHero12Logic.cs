/*
 * Runs one hero in a three-slot formation as a state machine advanced once per frame. Update calls
 * runGameLogic only while the game is playing. That method refreshes stats, advances anger, bullet
 * timers, sp charge and buffs, moves the hero with the map, runs the handler for
 * playerCurrentState, then clamps x to the road and publishes the position for its slot. Each
 * toState method sets playerCurrentState together with the Animator bool flags, so the integer
 * state and the animation graph change in step. Public methods handle hits, bullets, sp and
 * big-skill sequences and stage starts. They rely on Start, setJumpUi and initHeroValueInfo having
 * set playerAnimator, jumpUiLogic and heroValueInfo.
 */
using UnityEngine;
public class newHero12Logic : MonoBehaviour {
	/// <summary>
	/// Key passed to the equipment, information, save, value-tool and effect managers, and to
	/// playerManagerScript, for every lookup this hero makes.
	/// </summary>
	private const int heroId = 12 ;
	/// <summary>
	/// Element code of this hero. It is passed to FiveElementsManager as the defending element when
	/// a bullet hits, and to PlayerBulletCreator as the element of each bullet fired.
	/// </summary>
	public const int ownFiveElement = 4 ;
	//=====================

	//people state list
	//===================================

	//state-main control
	private const int STATE_GAME_BEGIN = 5 ;
	/// <summary>
	/// playerCurrentState holds one of these codes and runGameLogic dispatches on it.
	/// STATE_GAME_BEGIN, set by toFirstBegin, has no case there, so it falls through to default and
	/// the hero only drifts with the map until a start method or playerControlLogic moves it to a
	/// real state.
	/// </summary>
	private const int STATE_MANUAL_WALK_FOREWARD_ATTACK = 11 ;
	private const int STATE_MANUAL_WALK_FOREWARD_NOT_ATTACK = 12 ;
	private const int STATE_MANUAL_STAND_ATTACK = 21 ;
	private const int STATE_MANUAL_STAND_NOT_ATTACK = 22 ;
	private const int STATE_MANUAL_WALK_BACKWARD_ATTACK = 31 ;
	private const int STATE_MANUAL_WALK_BACKWARD_NOT_ATTACK = 32 ;
	private const int STATE_AUTO_WALK_FORWARD_NOT_ATTACK = 111 ;
	private const int STATE_AUTO_WALK_FORWARD_ATTACK = 112 ;
	private const int STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP = 115 ;
	private const int STATE_AUTO_STAND_NOT_ATTACK = 121 ;
	private const int STATE_AUTO_STAND_ATTACK = 122 ;
	private const int STATE_AUTO_WALK_BACKWARD_NOT_ATTACK = 131 ;
	private const int STATE_AUTO_WALK_BACKWARD_ATTACK = 132 ;
	private const int STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK = 141 ;
	private const int STATE_AUTO_STAND_LOCK_ENEMY_ATTACK = 142 ;
	private const int STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK = 143 ;
	private const int STATE_AUTO_FORCE_FOLLOW = 151 ;
	private const int STATE_AUTO_JUMP = 161 ;
	private const int STATE_SP_ACTION = 171 ;
	private const int STATE_BIG_SKILL_ACTION = 181 ;
	private const int STATE_DEAD = 191 ;
	private const int STATE_REVIVE = 201 ;

	//follow need time
	private const float middleFollowNeedTime = 0.05f ;
	/// <summary>
	/// Each frame, manual follow closes the fraction timePassed / needTime of the remaining gap. At
	/// 60 fps (0.0167 s) a side slot with 0.0667 closes about 25% per frame and the middle slot
	/// with 0.05 closes about 33%, so the hero eases in rather than moving at a fixed speed.
	/// middleFollowNeedTime also serves as the Invoke delay in toAttackSpJudge.
	/// </summary>
	private const float leftFollowNeedTime = 0.06666667f ;
	private const float rightFollowNeedTime = 0.06666667f ;
	/// <summary>
	/// Gap to the follow position, in world units, below which manual follow counts as arrived and
	/// may switch to a stand or backward state.
	/// </summary>
	private const float followReachPositionDis = 0.01f ;

	//lock enemy switch result
	private const int RESULT_NEED_GO_FORWARD = 1 ;
	/// <summary>
	/// Codes returned by getResultToJudgeSwitchWhichLockEnemyState. The lock-enemy handlers compare
	/// against them to pick the next state.
	/// </summary>
	private const int RESULT_NEED_FOLLOW = 2 ;
	private const int RESULT_NEED_STAND = 3 ;
	private const int RESULT_NEED_BACKWARD = 4 ;

	//map state
	private const int MAP_STOP = 1 ;
	/// <summary>
	/// Returned by getMapState. Map speeds between the two thresholds, and any speed while the map
	/// is not moving, count as MAP_STOP.
	/// </summary>
	private const int MAP_FORWARD = 2 ;
	private const int MAP_BACKWARD = 3 ;

	private const float playerEachOffsetX = 0.5f ;

	//bullet create position
	private const float BULLET_1_CREATE_POSITION_X = 0.13f ;
	/// <summary>
	/// Spawn offset of the type-1 bullet relative to the hero. BULLET_1_CREATE_POSITION_Z (0.1)
	/// also serves as the minimum timer value in toCreateBullet1, toCreateBullet2,
	/// toHeroCreateSpBullet and toBigSkillEffectCreate, and as the backward z offset of each feifei
	/// missile.
	/// </summary>
	private const float BULLET_1_CREATE_POSITION_Y = 0.38f ;
	private const float BULLET_1_CREATE_POSITION_Z = 0.1f ;

	/// <summary>
	/// Spawn offset of the type-2 bullet. toCreateBulletType2A uses X and Y, but it uses a literal
	/// 0.5 in place of this Z.
	/// </summary>
	private const float BULLET_2_CREATE_POSITION_X = -0.1f ;
	private const float BULLET_2_CREATE_POSITION_Y = 0.2f ;
	private const float BULLET_2_CREATE_POSITION_Z = 0.5f ;

	//current state 
	public int playerCurrentState ;

	//equipment-extra
	private HeroExtraEquipment heroExtraEquipment ;

	//character value info 
	private HeroValueInfo heroValueInfo ;

	//hurt attack power add
	private HurtAttackPowerAdd hurtAttackPowerAdd ;
	//hurt attack speed add 
	private HurtAttackSpeedAdd hurtAttackSpeedAdd ;
	//kill enemy attack power add 
	private KillEnemyAttackPowerAdd killEnemyAttackPowerAdd ;
	//ki enemy attack speed add 
	private KillEnemyAttackSpeedAdd killEnemyAttackSpeedAdd ;

	//site info

	//is use player site 
	public int playerSite ; //0 by default configured 
	//auto walk speed
	private float AUTO_WalkForward_SPEED = 2.0f ; //指定自动向前走的走读 

	/// <summary>
	/// Divisor that turns measured ground speed into the speedWalk animator float. Covering 3.5
	/// units per second gives 1.0, and the result is clamped to the range below.
	/// </summary>
	private float WALK_FORWARD_ACTION_SPEED = 3.5f ; 
	//walk animation speed
	private float WALK_ANIMATION_SPEED_MAX = 1.2f ;
	/// <summary>
	/// Clamp range for speedWalk in the manual follow, auto walk and force follow handlers. For
	/// example, a measured speed of 2.5 units/s gives 0.71, which is raised to 1.0.
	/// </summary>
	private float WALK_ANIMATION_SPEED_MIN = 1.0f ;

	/// <summary>
	/// Approach speed, in units per second, used only by stateAutoWalkBackwardNotAttackLogic to
	/// reach the slot's z.
	/// </summary>
	private float AUTO_WalkBackward_SPEED = 0.5f ;

	/// <summary>
	/// Divisor for speedBackward in the two auto walk-backward handlers, applied only in their
	/// still-moving branch.
	/// </summary>
	private float WALK_BACKWARD_ACTION_SPEED = 2.0f ;

	/// <summary>
	/// Lower bound for speedBackward in the auto walk-backward handlers. Those handlers set no
	/// upper bound.
	/// </summary>
	private float BACKWARD_ANIMATION_SPEED_MIN = 0.5f ;

	//player auto walk forward speed when lock enemy 
	private float AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED = 2.0f ;

	//animation speed 
	private float AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX = 1.0f ;
	/// <summary>
	/// Clamp range for speedWalk while walking forward toward a locked enemy. The measured speed is
	/// divided by AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED before clamping.
	/// </summary>
	private float AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN = 0.8f ;

	//player auto walk backward speed when lock enemy base value
	private float AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE = 0.6f ;
	//auto walk backward speed add
	private float AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD = 1.2f ;

	//auto walk backward animation speed 
	private float AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX = 1.0f ;
	/// <summary>
	/// Clamp range for speedBackward in the backward lock-enemy handlers. Their move speed is BASE
	/// + ADD * |dx|. For example, an x gap of 0.5 gives 0.6 + 1.2 * 0.5 = 1.2 units/s, so larger
	/// gaps are closed faster.
	/// </summary>
	private float AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN = 0.6f ;

	//player auto stand lock enemy move scope 
	private float AUTO_STAND_LOCK_ENEMY_MOVE_DIS_SCOPE = 0.5f ;

	//best shoot position limit dis
	private float LEFT_SITE_AND_RIGHT_SITE_MIN_DIS = 0.6f ;

	//force follow dis
	private float followDis = 1.6f ;

	//animation property 

	private int ani_walkState = Animator.StringToHash ("walk") ;
	/// <summary>
	/// Hashes are computed once here. Play calls and shortNameHash comparisons then use integers
	/// instead of looking up state names each time.
	/// </summary>
	private int ani_runState = Animator.StringToHash ("run") ;
	private int ani_attackState = Animator.StringToHash ("attack") ;
	private int ani_standState = Animator.StringToHash ("stand") ;
	private int ani_jumpDownState = Animator.StringToHash ("jumpDown") ;
	private int ani_jumpUpState = Animator.StringToHash ("jumpUp") ;
	private int ani_deadDownState = Animator.StringToHash ("deadDown") ;
	private int ani_deadUpState = Animator.StringToHash ("deadUp") ;
	private int ani_reviveDownState = Animator.StringToHash ("reviveDown") ;
	private int ani_reviveUpState = Animator.StringToHash ("reviveUp") ;


	/// <summary>
	/// Played back to back by toCreateEffectSpAttack when the sp action starts.
	/// </summary>
	private int ani_spActionDown = Animator.StringToHash ("spActionDown") ;
	private int ani_spActionUp = Animator.StringToHash ("spActionUp") ;

	/// <summary>
	/// Played back to back by toStateBigSkill.
	/// </summary>
	private int ani_bigSkillUp = Animator.StringToHash ("bigSkillUp") ;
	private int ani_bigSkillDown = Animator.StringToHash ("bigSkillDown") ;

	//property-object animator 
	private Animator playerAnimator ;
	//property-jump ui logic 
	private playerJumpUiLogic jumpUiLogic ;
	//property-jump ui object 
	private GameObject jumpUiObject ;
	//property-shadow 
	public GameObject ownShadow ;

	//property-effectXuli
	public GameObject effectXuli ;

	//property-sp attack 
	//sp value 
	private float currentSpValueCount ;
	//value follow with map move 
	private bool isSpCanMove ;
	//sp action sum angle 
	private float spBulletAngle ;
	//sp bullet each add angle 
	private float spBulletEachAddAngle ;
	/// <summary>
	/// spStateNow moves from READY to XULI in toAttackSpJudge and back to READY in
	/// toCreateEffectSpAttack. Because READY is 0, the default int value of the field already means
	/// ready.
	/// </summary>
	private int SP_ATTACK_STATE_XULI = 1 ;
	private int SP_ATTACK_STATE_READY = 0 ;
	//sp attack state now 
	private int spStateNow ;


	//property-anger value 
	private float currentAngerValue ;
	/// <summary>
	/// Once set, angerLogic stops accumulating and only re-reports full to the UI. toStateBigSkill
	/// clears it.
	/// </summary>
	private bool isAngerFull ;
	/// <summary>
	/// Seconds to count down before anger starts to fill. toStateBigSkill sets it back to 3 and
	/// setCurrentAngerValue sets it to 0.
	/// </summary>
	private float currentAngerCoolingTime = 3.0f ;

	//player animation blend speed variable 
	public float blendChangeSpeed = 4.0f ;
	/// <summary>
	/// blendPositionLastFrameX holds the x from the previous frame. targetValue is the direction
	/// (-1, 0 or 1) and currentBlendValue moves toward it at blendChangeSpeed per second.
	/// </summary>
	private float blendPositionLastFrameX ;
	private float targetValue ;
	private float currentBlendValue ;



	//property-player control update logic 
	//property best shoot Position
	private Vector3 bestShootPositonVector ;
	/// <summary>
	/// Per-slot x ranges within which getBestShootPositionX keeps the shooting position. They are
	/// set in toFirstBegin from the road scope.
	/// </summary>
	private float SITE_MIDDLE_BEST_SHOOT_X_MIN ;
	private float SITE_MIDDLE_BEST_SHOOT_X_MAX ;

	private float SITE_LEFT_BEST_SHOOT_X_MIN ;
	private float SITE_LEFT_BEST_SHOOT_X_MAX ;

	private float SITE_RIGHT_BEST_SHOOT_X_MIN ;
	private float SITE_RIGHT_BEST_SHOOT_X_MAX ;

	//bullet create time 
	private float bulletCreateTime1 ;
	/// <summary>
	/// Seconds since each kind of shot last fired. bulletCreateLogic adds frame time to them and
	/// the firing methods reset them to 0.
	/// </summary>
	private float bulletCreateTime2 ;
	private float bulletSpCreateTime ;
	private float bulletBigSkillCreateTime ;

	//next map control auto state 
	private float standScope = 0.1f ;
	/// <summary>
	/// getMapState reports forward above 0.2 and backward below -0.19. standScope, 0.1 on x, is how
	/// close to the best shooting x counts as in position.
	/// </summary>
	private float mapForwardSpeed = 0.2f ;
	private float mapBackwardSpeed = -0.19f ;

	//feifei dao dan logic 
	private float feifeiDaoDanCreateTime = 0.2f ;
	/// <summary>
	/// Burst state for feifei missiles. toBeginCreateFeiFeiDaoDan enters CREATE, feifeiDaoDanLogic
	/// fires one missile each feifeiDaoDanCreateTime seconds, and it returns to NULL after
	/// FEI_FEI_DAO_DAN_NUM missiles.
	/// </summary>
	private int feifeiDaoDanState ;
	private const int FEI_FEI_DAO_DAN_STATE_NULL = 0 ;
	private const int FEI_FEI_DAO_DAN_STATE_CREATE = 1 ;
	private float feifeiDaoDanTimeCount ;
	private int feifeiDaoDanNumCount ;
	private const int FEI_FEI_DAO_DAN_NUM = 5 ;

	//method-extra equipment method
	public void resetHeroExtraEquipment() {
		// toColliderJump reads heroExtraEquipment on a lethal hit, so this must run before the
		// hero can take damage. The three start methods call it.
		heroExtraEquipment = HeroExtraEquipmentManager.Static.getHeroExtraEquipment (heroId) ;
	}

	//method-init property
	public void initHeroValueInfo() {
		// Builds a fresh value set from the information manager, so current hp is refilled to
		// total and all percent adds begin at 0. Buff percents are written later by gameBuffLogic.
		heroValueInfo = new HeroValueInfo () ;
		//attack
		heroValueInfo.setHeroBasicAttack (HeroPlayerInformationManager.Static.getHeroBasicAttack (heroId)) ;
		heroValueInfo.setExtraAddAttack (HeroPlayerInformationManager.Static.getHeroExtraAttack (heroId)) ;
		heroValueInfo.setEffectAttackAddPercent (0) ;

		//hp 
		heroValueInfo.setHeroBasicTotalHp (HeroPlayerInformationManager.Static.getHeroBasicTotalHp (heroId)) ;
		heroValueInfo.setExtraAddHp (HeroPlayerInformationManager.Static.getHeroExtraHp (heroId)) ;
		heroValueInfo.setCurrentHp (heroValueInfo.getTotalHp ()) ; //current hp = total hp 

		//anin speed
		heroValueInfo.setAttackAnimatorSpeedBasicValue (HeroPlayerInformationManager.Static.getAttackAnimatorSpeedBasicValue (heroId)) ;
		heroValueInfo.setAttackAnimatorSpeedAddPercent (HeroPlayerInformationManager.Static.getAttackAnimatorSpeedExtraValue (heroId)) ;

		//crit 
		heroValueInfo.setCritBasicPercent (HeroPlayerInformationManager.Static.getCritBasicPercent (heroId)) ;
		heroValueInfo.setCritAddPercent (HeroPlayerInformationManager.Static.getCritExtraPercent (heroId)) ;

		//anger value 
		heroValueInfo.setAngerFullBasicNeedTime (HeroPlayerInformationManager.Static.getHeroAngerFullBasicNeedTime (heroId)) ;
		heroValueInfo.setAngerFullTimeSpeedAddPercent (0) ;


		//sp value 
		heroValueInfo.setSpAttackBasicNeedTime (HeroPlayerInformationManager.Static.getSpAttackBasicNeedTime (heroId)) ;
		heroValueInfo.setSpAttackTimeSpeedAddPercent (0) ;

		//jump value 
		heroValueInfo.setJumpBasicNeedTime (HeroPlayerInformationManager.Static.getJumpBasicNeedTime (heroId)) ;
		heroValueInfo.setJumpTimeSpeedAddPercent (0) ;

		//coin value 
		heroValueInfo.setCoinBasicValue (HeroPlayerInformationManager.Static.getCoinBasicValue (heroId)) ; //get coin value 
		heroValueInfo.setCoinAddPercent (0) ;

		//wound percent 
		heroValueInfo.setWoundBasicPercent (HeroPlayerInformationManager.Static.getWoundBasicPercent (heroId)) ;
		heroValueInfo.setWoundSubPercent (0) ;

		//jump complete 
		heroValueInfo.setJumpCompleteBasicPercent (HeroPlayerInformationManager.Static.getJumpCompleteBasicPercent (heroId)) ;
		heroValueInfo.setJumpCompleteAddPercent (0) ;

		//sp attack delete bullet 
		heroValueInfo.setSpAttackDeleteBulletBasicPercent (HeroPlayerInformationManager.Static.getSpAttackDeleteBulletBasicPercent (heroId)) ;
		heroValueInfo.setSpAttackDeleteBulletAddPercent (0) ;
	}


	//method-specify player
	public void setPlayerSite(int site) {
		//set site with own 
		playerSite = site ;

		//stat to record 
		if (site == 1) {
			// Records the slot and registers this hero with playerManagerScript for it, but does
			// not move the hero. A value outside 1 to 3 is stored without being registered.
			playerManagerScript.Static.setPlayerMiddleHeroId (heroId) ;
		} else if (site == 2) {
			playerManagerScript.Static.setPlayerLeftHeroId (heroId) ;
		} else if (site == 3) {
			playerManagerScript.Static.setPlayerRightHeroId (heroId) ;
		}
	}

	public void setPlayerSiteMiddle() {
		playerSite = 1 ;
		// Unlike setPlayerSite, this sets the slot and places the hero at the slot's auto
		// position, but does not register the hero with playerManagerScript.
		transform.position = DalmebexPlayerFormationInfo.Static.getMiddleAutoPosition () ;
	}

	public void setPlayerSiteLeft() {
		playerSite = 2 ;
		transform.position = DalmebexPlayerFormationInfo.Static.getLeftAutoPosition () ;
	}

	public void setPlayerSiteRight() {
		playerSite = 3 ;
		transform.position = DalmebexPlayerFormationInfo.Static.getRightAutoPosition () ;
	}


	public void setJumpUi(GameObject obj) {
		jumpUiObject = obj ;
		// jumpUiLogic is used each frame through toRecountHeroValueInfo once heroValueInfo exists,
		// and also on death and hits. So this must be called before initHeroValueInfo runs.
		jumpUiLogic = jumpUiObject.GetComponent<playerJumpUiLogic> () ;
	}

	//method-set player state 
	private void toStateManualWalkForewardAttack() {
		// Every toState method writes the same five animator bools. In this class's transitions,
		// attack states clear isToRun and the not-attack walk and stand states set it.
		playerCurrentState = STATE_MANUAL_WALK_FOREWARD_ATTACK ;
		playerAnimator.SetBool ("isToStand", false) ;
		playerAnimator.SetBool ("isToWalk", true) ;
		playerAnimator.SetBool ("isToBackward", false) ;
		playerAnimator.SetBool ("isToAttack", true) ;
		playerAnimator.SetBool ("isToRun", false) ;
	}
	private void toStateManualWalkForewardNotAttack() {
		playerCurrentState = STATE_MANUAL_WALK_FOREWARD_NOT_ATTACK ;
		playerAnimator.SetBool ("isToStand", false) ;
		playerAnimator.SetBool ("isToWalk", true) ;
		playerAnimator.SetBool ("isToBackward", false) ;
		playerAnimator.SetBool ("isToAttack", false) ;
		playerAnimator.SetBool ("isToRun", true) ;
	}


	private void toStateManualStandNotAttack() {
		playerCurrentState = STATE_MANUAL_STAND_NOT_ATTACK ;
		playerAnimator.SetBool ("isToStand", true) ;
		playerAnimator.SetBool ("isToWalk", false) ;
		playerAnimator.SetBool ("isToBackward", false) ;
		playerAnimator.SetBool ("isToAttack", false) ;
		playerAnimator.SetBool ("isToRun", true) ;
	}

	private void toStateManualStandAttack() {
		playerCurrentState = STATE_MANUAL_STAND_ATTACK ;
		playerAnimator.SetBool ("isToStand", true) ;
		playerAnimator.SetBool ("isToWalk", false) ;
		playerAnimator.SetBool ("isToBackward", false) ;
		playerAnimator.SetBool ("isToAttack", true) ;
		playerAnimator.SetBool ("isToRun", false) ;
	}

	private void toStateManualWalkBackwardAttack() {
		playerCurrentState = STATE_MANUAL_WALK_BACKWARD_ATTACK ;
		playerAnimator.SetBool ("isToStand", false) ;
		playerAnimator.SetBool ("isToWalk", false) ;
		playerAnimator.SetBool ("isToBackward", true) ;
		playerAnimator.SetBool ("isToAttack", true) ;
		playerAnimator.SetBool ("isToRun", false) ;
	}


	private void toStateManualWalkBackwardNotAttack() {
		playerCurrentState = STATE_MANUAL_WALK_BACKWARD_ATTACK ;
		playerAnimator.SetBool ("isToStand", false) ;
		playerAnimator.SetBool ("isToWalk", false) ;
		playerAnimator.SetBool ("isToBackward", true) ;
		playerAnimator.SetBool ("isToAttack", false) ;
		playerAnimator.SetBool ("isToRun", true) ;
	}

	private void toStateAutoWalkForwardNotAttack() {
		playerCurrentState = STATE_AUTO_WALK_FORWARD_NOT_ATTACK ;

		playerAnimator.SetBool ("isToStand", false) ;
		playerAnimator.SetBool ("isToWalk", true) ;
		playerAnimator.SetBool ("isToBackward", false) ;
		playerAnimator.SetBool ("isToAttack", false) ;
		playerAnimator.SetBool ("isToRun", true) ;
	}

	private void toStateAutoWalkForwardNotAttackSp() {
		// Sets the same animator flags as toStateAutoWalkForwardNotAttack. Only the state code
		// differs, and that routes runGameLogic to the handler that pins the hero to its slot.
		playerCurrentState = STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP ;

		playerAnimator.SetBool ("isToStand", false) ;
		playerAnimator.SetBool ("isToWalk", true) ;
		playerAnimator.SetBool ("isToBackward", false) ;
		playerAnimator.SetBool ("isToAttack", false) ;
		playerAnimator.SetBool ("isToRun", true) ;
	}

	private void toStateAutoWalkForwardAttack() {
		playerCurrentState = STATE_AUTO_WALK_FORWARD_ATTACK ;
		playerAnimator.SetBool ("isToStand", false) ;
		playerAnimator.SetBool ("isToWalk", true) ;
		playerAnimator.SetBool ("isToBackward", false) ;
		playerAnimator.SetBool ("isToAttack", true) ;
		playerAnimator.SetBool ("isToRun", false) ;
	}

	private void toStateAutoStandNotAttack() {
		playerCurrentState = STATE_AUTO_STAND_NOT_ATTACK ;
		playerAnimator.SetBool ("isToStand", true) ;
		playerAnimator.SetBool ("isToWalk", false) ;
		playerAnimator.SetBool ("isToBackward", false) ;
		playerAnimator.SetBool ("isToAttack", false) ;
		playerAnimator.SetBool ("isToRun", true) ;
	}

	private void toStateAutoStandAttack() {
		playerCurrentState = STATE_AUTO_STAND_ATTACK ;
		playerAnimator.SetBool ("isToStand", true) ;
		playerAnimator.SetBool ("isToWalk", false) ;
		playerAnimator.SetBool ("isToBackward", false) ;
		playerAnimator.SetBool ("isToAttack", true) ;
		playerAnimator.SetBool ("isToRun", false) ;
	}

	private void toStateAutoWalkBackwardNotAttack() {
		playerCurrentState = STATE_AUTO_WALK_BACKWARD_NOT_ATTACK ;
		playerAnimator.SetBool ("isToStand", false) ;
		playerAnimator.SetBool ("isToWalk", false) ;
		playerAnimator.SetBool ("isToBackward", true) ;
		playerAnimator.SetBool ("isToAttack", false) ;
		playerAnimator.SetBool ("isToRun", true) ;
	}

	private void toStateAutoWalkBackwardAttack() {
		playerCurrentState = STATE_AUTO_WALK_BACKWARD_ATTACK ;
		playerAnimator.SetBool ("isToStand", false) ;
		playerAnimator.SetBool ("isToWalk", false) ;
		playerAnimator.SetBool ("isToBackward", true) ;
		playerAnimator.SetBool ("isToAttack", true) ;
		playerAnimator.SetBool ("isToRun", false) ;
	}

	private void toStateAutoLockEnemyWalkForward() {
		playerCurrentState = STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK ;
		playerAnimator.SetBool ("isToStand", false) ;
		playerAnimator.SetBool ("isToWalk", true) ;
		playerAnimator.SetBool ("isToBackward", false) ;
		playerAnimator.SetBool ("isToAttack", true) ;
		playerAnimator.SetBool ("isToRun", false) ;
	}

	private void toStateAutoLockEnemyStand() {
		//only when position is near 
		//prevent player stand at other position 
		if (!isNeerPlayerSitePosition ()) {
			return ;
		}

		playerCurrentState = STATE_AUTO_STAND_LOCK_ENEMY_ATTACK ;
		playerAnimator.SetBool ("isToStand", true) ;
		playerAnimator.SetBool ("isToWalk", false) ;
		playerAnimator.SetBool ("isToBackward", false) ;
		playerAnimator.SetBool ("isToAttack", true) ;
		playerAnimator.SetBool ("isToRun", false) ;
	}

	private void toStateAutoLockEnemyWalkBackward() {
		playerCurrentState = STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK ;
		playerAnimator.SetBool ("isToStand", false) ;
		playerAnimator.SetBool ("isToWalk", false) ;
		playerAnimator.SetBool ("isToBackward", true) ;
		playerAnimator.SetBool ("isToAttack", true) ;
		playerAnimator.SetBool ("isToRun", false) ;
	}

	private void toStateForceFollow() {
		playerCurrentState = STATE_AUTO_FORCE_FOLLOW ;
		playerAnimator.SetBool ("isToStand", false) ;
		playerAnimator.SetBool ("isToWalk", true) ;
		playerAnimator.SetBool ("isToBackward", false) ;
		playerAnimator.SetBool ("isToAttack", true) ;
		playerAnimator.SetBool ("isToRun", false) ;
	}

	private void toStateAutoJump() {
		// jumpTimeCount restarts here, so stateAutoJumpLogic waits a fresh 0.3 s before it allows
		// the jump to end.
		playerCurrentState = STATE_AUTO_JUMP ;

		playerAnimator.Play (ani_jumpDownState) ;
		playerAnimator.Play (ani_jumpUpState) ;
		jumpTimeCount = 0 ;
	}
	private void toStateRevive() {
		// Clears all five bools before the revive clips are played. The animator is disabled
		// around the Play calls and enabled again after them.
		playerAnimator.SetBool ("isToStand", false) ;
		playerAnimator.SetBool ("isToWalk", false) ;
		playerAnimator.SetBool ("isToBackward", false) ;
		playerAnimator.SetBool ("isToAttack", false) ;
		playerAnimator.SetBool ("isToRun", false) ;

		playerAnimator.enabled = false ;

		playerCurrentState = STATE_REVIVE ;
		playerAnimator.Play (ani_reviveDownState) ;
		playerAnimator.Play (ani_reviveUpState) ;

		playerAnimator.enabled = true ;
	}


	private void toStateDead() {
		playerAnimator.SetBool ("isToStand", false) ;
		playerAnimator.SetBool ("isToWalk", false) ;
		playerAnimator.SetBool ("isToBackward", false) ;
		playerAnimator.SetBool ("isToAttack", false) ;
		playerAnimator.SetBool ("isToRun", false) ;

		playerAnimator.enabled = false ;

		playerCurrentState = STATE_DEAD ;

		playerAnimator.Play (ani_deadDownState) ;
		playerAnimator.Play (ani_deadUpState) ;

		playerAnimator.enabled = true ;

		// Hides the shadow and jump UI, then tells the UI and player managers which slot died
		// before playerSite is cleared.
		ownShadow.SetActive (false) ;
		jumpUiLogic.toStateHide () ;
		playerUiManager.Static.toPlayerDead (playerSite) ;
		playerManagerScript.Static.toPlayerDead (playerSite) ;

		// With site 0, toCheckPlayerPosition publishes no position and the side-slot checks no
		// longer match. stateDeadLogic destroys the object when the death clip ends.
		playerSite = 0 ;

	}

	//method game logic

	// Use this for initialization
	void Start () {
		// All setup happens in toFirstBegin. heroValueInfo is still null until a start method
		// runs, so runGameLogic skips stat recounts and buffs until then.
		toFirstBegin () ;
	}

	void toFirstBegin() {
		//init some property
		hurtAttackPowerAdd = new HurtAttackPowerAdd () ;
		hurtAttackSpeedAdd = new HurtAttackSpeedAdd () ;
		killEnemyAttackPowerAdd = new KillEnemyAttackPowerAdd () ;
		killEnemyAttackSpeedAdd = new KillEnemyAttackSpeedAdd () ;

		// The ranges are derived from the road scope. With a road from -2 to 2, middle gets -1.5
		// to 1.5, left gets -2 to 1 and right gets -1 to 2, so each side slot is kept 1 unit from
		// the far edge.
		SITE_MIDDLE_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin () + 0.5f ;
		SITE_MIDDLE_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax () - 0.5f ;

		SITE_LEFT_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin () ;
		SITE_LEFT_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax () - 1f ;

		SITE_RIGHT_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin () + 1.0f ;
		SITE_RIGHT_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax () ; 

		// Takes the first Animator found on this object or its children. All animation calls in
		// this class go through it.
		playerAnimator = this.gameObject.GetComponentInChildren<Animator > () ;
		toStateGameBegin () ;

		//sp value 
		currentSpValueCount = 0 ;
		isSpCanMove = false ;
		spStateNow = SP_ATTACK_STATE_READY ;
	}

	void toStateGameBegin() {
		playerCurrentState = STATE_GAME_BEGIN ;
	}

	// Update is called once per frame
	void Update () {
		// While the game is not playing, nothing advances, including timers, anger and movement.
		if (!GameStateManager.Static.getIsGamePlaying ()) {
			return ;
		}

		runGameLogic (Time.deltaTime) ;
	}

	//logic state - player control 
	private void playerControlLogic(float timePassed) {
		//status-boss
		//big skill 
		if (playerCurrentState == STATE_BIG_SKILL_ACTION) {
			// Big skill, death, revive and jump each own the hero until they end themselves, so
			// control-mode changes are ignored during them.
			return ;
		}
		if (playerCurrentState == STATE_DEAD) {
			return ;
		}

		if (playerCurrentState == STATE_REVIVE) {
			return ;
		}
		if (playerCurrentState == STATE_AUTO_JUMP) {
			return ;
		}

		//player status-check
		if (playerManagerScript.Static.getIsAutoControl ()) {
			//currently manual 

			if (judgePlayerIsManualState ()) {
				toStateAutoWalkForwardNotAttack () ;
			}
		} else {
			//currently auto

			if (!judgePlayerIsManualState () && playerCurrentState != STATE_SP_ACTION) {
				toStateManualWalkForewardAttack () ;
			}
		}

	}

	private bool judgePlayerIsManualState() {
		// Only the three manual attack states count as manual. The manual not-attack states return
		// false.
		if (playerCurrentState == STATE_MANUAL_WALK_FOREWARD_ATTACK
			|| playerCurrentState == STATE_MANUAL_STAND_ATTACK
			|| playerCurrentState == STATE_MANUAL_WALK_BACKWARD_ATTACK) {
			return true ;
		}
		return false ;
	}
	//method-logic-anger value
	private void angerLogic(float timePassed) {
		//firstly, check whether is finish teach player move 
		//if not , return is OK 
		if (!DalmebexGameSaveManager.Static.getIsFinishTeachingPlayerMove ()) {
			// Anger does not build until the save manager reports that the move tutorial is
			// finished.
			return ;
		}

		//check whether is anger full 
		if (isAngerFull) {
			// Once full, the flag is re-sent to the UI each frame and no more anger is added.
			playerUiManager.Static.setPlayerAngerIsFull (playerSite, true) ;
			return ;
		}

		//check cooling time 
		currentAngerCoolingTime -= timePassed ;
		// After a big skill, anger waits out the 3 s cooling before filling again.
		if (currentAngerCoolingTime > 0) {
			//not exceed cooling time, ignore anger value 
			return ;
		}
		//logic-otherwise, cooling is over 
		int skillLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel (heroId, 103) ;
		float needTime = GameValueTools.Static.getAngerFullNeedTime (heroId, skillLevel) ;
		currentAngerValue += (timePassed / needTime) ;

		//judge whether over 100%
		if (currentAngerValue >= 1.0f) {
			currentAngerValue = 1.0f ;
			isAngerFull = true ;
			//show ui full here 
			playerUiManager.Static.setPlayerAngerIsFull (playerSite, true) ;
		}

		//refresh to show on cooling 
		playerUiManager.Static.toSetPlayerUiAnger (playerSite, currentAngerValue) ;
	}

	private bool isNeerPlayerSitePosition() {
		// Compares only z against the slot's auto position, with a tolerance of 0.2. x is not
		// checked.
		if (Mathf.Abs (DalmebexPlayerFormationInfo.Static.getAutoPositionBySite (playerSite).z - transform.position.z) < 0.2f) {
			return true ;
		}
		return false ;
	}


	//method-logic-buff effect 
	private void gameBuffLogic(float timePassed) {
		// Each buff counts down and its current value is copied into heroValueInfo. After
		// toEffect, a buff holds for 2 s and then drops to 0.
		if (heroValueInfo == null) {
			return ;
		}

		hurtAttackPowerAdd.runGameLogic (timePassed) ;
		heroValueInfo.setHurtAttackPowerPercentAdd (hurtAttackPowerAdd.value) ;

		hurtAttackSpeedAdd.runGameLogic (timePassed) ;
		heroValueInfo.setHurtAttackSpeedPercentAdd (hurtAttackSpeedAdd.value) ;

		killEnemyAttackPowerAdd.runGameLogic (timePassed) ;
		heroValueInfo.setKillEnemyAttackPowerPercentAdd (killEnemyAttackPowerAdd.value) ;

		killEnemyAttackSpeedAdd.runGameLogic (timePassed) ;
		heroValueInfo.setKillEnemyAttackSpeedPercentAdd (killEnemyAttackSpeedAdd.value) ;
	}

	//method - recount value
	public void toRecountHeroValueInfo() {
		// Reloads base attack, hp, animation speed and crit from the information manager. It sets
		// the effect attack percent back to 0 and leaves current hp alone. It then pushes the
		// attack animation speed to the animator and the jump fill time to the jump UI.
		if (heroValueInfo == null) {
			return ;
		}
		//attack value 
		heroValueInfo.setHeroBasicAttack (HeroPlayerInformationManager.Static.getHeroBasicAttack (heroId)) ;
		heroValueInfo.setExtraAddAttack (HeroPlayerInformationManager.Static.getHeroExtraAttack (heroId)) ;
		heroValueInfo.setEffectAttackAddPercent (0) ;

		//hp value 
		heroValueInfo.setHeroBasicTotalHp (HeroPlayerInformationManager.Static.getHeroBasicTotalHp (heroId)) ;
		heroValueInfo.setExtraAddHp (HeroPlayerInformationManager.Static.getHeroExtraHp (heroId)) ;

		//attack animation speed 
		heroValueInfo.setAttackAnimatorSpeedBasicValue (HeroPlayerInformationManager.Static.getAttackAnimatorSpeedBasicValue (heroId)) ;
		heroValueInfo.setAttackAnimatorSpeedAddPercent (HeroPlayerInformationManager.Static.getAttackAnimatorSpeedExtraValue (heroId)) ;

		//crit 
		heroValueInfo.setCritBasicPercent (HeroPlayerInformationManager.Static.getCritBasicPercent (heroId)) ;
		heroValueInfo.setCritAddPercent (HeroPlayerInformationManager.Static.getCritExtraPercent (heroId)) ;

		playerAnimator.SetFloat ("speedAttack", heroValueInfo.getAttackAnimatorSpeed ()) ;

		//jump speed 
		toRecalculateHeroValue () ;
	}
	//method-game logic 
	private void runGameLogic(float timePassed) {
		// A zero frame is skipped whole. Many handlers divide by timePassed when they compute
		// animation speeds.
		if (timePassed == 0) {
			return ;
		}
		//recount hero attack animation speed, each frame!! 
		if (playerCurrentState != STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP && playerCurrentState != STATE_AUTO_WALK_FORWARD_NOT_ATTACK) {
			toRecountHeroValueInfo () ;
		}

		//anger value logic 
		angerLogic (timePassed) ;
		//bullet create logic 
		bulletCreateLogic (timePassed) ;

		//player control logic 
		playerControlLogic (timePassed) ;

		//map move logic 
		mapMoveLogic (timePassed) ;

		//sp attack
		spAttackLogic (timePassed) ;

		//game buff logic 
		gameBuffLogic (timePassed) ;

		//player-state logic 
		switch (playerCurrentState) {
		// Before this switch, mapMoveLogic has already shifted z by -mapSpeed * dt. Handlers that
		// call moveWithMapMoveLogic add the same amount back, and jump and sp action move with the
		// map directly, so only those states cancel the map drift this frame.
		case STATE_MANUAL_WALK_FOREWARD_ATTACK:
			stateManualWalkForwardAttackLogic (timePassed) ;
			break ;
		case STATE_MANUAL_WALK_FOREWARD_NOT_ATTACK :
			stateManualWalkForwardNotAttackLogic (timePassed) ;
			break ;
		case STATE_MANUAL_STAND_ATTACK :
			stateManualStandAttackLogic (timePassed) ;
			break ;
		case STATE_MANUAL_STAND_NOT_ATTACK :
			stateManualStandNotAttackLogic (timePassed) ;
			break ;
		case STATE_MANUAL_WALK_BACKWARD_ATTACK:
			stateManualWalkBackwardAttackLogic (timePassed) ;
			break ;
		case STATE_MANUAL_WALK_BACKWARD_NOT_ATTACK:
			stateManualWalkBackwardNotAttackLogic (timePassed) ;
			break ;
		case STATE_AUTO_WALK_FORWARD_NOT_ATTACK:
			stateAutoWalkForwardNotAttackLogic (timePassed) ;
			// Keeps the run layer in step with the walk layer. This is called only in the two auto
			// walk-forward-not-attack states.
			walkAnimationSpeedAdjust () ;

			//check next state 
			if (!MapMoveManager.Static.getIsMapMoving ()) {
				if (isNeerPlayerSitePosition ()) {
					//switch auto state 
					toStateAutoLockEnemyStand () ;
				}
			}
			break ;

		case STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP:
			stateAutoWalkForwardNotAttackSpLogic (timePassed) ;
			walkAnimationSpeedAdjust () ;

			if (!MapMoveManager.Static.getIsMapMoving ()) {
				// The nearness check is left to toStateAutoLockEnemyStand, which does nothing when
				// the hero is off its slot.
				toStateAutoLockEnemyStand () ;
			}
			break ;

		case STATE_AUTO_WALK_FORWARD_ATTACK:
			stateAutoWalkForwardAttackLogic (timePassed) ;
			break ;
		case STATE_AUTO_STAND_NOT_ATTACK:
			stateAutoStandNotAttackLogic (timePassed) ;
			break ;
		case STATE_AUTO_STAND_ATTACK:
			stateAutoStandAttackLogic (timePassed) ;
			break ;
		case STATE_AUTO_WALK_BACKWARD_NOT_ATTACK:
			stateAutoWalkBackwardNotAttackLogic (timePassed) ;
			break ;
		case STATE_AUTO_WALK_BACKWARD_ATTACK:
			stateAutoWalkBackwardAttackLogic (timePassed) ;
			break ;
		case STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK:
			stateAutoWalkForwardLockEnemyAttackLogic (timePassed) ;
			break ;
		case STATE_AUTO_STAND_LOCK_ENEMY_ATTACK:
			stateAutoStandLockEnemyAttackLogic (timePassed) ;
			break ;
		case STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK:
			stateAutoWalkBackwardLockEnemyAttackLogic (timePassed) ;
			break ;
		case STATE_AUTO_FORCE_FOLLOW:
			stateAutoForceFollowLogic (timePassed) ;
			break ;
		case STATE_AUTO_JUMP:
			stateAutoJumpLogic (timePassed) ;
			break ;

		case STATE_SP_ACTION:
			stateSpActionLogic (timePassed) ;
			break ;
		case STATE_DEAD:
			stateDeadLogic (timePassed) ;
			break ;
		case STATE_REVIVE:
			stateReviveLogic (timePassed) ;
			break ;
		default:
			break ;
		}

		//check position 
		toCheckPlayerPosition () ;


		//player animation blend logic 
		blendAnimatorLogic (timePassed) ;
	}

	//method-blend animator logic 
	private void blendAnimatorLogic(float timePassed) {
		// The target is the direction of x movement since the last frame: -1 left, 1 right, 0
		// still.
		if (transform.position.x < blendPositionLastFrameX) {
			targetValue = -1f ;
		} else if (transform.position.x > blendPositionLastFrameX) {
			targetValue = 1f ;
		} else {
			targetValue = 0f ;
		}

		// The blend moves toward the target by blendChangeSpeed * dt and snaps when the remaining
		// gap is within one step. At 4.0 and 0.02 s frames, the step is 0.08, so going from 0 to 1
		// takes about 0.25 s. speedT is the blend scaled by the formation's blend rate.
		float currentStep = blendChangeSpeed * timePassed ;
		float differ = Mathf.Abs (targetValue - currentBlendValue) ;
		if (differ <= currentStep) {
			currentBlendValue = targetValue ;
			//speed-T change here 
			playerAnimator.SetFloat ("speedT", currentBlendValue * DalmebexPlayerFormationInfo.Static.getBlendRate ()) ;
		} else {
			if (currentBlendValue < targetValue) {
				currentBlendValue += currentStep ;
			} else {
				currentBlendValue -= currentStep ;
			}
			//speed-T choose here 
			playerAnimator.SetFloat ("speedT", currentBlendValue * DalmebexPlayerFormationInfo.Static.getBlendRate ()) ;
		}

		// Recorded after the update, so the next frame compares against this frame's final x.
		blendPositionLastFrameX = transform.position.x ;
	}

	//logic state-stand walk forward attack logic 
	private void stateManualWalkForwardAttackLogic(float timePassed) {
		//position follow logic 
		moveWithMapMoveLogic (timePassed) ;

		// moveWithMapMoveLogic first cancels this frame's map drift. The hero then closes a
		// fraction of its gap to the slot's follow position, using the per-slot need time set
		// above.
		Vector3 followPosition = DalmebexPlayerFormationInfo.Static.getFollowPosition (playerSite) ;
		Vector3 lastPosition = transform.position ;
		Vector3 dis = followPosition - transform.position ;

		if (playerSite == 2) {
			//player2 left
			float followPercent = timePassed / leftFollowNeedTime ;
			transform.position +=  new Vector3 (dis.x * followPercent, dis.y * followPercent, dis.z * followPercent) ;
		} else if (playerSite == 3) {
			//player3 right 
			float followPercent = timePassed / rightFollowNeedTime ;
			transform.position +=  new Vector3 (dis.x * followPercent, dis.y * followPercent, dis.z * followPercent) ;
		} else if (playerSite == 1) {
			//player1 middle
			float followPercent = timePassed / middleFollowNeedTime ;
			transform.position +=  new Vector3 (dis.x * followPercent, dis.y * followPercent, dis.z * followPercent) ;
		}

		//animation speed logic 

		//restore animation to normal speed 
		float realDis = Vector3.Distance (lastPosition, transform.position) ;
		// Animation speed counts both the follow step and the map's movement this frame. For
		// example, a 0.03 step plus map speed 1 over 0.02 s gives 2.5 units/s, then 2.5 / 3.5 =
		// 0.71, which is raised to the 1.0 minimum.
		float absSpeed = (realDis + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)) / timePassed ;
		float animationSpeed = absSpeed / WALK_FORWARD_ACTION_SPEED ;

		if (animationSpeed > WALK_ANIMATION_SPEED_MAX) {
			animationSpeed = WALK_ANIMATION_SPEED_MAX ;
		}
		if (animationSpeed < WALK_ANIMATION_SPEED_MIN) {
			animationSpeed = WALK_ANIMATION_SPEED_MIN ;
		}

		playerAnimator.SetFloat ("speedWalk", animationSpeed) ;

		//over screen , change to backward animation 
		int mapState = getMapState (MapMoveManager.Static.getMapMoveSpeed ()) ;

		// Arrival alone does not change state. It stands only if the map is stopped and walks
		// backward only if the map runs backward. With the map moving forward it stays in this
		// state.
		if (Vector3.Distance (dis, Vector3.zero) < followReachPositionDis
			&& mapState == MAP_STOP) {
			//auto reach position 
			//change to stand attack 
			toStateManualStandAttack () ;
		} else if (Vector3.Distance (dis, Vector3.zero) < followReachPositionDis
			&& mapState == MAP_BACKWARD) {
			toStateManualWalkBackwardAttack () ;
		}
	}

	//logic state after switch, forward not attack logic 
	private void stateManualWalkForwardNotAttackLogic(float timePassed) {

	}

	//stand attack map state logic
	private void stateManualStandAttackLogic(float timePassed) {
		// The map state is applied first. The follow-gap check below can then send the hero back
		// to walking forward in the same frame.
		int mapState = getMapState (MapMoveManager.Static.getMapMoveSpeed ()) ;
		if (mapState == MAP_BACKWARD) {
			//next is map backward 
			toStateManualWalkBackwardAttack () ;
		} else if (mapState == MAP_FORWARD) {
			// Playing walk right away keeps the walk clip from waiting on a transition out of
			// stand.
			playerAnimator.Play (ani_walkState) ;

			//next map is forward 
			toStateManualWalkForewardAttack () ;
		}

		//think about follow move
		Vector3 followPosition = DalmebexPlayerFormationInfo.Static.getFollowPosition (playerSite) ;
		Vector3 dis = followPosition - transform.position ;

		//check state switch 
		if (Vector3.Distance (dis, Vector3.zero) > followReachPositionDis) {
			// A gap larger than followReachPositionDis makes the hero resume following.
			toStateManualWalkForewardAttack () ;
		}
	}

	//stand ont attack logic
	private void stateManualStandNotAttackLogic(float timePassed) {

	}

	//logic-state - walk backward 
	private void stateManualWalkBackwardAttackLogic(float timePassed) {
		// realDis adds the signed map movement, so a backward map (negative speed) shortens the
		// distance to cover. realSpeed grows with the x gap. For example, a gap of 0.5 with map
		// speed -0.3 and 0.02 s frames gives realDis 0.494, speed 1.2 and needTime 0.41 s.
		Vector3 followPosition = DalmebexPlayerFormationInfo.Static.getFollowPosition (playerSite) ;
		Vector3 lastPosition = transform.position ;
		float realDis = Vector3.Distance (followPosition, lastPosition) + MapMoveManager.Static.getMapMoveSpeed () * timePassed ;
		float realSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs (followPosition.x - transform.position.x) ;
		float needTime = realDis / realSpeed ;
		// If the slot can be reached this frame, the hero snaps to it and its animation speed
		// reflects only map movement. Otherwise it moves needTime-scaled toward the slot.
		if (needTime <= timePassed) {
			//need time to move for final 
			transform.position = followPosition ;

			//set animation speed - restore 
			float realDisAnimation = Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed) ;
			float absSpeedAnimation = realDisAnimation / timePassed ;
			float animationSpeed = absSpeedAnimation / realSpeed ;
			if (animationSpeed > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX) {
				animationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX ;
			}

			if (animationSpeed < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN) {
				animationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN ;
			}
			playerAnimator.SetFloat ("speedBackward", animationSpeed) ;
		} else {
			// When the slot is not reached, the hero moves a step and leaves for manual walk
			// forward attack at once. That handler keeps following from the next frame.
			Vector3 realDirection = followPosition - lastPosition ;
			Vector3 currentMove = realDirection * (timePassed / needTime) ;

			//set animation speed here 
			float realDisAnimation = Vector3.Distance (currentMove, Vector3.zero) ;
			float totalDisAnimation = (realDisAnimation + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)) ;
			float animationSpeed = (totalDisAnimation / timePassed) / realSpeed ;
			if (animationSpeed > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX) {
				animationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX ;
			}
			if (animationSpeed < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN) {
				animationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN ;
			}
			playerAnimator.SetFloat ("speedBackward", animationSpeed) ;

			transform.position += currentMove ;

			toStateManualWalkForewardAttack () ;
			return ;
		}

		// Only after snapping does the map state pick the next state: stand when stopped, walk
		// forward when the map advances.
		int mapState = getMapState (MapMoveManager.Static.getMapMoveSpeed ()) ;

		//check whether reach map 
		if (mapState == MAP_STOP) {
			toStateManualStandAttack () ;
		} else if (mapState == MAP_FORWARD) {
			toStateManualWalkForewardAttack () ;
		}
	}

	//logic-state - walk backward , not attack ;
	private void stateManualWalkBackwardNotAttackLogic(float timePassed) {

	}


	private void stateAutoWalkForwardNotAttackSpLogic(float timePassed) {
		// Pins the hero to its slot's auto position, which overwrites this frame's map drift. It
		// then watches for enemies near its z.
		Vector3 followPosition = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite (playerSite) ;
		transform.position = followPosition ;

		//check whether have enemy - if have enemy - toggle state move to enemy 
		bool isHaveEnemyInAttackRange = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope (gameObject.transform.position.z) ;
		// An enemy within attack scope of this z moves the hero into the lock-enemy state chosen
		// by getResultToJudgeSwitchWhichLockEnemyState.
		if (isHaveEnemyInAttackRange) {
			//player switch which state with enemy location 
			int result = getResultToJudgeSwitchWhichLockEnemyState () ;
			if (result == newHero12Logic.RESULT_NEED_FOLLOW) {
				toStateAutoLockEnemyWalkForward () ;
			} else if (result == newHero12Logic.RESULT_NEED_STAND) {
				toStateAutoLockEnemyStand () ;
			} else if (result == newHero12Logic.RESULT_NEED_BACKWARD) {
				toStateAutoLockEnemyWalkBackward () ;
			}
		}

	}

	//logic state - auto walk forward not attack 
	private void stateAutoWalkForwardNotAttackLogic(float timePassed) {
		// The hero moves toward its slot at 2.0 units/s. For example, a distance of 0.1 gives
		// needTime 0.05 s, so a 0.02 s frame covers 40% of the vector.
		Vector3 followPosition = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite (playerSite) ;
		Vector3 lastPosition = transform.position ;
		float realDis = Vector3.Distance (followPosition, lastPosition) ;
		float needTime = realDis / AUTO_WalkForward_SPEED ;
		// When the slot is reachable this frame, the hero snaps to it, switches to the SP variant
		// and returns, so no enemy scan or right-slot push happens this frame.
		if (needTime <= timePassed) {
			//need time to move for final 
			transform.position = followPosition ;

			// At the slot, animation speed comes only from the map's movement. It is floored at
			// 1.0, so a still map still plays a normal walk.
			float realDisAnimation = Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed) ;
			float absSpeedAnimation = realDisAnimation / timePassed ;
			float animationSpeed = absSpeedAnimation / WALK_FORWARD_ACTION_SPEED ;
			if (animationSpeed > WALK_ANIMATION_SPEED_MAX) {
				animationSpeed = WALK_ANIMATION_SPEED_MAX ;
			}

			if (animationSpeed < WALK_ANIMATION_SPEED_MIN) {
				animationSpeed = WALK_ANIMATION_SPEED_MIN ;
			}
			playerAnimator.SetFloat ("speedWalk", animationSpeed) ;

			toStateAutoWalkForwardNotAttackSp () ;
			return ;
		} else {
			Vector3 realDirection = followPosition - lastPosition ;
			Vector3 currentMove = realDirection * (timePassed / needTime) ;

			float realDisAnimation = Vector3.Distance (currentMove, Vector3.zero) ;
			float totalDisAnimation = (realDisAnimation + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)) ;
			float animationSpeed = (totalDisAnimation / timePassed) / WALK_FORWARD_ACTION_SPEED ;
			if (animationSpeed > WALK_ANIMATION_SPEED_MAX) {
				animationSpeed = WALK_ANIMATION_SPEED_MAX ;
			}
			if (animationSpeed < WALK_ANIMATION_SPEED_MIN) {
				animationSpeed = WALK_ANIMATION_SPEED_MIN ;
			}
			playerAnimator.SetFloat ("speedWalk", animationSpeed) ;

			transform.position += currentMove ;
		}

		// Cancels this frame's map drift, so the hero's z tracks its slot rather than sliding back
		// with the map.
		moveWithMapMoveLogic (timePassed) ;

		//check if have enem - if have enemy - toggle state move to enemy 
		bool isHaveEnemyInAttackRange = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope (gameObject.transform.position.z) ;
		if (isHaveEnemyInAttackRange) {

			//player switch which state with enemy location 
			int result = getResultToJudgeSwitchWhichLockEnemyState () ;
			if (result == newHero12Logic.RESULT_NEED_FOLLOW) {
				toStateAutoLockEnemyWalkForward () ;
			} else if (result == newHero12Logic.RESULT_NEED_STAND) {
				toStateAutoLockEnemyStand () ;
			} else if (result == newHero12Logic.RESULT_NEED_BACKWARD) {
				toStateAutoLockEnemyWalkBackward () ;
			}
		}

		//right player judge state 
		rightPlayerLogic (lastPosition, timePassed) ;
	}

	//logic state - auto walk forward lock enemy attack 
	private void stateAutoWalkForwardLockEnemyAttackLogic(float timePassed) {
		// The target is the best shooting x for the nearest enemy target, together with the slot's
		// shoot z at the current x. The hero moves toward it at a fixed 2.0 units/s, with the
		// signed map movement added to the distance.
		Vector3 enemyTarget = EnemyInfoManager.Static.getEnemyTarget (transform.position) ;
		float bestX = getBestShootPositionX ( enemyTarget.x) ;


		Vector3 followPosition = new Vector3 (bestX, 0f, DalmebexPlayerFormationInfo.Static.getShootPositoinZ (playerSite, transform.position.x)) ;
		Vector3 lastPosition = transform.position ;

		float realDis = Vector3.Distance (followPosition, lastPosition) + MapMoveManager.Static.getMapMoveSpeed () * timePassed ;
		float needTime = realDis / AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED ;
		if (needTime <= timePassed) {
			//to the final position 
			//calculate animation speed - restore to normal 
			transform.position = followPosition ;

			float realDisAnimation = Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed) ;
			float absSpeedAnimation = realDisAnimation / timePassed ;
			float animationSpeed = absSpeedAnimation / AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED ;
			if (animationSpeed > AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX) {
				animationSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX ;
			}
			if (animationSpeed < AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN) {
				animationSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN ;
			}
			playerAnimator.SetFloat ("speedWalk", animationSpeed) ;
		} else {
			Vector3 realDirection = followPosition - lastPosition ;
			Vector3 currentMove = realDirection * (timePassed / needTime) ;

			//calculate animatorSpeed
			float realDisAnimation = Vector3.Distance (currentMove, Vector3.zero) ;
			float totalDisAnimation = (realDisAnimation + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)) ;
			float animationSpeed = (totalDisAnimation / timePassed) / AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED ;
			if (animationSpeed > AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX) {
				animationSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX ;
			}
			if (animationSpeed < AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN) {
				animationSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN ;
			}
			playerAnimator.SetFloat ("speedWalk", animationSpeed) ;

			transform.position += currentMove ;
		}


		moveWithMapMoveLogic (timePassed) ;

		//check if have enemy in attack range 
		//if not , turn to not attack logic 
		bool isHaveEnemyInAttackRange = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope (gameObject.transform.position.z) ;
		if (isHaveEnemyInAttackRange) {
			//player switch which state with enemy location 
			int result = getResultToJudgeSwitchWhichLockEnemyState () ;
			// FOLLOW keeps this state. STAND is taken only near the slot's z, BACKWARD switches at
			// once, and losing all enemies returns the hero to plain auto walk.
			if (result == newHero12Logic.RESULT_NEED_FOLLOW) {

			} else if (result == newHero12Logic.RESULT_NEED_STAND) {
				//only when position is near 
				if (isNeerPlayerSitePosition ()) {
					toStateAutoLockEnemyStand () ;
				}
			} else if (result == newHero12Logic.RESULT_NEED_BACKWARD) {
				toStateAutoLockEnemyWalkBackward () ;
			}
		} else {
			//no enemy , switch auto logic 
			toStateAutoWalkForwardNotAttack () ;
		}

		//right player judge state 
		rightPlayerLogic (lastPosition, timePassed) ;

		//judge force follow logic 
		judgeForceFollowLogic () ;
	}

	//logic state - auto stand lock enemy attack 
	private void stateAutoStandLockEnemyAttackLogic(float timePass) {
		// Standing does not move the hero. Only this frame's map drift applies while standing.
		bool isHaveEnemyInAttackRange = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope (gameObject.transform.position.z) ;
		if (isHaveEnemyInAttackRange) {
			int result = getResultToJudgeSwitchWhichLockEnemyState () ;

			if (result == newHero12Logic.RESULT_NEED_FOLLOW) {
				// Walk is played before the state switch, so the clip starts without waiting on
				// the stand transition.
				playerAnimator.Play (ani_walkState) ;
				toStateAutoLockEnemyWalkForward () ;

			} else if (result == newHero12Logic.RESULT_NEED_STAND) {

			} else if (result == newHero12Logic.RESULT_NEED_BACKWARD) {
				// Despite its name, xDis measures the z gap to the slot's shoot z. The hero only
				// backs off when that gap exceeds 0.5.
				float xDis = Mathf.Abs (transform.position.z - DalmebexPlayerFormationInfo.Static.getShootPositoinZ (playerSite, transform.position.x)) ;
				if (xDis > AUTO_STAND_LOCK_ENEMY_MOVE_DIS_SCOPE) {
					toStateAutoLockEnemyWalkBackward () ;
				}

			}

		} else {
			// With no enemy in range, the hero holds its stand while a big skill is waiting and
			// otherwise resumes auto walk.
			if (!MapMoveManager.Static.getIsBigSkillWaiting ()) {
				//switch state
				toStateAutoWalkForwardNotAttack () ;
			}
		}

		//judge force follow logic 
		judgeForceFollowLogic () ;
	}

	//logic state - auto walk backward lock enemy attack 
	private void stateAutoWalkBackwardLockEnemyAttackLogic(float timePassed) {
		// Same target as the forward lock handler, but the speed grows with the x gap. This
		// handler does not call moveWithMapMoveLogic, so this frame's map drift on z remains.
		Vector3 enemyTarget = EnemyInfoManager.Static.getEnemyTarget (transform.position) ;
		float bestX = getBestShootPositionX ( enemyTarget.x) ;

		Vector3 followPosition = new Vector3 (bestX, 0f, DalmebexPlayerFormationInfo.Static.getShootPositoinZ (playerSite, transform.position.x)) ;
		Vector3 lastPosition = transform.position ;
		float realDis = Vector3.Distance (followPosition, lastPosition) + MapMoveManager.Static.getMapMoveSpeed () * timePassed ;
		float realSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs (followPosition.x - transform.position.x) ;
		float needTime = realDis / realSpeed ;
		if (needTime <= timePassed) {
			transform.position = followPosition ;

			float realDisAnimation = Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed) ;
			float absSpeedAnimation = realDisAnimation / timePassed ;
			float animationSpeed = absSpeedAnimation / realSpeed ;
			if (animationSpeed > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX) {
				animationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX ;
			}

			if (animationSpeed < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN) {
				animationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN ;
			}
			playerAnimator.SetFloat ("speedBackward", animationSpeed) ;
		} else {
			Vector3 realDirection = followPosition - lastPosition ;
			Vector3 currentMove = realDirection * (timePassed / needTime) ;

			float realDisAnimation = Vector3.Distance (currentMove, Vector3.zero) ;
			float totalDisAnimation = (realDisAnimation + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)) ;
			float animationSpeed = (totalDisAnimation / timePassed) / realSpeed ;
			if (animationSpeed > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX) {
				animationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX ;
			}
			if (animationSpeed < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN) {
				animationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN ;
			}
			playerAnimator.SetFloat ("speedBackward", animationSpeed) ;

			transform.position += currentMove ;
		}

		//check if have enemy in attack range 
		//if not , turn to not attack logic 
		bool isHaveEnemyInAttackRange = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope (gameObject.transform.position.z) ;
		if (isHaveEnemyInAttackRange) {
			//player switch which state with enemy location 
			int result = getResultToJudgeSwitchWhichLockEnemyState () ;
			// BACKWARD keeps this state. FOLLOW and STAND switch, and no enemy returns the hero to
			// auto walk.
			if (result == newHero12Logic.RESULT_NEED_FOLLOW) {
				toStateAutoLockEnemyWalkForward () ;
			} else if (result == newHero12Logic.RESULT_NEED_STAND) {
				toStateAutoLockEnemyStand () ;
			} else if (result == newHero12Logic.RESULT_NEED_BACKWARD) {

			}
		} else {
			//no enemy , switch auto logic 
			toStateAutoWalkForwardNotAttack () ;
		}

		//judge force follow logic 
		judgeForceFollowLogic () ;
	}

	//logic map state
	private int getMapState(float speed) {
		// Examples: a moving map at 0.5 is FORWARD, at -0.5 is BACKWARD, and at 0.1 is STOP. A map
		// that is not moving is STOP whatever the speed.
		if (!MapMoveManager.Static.getIsMapMoving ()) {
			return MAP_STOP ;
		}
		if (speed < mapBackwardSpeed) {
			return MAP_BACKWARD ;
		}
		if (speed > mapForwardSpeed) {
			return MAP_FORWARD ;
		}
		return MAP_STOP ;
	}

	//logic state switch for player lock enemy 
	//1 : NEED GO FORWARD
	//2 : NEED FOLLOW
	//3 : NEED STAND
	//4 : NEED BACKWARD
	private int getResultToJudgeSwitchWhichLockEnemyState() {
		//calculate whether is choose stand state 
		Vector3 enemyTarget = EnemyInfoManager.Static.getEnemyTarget (transform.position) ;
		float bestX = getBestShootPositionX ( enemyTarget.x) ;
		float xDif = Mathf.Abs (bestX - transform.position.x) ;

		int mapState = getMapState (MapMoveManager.Static.getMapMoveSpeed ()) ;
		if (mapState == MAP_STOP) {
			//better attact position
			if (xDif < standScope) {
				//not move , stand and attack 
				return RESULT_NEED_STAND ;
			}
			//back to middle 
			if (transform.position.z < DalmebexPlayerFormationInfo.Static.getAutoPositionBySite (playerSite).z) {
				return RESULT_NEED_BACKWARD ;
			}
			return RESULT_NEED_FOLLOW ;

		} else if (mapState == MAP_FORWARD) {
			return RESULT_NEED_FOLLOW ;
		} else if (mapState == MAP_BACKWARD) {
			return RESULT_NEED_BACKWARD ;
		}
		return RESULT_NEED_GO_FORWARD ;
	}

	//logic  get best should position 
	private float getBestShootPositionX(float xP) {
		// Middle aims at the enemy x, left at 0.5 less and right at 0.5 more, each clamped to its
		// slot range. With a road from -2 to 2 and an enemy at 1.8: middle gives 1.5, left 1.3
		// clamped to 1.0, right 2.3 clamped to 2.0. Site 0 returns the input unchanged.
		float bestX = xP ;

		if (playerSite == 1) {
			bestX = xP ;

			if (bestX < SITE_MIDDLE_BEST_SHOOT_X_MIN) {
				bestX = SITE_MIDDLE_BEST_SHOOT_X_MIN ;
			} else if (bestX > SITE_MIDDLE_BEST_SHOOT_X_MAX) {
				bestX = SITE_MIDDLE_BEST_SHOOT_X_MAX ;
			}
		} else if (playerSite == 2) {
			bestX = xP - 0.5f ;

			if (bestX < SITE_LEFT_BEST_SHOOT_X_MIN) {
				bestX = SITE_LEFT_BEST_SHOOT_X_MIN ;
			} else if (bestX > SITE_LEFT_BEST_SHOOT_X_MAX) {
				bestX = SITE_LEFT_BEST_SHOOT_X_MAX ;
			}
		} else if (playerSite == 3) {
			bestX = xP + 0.5f ;

			if (bestX < SITE_RIGHT_BEST_SHOOT_X_MIN) {
				bestX = SITE_RIGHT_BEST_SHOOT_X_MIN ;
			} else if (bestX > SITE_RIGHT_BEST_SHOOT_X_MAX) {
				bestX = SITE_RIGHT_BEST_SHOOT_X_MAX ;
			}
		}

		return bestX ;
	}

	//logic state -  force follow 
	private void stateAutoForceFollowLogic(float timePassed) {
		//think about force follow 
		//playerIsNearState
		float followDisToDo = followDis * 0.5f ;
		float direction = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ().x ;
		if (playerSite == 3) {
			direction += followDisToDo ;
		} else if (playerSite == 2) {
			direction -= followDisToDo ;
		}
		Vector3 followPosition = new Vector3 (direction, 0f, DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ().z) ;
		Vector3 lastPosition = transform.position ;
		float realDis = Vector3.Distance (followPosition, lastPosition) ;

		float powerUp = 2.0f ;
		float needTime = realDis / (AUTO_WalkForward_SPEED * powerUp) ;
		if (needTime <= timePassed) {
			transform.position = followPosition ;

			float realDisAnimation = Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed) ;
			float absSpeedAnimation = realDisAnimation / timePassed ;
			float animationSpeed = absSpeedAnimation / WALK_FORWARD_ACTION_SPEED ;
			if (animationSpeed > WALK_ANIMATION_SPEED_MAX) {
				animationSpeed = WALK_ANIMATION_SPEED_MAX ;
			}

			if (animationSpeed < WALK_ANIMATION_SPEED_MIN) {
				animationSpeed = WALK_ANIMATION_SPEED_MIN ;
			}
			playerAnimator.SetFloat ("speedWalk", animationSpeed) ;
		} else {
			Vector3 realDirection = followPosition - lastPosition ;
			Vector3 currentMove = realDirection * (timePassed / needTime) ;

			float realDisAnimation = Vector3.Distance (currentMove, Vector3.zero) ;
			float totalDisAnimation = (realDisAnimation + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)) ;
			float animationSpeed = (totalDisAnimation / timePassed) / WALK_FORWARD_ACTION_SPEED ;

			if (animationSpeed > WALK_ANIMATION_SPEED_MAX) {
				animationSpeed = WALK_ANIMATION_SPEED_MAX ;
			}

			if (animationSpeed < WALK_ANIMATION_SPEED_MIN) {
				animationSpeed = WALK_ANIMATION_SPEED_MIN ;
			}
			playerAnimator.SetFloat ("speedWalk", animationSpeed) ;

			transform.position += currentMove ;
		}

		float xDis = Mathf.Abs (transform.position.x - DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ().x) ;
		// The hero leaves force follow once within 1.28 on x of the middle player.
		// judgeForceFollowLogic only enters force follow beyond 1.6, and that gap keeps the two
		// from flipping back and forth.
		if (xDis < followDis * 0.8f) {
			toStateAutoLockEnemyWalkForward () ;
		}
	}


	//state-play walk and attack 
	private void stateAutoWalkForwardAttackLogic(float timePassed) {
		// Same approach to the slot as the not-attack walk, but without cancelling map drift and
		// without any state change.
		Vector3 followPosition = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite (playerSite) ;
		Vector3 lastPosition = transform.position ;
		float realDis = Vector3.Distance (followPosition, lastPosition) ;
		float needTime = realDis / AUTO_WalkForward_SPEED ;
		if (needTime <= timePassed) {
			//need time to move for final 
			transform.position = followPosition ;

			float realDisAnimation = Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed) ;
			float absSpeedAnimation = realDisAnimation / timePassed ;
			float animationSpeed = absSpeedAnimation / WALK_FORWARD_ACTION_SPEED ;
			if (animationSpeed > WALK_ANIMATION_SPEED_MAX) {
				animationSpeed = WALK_ANIMATION_SPEED_MAX ;
			}

			if (animationSpeed < WALK_ANIMATION_SPEED_MIN) {
				animationSpeed = WALK_ANIMATION_SPEED_MIN ;
			}
			playerAnimator.SetFloat ("speedWalk", animationSpeed) ;
		} else {
			Vector3 realDirection = followPosition - lastPosition ;
			Vector3 currentMove = realDirection * (timePassed / needTime) ;

			float realDisAnimation = Vector3.Distance (currentMove, Vector3.zero) ;
			float totalDisAnimation = (realDisAnimation + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)) ;
			float animationSpeed = (totalDisAnimation / timePassed) / WALK_FORWARD_ACTION_SPEED ;
			if (animationSpeed > WALK_ANIMATION_SPEED_MAX) {
				animationSpeed = WALK_ANIMATION_SPEED_MAX ;
			}
			if (animationSpeed < WALK_ANIMATION_SPEED_MIN) {
				animationSpeed = WALK_ANIMATION_SPEED_MIN ;
			}
			playerAnimator.SetFloat ("speedWalk", animationSpeed) ;

			transform.position += currentMove ;
		}

		//right player judge state 
		rightPlayerLogic (lastPosition, timePassed) ;
	}

	//method-right player logic 
	private void rightPlayerLogic(Vector3 lastPosition, float timePassed) {
		// Only the right slot is pushed, and only when it is within 0.6 of the left player's last
		// published position. It moves +x at 1 unit/s until the gap opens.
		if (playerSite == 3
			&& Vector3.Distance (transform.position, DalmebexPlayerFormationInfo.Static.getLeftPlayerCurrentPosition ()) < LEFT_SITE_AND_RIGHT_SITE_MIN_DIS) {
			//switch state 
			transform.position += new Vector3 (1f * timePassed, 0f, 0f) ;
		}
	}
	//logic state - auto stand not attack 
	private void stateAutoStandNotAttackLogic(float timePassed) {

	}

	//logic state - auto stand attack 
	private void stateAutoStandAttackLogic(float timePassed) {

	}

	//logic state - walk backward not attact 
	private void stateAutoWalkBackwardNotAttackLogic(float timePassed) {
		// The target keeps the current x and y and only corrects z to the slot's auto z, at 0.5
		// units/s.
		Vector3 fixPosition = new Vector3 (transform.position.x, transform.position.y, DalmebexPlayerFormationInfo.Static.getAutoPositionBySite (playerSite).z) ;
		Vector3 followPosition = fixPosition ;
		Vector3 lastPosition = transform.position ;
		float realDis = Vector3.Distance (followPosition, lastPosition) ;
		float needTime = realDis / AUTO_WalkBackward_SPEED ;
		if (needTime <= timePassed) {
			transform.position = followPosition ;

			float realDisAnimation = Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed) ;
			float absSpeedAnimation = realDisAnimation / timePassed ;
			// In the snap branch, the raw map speed in units/s is used as the animation speed
			// without dividing by WALK_BACKWARD_ACTION_SPEED, and is only floored at 0.5.
			float animationSpeed = absSpeedAnimation ;
			if (animationSpeed < BACKWARD_ANIMATION_SPEED_MIN) {
				animationSpeed = BACKWARD_ANIMATION_SPEED_MIN ;
			}
			playerAnimator.SetFloat ("speedBackward", animationSpeed) ;
		} else {
			Vector3 realDirection = followPosition - lastPosition ;
			Vector3 currentMove = realDirection * (timePassed / needTime) ;

			float realDisAnimation = Vector3.Distance (currentMove, Vector3.zero) ;
			float totalDisAnimation = (realDisAnimation + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)) ;
			float animationSpeed = (totalDisAnimation / timePassed) / WALK_BACKWARD_ACTION_SPEED ;

			if (animationSpeed < BACKWARD_ANIMATION_SPEED_MIN) {
				animationSpeed = BACKWARD_ANIMATION_SPEED_MIN ;
			}
			playerAnimator.SetFloat ("speedBackward", animationSpeed) ;

			transform.position += currentMove ;
		}

		//enemy collider exist
		rightPlayerLogic (lastPosition, timePassed) ;
	}

	//logic state - walk backward attack 
	private void stateAutoWalkBackwardAttackLogic(float timePassed) {
		Vector3 fixPosition = new Vector3 (transform.position.x, transform.position.y, DalmebexPlayerFormationInfo.Static.getAutoPositionBySite (playerSite).z) ;
		Vector3 followPosition = fixPosition ;
		Vector3 lastPosition = transform.position ;
		float realDis = Vector3.Distance (followPosition, lastPosition) ;
		// followPosition.x is copied from the current x, so the gap term is 0 and realSpeed here
		// is always the 0.6 base.
		float realSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs (followPosition.x - transform.position.x) ;

		float needTime = realDis / realSpeed ;
		if (needTime <= timePassed) {
			transform.position = followPosition ;

			float realDisAnimation = Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed) ;
			float absSpeedAnimation = realDisAnimation / timePassed ;
			float animationSpeed = absSpeedAnimation ;
			if (animationSpeed < BACKWARD_ANIMATION_SPEED_MIN) {
				animationSpeed = BACKWARD_ANIMATION_SPEED_MIN ;
			}
			playerAnimator.SetFloat ("speedBackward", animationSpeed) ;
		} else {
			Vector3 realDirection = followPosition - lastPosition ;
			Vector3 currentMove = realDirection * (timePassed / needTime) ;

			float realDisAnimation = Vector3.Distance (currentMove, Vector3.zero) ;
			float totalDisAnimation = (realDisAnimation + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)) ;
			float animationSpeed = (totalDisAnimation / timePassed) / WALK_BACKWARD_ACTION_SPEED ;

			if (animationSpeed < BACKWARD_ANIMATION_SPEED_MIN) {
				animationSpeed = BACKWARD_ANIMATION_SPEED_MIN ;
			}
			playerAnimator.SetFloat ("speedBackward", animationSpeed) ;

			transform.position += currentMove ;
		}

		//enemy collider exist
		rightPlayerLogic (lastPosition, timePassed) ;
	}

	private void stateSpActionLogic(float timePassed) {
		// While isSpCanMove is set, z moves with the map, cancelling mapMoveLogic. toSpBeginStand
		// clears the flag, so from then on the hero drifts with the map during the rest of the sp
		// action.
		if (isSpCanMove) {
			transform.position += new Vector3 (0f, 0f, MapMoveManager.Static.getMapMoveSpeed () * timePassed) ;
		}
	}

	//logic state - dead
	private void stateDeadLogic(float timePassed) {

		// The object is destroyed once layer 0's clip reaches its end. stateDeadLogic runs for
		// both toStateDead and toTimeOver.
		if (playerAnimator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1f) {
			Destroy (gameObject) ;
		}

	}

	//logic state - revive 
	private void stateReviveLogic(float timePassed) {
		// When the revive clip ends, the hero jumps toward the centre: left from positive x, right
		// otherwise. The jump state then ends this handler.
		if (playerAnimator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1f) {

			if (transform.position.x > 0) {
				toJumpLeft () ;
			} else {
				toJumpRight () ;
			}
			jumpUiLogic.toStateWait (1f) ;
		}
	}

	//logic state - auto jump 
	private float jumpCurrentSpeedX ;
	/// <summary>
	/// jumpCurrentSpeedX is set per jump by toJumpLeft or toJumpRight. jumpTimeCount is the time
	/// since toStateAutoJump began.
	/// </summary>
	private float jumpSpeedX = 1.2f ;
	private float jumpTimeCount ;

	private void stateAutoJumpLogic(float timePassed) {
		// z follows the map, so the jump neither gains nor loses ground. x moves at the jump speed
		// clamped to the road.
		jumpTimeCount += timePassed ;
		transform.position += new Vector3 (0f, 0f, MapMoveManager.Static.getMapMoveSpeed () * timePassed) ;

		float tempMoveX = transform.position.x + jumpCurrentSpeedX * timePassed ;
		if (tempMoveX > playerManagerScript.getRoadScopeMax ()) {
			tempMoveX = playerManagerScript.getRoadScopeMax () ;
		} else if (tempMoveX < playerManagerScript.getRoadScopeMin ()) {
			tempMoveX = playerManagerScript.getRoadScopeMin () ;
		}
		transform.position = new Vector3 (tempMoveX, transform.position.y, transform.position.z) ;

		// After 0.3 s, the jump ends as soon as layer 0 is no longer in the jumpDown clip, and the
		// hero returns to auto walk.
		if (jumpTimeCount > 0.3f) {
			if (playerAnimator.GetCurrentAnimatorStateInfo (0).shortNameHash != ani_jumpDownState) {
				toStateAutoWalkForwardNotAttack () ;
			}
		}
	}

	//judge force follow logic 
	private void judgeForceFollowLogic() {

		// Applies only to the side slots, and only while they are in one of the three lock-enemy
		// states.
		if (playerSite == 3
			|| playerSite == 2) {
			if (playerCurrentState == STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK
				|| playerCurrentState == STATE_AUTO_STAND_LOCK_ENEMY_ATTACK
				|| playerCurrentState == STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK) {
				float disX = Mathf.Abs (transform.position.x - DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ().x) ;
				if (disX > followDis) {
					toStateForceFollow () ;
				}
			}
		}

	}


	//logic-sp attack
	private void spAttackLogic(float timePassed) {
		// sp charge builds only in the attack states. For example, a needTime of 10 s fills the
		// gauge to 1 after 10 s of attacking. The value is not capped; toAttackSpJudge checks for
		// at least 1.
		switch(playerCurrentState) {
		case STATE_AUTO_WALK_FORWARD_ATTACK :
		case STATE_AUTO_STAND_ATTACK :
		case STATE_AUTO_WALK_BACKWARD_ATTACK :
		case STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK :
		case STATE_AUTO_STAND_LOCK_ENEMY_ATTACK :
		case STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK :

		case STATE_MANUAL_WALK_FOREWARD_ATTACK :
		case STATE_MANUAL_STAND_ATTACK :
		case STATE_MANUAL_WALK_BACKWARD_ATTACK :
			int skillLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel (heroId, 101) ;
			float needTime = GameValueTools.Static.getSpAttackNeedTime (heroId, skillLevel) ;
			currentSpValueCount += timePassed / needTime ;
			break ;
		}
	}

	//logic - map move 
	private void mapMoveLogic(float timePassed) {
		// Moves the hero against the map each frame. Handlers that should hold ground add the same
		// amount back.
		transform.position += new Vector3 (0f, 0f, -MapMoveManager.Static.getMapMoveSpeed () * timePassed) ;
	}

	//move with map 
	private void moveWithMapMoveLogic(float timePassed) {
		transform.position += new Vector3 (0f, 0f, MapMoveManager.Static.getMapMoveSpeed () * timePassed) ;
	}

	//logic-check player position 
	private void toCheckPlayerPosition() {
		// Clamps x to the road after all movement this frame, then publishes the position under
		// the slot. Site 0 publishes nothing.
		float currentPositionX = transform.position.x ;
		if (currentPositionX > playerManagerScript.getRoadScopeMax ()) {
			transform.position = new Vector3 (playerManagerScript.getRoadScopeMax (), transform.position.y, transform.position.z) ;
		} else if (currentPositionX < playerManagerScript.getRoadScopeMin ()) {
			transform.position = new Vector3 (playerManagerScript.getRoadScopeMin (), transform.position.y, transform.position.z) ;
		}

		//refresh player position record 
		switch(playerSite) {
		case 2 :
			DalmebexPlayerFormationInfo.Static.setLeftPlayerCurrentPosition (transform.position) ;
			break ;
		case 1:
			DalmebexPlayerFormationInfo.Static.setMiddlePlayerCurrentPosition (transform.position) ;
			break ;
		case 3:
			DalmebexPlayerFormationInfo.Static.setRightPlayerCurrentPosition (transform.position) ;
			break ;
		}
	}

	//method-bullet create logic
	private void bulletCreateLogic(float timePassed) {
		//for 1 
		bulletCreateTime1 += timePassed ;
		bulletCreateTime2 += timePassed ;

		//for sp 
		bulletSpCreateTime += timePassed ;

		//for big skill 
		bulletBigSkillCreateTime += timePassed ;

		//feifei dao dan 
		feifeiDaoDanLogic (timePassed) ;
	}

	//logic-create fei fei dao dan bullet
	private void feifeiDaoDanLogic(float timePassed) {
		// Subtracting the interval instead of zeroing carries the remainder forward. A frame that
		// lands at 0.21 keeps 0.01 toward the next missile. At most one missile fires per frame.
		if (feifeiDaoDanState == FEI_FEI_DAO_DAN_STATE_CREATE) {
			feifeiDaoDanTimeCount += timePassed ;

			if (feifeiDaoDanTimeCount >= feifeiDaoDanCreateTime) {
				feifeiDaoDanNumCount ++ ;

				//create bullet 
				toCreateFeiFeiDaoDan (feifeiDaoDanNumCount) ;

				//reset value 
				feifeiDaoDanTimeCount -= feifeiDaoDanCreateTime ;

				//check enough num , enough then end 
				if (feifeiDaoDanNumCount >= FEI_FEI_DAO_DAN_NUM) {
					feifeiDaoDanState = FEI_FEI_DAO_DAN_STATE_NULL ;
				}
			}
		}
	}

	private void toBeginCreateFeiFeiDaoDan() {
		feifeiDaoDanTimeCount = 0 ;
		feifeiDaoDanNumCount = 0 ;
		feifeiDaoDanState = FEI_FEI_DAO_DAN_STATE_CREATE ;
	}

	private void toCreateFeiFeiDaoDan(int index) {
		// By default the missile aims 20 units ahead, 0.4 up. A known enemy target replaces y and
		// z only when it is higher, and x stays the hero's.
		Vector3 targetPosition = new Vector3 (transform.position.x, transform.position.y + 0.4f, transform.position.z + 20f) ;
		if (EnemyInfoManager.Static.isHaveEnemyTarget (transform.position)) {
			Vector3 enemyTarget = EnemyInfoManager.Static.getEnemyTarget (transform.position) ;
			if (enemyTarget.y > targetPosition.y) {
				targetPosition = new Vector3 (targetPosition.x, enemyTarget.y, enemyTarget.z) ;
			}
		}

		//bullet power rate 
		int skillLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel (heroId, 1) ;
		// Each of the five missiles carries attack * powerRate / 5, so a full burst deals attack *
		// powerRate in total.
		float powerRate = GameValueTools.Static.getTeShuJiPowerRate (heroId, skillLevel) ;
		//bullet create
		PlayerBulletCreator.Static.toCreateBulletHero02Sp(new Vector3 (transform.position.x, transform.position.y + 0.4f, transform.position.z - BULLET_1_CREATE_POSITION_Z), 
			targetPosition, spBulletAngle, heroValueInfo.getAttackValue () * powerRate / FEI_FEI_DAO_DAN_NUM, 
			ownFiveElement);
	}

	//method-hero fire 
	private void toCreateEffectXuLi() {
		// No charge effect is made during a big skill or after death.
		if (playerCurrentState == STATE_BIG_SKILL_ACTION) {
			return ;
		}
		if (playerCurrentState == STATE_DEAD) {
			return ;
		}

		// The effect is parented to the hero, so it moves with it.
		GameObject xuli = Instantiate (effectXuli) as GameObject ;
		xuli.transform.position = transform.position + new Vector3 (0, 0.4f, -0.2f) ;
		xuli.transform.parent = transform ;
		xuli.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0)) ;
	}

	private void toCreateEffectSpAttack() {
		// A big skill that starts during the charge cancels the sp attack. The gauge is kept and
		// only the ready state returns, so toAttackSpJudge can trigger again.
		if (playerCurrentState == STATE_BIG_SKILL_ACTION) {
			spStateNow = SP_ATTACK_STATE_READY ;
			return ;
		}
		if (playerCurrentState == STATE_DEAD) {
			return ;
		}
		//effect about delete bullet 
		if (Random.Range (0f, 100f) / 100f < heroValueInfo.getSpAttackDeleteBulletPercent ()) {
			//clear all bullet 
			EnemyBulletCreator.Static.toClearAllBullet () ;
		}

		// Empties the gauge, hands control to the sp action and lets it move with the map until
		// toSpBeginStand.
		currentSpValueCount = 0 ;
		spStateNow = SP_ATTACK_STATE_READY ;
		playerCurrentState = STATE_SP_ACTION ;

		isSpCanMove = true ;

		playerAnimator.Play (ani_spActionDown) ;
		playerAnimator.Play (ani_spActionUp) ;

		// The fan angle restarts at 0 and grows by 5 with each L or R sp bullet fired.
		spBulletAngle = 0 ;
		spBulletEachAddAngle = 5f ;

		//play fei fei music 
		feiFeiMusic.Static.toPlayFfstunt () ;
	}

	public void toAttackSpJudge() {
		// Requires a full gauge and the ready state. Setting XULI blocks repeat calls while the
		// charge effect (after 0.05 s) and the sp attack (after 1.2 s) are pending.
		if (currentSpValueCount >= 1f && spStateNow == SP_ATTACK_STATE_READY) {
			spStateNow = SP_ATTACK_STATE_XULI ;
			//create effect 
			Invoke ("toCreateEffectXuLi", middleFollowNeedTime) ;
			Invoke ("toCreateEffectSpAttack", 1.2f) ;
		}
	}

	//player1 
	public void toCreateBullet1() {
		// Fires only if at least 0.1 s has built up since the last shot. It fires one bullet now
		// and a second one 0.08 s later by Invoke.
		if (bulletCreateTime1 < BULLET_1_CREATE_POSITION_Z) {
			return ;
		}
		bulletCreateTime1 = 0 ;
		toCreateBulletType1A () ;
		Invoke ("toCreateBulletType1A", 0.08f) ;
	}

	//player2 
	public void toCreateBullet2() {
		// Same 0.1 s gate as toCreateBullet1, but a single bullet.
		if (bulletCreateTime2 < BULLET_1_CREATE_POSITION_Z) {
			return ;
		}
		bulletCreateTime2 = 0 ;
		toCreateBulletType2A () ;
	}


	/// <summary>
	/// Also runs by Invoke from toCreateBullet1. The attack sound is played only for the middle
	/// slot.
	/// </summary>
	public void toCreateBulletType1A() {
		//play fei fei music 
		if (playerSite == 1) {
			//play-dot feifei attack 
			feiFeiMusic.Static.toPlayFfatk () ;
		}

		// The default target spreads ±0.3 on x and up to 1 upward, 20 units ahead. A known enemy
		// target replaces it entirely.
		Vector3 targetPosition =  new Vector3 (transform.position.x + BULLET_1_CREATE_POSITION_X + Random.Range (-0.3f, 0.3f), 
			transform.position.y + BULLET_1_CREATE_POSITION_Y + Random.Range (0f, 1f), transform.position.z + BULLET_1_CREATE_POSITION_Z + 20f) ;

		if (EnemyInfoManager.Static.isHaveEnemyTarget (transform.position)) {
			targetPosition = EnemyInfoManager.Static.getEnemyTarget (transform.position) ;
		}

		bool isCrit = false ;
		// Crit chance uses the same 0-to-1 roll as the delete-bullet check. A crit percent of 0.1
		// crits about one shot in ten.
		if (Random.Range (0f, 100f) / 100f < heroValueInfo.getCritPercent ()) {
			isCrit = true ;
		}
		if (playerManagerScript.Static.getIsAutoControl ()) {
			PlayerBulletCreator.Static.toCreateBulletHero02Left(new Vector3 (transform.position.x + BULLET_1_CREATE_POSITION_X, transform.position.y + BULLET_1_CREATE_POSITION_Y,
				transform.position.z + BULLET_1_CREATE_POSITION_Z), 
				targetPosition,
				heroValueInfo.getAttackValue (), ownFiveElement, isCrit) ;

		} else {
			PlayerBulletCreator.Static.toCreateBulletHero02Left(new Vector3 (transform.position.x + BULLET_1_CREATE_POSITION_X, transform.position.y + BULLET_1_CREATE_POSITION_Y,
				transform.position.z + BULLET_1_CREATE_POSITION_Z), 
				targetPosition,
				heroValueInfo.getAttackValue (), ownFiveElement, isCrit) ;
		}
	}


	public void toHeroCreateSpBullet() {
		// Starts a five-missile feifei burst, gated by the same 0.1 s timer as the normal shots.
		if (bulletSpCreateTime < BULLET_1_CREATE_POSITION_Z) {
			return ;
		}
		bulletSpCreateTime = 0 ;

		toBeginCreateFeiFeiDaoDan () ;
	}

	private void toCreateBulletType2A() {
		// Same flow as toCreateBulletType1A with the type-2 offsets, and no second shot.
		if (playerSite == 1) {
			feiFeiMusic.Static.toPlayFfatk () ;
		}

		Vector3 targetPosition =  new Vector3 (transform.position.x + BULLET_2_CREATE_POSITION_X + Random.Range (-0.3f, 0.3f), 
			transform.position.y + BULLET_2_CREATE_POSITION_Y + Random.Range (0f, 1f), transform.position.z + 0.5f + 20f) ;

		if (EnemyInfoManager.Static.isHaveEnemyTarget (transform.position)) {
			targetPosition = EnemyInfoManager.Static.getEnemyTarget (transform.position) ;
		}

		bool isCrit = false ;
		if (Random.Range (0f, 100f) / 100f < heroValueInfo.getCritPercent ()) {
			isCrit = true ;
		}

		if (playerManagerScript.Static.getIsAutoControl ()) {
			PlayerBulletCreator.Static.toCreateBulletHero02Right(new Vector3 (transform.position.x + BULLET_2_CREATE_POSITION_X, transform.position.y + BULLET_2_CREATE_POSITION_Y,
				transform.position.z + 0.5f), 
				targetPosition,
				heroValueInfo.getAttackValue (), ownFiveElement, isCrit) ;

		} else {
			PlayerBulletCreator.Static.toCreateBulletHero02Right(new Vector3 (transform.position.x + BULLET_2_CREATE_POSITION_X, transform.position.y + BULLET_2_CREATE_POSITION_Y,
				transform.position.z + 0.5f), 
				targetPosition,
				heroValueInfo.getAttackValue (), ownFiveElement, isCrit) ;
		}
	}


	public void toColliderJump(Collider other) {
		// Hits are ignored during big skill, death, jump and revive.
		if (playerCurrentState == STATE_BIG_SKILL_ACTION) {
			return ;
		}
		if (playerCurrentState == STATE_DEAD) {
			return ;
		}
		if (playerCurrentState == STATE_AUTO_JUMP) {
			return ;
		}

		if (playerCurrentState == STATE_REVIVE) {
			return ;
		}

		// The bullet info is read before the dodge checks, but only the damage branch uses it.
		EnemyBulletInfo bulletInfo = other.gameObject.GetComponent<EnemyBulletInfo> () ;

		//check jump state for auto 
		if (jumpUiLogic.getCurrentState () == 1) {
			if (playerManagerScript.Static.getIsAutoControl ()) {
				if (judgeIsCanJump ()) {
					//open jump state 
					if (other.transform.position.x > transform.position.x) {
						toJumpLeft () ;
					} else {
						toJumpRight () ;
					}

					jumpUiLogic.toStateWait (1f) ;
					return ;
				}
			}
		}
		//effect jump 
		if (Random.Range (0f, 100f) / 100f < heroValueInfo.getJumpCompletePercent ()) {
			if (other.transform.position.x > transform.position.x) {
				toJumpLeft () ;
			} else {
				toJumpRight () ;
			}
			jumpUiLogic.toStateWait (1f) ;
		} else {
			float bulletPower = bulletInfo.power ;
			int bulletFiveElement = bulletInfo.elementValue ;

			// Damage is the element-adjusted bullet power scaled by the wound percent. For
			// example, an adjusted power of 100 with wound 0.8 removes 80 hp.
			float hurtPowerSelf = FiveElementsManager.Static.getAttackValue (bulletPower, bulletFiveElement, ownFiveElement) ;
			hurtPowerSelf *= heroValueInfo.getWoundPercent () ;

			heroValueInfo.setCurrentHp (heroValueInfo.getCurrentHp () - hurtPowerSelf) ;

			PlayerBulletColliderManager.Static.toHandleEnemyBulletCollider (other) ;

			// At 0 hp or below, the hero revives at full hp if the equipment allows it. Otherwise
			// hp is set to 0 and the hero dies. The UI gets the hp ratio in both cases.
			if (heroValueInfo.getCurrentHp () <= 0) {
				if (heroExtraEquipment.judgeIsCanRevive ()) {
					heroValueInfo.setCurrentHp (heroValueInfo.getTotalHp ()) ;
					playerUiManager.Static.toSetPlayerUiHp (playerSite, heroValueInfo.getCurrentHp () / (float)heroValueInfo.getTotalHp ()) ;

					//turn on revive state 
					toStateRevive () ;
				} else {
					heroValueInfo.setCurrentHp (0) ;
					playerUiManager.Static.toSetPlayerUiHp (playerSite, heroValueInfo.getCurrentHp () / (float)heroValueInfo.getTotalHp ()) ;
					//open dead 
					toStateDead () ;
				}
			} else {
				// A hit that is not lethal updates the hp bar and runs the hurt hooks before the
				// hurt sound plays.
				playerUiManager.Static.toSetPlayerUiHp (playerSite, heroValueInfo.getCurrentHp () / (float)heroValueInfo.getTotalHp ()) ;
				//harm receive
				receiveMessageHurt () ;

				//play fei fei music 
				feiFeiMusic.Static.toPlayFfhurt () ;
			}
		}
	}

	private void toJumpLeft() {
		//play fei fei music
		feiFeiMusic.Static.toPlayFfjump () ;

		toStateAutoJump () ;
		// The jump speed is 1.2 times a random factor from 0.6 to 1.4, so from 0.72 to 1.68
		// units/s sideways. It is negative for a jump to the left.
		jumpCurrentSpeedX = - (jumpSpeedX * Random.Range (0.6f, 1.4f)) ;
	}

	private void toJumpRight() {
		//play fei fei music
		feiFeiMusic.Static.toPlayFfjump () ;

		toStateAutoJump () ;
		jumpCurrentSpeedX = (jumpSpeedX * Random.Range (0.6f, 1.4f)) ;
	}

	private bool judgeIsCanJump() {
		// Every auto state, the SP walk variant and sp action allow an auto jump. Manual states,
		// game begin, dead, revive, jump and big skill do not.
		if (playerCurrentState == STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP) {
			return true ;
		}

		if (playerCurrentState == STATE_AUTO_WALK_FORWARD_NOT_ATTACK) {
			return true ;
		}
		if (playerCurrentState == STATE_AUTO_WALK_FORWARD_ATTACK) {
			return true ;
		}
		if (playerCurrentState == STATE_AUTO_STAND_NOT_ATTACK) {
			return true ;
		}
		if (playerCurrentState == STATE_AUTO_STAND_ATTACK) {
			return true ;
		}
		if (playerCurrentState == STATE_AUTO_WALK_BACKWARD_NOT_ATTACK) {
			return true ;
		}
		if (playerCurrentState == STATE_AUTO_WALK_BACKWARD_ATTACK) {
			return true ;
		}
		if (playerCurrentState == STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK) {
			return true ;
		}
		if (playerCurrentState == STATE_AUTO_STAND_LOCK_ENEMY_ATTACK) {
			return true ;
		}
		if (playerCurrentState == STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK) {
			return true ;
		}
		if (playerCurrentState == STATE_AUTO_FORCE_FOLLOW) {
			return true ;
		}
		if (playerCurrentState == STATE_SP_ACTION) {
			return true ;
		}
		return false ;
	}

	//logic state - begin by stage change 
	public void toGameStartNextStageSameMap() {
		// Unlike toGameStart, this does not restart the walk and run clips. Equipment and stats
		// are reloaded, which refills hp.
		toStateAutoWalkForwardNotAttack () ;

		resetHeroExtraEquipment () ;
		initHeroValueInfo () ;

		receiveMessageStageBegin () ;
	}

	//logic state - begin by teaching move 
	public void toGameTeachingMove() {
		// Restarts walk on the base state and run on its layer before entering auto walk, then
		// reloads equipment and stats.
		playerAnimator.Play (ani_walkState) ;
		playerAnimator.Play (ani_runState) ;
		toStateAutoWalkForwardNotAttack () ;

		resetHeroExtraEquipment () ;
		initHeroValueInfo () ;

		receiveMessageStageBegin () ;
	}

	//logic state - begin game start 
	public void toGameStart() {
		// The same sequence as toGameTeachingMove.
		playerAnimator.Play (ani_walkState) ;
		playerAnimator.Play (ani_runState) ;
		toStateAutoWalkForwardNotAttack () ;

		resetHeroExtraEquipment () ;
		initHeroValueInfo () ;

		receiveMessageStageBegin () ;
	}

	//logic - full player hp 
	public void toFullPlayerHp() {
		// Refills hp to the recounted total and reports a ratio of 1 to the UI.
		heroValueInfo.setCurrentHp (heroValueInfo.getTotalHp ()) ;
		playerUiManager.Static.toSetPlayerUiHp (playerSite, heroValueInfo.getCurrentHp () / (float)heroValueInfo.getTotalHp ()) ;
	}

	//walk and attack animation speed restore 
	private void walkAnimationSpeedAdjust() {

		// When layer 0 is in walk and layer 1 is in run, and their normalized times differ by more
		// than 0.1, run is restarted at walk's time. For example, 2.35 against 2.10 differs by
		// 0.25 and is resynced.
		if (playerAnimator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_walkState) {
			if (playerAnimator.GetCurrentAnimatorStateInfo (1).shortNameHash == ani_runState) {
				//start blend fix 
				float temp = Mathf.Abs (playerAnimator.GetCurrentAnimatorStateInfo (0).normalizedTime - playerAnimator.GetCurrentAnimatorStateInfo (1).normalizedTime) ;
				if (temp > 0.1f) {
					playerAnimator.Play (ani_runState, 1, playerAnimator.GetCurrentAnimatorStateInfo (0).normalizedTime) ;
				}
			}
		}
	}


	//attack animation speed restore easy 
	private void attackAnimationSpeedAdjust() {

		if (playerAnimator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_walkState) {
			if (playerAnimator.GetCurrentAnimatorStateInfo (1).shortNameHash == ani_attackState) {

			}
		}
	}


	//logic-sp action end 
	public void toSpActionEnd() {
		// Returns to attacking according to control mode: the auto lock-enemy walk, or the manual
		// forward attack. It does nothing outside sp action.
		if (playerCurrentState == STATE_SP_ACTION) {
			playerAnimator.Play ("walk") ;
			playerAnimator.Play ("attack") ;

			if (playerManagerScript.Static.getIsAutoControl ()) {
				toStateAutoLockEnemyWalkForward () ;
			} else {
				toStateManualWalkForewardAttack () ;
			}
		}
	}

	//logic-sp action begin stand
	public void toSpBeginStand() {
		// After this, stateSpActionLogic no longer cancels map drift.
		if (playerCurrentState == STATE_SP_ACTION) {
			isSpCanMove = false ;
		}
	}

	//logic-create sp bullet 
	public void toCreateSpBulletL() {
		// The target logic matches the feifei missile. Each bullet carries the full sp attack
		// value and widens the fan by spBulletEachAddAngle.
		Vector3 targetPosition = new Vector3 (transform.position.x, transform.position.y + 0.4f, transform.position.z + 20f) ;
		if (EnemyInfoManager.Static.isHaveEnemyTarget (transform.position)) {
			Vector3 enemyTarget = EnemyInfoManager.Static.getEnemyTarget (transform.position) ;
			if (enemyTarget.y > targetPosition.y) {
				targetPosition = new Vector3 (targetPosition.x, enemyTarget.y, enemyTarget.z) ;
			}
		}
		PlayerBulletCreator.Static.toCreateBulletHero01SpL(new Vector3 (transform.position.x, transform.position.y + 0.4f, transform.position.z + 0.5f), 
			targetPosition, spBulletAngle, 
			heroValueInfo.getSpAttackValue (), ownFiveElement) ;

		spBulletAngle += spBulletEachAddAngle ;
	}

	//logic-create sp bullet 
	public void toCreateSpBulletR() {
		// Mirror of toCreateSpBulletL, sharing the same angle counter, so L and R bullets
		// interleave along one growing fan.
		Vector3 targetPosition = new Vector3 (transform.position.x, transform.position.y + 0.4f, transform.position.z + 20f) ;
		if (EnemyInfoManager.Static.isHaveEnemyTarget (transform.position)) {
			Vector3 enemyTarget = EnemyInfoManager.Static.getEnemyTarget (transform.position) ;
			if (enemyTarget.y > targetPosition.y) {
				targetPosition = new Vector3 (targetPosition.x, enemyTarget.y, enemyTarget.z) ;
			}
		}
		PlayerBulletCreator.Static.toCreateBulletHero01SpR(new Vector3 (transform.position.x, transform.position.y + 0.4f, transform.position.z + 0.5f), 
			targetPosition, spBulletAngle, 
			heroValueInfo.getSpAttackValue (), ownFiveElement) ;

		spBulletAngle += spBulletEachAddAngle ;
	}

	public void toStateBigSkill() {
		// A dead hero cannot start a big skill.
		if (playerCurrentState == STATE_DEAD) {
			return ;
		}

		playerAnimator.Play (ani_bigSkillUp) ;
		playerAnimator.Play (ani_bigSkillDown) ;

		// The big skill spends all anger and restarts the 3 s cooling. playExtraEffect runs after
		// the delay given by the effect manager.
		playerCurrentState = STATE_BIG_SKILL_ACTION ;
		isAngerFull = false ;
		currentAngerValue = 0f ;

		currentAngerCoolingTime = 3f ;

		//delay to play extra here 
		Invoke ("playExtraEffect", ExtraEffectManager.Static.getExtraEffectDelayTime (heroId)) ;

		//play fei fei music 
		feiFeiMusic.Static.toPlayFfkill01 () ;
		feiFeiMusic.Static.toPlayFfkill02 () ;
	}
	public void toBigSkillCameraMove() {
		// Passes the end of the big skill's camera move to the camera follow script.
		camerFollowScript.Static.toPlayerBigSkillActionEnd () ;
	}

	//create bullet for big skill attack 
	public void toBigSkillEffectCreate() {
		// This gate requires strictly more than 0.1 s since the last big-skill effect, unlike the
		// other gates, which accept exactly 0.1.
		if (bulletBigSkillCreateTime <= BULLET_1_CREATE_POSITION_Z) {
			return ;
		}
		bulletBigSkillCreateTime = 0 ;
		//power rate here 
		int skillLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel (heroId, 3) ;
		float powerRate = GameValueTools.Static.getBigSkillPowerRate (heroId, skillLevel) ;
		// The effect is placed at a fixed height of 1.6 and carries attack * the big-skill power
		// rate.
		GameEffectCreator.Static.toCreateEffectHero02BigSkill (new Vector3 (transform.position.x, 1.6f, transform.position.z),
			heroValueInfo.getAttackValue () * powerRate) ;
	}

	//big skill end
	public void toBigSkillActionEnd() {
		// Sets the stand-lock state directly, so unlike toStateAutoLockEnemyStand there is no
		// check that the hero is near its slot.
		playerAnimator.Play (ani_standState) ;
		playerAnimator.Play (ani_attackState) ;

		if (playerManagerScript.Static.getIsAutoControl ()) {
			playerCurrentState = STATE_AUTO_STAND_LOCK_ENEMY_ATTACK ;
			playerAnimator.SetBool ("isToStand", true) ;
			playerAnimator.SetBool ("isToWalk", false) ;
			playerAnimator.SetBool ("isToBackward", false) ;
			playerAnimator.SetBool ("isToAttack", true) ;
			playerAnimator.SetBool ("isToRun", false) ;
		} else {
			playerCurrentState = STATE_MANUAL_STAND_ATTACK ;
			playerAnimator.SetBool ("isToStand", true) ;
			playerAnimator.SetBool ("isToWalk", false) ;
			playerAnimator.SetBool ("isToBackward", false) ;
			playerAnimator.SetBool ("isToAttack", true) ;
			playerAnimator.SetBool ("isToRun", false) ;
		}

		//ignore rotate 
		gameObject.transform.GetChild (0).transform.localRotation = Quaternion.Euler (Vector3.zero) ;
		// The first child's local rotation and position are reset to zero as the big skill ends.
		gameObject.transform.GetChild (0).transform.localPosition = Vector3.zero ;
	}

	private void toBigSkillActionEndRecove() {
	}

	//method-logic revive 
	public void toFuHuo() {
		// Restarts walk and run and returns to auto walk, without changing hp or the slot.
		playerAnimator.Play (ani_walkState) ;
		playerAnimator.Play (ani_runState) ;
		toStateAutoWalkForwardNotAttack () ;
	}

	//method-recalculate related hero pair value 
	private void toRecalculateHeroValue() {
		//jump action speed 
		int skillLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel (heroId, 2) ;
		// Pushes the jump fill time for the current skill level to the jump UI. This runs with
		// each stat recount.
		float fullNeedTime = GameValueTools.Static.getJumpFullNeedTime (heroId, skillLevel) ;
		jumpUiLogic.setAddFullNeedTime (fullNeedTime) ;



	}

	//method-receive message from propagation 
	public void receiveMessageStageBegin() {
	}
	private void receiveMessageHurt() {
		toJudgeBeAttackBuffEffect () ;
		toJudgeBeAttackAngerAdd () ;
		toJudgeBeAttackSpPercentAdd () ;
		toJudgeBeAttackJumpPercentAdd () ;
	}

	private void toJudgeKillEnemyHpPercentAdd() {
	}

	private void toJudgeKillEnemyJumpPercentAdd() {
	}

	private void toJudgeBeAttackJumpPercentAdd() {
	}


	private void toJudgeKillEnemySpPercentAdd() {
	}

	private void toJudgeBeAttackSpPercentAdd() {
	}

	private void toJudgeBeAttackBuffEffect() {
	}

	private void toJudgeKillEnemyAngerAdd() {
	}

	private void toJudgeBeAttackAngerAdd() {
	}
	public void receiveMessageToKillOneEnemy() {
		toJudgeKillEnemyBuffEffect () ;
		toJudgeKillEnemyAngerAdd () ;
		toJudgeKillEnemySpPercentAdd () ;
		toJudgeKillEnemyJumpPercentAdd () ;
		toJudgeKillEnemyHpPercentAdd () ;
	}
	private void toJudgeKillEnemyBuffEffect() {
	}
	//update effect value , as skill level changes
	public void toRefreshValue() {
		//hp with skill level change 
		heroValueInfo.setHeroBasicTotalHp (HeroPlayerInformationManager.Static.getHeroBasicTotalHp (heroId)) ;

		//attack with skill change 
		heroValueInfo.setHeroBasicAttack (HeroPlayerInformationManager.Static.getHeroBasicAttack (heroId)) ;
	}

	//method-logic time over 
	public void toTimeOver() {
		// Plays the death sequence like toStateDead but keeps playerSite and sends no death notice
		// to the managers. stateDeadLogic still destroys the object when the clip ends.
		playerAnimator.SetBool ("isToStand", false) ;
		playerAnimator.SetBool ("isToWalk", false) ;
		playerAnimator.SetBool ("isToBackward", false) ;
		playerAnimator.SetBool ("isToAttack", false) ;
		playerAnimator.SetBool ("isToRun", false) ;

		playerAnimator.enabled = false ;

		playerCurrentState = STATE_DEAD ;

		playerAnimator.Play (ani_deadDownState) ;
		playerAnimator.Play (ani_deadUpState) ;
		playerAnimator.enabled = true ;

		ownShadow.SetActive (false) ;
		jumpUiLogic.toStateHide () ;
	}

	//logic-play extra effect
	public void playExtraEffect() {
		// Parents whatever object the effect manager returns to the hero, at the per-hero local
		// offset.
		GameObject extraEffectMould = ExtraEffectManager.Static.getExtraEffectMould (heroId) ;
		extraEffectMould.transform.parent = gameObject.transform ;
		extraEffectMould.transform.localPosition = ExtraEffectManager.Static.getExtraEffectPosition (heroId) ;
	}

	//logic-save anger value 
	public void toSaveAngerValue() {
		// A full bar is saved as exactly 1. Otherwise the partial value is saved.
		if (isAngerFull) {
			playerManagerScript.Static.addAngerValue (heroId, 1f) ;
		} else {
			playerManagerScript.Static.addAngerValue (heroId, currentAngerValue) ;
		}
	}

	//logic-set anger value 
	public void setCurrentAngerValue(float valueP) {
		// The flag is not set here. With a value of 1, the next angerLogic finds cooling done,
		// adds to it, clamps it and marks it full.
		currentAngerValue = valueP ;
		//set cooling time zero 
		currentAngerCoolingTime = 0f ;
	}

	//property-hurt attact power add
	public class HurtAttackPowerAdd {
		public float timeCount ;
		public float value ;

		public HurtAttackPowerAdd() {
			timeCount = 0 ;
			value = 0 ;
		}

		/// <summary>
		/// Counts down by frame time. At 0 or below, both timer and value drop to 0. toEffect
		/// restarts a 2 s window with the new value, replacing any active one.
		/// </summary>
		public void runGameLogic(float timeP) {
			timeCount -= timeP ;
			if (timeCount <= 0) {
				timeCount = 0 ;
				value = 0 ;
			}
		}

		public void toEffect(float valueP) {
			timeCount = 2.0f ;
			value = valueP ;
		}
	}

	//property-hurt attact speed add 
	public class HurtAttackSpeedAdd {
		public float timeCount ;
		public float value ;

		public HurtAttackSpeedAdd() {
			timeCount = 0 ;
			value = 0 ;
		}

		/// <summary>
		/// Same countdown as HurtAttackPowerAdd. gameBuffLogic copies its value into the hurt
		/// attack speed percent.
		/// </summary>
		public void runGameLogic(float timeP) {
			timeCount -= timeP ;
			if (timeCount <= 0) {
				timeCount = 0 ;
				value = 0 ;
			}
		}

		public void toEffect(float valueP) {
			timeCount = 2.0f ;
			value = valueP ;
		}
	}

	//property - kill enemy attact power add 
	public class KillEnemyAttackPowerAdd {
		public float timeCount ;
		public float value ;

		public KillEnemyAttackPowerAdd() {
			timeCount = 0 ;
			value = 0 ;
		}

		/// <summary>
		/// Same countdown. gameBuffLogic copies its value into the kill-enemy attack power percent.
		/// </summary>
		public void runGameLogic(float timeP) {
			timeCount -= timeP ;
			if (timeCount <= 0) {
				timeCount = 0 ;
				value = 0 ;
			}
		}

		public void toEffect(float valueP) {
			timeCount = 2.0f ;
			value = valueP ;
		}
	}

	//property = kill enemy attack speed add 
	public class KillEnemyAttackSpeedAdd {
		public float timeCount ;
		public float value ;

		public KillEnemyAttackSpeedAdd() {
			timeCount = 0 ;
			value = 0 ;
		}

		/// <summary>
		/// Same countdown. gameBuffLogic copies its value into the kill-enemy attack speed percent.
		/// </summary>
		public void runGameLogic(float timeP) {
			timeCount -= timeP ;
			if (timeCount <= 0) {
				timeCount = 0 ;
				value = 0 ;
			}
		}

		public void toEffect(float valueP) {
			timeCount = 2.0f ;
			value = valueP ;
		}
	}
}
