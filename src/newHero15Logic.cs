/*
 * Controls one player hero on a scrolling road. A per-frame state machine, keyed by integer state
 * codes, moves the hero relative to its formation slot, a locked enemy target and the map's
 * motion, and keeps the Animator's bool and float parameters in step. Update passes Time.deltaTime
 * to runGameLogic, which ticks the meters, bullet cooldowns and timed buffs, switches between auto
 * and manual control, applies the map drift and runs the handler for the current state. It then
 * clamps x to the road and publishes the position to the shared formation info that the other
 * heroes read. Attacks, the SP action and the big skill come in through public entry points, and
 * enemy hits arrive through toColliderJump. initHeroValueInfo and setJumpUi must both run before
 * hits or bullets are handled.
 */
using UnityEngine;
using System;
using System.Runtime;
using System.Runtime.Versioning;

/// <summary>
/// Attach this to the hero root. Start finds the Animator in the children, and ownShadow,
/// effectXuli, leftGun and rightGun are assigned in the Inspector.
/// </summary>
public class newHero15Logic : MonoBehaviour
{
	//
	//角色15号
	private const int heroId = 15;

	//角色15号五行
	public const int ownFiveElement = 3;
	
	/// <summary>
	/// Holds one of the STATE_ codes below. Every toState method and several entry points write it,
	/// and runGameLogic dispatches on it each frame. It starts at STATE_GAME_BEGIN, which has no
	/// case in that switch.
	/// </summary>
	public int playerCurrentState;

	/// <summary>
	/// Stays null until resetHeroExtraEquipment runs. toColliderJump reads it on a lethal hit to
	/// decide between revive and death.
	/// </summary>
	private HeroExtraEquipment heroExtraEquipment;
	private HeroValueInfo heroValueInfo;
	/// <summary>
	/// Four timed buff trackers, created in toFirstBegin. gameBuffLogic counts each one down and
	/// copies its value into heroValueInfo every frame.
	/// </summary>
	private HurtAttackPowerAdd hurtAttackPowerAdd;
	private HurtAttackSpeedAdd hurtAttackSpeedAdd;
	private KillEnemyAttackPowerAdd killEnemyAttackPowerAdd;
	private KillEnemyAttackSpeedAdd killEnemyAttackSpeedAdd;

	//角色位置标志 1-中间 2-左侧 3-右侧
	public int playerSite;
	
	//阴影
	public GameObject ownShadow;

	//playerAnimator
	private Animator playerAnimator;
	/// <summary>
	/// Set by setJumpUi. toStateDead, toTimeOver, toColliderJump, stateReviveLogic and
	/// toRecalculateHeroValue use it without a null check.
	/// </summary>
	private playerJumpUiLogic jumpUiLogic;

	private GameObject jumpUiObject;
	
	//xuLiEffect
	public GameObject effectXuli;

	//一些内置需要
	private const int STATE_GAME_BEGIN = 5;
	
	/// <summary>
	/// In the manual codes, the tens digit is the movement (1 forward, 2 stand, 3 backward) and the
	/// units digit is 1 for attacking and 2 for not attacking.
	/// </summary>
	private const int STATE_MANUAL_WALK_FOREWARD_ATTACK = 11;
	private const int STATE_MANUAL_WALK_FOREWARD_NOT_ATTACK = 12;
	
	private const int STATE_MANUAL_STAND_ATTACK = 21;
	private const int STATE_MANUAL_STAND_NOT_ATTACK = 22;
	
	private const int STATE_MANUAL_WALK_BACKWARD_ATTACK = 31;
	private const int STATE_MANUAL_WALK_BACKWARD_NOT_ATTACK = 32;

	/// <summary>
	/// In the auto codes 111 to 132, the middle digit is the movement (1 forward, 2 stand, 3
	/// backward) and the units digit is reversed: 1 means not attacking and 2 means attacking. The
	/// game start entry points enter 111. When the hero reaches its slot it moves to 115, which
	/// snaps to the slot every frame.
	/// </summary>
	private const int STATE_AUTO_WALK_FORWARD_NOT_ATTACK = 111;
	private const int STATE_AUTO_WALK_FORWARD_ATTACK    = 112;
	private const int STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP = 115;

	private const int STATE_AUTO_STAND_NOT_ATTACK = 121;
	private const int STATE_AUTO_STAND_ATTACK    = 122;
	
	private const int STATE_AUTO_WALK_BACKWARD_NOT_ATTACK = 131;
	private const int STATE_AUTO_WALK_BACKWARD_ATTACK = 132;
	
	//锁定敌人
	private const int STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK = 141;
	/// <summary>
	/// The lock-enemy states steer toward a best shooting x derived from the enemy target.
	/// judgeForceFollowLogic and spAttackLogic treat these three codes as one group.
	/// </summary>
	private const int STATE_AUTO_STAND_LOCK_ENEMY_ATTACK = 142;
	private const int STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK = 143;

	/// <summary>
	/// playerControlLogic returns early for jump, big skill, dead and revive, so switching between
	/// auto and manual control never interrupts those actions.
	/// </summary>
	private const int STATE_AUTO_FORCE_FOLLOW = 151;
	private const int STATE_AUTO_JUMP = 161;
	private const int STATE_SP_ACTION = 171;
	private const int STATE_BIG_SKILL_ACTION = 181;

	private const int STATE_DEAD = 191;

	private const int STATE_REVIVE = 201;

	//
	private int ani_walkState = Animator.StringToHash("walk");
	/// <summary>
	/// These hashes are passed to Animator.Play and compared with shortNameHash, so they must match
	/// the state names in the Animator Controller. walkAnimationSpeedAdjust reads walk on layer 0
	/// and run on layer 1.
	/// </summary>
	private int ani_runState = Animator.StringToHash("run");
	private int ani_attackState = Animator.StringToHash("attack");
	private int ani_standState = Animator.StringToHash("stand");
	private int ani_jumpDownState = Animator.StringToHash("jumpDown");
	private int ani_jumpUpState = Animator.StringToHash("jumpUp");
	private int ani_deadDownState = Animator.StringToHash("deadDown");
	private int ani_deadUpState = Animator.StringToHash("deadUp");

	private int ani_reviveDownState = Animator.StringToHash("reviveDown");
	private int ani_reviveUpState = Animator.StringToHash("reviveUp");

	private int ani_spActionDown = Animator.StringToHash("spActionDown");
	private int ani_spActionUp = Animator.StringToHash("spActionUp");

	private int ani_bigSkillUp = Animator.StringToHash("bigSkillUp");
	private int ani_bigSkillDown = Animator.StringToHash("bigSkillDown");

	//力量值
	private int SP_ATTACK_STATE_READY;
	/// <summary>
	/// spStateNow switches between these two values. READY keeps its default of 0. toAttackSpJudge
	/// moves to XULI, so a charge cannot be triggered again while the delayed SP attack is still
	/// pending.
	/// </summary>
	private int SP_ATTACK_STATE_XULI = 1;
	
	/// <summary>
	/// Fraction of a full SP charge, where 1 means ready. spAttackLogic adds to it with no upper
	/// cap, and toCreateEffectSpAttack resets it to 0.
	/// </summary>
	private float currentSpValueCount;
	/// <summary>
	/// While true during STATE_SP_ACTION, stateSpActionLogic adds back the map's z drift.
	/// toSpBeginStand clears it.
	/// </summary>
	private bool isSpCanMove;
	private int spStateNow;
	/// <summary>
	/// toCreateEffectSpAttack resets the angle to 0 and the step to 5. Each toCreateSpBulletL or
	/// toCreateSpBulletR call then fires at the current angle and adds one step, so alternating
	/// calls fire at 0, 5, 10 and so on.
	/// </summary>
	private float spBulletAngle;
	private float spBulletEachAddAngle;

	//VALUE=自动控制参数
	private float AUTO_WalkForward_SPEED = 2f;
	/// <summary>
	/// The ground speed divided by WALK_FORWARD_ACTION_SPEED gives the speedWalk multiplier,
	/// clamped to the range 1 to 1.2. For example, 3.5 units/s gives 1.0, 4.2 gives 1.2, and 2
	/// gives 0.57, which is raised to 1.0.
	/// </summary>
	private float WALK_FORWARD_ACTION_SPEED = 3.5f;
	private float WALK_ANIMATION_SPEED_MAX = 1.2f;
	private float WALK_ANIMATION_SPEED_MIN = 1f;
	
	/// <summary>
	/// The backward walk speed has only a floor for its animation speed (0.5). No maximum is
	/// applied in the auto backward handlers.
	/// </summary>
	private float AUTO_WalkBackward_SPEED = 0.5f;
	private float WALK_BACKWARD_ACTION_SPEED = 2f;
	private float BACKWARD_ANIMATION_SPEED_MIN = 0.5f;

	private float AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED = 2f;
	private float AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX = 1f;
	private float AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN = 0.8f;

	/// <summary>
	/// The backward lock speed is BASE + ADD × |target x − current x|. A 0.5 x gap gives 0.6 + 0.6
	/// = 1.2 units/s, and no x gap leaves the base 0.6.
	/// </summary>
	private float AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE = 0.6f;
	private float AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD = 1.2f;
	private float AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX = 1f;
	private float AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN = 0.6f;

	/// <summary>
	/// A standing locked hero starts to walk backward only when its z is more than 0.5 away from
	/// its shoot z. Smaller offsets keep it standing.
	/// </summary>
	private float AUTO_STAND_LOCK_ENEMY_MOVE_DIS_SCOPE = 0.5f;
	/// <summary>
	/// The right-slot hero is pushed toward +x whenever it comes closer than this to the left
	/// hero's published position.
	/// </summary>
	private float LEFT_SITE_AND_RIGHT_SITE_MIN_DIS = 0.6f;
	//

	//ANGRY
	private float currentAngerValue;
	/// <summary>
	/// angerLogic sets this once the anger value reaches 1. Only toStateBigSkill clears it.
	/// </summary>
	private bool isAngerFull;
	/// <summary>
	/// Seconds left before anger starts to build. It starts at 3, toStateBigSkill resets it to 3,
	/// and setCurrentAngerValue sets it to 0.
	/// </summary>
	private float currentAngerCoolingTime = 3f;


	//VALUE=好帅的动画
	private float blendPositionLastFrameX;
	/// <summary>
	/// blendAnimatorLogic picks targetValue as -1, 0 or 1 from the change in x since the last
	/// frame, then eases currentBlendValue toward it by blendChangeSpeed per second. standScope is
	/// the x tolerance used by the stand decision.
	/// </summary>
	private float targetValue;
	private float currentBlendValue;
	public float blendChangeSpeed = 4f;
	private float standScope = 0.1f;


	//VALUE=寻找最佳攻击点
	private Vector3 bestShootPositonVector;

	/// <summary>
	/// toFirstBegin fills these from the road scope. Each pair bounds the x that
	/// getBestShootPositionX may return for its slot.
	/// </summary>
	private float SITE_MIDDLE_BEST_SHOOT_X_MIN;
	private float SITE_MIDDLE_BEST_SHOOT_X_MAX;

	private float SITE_LEFT_BEST_SHOOT_X_MIN;
	private float SITE_LEFT_BEST_SHOOT_X_MAX;

	private float SITE_RIGHT_BEST_SHOOT_X_MIN;
	private float SITE_RIGHT_BEST_SHOOT_X_MAX;

	//在MAP是否前进等状态
	private const int MAP_STOP = 1;
    /// <summary>
    /// getMapState compares the map speed with these thresholds. Speeds between -0.19 and 0.2 count
    /// as stopped.
    /// </summary>
    private const int MAP_FORWARD = 2;
    private const int MAP_BACKWARD = 3;
    /// <summary>
    /// Map-speed thresholds used by getMapState: above 0.2 means forward and below -0.19 means
    /// backward.
    /// </summary>
    private float mapForwardSpeed = 0.2f;
    private float mapBackwardSpeed = -0.19f;

	//影响MAP是否前进等状态 
	private const int RESULT_NEED_GO_FORWARD = 1;
	/// <summary>
	/// Results of getResultToJudgeSwitchWhichLockEnemyState. The lock-enemy handlers branch on
	/// these to pick the next state.
	/// </summary>
	private const int RESULT_NEED_FOLLOW = 2;
	private const int RESULT_NEED_STAND = 3;
	private const int RESULT_NEED_BACKWARD = 4;

	//子弹生成时间
	private float bulletCreateTime1;
	/// <summary>
	/// Seconds since the last shot of each kind. bulletCreateLogic adds timePassed every frame, and
	/// each fire method needs at least 0.1 s (more than 0.1 s for the big skill) before it fires
	/// and resets its counter.
	/// </summary>
	private float bulletCreateTime2;
	private float bulletSpCreateTime;
	private float bulletBigSkillCreateTime;

	//跟随影响时间
	private float followDis = 1.6f;
	/// <summary>
	/// Manual forward follow moves by gap × timePassed / needTime each frame. With a 0.02 s frame,
	/// the middle slot (0.05) closes 40% of the gap and the side slots (0.0667) close 30%.
	/// </summary>
	private float middleFollowNeedTime = 0.05f;
	private float leftFollowNeedTime = 0.06666667f;
	private float rightFollowNeedTime = 0.06666667f;

	/// <summary>
	/// Manual forward walking stops chasing the follow position once the remaining gap is under
	/// this distance.
	/// </summary>
	private float followReachPositionDis = 0.01f;

	//跳跃
	private float jumpCurrentSpeedX;
	/// <summary>
	/// toStateAutoJump resets jumpTimeCount. jumpCurrentSpeedX is the signed x speed chosen by
	/// toJumpLeft or toJumpRight.
	/// </summary>
	private float jumpTimeCount;
	private float jumpSpeedX = 1.2f;

	//
	private float playerEachOffsetX = 0.5f;

	//子弹位置
	private const float BULLET_1_CREATE_POSITION_X = -0.28f;
	private const float BULLET_1_CREATE_POSITION_Y = 0.5f;
	private const float BULLET_1_CREATE_POSITION_Z = 0.7f;

