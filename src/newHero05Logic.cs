/*
 * Runs one hero (id 5) in a three-slot formation as a per-frame state machine. Update passes the
 * frame time to runGameLogic. That method refreshes stats, charges the anger and special meters,
 * applies or cancels the map's scroll on z, runs the handler for the code in playerCurrentState,
 * then clamps x to the road and publishes the position for the other slots. Each toState method
 * writes the state code and the Animator bools together, so logic and animation switch in one
 * step. Outside callers feed in bullet, special, big-skill, hit and stage-start events. Start and
 * setJumpUi must run before the start methods so the Animator, jump UI, equipment and
 * HeroValueInfo exist.
 */
using UnityEngine;

public class newHero05Logic : MonoBehaviour
{
    /// <summary>
    /// Key passed to the manager lookups below (stats, skill levels, equipment, slot registration,
    /// extra effect, saved anger), so all per-hero data this class reads is fetched under this one
    /// value.
    /// </summary>
    private const int heroId = 5;
    /// <summary>
    /// Element value given to each bullet-creator call here and to FiveElementsManager when damage
    /// from an enemy bullet is worked out.
    /// </summary>
    public const int ownFiveElement = 3;
    /// <summary>
    /// Filled by resetHeroExtraEquipment; toColliderJump asks it whether a lethal hit becomes a
    /// revive, so it must be set before the hero can take damage.
    /// </summary>
    private HeroExtraEquipment heroExtraEquipment;

    /// <summary>
    /// Current state code. runGameLogic's switch dispatches on the same numbers written as
    /// literals, so a changed constant must be changed there too. Codes 11–32 are manual-control
    /// states and 111–143 automatic ones; 151 and above are follow, jump, special, big skill, death
    /// and revive.
    /// </summary>
    public int playerCurrentState;

    /// <summary>
    /// Set by Start; runGameLogic has no case for it, so nothing state-specific happens until a
    /// start method or playerControlLogic moves the hero on.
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
    /// Null until initHeroValueInfo runs. gameBuffLogic and toRecountHeroValueInfo return early
    /// while it is null, but the bullet, damage and HP methods use it directly.
    /// </summary>
    private HeroValueInfo heroValueInfo;

    /// <summary>
    /// Timed bonuses created in toFirstBegin and ticked by gameBuffLogic, which copies each current
    /// value into heroValueInfo every frame.
    /// </summary>
    private HurtAttackPowerAdd hurtAttackPowerAdd;
    private HurtAttackSpeedAdd hurtAttackSpeedAdd;
    private KillEnemyAttackPowerAdd killEnemyAttackPowerAdd;
    private KillEnemyAttackSpeedAdd killEnemyAttackSpeedAdd;

    /// <summary>
    /// Timed bonus. toEffect stores a value with a 2 second timer, and runGameLogic counts the
    /// timer down and zeroes both when it runs out. A second toEffect replaces the value and
    /// restarts the full 2 seconds instead of adding to it.
    /// </summary>
    public class HurtAttackPowerAdd
    {
        public float timeCount;
        public float value;

        public HurtAttackPowerAdd()
        {
            timeCount = 0;
            value = 0;
        }

        /// <summary>
        /// Clamps at 0 and clears the bonus on the same frame the time runs out. For example, a
        /// timer of 0.01 and a 0.02 s frame leave timer 0 and value 0, not -0.01.
        /// </summary>
        public void runGameLogic(float timeP)
        {
            timeCount -= timeP;

            if (timeCount <= 0)
            {
                timeCount = 0;
                value = 0;
            }
        }

        public void toEffect(float valueP)
        {
            timeCount = 2;
            value = valueP;
        }
    }

    /// <summary>
    /// Same 2 second countdown and replace-on-toEffect rules as HurtAttackPowerAdd; gameBuffLogic
    /// passes its value to setHurtAttackSpeedPercentAdd.
    /// </summary>
    public class HurtAttackSpeedAdd
    {
        public float timeCount;
        public float value;

        public HurtAttackSpeedAdd()
        {
            timeCount = 0;
            value = 0;
        }

        public void runGameLogic(float timeP)
        {
            timeCount -= timeP;

            if (timeCount <= 0)
            {
                timeCount = 0;
                value = 0;
            }
        }

        public void toEffect(float valueP)
        {
            timeCount = 2;
            value = valueP;
        }
    }

    /// <summary>
    /// Same countdown as HurtAttackPowerAdd; its value goes to setKillEnemyAttackPowerPercentAdd
    /// each frame.
    /// </summary>
    public class KillEnemyAttackPowerAdd
    {
        public float timeCount;
        public float value;

        public KillEnemyAttackPowerAdd()
        {
            timeCount = 0;
            value = 0;
        }

        public void runGameLogic(float timeP)
        {
            timeCount -= timeP;

            if (timeCount <= 0)
            {
                timeCount = 0;
                value = 0;
            }
        }

        public void toEffect(float valueP)
        {
            timeCount = 2;
            value = valueP;
        }
    }

    /// <summary>
    /// Same countdown as HurtAttackPowerAdd; its value goes to setKillEnemyAttackSpeedPercentAdd
    /// each frame.
    /// </summary>
    public class KillEnemyAttackSpeedAdd
    {
        public float timeCount;
        public float value;

        public KillEnemyAttackSpeedAdd()
        {
            timeCount = 0;
            value = 0;
        }

        public void runGameLogic(float timeP)
        {
            timeCount -= timeP;

            if (timeCount <= 0)
            {
                timeCount = 0;
                value = 0;
            }
        }

        public void toEffect(float valueP)
        {
            timeCount = 2;
            value = valueP;
        }
    }

    /// <summary>
    /// Re-fetches the equipment record for this hero. Each start method calls it before
    /// initHeroValueInfo, so revive checks use the current equipment.
    /// </summary>
    public void resetHeroExtraEquipment()
    {
        heroExtraEquipment = HeroExtraEquipmentManager.Static.getHeroExtraEquipment(heroId);
    }

    /// <summary>
    /// Builds a new stat record from HeroPlayerInformationManager. Base and extra values come from
    /// the manager, each add/sub percentage set here starts at 0, and current HP starts at total
    /// HP. Replacing the object drops buff percentages from before until gameBuffLogic writes them
    /// again on the next frame.
    /// </summary>
    public void initHeroValueInfo()
    {
        heroValueInfo = new HeroValueInfo();

        heroValueInfo.setHeroBasicAttack(HeroPlayerInformationManager.Static.getHeroBasicAttack(heroId));
        heroValueInfo.setExtraAddAttack(HeroPlayerInformationManager.Static.getHeroExtraAttack(heroId));
        heroValueInfo.setEffectAttackAddPercent(0);

        heroValueInfo.setHeroBasicTotalHp(HeroPlayerInformationManager.Static.getHeroBasicTotalHp(heroId));
        heroValueInfo.setExtraAddHp(HeroPlayerInformationManager.Static.getHeroExtraHp(heroId));
        // Read after both HP setters, so the starting HP includes the extra HP.
        heroValueInfo.setCurrentHp(heroValueInfo.getTotalHp());
        heroValueInfo.setAttackAnimatorSpeedBasicValue(HeroPlayerInformationManager.Static.getAttackAnimatorSpeedBasicValue(heroId));
        heroValueInfo.setAttackAnimatorSpeedAddPercent(HeroPlayerInformationManager.Static.getAttackAnimatorSpeedExtraValue(heroId));

        heroValueInfo.setCritBasicPercent(HeroPlayerInformationManager.Static.getCritBasicPercent(heroId));
        heroValueInfo.setCritAddPercent(HeroPlayerInformationManager.Static.getCritExtraPercent(heroId));

        heroValueInfo.setAngerFullBasicNeedTime(HeroPlayerInformationManager.Static.getHeroAngerFullBasicNeedTime(heroId));
        heroValueInfo.setAngerFullTimeSpeedAddPercent(0);

        heroValueInfo.setSpAttackBasicNeedTime(HeroPlayerInformationManager.Static.getSpAttackBasicNeedTime(heroId));
        heroValueInfo.setSpAttackTimeSpeedAddPercent(0);

        heroValueInfo.setJumpBasicNeedTime(HeroPlayerInformationManager.Static.getJumpBasicNeedTime(heroId));
        heroValueInfo.setJumpTimeSpeedAddPercent(0);

        heroValueInfo.setCoinBasicValue(HeroPlayerInformationManager.Static.getCoinBasicValue(heroId));
        heroValueInfo.setCoinAddPercent(0);

        heroValueInfo.setWoundBasicPercent(HeroPlayerInformationManager.Static.getWoundBasicPercent(heroId));
        heroValueInfo.setWoundSubPercent(0);

        heroValueInfo.setJumpCompleteBasicPercent(HeroPlayerInformationManager.Static.getJumpCompleteBasicPercent(heroId));
        heroValueInfo.setJumpCompleteAddPercent(0);

        heroValueInfo.setSpAttackDeleteBulletBasicPercent(HeroPlayerInformationManager.Static.getSpAttackDeleteBulletBasicPercent(heroId));
        heroValueInfo.setSpAttackDeleteBulletAddPercent(0);
    }

    /// <summary>
    /// Formation slot: 1 middle, 2 left, 3 right, and 0 after toStateDead. The slot-keyed branches
    /// (follow offsets, shoot bounds, position publishing, spacing push) match only 1–3, so with 0
    /// they do nothing.
    /// </summary>
    public int playerSite;
    public GameObject ownShadow;

    /// <summary>
    /// Stores the slot and registers this hero id with playerManagerScript for it. Any other value
    /// is only stored. It does not move the hero, while the three methods below move it but do not
    /// register.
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
    /// Snaps the hero to the slot's auto position from DalmebexPlayerFormationInfo. The left and
    /// right variants do the same for slots 2 and 3.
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

    private Animator playerAnimator;

    /// <summary>
    /// Set only by setJumpUi. It is read for the dodge gate in toColliderJump, hidden on death, and
    /// given a fill time in toRecalculateHeroValue on every recount, so setJumpUi must run before
    /// stats start being recounted.
    /// </summary>
    private playerJumpUiLogic jumpUiLogic;
    private GameObject jumpUiObject;
    /// <summary>
    /// Prefab instantiated by toCreateEffectXuLi while a special attack charges.
    /// </summary>
    public GameObject effectXuli;

    public void setJumpUi(GameObject obj)
    {
        jumpUiObject = obj;
        jumpUiLogic = jumpUiObject.GetComponent<playerJumpUiLogic>();
    }

