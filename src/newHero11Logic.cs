/*
 * Runs one hero, id 11, in a lane shooter: while the game is playing, Update passes each frame's
 * delta time to runGameLogic. runGameLogic refreshes stats, ticks anger, bullet cooldowns, the
 * auto/manual switch, map drift, SP charge and timed buffs, then calls the handler for
 * playerCurrentState. Each handler moves the transform toward a formation or shooting point, sets
 * walk animation speeds and may pick the next state through a toState helper, which sets the state
 * code together with the animator bools. Public methods called from outside start bullets, the
 * special attack, the big skill, jumps, damage, death and revive. playerSite (1 middle, 2 left, 3
 * right, 0 after death) chooses the formation slot, and each frame the clamped position is written
 * back to DalmebexPlayerFormationInfo so the other heroes can follow it.
 */
using UnityEngine;

public class newHero11Logic : MonoBehaviour {

	/// <summary>
	/// Key for every per-hero lookup: stats, skill levels, equipment, extra effects and the
	/// manager's site registration.
	/// </summary>
	private const int heroId = 11;

	/// <summary>
	/// Passed to FiveElementsManager as this hero's element when incoming damage is computed, and
	/// to the SP bullets as their element.
	/// </summary>
	public const int ownFiveElement = 1;

    /// <summary>
    /// The state codes are compared only for equality, so they must stay distinct. STATE_GAME_BEGIN
    /// has no handler in runGameLogic and does nothing until playerControlLogic or a toGame* call
    /// replaces it.
    /// </summary>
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

    private const int STATE_REVIVE = 201;

    /// <summary>
    /// Approach speed in units per second toward the auto formation point; needTime = distance /
    /// speed. Force follow uses double this value.
    /// </summary>
    private float AUTO_WalkForward_SPEED = 2.0f;
    /// <summary>
    /// Divides the observed per-second movement to give the "speedWalk" animator value, which is
    /// then clamped to [MIN, MAX]. Example: moving 4.9 units/s gives 1.4, clamped to 1.2; moving 2
    /// units/s gives 0.57, raised to 1.0.
    /// </summary>
    private float WALK_FORWARD_ACTION_SPEED = 3.5f;
    private float WALK_ANIMATION_SPEED_MAX = 1.2f;
    private float WALK_ANIMATION_SPEED_MIN = 1.0f;

    /// <summary>
    /// Backward approach uses 0.5 units/s. Its animation rate has only a lower bound,
    /// BACKWARD_ANIMATION_SPEED_MIN, and no upper clamp.
    /// </summary>
    private float AUTO_WalkBackward_SPEED = 0.5f;
    private float WALK_BACKWARD_ACTION_SPEED = 2.0f;
    private float BACKWARD_ANIMATION_SPEED_MIN = 0.5f;


    /// <summary>
    /// Lock-enemy forward uses a fixed approach speed, and its animation rate is clamped to [0.8,
    /// 1.0].
    /// </summary>
    private float AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED = 2.0f;
    private float AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX = 1.0f;
    private float AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN = 0.8f;

    /// <summary>
    /// Lock-enemy backward speed grows with the x gap: speed = 0.6 + 1.2 * |dx|. Example: a gap of
    /// 0.5 gives 1.2 units/s, and a gap of 0 gives 0.6.
    /// </summary>
    private float AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE = 0.6f;
    private float AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX = 1.0f;
    private float AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN = 0.6f;
    private float AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD = 1.2f;


    /// <summary>
    /// Tolerance in z between the hero and its shooting z. A standing lock-enemy hero starts
    /// backing only when it is further off than this.
    /// </summary>
    private float AUTO_STAND_LOCK_ENEMY_MOVE_DIS_SCOPE = 0.5f;

    /// <summary>
    /// The right-site hero is pushed toward +x while it is closer than this to the left hero's
    /// published position.
    /// </summary>
    private float LEFT_SITE_AND_RIGHT_SITE_MIN_DIS = 0.6f;


    /// <summary>
    /// Side heroes farther than this in x from the middle hero switch to force follow. Force follow
    /// aims at half this offset and ends below 0.8 of it (1.28), so there is a gap between entering
    /// at 1.6 and leaving at 1.28.
    /// </summary>
    private float followDis = 1.6f;

    /// <summary>
    /// Manual follow time per site. Each frame the hero closes timePassed / needTime of the
    /// remaining offset. Example: at dt 0.0167, 0.05 closes one third of the gap, and 0.0667 closes
    /// one quarter.
    /// </summary>
    const float middleFollowNeedTime = 0.05f;
    const float leftFollowNeedTime = 0.66666667f / 10f;
    const float rightFollowNeedTime = 0.66666667f / 10f;

    /// <summary>
    /// Offset length below which the manual follow counts the hero as arrived.
    /// </summary>
    const float followReachPositionDis = 0.01f;

	/// <summary>
	/// Codes returned by getResultToJudgeSwitchWhichLockEnemyState. Callers branch only on FOLLOW,
	/// STAND and BACKWARD.
	/// </summary>
	private const int RESULT_NEED_GO_FORWARD = 1;
	private const int RESULT_NEED_FOLLOW = 2;
	private const int RESULT_NEED_STAND = 3;
	private const int RESULT_NEED_BACKWARD = 4;

	/// <summary>
	/// Codes returned by getMapState, which sorts the map move speed into these three bands.
	/// </summary>
	private const int MAP_STOP = 1;
	private const int MAP_FORWARD = 2;
	private const int MAP_BACKWARD = 3;

	private const float playerEachOffsetX = 0.5f;

	/// <summary>
	/// Muzzle offsets from the hero. Bullet 1 spawns 0.1 to the right and bullet 2 spawns 0.1 to
	/// the left and 0.5 further forward. Both also seed the default aim point 20 units ahead.
	/// </summary>
	private const float BULLET_1_CREATE_POSITION_X = 0.1f;
	private const float BULLET_1_CREATE_POSITION_Y = 0.2f;
	private const float BULLET_1_CREATE_POSITION_Z = 0.1f;
	private const float BULLET_2_CREATE_POSITION_X = -0.1f;
	private const float BULLET_2_CREATE_POSITION_Y = 0.2f;
	private const float BULLET_2_CREATE_POSITION_Z = 0.5f;

    /// <summary>
    /// Holds one of the STATE codes. It is public and is read by the dispatch switch in
    /// runGameLogic and by every guard in this class.
    /// </summary>
    public int playerCurrentState;
	private HeroExtraEquipment heroExtraEquipment;
	private HeroValueInfo heroValueInfo;

	/// <summary>
	/// Timed bonus. toEffect sets the value for 2 seconds and overwrites any earlier value instead
	/// of stacking. runGameLogic counts down and zeroes both fields when the timer expires.
	/// Example: toEffect(0.2) followed by ticks of 0.5 s gives 1.5, 1.0, 0.5, then 0, and the value
	/// is reset on the fourth tick.
	/// </summary>
	public class HurtAttackPowerAdd{
		public float timeCount;
		public float value;
		public HurtAttackPowerAdd(){
			timeCount = 0.0f;
			value = 0.0f;

		}
		public void runGameLogic(float timeP){
			timeCount -= timeP;
			if(timeCount <= 0){
				timeCount = 0;
				value = 0;
			}
		}
		public void toEffect(float valueP){
			timeCount = 2.0f;
			value = valueP;
		}
	}
	/// <summary>
	/// Same 2-second countdown as HurtAttackPowerAdd. gameBuffLogic copies its value into the hurt
	/// attack-speed percent.
	/// </summary>
	public class HurtAttackSpeedAdd{
		public float timeCount;
		public float value;
		public HurtAttackSpeedAdd(){
			timeCount = 0.0f;
			value = 0.0f;

		}
		public void runGameLogic(float timeP){
			timeCount -= timeP;
			if(timeCount <= 0){
				timeCount = 0;
				value = 0;
			}
		}
		public void toEffect(float valueP){
			timeCount = 2.0f;
			value = valueP;
		}
	}
	/// <summary>
	/// Same countdown. Its value feeds the kill-enemy attack-power percent.
	/// </summary>
	public class KillEnemyAttackPowerAdd{
		public float timeCount;
		public float value;
		public KillEnemyAttackPowerAdd(){
			timeCount = 0.0f;
			value = 0.0f;

		}
		public void runGameLogic(float timeP){
			timeCount -= timeP;
			if(timeCount <= 0){
				timeCount = 0;
				value = 0;
			}
		}
		public void toEffect(float valueP){
			timeCount = 2.0f;
			value = valueP;
		}
	}
	/// <summary>
	/// Same countdown. Its value feeds the kill-enemy attack-speed percent.
	/// </summary>
	public class KillEnemyAttackSpeedAdd{
		public float timeCount;
		public float value;
		public KillEnemyAttackSpeedAdd(){
			timeCount = 0.0f;
			value = 0.0f;

		}
		public void runGameLogic(float timeP){
			timeCount -= timeP;
			if(timeCount <= 0){
				timeCount = 0;
				value = 0;
			}
		}
		public void toEffect(float valueP){
			timeCount = 2.0f;
			value = valueP;
		}
	}

	/// <summary>
	/// Created in toFirstBegin. gameBuffLogic ticks them only once heroValueInfo exists, so they
	/// must exist before any toGame* call.
	/// </summary>
	private HurtAttackPowerAdd hurtAttackPowerAdd;
	private HurtAttackSpeedAdd hurtAttackSpeedAdd;
	private KillEnemyAttackPowerAdd killEnemyAttackPowerAdd;
	private KillEnemyAttackSpeedAdd killEnemyAttackSpeedAdd;

	/// <summary>
	/// Reloads the equipment record. toColliderJump reads it when HP reaches zero to decide between
	/// revive and death, so it must be set before the hero can take damage.
	/// </summary>
	public void resetHeroExtraEquipment(){
		heroExtraEquipment = HeroExtraEquipmentManager.Static.getHeroExtraEquipment (heroId);
	}
	/// <summary>
	/// Builds a fresh stat block. All added and effect percents start at 0, and current HP is
	/// filled to total.
	/// </summary>
	public void initHeroValueInfo(){
		heroValueInfo = new HeroValueInfo ();
		heroValueInfo.setHeroBasicAttack (HeroPlayerInformationManager.Static.getHeroBasicAttack (heroId));
		heroValueInfo.setExtraAddAttack (HeroPlayerInformationManager.Static.getHeroExtraAttack (heroId));
		heroValueInfo.setEffectAttackAddPercent (0f);

		heroValueInfo.setHeroBasicTotalHp( HeroPlayerInformationManager.Static.getHeroBasicTotalHp (heroId));
		heroValueInfo.setExtraAddHp ( HeroPlayerInformationManager.Static.getHeroExtraHp (heroId));
		// This must follow both HP setters, because getTotalHp is read here. Moving it earlier
		// would fill HP from an incomplete total.
		heroValueInfo.setCurrentHp (heroValueInfo.getTotalHp ());

		heroValueInfo.setAttackAnimatorSpeedBasicValue ( HeroPlayerInformationManager.Static.getAttackAnimatorSpeedBasicValue (heroId));
		heroValueInfo.setAttackAnimatorSpeedAddPercent (HeroPlayerInformationManager.Static.getAttackAnimatorSpeedExtraValue (heroId));

		heroValueInfo.setCritBasicPercent (HeroPlayerInformationManager.Static.getCritBasicPercent (heroId));
		heroValueInfo.setCritAddPercent (HeroPlayerInformationManager.Static.getCritExtraPercent (heroId));

		heroValueInfo.setAngerFullBasicNeedTime (HeroPlayerInformationManager.Static.getHeroAngerFullBasicNeedTime (heroId));
		heroValueInfo.setAngerFullTimeSpeedAddPercent (0f);


		heroValueInfo.setSpAttackBasicNeedTime (HeroPlayerInformationManager.Static.getSpAttackBasicNeedTime (heroId));
		heroValueInfo.setSpAttackTimeSpeedAddPercent (0f);


		heroValueInfo.setJumpBasicNeedTime (HeroPlayerInformationManager.Static.getJumpBasicNeedTime (heroId));
		heroValueInfo.setJumpTimeSpeedAddPercent (0f);


		heroValueInfo.setCoinBasicValue (HeroPlayerInformationManager.Static.getCoinBasicValue (heroId));
		heroValueInfo.setCoinAddPercent (0f);

		heroValueInfo.setWoundBasicPercent (HeroPlayerInformationManager.Static.getWoundBasicPercent (heroId));
		heroValueInfo.setWoundSubPercent (0f);

		heroValueInfo.setJumpCompleteBasicPercent (HeroPlayerInformationManager.Static.getJumpCompleteBasicPercent (heroId));
		heroValueInfo.setJumpCompleteAddPercent (0f);

		heroValueInfo.setSpAttackDeleteBulletBasicPercent (HeroPlayerInformationManager.Static.getSpAttackDeleteBulletBasicPercent (heroId));
		heroValueInfo.setSpAttackDeleteBulletAddPercent (0f);

	}