	private const float BULLET_2_CREATE_POSITION_X = 0.28f;
	private const float BULLET_2_CREATE_POSITION_Y = 0.5f;
	private const float BULLET_2_CREATE_POSITION_Z = 0.7f;

	//
	public Transform leftGun;
	/// <summary>
	/// The gun transforms are passed to the muzzle-flash effect creators.
	/// </summary>
	public Transform rightGun;

	/// <summary>
	/// Must run before the first lethal hit, because toColliderJump calls judgeIsCanRevive on the
	/// result without a null check.
	/// </summary>
	public void resetHeroExtraEquipment(){
		heroExtraEquipment = HeroExtraEquipmentManager.Static.getHeroExtraEquipment (heroId);
	}

	/// <summary>
	/// Builds a new stats object for heroId from the hero-info manager and zeroes every
	/// add-percent. Setting current HP to the total means each call also heals fully. The game
	/// start entry points call it.
	/// </summary>
	public void initHeroValueInfo () {
		heroValueInfo = new HeroValueInfo ();
		heroValueInfo.setHeroBasicAttack (HeroPlayerInformationManager.Static.getHeroBasicAttack (heroId));
		heroValueInfo.setExtraAddAttack (HeroPlayerInformationManager.Static.getHeroExtraAttack (heroId));
		heroValueInfo.setEffectAttackAddPercent (0f);
		heroValueInfo.setHeroBasicTotalHp (HeroPlayerInformationManager.Static.getHeroBasicTotalHp (heroId));
		heroValueInfo.setExtraAddHp (HeroPlayerInformationManager.Static.getHeroExtraHp (heroId));
		// Current HP starts equal to getTotalHp, which is read after both HP setters above have
		// run.
		heroValueInfo.setCurrentHp (heroValueInfo.getTotalHp ());
		heroValueInfo.setAttackAnimatorSpeedBasicValue (HeroPlayerInformationManager.Static.getAttackAnimatorSpeedBasicValue (heroId));
		heroValueInfo.setAttackAnimatorSpeedAddPercent (HeroPlayerInformationManager.Static.getAttackAnimatorSpeedExtraValue (heroId));
		heroValueInfo.setCritBasicPercent (HeroPlayerInformationManager.Static.getCritBasicPercent (heroId));
		heroValueInfo.setCritAddPercent (HeroPlayerInformationManager.Static.getCritExtraPercent (heroId));
		
		heroValueInfo.setAngerFullBasicNeedTime (HeroPlayerInformationManager.Static.getHeroAngerFullBasicNeedTime (heroId));
		heroValueInfo.setAngerFullTimeSpeedAddPercent (0f);

		heroValueInfo.setSpAttackBasicNeedTime( HeroPlayerInformationManager.Static.getSpAttackBasicNeedTime( heroId ) );
		heroValueInfo.setSpAttackTimeSpeedAddPercent( 0f );

		heroValueInfo.setJumpBasicNeedTime( HeroPlayerInformationManager.Static.getJumpBasicNeedTime( heroId ) );
		heroValueInfo.setJumpTimeSpeedAddPercent(0f);

		heroValueInfo.setCoinBasicValue( HeroPlayerInformationManager.Static.getCoinBasicValue( heroId ) );
		heroValueInfo.setCoinAddPercent( 0f );

		heroValueInfo.setWoundBasicPercent( HeroPlayerInformationManager.Static.getWoundBasicPercent( heroId ) );
		heroValueInfo.setWoundSubPercent ( 0f );

		heroValueInfo.setJumpCompleteBasicPercent(HeroPlayerInformationManager.Static.getJumpCompleteBasicPercent (heroId));
		heroValueInfo.setJumpCompleteAddPercent (0f);

		heroValueInfo.setSpAttackDeleteBulletBasicPercent(HeroPlayerInformationManager.Static.getSpAttackDeleteBulletBasicPercent (heroId));
		heroValueInfo.setSpAttackDeleteBulletAddPercent (0f);
	}
	
	//位置设置
	public void setPlayerSite(int site){
		// Records the site and registers heroId for slot 1 (middle), 2 (left) or 3 (right). Any
		// other value is stored but not registered. The hero is not moved.
		playerSite = site;
		//
		if( site == 1 ){
			playerManagerScript.Static.setPlayerMiddleHeroId( heroId );
		} else if( site == 2 ){
			playerManagerScript.Static.setPlayerLeftHeroId( heroId );
		} else if( site == 3 ){
			playerManagerScript.Static.setPlayerRightHeroId( heroId );
		}
	}
	
	/// <summary>
	/// Sets the site and teleports to the formation's auto position. Unlike setPlayerSite, it does
	/// not register heroId with the player manager.
	/// </summary>
	public void setPlayerSiteMiddle(){
		playerSite = 1;
		gameObject.transform.position = DalmebexPlayerFormationInfo.Static.getMiddleAutoPosition();
	}
	
	public void setPlayerSiteLeft(){
		playerSite = 2;
		gameObject.transform.position = DalmebexPlayerFormationInfo.Static.getLeftAutoPosition();
	}
	
	public void setPlayerSiteRight(){
		playerSite = 3;
		gameObject.transform.position = DalmebexPlayerFormationInfo.Static.getRightAutoPosition();
	}

	//
	public void setJumpUi(GameObject obj){
		// Caches the jump UI component. This must happen before dodges, death or the per-frame
		// stat recount reach jumpUiLogic.
		jumpUiObject = obj;
		jumpUiLogic = jumpUiObject.GetComponent <playerJumpUiLogic>();
	}