    /// <summary>
    /// Each toState method writes the state code and all five Animator bools, so no bool from the
    /// previous state lingers. Here: walking forward, attack on, run off.
    /// </summary>
    private void toStateManualWalkForewardAttack()
    {
        playerCurrentState = STATE_MANUAL_WALK_FOREWARD_ATTACK;

        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", true);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", true);
        playerAnimator.SetBool("isToRun", false);
    }

    /// <summary>
    /// Forward walk with run instead of attack; runGameLogic's case for this code does nothing.
    /// </summary>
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

    private void toStateManualStandAttack()
    {
        playerCurrentState = STATE_MANUAL_STAND_ATTACK;

        playerAnimator.SetBool("isToStand", true);
        playerAnimator.SetBool("isToWalk", false);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", true);
        playerAnimator.SetBool("isToRun", false);
    }

    private void toStateManualWalkBackwardAttack()
    {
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

    /// <summary>
    /// Same bool pattern as the manual run; code 111 gives this hero the slot-chasing handler in
    /// runGameLogic.
    /// </summary>
    private void toStateAutoWalkForwardNotAttack()
    {
        playerCurrentState = STATE_AUTO_WALK_FORWARD_NOT_ATTACK;

        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", true);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", false);
        playerAnimator.SetBool("isToRun", true);
    }

    /// <summary>
    /// Identical bools to state 111. Only the code differs, and that selects the snap-to-slot
    /// handler instead of the chasing one.
    /// </summary>
    private void toStateAutoWalkForwardNotAttackSp()
    {
        playerCurrentState = STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP;

        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", true);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", false);
        playerAnimator.SetBool("isToRun", true);
    }

    private void toStateAutoWalkForwardAttack()
    {
        playerCurrentState = STATE_AUTO_WALK_FORWARD_ATTACK;

        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", true);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", true);
        playerAnimator.SetBool("isToRun", false);
    }

    private void toStateAutoStandNotAttack()
    {
        playerCurrentState = STATE_AUTO_STAND_NOT_ATTACK;

        playerAnimator.SetBool("isToStand", true);
        playerAnimator.SetBool("isToWalk", false);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", false);
        playerAnimator.SetBool("isToRun", true);
    }

    private void toStateAutoStandAttack()
    {
        playerCurrentState = STATE_AUTO_STAND_ATTACK;

        playerAnimator.SetBool("isToStand", true);
        playerAnimator.SetBool("isToWalk", false);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", true);
        playerAnimator.SetBool("isToRun", false);
    }

    private void toStateAutoWalkBackwardNotAttack()
    {
        playerCurrentState = STATE_AUTO_WALK_BACKWARD_NOT_ATTACK;

        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", false);
        playerAnimator.SetBool("isToBackward", true);
        playerAnimator.SetBool("isToAttack", false);
        playerAnimator.SetBool("isToRun", true);
    }

    private void toStateAutoWalkBackwardAttack()
    {
        playerCurrentState = STATE_AUTO_WALK_BACKWARD_ATTACK;

        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", false);
        playerAnimator.SetBool("isToBackward", true);
        playerAnimator.SetBool("isToAttack", true);
        playerAnimator.SetBool("isToRun", false);
    }

    private void toStateAutoLockEnemyWalkForward()
    {
        playerCurrentState = STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK;

        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", true);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", true);
        playerAnimator.SetBool("isToRun", false);
    }

    /// <summary>
    /// Refuses the switch unless the hero's depth is within 0.2 of its slot. Callers may therefore
    /// call it every frame, and the state changes only once the hero has arrived.
    /// </summary>
    private void toStateAutoLockEnemyStand()
    {
        if (!isNeerPlayerSitePosition())
        {
            return;
        }
        playerCurrentState = STATE_AUTO_STAND_LOCK_ENEMY_ATTACK;

        playerAnimator.SetBool("isToStand", true);
        playerAnimator.SetBool("isToWalk", false);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", true);
        playerAnimator.SetBool("isToRun", false);
    }

    private void toStateAutoLockEnemyWalkBackward()
    {
        playerCurrentState = STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK;

        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", false);
        playerAnimator.SetBool("isToBackward", true);
        playerAnimator.SetBool("isToAttack", true);
        playerAnimator.SetBool("isToRun", false);
    }
    /// <summary>
    /// Uses the walking-attack bool pattern, so the hero keeps shooting while it catches up with
    /// the middle hero.
    /// </summary>
    private void toStateForceFollow()
    {
        playerCurrentState = STATE_AUTO_FORCE_FOLLOW;

        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", true);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", true);
        playerAnimator.SetBool("isToRun", false);
    }

    /// <summary>
    /// Hashes of Animator state names, computed once. Play takes them directly, and
    /// walkAnimationSpeedAdjust and stateAutoJumpLogic compare them with shortNameHash.
    /// </summary>
    private int ani_walkState = Animator.StringToHash("walk");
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

    /// <summary>
    /// Play without a layer index starts the first state with that name in whichever layer holds
    /// it, so the Down/Up pair sets both layers. jumpTimeCount restarts so stateAutoJumpLogic
    /// measures its 0.3 seconds from here.
    /// </summary>
    private void toStateAutoJump()
    {
        playerCurrentState = STATE_AUTO_JUMP;

        playerAnimator.Play(ani_jumpDownState);
        playerAnimator.Play(ani_jumpUpState);
        jumpTimeCount = 0;
    }

    /// <summary>
    /// Clears all five bools so no bool transition fires. The Animator is switched off while the
    /// state is set and both revive states are started, then switched on again. stateReviveLogic
    /// waits for layer 0 to finish before jumping.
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
    /// Same animation switch as toStateRevive, using the death states. It reports the slot to
    /// playerUiManager and playerManagerScript before clearing it to 0, because both calls need the
    /// old slot. stateDeadLogic destroys the object once layer 0 finishes.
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

        playerAnimator.Play(ani_deadDownState);
        playerAnimator.Play(ani_deadUpState);

        playerAnimator.enabled = true;

        ownShadow.SetActive(false);
        jumpUiLogic.toStateHide();

        playerUiManager.Static.toPlayerDead(playerSite);
        playerManagerScript.Static.toPlayerDead(playerSite);
        playerSite = 0;
    }

    // Use this for initialization
    void Start()
    {
        toFirstBegin();
    }

    /// <summary>
    /// Called once from Start. It creates the buffs, derives per-slot shooting x-bounds from the
    /// road scope, finds the Animator and resets the special meter. Example with a road scope of -2
    /// to 2: the middle slot shoots within -1.5..1.5, the left within -2..1, the right within
    /// -1..2.
    /// </summary>
    private void toFirstBegin()
    {
        hurtAttackPowerAdd = new HurtAttackPowerAdd();
        hurtAttackSpeedAdd = new HurtAttackSpeedAdd();
        killEnemyAttackPowerAdd = new KillEnemyAttackPowerAdd();
        killEnemyAttackSpeedAdd = new KillEnemyAttackSpeedAdd();

        SITE_MIDDLE_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin() + 0.5f;
        SITE_MIDDLE_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax() - 0.5f;

        SITE_LEFT_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin();
        SITE_LEFT_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax() - 1f;

        SITE_RIGHT_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin() + 1f;
        SITE_RIGHT_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax();

        // Taken from a child object. The state methods and toRecountHeroValueInfo use it without a
        // null check, so Start must run before any of them.
        playerAnimator = gameObject.GetComponentInChildren<Animator>();

        toStateGameBegin();

        currentSpValueCount = 0;
        isSpCanMove = false;
        spStateNow = SP_ATTACK_STATE_READY;
    }

    private void toStateGameBegin()
    {
        playerCurrentState = STATE_GAME_BEGIN;
    }

    void Update()
    {
        // Frames are skipped entirely while the game is not playing, so timers, meters and map
        // compensation all pause together.
        if (!GameStateManager.Static.getIsGamePlaying())
        {
            return;
        }

        runGameLogic(Time.deltaTime);
    }

    //角色行为控制 _Begin

    private void playerControlLogic(float timePassed)
    {
        // Switches between the manual and automatic families when playerManagerScript's control
        // mode changes. Big skill, death, revive and jump are left alone and end through their own
        // logic.
        if (playerCurrentState == STATE_BIG_SKILL_ACTION)
        {
            return;
        }

        if (playerCurrentState == STATE_DEAD)
        {
            return;
        }

        if (playerCurrentState == STATE_REVIVE)
        {
            return;
        }

        if (playerCurrentState == STATE_AUTO_JUMP)
        {
            return;
        }

        // Only codes 11, 21 and 31 count as manual here. Automatic mode sends them to 111. Manual
        // mode sends any other code except the special action to 11, and that includes the initial
        // state 5.
        if (playerManagerScript.Static.getIsAutoControl())
        {
            if (judgePlayerIsManualState())
            {
                toStateAutoWalkForwardNotAttack();
            }
        }
        else
        {
            if (!judgePlayerIsManualState() && playerCurrentState != STATE_SP_ACTION)
            {
                toStateManualWalkForewardAttack();
            }
        }
    }

    private bool judgePlayerIsManualState()
    {
        if (playerCurrentState == STATE_MANUAL_WALK_FOREWARD_ATTACK)
        {
            return true;
        }
        if (playerCurrentState == STATE_MANUAL_STAND_ATTACK)
        {
            return true;
        }
        if (playerCurrentState == STATE_MANUAL_WALK_BACKWARD_ATTACK)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Anger fills only after the move tutorial is done. While full it resends the full flag each
    /// frame. Otherwise a cooling delay must run out first: 3 s at start and after a big skill, 0
    /// after setCurrentAngerValue.
    /// </summary>
    private void angerLogic(float timePassed)
    {
        if (!DalmebexGameSaveManager.Static.getIsFinishTeachingPlayerMove())
        {
            return;
        }

        if (isAngerFull)
        {
            playerUiManager.Static.setPlayerAngerIsFull(playerSite, true);
            return;
        }

        currentAngerCoolingTime -= timePassed;

        if (currentAngerCoolingTime > 0)
        {
            return;
        }

        // The fill time comes from GameValueTools for the level stored under skill key 103, and
        // the fill is linear. Example: a 20 s fill and 0.05 s frames add 0.0025 per frame and
        // reach 1 after 400 frames, where the value is capped and flagged full.
        int level = DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId, 103);
        var needTime = GameValueTools.Static.getAngerFullNeedTime(heroId, level);
        currentAngerValue += timePassed / needTime;

        if (currentAngerValue >= 1f)
        {
            currentAngerValue = 1f;
            isAngerFull = true;
            playerUiManager.Static.setPlayerAngerIsFull(playerSite, true);
        }

        playerUiManager.Static.toSetPlayerUiAnger(playerSite, currentAngerValue);
    }

    /// <summary>
    /// Special-attack charge, where 1 or more means ready. spAttackLogic adds to it without a cap,
    /// and toCreateEffectSpAttack sets it back to 0.
    /// </summary>
    private float currentSpValueCount;
    /// <summary>
    /// While true, stateSpActionLogic cancels the map drift so the hero holds its place during the
    /// special move; toSpBeginStand clears it.
    /// </summary>
    private bool isSpCanMove;
    /// <summary>
    /// Angle for each special bullet. It resets to 0 with a step of 5 when a special starts, and
    /// each toCreateSpBulletL or R call adds the step, so successive bullets get 0, 5, 10 and so
    /// on.
    /// </summary>
    private float spBulletAngle;
    private float spBulletEachAddAngle;
    /// <summary>
    /// spStateNow is READY or XULI. XULI stops toAttackSpJudge from scheduling a second special
    /// while one is charging.
    /// </summary>
    private int SP_ATTACK_STATE_READY = 0;
    private int SP_ATTACK_STATE_XULI = 1;

    private float currentAngerCoolingTime = 3f;
    private int spStateNow = 0;
    private float currentAngerValue = 0f;
    private bool isAngerFull = false;

    /// <summary>
    /// Units per second by which currentBlendValue moves toward its target in blendAnimatorLogic.
    /// </summary>
    public float blendChangeSpeed = 4f;
    /// <summary>
    /// Starts at 0, so on the first frame the direction is judged against x = 0, not the spawn x.
    /// </summary>
    private float blendPositionLastFrameX = 0;
    private float targetValue;
    private float currentBlendValue;

    /// <summary>
    /// Movement speeds are in world units per second. Dividing real speed by an ACTION_SPEED gives
    /// the Animator speed multiplier, which the MIN/MAX values clamp.
    /// </summary>
    private float AUTO_WalkForward_SPEED = 2f;
    private float WALK_FORWARD_ACTION_SPEED = 3.5f;
    private float WALK_ANIMATION_SPEED_MAX = 1.2f;
    private float WALK_ANIMATION_SPEED_MIN = 1f;

    private float AUTO_WalkBackward_SPEED = 0.5f;
    private float WALK_BACKWARD_ACTION_SPEED = 2f;
    private float BACKWARD_ANIMATION_SPEED_MIN = 0.5f;

    private float AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED = 2f;
    private float AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX = 1f;
    private float AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN = 0.8f;

    /// <summary>
    /// The backward speed used by the lock-enemy and manual backward handlers is this base plus
    /// SPEED_ADD times the x gap to the target.
    /// </summary>
    private float AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE = 0.6f;
    private float AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX = 1f;
    private float AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN = 0.6f;
    private float AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD = 1.2f;

    /// <summary>
    /// How far the standing hero's depth may drift from its shoot depth before a BACKWARD result
    /// moves it.
    /// </summary>
    private float AUTO_STAND_LOCK_ENEMY_MOVE_DIS_SCOPE = 0.5f;

    /// <summary>
    /// Closest the right-slot hero may stand to the left-slot hero before rightPlayerLogic pushes
    /// it right.
    /// </summary>
    private float LEFT_SITE_AND_RIGHT_SITE_MIN_DIS = 0.6f;
    /// <summary>
    /// Largest x gap a side hero may have to the middle hero in a lock-enemy state before
    /// force-follow starts. Force-follow aims at half of it beside the middle hero and ends below
    /// 0.8 of it.
    /// </summary>
    private float followDis = 1.6f;
    private bool isNeerPlayerSitePosition()
    {
        // Only z is compared, so a hero anywhere across the road counts as near once its depth is
        // within 0.2 of the slot's auto position.
        if (Mathf.Abs(DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite).z - transform.position.z) < 0.2f)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    private Vector3 bestShootPositonVector;
    /// <summary>
    /// Set once in toFirstBegin from the road scope; getBestShootPositionX clamps each slot's aim
    /// to its pair.
    /// </summary>
    private float SITE_MIDDLE_BEST_SHOOT_X_MIN;
    private float SITE_MIDDLE_BEST_SHOOT_X_MAX;
    private float SITE_LEFT_BEST_SHOOT_X_MIN;
    private float SITE_LEFT_BEST_SHOOT_X_MAX;
    private float SITE_RIGHT_BEST_SHOOT_X_MIN;
    private float SITE_RIGHT_BEST_SHOOT_X_MAX;

    private void gameBuffLogic(float timePassed)
    {
        // Ticks every buff and writes its current value into heroValueInfo, so an expired buff
        // sets its percentage to 0 on the frame it runs out.
        if (heroValueInfo == null)
        {
            return;
        }

        hurtAttackPowerAdd.runGameLogic(timePassed);
        heroValueInfo.setHurtAttackPowerPercentAdd(hurtAttackPowerAdd.value);

        hurtAttackSpeedAdd.runGameLogic(timePassed);
        heroValueInfo.setHurtAttackSpeedPercentAdd(hurtAttackSpeedAdd.value);

        killEnemyAttackPowerAdd.runGameLogic(timePassed);
        heroValueInfo.setKillEnemyAttackPowerPercentAdd(killEnemyAttackPowerAdd.value);

        killEnemyAttackSpeedAdd.runGameLogic(timePassed);
        heroValueInfo.setKillEnemyAttackSpeedPercentAdd(killEnemyAttackSpeedAdd.value);
    }

    /// <summary>
    /// Re-reads attack, HP, attack animation speed and crit from HeroPlayerInformationManager, each
    /// frame outside states 111 and 115. Current HP and the other fields from initHeroValueInfo are
    /// left as they are, while the effect attack percent goes back to 0 every time.
    /// </summary>
    public void toRecountHeroValueInfo()
    {
        if (heroValueInfo == null)
        {
            return;
        }

        heroValueInfo.setHeroBasicAttack(HeroPlayerInformationManager.Static.getHeroBasicAttack(heroId));
        heroValueInfo.setExtraAddAttack(HeroPlayerInformationManager.Static.getHeroExtraAttack(heroId));
        heroValueInfo.setEffectAttackAddPercent(0);
        heroValueInfo.setHeroBasicTotalHp(HeroPlayerInformationManager.Static.getHeroBasicTotalHp(heroId));
        heroValueInfo.setExtraAddHp(HeroPlayerInformationManager.Static.getHeroExtraHp(heroId));

        heroValueInfo.setAttackAnimatorSpeedBasicValue(HeroPlayerInformationManager.Static.getAttackAnimatorSpeedBasicValue(heroId));
        heroValueInfo.setAttackAnimatorSpeedAddPercent(HeroPlayerInformationManager.Static.getAttackAnimatorSpeedExtraValue(heroId));

        heroValueInfo.setCritBasicPercent(HeroPlayerInformationManager.Static.getCritBasicPercent(heroId));
        heroValueInfo.setCritAddPercent(HeroPlayerInformationManager.Static.getCritExtraPercent(heroId));

        // Pushes the recomputed attack animation speed into the Animator so a stat change takes
        // effect on the next attack cycle.
        playerAnimator.SetFloat("speedAttack", heroValueInfo.getAttackAnimatorSpeed());

        toRecalculateHeroValue();
    }

    /// <summary>
    /// Seconds since the last shot of each kind. bulletCreateLogic adds the frame time to all four,
    /// and each create method resets its own once enough time has passed.
    /// </summary>
    private float bulletCreateTime1;
    private float bulletCreateTime2;
    private float bulletSpCreateTime;
    private float bulletBigSkillCreateTime;

    private void runGameLogic(float timePassed)
    {
        // The speed formulas in the handlers divide by timePassed, so a zero-length frame is
        // dropped here.
        if (timePassed == 0)
        {
            return;
        }

        // Stats are not recounted while walking to the slot without attacking (111 and 115).
        if (playerCurrentState != STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP && playerCurrentState != STATE_AUTO_WALK_FORWARD_NOT_ATTACK)
        {
            toRecountHeroValueInfo();
        }

        angerLogic(timePassed);
        bulletCreateLogic(timePassed);

        playerControlLogic(timePassed);
        // Pushes the hero back on z by the map's travel this frame. Handlers that call
        // moveWithMapMoveLogic add the same amount back, so only the other states are carried by
        // the map. Example: map speed 2 and a 0.05 s frame move z by -0.1 here and +0.1 later.
        mapMoveLogic(timePassed);
        spAttackLogic(timePassed);
        gameBuffLogic(timePassed);

        // Cases use literals equal to the STATE_ constants. Codes 5 and 181, and any code not
        // listed, run no handler.
        switch (playerCurrentState)
        {
            case 11:
                stateManualWalkForwardAttackLogic(timePassed);
                break;
            case 12:
                stateManualWalkForwardNotAttackLogic(timePassed);
                break;
            case 21:
                stateManualStandAttackLogic(timePassed);
                break;
            case 22:
                stateManualStandNotAttackLogic(timePassed);
                break;
            case 31:
                stateManualWalkBackwardAttackLogic(timePassed);
                break;
            case 32:
                stateManualWalkBackwardNotAttackLogic(timePassed);
                break;
            case 111:
                stateAutoWalkForwardNotAttackLogic(timePassed);
                // These lines run even when the handler has just changed the state. On an arrival
                // frame with the map stopped, the hero can therefore go straight on to the
                // lock-enemy stand.
                walkAnimationSpeedAdjust();//自动行走时，同步run和walk的动画速度
                if (!MapMoveManager.Static.getIsMapMoving() && isNeerPlayerSitePosition())
                {
                    toStateAutoLockEnemyStand();
                }
                break;
            case 115: //跳sp
                stateAutoWalkForwardNotAttackSpLogic(timePassed);
                walkAnimationSpeedAdjust();//自动行走时，同步run和walk的动画速度

                // The handler above has already snapped the hero onto its slot, so once the map
                // stops the near check inside toStateAutoLockEnemyStand passes.
                if (!MapMoveManager.Static.getIsMapMoving())
                {
                    toStateAutoLockEnemyStand();
                }
                break;
            case 112:
                stateAutoWalkForwardAttackLogic(timePassed);
                break;
            case 121:
                stateAutoStandNotAttackLogic(timePassed);
                break;
            case 122:
                stateAutoStandAttackLogic(timePassed);
                break;
            case 131:
                stateAutoWalkBackwardNotAttackLogic(timePassed);
                break;
            case 132:
                stateAutoWalkBackwardAttackLogic(timePassed);
                break;
            case 141:
                stateAutoWalkForwardLockEnemyAttackLogic(timePassed);
                break;
            case 142:
                stateAutoStandLockEnemyAttackLogic(timePassed);
                break;
            case 143:
                stateAutoWalkBackwardLockEnemyAttackLogic(timePassed);
                break;
            case 151:
                stateAutoForceFollowLogic(timePassed);
                break;
            case 161:
                stateAutoJumpLogic(timePassed);
                break;
            case 171:
                stateSpActionLogic(timePassed);
                break;
            case 191:
                stateDeadLogic(timePassed);
                break;
            case 201:
                stateReviveLogic(timePassed);
                break;
            default:
                break;
        }

        // Runs after every handler so the published position is the final, clamped one for this
        // frame.
        toCheckPlayerPosition();
        blendAnimatorLogic(timePassed);
    }

    /// <summary>
    /// Turns the x change since last frame into a target of -1, 0 or 1. currentBlendValue moves
    /// toward it by blendChangeSpeed times the frame time and snaps once within one step. Example:
    /// from 0 toward 1 at speed 4 with 0.02 s frames it goes 0.08, 0.16 and so on, and snaps to 1
    /// on the 13th frame. speedT gets the value scaled by getBlendRate.
    /// </summary>
    private void blendAnimatorLogic(float timePassed)
    {
        if (transform.position.x < blendPositionLastFrameX)
        {
            targetValue = -1;
        }
        else if (transform.position.x > blendPositionLastFrameX)
        {
            targetValue = 1;
        }
        else
        {
            targetValue = 0;
        }
        var nowStep = blendChangeSpeed * timePassed;
        var gapValue = Mathf.Abs(targetValue - currentBlendValue);
        if (gapValue <= nowStep)
        {
            currentBlendValue = targetValue;
            playerAnimator.SetFloat("speedT", currentBlendValue * DalmebexPlayerFormationInfo.Static.getBlendRate());
        }
        else
        {
            if (currentBlendValue < targetValue)
            {
                currentBlendValue += nowStep;
            }
            else
            {
                currentBlendValue -= nowStep;
            }
            playerAnimator.SetFloat("speedT", currentBlendValue * DalmebexPlayerFormationInfo.Static.getBlendRate());
        }

        blendPositionLastFrameX = transform.position.x;
    }

    /// <summary>
    /// Manual follow timing: each frame covers timePassed / needTime of the remaining gap. With
    /// 0.02 s frames that is 0.02 / 0.05 = 40% for the middle slot and 0.02 / 0.0667 ≈ 30% for the
    /// side slots.
    /// </summary>
    private const float middleFollowNeedTime = 0.05f;
    private const float leftFollowNeedTime = 0.06666667f;
    private const float rightFollowNeedTime = 0.06666667f;
    /// <summary>
    /// Gap below which the manual hero counts as having reached its follow position.
    /// </summary>
    private const float followReachPositionDis = 0.01f;

    private void stateManualWalkForwardAttackLogic(float timePassed)
    {
        // Undoes this frame's map drift before the chase, so only the chase moves the hero on z.
        moveWithMapMoveLogic(timePassed);
        var updateFollowPosition = DalmebexPlayerFormationInfo.Static.getFollowPosition(playerSite);
        var lastPosition = transform.position;
        // Measured before the move and reused for the arrival test, so arrival is judged from
        // where the hero started this frame.
        var updateMovePosition = updateFollowPosition - transform.position;

        if (playerSite == 2)
        {
            var step = timePassed / leftFollowNeedTime;
            transform.position += new Vector3(updateMovePosition.x * step, updateMovePosition.y * step, updateMovePosition.z * step);
        }
        else if (playerSite == 3)
        {
            var step = timePassed / rightFollowNeedTime;
            transform.position += new Vector3(updateMovePosition.x * step, updateMovePosition.y * step, updateMovePosition.z * step);
        }
        else if (playerSite == 1)
        {
            var step = timePassed / middleFollowNeedTime;
            transform.position += new Vector3(updateMovePosition.x * step, updateMovePosition.y * step, updateMovePosition.z * step);
        }

        // Animation speed counts both the chase distance and the map's travel, divides by the walk
        // action speed 3.5 and clamps to 1..1.2. Example: a 0.05 chase plus map speed 2 over 0.02
        // s gives (0.05 + 0.04) / 0.02 = 4.5, then 4.5 / 3.5 ≈ 1.29, clamped to 1.2.
        var distance = Vector3.Distance(lastPosition, transform.position);
        var realSpeed = (distance + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
        var animatorSpeed = realSpeed / WALK_FORWARD_ACTION_SPEED;

        if (animatorSpeed > WALK_ANIMATION_SPEED_MAX)
        {
            animatorSpeed = WALK_ANIMATION_SPEED_MAX;
        }
        if (animatorSpeed < WALK_ANIMATION_SPEED_MIN)
        {
            animatorSpeed = WALK_ANIMATION_SPEED_MIN;
        }

        playerAnimator.SetFloat("speedWalk", animatorSpeed);

        var mapState = getMapState(MapMoveManager.Static.getMapMoveSpeed());

        // On arrival the map decides the next state: stopped leads to standing, backward to
        // walking backward, and forward keeps walking.
        if (Vector3.Distance(updateMovePosition, Vector3.zero) < followReachPositionDis && mapState == MAP_STOP)
        {
            toStateManualStandAttack();
        }
        else if (Vector3.Distance(updateMovePosition, Vector3.zero) < followReachPositionDis && mapState == MAP_BACKWARD)
        {
            toStateManualWalkBackwardAttack();
        }
    }

    private void stateManualWalkForwardNotAttackLogic(float timePassed)
    {
    }

    /// <summary>
    /// Dead band for getMapState: a moving map counts as forward only above 0.2 and backward only
    /// below -0.19, and as stopped in between.
    /// </summary>
    private float mapForwardSpeed = 0.2f;
    private float mapBackwardSpeed = -0.19f;

    private void stateManualStandAttackLogic(float timePassed)
    {
        // Map motion is checked first. The follow-gap test after it can still switch to walking
        // forward in the same call, and the last switch wins.
        var mapState = getMapState(MapMoveManager.Static.getMapMoveSpeed());
        if (mapState == MAP_BACKWARD)
        {
            toStateManualWalkBackwardAttack();
        }
        else if (mapState == MAP_FORWARD)
        {
            // walk is started directly instead of waiting for the Animator's bool transition.
            playerAnimator.Play(ani_walkState);
            toStateManualWalkForewardAttack();
        }

        var updateFollowPosition = DalmebexPlayerFormationInfo.Static.getFollowPosition(playerSite);
        var updateMovePosition = updateFollowPosition - transform.position;

        if (Vector3.Distance(updateMovePosition, Vector3.zero) > followReachPositionDis)
        {
            toStateManualWalkForewardAttack();
        }
    }

    private void stateManualStandNotAttackLogic(float timePassed)
    {
    }

    private void stateManualWalkBackwardAttackLogic(float timePassed)
    {
        // Backward speed grows with the x gap: 0.6 + 1.2 × |dx|, so a 0.5 gap gives 1.2 units per
        // second. Adding map speed × time, which is negative while the map runs backward, shortens
        // the distance. If the target fits in this frame the hero snaps and the map state picks
        // the next state. Otherwise it takes a partial step and switches to the manual forward
        // walk.
        var updateFollowPosition = DalmebexPlayerFormationInfo.Static.getFollowPosition(playerSite);
        var lastPosition = transform.position;
        var distance = Vector3.Distance(updateFollowPosition, lastPosition) + MapMoveManager.Static.getMapMoveSpeed() * timePassed;
        float backwardSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs(updateFollowPosition.x - transform.position.x);
        var needTime = distance / backwardSpeed;

        if (needTime <= timePassed)
        {
            transform.position = updateFollowPosition;
            var realSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            var animatorSpeed = realSpeed / backwardSpeed;
            if (animatorSpeed > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX)
            {
                animatorSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
            }
            if (animatorSpeed < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN)
            {
                animatorSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
            }
            playerAnimator.SetFloat("speedBackward", animatorSpeed);
        }
        else
        {
            var moveDistance = updateFollowPosition - lastPosition;
            var moveDis = moveDistance * (timePassed / needTime);
            var dis = Vector3.Distance(moveDis, Vector3.zero);
            var realSpeed = (dis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            var animatorSpeed = realSpeed / backwardSpeed;

            if (animatorSpeed > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX)
            {
                animatorSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
            }
            if (animatorSpeed < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN)
            {
                animatorSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
            }

            playerAnimator.SetFloat("speedBackward", animatorSpeed);

            transform.position += moveDis;
            toStateManualWalkForewardAttack();
            return;
        }

        int mapState = getMapState(MapMoveManager.Static.getMapMoveSpeed());
        if (mapState == MAP_STOP)
        {
            toStateManualStandAttack();
        }
        else if (mapState == MAP_FORWARD)
        {
            toStateManualWalkForewardAttack();
        }
    }

    private void stateManualWalkBackwardNotAttackLogic(float timePassed)
    {
    }

    private void stateAutoWalkForwardNotAttackSpLogic(float timePassed)
    {
        // Holds the hero exactly on its slot each frame, which also cancels the map drift. An
        // enemy in range moves it into the lock-enemy state that
        // getResultToJudgeSwitchWhichLockEnemyState picks.
        var target = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite);
        transform.position = target;
        bool isHaveEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope(gameObject.transform.position.z);
        if (isHaveEnemy)
        {
            int judgeResult = getResultToJudgeSwitchWhichLockEnemyState();

            if (judgeResult == RESULT_NEED_FOLLOW)
            {
                toStateAutoLockEnemyWalkForward();
            }
            else if (judgeResult == RESULT_NEED_STAND)
            {
                toStateAutoLockEnemyStand();
            }
            else if (judgeResult == RESULT_NEED_BACKWARD)
            {
                toStateAutoLockEnemyWalkBackward();
            }
        }
    }

    private void stateAutoWalkForwardNotAttackLogic(float timePassed)
    {
        // Walks toward the slot at 2 units per second. If needTime = distance / 2 fits in this
        // frame, the hero snaps, sets the walk speed and becomes state 115, returning before the
        // enemy check. Otherwise it moves timePassed / needTime of the gap, which is exactly 2 ×
        // timePassed units; for example, 0.1 for a 0.05 s frame.
        var target = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite);
        var lastPosition = transform.position;
        var distance = Vector3.Distance(target, lastPosition);
        var needTime = distance / AUTO_WalkForward_SPEED;

        if (needTime <= timePassed)
        {
            transform.position = target;
            // The hero is already on target, so only the map's travel counts toward the walk
            // animation speed.
            var realSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            var animatorSpeed = realSpeed / WALK_FORWARD_ACTION_SPEED;
            if (animatorSpeed > WALK_ANIMATION_SPEED_MAX)
            {
                animatorSpeed = WALK_ANIMATION_SPEED_MAX;
            }
            if (animatorSpeed < WALK_ANIMATION_SPEED_MIN)
            {
                animatorSpeed = WALK_ANIMATION_SPEED_MIN;
            }
            playerAnimator.SetFloat("speedWalk", animatorSpeed);

            // From the next frame the snap-to-slot handler takes over.
            toStateAutoWalkForwardNotAttackSp();
            return;
        }
        else
        {
            var moveDistance = target - lastPosition;
            var moveDis = moveDistance * (timePassed / needTime);
            var dis = Vector3.Distance(moveDis, Vector3.zero);
            var realSpeed = (dis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            var animatorSpeed = realSpeed / WALK_FORWARD_ACTION_SPEED;

            if (animatorSpeed > WALK_ANIMATION_SPEED_MAX)
            {
                animatorSpeed = WALK_ANIMATION_SPEED_MAX;
            }
            if (animatorSpeed < WALK_ANIMATION_SPEED_MIN)
            {
                animatorSpeed = WALK_ANIMATION_SPEED_MIN;
            }

            playerAnimator.SetFloat("speedWalk", animatorSpeed);
            transform.position += moveDis;
        }

        // Map drift is undone only on the partial-move path; on the snap path the hero was placed
        // directly and returned.
        moveWithMapMoveLogic(timePassed);

        bool isHaveEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope(gameObject.transform.position.z);

        if (isHaveEnemy)
        {
            int judgeResult = getResultToJudgeSwitchWhichLockEnemyState();

            if (judgeResult == RESULT_NEED_FOLLOW)
            {
                toStateAutoLockEnemyWalkForward();
            }
            else if (judgeResult == RESULT_NEED_STAND)
            {
                toStateAutoLockEnemyStand();
            }
            else if (judgeResult == RESULT_NEED_BACKWARD)
            {
                toStateAutoLockEnemyWalkBackward();
            }
        }

        rightPlayerLogic(lastPosition, timePassed);
    }

    private void stateAutoWalkForwardLockEnemyAttackLogic(float timePassed)
    {
        // Chases a firing point at 2 units per second. Its x comes from getBestShootPositionX for
        // the current enemy target, its z from the formation's shoot depth for this slot, and its
        // y is 0. The walk animation is clamped to 0.8..1.
        var targetPosition = EnemyInfoManager.Static.getEnemyTarget(transform.position);
        float targetX = getBestShootPositionX(targetPosition.x);
        var target = new Vector3(targetX, 0, DalmebexPlayerFormationInfo.Static.getShootPositoinZ(playerSite, transform.position.x));
        var lastPosition = transform.position;
        // Adding map speed × time lengthens the distance while the map runs forward, so the step
        // taken this frame is smaller.
        var distance = Vector3.Distance(target, lastPosition) + MapMoveManager.Static.getMapMoveSpeed() * timePassed;
        var needTime = distance / AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED;

        if (needTime <= timePassed)
        {
            transform.position = target;
            var realSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            var animatorSpeed = realSpeed / AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED;
            if (animatorSpeed > AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX)
            {
                animatorSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
            }
            if (animatorSpeed < AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN)
            {
                animatorSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
            }
            playerAnimator.SetFloat("speedWalk", animatorSpeed);
        }
        else
        {
            var moveDistance = target - lastPosition;
            var moveDis = moveDistance * (timePassed / needTime);
            var dis = Vector3.Distance(moveDis, Vector3.zero);
            var realSpeed = (dis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            var animatorSpeed = realSpeed / AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED;

            if (animatorSpeed > AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX)
            {
                animatorSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
            }
            if (animatorSpeed < AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN)
            {
                animatorSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
            }

            playerAnimator.SetFloat("speedWalk", animatorSpeed);
            transform.position += moveDis;
        }

        moveWithMapMoveLogic(timePassed);

        bool isHaveEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope(gameObject.transform.position.z);
        if (isHaveEnemy)
        {
            // FOLLOW keeps this state. STAND switches only once the hero's depth is at its slot,
            // BACKWARD switches to the backing-off state, and no enemy in range returns to state
            // 111.
            int judgeResult = getResultToJudgeSwitchWhichLockEnemyState();

            if (judgeResult == RESULT_NEED_FOLLOW)
            {
            }
            else if (judgeResult == RESULT_NEED_STAND)
            {
                if (isNeerPlayerSitePosition())
                {
                    toStateAutoLockEnemyStand();
                }
            }
            else if (judgeResult == RESULT_NEED_BACKWARD)
            {
                toStateAutoLockEnemyWalkBackward();
            }
        }
        else
        {
            toStateAutoWalkForwardNotAttack();
        }

        rightPlayerLogic(lastPosition, timePassed);
        // Runs after the switches above, so it tests whichever lock-enemy state the hero has ended
        // up in.
        judgeForceFollowLogic();
    }

    private void stateAutoStandLockEnemyAttackLogic(float timePass)
    {
        // This state does not move on its own, so the map drift applied earlier in the frame
        // carries the hero.
        bool isHaveEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope(gameObject.transform.position.z);
        if (isHaveEnemy)
        {
            int judgeResult = getResultToJudgeSwitchWhichLockEnemyState();

            if (judgeResult == RESULT_NEED_FOLLOW)
            {
                // walk is started directly so the chase does not wait for the Animator's bool
                // transition.
                playerAnimator.Play(ani_walkState);  //跳转直接播放walk动画
                toStateAutoLockEnemyWalkForward();
            }
            else if (judgeResult == RESULT_NEED_STAND)
            {

            }
            else if (judgeResult == RESULT_NEED_BACKWARD)
            {
                // A BACKWARD result moves the hero only when its depth is more than 0.5 from its
                // shoot depth; smaller offsets keep it standing.
                var dis = Mathf.Abs(gameObject.transform.position.z - DalmebexPlayerFormationInfo.Static.getShootPositoinZ(playerSite, transform.position.x));
                if (dis > AUTO_STAND_LOCK_ENEMY_MOVE_DIS_SCOPE)
                {
                    toStateAutoLockEnemyWalkBackward();
                }
            }
        }
        else
        {
            // With no enemy in range the hero goes back to walking forward, unless MapMoveManager
            // reports a big skill waiting.
            if (!MapMoveManager.Static.getIsBigSkillWaiting())
            {
                toStateAutoWalkForwardNotAttack();
            }
        }
        judgeForceFollowLogic();
    }

    private void stateAutoWalkBackwardLockEnemyAttackLogic(float timePassed)
    {
        // Same chase as state 141, but at the gap-scaled backward speed 0.6 + 1.2 × |dx| with the
        // backward animation, and without undoing the map drift.
        var targetPosition = EnemyInfoManager.Static.getEnemyTarget(transform.position);
        float targetX = getBestShootPositionX(targetPosition.x);
        var target = new Vector3(targetX, 0, DalmebexPlayerFormationInfo.Static.getShootPositoinZ(playerSite, transform.position.x));
        var lastPosition = transform.position;
        var distance = Vector3.Distance(target, lastPosition) + MapMoveManager.Static.getMapMoveSpeed() * timePassed;
        float backwardSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs(target.x - transform.position.x);
        var needTime = distance / backwardSpeed;

        if (needTime <= timePassed)
        {
            transform.position = target;
            var realSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            var animatorSpeed = realSpeed / backwardSpeed;
            if (animatorSpeed > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX)
            {
                animatorSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
            }
            if (animatorSpeed < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN)
            {
                animatorSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
            }
            playerAnimator.SetFloat("speedBackward", animatorSpeed);
        }
        else
        {
            var moveDistance = target - lastPosition;
            var moveDis = moveDistance * (timePassed / needTime);
            var dis = Vector3.Distance(moveDis, Vector3.zero);
            var realSpeed = (dis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            var animatorSpeed = realSpeed / backwardSpeed;

            if (animatorSpeed > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX)
            {
                animatorSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
            }
            if (animatorSpeed < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN)
            {
                animatorSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
            }

            playerAnimator.SetFloat("speedBackward", animatorSpeed);
            transform.position += moveDis;
        }

        bool isHaveEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope(gameObject.transform.position.z);
        if (isHaveEnemy)
        {
            int judgeResult = getResultToJudgeSwitchWhichLockEnemyState();

            // Leaves for the forward chase or the stand on the matching result, and for state 111
            // when no enemy is in range; BACKWARD keeps this state.
            if (judgeResult == RESULT_NEED_FOLLOW)
            {
                toStateAutoLockEnemyWalkForward();
            }
            else if (judgeResult == RESULT_NEED_STAND)
            {
                toStateAutoLockEnemyStand();
            }
            else if (judgeResult == RESULT_NEED_BACKWARD)
            {

            }
        }
        else
        {
            toStateAutoWalkForwardNotAttack();
        }
        judgeForceFollowLogic();
    }

    /// <summary>
    /// Outcomes of getResultToJudgeSwitchWhichLockEnemyState; the handlers act on FOLLOW, STAND and
    /// BACKWARD.
    /// </summary>
    private const int RESULT_NEED_GO_FORWARD = 1;
    private const int RESULT_NEED_FOLLOW = 2;
    private const int RESULT_NEED_STAND = 3;
    private const int RESULT_NEED_BACKWARD = 4;

    /// <summary>
    /// Map motion classes returned by getMapState.
    /// </summary>
    private const int MAP_STOP = 1;
    private const int MAP_FORWARD = 2;
    private const int MAP_BACKWARD = 3;

    private const float playerEachOffsetX = 0.5f;

    private int getMapState(float speed)
    {
        // A map that is not moving is STOP whatever the speed reads. A moving one is classed by
        // the dead band: speed 0.1 gives STOP, 0.5 FORWARD and -0.5 BACKWARD.
        if (!MapMoveManager.Static.getIsMapMoving())
        {
            return MAP_STOP;
        }
        else if (speed < mapBackwardSpeed)
        {
            return MAP_BACKWARD;
        }
        else if (speed > mapForwardSpeed)
        {
            return MAP_FORWARD;
        }
        else
        {
            return MAP_STOP;
        }
    }

    private int getResultToJudgeSwitchWhichLockEnemyState()
    {
        // Only a stopped map looks at distances. Within 0.1 on x of the best shoot x the result is
        // STAND. Otherwise a hero whose depth is below its slot's auto depth gets BACKWARD, and
        // one at or beyond it gets FOLLOW. A moving map decides alone: forward gives FOLLOW,
        // backward gives BACKWARD.
        var targetPosition = EnemyInfoManager.Static.getEnemyTarget(transform.position);
        float targetX = getBestShootPositionX(targetPosition.x);

        //1、判断角色满足跳转站立的条件
        //1.1判断目标点和当前点X距离小于阈值
        float xDis = Mathf.Abs(targetX - transform.position.x);
        var mapState = getMapState(MapMoveManager.Static.getMapMoveSpeed());
        //1.3判断地图速度
        if (mapState == MAP_STOP)
        {
            if (xDis < standScope)
            {
                return RESULT_NEED_STAND;
            }
            else
            {
                if (transform.position.z < DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite).z)
                {
                    return RESULT_NEED_BACKWARD;
                }
                else
                {
                    return RESULT_NEED_FOLLOW;
                }
            }
        }
        else if (mapState == MAP_FORWARD)
        {
            return RESULT_NEED_FOLLOW;
        }
        else if (mapState == MAP_BACKWARD)
        {
            return RESULT_NEED_BACKWARD;
        }

        return RESULT_NEED_GO_FORWARD;
    }

    /// <summary>
    /// x tolerance for STAND. For example, a best shoot x of 1.05 with the hero at 1.0 gives a gap
    /// of 0.05, so the result is STAND.
    /// </summary>
    private float standScope = 0.1f;

    //获取最佳射击点
    private float getBestShootPositionX(float xP)
    {
        // The middle slot aims at the enemy x, the left slot 0.5 to its left and the right slot
        // 0.5 to its right, each clamped to its slot's bounds. Slot 0 gets xP back unchanged.
        // Example with road -2..2 and enemy x 1.8: middle gives 1.5, left 1.3 clamped to 1, right
        // 2.3 clamped to 2.
        float bestX = xP;

        if (playerSite == 1)
        {
            bestX = xP;
            if (bestX < SITE_MIDDLE_BEST_SHOOT_X_MIN)
            {
                bestX = SITE_MIDDLE_BEST_SHOOT_X_MIN;
            }
            else if (bestX > SITE_MIDDLE_BEST_SHOOT_X_MAX)
            {
                bestX = SITE_MIDDLE_BEST_SHOOT_X_MAX;
            }
        }
        else if (playerSite == 2)
        {
            bestX = xP - 0.5f;
            if (bestX < SITE_LEFT_BEST_SHOOT_X_MIN)
            {
                bestX = SITE_LEFT_BEST_SHOOT_X_MIN;
            }
            else if (bestX > SITE_LEFT_BEST_SHOOT_X_MAX)
            {
                bestX = SITE_LEFT_BEST_SHOOT_X_MAX;
            }
        }
        else if (playerSite == 3)
        {
            bestX = xP + 0.5f;
            if (bestX < SITE_RIGHT_BEST_SHOOT_X_MIN)
            {
                bestX = SITE_RIGHT_BEST_SHOOT_X_MIN;
            }
            else if (bestX > SITE_RIGHT_BEST_SHOOT_X_MAX)
            {
                bestX = SITE_RIGHT_BEST_SHOOT_X_MAX;
            }
        }

        return bestX;
    }

    private void stateAutoForceFollowLogic(float timePassed)
    {
        // Aims beside the middle hero: its published x shifted by half of followDis (0.8), right
        // for slot 3 and left for slot 2, at its z with y 0, at twice the auto walk speed (4 units
        // per second).
        var lastPosition = transform.position;
        float offset = followDis * 0.5f;
        float updateX = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().x;

        if (playerSite == 3)
        {
            updateX += offset;
        }
        else if (playerSite == 2)
        {
            updateX -= offset;
        }

        var updateFollowPosition = new Vector3(updateX, 0, DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().z);
        var distance = Vector3.Distance(updateFollowPosition, lastPosition);
        var needTime = distance / (AUTO_WalkForward_SPEED * 2);

        if (needTime <= timePassed)
        {
            transform.position = updateFollowPosition;
            var realSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            var animatorSpeed = realSpeed / WALK_FORWARD_ACTION_SPEED;
            if (animatorSpeed > WALK_ANIMATION_SPEED_MAX)
            {
                animatorSpeed = WALK_ANIMATION_SPEED_MAX;
            }
            if (animatorSpeed < WALK_ANIMATION_SPEED_MIN)
            {
                animatorSpeed = WALK_ANIMATION_SPEED_MIN;
            }
            playerAnimator.SetFloat("speedWalk", animatorSpeed);
        }
        else
        {
            var moveDistance = updateFollowPosition - lastPosition;
            var moveDis = moveDistance * (timePassed / needTime);
            var dis = Vector3.Distance(moveDis, Vector3.zero);
            var realSpeed = (dis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            var animatorSpeed = realSpeed / WALK_FORWARD_ACTION_SPEED;

            if (animatorSpeed > WALK_ANIMATION_SPEED_MAX)
            {
                animatorSpeed = WALK_ANIMATION_SPEED_MAX;
            }
            if (animatorSpeed < WALK_ANIMATION_SPEED_MIN)
            {
                animatorSpeed = WALK_ANIMATION_SPEED_MIN;
            }

            playerAnimator.SetFloat("speedWalk", animatorSpeed);
            transform.position += moveDis;
        }

        // The hero returns to the lock-enemy walk once the x gap is below 1.28.
        // judgeForceFollowLogic only starts force-follow above 1.6, so the two limits leave a
        // margin between leaving and re-entering.
        var disNow = Mathf.Abs(transform.position.x - DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().x);
        if (disNow < followDis * 0.8f)
        {
            toStateAutoLockEnemyWalkForward();
        }
    }

    private void stateAutoWalkForwardAttackLogic(float timePassed)
    {
        // Same slot chase as state 111, but the hero stays in this state after arriving, with no
        // enemy check and no map-drift correction.
        var target = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite);
        var lastPosition = transform.position;
        var distance = Vector3.Distance(target, lastPosition);
        var needTime = distance / AUTO_WalkForward_SPEED;

        if (needTime <= timePassed)
        {
            transform.position = target;
            var realSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            var animatorSpeed = realSpeed / WALK_FORWARD_ACTION_SPEED;
            if (animatorSpeed > WALK_ANIMATION_SPEED_MAX)
            {
                animatorSpeed = WALK_ANIMATION_SPEED_MAX;
            }
            if (animatorSpeed < WALK_ANIMATION_SPEED_MIN)
            {
                animatorSpeed = WALK_ANIMATION_SPEED_MIN;
            }
            playerAnimator.SetFloat("speedWalk", animatorSpeed);
        }
        else
        {
            var moveDistance = target - lastPosition;
            var moveDis = moveDistance * (timePassed / needTime);
            var dis = Vector3.Distance(moveDis, Vector3.zero);
            var realSpeed = (dis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            var animatorSpeed = realSpeed / WALK_FORWARD_ACTION_SPEED;

            if (animatorSpeed > WALK_ANIMATION_SPEED_MAX)
            {
                animatorSpeed = WALK_ANIMATION_SPEED_MAX;
            }
            if (animatorSpeed < WALK_ANIMATION_SPEED_MIN)
            {
                animatorSpeed = WALK_ANIMATION_SPEED_MIN;
            }

            playerAnimator.SetFloat("speedWalk", animatorSpeed);
            transform.position += moveDis;
        }

        rightPlayerLogic(lastPosition, timePassed);
    }

    private void rightPlayerLogic(Vector3 lastPosition, float timePassed)
    {
        // Only the right-slot hero reacts. Within 0.6 of the left hero's published position it
        // slides right at 1 unit per second (0.02 per 0.02 s frame) until the gap opens or
        // toCheckPlayerPosition clamps it at the road edge.
        if (playerSite == 3 && Vector3.Distance(transform.position, DalmebexPlayerFormationInfo.Static.getLeftPlayerCurrentPosition()) < LEFT_SITE_AND_RIGHT_SITE_MIN_DIS)
        {
            transform.position += new Vector3(1 * timePassed, 0, 0);
        }
    }

    private void stateAutoStandNotAttackLogic(float timePassed)
    {
    }

    private void stateAutoStandAttackLogic(float timePassed)
    {
    }

    private void stateAutoWalkBackwardNotAttackLogic(float timePassed)
    {
        // Walks on z only, at 0.5 units per second, back to the slot's auto depth, keeping x and
        // y. The animation speed is real speed / 2 on the partial path and the map speed itself on
        // the arrival path. Both have a floor of 0.5 and no upper clamp.
        var target = new Vector3(transform.position.x, transform.position.y, DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite).z);
        var lastPosition = transform.position;
        var distance = Vector3.Distance(target, lastPosition);
        var needTime = distance / AUTO_WalkBackward_SPEED;

        if (needTime <= timePassed)
        {
            transform.position = target;
            var realSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            var animatorSpeed = realSpeed;

            if (animatorSpeed < BACKWARD_ANIMATION_SPEED_MIN)
            {
                animatorSpeed = BACKWARD_ANIMATION_SPEED_MIN;
            }

            playerAnimator.SetFloat("speedBackward", animatorSpeed);
        }
        else
        {
            var moveDistance = target - lastPosition;
            var moveDis = moveDistance * (timePassed / needTime);
            var dis = Vector3.Distance(moveDis, Vector3.zero);
            var realSpeed = (dis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            var animatorSpeed = realSpeed / WALK_BACKWARD_ACTION_SPEED;

            if (animatorSpeed < BACKWARD_ANIMATION_SPEED_MIN)
            {
                animatorSpeed = BACKWARD_ANIMATION_SPEED_MIN;
            }

            playerAnimator.SetFloat("speedBackward", animatorSpeed);
            transform.position += moveDis;
        }
        rightPlayerLogic(lastPosition, timePassed);
    }

    private void stateAutoWalkBackwardAttackLogic(float timePassed)
    {
        var target = new Vector3(transform.position.x, transform.position.y, DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite).z);
        var lastPosition = transform.position;
        var distance = Vector3.Distance(target, lastPosition);
        // The target keeps the current x, so the |dx| term is 0 and this state walks back at the
        // 0.6 base speed; otherwise it matches state 131.
        float backwardSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs(target.x - transform.position.x);
        var needTime = distance / backwardSpeed;

        if (needTime <= timePassed)
        {
            transform.position = target;
            var realSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            var animatorSpeed = realSpeed;

            if (animatorSpeed < BACKWARD_ANIMATION_SPEED_MIN)
            {
                animatorSpeed = BACKWARD_ANIMATION_SPEED_MIN;
            }

            playerAnimator.SetFloat("speedBackward", animatorSpeed);
        }
        else
        {
            var moveDistance = target - lastPosition;
            var moveDis = moveDistance * (timePassed / needTime);
            var dis = Vector3.Distance(moveDis, Vector3.zero);
            var realSpeed = (dis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            var animatorSpeed = realSpeed / WALK_BACKWARD_ACTION_SPEED;

            if (animatorSpeed < BACKWARD_ANIMATION_SPEED_MIN)
            {
                animatorSpeed = BACKWARD_ANIMATION_SPEED_MIN;
            }

            playerAnimator.SetFloat("speedBackward", animatorSpeed);
            transform.position += moveDis;
        }

        rightPlayerLogic(lastPosition, timePassed);
    }

    private void stateSpActionLogic(float timePassed)
    {
        // Adding map speed × time cancels this frame's map drift while isSpCanMove is set. Once
        // toSpBeginStand clears it, the map carries the hero.
        if (isSpCanMove)
        {
            transform.position += new Vector3(0, 0, MapMoveManager.Static.getMapMoveSpeed() * timePassed);
        }
    }

    private void stateDeadLogic(float timePassed)
    {
        // normalizedTime reaches 1 when layer 0's current state has played through once, so the
        // object is destroyed at the end of the death animation.
        if (playerAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
        {
            Destroy(gameObject);
        }
    }

    private void stateReviveLogic(float timePassed)
    {
        // After the revive animation the hero jumps toward the road centre (left from positive x,
        // right otherwise). The jump UI then gets toStateWait(1f), as on the dodge paths in
        // toColliderJump.
        if (playerAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
        {
            if (transform.position.x > 0)
            {
                toJumpLeft();
            }
            else
            {
                toJumpRight();
            }
            jumpUiLogic.toStateWait(1f);
        }
    }

    /// <summary>
    /// Set by toJumpLeft/Right to 1.2 × a random factor from 0.6 to 1.4, so 0.72 to 1.68 units per
    /// second, negative for left.
    /// </summary>
    private float jumpCurrentSpeedX;
    private float jumpTimeCount;

    private void stateAutoJumpLogic(float timePassed)
    {
        // Cancels the map drift on z and moves x by the jump speed, clamped to the road. Example:
        // speed 1.2 and 0.02 s frames shift x by 0.024 per frame.
        jumpTimeCount += timePassed;
        transform.position += new Vector3(0, 0, MapMoveManager.Static.getMapMoveSpeed() * timePassed);

        var newX = transform.position.x + jumpCurrentSpeedX * timePassed;
        if (newX > playerManagerScript.getRoadScopeMax())
        {
            newX = playerManagerScript.getRoadScopeMax();
        }
        else if (newX < playerManagerScript.getRoadScopeMin())
        {
            newX = playerManagerScript.getRoadScopeMin();
        }

        transform.position = new Vector3(newX, transform.position.y, transform.position.z);

        // After 0.3 seconds the hero returns to state 111 as soon as layer 0 has left jumpDown;
        // before that, the jump continues even if the animation has already changed.
        if (jumpTimeCount > 0.3f)
        {
            if (playerAnimator.GetCurrentAnimatorStateInfo(0).shortNameHash != ani_jumpDownState)
            {
                toStateAutoWalkForwardNotAttack();
            }
        }
    }

    private void judgeForceFollowLogic()
    {

        // Only the side slots in the three lock-enemy states are checked. An x gap above 1.6 to
        // the middle hero's published position starts force-follow.
        if (playerSite == 3 || playerSite == 2)
        {
            if (playerCurrentState == STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK || playerCurrentState == STATE_AUTO_STAND_LOCK_ENEMY_ATTACK || playerCurrentState == STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK)
            {
                var disNow = Mathf.Abs(transform.position.x - DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().x);
                if (disNow > followDis)
                {
                    toStateForceFollow();
                }
            }
        }
    }

    private void spAttackLogic(float timePassed)
    {
        // The special meter charges only in the nine attack states, linearly over the time
        // GameValueTools gives for the level under key 101. Example: an 8 s time and 0.05 s frames
        // add 0.00625 per frame and reach 1 after 160 frames.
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
                int heroSkillLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId, 101);
                var spNeedTime = GameValueTools.Static.getSpAttackNeedTime(heroId, heroSkillLevel);
                currentSpValueCount += timePassed / spNeedTime;
                break;
            default:
                break;
        }
    }

    private void mapMoveLogic(float timePassed)
    {
        // Runs every frame in every state. States that must hold their ground add the same amount
        // back.
        transform.position += new Vector3(0, 0, -MapMoveManager.Static.getMapMoveSpeed() * timePassed);
    }

    private void moveWithMapMoveLogic(float timePassed)
    {
        transform.position += new Vector3(0, 0, MapMoveManager.Static.getMapMoveSpeed() * timePassed);
    }

    private void toCheckPlayerPosition()
    {
        // Clamps x to the road and writes the final position to the slot the hero holds. Other
        // heroes read these published positions: the middle one for follow checks, the left one
        // for rightPlayerLogic.
        var newX = transform.position.x;
        if (newX > playerManagerScript.getRoadScopeMax())
        {
            transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), transform.position.y, transform.position.z);
        }
        else if (newX < playerManagerScript.getRoadScopeMin())
        {
            transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), transform.position.y, transform.position.z);
        }
        if (playerSite == 2)
        {
            DalmebexPlayerFormationInfo.Static.setLeftPlayerCurrentPosition(transform.position);
        }
        else if (playerSite == 1)
        {
            DalmebexPlayerFormationInfo.Static.setMiddlePlayerCurrentPosition(transform.position);
        }
        else if (playerSite == 3)
        {
            DalmebexPlayerFormationInfo.Static.setRightPlayerCurrentPosition(transform.position);
        }
    }

    private void bulletCreateLogic(float timePassed)
    {
        bulletCreateTime1 += timePassed;
        bulletCreateTime2 += timePassed;
        bulletSpCreateTime += timePassed;
        bulletBigSkillCreateTime += timePassed;
    }

    private void toCreateEffectXuLi()
    {
        // Runs 0.05 s after toAttackSpJudge through Invoke, and is skipped if a big skill or death
        // came first. The effect is parented to the hero at (0, 0.4, -0.2) from its position, so
        // it moves with it.
        if (playerCurrentState == STATE_BIG_SKILL_ACTION)
        {
            return;
        }

        if (playerCurrentState == STATE_DEAD)
        {
            return;
        }

        GameObject mould = Instantiate(effectXuli) as GameObject;
        mould.transform.position = transform.position + new Vector3(0, 0.4f, -0.2f);
        mould.transform.parent = transform;
        mould.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
    }

    private void toCreateEffectSpAttack()
    {
        // Runs 1.2 s after toAttackSpJudge. During a big skill it only sets spStateNow back to
        // READY and keeps the charge, so toAttackSpJudge can start the special again later.
        if (playerCurrentState == STATE_BIG_SKILL_ACTION)
        {
            spStateNow = SP_ATTACK_STATE_READY;
            return;
        }

        if (playerCurrentState == STATE_DEAD)
        {
            return;
        }

        // The roll gives a value from 0 to 1, so a percent of 0.3 clears all enemy bullets on
        // about 30% of specials.
        if (Random.Range(0f, 100f) / 100f < heroValueInfo.getSpAttackDeleteBulletPercent())
        {
            EnemyBulletCreator.Static.toClearAllBullet();
        }

        // Spends the charge, enters the special-action state, lets the hero hold its ground, and
        // restarts the special bullet fan from angle 0 in steps of 5.
        currentSpValueCount = 0;
        spStateNow = SP_ATTACK_STATE_READY;
        playerCurrentState = STATE_SP_ACTION;
        isSpCanMove = true;
        playerAnimator.Play(ani_spActionDown);
        playerAnimator.Play(ani_spActionUp);

        spBulletAngle = 0;
        spBulletEachAddAngle = 5;

        xiaoDaiDaiMusic.Static.toPlayXddstunt();
    }

    public void toAttackSpJudge()
    {
        // Needs a full meter and no special already charging. The charge effect and the attack are
        // scheduled by method name through Invoke, so renaming those two methods silently breaks
        // the schedule.
        if (currentSpValueCount >= 1f && spStateNow == SP_ATTACK_STATE_READY)
        {
            spStateNow = SP_ATTACK_STATE_XULI;
            Invoke("toCreateEffectXuLi", 0.05f);
            Invoke("toCreateEffectSpAttack", 1.2f);
        }
    }

    public void toCreateBullet1()
    {
        // Calls within 0.1 s of the last left shot are dropped, not queued.
        if (bulletCreateTime1 < 0.1f)
        {
            return;
        }
        bulletCreateTime1 = 0;

        toCreateBulletType1A();
    }

    public void toCreateBullet2()
    {
        if (bulletCreateTime2 < 0.1f)
        {
            return;
        }
        bulletCreateTime2 = 0;

        toCreateBulletType2A();
    }

    /// <summary>
    /// Muzzle offsets from the hero's position: set 1 for the left gun's shots, set 2 for the right
    /// gun's.
    /// </summary>
    private const float BULLET_1_CREATE_POSITION_X = -0.28f;
    private const float BULLET_1_CREATE_POSITION_Y = 0.5f;
    private const float BULLET_1_CREATE_POSITION_Z = 0.7f;
    private const float BULLET_2_CREATE_POSITION_X = 0.28f;
    private const float BULLET_2_CREATE_POSITION_Y = 0.5f;
    private const float BULLET_2_CREATE_POSITION_Z = 0.7f;

    public Transform leftGun;
    public Transform rightGun;

    public void toCreateBulletType1A()
    {
        // Only the middle slot plays the shot sound, so three heroes firing together play it once.
        if (playerSite == 1)
        {
            xiaoDaiDaiMusic.Static.toPlayXddatk();
        }

        // With no enemy target the shot aims 20 units ahead, spread randomly by ±0.3 on x and 0..1
        // on y; with a target it aims straight at it.
        Vector3 destination = new Vector3(transform.position.x + BULLET_1_CREATE_POSITION_X + Random.Range(-0.3f, 0.3f), transform.position.y + BULLET_1_CREATE_POSITION_Y + Random.Range(0f, 1f), transform.position.z + BULLET_1_CREATE_POSITION_Z + 20f);
        if (EnemyInfoManager.Static.isHaveEnemyTarget(transform.position))
        {
            destination = EnemyInfoManager.Static.getEnemyTarget(transform.position);
        }

        toCreateEffectHero05FireLeft(new Vector3(-0.04f, 0.1f, 0.35f));
        //子弹数值起飞
        bool isCrit = false;
        // Crit rolls a 0..1 value against getCritPercent, so 0.25 crits on about a quarter of
        // shots.
        if (Random.Range(0f, 100f) / 100f < heroValueInfo.getCritPercent())
        {
            isCrit = true;
        }

        //修改子弹五行
        if (playerManagerScript.Static.getIsAutoControl())
        {
            PlayerBulletCreator.Static.toCreateBulletHero05Left(new Vector3(transform.position.x + BULLET_1_CREATE_POSITION_X, transform.position.y + BULLET_1_CREATE_POSITION_Y, transform.position.z + BULLET_1_CREATE_POSITION_Z), destination, heroValueInfo.getAttackValue(), ownFiveElement, isCrit);
        }
        else
        {
            PlayerBulletCreator.Static.toCreateBulletHero05Left(new Vector3(transform.position.x + BULLET_1_CREATE_POSITION_X, transform.position.y + BULLET_1_CREATE_POSITION_Y, transform.position.z + BULLET_1_CREATE_POSITION_Z), destination, heroValueInfo.getAttackValue(), ownFiveElement, isCrit);
        }
    }

    public void toHeroCreateSpBullet()
    {
        // Throttled on its own timer. Aims straight ahead unless the enemy target is above y +
        // 0.4; then it takes the target's y and z but keeps the hero's x. Damage is attack times
        // the rate for the level under key 1.
        if (bulletSpCreateTime < 0.1f)
        {
            return;
        }

        Vector3 destination = new Vector3(transform.position.x, transform.position.y + 0.4f, transform.position.z + 20f);
        if (EnemyInfoManager.Static.isHaveEnemyTarget(transform.position))
        {
            Vector3 edt = EnemyInfoManager.Static.getEnemyTarget(transform.position);
            if (edt.y > destination.y)
            {
                destination = new Vector3(destination.x, edt.y, edt.z);
            }
        }

        bulletSpCreateTime = 0;

        int heroSkillLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId, 1);
        var spPowerRate = GameValueTools.Static.getTeShuJiPowerRate(heroId, heroSkillLevel);

        PlayerBulletCreator.Static.toCreateBulletHero05Sp(new Vector3(transform.position.x, transform.position.y + 0.4f, transform.position.z + 1f), destination, spBulletAngle, heroValueInfo.getAttackValue() * spPowerRate, ownFiveElement);
    }

    private void toCreateBulletType2A()
    {
        // Mirror of toCreateBulletType1A for the right gun and the right muzzle offset.
        if (playerSite == 1)
        {
            xiaoDaiDaiMusic.Static.toPlayXddatk();
        }

        Vector3 destination = new Vector3(transform.position.x + BULLET_2_CREATE_POSITION_X + Random.Range(-0.3f, 0.3f), transform.position.y + BULLET_2_CREATE_POSITION_Y + Random.Range(0f, 1f), transform.position.z + BULLET_2_CREATE_POSITION_Z + 20f);
        if (EnemyInfoManager.Static.isHaveEnemyTarget(transform.position))
        {
            destination = EnemyInfoManager.Static.getEnemyTarget(transform.position);
        }

        toCreateEffectHero05FireRight(new Vector3(0.04f, 0.1f, 0.35f));
        //子弹数值起飞
        bool isCrit = false;
        if (Random.Range(0f, 100f) / 100f < heroValueInfo.getCritPercent())
        {
            isCrit = true;
        }
        //修改子弹五行
        if (playerManagerScript.Static.getIsAutoControl())
        {
            PlayerBulletCreator.Static.toCreateBulletHero05Right(new Vector3(transform.position.x + BULLET_2_CREATE_POSITION_X, transform.position.y + BULLET_2_CREATE_POSITION_Y, transform.position.z + BULLET_2_CREATE_POSITION_Z), destination, heroValueInfo.getAttackValue(), ownFiveElement, isCrit);
        }
        else
        {
            PlayerBulletCreator.Static.toCreateBulletHero05Right(new Vector3(transform.position.x + BULLET_2_CREATE_POSITION_X, transform.position.y + BULLET_2_CREATE_POSITION_Y, transform.position.z + BULLET_2_CREATE_POSITION_Z), destination, heroValueInfo.getAttackValue(), ownFiveElement, isCrit);
        }
    }

    //被子弹碰到
    public void toColliderJump(Collider other)
    {
        // Big skill, death, jump and revive ignore the hit entirely, so no dodge and no damage.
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

        // other must carry EnemyBulletInfo, because the damage path below reads its power and
        // element.
        EnemyBulletInfo enemyBulletInfoNow = other.gameObject.GetComponent<EnemyBulletInfo>();

        // A guaranteed dodge needs the jump UI in state 1, automatic control and a state
        // judgeIsCanJump accepts. Otherwise the hero still dodges with chance
        // getJumpCompletePercent. A dodge jumps away from the bullet: a bullet at larger x sends
        // the hero left.
        if (jumpUiLogic.getCurrentState() == 1 && playerManagerScript.Static.getIsAutoControl() && judgeIsCanJump())
        {
            if (other.transform.position.x > transform.position.x)
            {
                toJumpLeft();
            }
            else
            {
                toJumpRight();
            }
            jumpUiLogic.toStateWait(1f);
        }
        else
        {
            if (Random.Range(0f, 100f) / 100f < heroValueInfo.getJumpCompletePercent())
            {
                if (other.transform.position.x > transform.position.x)
                {
                    toJumpLeft();
                }
                else
                {
                    toJumpRight();
                }
                jumpUiLogic.toStateWait(1f);
            }
            else
            {
                // Damage is the bullet power adjusted by FiveElementsManager for the bullet's
                // element against ownFiveElement, then scaled by the wound percent. For example,
                // an adjusted 120 with a wound percent of 0.8 removes 96 HP.
                float power = enemyBulletInfoNow.power;
                int element = enemyBulletInfoNow.elementValue;
                float finalPower = FiveElementsManager.Static.getAttackValue(power, element, ownFiveElement);
                finalPower *= heroValueInfo.getWoundPercent();

                heroValueInfo.setCurrentHp(heroValueInfo.getCurrentHp() - finalPower);

                //玩家子弹碰撞效果
                PlayerBulletColliderManager.Static.toHandleEnemyBulletCollider(other);

                // At 0 HP or below, equipment decides: a revive restores full HP and plays the
                // revive, otherwise HP is pinned at 0 and the hero dies. Only a hit the hero
                // survives triggers receiveMessageHurt and the hurt sound.
                if (heroValueInfo.getCurrentHp() <= 0)
                {
                    if (heroExtraEquipment.judgeIsCanRevive())
                    {
                        heroValueInfo.setCurrentHp(heroValueInfo.getTotalHp());
                        // The UI receives HP as a fraction of total, here 1 after the refill.
                        playerUiManager.Static.toSetPlayerUiHp(playerSite, heroValueInfo.getCurrentHp() / heroValueInfo.getTotalHp());
                        toStateRevive();
                    }
                    else
                    {
                        heroValueInfo.setCurrentHp(0);
                        playerUiManager.Static.toSetPlayerUiHp(playerSite, heroValueInfo.getCurrentHp() / heroValueInfo.getTotalHp());
                        toStateDead();
                    }
                }
                else
                {
                    playerUiManager.Static.toSetPlayerUiHp(playerSite, heroValueInfo.getCurrentHp() / heroValueInfo.getTotalHp());
                    receiveMessageHurt();
                    xiaoDaiDaiMusic.Static.toPlayXddhurt();
                }
            }
        }
    }

    private float jumpSpeedX = 1.2f;

    private void toJumpLeft()
    {
        //左跳音效
        xiaoDaiDaiMusic.Static.toPlayXddjump();
        // The sideways speed is set after the state switch; stateAutoJumpLogic reads it from the
        // next frame.
        toStateAutoJump();
        jumpCurrentSpeedX = -jumpSpeedX * Random.Range(0.6f, 1.4f);
    }

    private void toJumpRight()
    {
        //右跳音效
        xiaoDaiDaiMusic.Static.toPlayXddjump();
        toStateAutoJump();
        jumpCurrentSpeedX = jumpSpeedX * Random.Range(0.6f, 1.4f);
    }

    private bool judgeIsCanJump()
    {
        // Accepts every automatic state plus force-follow and the special action. Manual states,
        // state 5, jump, big skill, death and revive are refused.
        if (playerCurrentState == STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP)
        {
            return true;
        }
        if (playerCurrentState == STATE_AUTO_WALK_FORWARD_NOT_ATTACK)
        {
            return true;
        }
        if (playerCurrentState == STATE_AUTO_WALK_FORWARD_ATTACK)
        {
            return true;
        }
        if (playerCurrentState == STATE_AUTO_STAND_NOT_ATTACK)
        {
            return true;
        }
        if (playerCurrentState == STATE_AUTO_STAND_ATTACK)
        {
            return true;
        }
        if (playerCurrentState == STATE_AUTO_WALK_BACKWARD_NOT_ATTACK)
        {
            return true;
        }
        if (playerCurrentState == STATE_AUTO_WALK_BACKWARD_ATTACK)
        {
            return true;
        }
        if (playerCurrentState == STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK)
        {
            return true;
        }
        if (playerCurrentState == STATE_AUTO_STAND_LOCK_ENEMY_ATTACK)
        {
            return true;
        }
        if (playerCurrentState == STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK)
        {
            return true;
        }
        if (playerCurrentState == STATE_AUTO_FORCE_FOLLOW)
        {
            return true;
        }

        if (playerCurrentState == STATE_SP_ACTION)
        {
            return true;
        }

        return false;
    }

    public void toGameStartNextStageSameMap()
    {
        // Entry for a new stage: state 111 with fresh equipment and stats. Unlike toGameStart it
        // starts no animation directly and leaves that to the Animator bools.
        toStateAutoWalkForwardNotAttack();
        resetHeroExtraEquipment();
        initHeroValueInfo();
        receiveMessageStageBegin();
    }

    public void toGameTeachingMove()
    {
        // Same steps as toGameStartNextStageSameMap.
        toStateAutoWalkForwardNotAttack();
        resetHeroExtraEquipment();
        initHeroValueInfo();
        receiveMessageStageBegin();
    }

    public void toGameStart()
    {
        // Starts walk and run directly, then does the same state, equipment and stat setup. Start
        // must already have run, because playerAnimator is found there.
        playerAnimator.Play(ani_walkState);
        playerAnimator.Play(ani_runState);
        toStateAutoWalkForwardNotAttack();
        resetHeroExtraEquipment();
        initHeroValueInfo();
        receiveMessageStageBegin();
    }

    public void toFullPlayerHp()
    {
        heroValueInfo.setCurrentHp(heroValueInfo.getTotalHp());
        playerUiManager.Static.toSetPlayerUiHp(playerSite, heroValueInfo.getCurrentHp() / heroValueInfo.getTotalHp());
    }

    private void walkAnimationSpeedAdjust()
    {
        // Keeps layer 1's run in step with layer 0's walk. If their normalized times differ by
        // more than 0.1, for example 0.45 against 0.30, run restarts on layer 1 at walk's time.
        if (playerAnimator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_walkState)
        {
            if (playerAnimator.GetCurrentAnimatorStateInfo(1).shortNameHash == ani_runState)
            {
                float dis = Mathf.Abs(playerAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime - playerAnimator.GetCurrentAnimatorStateInfo(1).normalizedTime);
                if (dis > 0.1f)
                {
                    playerAnimator.Play(ani_runState, 1, playerAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime);
                }
            }
        }
    }

    private void attackAnimationSpeedAdjust()
    {
        if (playerAnimator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_walkState)
        {
            if (playerAnimator.GetCurrentAnimatorStateInfo(1).shortNameHash == ani_attackState)
            {
            }
        }
    }

    public void toSpActionEnd()
    {
        // Acts only if the special is still running. walk and attack start directly, then the hero
        // goes to the lock-enemy walk under automatic control or the manual forward walk
        // otherwise.
        if (playerCurrentState == STATE_SP_ACTION)
        {
            playerAnimator.Play("walk");
            playerAnimator.Play("attack");
            if (playerManagerScript.Static.getIsAutoControl())
            {
                toStateAutoLockEnemyWalkForward();
            }
            else
            {
                toStateManualWalkForewardAttack();
            }
        }
    }

    public void toSpBeginStand()
    {
        // After this the map drift carries the hero again for the rest of the special.
        if (playerCurrentState == STATE_SP_ACTION)
        {
            isSpCanMove = false;
        }
    }

    public void toCreateSpBulletL()
    {
        // Same aim rule as toHeroCreateSpBullet, but with no rate limit, damage from
        // getSpAttackValue and a spawn 0.5 ahead. Each call advances spBulletAngle, which it
        // shares with toCreateSpBulletR.
        Vector3 destination = new Vector3(transform.position.x, transform.position.y + 0.4f, transform.position.z + 20f);
        if (EnemyInfoManager.Static.isHaveEnemyTarget(transform.position))
        {
            Vector3 edt = EnemyInfoManager.Static.getEnemyTarget(transform.position);
            if (edt.y > destination.y)
            {
                destination = new Vector3(destination.x, edt.y, edt.z);
            }
        }

        PlayerBulletCreator.Static.toCreateBulletHero01SpL(new Vector3(transform.position.x, transform.position.y + 0.4f, transform.position.z + 0.5f), destination, spBulletAngle, heroValueInfo.getSpAttackValue(), ownFiveElement);
        spBulletAngle += spBulletEachAddAngle;
    }

    public void toCreateSpBulletR()
    {
        // Mirror of toCreateSpBulletL; both calls add to the same angle, so alternating them still
        // fans out in steps of 5.
        Vector3 destination = new Vector3(transform.position.x, transform.position.y + 0.4f, transform.position.z + 20f);
        if (EnemyInfoManager.Static.isHaveEnemyTarget(transform.position))
        {
            Vector3 edt = EnemyInfoManager.Static.getEnemyTarget(transform.position);
            if (edt.y > destination.y)
            {
                destination = new Vector3(destination.x, edt.y, edt.z);
            }
        }

        PlayerBulletCreator.Static.toCreateBulletHero01SpR(new Vector3(transform.position.x, transform.position.y + 0.4f, transform.position.z + 0.5f), destination, spBulletAngle, heroValueInfo.getSpAttackValue(), ownFiveElement);
        spBulletAngle += spBulletEachAddAngle;
    }

    public void toStateBigSkill()
    {
        // Ignored when dead. It spends all anger with a 3 s cooling and schedules playExtraEffect
        // by name after the manager's delay for this hero. playerControlLogic leaves the state
        // alone until toBigSkillActionEnd sets a stand-attack state.
        if (playerCurrentState == STATE_DEAD)
        {
            return;
        }

        playerAnimator.Play(ani_bigSkillUp);
        playerAnimator.Play(ani_bigSkillDown);
        playerCurrentState = STATE_BIG_SKILL_ACTION;

        isAngerFull = false;
        currentAngerValue = 0;
        currentAngerCoolingTime = 3f;

        Invoke("playExtraEffect", ExtraEffectManager.Static.getExtraEffectDelayTime(heroId));

        //主动招式音效
        xiaoDaiDaiMusic.Static.toPlayXddkill01();
        xiaoDaiDaiMusic.Static.toPlayXddkill02();
    }

    public void toBigSkillCameraMove()
    {
        camerFollowScript.Static.toPlayerBigSkillActionEnd();
    }

    public void toBigSkillEffectCreate()
    {
        // At most one effect per 0.1 s. The effect spawns at the fixed world point (0, 0, 10) with
        // attack times the rate for the level under key 3.
        if (bulletBigSkillCreateTime <= 0.1f)
        {
            return;
        }

        bulletBigSkillCreateTime = 0;
        int level = DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId, 3);
        var rate = GameValueTools.Static.getBigSkillPowerRate(heroId, level);
        GameEffectCreator.Static.toCreateEffectHero05BigSkill(new Vector3(0, 0, 10), heroValueInfo.getAttackValue() * rate);
    }

    public void toBigSkillActionEnd()
    {
        // Sets the same code and bools as toStateAutoLockEnemyStand or toStateManualStandAttack,
        // but directly, so the automatic branch skips the near-slot check.
        playerAnimator.Play(ani_standState);
        playerAnimator.Play(ani_attackState);
        if (playerManagerScript.Static.getIsAutoControl())
        {
            playerCurrentState = STATE_AUTO_STAND_LOCK_ENEMY_ATTACK;
            playerAnimator.SetBool("isToStand", true);
            playerAnimator.SetBool("isToWalk", false);
            playerAnimator.SetBool("isToBackward", false);
            playerAnimator.SetBool("isToAttack", true);
            playerAnimator.SetBool("isToRun", false);
        }
        else
        {
            playerCurrentState = STATE_MANUAL_STAND_ATTACK;
            playerAnimator.SetBool("isToStand", true);
            playerAnimator.SetBool("isToWalk", false);
            playerAnimator.SetBool("isToBackward", false);
            playerAnimator.SetBool("isToAttack", true);
            playerAnimator.SetBool("isToRun", false);
        }

        // Puts the first child back at zero local rotation and position.
        gameObject.transform.GetChild(0).transform.localRotation = Quaternion.Euler(Vector3.zero);
        gameObject.transform.GetChild(0).transform.localPosition = Vector3.zero;
    }

    private void toBigSkillActionEndRecove()
    {

    }

    public void toFuHuo()
    {
        // Starts walk and run and returns to state 111 without touching HP or equipment.
        playerAnimator.Play(ani_walkState);
        playerAnimator.Play(ani_runState);
        toStateAutoWalkForwardNotAttack();
    }

    private void toRecalculateHeroValue()
    {
        // Reads the fill time for the level under key 2 and gives it to the jump UI on every stat
        // recount.
        int level = DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId, 2);
        var needTime = GameValueTools.Static.getJumpFullNeedTime(heroId, level);
        jumpUiLogic.setAddFullNeedTime(needTime);
    }

    //game event function

    public void receiveMessageStageBegin()
    {

    }

    private void receiveMessageHurt()
    {
        // Called only after a hit the hero survives, and runs the hurt hooks in order.
        toJudgeBeAttackBuffEffect();
        toJudgeBeAttackAngerAdd();
        toJudgeBeAttackSpPercentAdd();
        toJudgeBeAttackJumpPercentAdd();
    }

    private void toJudgeKillEnemyHpPercentAdd()
    {

    }

    private void toJudgeKillEnemyJumpPercentAdd()
    {

    }

    private void toJudgeBeAttackJumpPercentAdd()
    {

    }

    private void toJudgeKillEnemySpPercentAdd()
    {

    }

    private void toJudgeBeAttackSpPercentAdd()
    {
        
    }

    private void toJudgeBeAttackBuffEffect()
    {

    }

    private void toJudgeKillEnemyAngerAdd()
    {

    }

    private void toJudgeBeAttackAngerAdd()
    {

    }

    // 杀死一个怪物的时候触发
    public void receiveMessageToKillOneEnemy()
    {
        // Public entry that runs the kill hooks in order.
        toJudgeKillEnemyBuffEffect();
        toJudgeKillEnemyAngerAdd();
        toJudgeKillEnemySpPercentAdd();
        toJudgeKillEnemyJumpPercentAdd();
        toJudgeKillEnemyHpPercentAdd();
    }

    private void toJudgeKillEnemyBuffEffect()
    {


    }

    //game effect function
    public void toCreateEffectHero05FireLeft(Vector3 position)
    {
        // The flash is created at the left gun transform with the given position.
        GameEffectCreator.Static.toCreateEffectHero05FireLeft(leftGun, position);
    }

    public void toCreateEffectHero05FireRight(Vector3 position)
    {
        GameEffectCreator.Static.toCreateEffectHero05FireRight(rightGun, position);
    }

    public void toRefreshValue()
    {
        // Updates only basic total HP and basic attack; current HP and the UI are left as they
        // are.
        heroValueInfo.setHeroBasicTotalHp(HeroPlayerInformationManager.Static.getHeroBasicTotalHp(heroId));
        heroValueInfo.setHeroBasicAttack(HeroPlayerInformationManager.Static.getHeroBasicAttack(heroId));
    }

    public GameObject effectHero05Fire_Mould;

    public void toTimeOver()
    {
        // Plays the death animation and sets STATE_DEAD like toStateDead, but keeps playerSite and
        // notifies neither manager. stateDeadLogic still destroys the object when the animation
        // ends, provided runGameLogic keeps running.
        playerAnimator.SetBool("isToStand", false);
        playerAnimator.SetBool("isToWalk", false);
        playerAnimator.SetBool("isToBackward", false);
        playerAnimator.SetBool("isToAttack", false);
        playerAnimator.SetBool("isToRun", false);

        playerAnimator.enabled = false;

        playerCurrentState = STATE_DEAD;

        playerAnimator.Play(ani_deadDownState);
        playerAnimator.Play(ani_deadUpState);

        playerAnimator.enabled = true;

        ownShadow.SetActive(false);
        jumpUiLogic.toStateHide();
    }

    public void playExtraEffect()
    {
        // Invoked by name from toStateBigSkill. It parents the manager's effect object to the hero
        // and places it at the manager's local offset for this hero.
        GameObject effect = ExtraEffectManager.Static.getExtraEffectMould(heroId);
        effect.transform.parent = gameObject.transform;
        effect.transform.localPosition = ExtraEffectManager.Static.getExtraEffectPosition(heroId);
    }

    public void toSaveAngerValue()
    {
        // Reports 1 when full and the partial value otherwise, so a full meter is saved as exactly
        // 1.
        if (isAngerFull)
        {
            playerManagerScript.Static.addAngerValue(heroId, 1);
        }
        else
        {
            playerManagerScript.Static.addAngerValue(heroId, currentAngerValue);
        }
    }

    public void setCurrentAngerValue(float valueP)
    {
        // Zero cooling lets angerLogic resume filling on its next frame. isAngerFull is not set
        // here, so a value of 1 or more is flagged full by angerLogic at that point.
        currentAngerValue = valueP;
        currentAngerCoolingTime = 0;
    }
}