	/// <summary>
	/// 1 middle, 2 left, 3 right. toStateDead sets it to 0, and then no site branch in follow,
	/// best-shot or position publishing applies.
	/// </summary>
	public int playerSite;


    public GameObject ownShadow;

	private Animator playerAnimator;
	/// <summary>
	/// Hashes are computed once per instance. They are used with Play and compared with
	/// shortNameHash in the jump, walk-sync and animation checks.
	/// </summary>
	int ani_walkState = Animator.StringToHash ("walk");
	int ani_runState = Animator.StringToHash ("run");
	int ani_attackState = Animator.StringToHash ("attack");
	int ani_standState = Animator.StringToHash ("stand");
	int ani_jumpDownState = Animator.StringToHash ("jumpDown");
	int ani_jumpUpState = Animator.StringToHash ("jumpUp");
	int ani_deadDownState = Animator.StringToHash ("deadDown");
	int ani_deadUpState = Animator.StringToHash ("deadUp");
    int ani_reviveDownState = Animator.StringToHash("reviveDown");
    int ani_reviveUpState = Animator.StringToHash("reviveUp");
	int ani_spActionDown = Animator.StringToHash ("spActionDown");
	int ani_spActionUp = Animator.StringToHash ("spActionUp");
	int ani_bigSkillUp = Animator.StringToHash ("bigSkillUp");
	int ani_bigSkillDown = Animator.StringToHash ("bigSkillDown");

	/// <summary>
	/// Set by setJumpUi. It is used in death, time over, revive, jumping and
	/// toRecalculateHeroValue, so it has to be assigned before the first frame that has hero stats.
	/// </summary>
	private playerJumpUiLogic jumpUiLogic;
	private GameObject jumpUiObject;

	public GameObject effectXuli;

	/// <summary>
	/// Blend units per second. At 4, the blend moves from -1 to 1 in 0.5 s.
	/// </summary>
	public float blendChangeSpeed = 4.0f;


	/// <summary>
	/// When the map is stopped and the best-shot x is closer than this, the decision is STAND.
	/// </summary>
	private float standScope = 0.1f;
	/// <summary>
	/// Map speeds between -0.19 and 0.2 count as stopped. Example: 0.1 gives MAP_STOP, 0.5 gives
	/// MAP_FORWARD and -0.5 gives MAP_BACKWARD.
	/// </summary>
	private float mapForwardSpeed = 0.2f;
	private float mapBackwardSpeed = -0.19f;

	/// <summary>
	/// The base sideways jump speed is multiplied by a random 0.6 to 1.4, giving 0.72 to 1.68
	/// units/s.
	/// </summary>
	private float jumpSpeedX = 1.2f;

	/// <summary>
	/// SP charge as a fraction. It grows in attack states, and toAttackSpJudge fires at 1 or more.
	/// toCreateEffectSpAttack resets it.
	/// </summary>
	private float currentSpValueCount;
	private bool isSpCanMove;
	private float spBulletAngle;
	private float spBulletEachAddAngle;
	/// <summary>
	/// XULI is 1 and READY defaults to 0. spStateNow is XULI from toAttackSpJudge until
	/// toCreateEffectSpAttack returns it to READY, which keeps a second charge sequence from being
	/// scheduled.
	/// </summary>
	private int SP_ATTACK_STATE_XULI = 1;
	private int SP_ATTACK_STATE_READY;
	private int spStateNow;


	/// <summary>
	/// Anger runs from 0 to 1. isAngerFull latches at 1 until toStateBigSkill clears it.
	/// </summary>
	private float currentAngerValue;
	private bool isAngerFull;

	/// <summary>
	/// Delay before anger starts charging. It starts at 3 s, toStateBigSkill sets it back to 3 and
	/// setCurrentAngerValue sets it to 0.
	/// </summary>
	private float currentAngerCoolingTime = 3f;

	/// <summary>
	/// The x from the previous frame. blendAnimatorLogic compares against it to tell the direction
	/// of sideways motion.
	/// </summary>
	private float blendPositionLastFrameX;
	private float targetValue;
	private float currentBlendValue;

	private Vector3 bestShootPositonVector;

	/// <summary>
	/// Clamps for the best-shot x, filled in toFirstBegin from the road scope. Example with a road
	/// of -2..2: middle -1.5..1.5, left -2..1, right -1..2.
	/// </summary>
	private float SITE_MIDDLE_BEST_SHOOT_X_MIN;
	private float SITE_MIDDLE_BEST_SHOOT_X_MAX;
	private float SITE_LEFT_BEST_SHOOT_X_MIN;
	private float SITE_LEFT_BEST_SHOOT_X_MAX;
	private float SITE_RIGHT_BEST_SHOOT_X_MIN;
	private float SITE_RIGHT_BEST_SHOOT_X_MAX;
	/// <summary>
	/// Cooldown timers. bulletCreateLogic adds delta time to each, and the matching create method
	/// resets its timer when it fires.
	/// </summary>
	private float bulletCreateTime1;
	private float bulletCreateTime2;
	private float bulletBigSkillCreateTime;

	/// <summary>
	/// The sideways jump speed chosen in toJumpLeft or toJumpRight, and the time since the jump
	/// began. stateAutoJumpLogic uses both.
	/// </summary>
	private float jumpCurrentSpeedX;
	private float jumpTimeCount;



    /// <summary>
    /// Registers this hero id in the manager's slot for the site but does not move the transform.
    /// The setPlayerSite* methods below do the reverse: they move without registering. Values other
    /// than 1, 2 and 3 set the field and register nothing.
    /// </summary>
    public void setPlayerSite(int site)
    {

        playerSite = site;
        if (site == 1)
        {
            playerManagerScript.Static.setPlayerMiddleHeroId(heroId);
        }
        else if (site == 2)
        {
            playerManagerScript.Static.setPlayerLeftHeroId(heroId);
        }
        else if (site == 3)
        {
            playerManagerScript.Static.setPlayerRightHeroId(heroId);
        }
    }
    /// <summary>
    /// Snaps to the formation's auto point for the middle site.
    /// </summary>
    public void setPlayerSiteMiddle()
    {
        playerSite = 1;
        transform.position = DalmebexPlayerFormationInfo.Static.getMiddleAutoPosition();
    }
    public void setPlayerSiteLeft()
    {
        playerSite = 2;
        transform.position = DalmebexPlayerFormationInfo.Static.getLeftAutoPosition();
    }
    public void setPlayerSiteRight()
    {
        playerSite = 3;
        transform.position = DalmebexPlayerFormationInfo.Static.getRightAutoPosition();
    }

	/// <summary>
	/// The object must carry a playerJumpUiLogic component, because jumpUiLogic is used without a
	/// null check.
	/// </summary>
	public void setJumpUi(GameObject obj){
		jumpUiObject =  obj;
		jumpUiLogic = jumpUiObject.GetComponent<playerJumpUiLogic> ();
	}