	//设置状态
	private void toStateManualWalkForewardAttack(){
		// In this setter and in every setter down to toStateForceFollow, exactly one of isToStand,
		// isToWalk and isToBackward is true, and isToRun is the opposite of isToAttack.
		playerCurrentState = STATE_MANUAL_WALK_FOREWARD_ATTACK;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", true);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", true);
		playerAnimator.SetBool ("isToRun", false);
	}

	private void toStateManualWalkForewardNotAttack(){
		playerCurrentState = STATE_MANUAL_WALK_FOREWARD_NOT_ATTACK;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", true);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", false);
		playerAnimator.SetBool ("isToRun", true);
	}
	
	//
	private void toStateManualStandNotAttack(){
		playerCurrentState = STATE_MANUAL_STAND_NOT_ATTACK;
		playerAnimator.SetBool ("isToStand", true);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", false);
		playerAnimator.SetBool ("isToRun", true);
	}
	
	private void toStateManualStandAttack(){
		playerCurrentState = STATE_MANUAL_STAND_ATTACK;
		playerAnimator.SetBool ("isToStand", true);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", true);
		playerAnimator.SetBool ("isToRun", false);
	}
	
	//
	private void toStateManualWalkBackwardAttack(){
		playerCurrentState = STATE_MANUAL_WALK_BACKWARD_ATTACK;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", true);
		playerAnimator.SetBool ("isToAttack", true);
		playerAnimator.SetBool ("isToRun", false);
	}
	
	private void toStateManualWalkBackwardNotAttack(){
		playerCurrentState = STATE_MANUAL_WALK_BACKWARD_ATTACK;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", true);
		playerAnimator.SetBool ("isToAttack", false);
		playerAnimator.SetBool ("isToRun", true);
	}
	
	//AUTO
	private void toStateAutoWalkForwardNotAttack(){
		playerCurrentState = STATE_AUTO_WALK_FORWARD_NOT_ATTACK;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", true);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", false);
		playerAnimator.SetBool ("isToRun", true);
	}

	private void toStateAutoWalkForwardNotAttackSp(){
		playerCurrentState = STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", true);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", false);
		playerAnimator.SetBool ("isToRun", true);
	}
	
	private void toStateAutoWalkForwardAttack(){
		playerCurrentState = STATE_AUTO_WALK_FORWARD_ATTACK;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", true);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", true);
		playerAnimator.SetBool ("isToRun", false);
	}
	
	//
	private void toStateAutoStandNotAttack(){
		playerCurrentState = STATE_AUTO_STAND_NOT_ATTACK;
		playerAnimator.SetBool ("isToStand", true);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", false);
		playerAnimator.SetBool ("isToRun", true);
	}
	
	private void toStateAutoStandAttack(){
		playerCurrentState = STATE_AUTO_STAND_ATTACK;
		playerAnimator.SetBool ("isToStand", true);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", true);
		playerAnimator.SetBool ("isToRun", false);
	}
	
	//
	private void toStateAutoWalkBackwardNotAttack(){
		playerCurrentState = STATE_AUTO_WALK_BACKWARD_NOT_ATTACK;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", true);
		playerAnimator.SetBool ("isToAttack", false);
		playerAnimator.SetBool ("isToRun", true);
	}
	
	private void toStateAutoWalkBackwardAttack(){
		playerCurrentState = STATE_AUTO_WALK_BACKWARD_ATTACK;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", true);
		playerAnimator.SetBool ("isToAttack", true);
		playerAnimator.SetBool ("isToRun", false);
	}
	
	//
	private void toStateAutoLockEnemyWalkForward(){
		playerCurrentState = STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", true);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", true);
		playerAnimator.SetBool ("isToRun", false);
	}
	
	private void toStateAutoLockEnemyStand(){
		// Does nothing unless the hero's z is within 0.2 of its slot, so callers cannot rely on
		// the state having changed.
		if( !isNeerPlayerSitePosition () ){
			return;
		}
		playerCurrentState = STATE_AUTO_STAND_LOCK_ENEMY_ATTACK;
		playerAnimator.SetBool ("isToStand", true);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", true);
		playerAnimator.SetBool ("isToRun", false);
	}
	
	private void toStateAutoLockEnemyWalkBackward(){
		playerCurrentState = STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", true);
		playerAnimator.SetBool ("isToAttack", true);
		playerAnimator.SetBool ("isToRun", false);
	}
	
	private void toStateForceFollow(){
		// Force follow keeps the attack bool on, so the hero keeps shooting while it catches up to
		// the middle hero.
		playerCurrentState = STATE_AUTO_FORCE_FOLLOW;
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", true);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", true);
		playerAnimator.SetBool ("isToRun", false);
	}
	
	private void toStateAutoJump(){
		// Leaves the transition bools unchanged and plays both jump clips directly. Resetting
		// jumpTimeCount makes the 0.3 s window in stateAutoJumpLogic start now.
		playerCurrentState = STATE_AUTO_JUMP;
		
		playerAnimator.Play( ani_jumpDownState );
		playerAnimator.Play( ani_jumpUpState );
		jumpTimeCount = 0;
	}
	
	/// <summary>
	/// Clears every transition bool, then plays both revive clips between disabling and re-enabling
	/// the Animator. stateReviveLogic waits for the layer 0 clip to finish and then starts a jump.
	/// </summary>
	private void toStateRevive(){

		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", false);
		playerAnimator.SetBool ("isToRun", false);
		
		playerAnimator.enabled = false;
		
		playerCurrentState = STATE_REVIVE;
		playerAnimator.Play( ani_reviveDownState );
		playerAnimator.Play( ani_reviveUpState );
		
		playerAnimator.enabled = true;

	}
	
	/// <summary>
	/// Uses the same clear-and-play pattern as toStateRevive. Then it hides the shadow and the jump
	/// UI and reports the death for the current site before setting playerSite to 0. After that,
	/// toCheckPlayerPosition publishes nothing and getBestShootPositionX passes x through
	/// unchanged.
	/// </summary>
	private void toStateDead(){
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", false);
		playerAnimator.SetBool ("isToRun", false);
		
		playerAnimator.enabled = false;
		
		playerCurrentState = STATE_DEAD;
		playerAnimator.Play( ani_deadDownState );
		playerAnimator.Play( ani_deadUpState );
		
		playerAnimator.enabled = true;
		
		ownShadow.SetActive (false);
		jumpUiLogic.toStateHide ();
		
		//updatePlayerUi
		playerUiManager.Static.toPlayerDead (playerSite);
		// These reports must come before playerSite is cleared, because both take the site as
		// their argument.
		playerManagerScript.Static.toPlayerDead (playerSite);
		
		playerSite = 0;
	}

	void Start () {
		toFirstBegin ();
	}

	/// <summary>
	/// One-time setup from Start. It creates the buff trackers, derives the shoot ranges from the
	/// road scope, caches the Animator, enters STATE_GAME_BEGIN and clears the SP charge. Stats and
	/// equipment are loaded later by the start entry points.
	/// </summary>
	private void toFirstBegin(){
		//
		hurtAttackPowerAdd = new HurtAttackPowerAdd ();
		hurtAttackSpeedAdd = new HurtAttackSpeedAdd ();
		killEnemyAttackPowerAdd = new KillEnemyAttackPowerAdd ();
		killEnemyAttackSpeedAdd = new KillEnemyAttackSpeedAdd ();

		//BEST SHOOT POSITION
		SITE_MIDDLE_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin () + 0.5f;
		SITE_MIDDLE_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax () - 0.5f;
		
		SITE_LEFT_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin ();
		SITE_LEFT_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax () - 1f;
		
		SITE_RIGHT_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin () + 1f;
		SITE_RIGHT_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax () ;


		//
		playerAnimator = gameObject.GetComponentInChildren <Animator>();
		
		//
		toStateGameBegin();

		currentSpValueCount = 0f;
		
		isSpCanMove = false;
		spStateNow = SP_ATTACK_STATE_READY;
	}
	private void toStateGameBegin(){
		// No Animator change is made here. runGameLogic has no case for this code, so only the
		// shared per-frame steps run until a start entry point changes the state.
		playerCurrentState = STATE_GAME_BEGIN;
	}
	
	// Update is called once per frame
	void Update () {
		// While the game is not playing, nothing advances: no meters, cooldowns, movement or state
		// changes.
		if (!GameStateManager.Static.getIsGamePlaying ()) {
						return;
				}

		runGameLogic (Time.deltaTime);
	}

	/// <summary>
	/// Leaves action states alone. Under auto control, any of the three attacking manual codes
	/// becomes auto walk forward. Under manual control, any state outside those three except the SP
	/// action becomes manual walk forward attack. This includes STATE_GAME_BEGIN and the
	/// not-attacking manual codes, which are therefore replaced on the same frame.
	/// </summary>
	private void playerControlLogic(float timePassed){

		if( playerCurrentState == STATE_BIG_SKILL_ACTION ){
			return;
		}
		if( playerCurrentState == STATE_DEAD ){
			return;
		}
		if( playerCurrentState == STATE_REVIVE ){
			return;
		}
		if( playerCurrentState == STATE_AUTO_JUMP ){
			return;
		}

		if( playerManagerScript.Static.getIsAutoControl() ){
			//
			if( judgePlayerIsManualState() ){
				//
				toStateAutoWalkForwardNotAttack();
			}
		} else{
			//
			if( !judgePlayerIsManualState () && playerCurrentState != STATE_SP_ACTION ){
				toStateManualWalkForewardAttack ();
			}
		}
		
	}

	/// <summary>
	/// Only the three attacking manual codes count as manual here.
	/// </summary>
	private bool judgePlayerIsManualState(){
		if( playerCurrentState == STATE_MANUAL_WALK_FOREWARD_ATTACK ){
			return true;
		}
		if( playerCurrentState == STATE_MANUAL_STAND_ATTACK ){
			return true;
		}
		if( playerCurrentState == STATE_MANUAL_WALK_BACKWARD_ATTACK ){
			return true;
		}
		return false;
	}
	
	//力值
	private void angerLogic( float timePassed ){
		
		// Anger builds only after the saved flag from getIsFinishTeachingPlayerMove is set. While
		// the meter is full, the UI is told every frame and nothing else runs.
		if (!DalmebexGameSaveManager.Static.getIsFinishTeachingPlayerMove ()) {
			return;
		}
		
		if( isAngerFull ){
			//
			playerUiManager.Static.setPlayerAngerIsFull( playerSite, true );
			return;
		}
		
		currentAngerCoolingTime -= timePassed;
		if( currentAngerCoolingTime > 0 ){
			return;
		}
		
		// Skill index 103 selects the anger skill level, and GameValueTools turns it into the
		// seconds needed to fill the meter.
		int angerSkillLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel( heroId, 103 );
		float angerFullNeedTime = GameValueTools.Static.getAngerFullNeedTime( heroId, angerSkillLevel );
		
		// For example, with a 12 s fill time and 0.02 s frames, each frame adds about 0.00167. The
		// meter fills after 12 s of play once cooling ends, then is capped at 1 and latched.
		currentAngerValue += timePassed / angerFullNeedTime;
		
		if( currentAngerValue >= 1 ){
			//
			currentAngerValue = 1;
			isAngerFull = true;
			
			playerUiManager.Static.setPlayerAngerIsFull( playerSite, true );
		}
		
		playerUiManager.Static.toSetPlayerUiAnger( playerSite, currentAngerValue );
	}
	
	/// <summary>
	/// Compares only z with the slot's auto position. x and y are ignored, and the tolerance is
	/// 0.2.
	/// </summary>
	private bool isNeerPlayerSitePosition(){
		if (Mathf.Abs (DalmebexPlayerFormationInfo.Static.getAutoPositionBySite( playerSite ).z - gameObject.transform.position.z) < 0.2f) {
			return true;
		}
		return false;
	}

	//
	private void gameBuffLogic( float timePassed ){
		// heroValueInfo is null until initHeroValueInfo runs. After that, each tracker is ticked
		// and its value, which is 0 once expired, is written into the matching percent setter
		// every frame.
		if( heroValueInfo == null ){
			return;
		}

		hurtAttackPowerAdd.runGameLogic( timePassed );
		heroValueInfo.setHurtAttackPowerPercentAdd( hurtAttackPowerAdd.value );

		hurtAttackSpeedAdd.runGameLogic( timePassed );
		heroValueInfo.setHurtAttackSpeedPercentAdd( hurtAttackSpeedAdd.value );

		killEnemyAttackPowerAdd.runGameLogic( timePassed );
		heroValueInfo.setKillEnemyAttackPowerPercentAdd( killEnemyAttackPowerAdd.value );
		
		killEnemyAttackSpeedAdd.runGameLogic( timePassed );
		heroValueInfo.setKillEnemyAttackSpeedPercentAdd( killEnemyAttackSpeedAdd.value );
	}

	/// <summary>
	/// Re-reads the base and extra attack, HP, attack speed and crit values, and resets the effect
	/// attack percent to 0. Current HP is not changed. It then pushes the attack speed to the
	/// Animator and the jump fill time to the jump UI. runGameLogic calls it every frame except in
	/// the two non-attacking auto walk-forward states.
	/// </summary>
	public void toRecountHeroValueInfo(){
		if( heroValueInfo == null ){
			return;
		}
		heroValueInfo.setHeroBasicAttack (HeroPlayerInformationManager.Static.getHeroBasicAttack (heroId));
		heroValueInfo.setExtraAddAttack (HeroPlayerInformationManager.Static.getHeroExtraAttack (heroId));
		heroValueInfo.setEffectAttackAddPercent (0f);
		heroValueInfo.setHeroBasicTotalHp (HeroPlayerInformationManager.Static.getHeroBasicTotalHp (heroId));
		heroValueInfo.setExtraAddHp (HeroPlayerInformationManager.Static.getHeroExtraHp (heroId));
		heroValueInfo.setAttackAnimatorSpeedBasicValue (HeroPlayerInformationManager.Static.getAttackAnimatorSpeedBasicValue (heroId));
		heroValueInfo.setAttackAnimatorSpeedAddPercent (HeroPlayerInformationManager.Static.getAttackAnimatorSpeedExtraValue (heroId));
		heroValueInfo.setCritBasicPercent (HeroPlayerInformationManager.Static.getCritBasicPercent (heroId));
		heroValueInfo.setCritAddPercent (HeroPlayerInformationManager.Static.getCritExtraPercent (heroId));

		playerAnimator.SetFloat ("speedAttack", heroValueInfo.getAttackAnimatorSpeed ());
		toRecalculateHeroValue ();
	}

	private void runGameLogic( float timePassed ){
		// The state handlers divide by timePassed to get speeds, so a zero-length frame returns
		// here before any of them run.
		if (timePassed == 0) {
			return;
				}

		if( playerCurrentState != STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP && playerCurrentState != STATE_AUTO_WALK_FORWARD_NOT_ATTACK ){
			toRecountHeroValueInfo ();
		}

		// The steps run in a fixed order: meters and cooldowns, control switch, map drift, SP
		// charge and buffs, then the state handler. The position clamp and publish come last,
		// followed by the animation blend.
		angerLogic (timePassed);
		
		bulletCreateLogic (timePassed);

		playerControlLogic (timePassed);
		// Every state is first pulled back in z by the map movement. Handlers that call
		// moveWithMapMoveLogic, and the SP action and jump handlers, add the same amount back, so
		// the two cancel.
		mapMoveLogic (timePassed);
		spAttackLogic (timePassed);
	
		gameBuffLogic (timePassed);

		switch (playerCurrentState) {
		case STATE_MANUAL_WALK_FOREWARD_ATTACK:
			stateManualWalkForwardAttackLogic( timePassed );
			break;

		case STATE_MANUAL_WALK_FOREWARD_NOT_ATTACK:
			stateManualWalkForwardNotAttackLogic( timePassed );
			break;

		case STATE_MANUAL_STAND_ATTACK:
			stateManualStandAttackLogic( timePassed );
			break;

		case STATE_MANUAL_STAND_NOT_ATTACK:
			stateManualStandNotAttackLogic( timePassed );
			break;
		
		case STATE_MANUAL_WALK_BACKWARD_ATTACK:
			stateManualWalkBackwardAttackLogic( timePassed );
			break;
		
		case STATE_MANUAL_WALK_BACKWARD_NOT_ATTACK:
			stateManualWalkBackwardNotAttackLogic(timePassed);
			break;

		case STATE_AUTO_WALK_FORWARD_NOT_ATTACK:
			stateAutoWalkForwardNotAttackLogic( timePassed );
			// The walk-forward states also realign the run layer with the walk layer each frame.
			walkAnimationSpeedAdjust();

			//
			if( !MapMoveManager.Static.getIsMapMoving () && isNeerPlayerSitePosition () ){
				toStateAutoLockEnemyStand ();
			}
			break;

		
		case STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP:
			stateAutoWalkForwardNotAttackSpLogic( timePassed );

			walkAnimationSpeedAdjust();


			//
			if( !MapMoveManager.Static.getIsMapMoving () ){
				toStateAutoLockEnemyStand ();
			}
			break;

		case STATE_AUTO_WALK_FORWARD_ATTACK:
			stateAutoWalkForwardAttackLogic( timePassed );

			
			
			break;

		case STATE_AUTO_STAND_NOT_ATTACK:
			stateAutoStandNotAttackLogic( timePassed );
			break;
		
		case STATE_AUTO_STAND_ATTACK:
			stateAutoStandAttackLogic( timePassed );
			break;

		case STATE_AUTO_WALK_BACKWARD_NOT_ATTACK:
			stateAutoWalkBackwardNotAttackLogic( timePassed );
			break;

		case STATE_AUTO_WALK_BACKWARD_ATTACK:
			stateAutoWalkBackwardAttackLogic( timePassed );
			break;
		
		case STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK:
			stateAutoWalkForwardLockEnemyAttackLogic( timePassed );
			break;

		case STATE_AUTO_STAND_LOCK_ENEMY_ATTACK:
			stateAutoStandLockEnemyAttackLogic( timePassed );
			break;

		case STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK:
			stateAutoWalkBackwardLockEnemyAttackLogic( timePassed );
			break;
			
		case STATE_AUTO_FORCE_FOLLOW:
			stateAutoForceFollowLogic( timePassed );
			break;

		case STATE_AUTO_JUMP:
			stateAutoJumpLogic( timePassed );
			break;
		
		case STATE_SP_ACTION:
			stateSpActionLogic( timePassed );
			break;


		case STATE_DEAD:
			stateDeadLogic( timePassed );
			break;
			
		case STATE_REVIVE:
			stateReviveLogic( timePassed );
			break;
			
		default:
			break;
		}
		
		// Clamping and publishing after the handler means the other heroes read this frame's final
		// position. The blend then measures x after the clamp.
		toCheckPlayerPosition ();
		blendAnimatorLogic ( timePassed );
	}

	//
	private void blendAnimatorLogic( float timePassed ){
		//
		if (gameObject.transform.position.x < blendPositionLastFrameX) {
			// The blend target is -1 when x decreased since the last frame, 1 when it increased,
			// and 0 when it did not change.
			targetValue = -1;
		} else if (gameObject.transform.position.x > blendPositionLastFrameX) {
			targetValue = 1;
		} else {
			targetValue = 0;
		}

		//
		float tempChangeValue = blendChangeSpeed * timePassed;


		// The blend snaps once the remaining distance fits in one step. For example, with speed 4
		// and 0.02 s frames, each step is 0.08, so going from 0 to 1 takes 13 frames.
		float tempAbsDif = Mathf.Abs (targetValue - currentBlendValue);
		if ( tempAbsDif <= tempChangeValue) {
			//
			currentBlendValue = targetValue;

			// speedT is the blend value scaled by the formation's blend rate. Both branches send
			// it every frame.
			playerAnimator.SetFloat( "speedT", currentBlendValue * DalmebexPlayerFormationInfo.Static.getBlendRate() );
		} else {
			//
			if( currentBlendValue < targetValue ){
				currentBlendValue += tempChangeValue;
			} else {
				currentBlendValue -= tempChangeValue;
			}
			
			playerAnimator.SetFloat( "speedT", currentBlendValue * DalmebexPlayerFormationInfo.Static.getBlendRate() );
		}

		blendPositionLastFrameX = gameObject.transform.position.x;
	}



	//
	private void stateManualWalkForwardAttackLogic( float timePassed ){

		//
		moveWithMapMoveLogic (timePassed);

		//
		Vector3 tempTargetPosition = DalmebexPlayerFormationInfo.Static.getFollowPosition( playerSite );
		// The manual hero chases the formation's follow position for its site.
		// moveWithMapMoveLogic above has already cancelled the map drift for this frame.
		Vector3 tempLastPosition = gameObject.transform.position;
		Vector3 tempVector = tempTargetPosition - gameObject.transform.position;

		//
		if( playerSite == 2 ){
			// The step is gap × timePassed / needTime. The remaining gap shrinks geometrically and
			// never quite reaches zero, which is why the reach distance of 0.01 is used.
			float tempMove = timePassed / leftFollowNeedTime;
			gameObject.transform.position += new Vector3( tempVector.x * tempMove,
			                                             tempVector.y * tempMove,
			                                             tempVector.z * tempMove );
		} else if( playerSite == 3 ){
			float tempMove = timePassed / rightFollowNeedTime;
			gameObject.transform.position += new Vector3( tempVector.x * tempMove,
			                                             tempVector.y * tempMove,
			                                             tempVector.z * tempMove );
		} else if( playerSite == 1 ){
			float tempMove = timePassed / middleFollowNeedTime;
			gameObject.transform.position += new Vector3( tempVector.x * tempMove,
			                                             tempVector.y * tempMove,
			                                             tempVector.z * tempMove );
		}
		//
		
		float tempActionDis = Vector3.Distance (tempLastPosition, gameObject.transform.position);
		// The apparent speed is the distance moved plus the absolute map travel, per second. For
		// example, moving 0.05 with map speed 1 in 0.02 s gives (0.05 + 0.02) / 0.02 = 3.5
		// units/s, which becomes speedWalk 1.0 after the clamp.
		float tempSpeed = (tempActionDis + Mathf.Abs( MapMoveManager.Static.getMapMoveSpeed () * timePassed ))/ timePassed;
		float tempAniSpeed = tempSpeed / WALK_FORWARD_ACTION_SPEED;

		//控制动画速度范围
		if( tempAniSpeed > WALK_ANIMATION_SPEED_MAX ){
			tempAniSpeed = WALK_ANIMATION_SPEED_MAX;
		}
		if( tempAniSpeed < WALK_ANIMATION_SPEED_MIN ){
			tempAniSpeed = WALK_ANIMATION_SPEED_MIN;
		}

		//
		playerAnimator.SetFloat ("speedWalk", tempAniSpeed);



		//
		int tempState = getMapState (MapMoveManager.Static.getMapMoveSpeed ());
		// Once within 0.01 of the follow point, the hero stands if the map is stopped and walks
		// backward if the map runs backward. With the map going forward, it keeps walking.
		if ((Vector3.Distance (tempVector, Vector3.zero) < followReachPositionDis) && tempState == MAP_STOP) {
			//
			toStateManualStandAttack ();
		} else if ((Vector3.Distance (tempVector, Vector3.zero) < followReachPositionDis) && tempState == MAP_BACKWARD) {
			//
			toStateManualWalkBackwardAttack ();
		}
	}
	
	
	private void stateManualWalkForwardNotAttackLogic( float timePassed ){
		
	}
	
	private void stateManualStandAttackLogic( float timePassed ){
		//
		int tempState = getMapState (MapMoveManager.Static.getMapMoveSpeed ());
		// The map state picks backward or forward walking. The walk clip is played directly before
		// the forward switch.
		if (tempState == MAP_BACKWARD) {
			
			toStateManualWalkBackwardAttack ();
		} else if (tempState == MAP_FORWARD) {
			
			playerAnimator.Play (ani_walkState);
			toStateManualWalkForewardAttack ();
		}

		//
		Vector3 tempTargetPosition = DalmebexPlayerFormationInfo.Static.getFollowPosition( playerSite );
		// This check runs last, so a gap over 0.01 switches to forward walking even when the map
		// branch above has just chosen backward.
		Vector3 tempVector = tempTargetPosition - gameObject.transform.position;

		//
		if( (Vector3.Distance (tempVector, Vector3.zero) > followReachPositionDis) ){
			toStateManualWalkForewardAttack();
		}
	}
	
	private void stateManualStandNotAttackLogic( float timePassed ){
		
	}
	
	private void stateManualWalkBackwardAttackLogic( float timePassed ){

		//
		Vector3 tempTargetPosition = DalmebexPlayerFormationInfo.Static.getFollowPosition( playerSite );
		// Manual backward walking also heads for the follow position. Its speed grows with the x
		// gap, in the same way as the backward lock-enemy handler.
		Vector3 tempLastPosition = gameObject.transform.position;
		float tempDis = Vector3.Distance( tempTargetPosition, tempLastPosition );
		// The map travel is added with its sign. With the map running backward, the negative speed
		// shortens the distance, so the target counts as reached sooner.
		tempDis += MapMoveManager.Static.getMapMoveSpeed () * timePassed;
		float tempSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs(tempTargetPosition.x - gameObject.transform.position.x) ;
		// If the whole distance fits in this frame, the hero snaps to the target. Otherwise it
		// moves a timePassed / actionTime share of the gap.
		float tempActionTime = tempDis / tempSpeed ;

		//
		if (tempActionTime <= timePassed) {
			//
			gameObject.transform.position = tempTargetPosition;

			//
			float tempAniSpeed = Mathf.Abs( MapMoveManager.Static.getMapMoveSpeed () * timePassed ) / timePassed;
			
			//
			tempAniSpeed = tempAniSpeed / tempSpeed;

			//
			if( tempAniSpeed > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX ){
				tempAniSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
			}
			if( tempAniSpeed < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN ){
				tempAniSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			
			//
			playerAnimator.SetFloat ("speedBackward", tempAniSpeed);
		} else {
			//
			Vector3 tempVector = tempTargetPosition - tempLastPosition;
			// When the target is not reached this frame, the hero moves part of the way and
			// returns at once to manual forward walking. The map-state check at the end runs only
			// on the snap path.
			Vector3 tempVectorMove = tempVector * ( timePassed / tempActionTime );
			float tempActionDis = Vector3.Distance( tempVectorMove, Vector3.zero );
			float tempSpeedF = (tempActionDis + Mathf.Abs(  MapMoveManager.Static.getMapMoveSpeed () * timePassed ))/ timePassed;
			float tempAniSpeed = tempSpeedF / tempSpeed;

			//
			if( tempAniSpeed > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX ){
				tempAniSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
			}
			if( tempAniSpeed < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN ){
				tempAniSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}

			//
			playerAnimator.SetFloat ("speedBackward", tempAniSpeed);

			//
			gameObject.transform.position += tempVectorMove;

			// Control leaves the backward state here after a single partial step.
			toStateManualWalkForewardAttack ();
			return;
		}

		//
		int tempState = getMapState (MapMoveManager.Static.getMapMoveSpeed ());
		// After snapping, the map state decides whether to stand or walk forward. With the map
		// still backward, the state stays.
		if (tempState == MAP_STOP) {
			
			toStateManualStandAttack ();
		} else if (tempState == MAP_FORWARD) {
			
			toStateManualWalkForewardAttack ();
		}
	}
	
	private void stateManualWalkBackwardNotAttackLogic( float timePassed ){
		
	}
	
	//AUTO
	private void stateAutoWalkForwardNotAttackSpLogic( float timePassed ){

		// Snaps to the slot every frame, which overrides the drift from mapMoveLogic. Animation
		// speed is not recomputed in this state.
		Vector3 tempTargetPosition = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite( playerSite );
		gameObject.transform.position = tempTargetPosition;

		//判断主状态
		bool tempIsHaveEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope( gameObject.transform.position.z );
		// If an enemy is in range at this z, the lock result picks the next state.
		// RESULT_NEED_GO_FORWARD keeps the current one.
		if (tempIsHaveEnemy) {
			//
			int result = getResultToJudgeSwitchWhichLockEnemyState ();
			if( result == RESULT_NEED_FOLLOW ){
				//
				toStateAutoLockEnemyWalkForward();
			} else if( result == RESULT_NEED_STAND ){
				//
				toStateAutoLockEnemyStand();
			} else if ( result == RESULT_NEED_BACKWARD ){
				//
				toStateAutoLockEnemyWalkBackward();
			}
		}
	}
	private void stateAutoWalkForwardNotAttackLogic( float timePassed ){
		
		// Moves toward the slot at AUTO_WalkForward_SPEED. When the slot is reached, it switches
		// to the SP variant.
		Vector3 tempTargetPosition = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite( playerSite );
		Vector3 tempLastPosition = gameObject.transform.position;
		float tempDis = Vector3.Distance( tempTargetPosition, tempLastPosition );
		// For example, a 1.0 gap takes 0.5 s. With a 0.02 s frame, the step below is 1.0 × 0.02 /
		// 0.5 = 0.04, which is exactly 2 units/s.
		float tempActionTime = tempDis / AUTO_WalkForward_SPEED;

		//
		if (tempActionTime <= timePassed) {
			//
			gameObject.transform.position = tempTargetPosition;
			
			//
			float tempAniSpeed = Mathf.Abs( MapMoveManager.Static.getMapMoveSpeed () * timePassed ) / timePassed;
			// On the snap path, the animation speed comes only from the map speed, scaled and
			// clamped the same way as when walking.
			tempAniSpeed = tempAniSpeed / WALK_FORWARD_ACTION_SPEED;
			
			//控制动画速度范围
			if( tempAniSpeed > WALK_ANIMATION_SPEED_MAX ){
				tempAniSpeed = WALK_ANIMATION_SPEED_MAX;
			}
			if( tempAniSpeed < WALK_ANIMATION_SPEED_MIN ){
				tempAniSpeed = WALK_ANIMATION_SPEED_MIN;
			}
			
			//
			playerAnimator.SetFloat ("speedWalk", tempAniSpeed);

			//
			toStateAutoWalkForwardNotAttackSp();
			// Returning here skips the map catch-up, the enemy check and the right-slot push for
			// this frame.
			return;
		} else {
			//
			Vector3 tempVector = tempTargetPosition - tempLastPosition;
			// Scaling the gap by timePassed / actionTime moves the hero exactly speed × timePassed
			// along the straight line to the slot.
			Vector3 tempVectorMove = tempVector * ( timePassed / tempActionTime );

			float tempActionDis = Vector3.Distance( tempVectorMove, Vector3.zero );
			float tempSpeed = (tempActionDis + Mathf.Abs(  MapMoveManager.Static.getMapMoveSpeed () * timePassed ))/ timePassed;
			float tempAniSpeed = tempSpeed / WALK_FORWARD_ACTION_SPEED;
			
			//控制动画速度范围
			if( tempAniSpeed > WALK_ANIMATION_SPEED_MAX ){
				tempAniSpeed = WALK_ANIMATION_SPEED_MAX;
			}
			if( tempAniSpeed < WALK_ANIMATION_SPEED_MIN ){
				tempAniSpeed = WALK_ANIMATION_SPEED_MIN;
			}
			
			//
			playerAnimator.SetFloat ("speedWalk", tempAniSpeed);
			
			//
			gameObject.transform.position += tempVectorMove;
		}

		//控制地图走动
		moveWithMapMoveLogic (timePassed);

		//判断主状态
		bool tempIsHaveEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope( gameObject.transform.position.z );
		// Enemy presence is tested at the hero's z after this frame's move.
		if (tempIsHaveEnemy) {
			//
			int result = getResultToJudgeSwitchWhichLockEnemyState ();
			if( result == RESULT_NEED_FOLLOW ){
				//
				toStateAutoLockEnemyWalkForward();
			} else if( result == RESULT_NEED_STAND ){
				//
				toStateAutoLockEnemyStand();
			} else if ( result == RESULT_NEED_BACKWARD ){
				//
				toStateAutoLockEnemyWalkBackward();
			}
		}

		//特殊逻辑
		rightPlayerLogic (tempLastPosition, timePassed);
	}
	
	private void stateAutoWalkForwardLockEnemyAttackLogic( float timePassed ){
		//
		Vector3 tempTargetPosition = EnemyInfoManager.Static.getEnemyTarget( gameObject.transform.position );
		// The target x is the enemy's x adjusted and clamped for this slot. y is forced to 0, and
		// z is the formation's shoot z for the site at the current x.
		float useBestShootPositionX = getBestShootPositionX( tempTargetPosition.x );
		Vector3 useTargetPosition = new Vector3 ( useBestShootPositionX, 0, DalmebexPlayerFormationInfo.Static.getShootPositoinZ( playerSite, gameObject.transform.position.x ) );

		//
		Vector3 tempLastPosition = gameObject.transform.position;

		//
		float tempDis = Vector3.Distance( useTargetPosition, tempLastPosition );
		// As in the backward handlers, the signed map travel lengthens or shortens the distance
		// before it is turned into a travel time.
		tempDis += MapMoveManager.Static.getMapMoveSpeed () * timePassed;

		//
		float tempActionTime = tempDis / AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED ;

		//
		if (tempActionTime <= timePassed) {
			//
			gameObject.transform.position = useTargetPosition;
			
			//
			float tempAniSpeed = Mathf.Abs( MapMoveManager.Static.getMapMoveSpeed () * timePassed ) / timePassed;
			
			//
			tempAniSpeed = tempAniSpeed / AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED;

			//
			if( tempAniSpeed > AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX ){
				tempAniSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
			}
			if( tempAniSpeed < AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN ){
				tempAniSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			
			//
			playerAnimator.SetFloat ("speedWalk", tempAniSpeed);
		} else {
			//
			Vector3 tempVector = useTargetPosition - tempLastPosition;
			// The hero moves toward the shooting point at AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED. The
			// animation speed is clamped to the range 0.8 to 1.
			Vector3 tempVectorMove = tempVector * ( timePassed / tempActionTime );

			//
			float tempActionDis = Vector3.Distance( tempVectorMove, Vector3.zero );
			float tempSpeed = (tempActionDis + Mathf.Abs( MapMoveManager.Static.getMapMoveSpeed () * timePassed ))/ timePassed;
			float tempAniSpeed = tempSpeed / AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED;

			//
			if( tempAniSpeed > AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX ){
				tempAniSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
			}
			if( tempAniSpeed < AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN ){
				tempAniSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			
			//
			playerAnimator.SetFloat ("speedWalk", tempAniSpeed);

			//
			gameObject.transform.position += tempVectorMove;
		}

		//控制地图走动
		moveWithMapMoveLogic (timePassed);


			
		//判断主状态
		bool tempIsHaveEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope( gameObject.transform.position.z );
		if (tempIsHaveEnemy) {
			//
			int result = getResultToJudgeSwitchWhichLockEnemyState ();
			// A follow result keeps this state. Stand is taken only at the slot, backward switches
			// over, and with no enemy the hero returns to plain auto walk forward.
			if( result == RESULT_NEED_FOLLOW ){
				//
			} else if( result == RESULT_NEED_STAND ){
				//
				if( isNeerPlayerSitePosition() ){
					toStateAutoLockEnemyStand ();
				}
			} else if ( result == RESULT_NEED_BACKWARD ){
				//
				toStateAutoLockEnemyWalkBackward();
			}
		} else {
			//
			toStateAutoWalkForwardNotAttack();
		}

		//
		rightPlayerLogic (tempLastPosition, timePassed);
		
	
		//
		judgeForceFollowLogic ();
	}
	
	/// <summary>
	/// While standing locked on, a follow result replays the walk clip and walks forward. A
	/// backward result walks backward only when z is off by more than 0.5. With no enemy, the hero
	/// resumes walking unless the map manager reports a big skill waiting.
	/// </summary>
	private void stateAutoStandLockEnemyAttackLogic( float timePass ){
		//判断主状态
		bool tempIsHaveEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope( gameObject.transform.position.z );
		if (tempIsHaveEnemy) {
			//
			int result = getResultToJudgeSwitchWhichLockEnemyState ();
			// The walk clip is played directly before the bools change, so the walk animation
			// starts immediately.
			if( result == RESULT_NEED_FOLLOW ){
				//
				playerAnimator.Play( ani_walkState );
				toStateAutoLockEnemyWalkForward();
			} else if( result == RESULT_NEED_STAND ){
				//
			} else if ( result == RESULT_NEED_BACKWARD ){
				//
				float tempAbsTargetZ = Mathf.Abs ( gameObject.transform.position.z - DalmebexPlayerFormationInfo.Static.getShootPositoinZ( playerSite, gameObject.transform.position.x ) ) ;
				// tempAbsTargetZ is the z distance to the formation's shoot z. Only offsets over
				// AUTO_STAND_LOCK_ENEMY_MOVE_DIS_SCOPE (0.5) start the backward walk.
				if( tempAbsTargetZ > AUTO_STAND_LOCK_ENEMY_MOVE_DIS_SCOPE ){
					toStateAutoLockEnemyWalkBackward();
				}
			}
		} else {
			//
			if (!MapMoveManager.Static.getIsBigSkillWaiting ()) {
				// Getting no enemy while a big skill is waiting keeps the hero standing.
				toStateAutoWalkForwardNotAttack ();
			}
		}
		//
		judgeForceFollowLogic ();
	}
	
	/// <summary>
	/// Works like the forward lock handler, but the speed grows with the x gap and
	/// moveWithMapMoveLogic is not called, so the map drift from mapMoveLogic remains.
	/// </summary>
	private void stateAutoWalkBackwardLockEnemyAttackLogic(float timePassed){
		//
		Vector3 tempTargetPosition = EnemyInfoManager.Static.getEnemyTarget( gameObject.transform.position );
		
		float useBestShootPositionX = getBestShootPositionX( tempTargetPosition.x );
		
		Vector3 useTargetPosition = new Vector3 ( useBestShootPositionX, 0, DalmebexPlayerFormationInfo.Static.getShootPositoinZ( playerSite, gameObject.transform.position.x ) );

		//
		Vector3 tempLastPosition = gameObject.transform.position;

		//
		float tempDis = Vector3.Distance( useTargetPosition, tempLastPosition );
		tempDis += MapMoveManager.Static.getMapMoveSpeed () * timePassed;
		// For example, a target 0.5 away in x gives 0.6 + 1.2 × 0.5 = 1.2 units/s. An x-aligned
		// target moves at 0.6.
		float tempSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs(useTargetPosition.x - gameObject.transform.position.x) ;
		float tempActionTime = tempDis / tempSpeed ;

		//
		if (tempActionTime <= timePassed) {
			//
			gameObject.transform.position = useTargetPosition;
			
			//
			float tempAniSpeed = Mathf.Abs( MapMoveManager.Static.getMapMoveSpeed () * timePassed ) / timePassed;
			
			//
			tempAniSpeed = tempAniSpeed / tempSpeed;

			//
			if( tempAniSpeed > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX ){
				tempAniSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
			}
			if( tempAniSpeed < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN ){
				tempAniSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			
			//
			playerAnimator.SetFloat ("speedBackward", tempAniSpeed);
		} else {
			//
			Vector3 tempVector = useTargetPosition - tempLastPosition;
			Vector3 tempVectorMove = tempVector * ( timePassed / tempActionTime );
			float tempActionDis = Vector3.Distance( tempVectorMove, Vector3.zero );
			float tempSpeedF = (tempActionDis + Mathf.Abs(  MapMoveManager.Static.getMapMoveSpeed () * timePassed ))/ timePassed;
			float tempAniSpeed = tempSpeedF / tempSpeed;

			//
			if( tempAniSpeed > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX ){
				tempAniSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
			}
			if( tempAniSpeed < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN ){
				tempAniSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}

			//
			playerAnimator.SetFloat ("speedBackward", tempAniSpeed);
			
			//
			gameObject.transform.position += tempVectorMove;
		}
		
		//判断主状态
		bool tempIsHaveEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope( gameObject.transform.position.z );
		if (tempIsHaveEnemy) {
			//
			int result = getResultToJudgeSwitchWhichLockEnemyState ();
			// A backward result keeps this state. Follow and stand switch away, and with no enemy
			// the hero returns to auto walk forward.
			if( result == RESULT_NEED_FOLLOW ){
				//
				toStateAutoLockEnemyWalkForward();
			} else if( result == RESULT_NEED_STAND ){
				//
				toStateAutoLockEnemyStand();
			} else if ( result == RESULT_NEED_BACKWARD ){
				//
			}
		} else {
			//
			toStateAutoWalkForwardNotAttack();
		}
		
		//
		judgeForceFollowLogic ();
	}

	//影响自动点
	private int getMapState( float speed ){
		//判断主状态
		int tempMapState = MAP_STOP;
		// A stopped map wins over any speed. Otherwise, for example, -0.3 gives backward, 0.1
		// gives stop and 0.5 gives forward.
		if (!MapMoveManager.Static.getIsMapMoving ()) {
			//
			tempMapState = MAP_STOP;
		} else if ( speed < mapBackwardSpeed ) {
			//
			tempMapState = MAP_BACKWARD;
		} else if ( speed > mapForwardSpeed ) {
			//
			tempMapState = MAP_FORWARD;
		} else {
			//
			tempMapState = MAP_STOP;
		}

		return tempMapState;
	}

	//
	private int getResultToJudgeSwitchWhichLockEnemyState( ){
		//
		Vector3 tempTargetPosition = EnemyInfoManager.Static.getEnemyTarget( gameObject.transform.position );

		//
		float useBestShootPositionX = getBestShootPositionX( tempTargetPosition.x );
		
		//
		float useTargetX = Mathf.Abs (useBestShootPositionX - gameObject.transform.position.x);

		//
		int tempResult = getMapState (MapMoveManager.Static.getMapMoveSpeed());
		
		//
		if (tempResult == MAP_STOP) {
			// With the map stopped, a hero within 0.1 of its best shooting x stands. For example,
			// best x 1.0 and hero x 0.95 give a 0.05 gap, so it stands.
			if( useTargetX < standScope ){
				return RESULT_NEED_STAND;
			}
			
			//
			if( gameObject.transform.position.z < DalmebexPlayerFormationInfo.Static.getAutoPositionBySite( playerSite ).z ){
				// Still with the map stopped but off in x, a hero whose z is below its slot's auto
				// z gets BACKWARD, and any other hero gets FOLLOW.
				return RESULT_NEED_BACKWARD;
			} else {
				return RESULT_NEED_FOLLOW;
			}
		} else if (tempResult == MAP_FORWARD) {
			// A moving map decides the result directly, without looking at the x gap.
			return RESULT_NEED_FOLLOW;
		} else if (tempResult == MAP_BACKWARD) {
			return RESULT_NEED_BACKWARD;
		} else {
			return RESULT_NEED_GO_FORWARD;
		}
	}
	
	//
	private float getBestShootPositionX(float xP){
		// Middle shoots at the enemy's x, left at 0.5 less, right at 0.5 more, each clamped to its
		// slot range. With road -2 to 2 and enemy x 1.8, the results are middle 1.5, left 1.0 and
		// right 2.0. Site 0 returns xP unchanged.
		float tempOutput = xP;

		if (playerSite == 1) {
			tempOutput = xP;
			
			if( tempOutput < SITE_MIDDLE_BEST_SHOOT_X_MIN ){
				tempOutput = SITE_MIDDLE_BEST_SHOOT_X_MIN;
			} else if( tempOutput > SITE_MIDDLE_BEST_SHOOT_X_MAX ){
				tempOutput = SITE_MIDDLE_BEST_SHOOT_X_MAX;
			}
		} else if (playerSite == 2) {
			tempOutput = xP - 0.5f;
			
			if( tempOutput < SITE_LEFT_BEST_SHOOT_X_MIN ){
				tempOutput = SITE_LEFT_BEST_SHOOT_X_MIN;
			} else if( tempOutput > SITE_LEFT_BEST_SHOOT_X_MAX ){
				tempOutput = SITE_LEFT_BEST_SHOOT_X_MAX;
			}
		} else if (playerSite == 3) {
			tempOutput = xP + 0.5f;
			
			if( tempOutput < SITE_RIGHT_BEST_SHOOT_X_MIN ){
				tempOutput = SITE_RIGHT_BEST_SHOOT_X_MIN;
			} else if( tempOutput > SITE_RIGHT_BEST_SHOOT_X_MAX ){
				tempOutput = SITE_RIGHT_BEST_SHOOT_X_MAX;
			}
		}

		//
		return tempOutput;
	}
	
	//
	private void stateAutoForceFollowLogic(float timePassed){
		// The side heroes aim 0.8 (half of followDis) to the left or right of the middle hero's
		// published x, at the middle hero's z.
		float tempValue = followDis * 0.5f;
		float tempTargetX = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().x;
		if (playerSite == 3) {
			tempTargetX += tempValue;
		} else if (playerSite == 2) {
			tempTargetX -= tempValue;
		}
		
		//
		Vector3 tempTargetPosiion = new Vector3 (tempTargetX, 0, DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ().z );
		
		//
		Vector3 tempLastPosition = gameObject.transform.position;
		
		//
		float tempDis = Vector3.Distance (tempTargetPosiion, tempLastPosition);
		// Catching up runs at twice the normal walk speed, 4 units/s.
		float tempActionTime = tempDis / (AUTO_WalkForward_SPEED * 2);
		
		if (tempActionTime <= timePassed) {
			//
			gameObject.transform.position = tempTargetPosiion;
			
			float tempAniSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed () * timePassed) / timePassed;
			tempAniSpeed = tempAniSpeed / WALK_FORWARD_ACTION_SPEED;
			
			//控制动画速度范围
			if (tempAniSpeed > WALK_ANIMATION_SPEED_MAX) {
					tempAniSpeed = WALK_ANIMATION_SPEED_MAX;
			}
			if (tempAniSpeed < WALK_ANIMATION_SPEED_MIN) {
					tempAniSpeed = WALK_ANIMATION_SPEED_MIN;
			} 
			//
			playerAnimator.SetFloat ("speedWalk", tempAniSpeed);
		} else {
			//
			Vector3 tempVector = tempTargetPosiion - tempLastPosition;
			Vector3 tempVectorMove = tempVector * (timePassed / tempActionTime);
			
			float tempActionDis = Vector3.Distance (tempVectorMove, Vector3.zero);
			float tempSpeed = (tempActionDis + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)) / timePassed;
			float tempAniSpeed = tempSpeed / WALK_FORWARD_ACTION_SPEED;
			
			//控制动画速度范围
			if (tempAniSpeed > WALK_ANIMATION_SPEED_MAX) {
					tempAniSpeed = WALK_ANIMATION_SPEED_MAX;
			}
			if (tempAniSpeed < WALK_ANIMATION_SPEED_MIN) {
					tempAniSpeed = WALK_ANIMATION_SPEED_MIN;
			} 
			//
			playerAnimator.SetFloat ("speedWalk", tempAniSpeed);
			
			//
			gameObject.transform.position += tempVectorMove;
		}
		
		//判断
		float tempDisToMiddle = Mathf.Abs (gameObject.transform.position.x - DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ().x);
		// The force follow ends below 1.28 (0.8 × followDis). judgeForceFollowLogic starts it only
		// above 1.6, so the gap between the two thresholds keeps it from switching back and forth
		// at one distance.
		if (tempDisToMiddle < followDis * 0.8f) {
				//
				toStateAutoLockEnemyWalkForward ();
		}
	}
	
	private void stateAutoWalkForwardAttackLogic( float timePassed ){
		//判断主状态
		Vector3 tempTargetPosition = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite( playerSite );
		// Walks toward the slot at the same speed as the non-attacking version, but never changes
		// state and does not add back the map drift.
		Vector3 tempLastPosition = gameObject.transform.position;
		float tempDis = Vector3.Distance( tempTargetPosition, tempLastPosition );
		float tempActionTime = tempDis / AUTO_WalkForward_SPEED;
		
		//
		if (tempActionTime <= timePassed) {
			//
			gameObject.transform.position = tempTargetPosition;
			
			//
			float tempAniSpeed = Mathf.Abs( MapMoveManager.Static.getMapMoveSpeed () * timePassed ) / timePassed;
			tempAniSpeed = tempAniSpeed / WALK_FORWARD_ACTION_SPEED;
			
			//控制动画速度范围
			if( tempAniSpeed > WALK_ANIMATION_SPEED_MAX ){
				tempAniSpeed = WALK_ANIMATION_SPEED_MAX;
			}
			if( tempAniSpeed < WALK_ANIMATION_SPEED_MIN ){
				tempAniSpeed = WALK_ANIMATION_SPEED_MIN;
			}
			
			//
			playerAnimator.SetFloat ("speedWalk", tempAniSpeed);
		} else {
			//
			Vector3 tempVector = tempTargetPosition - tempLastPosition;
			Vector3 tempVectorMove = tempVector * ( timePassed / tempActionTime );
			
			float tempActionDis = Vector3.Distance( tempVectorMove, Vector3.zero );
			float tempSpeed = (tempActionDis + Mathf.Abs(  MapMoveManager.Static.getMapMoveSpeed () * timePassed ))/ timePassed;
			float tempAniSpeed = tempSpeed / WALK_FORWARD_ACTION_SPEED;
			
			//控制动画速度范围
			if( tempAniSpeed > WALK_ANIMATION_SPEED_MAX ){
				tempAniSpeed = WALK_ANIMATION_SPEED_MAX;
			}
			if( tempAniSpeed < WALK_ANIMATION_SPEED_MIN ){
				tempAniSpeed = WALK_ANIMATION_SPEED_MIN;
			}
			
			//
			playerAnimator.SetFloat ("speedWalk", tempAniSpeed);
			
			//
			gameObject.transform.position += tempVectorMove;
		}

		//
		rightPlayerLogic (tempLastPosition, timePassed);

	}
	
	/// <summary>
	/// Applies only to the right slot. When it is within 0.6 of the left hero's published position,
	/// it is pushed +x at 1 unit/s until the gap opens up.
	/// </summary>
	private void rightPlayerLogic( Vector3 lastPosition, float timePassed ){
		//特殊逻辑
		if (playerSite == 3 && Vector3.Distance (gameObject.transform.position, DalmebexPlayerFormationInfo.Static.getLeftPlayerCurrentPosition ()) < LEFT_SITE_AND_RIGHT_SITE_MIN_DIS) {
			//
			gameObject.transform.position = gameObject.transform.position + new Vector3 (1f * timePassed, 0, 0);
			//
		}
	}
	
	private void stateAutoStandNotAttackLogic( float timePassed ){
		
	}
	
	private void stateAutoStandAttackLogic( float timePassed ){
		
	}
	
	private void stateAutoWalkBackwardNotAttackLogic( float timePassed ){
		//判断主状态
		Vector3 tempTargetPosition = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, DalmebexPlayerFormationInfo.Static.getAutoPositionBySite( playerSite ).z);
		// The target keeps the current x and y and takes the slot's z, so only the z gap closes,
		// at 0.5 units/s.
		Vector3 tempLastPosition = gameObject.transform.position;
		float tempDis = Vector3.Distance( tempTargetPosition, tempLastPosition );
		float tempActionTime = tempDis / AUTO_WalkBackward_SPEED;
		
		if (tempActionTime <= timePassed) {
			//
			gameObject.transform.position = tempTargetPosition;
			
			// On the snap path, the animation speed is the raw map speed with only the 0.5 floor.
			// It is not divided by WALK_BACKWARD_ACTION_SPEED as in the other branch.
			float tempAniSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed () * timePassed) / timePassed;
			if( tempAniSpeed < BACKWARD_ANIMATION_SPEED_MIN ){
				tempAniSpeed = BACKWARD_ANIMATION_SPEED_MIN;
			} 
			
			//
			playerAnimator.SetFloat ("speedBackward", tempAniSpeed);
			
		} else {
			//
			Vector3 tempVector = tempTargetPosition - tempLastPosition;
			Vector3 tempVectorMove = tempVector * ( timePassed / tempActionTime );

			//
			float tempActionDis = Vector3.Distance( tempVectorMove, Vector3.zero );
			float tempSpeed = (tempActionDis + Mathf.Abs(  MapMoveManager.Static.getMapMoveSpeed () * timePassed ))/ timePassed;
			float tempAniSpeed = tempSpeed / WALK_BACKWARD_ACTION_SPEED;
			
			//控制动画速度范围
			if( tempAniSpeed < BACKWARD_ANIMATION_SPEED_MIN ){
				tempAniSpeed = BACKWARD_ANIMATION_SPEED_MIN;
			} 
			
			//
			playerAnimator.SetFloat ("speedBackward", tempAniSpeed);
			
			//
			gameObject.transform.position += tempVectorMove;
		}
		
		//
		rightPlayerLogic (tempLastPosition, timePassed);
	}
	
	private void stateAutoWalkBackwardAttackLogic( float timePassed ){
		//判断主状态
		Vector3 tempTargetPosition = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, DalmebexPlayerFormationInfo.Static.getAutoPositionBySite( playerSite ).z);
		Vector3 tempLastPosition = gameObject.transform.position;
		float tempDis = Vector3.Distance( tempTargetPosition, tempLastPosition );
		// The target x equals the current x, so the x-gap term is 0 and the speed is always the
		// 0.6 base.
		float tempSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs(tempTargetPosition.x - gameObject.transform.position.x) ;
		float tempActionTime = tempDis / tempSpeed;
		
		if (tempActionTime <= timePassed) {
			//
			gameObject.transform.position = tempTargetPosition;
			
			float tempAniSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed () * timePassed) / timePassed;
			if( tempAniSpeed < BACKWARD_ANIMATION_SPEED_MIN ){
				tempAniSpeed = BACKWARD_ANIMATION_SPEED_MIN;
			} 

			//
			playerAnimator.SetFloat ("speedBackward", tempAniSpeed);
		} else {
			//
			Vector3 tempVector = tempTargetPosition - tempLastPosition;
			Vector3 tempVectorMove = tempVector * (timePassed / tempActionTime);

			//
			float tempActionDis = Vector3.Distance( tempVectorMove, Vector3.zero );
			float tempSpeedF = (tempActionDis + Mathf.Abs(  MapMoveManager.Static.getMapMoveSpeed () * timePassed ))/ timePassed;
			float tempAniSpeed = tempSpeedF / WALK_BACKWARD_ACTION_SPEED;
			
			//控制动画速度范围
			if( tempAniSpeed < BACKWARD_ANIMATION_SPEED_MIN ){
				tempAniSpeed = BACKWARD_ANIMATION_SPEED_MIN;
			} 
			
			//
			playerAnimator.SetFloat ("speedBackward", tempAniSpeed);
			
			//
			gameObject.transform.position += tempVectorMove;
		}

		//
		rightPlayerLogic (tempLastPosition, timePassed);
	}
	
	private void stateSpActionLogic( float timePassed ){
		// While isSpCanMove is set, this cancels the map drift so the hero keeps pace during the
		// SP action. Once toSpBeginStand clears it, the hero drifts back with the map.
		if( isSpCanMove ){
			gameObject.transform.position += new Vector3 (0, 0, MapMoveManager.Static.getMapMoveSpeed () * timePassed);
		}
	}

	private void stateDeadLogic( float timePassed ){
		
		// Once the layer 0 clip has played through (normalized time 1 or more), the hero object is
		// destroyed.
		if( playerAnimator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1 ){
			Destroy( gameObject );
		}
		
	}
	
	private void stateReviveLogic( float timePassed ){
		if( playerAnimator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1 ){
			// When the revive clip finishes, the hero jumps toward the road centre: left if x is
			// above 0, otherwise right. This replaces STATE_REVIVE, so the check runs only once.
			if( gameObject.transform.position.x > 0 ){
				toJumpLeft();
			} else {
				toJumpRight();
			}
			
			jumpUiLogic.toStateWait( 1f );
		}
	}

	private void stateAutoJumpLogic( float timePassed ){
		// During a jump, the map drift is cancelled in z, and x moves at the chosen jump speed,
		// clamped to the road.
		jumpTimeCount += timePassed;

		//
		gameObject.transform.position += new Vector3( 0, 0, MapMoveManager.Static.getMapMoveSpeed () * timePassed );

		float tempX = gameObject.transform.position.x + jumpCurrentSpeedX * timePassed;
		
		if( tempX > playerManagerScript.getRoadScopeMax() ){
			tempX = playerManagerScript.getRoadScopeMax();
		} else if( tempX < playerManagerScript.getRoadScopeMin() ){
			tempX = playerManagerScript.getRoadScopeMin();
		}
		
		//
		gameObject.transform.position = new Vector3( tempX,
		                                             gameObject.transform.position.y,
		                                             gameObject.transform.position.z );

		//跳跃动作更改表现
		if( jumpTimeCount > 0.3f ){
			// After 0.3 s, the hero returns to auto walk forward once layer 0 is no longer playing
			// jumpDown.
			if( playerAnimator.GetCurrentAnimatorStateInfo(0).shortNameHash != ani_jumpDownState ){
				toStateAutoWalkForwardNotAttack();
			}
		}
		
	}
	
	//
	private void judgeForceFollowLogic(){
		//特殊逻辑
		if (playerSite == 3 || playerSite == 2) {
			//
			if (playerCurrentState == STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK || playerCurrentState == STATE_AUTO_STAND_LOCK_ENEMY_ATTACK || playerCurrentState == STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK) {
				//
				float tempAbsDis = Mathf.Abs (gameObject.transform.position.x - DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ().x);
				// Only the side heroes in a lock-enemy state are pulled back, and only when their
				// x is more than followDis (1.6) from the middle hero's published x.
				if (tempAbsDis > followDis) {
					//
					toStateForceFollow ();
				}
			}
		}
	}
	
	//SP值
	private void spAttackLogic( float timePassed ){
		
		// SP charges only in attacking states. Moving, jumping, action and dead states do not add
		// to it.
		switch (playerCurrentState) {
		case STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK:
		case STATE_AUTO_STAND_LOCK_ENEMY_ATTACK:
		case STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK:
		case STATE_MANUAL_WALK_FOREWARD_ATTACK:
		case STATE_MANUAL_STAND_ATTACK:
		case STATE_MANUAL_WALK_BACKWARD_ATTACK:
		case STATE_AUTO_WALK_FORWARD_ATTACK:
		case STATE_AUTO_STAND_ATTACK:
		case STATE_AUTO_WALK_BACKWARD_ATTACK:
			// Skill index 101 selects the SP skill level, which gives the seconds needed for a
			// full charge.
			int spAttackSkillLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel (heroId, 101);
			float spAttackNeedTime = GameValueTools.Static.getSpAttackNeedTime (heroId, spAttackSkillLevel);
			
			// For example, with an 8 s fill time and 0.02 s frames, each frame adds 0.0025, so the
			// charge reaches 1 after 8 s spent in attacking states.
			currentSpValueCount += timePassed / spAttackNeedTime;
			break;
		}
	}
	
	private void mapMoveLogic( float timePassed ){
		// Applies to every state each frame. Handlers that keep pace with the map add the same
		// amount back.
		gameObject.transform.position += new Vector3 (0, 0, -MapMoveManager.Static.getMapMoveSpeed () * timePassed);
	}

	//
	private void moveWithMapMoveLogic( float timePassed ){
		gameObject.transform.position += new Vector3 (0, 0, MapMoveManager.Static.getMapMoveSpeed () * timePassed);
	}
	
	private void toCheckPlayerPosition(){
		//
		float tempPosX = gameObject.transform.position.x;
		
		// Keeps x inside the road scope before the position is published.
		if( tempPosX > playerManagerScript.getRoadScopeMax() ){
			gameObject.transform.position = new Vector3( playerManagerScript.getRoadScopeMax(), gameObject.transform.position.y, gameObject.transform.position.z );
		} else if( tempPosX < playerManagerScript.getRoadScopeMin() ){
			gameObject.transform.position = new Vector3( playerManagerScript.getRoadScopeMin(), gameObject.transform.position.y, gameObject.transform.position.z );
		}
		
		//保存位置
		switch( playerSite ){
		// Each slot writes its own entry. Site 0 (after death) writes nothing.
		case 2:
			DalmebexPlayerFormationInfo.Static.setLeftPlayerCurrentPosition( gameObject.transform.position );
			break;
		case 1:
			DalmebexPlayerFormationInfo.Static.setMiddlePlayerCurrentPosition( gameObject.transform.position );
			break;
		case 3:
			DalmebexPlayerFormationInfo.Static.setRightPlayerCurrentPosition( gameObject.transform.position );
			break;
		}
	}
	
	//子弹攻击
	private void bulletCreateLogic( float timePassed ){
		// These counters grow without limit until the matching fire method resets them.
		bulletCreateTime1 += timePassed;
		bulletCreateTime2 += timePassed;
		bulletSpCreateTime += timePassed;
		bulletBigSkillCreateTime += timePassed;
	}
	
	private void toCreateEffectXuLi(){
		
		// The charge effect is skipped during the big skill or after death. Otherwise it is
		// spawned 0.4 up and 0.2 back from the hero and parented to it so it follows.
		if( playerCurrentState == STATE_BIG_SKILL_ACTION ){
			return;
		}
		if( playerCurrentState == STATE_DEAD ){
			return;
		}
		
		GameObject temp = (GameObject)GameObject.Instantiate( effectXuli );
		temp.transform.position = gameObject.transform.position + new Vector3( 0, 0.4f, -0.2f );
		temp.transform.parent = gameObject.transform;
		temp.transform.rotation = Quaternion.Euler ( new Vector3 ( 0, 0, 0 ) );
	}

	private void toCreateEffectSpAttack(){
		// If the big skill took over before this delayed call, the charge is kept and the state
		// returns to READY so it can be triggered again. After death, nothing happens.
		if( playerCurrentState == STATE_BIG_SKILL_ACTION ){
			spStateNow = SP_ATTACK_STATE_READY;
			return;
		}
		if( playerCurrentState == STATE_DEAD ){
			return;
		}

		// Random.Range(0, 100) / 100 gives a fraction from 0 to 1. A percent of 0.25 clears every
		// enemy bullet about a quarter of the time.
		if( UnityEngine.Random.Range( 0f, 100f )/100f < heroValueInfo.getSpAttackDeleteBulletPercent() ){
			EnemyBulletCreator.Static.toClearAllBullet();
		}

		currentSpValueCount = 0;
		spStateNow = SP_ATTACK_STATE_READY;
		
		// The SP state is set directly, without the bool setters. toSpActionEnd later chooses the
		// following state.
		playerCurrentState = STATE_SP_ACTION;
		isSpCanMove = true;
		
		playerAnimator.Play (ani_spActionDown);
		playerAnimator.Play (ani_spActionUp);

		spBulletAngle = 0f;
		spBulletEachAddAngle = 5f;

		//sound
		xiaoDaiDaiMusic.Static.toPlayXddstunt();
	}
	
	public void toAttackSpJudge(){
		// Needs a full charge and the READY state. The charge effect appears 0.05 s later and the
		// SP attack itself 1.2 s later, both through Invoke by method name.
		if (currentSpValueCount >= 1 && spStateNow == SP_ATTACK_STATE_READY) {
			spStateNow = SP_ATTACK_STATE_XULI;
			
			
			Invoke ("toCreateEffectXuLi", 0.05f);
			
			Invoke ("toCreateEffectSpAttack", 1.2f);
		}
	}
	
	public void toCreateBullet1(){
		// Shots are limited to one every 0.1 s. The counter is reset only when a shot actually
		// fires.
		if( bulletCreateTime1 < 0.1f ){
			return;
		}
		bulletCreateTime1 = 0;
		toCreateBulletType1A ();
	}
	
	public void toCreateBullet2(){
		if( bulletCreateTime2 < 0.1f ){
			return;
		}
		bulletCreateTime2 = 0;
		toCreateBulletType2A ();
	}

	/// <summary>
	/// Fires the left-gun bullet. Only the middle hero plays the attack sound. The shot aims at the
	/// enemy target if there is one, otherwise at a jittered point about 20 units ahead.
	/// </summary>
	public void toCreateBulletType1A(){
		if (playerSite == 1) {
			xiaoDaiDaiMusic.Static.toPlayXddatk();
		}
		
		// The fallback target is x ± 0.3 and y + 0 to 1 around the muzzle, far ahead in z.
		Vector3 bestTargetPosition = new Vector3( gameObject.transform.position.x + BULLET_1_CREATE_POSITION_X + UnityEngine.Random.Range( -0.3f, 0.3f ),
		                         gameObject.transform.position.y + BULLET_1_CREATE_POSITION_Y + UnityEngine.Random.Range( 0f, 1f ),
		                         gameObject.transform.position.z + BULLET_1_CREATE_POSITION_Z + 20 );
		if (EnemyInfoManager.Static.isHaveEnemyTarget (gameObject.transform.position)) {
			bestTargetPosition = EnemyInfoManager.Static.getEnemyTarget( gameObject.transform.position );
		}
		
		toCreateEffectHero05FireLeft (new Vector3 (-0.04f, 0.1f, 0.35f));
		
		bool isCrit = false;
		// Crit uses the same percent test as the bullet clear: the roll is compared against
		// getCritPercent as a fraction.
		if (UnityEngine.Random.Range (0f, 100f) / 100f < heroValueInfo.getCritPercent ()) {
			isCrit = true;
				}
		
		if( playerManagerScript.Static.getIsAutoControl () ){
			PlayerBulletCreator.Static.toCreateBulletHero05Left( new Vector3( gameObject.transform.position.x + BULLET_1_CREATE_POSITION_X,
		                         gameObject.transform.position.y + BULLET_1_CREATE_POSITION_Y,
		                         gameObject.transform.position.z + BULLET_1_CREATE_POSITION_Z ),
		                                                      bestTargetPosition,
			                                                  heroValueInfo.getAttackValue(),
			                                                  ownFiveElement, isCrit );
		} else {
			PlayerBulletCreator.Static.toCreateBulletHero05Left( new Vector3( gameObject.transform.position.x + BULLET_1_CREATE_POSITION_X,
			                                                                 gameObject.transform.position.y + BULLET_1_CREATE_POSITION_Y,
			                                                                 gameObject.transform.position.z + BULLET_1_CREATE_POSITION_Z ),
			                                                    bestTargetPosition,
			                                                    heroValueInfo.getAttackValue(),
			                                                    ownFiveElement, isCrit );
		}
	}
	
	/// <summary>
	/// Uses the same 0.1 s cooldown as the normal shots. It aims straight ahead, and switches to an
	/// enemy target only if that target is higher, keeping its own x. This shot does not advance
	/// spBulletAngle.
	/// </summary>
	public void toHeroCreateSpBullet(){
		if( bulletSpCreateTime < 0.1f ){
			return;
		}
		
		Vector3 tempTargetPosition = new Vector3( gameObject.transform.position.x, gameObject.transform.position.y + 0.4f , gameObject.transform.position.z + 20 );
		
		if (EnemyInfoManager.Static.isHaveEnemyTarget (gameObject.transform.position)) {
			Vector3 tempTarget = EnemyInfoManager.Static.getEnemyTarget( gameObject.transform.position );
			if( tempTarget.y > tempTargetPosition.y ){
				tempTargetPosition = new Vector3( tempTargetPosition.x, tempTarget.y, tempTarget.z );
			}
		}
		
		//
		bulletSpCreateTime = 0;

		// Skill index 1 selects the rate from getTeShuJiPowerRate, which multiplies the attack
		// value for this shot.
		int specialSkillLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel( heroId, 1 );
		float addRate = GameValueTools.Static.getTeShuJiPowerRate(heroId, specialSkillLevel);

		//
		PlayerBulletCreator.Static.toCreateBulletHero05Sp( new Vector3( gameObject.transform.position.x, gameObject.transform.position.y + 0.4f, gameObject.transform.position.z + 1 ), tempTargetPosition, spBulletAngle,
		                                                  heroValueInfo.getAttackValue() * addRate,
		                                                  ownFiveElement );
		
	}

	/// <summary>
	/// Mirrors toCreateBulletType1A, using the right muzzle offset and the right-gun effect.
	/// </summary>
	private void toCreateBulletType2A(){
		if (playerSite == 1) {
			xiaoDaiDaiMusic.Static.toPlayXddatk();
		}
		
		Vector3 bestTargetPosition = new Vector3( gameObject.transform.position.x + BULLET_2_CREATE_POSITION_X + UnityEngine.Random.Range( -0.3f, 0.3f ),
		                         gameObject.transform.position.y + BULLET_2_CREATE_POSITION_Y + UnityEngine.Random.Range( 0f, 1f ),
		                         gameObject.transform.position.z + BULLET_2_CREATE_POSITION_Z + 20 );
		if (EnemyInfoManager.Static.isHaveEnemyTarget (gameObject.transform.position)) {
			bestTargetPosition = EnemyInfoManager.Static.getEnemyTarget( gameObject.transform.position );
		}

		toCreateEffectHero05FireRight (new Vector3 (0.04f, 0.1f, 0.35f));
		
		bool isCrit = false;
		if (UnityEngine.Random.Range (0f, 100f) / 100f < heroValueInfo.getCritPercent ()) {
			isCrit = true;
		}
		
		if (playerManagerScript.Static.getIsAutoControl ()) {
			PlayerBulletCreator.Static.toCreateBulletHero05Right( new Vector3( gameObject.transform.position.x + BULLET_2_CREATE_POSITION_X,
			                                                                    gameObject.transform.position.y + BULLET_2_CREATE_POSITION_Y,
			                                                                   gameObject.transform.position.z + BULLET_2_CREATE_POSITION_Z ),
			                                                     bestTargetPosition,
			                                                     heroValueInfo.getAttackValue(),
			                                                     ownFiveElement, isCrit );
		} else {
			PlayerBulletCreator.Static.toCreateBulletHero05Right( new Vector3( gameObject.transform.position.x + BULLET_2_CREATE_POSITION_X,
			                                                                  gameObject.transform.position.y + BULLET_2_CREATE_POSITION_Y,
			                                                                  gameObject.transform.position.z + BULLET_2_CREATE_POSITION_Z ),
			                                                    bestTargetPosition,
			                                                    heroValueInfo.getAttackValue(),
			                                                    ownFiveElement, isCrit );
		}
	}
	
	//被敌人子弹击中
	public void toColliderJump(Collider other){

		// Hits are ignored during the big skill, after death, mid-jump and while reviving.
		if( playerCurrentState == STATE_BIG_SKILL_ACTION ){
			return;
		}
		if( playerCurrentState == STATE_DEAD ){
			return;
		}
		if( playerCurrentState == STATE_AUTO_JUMP ){
			return;
		}
		if( playerCurrentState == STATE_REVIVE ){
			return;
		}
		
		// The bullet data is read only on the damage path. Both dodge paths leave the bullet
		// untouched.
		EnemyBulletInfo tempInfo = other.gameObject.GetComponent< EnemyBulletInfo >();

		// A ready jump UI (state 1) under auto control, in a state judgeIsCanJump allows, dodges
		// away from the bullet's x and puts the jump UI into a 1 s wait.
		if( jumpUiLogic.getCurrentState() == 1 && playerManagerScript.Static.getIsAutoControl() && judgeIsCanJump() ){
			//
			if( other.transform.position.x > gameObject.transform.position.x ){
				toJumpLeft();
			} else {
				toJumpRight();
			}
			
			jumpUiLogic.toStateWait( 1f );
		} else {
			//
			if( UnityEngine.Random.Range( 0f, 100f )/100f < heroValueInfo.getJumpCompletePercent() ){
				// Otherwise, a roll against the jump-complete percent can still dodge, in any
				// state that reached this point.
				if( other.transform.position.x > gameObject.transform.position.x ){
					toJumpLeft();
				} else {
					toJumpRight();
				}
				
				jumpUiLogic.toStateWait( 1f );
				
				return;
			}

			//
			float bulletPower = tempInfo.power;
			int bulletElement = tempInfo.elementValue;
			
			// Damage is the bullet power adjusted by the element matchup, then scaled by the wound
			// percent.
			float hurtValue = FiveElementsManager.Static.getAttackValue( bulletPower, bulletElement, ownFiveElement );
			hurtValue *= heroValueInfo.getWoundPercent ();
			
			heroValueInfo.setCurrentHp( heroValueInfo.getCurrentHp() - hurtValue );

			PlayerBulletColliderManager.Static.toHandleEnemyBulletCollider(other);

			//
			if( heroValueInfo.getCurrentHp() <= 0 ){
				//
				if( heroExtraEquipment.judgeIsCanRevive () ){
					//
					heroValueInfo.setCurrentHp( heroValueInfo.getTotalHp () );
					
					// If the equipment allows a revive, HP refills to the total and the revive
					// state starts. Otherwise HP is clamped to 0 and the hero dies.
					playerUiManager.Static.toSetPlayerUiHp( playerSite, heroValueInfo.getCurrentHp()/heroValueInfo.getTotalHp() );
					
					toStateRevive();
				} else {
					//
					heroValueInfo.setCurrentHp( 0 );
					
					playerUiManager.Static.toSetPlayerUiHp( playerSite, heroValueInfo.getCurrentHp()/heroValueInfo.getTotalHp() );
					
					toStateDead();
				}
			} else {
				playerUiManager.Static.toSetPlayerUiHp( playerSite, heroValueInfo.getCurrentHp()/heroValueInfo.getTotalHp() );
				
				// Only hits that leave the hero alive run the hurt hooks and the hurt sound.
				receiveMessageHurt();

				//sound
				xiaoDaiDaiMusic.Static.toPlayXddhurt();
			}
		}
	}
	
	private void toJumpLeft(){

		//sound
		xiaoDaiDaiMusic.Static.toPlayXddjump();

		//
		toStateAutoJump();
		// The jump speed is 1.2 × a random factor from 0.6 to 1.4, so between 0.72 and 1.68
		// units/s, to the left here.
		jumpCurrentSpeedX = -jumpSpeedX * UnityEngine.Random.Range( 0.6f, 1.4f );
	}
	
	private void toJumpRight(){
		
		//sound
		xiaoDaiDaiMusic.Static.toPlayXddjump();

		//
		toStateAutoJump();
		jumpCurrentSpeedX = jumpSpeedX * UnityEngine.Random.Range( 0.6f, 1.4f );
		
	}
	
	//
	private bool judgeIsCanJump(){
		// Allows a dodge in every auto movement and lock-enemy state, in force follow and in the
		// SP action. Manual states, game begin, jump, big skill, dead and revive are refused.
		if( playerCurrentState == STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP ){
			return true;
		}
		if( playerCurrentState == STATE_AUTO_WALK_FORWARD_NOT_ATTACK ){
			return true;
		}
		if( playerCurrentState == STATE_AUTO_WALK_FORWARD_ATTACK ){
			return true;
		}
		if( playerCurrentState == STATE_AUTO_STAND_NOT_ATTACK ){
			return true;
		}
		if( playerCurrentState == STATE_AUTO_STAND_ATTACK ){
			return true;
		}
		if( playerCurrentState == STATE_AUTO_WALK_BACKWARD_NOT_ATTACK ){
			return true;
		}
		if( playerCurrentState == STATE_AUTO_WALK_BACKWARD_ATTACK ){
			return true;
		}
		if( playerCurrentState == STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK ){
			return true;
		}
		if( playerCurrentState == STATE_AUTO_STAND_LOCK_ENEMY_ATTACK ){
			return true;
		}
		if( playerCurrentState == STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK ){
			return true;
		}
		if( playerCurrentState == STATE_AUTO_FORCE_FOLLOW ){
			return true;
		}
		if( playerCurrentState == STATE_SP_ACTION ){
			return true;
		}
		return false;
	}
	
	public void toGameStartNextStageSameMap(){
		// Starts the next stage without replaying the walk and run clips, then reloads equipment
		// and stats, which also refills HP.
		toStateAutoWalkForwardNotAttack ();

		resetHeroExtraEquipment ();
		initHeroValueInfo ();
		
		receiveMessageStageBegin ();
	}

	public void toGameTeachingMove(){
		// The same start sequence as toGameStart: play walk and run, enter auto walk forward,
		// reload equipment and stats.
		playerAnimator.Play (ani_walkState);
		playerAnimator.Play (ani_runState);
		
		toStateAutoWalkForwardNotAttack ();
		
		resetHeroExtraEquipment ();
		initHeroValueInfo ();
		
		receiveMessageStageBegin();
	}
	
	public void toGameStart(){
		// Plays walk and run, enters auto walk forward, then loads equipment and builds fresh
		// stats, so HP starts full.
		playerAnimator.Play (ani_walkState);
		playerAnimator.Play (ani_runState);
		
		toStateAutoWalkForwardNotAttack ();
		
		resetHeroExtraEquipment ();
		initHeroValueInfo ();
		
		receiveMessageStageBegin();
	}
	
	public void toFullPlayerHp () {
		heroValueInfo.setCurrentHp( heroValueInfo.getTotalHp () );
		
		// The UI receives HP as a current-to-total ratio, 1 after this refill.
		playerUiManager.Static.toSetPlayerUiHp( playerSite, heroValueInfo.getCurrentHp()/heroValueInfo.getTotalHp() );
	}
	
	//
	private void walkAnimationSpeedAdjust(){

		// When layer 0 is on walk and layer 1 is on run, and their normalized times differ by more
		// than 0.1, run is restarted at walk's time. For example, 0.35 against 0.5 resyncs run to
		// 0.35.
		if(  playerAnimator.GetCurrentAnimatorStateInfo( 0 ).shortNameHash == ani_walkState ){
			if( playerAnimator.GetCurrentAnimatorStateInfo( 1 ).shortNameHash == ani_runState ){
				float tempDif = Mathf.Abs( playerAnimator.GetCurrentAnimatorStateInfo( 0 ).normalizedTime - playerAnimator.GetCurrentAnimatorStateInfo( 1 ).normalizedTime );
				if( tempDif > 0.1f ){
					playerAnimator.Play( ani_runState, 1, playerAnimator.GetCurrentAnimatorStateInfo( 0 ).normalizedTime );
				}
			}
		}
	}
	//
	private void attackAnimationSpeedAdjust(){
		
		if(  playerAnimator.GetCurrentAnimatorStateInfo( 0 ).shortNameHash == ani_walkState ){
			if( playerAnimator.GetCurrentAnimatorStateInfo( 1 ).shortNameHash == ani_attackState ){
				
			}
		}
	}
	
	public void toSpActionEnd(){
		// Acts only during the SP action. It replays the walk and attack clips by name, then
		// resumes as a lock-on walk under auto control or a manual forward attack otherwise.
		if( playerCurrentState == STATE_SP_ACTION ){
			playerAnimator.Play ( "walk" );
			playerAnimator.Play ( "attack" );
			
			if (playerManagerScript.Static.getIsAutoControl ()) {
				toStateAutoLockEnemyWalkForward();
			} else {
				toStateManualWalkForewardAttack ();
			}
		}
	}
	
	public void toSpBeginStand(){
		if( playerCurrentState == STATE_SP_ACTION ){
			// From here on, the SP action no longer cancels the map drift.
			isSpCanMove = false;
		}
	}

	/// <summary>
	/// Fires a left SP bullet at the current spBulletAngle, aiming straight ahead unless a higher
	/// enemy target exists, then advances the angle by the step.
	/// </summary>
	public void toCreateSpBulletL(){

		Vector3 tempTargetPosition = new Vector3( gameObject.transform.position.x, gameObject.transform.position.y + 0.4f, gameObject.transform.position.z + 20 );
		if (EnemyInfoManager.Static.isHaveEnemyTarget (gameObject.transform.position)) {
			Vector3 tempTarget = EnemyInfoManager.Static.getEnemyTarget( gameObject.transform.position );
			if( tempTarget.y > tempTargetPosition.y ){
				tempTargetPosition = new Vector3( tempTargetPosition.x, tempTarget.y, tempTarget.z );
			}
		}

		//
		PlayerBulletCreator.Static.toCreateBulletHero01SpL( new Vector3( gameObject.transform.position.x, gameObject.transform.position.y + 0.4f, gameObject.transform.position.z + 0.5f ),
		                                                    tempTargetPosition, spBulletAngle,
		                                                    heroValueInfo.getSpAttackValue(),
		                                                    ownFiveElement );
		
		//
		spBulletAngle += spBulletEachAddAngle;
	}
	
	/// <summary>
	/// The right-hand counterpart of toCreateSpBulletL. It shares the same angle, so alternating
	/// left and right calls keep stepping it up.
	/// </summary>
	public void toCreateSpBulletR(){
		
		Vector3 tempTargetPosition = new Vector3( gameObject.transform.position.x, gameObject.transform.position.y + 0.4f, gameObject.transform.position.z + 20 );
		if (EnemyInfoManager.Static.isHaveEnemyTarget (gameObject.transform.position)) {
			Vector3 tempTarget = EnemyInfoManager.Static.getEnemyTarget( gameObject.transform.position );
			if( tempTarget.y > tempTargetPosition.y ){
				tempTargetPosition = new Vector3( tempTargetPosition.x, tempTarget.y, tempTarget.z );
			}
		}
		
		//
		PlayerBulletCreator.Static.toCreateBulletHero01SpR( new Vector3( gameObject.transform.position.x, gameObject.transform.position.y + 0.4f, gameObject.transform.position.z + 0.5f ),
		                                                    tempTargetPosition, spBulletAngle,
		                                                    heroValueInfo.getSpAttackValue(),
		                                                    ownFiveElement );
		
		//
		spBulletAngle += spBulletEachAddAngle;
	}
	
	/// <summary>
	/// Refused after death. It plays the big skill clips, empties the anger meter with a fresh 3 s
	/// cooldown, and schedules playExtraEffect after the manager's delay for this hero.
	/// </summary>
	public void toStateBigSkill(){

		if( playerCurrentState == STATE_DEAD ){
			return;
		}
		
		playerAnimator.Play (ani_bigSkillUp);
		playerAnimator.Play (ani_bigSkillDown);
		
		playerCurrentState = STATE_BIG_SKILL_ACTION;

		isAngerFull = false;
		currentAngerValue = 0;
		currentAngerCoolingTime = 3f;
		
		Invoke ("playExtraEffect", ExtraEffectManager.Static.getExtraEffectDelayTime( heroId ));

		//sound
		xiaoDaiDaiMusic.Static.toPlayXddkill01();
		xiaoDaiDaiMusic.Static.toPlayXddkill02();
	}

	public void toBigSkillCameraMove(){
		camerFollowScript.Static.toPlayerBigSkillActionEnd ();
	}
	
	public void toBigSkillEffectCreate(){
		// The cooldown is strict here: exactly 0.1 s does not fire, unlike the normal shots.
		if( bulletBigSkillCreateTime <= 0.1f ){
			return;
		}
		bulletBigSkillCreateTime = 0;
		
		// Skill index 3 selects the big skill level, which scales the attack value for the effect.
		int tempLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel( heroId, 3 );
		float addRate = GameValueTools.Static.getBigSkillPowerRate(heroId, tempLevel);

		// The effect is created at the fixed world point (0, 0, 10), not relative to the hero.
		GameEffectCreator.Static.toCreateEffectHero05BigSkill( new Vector3 ( 0, 0, 10 ), heroValueInfo.getAttackValue()*addRate );
	}
	
	public void toBigSkillActionEnd(){
		// Returns to a locked stand under auto control or a manual stand attack otherwise, setting
		// the bools directly in the same pattern as the toState setters.
		playerAnimator.Play ( ani_standState );
		playerAnimator.Play ( ani_attackState );

		if (playerManagerScript.Static.getIsAutoControl ()) {
			playerCurrentState = STATE_AUTO_STAND_LOCK_ENEMY_ATTACK;
			playerAnimator.SetBool ("isToStand", true);
			playerAnimator.SetBool ("isToWalk", false);
			playerAnimator.SetBool ("isToBackward", false);
			playerAnimator.SetBool ("isToAttack", true);
			playerAnimator.SetBool ("isToRun", false);
		} else {
			playerCurrentState = STATE_MANUAL_STAND_ATTACK;
			playerAnimator.SetBool ("isToStand", true);
			playerAnimator.SetBool ("isToWalk", false);
			playerAnimator.SetBool ("isToBackward", false);
			playerAnimator.SetBool ("isToAttack", true);
			playerAnimator.SetBool ("isToRun", false);
		}

		//
		gameObject.transform.GetChild(0).transform.localRotation = Quaternion.Euler (Vector3.zero);
		// Child 0 must be the animated model, because its local rotation and position are zeroed
		// here.
		gameObject.transform.GetChild(0).transform.localPosition = Vector3.zero;
	}
	
	private void toBigSkillActionEndRecove(){
	}
	
	public void toFuHuo(){
		// Restarts walking like toGameStart, but keeps the current stats and HP.
		playerAnimator.Play (ani_walkState);
		playerAnimator.Play (ani_runState);
		
		toStateAutoWalkForwardNotAttack();
	}
	
	private void toRecalculateHeroValue(){
		// Skill index 2 gives the jump fill time, which is pushed to the jump UI on every stat
		// recount.
		int tempLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel (heroId, 2);
		float tempNeedTime = GameValueTools.Static.getJumpFullNeedTime (heroId, tempLevel);
		
		jumpUiLogic.setAddFullNeedTime (tempNeedTime);
	}
	
	public void receiveMessageStageBegin () {
		
	}
	
	private void receiveMessageHurt(){
		// Runs the be-attacked hooks in a fixed order after a hit that did not kill.
		toJudgeBeAttackBuffEffect ();

		//
		toJudgeBeAttackAngerAdd ();

		//
		toJudgeBeAttackSpPercentAdd ();

		//
		toJudgeBeAttackJumpPercentAdd ();
	}

	//
	private void toJudgeKillEnemyHpPercentAdd(){

	}
	
	private void toJudgeKillEnemyJumpPercentAdd(){

	}

	private void toJudgeBeAttackJumpPercentAdd(){

	}
	
	private void toJudgeKillEnemySpPercentAdd(){

	}
	
	private void toJudgeBeAttackSpPercentAdd(){

	}
	
	private void toJudgeBeAttackBuffEffect () {

	}
	
	private void toJudgeKillEnemyAngerAdd () {

	}

	private void toJudgeBeAttackAngerAdd () {

	}

	public void receiveMessageToKillOneEnemy(){
		// Runs the kill hooks in a fixed order for each enemy killed.
		toJudgeKillEnemyBuffEffect ();

		//
		toJudgeKillEnemyAngerAdd ();

		//
		toJudgeKillEnemySpPercentAdd ();

		//
		toJudgeKillEnemyJumpPercentAdd ();

		//
		toJudgeKillEnemyHpPercentAdd ();
	}
	
	private void toJudgeKillEnemyBuffEffect () {

	}

	public void toCreateEffectHero05FireLeft( Vector3 position ){
		// Spawns the muzzle effect on the left gun transform at the given local offset.
		GameEffectCreator.Static.toCreateEffectHero05FireLeft (leftGun, position);
	}

	public void toCreateEffectHero05FireRight( Vector3 position ){
		GameEffectCreator.Static.toCreateEffectHero05FireRight (rightGun, position);
	}

	public void toRefreshValue(){

		
		// Reloads only the basic HP and basic attack. Current HP is left unchanged.
		heroValueInfo.setHeroBasicTotalHp( HeroPlayerInformationManager.Static.getHeroBasicTotalHp( heroId ) );

		heroValueInfo.setHeroBasicAttack( HeroPlayerInformationManager.Static.getHeroBasicAttack( heroId ) );

	}
	
	public void toTimeOver(){

		// Plays the death clips like toStateDead but skips the death reports and keeps playerSite.
		// stateDeadLogic still destroys the hero once the clip ends.
		playerAnimator.SetBool ("isToStand", false);
		playerAnimator.SetBool ("isToWalk", false);
		playerAnimator.SetBool ("isToBackward", false);
		playerAnimator.SetBool ("isToAttack", false);
		playerAnimator.SetBool ("isToRun", false);
		
		playerAnimator.enabled = false;
		
		playerCurrentState = STATE_DEAD;
		playerAnimator.Play( ani_deadDownState );
		playerAnimator.Play( ani_deadUpState );
		
		playerAnimator.enabled = true;
		
		ownShadow.SetActive (false);
		jumpUiLogic.toStateHide ();

	}
	
	public void playExtraEffect () {
		// Parents the effect object from the manager to this hero and places it at the manager's
		// local offset for heroId.
		GameObject tempExtraEffect = ExtraEffectManager.Static.getExtraEffectMould (heroId);
		tempExtraEffect.transform.parent = gameObject.transform;
		tempExtraEffect.transform.localPosition = ExtraEffectManager.Static.getExtraEffectPosition( heroId );
	}

	public void toSaveAngerValue(){
		// A full meter is saved as 1. Otherwise the partial value goes to the player manager.
		if (isAngerFull) {
			playerManagerScript.Static.addAngerValue( heroId, 1 );
		} else {
			playerManagerScript.Static.addAngerValue( heroId, currentAngerValue );
		}
	}

	public void setCurrentAngerValue( float valueP ){
		// With the cooldown set to 0, anger resumes building on the next frame. isAngerFull is
		// latched there once the value reaches 1 again, as long as the tutorial flag is set.
		currentAngerValue = valueP;
		//
		currentAngerCoolingTime = 0f;
	}

	//内部类
	public class HurtAttackPowerAdd{
		/// <summary>
		/// A timed buff: toEffect sets value for 2 s, and runGameLogic counts down and zeroes both
		/// fields when time runs out. For example, toEffect(0.3) gives 0.3 until 2 s of frames have
		/// passed, then 0.
		/// </summary>
		public float timeCount;
		public float value;
		
		public HurtAttackPowerAdd(){
			timeCount = 0;
			value = 0;
		}
		
		/// <summary>
		/// Once timeCount reaches 0 or below, it stays at 0, so later ticks keep value at 0.
		/// </summary>
		public void runGameLogic( float timeP ){
			timeCount -= timeP;
			if( timeCount <= 0 ){
				timeCount = 0;
				value = 0;
			}
		}
		
		/// <summary>
		/// A new effect replaces the value and restarts the full 2 s rather than adding to it.
		/// </summary>
		public void toEffect( float valueP ){
			timeCount = 2;
			value = valueP;
		}
	}
	
	//内部类
	public class HurtAttackSpeedAdd{
		public float timeCount;
		public float value;
		
		public HurtAttackSpeedAdd(){
			timeCount = 0;
			value = 0;
		}
		
		public void runGameLogic( float timeP ){
			timeCount -= timeP;
			if( timeCount <= 0 ){
				timeCount = 0;
				value = 0;
			}
		}
		
		public void toEffect( float valueP ){
			timeCount = 2;
			value = valueP;
		}
	}
	
	/// <summary>
	/// Uses the same 2 s replace-and-expire pattern as HurtAttackPowerAdd. gameBuffLogic feeds its
	/// value into the kill-enemy attack power percent.
	/// </summary>
	public class KillEnemyAttackPowerAdd{
		public float timeCount;
		public float value;
		
		public KillEnemyAttackPowerAdd(){
			timeCount = 0;
			value = 0;
		}
		
		public void runGameLogic( float timeP ){
			timeCount -= timeP;
			if( timeCount <= 0 ){
				timeCount = 0;
				value = 0;
			}
		}
		
		public void toEffect( float valueP ){
			timeCount = 2;
			value = valueP;
		}
	}
	
	//内部类
	public class KillEnemyAttackSpeedAdd{
		/// <summary>
		/// Uses the same 2 s pattern again. gameBuffLogic copies its value into the kill-enemy
		/// attack speed percent.
		/// </summary>
		public float timeCount;
		public float value;
		
		public KillEnemyAttackSpeedAdd(){
			timeCount = 0;
			value = 0;
		}
		
		public void runGameLogic( float timeP ){
			timeCount -= timeP;
			if( timeCount <= 0 ){
				timeCount = 0;
				value = 0;
			}
		}
		
		public void toEffect( float valueP ){
			timeCount = 2;
			value = valueP;
		}
	}
}