	/// <summary>
	/// Each toState helper writes the state code and all five animator bools together, so no bool
	/// left over from the previous state can fire a transition. Attack states set isToRun false,
	/// and non-attack states set it true.
	/// </summary>
	private void toStateManualWalkForewardAttack(){
		playerCurrentState = STATE_MANUAL_WALK_FOREWARD_ATTACK;
        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", true);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", true);
        playerAnimator.SetBool("isToRun", false);
	}
    private void toStateManualWalkForewardNotAttack()
    {
        playerCurrentState = STATE_MANUAL_WALK_FOREWARD_NOT_ATTACK;
        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", true);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", false);
        playerAnimator.SetBool("isToRun", true);
    }
    private void toStateManualStandNotAttack()
    {
        playerCurrentState = STATE_MANUAL_STAND_NOT_ATTACK;
        playerAnimator.SetBool("isToStand", true);
        playerAnimator.SetBool("isToWalk", false);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", false);
        playerAnimator.SetBool("isToRun", true);
    }
	private void toStateManualStandAttack(){
		playerCurrentState = STATE_MANUAL_STAND_ATTACK;
        playerAnimator.SetBool("isToStand", true);
        playerAnimator.SetBool("isToWalk", false);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", true);
        playerAnimator.SetBool("isToRun", false);
	}
	private void toStateManualWalkBackwardAttack(){
		playerCurrentState = STATE_MANUAL_WALK_BACKWARD_ATTACK;
        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", false);
        playerAnimator.SetBool("isToBackward", true);
        playerAnimator.SetBool("isToAttack", true);
        playerAnimator.SetBool("isToRun", false);
	}
    private void toStateManualWalkBackwardNotAttack()
    {
        playerCurrentState = STATE_MANUAL_WALK_BACKWARD_ATTACK;
        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", false);
        playerAnimator.SetBool("isToBackward", true);
        playerAnimator.SetBool("isToAttack", false);
        playerAnimator.SetBool("isToRun", true);
    }


	private void toStateAutoWalkForwardNotAttack(){
		playerCurrentState = STATE_AUTO_WALK_FORWARD_NOT_ATTACK;
        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", true);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", false);
        playerAnimator.SetBool("isToRun", true);
	}
	/// <summary>
	/// Same animator bools as toStateAutoWalkForwardNotAttack. Only the code differs, and
	/// runGameLogic uses that code to pick the snap-to-site handler and a different arrival check.
	/// </summary>
	private void toStateAutoWalkForwardNotAttackSp(){
		playerCurrentState = STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP;
        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", true);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", false);
        playerAnimator.SetBool("isToRun", true);
	}
	private void toStateAutoWalkForwardAttack(){
		playerCurrentState = STATE_AUTO_WALK_FORWARD_ATTACK;
        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", true);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", true);
        playerAnimator.SetBool("isToRun", false);
	}
	private void toStateAutoStandNotAttack(){
		playerCurrentState = STATE_AUTO_STAND_NOT_ATTACK;
        playerAnimator.SetBool("isToStand", true);
        playerAnimator.SetBool("isToWalk", false);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", false);
        playerAnimator.SetBool("isToRun", true);
	}
	private void toStateAutoStandAttack(){
		playerCurrentState = STATE_AUTO_STAND_ATTACK;
        playerAnimator.SetBool("isToStand", true);
        playerAnimator.SetBool("isToWalk", false);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", true);
        playerAnimator.SetBool("isToRun", false);
	}
	private void toStateAutoWalkBackwardNotAttack(){
		playerCurrentState = STATE_AUTO_WALK_BACKWARD_NOT_ATTACK;
        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", false);
        playerAnimator.SetBool("isToBackward", true);
        playerAnimator.SetBool("isToAttack", false);
        playerAnimator.SetBool("isToRun", true);
	}
	private void toStateAutoWalkBackwardAttack(){
		playerCurrentState = STATE_AUTO_WALK_BACKWARD_ATTACK;
        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", false);
        playerAnimator.SetBool("isToBackward", true);
        playerAnimator.SetBool("isToAttack", true);
        playerAnimator.SetBool("isToRun", false);
	}

	private void toStateAutoLockEnemyWalkForward(){
		playerCurrentState = STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK;
        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", true);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", true);
        playerAnimator.SetBool("isToRun", false);
	}
	/// <summary>
	/// Does nothing unless the hero is within 0.2 in z of its site's auto point, so a caller may
	/// stay in its current state after calling this.
	/// </summary>
	private void toStateAutoLockEnemyStand(){
	
		if(!isNeerPlayerSitePosition()){
			return;
		}
		playerCurrentState = STATE_AUTO_STAND_LOCK_ENEMY_ATTACK;
        playerAnimator.SetBool("isToStand", true);
        playerAnimator.SetBool("isToWalk", false);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", true);
        playerAnimator.SetBool("isToRun", false);
	}
	private void toStateAutoLockEnemyWalkBackward(){
		playerCurrentState = STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK;
        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", false);
        playerAnimator.SetBool("isToBackward", true);
        playerAnimator.SetBool("isToAttack", true);
        playerAnimator.SetBool("isToRun", false);
	}
	/// <summary>
	/// Uses the walk-attack bools. stateAutoForceFollowLogic then pulls the side hero back toward
	/// the middle hero.
	/// </summary>
	private void toStateForceFollow(){
		playerCurrentState = STATE_AUTO_FORCE_FOLLOW;
        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", true);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", true);
        playerAnimator.SetBool("isToRun", false);
	}

    /// <summary>
    /// Starts both jump clips in the same frame. jumpTimeCount restarts so that stateAutoJumpLogic
    /// waits 0.3 s before checking whether layer 0 has left jumpDown.
    /// </summary>
    private void toStateAutoJump()
    {
        playerCurrentState = STATE_AUTO_JUMP;
        playerAnimator.Play(ani_jumpDownState);
        playerAnimator.Play(ani_jumpUpState);

		jumpTimeCount = 0f;
    }
    /// <summary>
    /// Clears the transition bools and plays the revive clips while the animator is briefly
    /// disabled and re-enabled. STATE_REVIVE then blocks control until stateReviveLogic sees the
    /// clip end.
    /// </summary>
    private void toStateRevive()
    {
		playerAnimator.SetBool("isToStand", false);
		playerAnimator.SetBool("isToWalk", false);
		playerAnimator.SetBool("isToBackward", false);
		playerAnimator.SetBool("isToAttack", false);
		playerAnimator.SetBool("isToRun", false);
		playerAnimator.enabled = false;



        playerCurrentState = STATE_REVIVE;
        playerAnimator.Play(ani_reviveDownState);
        playerAnimator.Play(ani_reviveUpState);

		playerAnimator.enabled = true;
    }
    /// <summary>
    /// UI and manager are told which site died before playerSite becomes 0. Clearing it first would
    /// report site 0. stateDeadLogic later destroys the object.
    /// </summary>
    private void toStateDead()
    {
		playerAnimator.SetBool("isToStand", false);
		playerAnimator.SetBool("isToWalk", false);
		playerAnimator.SetBool("isToBackward", false);
		playerAnimator.SetBool("isToAttack", false);
		playerAnimator.SetBool("isToRun", false);
		playerAnimator.enabled = false;


		
		playerCurrentState = STATE_DEAD;
		playerAnimator.Play (ani_deadDownState);
		playerAnimator.Play (ani_deadUpState);

		playerAnimator.enabled = true;

		ownShadow.SetActive (false);
		jumpUiLogic.toStateHide ();
        playerUiManager.Static.toPlayerDead(playerSite);
        playerManagerScript.Static.toPlayerDead(playerSite);
        playerSite = 0;
    }



	// Use this for initialization
	void Start () {
        // Runs once before the first Update this component receives.
        toFirstBegin();
    }





    /// <summary>
    /// Sets up buffs, shooting bounds and the animator. The animator is the first one found on this
    /// object or its children. The state is left at GAME_BEGIN and SP at READY with no charge.
    /// </summary>
    void toFirstBegin()
    {
        hurtAttackPowerAdd = new HurtAttackPowerAdd();
        hurtAttackSpeedAdd = new HurtAttackSpeedAdd();
        killEnemyAttackPowerAdd = new KillEnemyAttackPowerAdd();
        killEnemyAttackSpeedAdd = new KillEnemyAttackSpeedAdd();


        SITE_MIDDLE_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin() + 0.5f;
        SITE_MIDDLE_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax() - 0.5f;
        SITE_LEFT_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin();
        SITE_LEFT_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax() - 1.0f;
        SITE_RIGHT_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin() + 1.0f;
        SITE_RIGHT_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax();
        
        playerAnimator = gameObject.GetComponentInChildren<Animator>();
        toStateGameBegin();

        currentSpValueCount = 0f;
        isSpCanMove = false;
        spStateNow = SP_ATTACK_STATE_READY;
    }
    void toStateGameBegin()
    {
        playerCurrentState = STATE_GAME_BEGIN;
    }



    // Update is called once per frame
    void Update () {
		// While the game is not playing, timers, anger, drift and movement all freeze.
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}
		runGameLogic (Time.deltaTime);
	}

	/// <summary>
	/// States run by animation or events (big skill, dead, revive, jump, SP) are left untouched.
	/// Under auto control, a manual attack state becomes auto walk forward. Under manual control,
	/// any state that judgePlayerIsManualState does not accept becomes manual walk-forward attack,
	/// and this check repeats every frame.
	/// </summary>
	private void playerControlLogic(float timePassed){
		if (playerCurrentState == STATE_BIG_SKILL_ACTION) {
			return;
		}
		if (playerCurrentState == STATE_DEAD) {
			return;
		}
		if (playerCurrentState == STATE_REVIVE) {
			return;
		}
		if (playerCurrentState == STATE_AUTO_JUMP) {
			return;
		}
		if (playerCurrentState == STATE_SP_ACTION) {
			return;
		}
		if(playerManagerScript.Static.getIsAutoControl()){
			if(judgePlayerIsManualState()){
				toStateAutoWalkForwardNotAttack ();
			}
		}else if(!judgePlayerIsManualState()){
			toStateManualWalkForewardAttack ();
		}
	}
	/// <summary>
	/// Only the three manual attack codes count. The NOT_ATTACK manual codes return false.
	/// </summary>
	private bool judgePlayerIsManualState(){
		if(playerCurrentState == STATE_MANUAL_WALK_FOREWARD_ATTACK
		   ||playerCurrentState == STATE_MANUAL_STAND_ATTACK
		   ||playerCurrentState == STATE_MANUAL_WALK_BACKWARD_ATTACK){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Reloads attack, HP totals, attack speed and crit from the information manager, keeping
	/// current HP, then pushes the attack speed to the animator and the jump fill time to the jump
	/// UI. Before initHeroValueInfo it does nothing.
	/// </summary>
	public void toRecountHeroValueInfo(){
		if (heroValueInfo == null){
			return;
		}
		heroValueInfo.setHeroBasicAttack (HeroPlayerInformationManager.Static.getHeroBasicAttack (heroId));
		heroValueInfo.setExtraAddAttack ( HeroPlayerInformationManager.Static.getHeroExtraAttack (heroId) );
		heroValueInfo.setEffectAttackAddPercent ( 0f );
		
		heroValueInfo.setHeroBasicTotalHp(  HeroPlayerInformationManager.Static.getHeroBasicTotalHp (heroId));
		heroValueInfo.setExtraAddHp (  HeroPlayerInformationManager.Static.getHeroExtraHp (heroId));

		heroValueInfo.setAttackAnimatorSpeedBasicValue (  HeroPlayerInformationManager.Static.getAttackAnimatorSpeedBasicValue (heroId));
		heroValueInfo.setAttackAnimatorSpeedAddPercent ( HeroPlayerInformationManager.Static.getAttackAnimatorSpeedExtraValue (heroId));
		
		heroValueInfo.setCritBasicPercent (  HeroPlayerInformationManager.Static.getCritBasicPercent (heroId));
		heroValueInfo.setCritAddPercent (  HeroPlayerInformationManager.Static.getCritExtraPercent (heroId));

		playerAnimator.SetFloat("speedAttack", heroValueInfo.getAttackAnimatorSpeed());

		toRecalculateHeroValue ();
	}
	/// <summary>
	/// A zero delta, such as when the time scale is 0, skips the whole frame. The order matters:
	/// shared timers and control first, then the drift back by map speed, then the state handler,
	/// then the clamp and publish of the position, and last the blend from the final x.
	/// </summary>
	private void runGameLogic(float timePassed){
		if (timePassed == 0) {
			return;
		}

		// The stat reload is skipped in both auto walk-forward-not-attack states.
		if (playerCurrentState != STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP && playerCurrentState != STATE_AUTO_WALK_FORWARD_NOT_ATTACK) {
			toRecountHeroValueInfo ();
		}

		angerLogic (timePassed);
		bulletCreateLogic (timePassed);
		playerControlLogic (timePassed);
		// Moves the hero back in z by the map speed. Handlers that should hold their place call
		// moveWithMapMoveLogic to cancel it. Example: map speed 2 and dt 0.02 give -0.04 and then
		// +0.04, so the net change is 0.
		mapMoveLogic (timePassed);
		spAttackLogic (timePassed);
		gameBuffLogic (timePassed);
		switch (playerCurrentState) {
			case STATE_MANUAL_WALK_FOREWARD_ATTACK:
				stateManualWalkForwardAttackLogic (timePassed);
				break;
        case STATE_MANUAL_WALK_FOREWARD_NOT_ATTACK:
            stateManualWalkForwardNotAttackLogic(timePassed);
            break;
        case STATE_MANUAL_STAND_ATTACK:
				stateManualStandAttackLogic (timePassed);
				break;
        case STATE_MANUAL_STAND_NOT_ATTACK:
            stateManualStandNotAttackLogic(timePassed);
            break;
        case STATE_MANUAL_WALK_BACKWARD_ATTACK:
				stateManualWalkBackwardAttackLogic (timePassed);
				break;
            case STATE_MANUAL_WALK_BACKWARD_NOT_ATTACK:
                stateManualWalkBackwardNotAttackLogic(timePassed);
                break;



                // After the approach, once the map has stopped and the hero is near its site z, it
                // tries to lock and stand.
                case STATE_AUTO_WALK_FORWARD_NOT_ATTACK:
				stateAutoWalkForwardNotAttackLogic (timePassed);
                    walkAnimationSpeedAdjust();
			if(!MapMoveManager.Static.getIsMapMoving()&&isNeerPlayerSitePosition()){
				toStateAutoLockEnemyStand ();
			}
			break;
		case STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP:
			stateAutoWalkForwardNotAttackSpLogic (timePassed);
                    walkAnimationSpeedAdjust();
			// Here only the map check is made; toStateAutoLockEnemyStand applies the nearness test
			// itself.
			if(!MapMoveManager.Static.getIsMapMoving()){
				toStateAutoLockEnemyStand ();
			}
			break;

		case STATE_AUTO_WALK_FORWARD_ATTACK:
			stateAutoWalkForwardAttackLogic (timePassed);
			break;
        case STATE_AUTO_STAND_NOT_ATTACK:
            stateAutoStandNotAttackLogic(timePassed);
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
				stateSpActionLogic(timePassed);
				break;

        case STATE_DEAD:
            stateDeadLogic(timePassed);
            break;
        case STATE_REVIVE:
            stateReviveLogic(timePassed);
            break;
        default:
			break;

		}
		// Runs after the handler so that the other heroes read this hero's clamped position for
		// this frame.
		toCheckPlayerPosition ();
		blendAnimatorLogic (timePassed);

	}
	/// <summary>
	/// targetValue is -1, 0 or 1 by the direction of x motion since the last frame. The blend steps
	/// toward it by blendChangeSpeed * dt and snaps when within one step. Example: at dt 0.05 the
	/// step is 0.2, so going from 0 to 1 takes 5 frames. The result times the formation's blend
	/// rate goes to "speedT".
	/// </summary>
	private void blendAnimatorLogic(float timePassed){

		if(transform.position.x < blendPositionLastFrameX){
			targetValue = -1;
		}else if(transform.position.x > blendPositionLastFrameX){
			targetValue = 1;
		}else{
			targetValue = 0;
		}
		float addValue = blendChangeSpeed * timePassed;
		float judgeValue =  Mathf.Abs (targetValue - currentBlendValue);
		if(judgeValue <= addValue){
			currentBlendValue = targetValue;
			playerAnimator.SetFloat ("speedT", currentBlendValue * DalmebexPlayerFormationInfo.Static.getBlendRate());
		}else{
			if(currentBlendValue < targetValue){
				currentBlendValue += addValue;
			}else{
				currentBlendValue -= addValue;
			}
			playerAnimator.SetFloat ("speedT", currentBlendValue * DalmebexPlayerFormationInfo.Static.getBlendRate());
		}

		blendPositionLastFrameX = transform.position.x;
	}
	/// <summary>
	/// Cancels the drift, then closes a site-dependent fraction of the gap to the follow point. The
	/// distance moved plus |mapSpeed * dt|, divided by dt, is the apparent speed. Example: 0.03
	/// moved plus map speed 2 at dt 0.02 gives (0.03 + 0.04) / 0.02 = 3.5, so the rate is 1.0.
	/// </summary>
	private void stateManualWalkForwardAttackLogic(float timePassed){
		moveWithMapMoveLogic (timePassed);

		Vector3 followPosition = DalmebexPlayerFormationInfo.Static.getFollowPosition (playerSite);		

		Vector3 currentPosition = transform.position;
		Vector3 eachPosition = followPosition - transform.position;
		if(playerSite == 2){
			float value = timePassed / leftFollowNeedTime;
			transform.position += new Vector3 (eachPosition.x * value, 
			                                  eachPosition.y * value, 
			                                  eachPosition.z * value);

		}else if(playerSite == 3){
			float value = timePassed / rightFollowNeedTime;
			transform.position += new Vector3 (eachPosition.x * value, 
			                                  eachPosition.y * value, 
			                                  eachPosition.z * value);
		}else if(playerSite == 1){
			float value = timePassed / middleFollowNeedTime;
			transform.position += new Vector3 (eachPosition.x * value, 
			                                  eachPosition.y * value, 
			                                  eachPosition.z * value);
		}


		float eachDis = Vector3.Distance (currentPosition, transform.position);
		float speed = (eachDis + Mathf.Abs( MapMoveManager.Static.getMapMoveSpeed () * timePassed)) / timePassed;
		float rate = speed / WALK_FORWARD_ACTION_SPEED;

		if(rate > WALK_ANIMATION_SPEED_MAX){
			rate = WALK_ANIMATION_SPEED_MAX;
		}
		if(rate<WALK_ANIMATION_SPEED_MIN){
			rate = WALK_ANIMATION_SPEED_MIN;
		}

		playerAnimator.SetFloat ("speedWalk", rate );
		int mapState = getMapState (MapMoveManager.Static.getMapMoveSpeed ());

		// eachPosition was measured before this frame's move, so arrival is judged on the gap at
		// the start of the frame.
		if(Vector3.Distance(eachPosition, Vector3.zero) < followReachPositionDis && mapState == MAP_STOP){
			toStateManualStandAttack ();
		}else if(Vector3.Distance(eachPosition, Vector3.zero) < followReachPositionDis && mapState == MAP_BACKWARD){
			toStateManualWalkBackwardAttack ();
		}

	}
    void stateManualWalkForwardNotAttackLogic(float timePassed)
    {

    }

	/// <summary>
	/// The map direction is handled first. The final check sends any hero more than 0.01 from the
	/// follow point to walk-forward attack, which overrides a backward choice made above in the
	/// same frame.
	/// </summary>
	void stateManualStandAttackLogic(float timePassed){
		int mapState = getMapState (MapMoveManager.Static.getMapMoveSpeed ());
		if(mapState == MAP_BACKWARD){
			toStateManualWalkBackwardAttack ();
		}else if(mapState == MAP_FORWARD){
			playerAnimator.Play(ani_walkState);
			toStateManualWalkForewardAttack ();
		}
		Vector3 followPosition = DalmebexPlayerFormationInfo.Static.getFollowPosition (playerSite);		
		Vector3 eachPosition = followPosition - transform.position;
		if (Vector3.Distance (eachPosition, Vector3.zero) > followReachPositionDis) {
			toStateManualWalkForewardAttack ();

		}
	}
    void stateManualStandNotAttackLogic(float timePassed)
    {

    }
	/// <summary>
	/// Here the map term in eachDis is signed, not absolute. If the follow point is reachable this
	/// frame, the hero snaps and then picks its state by map direction. Otherwise it moves part way
	/// and returns in walk-forward attack. Example: gap 0.3, map speed -1, dt 0.02 and dx 0.2 give
	/// eachDis 0.28, speed 0.84 and needTime 0.33, so 6% of the gap (0.018) is moved.
	/// </summary>
	void stateManualWalkBackwardAttackLogic(float timePassed){

		Vector3 followPosition = DalmebexPlayerFormationInfo.Static.getFollowPosition (playerSite);
		Vector3 currentPosition =  transform.position;

		//计算 玩家 现在 到 跟随点 的 位置。
		float eachDis = Vector3.Distance (followPosition, currentPosition) + MapMoveManager.Static.getMapMoveSpeed () * timePassed;
		//利用现在的速度。 来推算 自己到 跟随点 需要的 时间。
		float speed = AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs (followPosition.x- transform.position.x );
		float needTime = eachDis / speed;
		//如果 所需要的时间 小于 每一帧的时间。 那么这一帧 就直接到位。 
		if (needTime <= timePassed) {
			transform.position = followPosition;
			float passMove = Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)/timePassed;
			float rate = passMove / speed;
			if(rate > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX){
				rate = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
				
			}
			
			if(rate < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN){
				rate = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedBackward", rate);
		} else {
			Vector3 eachPosition = followPosition - currentPosition;
			Vector3 targetPosition = eachPosition * (timePassed / needTime);

			//计算 这每一帧会 移动位置 = 传送带 + 自己。
			float eachPositionDis = Vector3.Distance(  targetPosition,Vector3.zero);
			float passMove = (eachPositionDis + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed))/timePassed;
			float rate = passMove / speed;

			if(rate > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX){
				rate = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
				
			}
			
			if(rate < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN){
				rate = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedBackward", rate);

			transform.position += targetPosition;
			toStateManualWalkForewardAttack ();
			return;
		}


		int mapState = getMapState (MapMoveManager.Static.getMapMoveSpeed ());
		if(mapState == MAP_STOP){
			toStateManualStandAttack ();
		}else if(mapState == MAP_FORWARD){
			toStateManualWalkForewardAttack();
		}
	}

    void stateManualWalkBackwardNotAttackLogic(float timePassed)
    {

    }

	
	/// <summary>
	/// Snaps straight to the site's auto point each frame, which also overrides the drift from
	/// mapMoveLogic. It then locks onto an enemy in range using the shared decision.
	/// </summary>
	private void stateAutoWalkForwardNotAttackSpLogic(float timePassed){

		Vector3 followPosition = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite (playerSite);
		transform.position = followPosition;

        
		bool isHaveEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope (gameObject.transform.position.z);
		if(isHaveEnemy){
			int judgeResult = getResultToJudgeSwitchWhichLockEnemyState();
			if(judgeResult == RESULT_NEED_FOLLOW){
				toStateAutoLockEnemyWalkForward();
			}else if(judgeResult == RESULT_NEED_STAND){
				toStateAutoLockEnemyStand();
			}else if(judgeResult == RESULT_NEED_BACKWARD){
				toStateAutoLockEnemyWalkBackward();
			}
		}


	}

	/// <summary>
	/// Example: gap 0.5 at 2 units/s gives needTime 0.25, so at dt 0.02 the hero moves 8% (0.04).
	/// On arrival it snaps, switches to the SP variant and returns early, so drift cancelling, the
	/// enemy check and the right-site spacing are skipped for that frame.
	/// </summary>
	private void stateAutoWalkForwardNotAttackLogic(float timePassed){

		Vector3 followPosition = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite (playerSite);
		Vector3 currentPosition =  transform.position;

		//计算 玩家 现在 到 跟随点 的 位置。
		float eachDis = Vector3.Distance (followPosition, currentPosition);
		//利用现在的速度。 来推算 自己到 跟随点 需要的 时间。
		float needTime = eachDis / AUTO_WalkForward_SPEED;
		//如果 所需要的时间 小于 每一帧的时间。 那么这一帧 就直接到位。 
		if (needTime <= timePassed) {
			transform.position = followPosition;
			float passMove = Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)/timePassed;
			float rate = passMove / WALK_FORWARD_ACTION_SPEED;
			if(rate > WALK_ANIMATION_SPEED_MAX){
				rate = WALK_ANIMATION_SPEED_MAX;

			}

			if(rate < WALK_ANIMATION_SPEED_MIN){
				rate = WALK_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedWalk", rate);
			toStateAutoWalkForwardNotAttackSp ();
			return;
		} else {
			Vector3 eachPosition = followPosition - currentPosition;
			Vector3 targetPosition = eachPosition * (timePassed / needTime);

			//计算 这每一帧会 移动位置 = 传送带 + 自己。
			float eachPositionDis = Vector3.Distance( targetPosition, Vector3.zero);
			float passMove = (eachPositionDis + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed))/timePassed;
			float rate = passMove / WALK_FORWARD_ACTION_SPEED;
			if(rate > WALK_ANIMATION_SPEED_MAX){
				rate = WALK_ANIMATION_SPEED_MAX;
				
			}
			
			if(rate < WALK_ANIMATION_SPEED_MIN){
				rate = WALK_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedWalk", rate);

			transform.position += targetPosition;
		}

		moveWithMapMoveLogic (timePassed);

		bool isHaveEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope (gameObject.transform.position.z);
		if(isHaveEnemy){
			int judgeResult = getResultToJudgeSwitchWhichLockEnemyState();
			if(judgeResult == RESULT_NEED_FOLLOW){
				toStateAutoLockEnemyWalkForward();
			}else if(judgeResult == RESULT_NEED_STAND){
				toStateAutoLockEnemyStand();
			}else if(judgeResult == RESULT_NEED_BACKWARD){
				toStateAutoLockEnemyWalkBackward();
			}
		}

		rightPlayerLogic (currentPosition, timePassed);
	}


	private void stateAutoWalkForwardLockEnemyAttackLogic(float timePassed){


			

		// The target x comes from the enemy through the site's best-shot clamp, y is 0 and z is
		// the formation's shooting z for the current x.
		Vector3 targetVector = EnemyInfoManager.Static.getEnemyTarget (transform.position);
		float bestShootPositionX = getBestShootPositionX (targetVector.x);
		Vector3 bestShootPositonVector = new Vector3(bestShootPositionX,0.0f,DalmebexPlayerFormationInfo.Static.getShootPositoinZ (playerSite, transform.position.x));



		Vector3 followPosition = bestShootPositonVector;
		Vector3 currentPosition =  transform.position;
		
		//计算 玩家 现在 到 跟随点 的 位置。
		float eachDis = Vector3.Distance (followPosition, currentPosition) + MapMoveManager.Static.getMapMoveSpeed () * timePassed;
		//利用现在的速度。 来推算 自己到 跟随点 需要的 时间。
		float needTime = eachDis / AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED;
		//如果 所需要的时间 小于 每一帧的时间。 那么这一帧 就直接到位。 
		if (needTime <= timePassed) {
			transform.position = followPosition;
			float passMove = Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)/timePassed;
			float rate = passMove / AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED;
			if(rate > AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX){
				rate = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
				
			}
			
			if(rate < AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN){
				rate = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedWalk", rate);
		} else {
			Vector3 eachPosition = followPosition - currentPosition;
			Vector3 targetPosition = eachPosition * (timePassed / needTime);


			//计算 这每一帧会 移动位置 = 传送带 + 自己。
			float eachPositionDis = Vector3.Distance(  targetPosition,Vector3.zero);
			float passMove = (eachPositionDis + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed))/timePassed;
			float rate = passMove / AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED;
			
			if(rate > AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX){
				rate = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
				
			}
			
			if(rate < AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN){
				rate = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}

			playerAnimator.SetFloat ("speedWalk", rate);
			transform.position += targetPosition;
		}



		moveWithMapMoveLogic (timePassed);
		bool isHaveEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope (gameObject.transform.position.z);
		if(isHaveEnemy){
			int judgeResult = getResultToJudgeSwitchWhichLockEnemyState();
			// On FOLLOW the hero stays in this state. With no enemy in scope it goes back to the
			// auto walk.
			if(judgeResult == RESULT_NEED_FOLLOW){
			}else if(judgeResult == RESULT_NEED_STAND){
				if(isNeerPlayerSitePosition()){
					toStateAutoLockEnemyStand();
				}

			}else if(judgeResult == RESULT_NEED_BACKWARD){
				toStateAutoLockEnemyWalkBackward();
			}
		}else{
			toStateAutoWalkForwardNotAttack();
		}


		rightPlayerLogic (currentPosition, timePassed);

		// Runs after the other transitions, so the force-follow distance rule can override them.
		judgeForceFollowLogic ();
	}
	/// <summary>
	/// This handler moves nothing, so the hero drifts with the map through mapMoveLogic. FOLLOW
	/// restarts the walk clip before walking. BACKWARD is taken only when the z error exceeds 0.5.
	/// With no enemy, the hero waits while a big skill is pending.
	/// </summary>
	private void stateAutoStandLockEnemyAttackLogic(float timePass){

		bool isHaveEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope (gameObject.transform.position.z);
		if(isHaveEnemy){
			int judgeResult = getResultToJudgeSwitchWhichLockEnemyState();
			if(judgeResult == RESULT_NEED_FOLLOW){
				playerAnimator.Play(ani_walkState);
				toStateAutoLockEnemyWalkForward();
			}else if(judgeResult == RESULT_NEED_STAND){
			}else if(judgeResult == RESULT_NEED_BACKWARD){

				float disZ = Mathf.Abs (transform.position.z - DalmebexPlayerFormationInfo.Static.getShootPositoinZ (playerSite,transform.position.x));
				if(disZ > AUTO_STAND_LOCK_ENEMY_MOVE_DIS_SCOPE ){
					toStateAutoLockEnemyWalkBackward();
				}
			}
		}else{
			if(!MapMoveManager.Static.getIsBigSkillWaiting()){
				toStateAutoWalkForwardNotAttack();
			}
		}

		judgeForceFollowLogic ();
	}


	

	/// <summary>
	/// Same approach as lock-enemy forward, but with the gap-based speed. Example: dx 1 gives 0.6 +
	/// 1.2 = 1.8 units/s. BACKWARD keeps this state.
	/// </summary>
	private void stateAutoWalkBackwardLockEnemyAttackLogic(float timePassed){


		Vector3 targetVector = EnemyInfoManager.Static.getEnemyTarget (transform.position);
		float bestShootPositionX = getBestShootPositionX (targetVector.x);
		Vector3 bestShootPositonVector = new Vector3(bestShootPositionX,0.0f,DalmebexPlayerFormationInfo.Static.getShootPositoinZ (playerSite, transform.position.x));


		
		
		Vector3 followPosition = bestShootPositonVector;
		Vector3 currentPosition =  transform.position;
		
		//计算 玩家 现在 到 跟随点 的 位置。
		float eachDis = Vector3.Distance (followPosition, currentPosition)+ MapMoveManager.Static.getMapMoveSpeed () * timePassed;
		//利用现在的速度。 来推算 自己到 跟随点 需要的 时间。
		float speed =  AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs(bestShootPositonVector.x - transform.position.x);
		float needTime = eachDis / speed;
		//如果 所需要的时间 小于 每一帧的时间。 那么这一帧 就直接到位。 
		if (needTime <= timePassed) {
			transform.position = followPosition;
			float passMove = Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)/timePassed;
			float rate = passMove / speed;
			if(rate > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX){
				rate = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
				
			}
			
			if(rate < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN){
				rate = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedBackward", rate);
		} else {
			Vector3 eachPosition = followPosition - currentPosition;
			Vector3 targetPosition = eachPosition * (timePassed / needTime);

			//计算 这每一帧会 移动位置 = 传送带 + 自己。
			float eachPositionDis = Vector3.Distance(  targetPosition,Vector3.zero);
			float passMove = (eachPositionDis + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed))/timePassed;
			float rate = passMove / speed;

			
			if(rate > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX){
				rate = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
				
			}
			
			if(rate < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN){
				rate = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedBackward", rate);
			transform.position += targetPosition;
		}

		bool isHaveEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope (gameObject.transform.position.z);
		if(isHaveEnemy){
			int judgeResult = getResultToJudgeSwitchWhichLockEnemyState();
			if(judgeResult == RESULT_NEED_FOLLOW){
				toStateAutoLockEnemyWalkForward();
			}else if(judgeResult == RESULT_NEED_STAND){
				toStateAutoLockEnemyStand();
			}else if(judgeResult == RESULT_NEED_BACKWARD){
			}
		}else{
			toStateAutoWalkForwardNotAttack();
		}


		judgeForceFollowLogic ();
	}
	





	/// <summary>
	/// A map that is not moving counts as STOP whatever speed is passed in. Otherwise the speed is
	/// compared with the two thresholds.
	/// </summary>
	private int getMapState(float speed){
		if(!MapMoveManager.Static.getIsMapMoving()){
			return MAP_STOP;
		}
		else if(speed < mapBackwardSpeed){
			return MAP_BACKWARD;
		}else if(speed > mapForwardSpeed){
			return MAP_FORWARD;
		}else{
			return MAP_STOP;
		}
	}

	/// <summary>
	/// While the map moves, its direction decides. When it is stopped: within standScope, stand;
	/// behind the site's auto z, back up; otherwise follow. getMapState returns only its three
	/// codes, so the final return is not reached.
	/// </summary>
	private int getResultToJudgeSwitchWhichLockEnemyState(){
		Vector3 targetVector = EnemyInfoManager.Static.getEnemyTarget (transform.position);
		float bestShootPositionX = getBestShootPositionX (targetVector.x);

		float bestShootX = Mathf.Abs (bestShootPositionX- transform.position.x);


        

		int mapState = getMapState (MapMoveManager.Static.getMapMoveSpeed ());
		if(mapState == MAP_STOP){
			if(bestShootX < standScope){
				return RESULT_NEED_STAND;
			}else if(transform.position.z < DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite).z ){
                return RESULT_NEED_BACKWARD;
			}else{
				return RESULT_NEED_FOLLOW;
			}
		}else if(mapState == MAP_FORWARD){
			return RESULT_NEED_FOLLOW;
		}else if(mapState == MAP_BACKWARD){
            return RESULT_NEED_BACKWARD;
		}
		return 1;
	}

	/// <summary>
	///根据 左中右 和 敌人x位置 来调整自己的最佳射击位置。 
	/// </summary>
	/// <returns>The best shoot position x.</returns>
	/// <param name="xP">Xp.</param>
	private float getBestShootPositionX(float xP){
		// Example with a road of -2..2 and enemy x 1.8: middle clamps to 1.5; left tries 1.3 and
		// clamps to 1.0; right tries 2.3 and clamps to 2.0. Site 0 returns the enemy x unchanged.
		float result = xP;
		if (playerSite == 1) {
			result = xP;
			if(result < SITE_MIDDLE_BEST_SHOOT_X_MIN){
				result = SITE_MIDDLE_BEST_SHOOT_X_MIN;
			}else if(result > SITE_MIDDLE_BEST_SHOOT_X_MAX){
				result = SITE_MIDDLE_BEST_SHOOT_X_MAX;
			}
		} else if (playerSite == 2) {
			result = xP - 0.5f;
			if(result < SITE_LEFT_BEST_SHOOT_X_MIN){
				result = SITE_LEFT_BEST_SHOOT_X_MIN;
			}else if(result > SITE_LEFT_BEST_SHOOT_X_MAX){
				result = SITE_LEFT_BEST_SHOOT_X_MAX;
			}
		} else if (playerSite == 3) {
			result = xP + 0.5f;
			if(result < SITE_RIGHT_BEST_SHOOT_X_MIN){
				result = SITE_RIGHT_BEST_SHOOT_X_MIN;
			}else if(result > SITE_RIGHT_BEST_SHOOT_X_MAX){
				result = SITE_RIGHT_BEST_SHOOT_X_MAX;
			}
		}

		return result;
	}


	/// <summary>
	/// The target is the middle hero's x plus 0.8 for the right site or minus 0.8 for the left, at
	/// the middle hero's z with y 0, approached at 4 units/s. The state ends when the hero is
	/// within 1.28 in x of the middle hero.
	/// </summary>
	private void stateAutoForceFollowLogic(float timePassed){
			float needdis = followDis * 0.5f;
		float middleX = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ().x;
		if(playerSite == 3){
			middleX = middleX + needdis;
		}
		else if(playerSite == 2){
			middleX = middleX - needdis;
		}
	

		Vector3 followPosition = new Vector3(middleX, 0.0f, DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ().z);
		Vector3 currentPosition =  transform.position;
		
		//计算 玩家 现在 到 跟随点 的 位置。
		float eachDis = Vector3.Distance (followPosition, currentPosition);
		//利用现在的速度。 来推算 自己到 跟随点 需要的 时间。
		float needTime = eachDis / (AUTO_WalkForward_SPEED * 2);
		//如果 所需要的时间 小于 每一帧的时间。 那么这一帧 就直接到位。 
		if (needTime <= timePassed) {
			transform.position = followPosition;
			float passMove = Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)/timePassed;
			float rate = passMove / WALK_FORWARD_ACTION_SPEED;
			if(rate > WALK_ANIMATION_SPEED_MAX){
				rate = WALK_ANIMATION_SPEED_MAX;
				
			}
			
			if(rate < WALK_ANIMATION_SPEED_MIN){
				rate = WALK_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedWalk", rate);
		} else {
			Vector3 eachPosition = followPosition - currentPosition;
			Vector3 targetPosition = eachPosition * (timePassed / needTime);
			
			
			//计算 这每一帧会 移动位置 = 传送带 + 自己。
			float eachPositionDis = Vector3.Distance(  targetPosition,Vector3.zero);
			float passMove = (eachPositionDis + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed))/timePassed;
			float rate = passMove / WALK_FORWARD_ACTION_SPEED;
			if(rate > WALK_ANIMATION_SPEED_MAX){
				rate = WALK_ANIMATION_SPEED_MAX;
				
			}
			
			if(rate < WALK_ANIMATION_SPEED_MIN){
				rate = WALK_ANIMATION_SPEED_MIN;
			}

			playerAnimator.SetFloat ("speedWalk", rate);
			transform.position += targetPosition;
		}

		float dd = Mathf.Abs(transform.position.x - DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().x);
		if(dd < followDis * 0.8f){
			toStateAutoLockEnemyWalkForward();
		}
	}
	/// <summary>
	/// Approaches the site's auto point at the plain forward speed. No state change is made here.
	/// </summary>
	private void stateAutoWalkForwardAttackLogic(float timePassed){

		Vector3 followPosition = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite (playerSite);
		Vector3 currentPosition =  transform.position;
		
		//计算 玩家 现在 到 跟随点 的 位置。
		float eachDis = Vector3.Distance (followPosition, currentPosition);
		//利用现在的速度。 来推算 自己到 跟随点 需要的 时间。
		float needTime = eachDis / AUTO_WalkForward_SPEED;
		//如果 所需要的时间 小于 每一帧的时间。 那么这一帧 就直接到位。 
		if (needTime <= timePassed) {
			transform.position = followPosition;
			float passMove = Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)/timePassed;
			float rate = passMove / WALK_FORWARD_ACTION_SPEED;
			if(rate > WALK_ANIMATION_SPEED_MAX){
				rate = WALK_ANIMATION_SPEED_MAX;
				
			}
			
			if(rate < WALK_ANIMATION_SPEED_MIN){
				rate = WALK_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedWalk", rate);
		} else {
			Vector3 eachPosition = followPosition - currentPosition;
			Vector3 targetPosition = eachPosition * (timePassed / needTime);
			
			
			//计算 这每一帧会 移动位置 = 传送带 + 自己。
			float eachPositionDis = Vector3.Distance(  targetPosition,Vector3.zero);
			float passMove = (eachPositionDis + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed))/timePassed;
			float rate = passMove / WALK_FORWARD_ACTION_SPEED;
			if(rate > WALK_ANIMATION_SPEED_MAX){
				rate = WALK_ANIMATION_SPEED_MAX;
				
			}
			
			if(rate < WALK_ANIMATION_SPEED_MIN){
				rate = WALK_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedWalk", rate);
			transform.position += targetPosition;
		}







		rightPlayerLogic (currentPosition, timePassed);
	}

	/// <summary>
	/// Only the right site is affected. It moves +x at 1 unit/s while within 0.6 of the left hero's
	/// published position. lastPosition is not read.
	/// </summary>
	private void rightPlayerLogic(Vector3 lastPosition, float timePassed){
		if (playerSite == 3 && Vector3.Distance(transform.position , DalmebexPlayerFormationInfo.Static.getLeftPlayerCurrentPosition()) < LEFT_SITE_AND_RIGHT_SITE_MIN_DIS) {
				transform.position += new Vector3(1.0f * timePassed, 0.0f, 0f);
		}
	}

	private void stateAutoStandNotAttackLogic(float timePassed){
	}
	private void stateAutoStandAttackLogic(float timePassed){
	}
	/// <summary>
	/// Only z moves, toward the site's auto z, because the target keeps the current x and y. When
	/// the target is reached, the rate is the raw |map speed| with a floor of 0.5; otherwise it is
	/// the apparent speed divided by 2.0.
	/// </summary>
	private void stateAutoWalkBackwardNotAttackLogic(float timePassed){


		//由于站着不动 要后移， 所以 目标位置的z坐标要得到 自动跟随点位置的 z坐标
		Vector3 followPosition = new Vector3 ( transform.position.x, transform.position.y, DalmebexPlayerFormationInfo.Static.getAutoPositionBySite (playerSite).z);


		Vector3 currentPosition =  transform.position;
		
		//计算 玩家 现在 到 跟随点 的 位置。
		float eachDis = Vector3.Distance (followPosition, currentPosition);
		//利用现在的速度。 来推算 自己到 跟随点 需要的 时间。
		float needTime = eachDis / AUTO_WalkBackward_SPEED;
		//如果 所需要的时间 小于 每一帧的时间。 那么这一帧 就直接到位。 
		if (needTime <= timePassed) {
			transform.position = followPosition;
			float passMove = Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)/timePassed;
			float rate = passMove;

			if(rate < BACKWARD_ANIMATION_SPEED_MIN){
				rate = BACKWARD_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedBackward", rate);
		} else {
			Vector3 eachPosition = followPosition - currentPosition;
			Vector3 targetPosition = eachPosition * (timePassed / needTime);
			
			//计算 这每一帧会 移动位置 = 传送带 + 自己。
			float eachPositionDis = Vector3.Distance(  targetPosition,Vector3.zero);
			float passMove = (eachPositionDis + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed))/timePassed;
			float rate = passMove / WALK_BACKWARD_ACTION_SPEED;
		
			if(rate < BACKWARD_ANIMATION_SPEED_MIN){
				rate = BACKWARD_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedBackward", rate);
			transform.position += targetPosition;
		}

		rightPlayerLogic (currentPosition, timePassed);

	}
	/// <summary>
	/// followPosition.x equals the current x, so the gap term adds 0 and the speed here is the 0.6
	/// base.
	/// </summary>
	private void stateAutoWalkBackwardAttackLogic(float timePassed){

		//由于站着不动 要后移， 所以 目标位置的z坐标要得到 自动跟随点位置的 z坐标
		Vector3 followPosition = new Vector3 ( transform.position.x, transform.position.y, DalmebexPlayerFormationInfo.Static.getAutoPositionBySite (playerSite).z);
		Vector3 currentPosition =  transform.position;


		float eachDis = Vector3.Distance (followPosition, currentPosition) ;

		float speed =  AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs(followPosition.x - transform.position.x);
		float needTime = eachDis / speed;
		//如果 所需要的时间 小于 每一帧的时间。 那么这一帧 就直接到位。 
		if (needTime <= timePassed) {
			transform.position = followPosition;
			float passMove = Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed)/timePassed;
			float rate = passMove;

			if(rate < BACKWARD_ANIMATION_SPEED_MIN){
				rate = BACKWARD_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedBackward", rate);
		} else {
			Vector3 eachPosition = followPosition - currentPosition;
			Vector3 targetPosition = eachPosition * (timePassed / needTime);
			
			//计算 这每一帧会 移动位置 = 传送带 + 自己。
			float eachPositionDis = Vector3.Distance(  targetPosition,Vector3.zero);
			float passMove = (eachPositionDis + Mathf.Abs (MapMoveManager.Static.getMapMoveSpeed () * timePassed))/timePassed;
			float rate = passMove / WALK_BACKWARD_ACTION_SPEED;
		
			if(rate < BACKWARD_ANIMATION_SPEED_MIN){
				rate = BACKWARD_ANIMATION_SPEED_MIN;
			}
			playerAnimator.SetFloat ("speedBackward", rate);
			transform.position += targetPosition;
		}


		rightPlayerLogic (currentPosition, timePassed);


	}


	/// <summary>
	/// While isSpCanMove is set, the drift from mapMoveLogic is cancelled so the hero holds its z.
	/// toSpBeginStand clears the flag.
	/// </summary>
	private void stateSpActionLogic(float timePassed){
		if(isSpCanMove){
			transform.position += new Vector3 (0f, 0f, MapMoveManager.Static.getMapMoveSpeed () * timePassed);
		}

	}
    /// <summary>
    /// The object is destroyed once the layer-0 clip reaches normalizedTime 1.0.
    /// </summary>
    private void stateDeadLogic(float timePassed)
    {
        if (playerAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// When the revive clip ends, the hero jumps toward the centre: left if x &gt; 0, otherwise
    /// right. The jump UI waits 1 s. Entering STATE_AUTO_JUMP ends the revive state.
    /// </summary>
    private void stateReviveLogic(float timePassed)
    {
        if (playerAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
        {
            if (transform.position.x > 0)
            {
                toJumpLeft();
            }
            else
            {
                toJumpRight();
            }
			jumpUiLogic.toStateWait (1f);
        }

    }

    /// <summary>
    /// The hero holds its z against the drift and slides in x, clamped to the road. After 0.3 s,
    /// once layer 0 has left jumpDown, it goes back to the auto walk.
    /// </summary>
    private void stateAutoJumpLogic(float timePassed)
    {
		jumpTimeCount += timePassed;
		transform.position += new Vector3 (0f, 0f, MapMoveManager.Static.getMapMoveSpeed () * timePassed);

		float newX = transform.position.x + jumpCurrentSpeedX * timePassed;

		if(newX > playerManagerScript.getRoadScopeMax()){
			newX = playerManagerScript.getRoadScopeMax();
		}else if(newX < playerManagerScript.getRoadScopeMin()){
			newX = playerManagerScript.getRoadScopeMin();
		}

		transform.position = new Vector3 (newX, transform.position.y, transform.position.z);

		if(jumpTimeCount > 0.3f){
			if(playerAnimator.GetCurrentAnimatorStateInfo(0).shortNameHash != ani_jumpDownState){
				toStateAutoWalkForwardNotAttack ();
			}
		}
    }



	/// <summary>
	/// Applies only to side heroes in the three lock-enemy states, and switches them to force
	/// follow past 1.6 from the middle hero's x.
	/// </summary>
	private void judgeForceFollowLogic(){

		if (playerSite == 3 || playerSite == 2 ) {
			if(playerCurrentState == STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK
			   || playerCurrentState == STATE_AUTO_STAND_LOCK_ENEMY_ATTACK
			   || playerCurrentState == STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK ){
				float judgeValue = Mathf.Abs (transform.position.x - DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ().x);
				if (judgeValue > followDis) {
					toStateForceFollow ();
					return;
				}
			}
		}

	}



	/// <summary>
	/// Charge is added only in attack states and scales with the skill-101 level through the time
	/// needed. Example: a needTime of 10 s fills the charge after 10 s spent in attack states.
	/// There is no upper cap.
	/// </summary>
	private void spAttackLogic(float timePassed){
        switch (playerCurrentState)
        {
		case STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK:
		case STATE_AUTO_STAND_LOCK_ENEMY_ATTACK:
		case STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK:
		case STATE_MANUAL_WALK_FOREWARD_ATTACK:
		case STATE_MANUAL_STAND_ATTACK:
		case STATE_MANUAL_WALK_BACKWARD_ATTACK:
		case STATE_AUTO_WALK_FORWARD_ATTACK:
		case STATE_AUTO_STAND_ATTACK:
		case STATE_AUTO_WALK_BACKWARD_ATTACK:
			int spLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId, 101);
			float needTime = GameValueTools.Static.getSpAttackNeedTime(heroId, spLevel);
			currentSpValueCount += (timePassed / needTime);
                break;
        }



	}
	private void mapMoveLogic(float timePassed){
		transform.position += new Vector3 (0f, 0f, -MapMoveManager.Static.getMapMoveSpeed () * timePassed);
	}
	private void moveWithMapMoveLogic(float timePassed){
		
		transform.position += new Vector3 (0f, 0f, MapMoveManager.Static.getMapMoveSpeed () * timePassed);
	}
	
	/// <summary>
	/// Clamps x to the road before publishing, so the stored formation position is inside the road.
	/// Site 0 publishes nothing.
	/// </summary>
	private void toCheckPlayerPosition(){
		float x = transform.position.x;
		if (x > playerManagerScript.getRoadScopeMax ()) {
			transform.position = new Vector3 (playerManagerScript.getRoadScopeMax (), transform.position.y, transform.position.z);
		} else if (x < playerManagerScript.getRoadScopeMin ()) {
			transform.position = new Vector3 (playerManagerScript.getRoadScopeMin (), transform.position.y, transform.position.z);
		}

		switch (playerSite) {
		case 2:
			DalmebexPlayerFormationInfo.Static.setLeftPlayerCurrentPosition (transform.position);
			break;
		case 1:
			DalmebexPlayerFormationInfo.Static.setMiddlePlayerCurrentPosition (transform.position);
			break;
		case 3:
			DalmebexPlayerFormationInfo.Static.setRightPlayerCurrentPosition (transform.position);
			break;
		}

		
	}
	/// <summary>
	/// Nothing happens until the move tutorial is done. When full, the UI flag is sent again every
	/// frame. Otherwise, after the cooling delay, anger adds dt / needtime and stops at 1. Example:
	/// a needtime of 20 fills 23 s after a big skill, counting the 3 s delay.
	/// </summary>
	private void angerLogic(float timePassed){
		if(!DalmebexGameSaveManager.Static.getIsFinishTeachingPlayerMove()){
			return;
		}
		
		if (isAngerFull) {
			playerUiManager.Static.setPlayerAngerIsFull (playerSite, true);
			return;
		}
		currentAngerCoolingTime -= timePassed;
		if(currentAngerCoolingTime > 0){
			return;
		}
		int angerLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel (heroId, 103);
		float needtime = GameValueTools.Static.getAngerFullNeedTime (heroId, angerLevel);
		currentAngerValue += timePassed / needtime;
		if (currentAngerValue >= 1) {
			currentAngerValue = 1f;
			isAngerFull = true;
			playerUiManager.Static.setPlayerAngerIsFull (playerSite, true);
		}
		playerUiManager.Static.toSetPlayerUiAnger (playerSite, currentAngerValue);
	}
	/// <summary>
	/// Compares z only, with a 0.2 tolerance against the site's auto point.
	/// </summary>
	private bool isNeerPlayerSitePosition(){
		
		if (Mathf.Abs (DalmebexPlayerFormationInfo.Static.getAutoPositionBySite (playerSite).z - transform.position.z) < 0.2f){
			return true;
		}
		return false;
	}


	/// <summary>
	/// Ticks each buff timer and copies its value into the stats every frame, so an expired buff
	/// writes 0.
	/// </summary>
	private void gameBuffLogic(float timePassed){
		if (heroValueInfo == null) {
			return;
		}
		hurtAttackPowerAdd.runGameLogic (timePassed);
		heroValueInfo.setHurtAttackPowerPercentAdd (hurtAttackPowerAdd.value);

		hurtAttackSpeedAdd.runGameLogic (timePassed);
		heroValueInfo.setHurtAttackSpeedPercentAdd (hurtAttackSpeedAdd.value);

		killEnemyAttackPowerAdd.runGameLogic (timePassed);
		heroValueInfo.setKillEnemyAttackPowerPercentAdd (killEnemyAttackPowerAdd.value);

		killEnemyAttackSpeedAdd.runGameLogic (timePassed);
		heroValueInfo.setKillEnemyAttackSpeedPercentAdd (killEnemyAttackSpeedAdd.value);
	}




	private void bulletCreateLogic(float timePassed){
		bulletCreateTime1 += timePassed;
		bulletCreateTime2 += timePassed;
		bulletBigSkillCreateTime += timePassed;
	}



	/// <summary>
	/// Skipped during the big skill or death. Otherwise it creates the charge effect 0.4 above and
	/// 0.2 behind the hero, parented so that it moves with the hero.
	/// </summary>
	private void toCreateEffectXuLi(){
        if (playerCurrentState == STATE_BIG_SKILL_ACTION)
        {
            return;
        }
        if (playerCurrentState == STATE_DEAD)
        {
            return;
        }
		GameObject newObject = Instantiate (effectXuli)as GameObject;
		newObject.transform.position = transform.position + new Vector3 (0f, 0.4f, -0.2f);
		newObject.transform.parent = transform;
		newObject.transform.rotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
	}
	/// <summary>
	/// If the big skill is running, the hero returns to READY and keeps the charge, so it can try
	/// again later. Random.Range(0,100)/100 gives a fraction to compare with the bullet-clear
	/// chance; a chance of 0.25 clears about a quarter of the time. The charge is reset and the SP
	/// state and animation start.
	/// </summary>
	private void toCreateEffectSpAttack(){
        if (playerCurrentState == STATE_BIG_SKILL_ACTION)
        {
            spStateNow = SP_ATTACK_STATE_READY;
            return;
        }
        if (playerCurrentState == STATE_DEAD)
        {
            return;
        }

		if(Random.Range(0f, 100f) / 100f < heroValueInfo.getSpAttackDeleteBulletPercent()){
			EnemyBulletCreator.Static.toClearAllBullet();
		}

		currentSpValueCount = 0;
		spStateNow = SP_ATTACK_STATE_READY;
		playerCurrentState = STATE_SP_ACTION;
		isSpCanMove = true;

		playerAnimator.Play (ani_spActionDown);
		playerAnimator.Play (ani_spActionUp);

		// The SP bullets share this angle. It starts at 0 here and each SP bullet adds 5.
		spBulletAngle = 0f;
		spBulletEachAddAngle = 5f;

		zhuZhuXiaMusic.Static.toPlayZzxstunt ();

	}
	/// <summary>
	/// Needs a full charge and READY. It schedules the charge effect after 0.05 s
	/// (middleFollowNeedTime reused as the delay) and the attack after 1.2 s, and sets XULI until
	/// then.
	/// </summary>
	public void toAttackSpJudge(){
		if (currentSpValueCount >= 1f && spStateNow == SP_ATTACK_STATE_READY) {
			spStateNow = SP_ATTACK_STATE_XULI;
			Invoke("toCreateEffectXuLi",middleFollowNeedTime);

			Invoke("toCreateEffectSpAttack", 1.2f);
		}
	}
	/// <summary>
	/// Calls within 0.1 s of the last bullet-1 shot are dropped.
	/// </summary>
	public void toCreateBullet1(){

		if(bulletCreateTime1 < 0.1f){
			return;
		}
		bulletCreateTime1 = 0f;
		

		toCreateBulletType1A ();

	}
	public void toCreateBullet2(){
		if(bulletCreateTime2 < 0.1f){
			return;
		}
		bulletCreateTime2 = 0f;

		toCreateBulletType2A ();
	}
	/// <summary>
	/// Aims by default 20 units ahead with random x and y jitter; an enemy target replaces that
	/// aim. Crit is rolled as a fraction against getCritPercent. Both control branches pass the
	/// same arguments.
	/// </summary>
	public void toCreateBulletType1A(){

        if (playerSite == 1)
        {
            zhuZhuXiaMusic.Static.toPlayZzxatk();
        }


		Vector3 newTarget = new Vector3(transform.position.x + BULLET_1_CREATE_POSITION_X + Random.Range(-0.3f, 0.3f), transform.position.y + BULLET_1_CREATE_POSITION_Y + Random.Range(0.0f, 1.0f), transform.position.z + BULLET_1_CREATE_POSITION_Z  + 20f);


		if(EnemyInfoManager.Static.isHaveEnemyTarget (transform.position)){
			newTarget = EnemyInfoManager.Static.getEnemyTarget (transform.position);
		}

		bool isHaveCrit = false;
		if(Random.Range (0f, 100f) / 100f < heroValueInfo.getCritPercent()){
			isHaveCrit = true;
		}

		if(playerManagerScript.Static.getIsAutoControl()){
            PlayerBulletCreator.Static.toCreateBulletHero01Left(
				new Vector3(transform.position.x + BULLET_1_CREATE_POSITION_X, transform.position.y + BULLET_1_CREATE_POSITION_Y,transform.position.z + BULLET_1_CREATE_POSITION_Z ),
			    newTarget,
				heroValueInfo.getAttackValue(),
			    1,
			    isHaveCrit);
		}else{
            PlayerBulletCreator.Static.toCreateBulletHero01Left(
				new Vector3(transform.position.x + BULLET_1_CREATE_POSITION_X, transform.position.y+BULLET_1_CREATE_POSITION_Y,transform.position.z + BULLET_1_CREATE_POSITION_Z),
			    newTarget,
				heroValueInfo.getAttackValue(),
			    1,
			    isHaveCrit);
		}

	}
	
	/// <summary>
	/// Same as bullet 1, but from the left muzzle offset and through the right-hand creator.
	/// </summary>
	private void toCreateBulletType2A(){

        if (playerSite == 1)
        {
            zhuZhuXiaMusic.Static.toPlayZzxatk();
        }

		Vector3 newTarget = new Vector3(transform.position.x + BULLET_2_CREATE_POSITION_X + Random.Range (-0.3f, 0.3f), transform.position.y + BULLET_2_CREATE_POSITION_Y + Random.Range (0.0f, 1.0f), transform.position.z + BULLET_2_CREATE_POSITION_Z + 20f);
		
		
		if(EnemyInfoManager.Static.isHaveEnemyTarget (transform.position)){
			newTarget = EnemyInfoManager.Static.getEnemyTarget (transform.position);
		}
		
		bool isHaveCrit = false;
		if(Random.Range (0f, 100f) / 100f < heroValueInfo.getCritPercent()){
			isHaveCrit = true;
		}
		
		if(playerManagerScript.Static.getIsAutoControl()){
            PlayerBulletCreator.Static.toCreateBulletHero01Right(
				new Vector3(transform.position.x + BULLET_2_CREATE_POSITION_X, transform.position.y + BULLET_2_CREATE_POSITION_Y,transform.position.z + BULLET_2_CREATE_POSITION_Z),
			    newTarget,
				heroValueInfo.getAttackValue(),
			    1,
			    isHaveCrit);
		}else{
            PlayerBulletCreator.Static.toCreateBulletHero01Right(
				new Vector3(transform.position.x + BULLET_2_CREATE_POSITION_X, transform.position.y+BULLET_2_CREATE_POSITION_Y,transform.position.z + BULLET_2_CREATE_POSITION_Z),
			    newTarget,
				heroValueInfo.getAttackValue(),
			    1,
			    isHaveCrit);
		}
		
	}


    


	/// <summary>
	/// Ignored in big skill, dead, jump and revive. Dodging is automatic when the jump UI is in
	/// state 1, control is auto and the state allows jumping; otherwise it comes from a
	/// jump-complete chance roll. The hero jumps away from the bullet's x. A hit applies the
	/// element-adjusted power times the wound percent. Example: 80 after elements at wound 0.5
	/// takes 40 HP.
	/// </summary>
	public void toColliderJump(Collider other){
        if (playerCurrentState == STATE_BIG_SKILL_ACTION)
        {
            return;
        }
        if (playerCurrentState == STATE_DEAD)
        {
            return;
        }
        if (playerCurrentState == STATE_AUTO_JUMP)
        {
            return;
        }
        if (playerCurrentState == STATE_REVIVE)
        {
            return;
        }
        
		EnemyBulletInfo info  = other.gameObject.GetComponent<EnemyBulletInfo> ();
		if(jumpUiLogic.getCurrentState() == 1 && playerManagerScript.Static.getIsAutoControl() && judgeIsCanJump()){
			if(other.transform.position.x > transform.position.x){
				toJumpLeft();
			}else{
				toJumpRight();
			}
			jumpUiLogic.toStateWait (1f);
		}else{
			if(Random.Range(0f, 100f) / 100f < heroValueInfo.getJumpCompletePercent()){
				if(other.transform.position.x > transform.position.x){
					toJumpLeft();
				}else{
					toJumpRight();
				}
				jumpUiLogic.toStateWait (1f);
			}else{
				float power = info.power;
				int elementValue = info.elementValue;
				float judgeValue;
				judgeValue = FiveElementsManager.Static.getAttackValue (power, elementValue, ownFiveElement);
				judgeValue *= heroValueInfo.getWoundPercent();
				heroValueInfo.setCurrentHp (heroValueInfo.getCurrentHp () - judgeValue);
                //寻找 身上 的 碰撞挡子 特效
                PlayerBulletColliderManager.Static.toHandleEnemyBulletCollider(other);

				// At zero HP, equipment that allows revive refills HP and starts the revive.
				// Otherwise HP is set to 0, the UI bar is updated and the hero dies.
				if (heroValueInfo.getCurrentHp () <= 0) {
					if(heroExtraEquipment.judgeIsCanRevive()){
						heroValueInfo.setCurrentHp(heroValueInfo.getTotalHp());
						playerUiManager.Static.toSetPlayerUiHp(playerSite,heroValueInfo.getCurrentHp()/heroValueInfo.getTotalHp());
						toStateRevive ();
					}else{
						heroValueInfo.setCurrentHp (0);
						playerUiManager.Static.toSetPlayerUiHp (playerSite, heroValueInfo.getCurrentHp () / heroValueInfo.getTotalHp ());
						toStateDead ();
					}
				} else {
					playerUiManager.Static.toSetPlayerUiHp (playerSite, heroValueInfo.getCurrentHp () / heroValueInfo.getTotalHp ());
					receiveMessageHurt ();
					zhuZhuXiaMusic.Static.toPlayZzxhurt ();
				}
			}

		}
	}

	/// <summary>
	/// The jump state is set first, then a random leftward speed between -1.68 and -0.72.
	/// </summary>
	private void toJumpLeft(){
        zhuZhuXiaMusic.Static.toPlayzzxjump();
		toStateAutoJump ();
		jumpCurrentSpeedX = - jumpSpeedX * Random.Range (0.6f ,1.4f);
	}
	private void toJumpRight(){
        zhuZhuXiaMusic.Static.toPlayzzxjump();
		toStateAutoJump ();
		jumpCurrentSpeedX = jumpSpeedX * Random.Range (0.6f, 1.4f);
    }
	/// <summary>
	/// Jumping is allowed in every auto state and SP. It is refused in manual, game-begin, jump,
	/// revive, dead and big-skill states.
	/// </summary>
	private bool judgeIsCanJump(){

		if(playerCurrentState == STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP
		    ||playerCurrentState == STATE_AUTO_WALK_FORWARD_NOT_ATTACK
		   ||playerCurrentState == STATE_AUTO_WALK_FORWARD_ATTACK
		   ||playerCurrentState == STATE_AUTO_STAND_NOT_ATTACK
		   ||playerCurrentState == STATE_AUTO_STAND_ATTACK
		   ||playerCurrentState == STATE_AUTO_WALK_BACKWARD_NOT_ATTACK 
		   ||playerCurrentState == STATE_AUTO_WALK_BACKWARD_ATTACK
		   ||playerCurrentState == STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK
		   ||playerCurrentState == STATE_AUTO_STAND_LOCK_ENEMY_ATTACK
		   ||playerCurrentState == STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK
		   ||playerCurrentState == STATE_AUTO_FORCE_FOLLOW
		   ||playerCurrentState == STATE_SP_ACTION){
			return true;
		}

		return false;
	}

	
	/// <summary>
	/// The order matters: the state first, then the equipment, then fresh stats with HP full, then
	/// the stage-begin hook. toGameStart and toGameTeachingMove also restart the walk and run
	/// clips.
	/// </summary>
	public void toGameStartNextStageSameMap(){
		toStateAutoWalkForwardNotAttack ();
		resetHeroExtraEquipment ();
		initHeroValueInfo ();

		receiveMessageStageBegin ();

	}

	public void toGameTeachingMove(){
		playerAnimator.Play(ani_walkState);
        playerAnimator.Play(ani_runState);
        toStateAutoWalkForwardNotAttack();
		resetHeroExtraEquipment ();
		initHeroValueInfo ();

        

		receiveMessageStageBegin ();

	}

	public void toGameStart(){
		playerAnimator.Play(ani_walkState);
        playerAnimator.Play(ani_runState);
        toStateAutoWalkForwardNotAttack();
		resetHeroExtraEquipment ();
		initHeroValueInfo ();
        

		receiveMessageStageBegin ();
	}

	/// <summary>
	/// Fills HP to the current total and updates the UI ratio, which is then 1.
	/// </summary>
	public void toFullPlayerHp(){
		heroValueInfo.setCurrentHp (heroValueInfo.getTotalHp ());
		playerUiManager.Static.toSetPlayerUiHp (playerSite, heroValueInfo.getCurrentHp () / heroValueInfo.getTotalHp ());
	}




	/// <summary>
	/// Re-syncs layer-1 run with layer-0 walk when their normalizedTime differs by more than 0.1.
	/// normalizedTime counts loops, so walk at 3.25 against run at 2.25 differs by 1 and run is
	/// restarted at 3.25.
	/// </summary>
	private void walkAnimationSpeedAdjust(){

		if (playerAnimator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_walkState) {
			if (playerAnimator.GetCurrentAnimatorStateInfo (1).shortNameHash == ani_runState) {
				float judgeValue = Mathf.Abs (
					playerAnimator.GetCurrentAnimatorStateInfo (0).normalizedTime - playerAnimator.GetCurrentAnimatorStateInfo (1).normalizedTime);
				if (judgeValue > 0.1f) {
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
	/// Acts only during SP. It restarts the walk and attack clips by name, then returns to
	/// lock-enemy walk or manual walk-attack depending on control mode.
	/// </summary>
	public void toSpActionEnd(){
		if(playerCurrentState == STATE_SP_ACTION){
			playerAnimator.Play ("walk");
			playerAnimator.Play ("attack");
			if(playerManagerScript.Static.getIsAutoControl()){
				toStateAutoLockEnemyWalkForward ();
			}else{
				toStateManualWalkForewardAttack ();
			}
		}
	}
	public void toSpBeginStand(){
		if(playerCurrentState == STATE_SP_ACTION){
			isSpCanMove = false;
		}
	}
	/// <summary>
	/// The aim is 20 units ahead at a height of 0.4. If an enemy target is higher, its y and z are
	/// used while the hero's own x is kept. Damage is attack times the skill-1 rate. Example: calls
	/// L, R, L fire at angles 0, 5 and 10.
	/// </summary>
	public void toCreateSpBulletL(){
		Vector3 enemyPosition = new Vector3 (transform.position.x, transform.position.y + 0.4f, transform.position.z + 20f);
		if (EnemyInfoManager.Static.isHaveEnemyTarget (transform.position)) {
			Vector3 newVector = EnemyInfoManager.Static.getEnemyTarget (transform.position);
			if(newVector.y > enemyPosition.y){
				enemyPosition = new Vector3(enemyPosition.x, newVector.y , newVector.z);
			}
		}

		int skillLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel (heroId, 1);
		float eachPower = GameValueTools.Static.getTeShuJiPowerRate (heroId, skillLevel);
		
		PlayerBulletCreator.Static.toCreateBulletHero01SpL (new Vector3 (
			transform.position.x,
			transform.position.y + 0.4f,
			transform.position.z + 0.5f),
		                                                    enemyPosition,
		                                                    spBulletAngle,
				heroValueInfo.getAttackValue() * eachPower,
		                                                    ownFiveElement);
		spBulletAngle += spBulletEachAddAngle;
	}
	public void toCreateSpBulletR(){
		
		Vector3 enemyPosition = new Vector3 (transform.position.x, transform.position.y + 0.4f, transform.position.z + 20f);
		if (EnemyInfoManager.Static.isHaveEnemyTarget (transform.position)) {
			Vector3 newVector = EnemyInfoManager.Static.getEnemyTarget (transform.position);
			if(newVector.y > enemyPosition.y){
				enemyPosition = new Vector3(enemyPosition.x, newVector.y , newVector.z);
			}
		}
		
		int skillLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel (heroId, 1);
		float eachPower = GameValueTools.Static.getTeShuJiPowerRate (heroId, skillLevel);
		
		PlayerBulletCreator.Static.toCreateBulletHero01SpR (new Vector3 (
			transform.position.x,
			transform.position.y + 0.4f,
			transform.position.z + 0.5f),
		                                                    enemyPosition,
		                                                    spBulletAngle,
				heroValueInfo.getAttackValue() * eachPower,
		                                                    ownFiveElement);
		spBulletAngle += spBulletEachAddAngle;
	}
	/// <summary>
	/// Refused when dead. It empties anger and restarts the 3 s cooling, then schedules the extra
	/// effect after the manager's delay for this hero.
	/// </summary>
	public void toStateBigSkill(){
		if (playerCurrentState == STATE_DEAD) {
			return;
		}

		playerAnimator.Play(ani_bigSkillUp);
		playerAnimator.Play(ani_bigSkillDown);
		playerCurrentState = STATE_BIG_SKILL_ACTION;

        

		isAngerFull = false;
		currentAngerValue = 0;
		currentAngerCoolingTime = 3f;
		Invoke ("playExtraEffect", ExtraEffectManager.Static.getExtraEffectDelayTime (heroId));
        zhuZhuXiaMusic.Static.toPlayZzxkill01();
	}
	public void toBigSkillCameraMove(){
		camerFollowScript.Static.toPlayerBigSkillActionEnd ();
	}
	/// <summary>
	/// At most one effect per 0.1 s. It is created at the fixed world point (0, 0, 8) with damage
	/// equal to attack times the skill-3 rate.
	/// </summary>
	public void toBigSkillEffectCreate(){
		if(bulletBigSkillCreateTime <= 0.1f){
			return;
		}
		bulletBigSkillCreateTime = 0f;
		int skillLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel (heroId, 3);
		float judgeValue = GameValueTools.Static.getBigSkillPowerRate (heroId, skillLevel);
		GameEffectCreator.Static.toCreateEffectHero01BigSkill (new Vector3 (0f, 0f, 8.0f), heroValueInfo.getAttackValue () * judgeValue);
	}
	/// <summary>
	/// Sets the stand-attack state directly, without the nearness test in
	/// toStateAutoLockEnemyStand, then resets the first child's local rotation and position.
	/// </summary>
	public void toBigSkillActionEnd(){
		playerAnimator.Play (ani_standState);
		playerAnimator.Play (ani_attackState);
		if(playerManagerScript.Static.getIsAutoControl()){
			playerCurrentState = STATE_AUTO_STAND_LOCK_ENEMY_ATTACK;
            playerAnimator.SetBool("isToStand", true);
            playerAnimator.SetBool("isToWalk", false);
            playerAnimator.SetBool("isToBackward", false);
            playerAnimator.SetBool("isToAttack", true);
            playerAnimator.SetBool("isToRun", false);
		}else{
			playerCurrentState = STATE_MANUAL_STAND_ATTACK;
            playerAnimator.SetBool("isToStand", true);
            playerAnimator.SetBool("isToWalk", false);
            playerAnimator.SetBool("isToBackward", false);
            playerAnimator.SetBool("isToAttack", true);
            playerAnimator.SetBool("isToRun", false);
		}

		gameObject.transform.GetChild (0).transform.localRotation = Quaternion.Euler (Vector3.zero);
		gameObject.transform.GetChild (0).transform.localPosition = Vector3.zero;
	}
	private void toBigSkillActionEndRecove(){
	}
	/// <summary>
	/// Restarts the walk and run clips and goes back to the auto walk. Stats and HP are left
	/// unchanged.
	/// </summary>
	public void toFuHuo(){
		playerAnimator.Play(ani_walkState);
        playerAnimator.Play(ani_runState);
        toStateAutoWalkForwardNotAttack();
	}

	/// <summary>
	/// Sends the jump-fill time for the skill-2 level to the jump UI. It is called every frame
	/// through toRecountHeroValueInfo.
	/// </summary>
	private void toRecalculateHeroValue(){
		int skillLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel (heroId, 2);
		float needTime = GameValueTools.Static.getJumpFullNeedTime (heroId, skillLevel);
		jumpUiLogic.setAddFullNeedTime (needTime);
	}

	public void receiveMessageStageBegin(){

	}
	private void receiveMessageHurt(){
		toJudgeBeAttackBuffEffect ();
		toJudgeBeAttackAngerAdd ();
		toJudgeBeAttackSpPercentAdd ();
		toJudgeBeAttackJumpPercentAdd ();
	}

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
	
	private void toJudgeBeAttackBuffEffect(){
		
	}

	private void toJudgeKillEnemyAngerAdd(){

	}
	private void toJudgeBeAttackAngerAdd(){

	}
	public void receiveMessageToKillOneEnemy(){

		toJudgeKillEnemyBuffEffect ();
		toJudgeKillEnemyAngerAdd ();
		toJudgeKillEnemySpPercentAdd ();
		toJudgeKillEnemyJumpPercentAdd ();
		toJudgeKillEnemyHpPercentAdd ();
	}

	private void toJudgeKillEnemyBuffEffect(){
		
	}


    
	/// <summary>
	/// Plays the death clips like toStateDead but does not notify the UI or manager and leaves
	/// playerSite as it is. stateDeadLogic still destroys the object after the clip.
	/// </summary>
	public void toTimeOver(){

		playerAnimator.SetBool("isToStand", false);
		playerAnimator.SetBool("isToWalk", false);
		playerAnimator.SetBool("isToBackward", false);
		playerAnimator.SetBool("isToAttack", false);
		playerAnimator.SetBool("isToRun", false);
		playerAnimator.enabled = false;

		playerCurrentState = STATE_DEAD;
		playerAnimator.Play (ani_deadDownState);
		playerAnimator.Play (ani_deadUpState);

		playerAnimator.enabled = true;

		ownShadow.SetActive (false);
		jumpUiLogic.toStateHide ();
	}

	/// <summary>
	/// Only the basic HP total and basic attack are reloaded. Current HP is left unchanged.
	/// </summary>
	public void toRefreshValue(){
		heroValueInfo.setHeroBasicTotalHp ( HeroPlayerInformationManager.Static.getHeroBasicTotalHp (heroId));
		heroValueInfo.setHeroBasicAttack (HeroPlayerInformationManager.Static.getHeroBasicAttack (heroId));
	}

	/// <summary>
	/// Attaches the manager's effect object for this hero under the hero at the manager's local
	/// offset.
	/// </summary>
	public void playExtraEffect(){
		GameObject newObject = ExtraEffectManager.Static.getExtraEffectMould (heroId);
		
		newObject.transform.parent = gameObject.transform;
		newObject.transform.localPosition = ExtraEffectManager.Static.getExtraEffectPosition (heroId);
	}


	/// <summary>
	/// A full anger bar is saved as 1 and any other value as its fraction.
	/// </summary>
	public void toSaveAngerValue(){
		if (isAngerFull) {
			playerManagerScript.Static.addAngerValue (heroId, 1f);
		} else {
			playerManagerScript.Static.addAngerValue (heroId, currentAngerValue);
		}
	}

	/// <summary>
	/// Restoring a value zeroes the cooling delay so charging resumes on the next frame. A value of
	/// 1 or more makes angerLogic set isAngerFull on that frame.
	/// </summary>
	public void setCurrentAngerValue(float valueP){
		currentAngerValue = valueP;
		currentAngerCoolingTime = 0f;
	}
	
}
