/*
 * Runs one hero character as a frame-driven state machine. Update passes each frame's delta to
 * runGameLogic, which ticks the anger meter and the bullet cooldowns, aligns the state with the
 * manager's auto/manual control flag and shifts the hero by the map's movement. It then calls the
 * handler for playerCurrentState, publishes the position and updates the move blend. The toState
 * methods set playerCurrentState together with the Animator's bool parameters. Handlers move the
 * transform toward a formation, follow or shoot position from DalmebexPlayerFormationInfo and
 * switch state when a target is reached or the map's motion changes. Public methods such as
 * toColliderJump, toAttackSpJudge, toStateBigSkill and the bullet methods drive dodging, damage,
 * the SP attack and the big skill, and playerSite (1 middle, 2 left, 3 right, 0 after death)
 * selects the per-slot values.
 */
using System;
using UnityEngine;



public class hero02Logic : MonoBehaviour
{

    /// <summary>
    /// Passed as this hero's element to FiveElementsManager when damage is computed, and registered
    /// as the hero id for the slot in setPlayerSite.
    /// </summary>
    public const int ownFiveElement = 2;




    /// <summary>
    /// State codes stored in playerCurrentState. Two-digit codes are manual-control states and
    /// three-digit codes are auto-control states. runGameLogic dispatches on them in a switch, so
    /// each value must stay distinct.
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



    /// <summary>
    /// Current state code. It changes through the toState methods and a few direct assignments
    /// (game begin, SP action, big skill). It is public, so other scripts can read it.
    /// </summary>
    public int playerCurrentState;

    /// <summary>
    /// Formation slot: 1 middle, 2 left, 3 right. toStateDead sets it to 0, after which the
    /// per-slot branches match nothing and toCheckPlayerPosition stops publishing.
    /// </summary>
    public int playerSite;

    


    public GameObject ownShadow;

    private Animator playerAnimator;

    private playerJumpUiLogic jumpUiLogic;

    private GameObject jumpUiObject;

    public GameObject effectXuli;






    /// <summary>
    /// Hit points. The UI receives currentHp / totalHp as a 0..1 ratio, and setOriginHp overwrites
    /// both values at game start.
    /// </summary>
    private float totalHp = 30;

    private float currentHp = 30;

    private float attackValue = 1;

    /// <summary>
    /// Value passed to every SP bullet. toGameStart sets it to three times attackValue.
    /// </summary>
    private float attackSpValue = 1;

    




    /// <summary>
    /// Speed in units per second that the auto walk-forward states use to close the gap to the
    /// formation position. Force follow doubles it.
    /// </summary>
    private float AUTO_WalkForward_SPEED = 2f;

    /// <summary>
    /// Reference speed: a measured move speed divided by this gives the walk animation rate, which
    /// is then clamped to WALK_ANIMATION_SPEED_MIN..MAX.
    /// </summary>
    private float WALK_FORWARD_ACTION_SPEED = 3.5f;



    private float WALK_ANIMATION_SPEED_MAX = 1.2f;

    private float WALK_ANIMATION_SPEED_MIN = 1.0f;




    /// <summary>
    /// Hashes used with Animator.Play and compared with AnimatorStateInfo.shortNameHash.
    /// walkAnimationSpeedAdjust expects walk on layer 0 and run on layer 1, which is why pairs such
    /// as walk/run are played back to back.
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

    int ani_bigSkillUp= Animator.StringToHash("bigSkillUp");

    int ani_bigSkillDown = Animator.StringToHash("bigSkillDown");













    /// <summary>
    /// Speed of the plain auto walk-backward state toward the slot's z, in units per second.
    /// </summary>
    private float AUTO_WalkBackward_SPEED = 0.5f;

    private float WALK_BACKWARD_ACTION_SPEED = 2f;


    /// <summary>
    /// Floor for the "speedBackward" parameter in the plain auto backward states. Those states
    /// apply no upper clamp.
    /// </summary>
    private float BACKWARD_ANIMATION_SPEED_MIN = 0.5f;



    private float AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED = 2f;

    private float AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX = 1.0f;

    private float AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN = 0.8f;



    /// <summary>
    /// Backward speed is BASE + ADD * |x gap|. For example, an x gap of 0.5 gives 0.6 + 1.2 * 0.5 =
    /// 1.2 units per second, so wider sideways corrections move faster.
    /// </summary>
    private float AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE = 0.6f;

    private float AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX = 1.0f;

    private float AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN = 0.6f;

    private float AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD = 1.2f;

    /// <summary>
    /// In the lock-enemy stand state, a backward request is acted on only when the hero is more
    /// than this far in z from its shoot position, so small drifts don't toggle states.
    /// </summary>
    private float AUTO_STAND_LOCK_ENEMY_MOVE_DIS_SCOPE = 0.5f;

    /// <summary>
    /// Minimum distance that rightPlayerLogic keeps between the right-slot hero and the published
    /// left-slot position.
    /// </summary>
    private float LEFT_SITE_AND_RIGHT_SITE_MIN_DIS = 0.6f;



    /// <summary>
    /// Divisors for manual following: each frame the hero moves timePassed / needTime of the
    /// remaining gap. For the middle slot, 0.05 with a 0.016 s frame closes 32% of the gap.
    /// toAttackSpJudge also reuses 0.05 as an Invoke delay.
    /// </summary>
    private const float middleFollowNeedTime = 0.05f;

    private const float leftFollowNeedTime = 0.06666667f;

    private const float rightFollowNeedTime = 0.06666667f;

    /// <summary>
    /// A manual hero closer than this to its follow position counts as arrived.
    /// </summary>
    private const float followReachPositionDis = 0.01f;


    /// <summary>
    /// Results of getResultToJudgeSwitchWhichLockEnemyState, which choose between the lock-enemy
    /// follow, stand and backward states.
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



   


    /// <summary>
    /// Anger fills from 0 to 1 over currentAngerSpeed seconds, after currentAngerCoolingTime
    /// seconds of delay. With 30 and 3, a freshly reset meter is full 33 seconds later.
    /// </summary>
    private float currentAngerSpeed = 30;    //愤怒值加载(值为满值时间)s为单位

    private float currentAngerValue = 0;     //当前的愤怒值

    private float currentAngerCoolingTime = 3;   //当前愤怒值冷却时间

    /// <summary>
    /// Once true, angerLogic stops accumulating and only re-reports full each frame until
    /// toStateBigSkill clears it.
    /// </summary>
    private bool isAngerFull = false;


    /// <summary>
    /// Units per second that currentBlendValue may move toward targetValue. At 4, going from 0 to 1
    /// takes 0.25 s.
    /// </summary>
    public float blendChangeSpeed = 4;
    
    /// <summary>
    /// X position from the previous frame, used to pick the blend direction.
    /// </summary>
    float blendPositionLastFrameX = 0.0f;

    float targetValue = 0.0f;

    float currentBlendValue = 0.0f;

    Vector3 bestShootPositonVector;


    /// <summary>
    /// Half-width in x around the best shoot x. While the map is stopped, a lock-enemy hero within
    /// it stands instead of moving.
    /// </summary>
    private float standScope = 0.1f;



    /// <summary>
    /// Per-slot x ranges for the best shoot position. toFirstBegin sets them from the road scope,
    /// and getBestShootPositionX clamps into them.
    /// </summary>
    private float SITE_MIDDLE_BEST_SHOOT_X_MIN;

    private float SITE_MIDDLE_BEST_SHOOT_X_MAX;

    private float SITE_LEFT_BEST_SHOOT_X_MIN;

    private float SITE_LEFT_BEST_SHOOT_X_MAX;

    private float SITE_RIGHT_BEST_SHOOT_X_MIN;

    private float SITE_RIGHT_BEST_SHOOT_X_MAX;



    /// <summary>
    /// Dead band for getMapState: map speeds between -0.19 and 0.2 count as stopped even while the
    /// map reports moving.
    /// </summary>
    private float mapForwardSpeed = 0.2f;

    private float mapBackwardSpeed = -0.19f;




    /// <summary>
    /// Sideways offset from the enemy x: subtracted for the left slot's best shoot x and added for
    /// the right slot's.
    /// </summary>
    private const float playerEachOffsetX = 0.5f;



    // Use this for initialization
    void Start()
    {
        toFirstBegin();
    }


    /// <summary>
    /// Derives the slot shoot ranges from the road scope. For example, road -2..2 gives middle
    /// -1.5..1.5, left -2..1 and right -1..2. It also caches the child Animator used by the toState
    /// methods, sets the game-begin state and resets the SP meter.
    /// </summary>
    private void toFirstBegin()
    {
        SITE_MIDDLE_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin() + 0.5f;
        SITE_MIDDLE_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax() - 0.5f;
        SITE_LEFT_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin();
        SITE_LEFT_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax() - 1.0f;
        SITE_RIGHT_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin() + 1.0f;
        SITE_RIGHT_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax();

        playerAnimator = this.gameObject.GetComponentInChildren<Animator>();

        toStateGameBegin();

        eachAttackAddSpValue = 8.0f;
        currentSpValueCount = 0.0f;
        isSpCanMove = false;
        // SP_ATTACK_STATE_READY has no initializer, so it is 0 and the SP attack starts ready.
        spStateNow = SP_ATTACK_STATE_READY;
    }


    private void toStateGameBegin()
    {
        playerCurrentState = STATE_GAME_BEGIN;
    }




    /// <summary>
    /// Records the slot and registers this hero's element id under the matching slot with the
    /// player manager. Any other value only sets playerSite.
    /// </summary>
    public void setPlayerSite(int site)
    {
        playerSite = site;
        if (site == 1)
        {
            playerManagerScript.Static.setPlayerMiddleHeroId(ownFiveElement);
        }
        else if (site == 2)
        {
            playerManagerScript.Static.setPlayerLeftHeroId(ownFiveElement);
        }
        else if (site == 3)
        {
            playerManagerScript.Static.setPlayerRightHeroId(ownFiveElement);
        }
    }


    /// <summary>
    /// Sets the slot and snaps to its auto position, without the hero-id registration that
    /// setPlayerSite does.
    /// </summary>
    public void setPlayerSiteMiddle()
    {
        playerSite = 1;
        this.transform.position = DalmebexPlayerFormationInfo.Static.getMiddleAutoPosition();
    }


    public void setPlayerSiteLeft()
    {
        playerSite = 2;
        this.transform.position = DalmebexPlayerFormationInfo.Static.getLeftAutoPosition();
    }


    public void setPlayerSiteRight()
    {
        playerSite = 3;
        this.transform.position = DalmebexPlayerFormationInfo.Static.getRightAutoPosition();
    }



    /// <summary>
    /// Stores the jump UI. toColliderJump reads its playerJumpUiLogic to decide whether to dodge,
    /// and toStateDead uses it to hide the UI, so this must be called before either runs.
    /// </summary>
    public void setJumpUi(GameObject obj)
    {
        jumpUiObject = obj;
        jumpUiLogic = jumpUiObject.GetComponent<playerJumpUiLogic>();
    }


    /// <summary>
    /// The bool-setting toState methods each write playerCurrentState and all five Animator bools.
    /// Bools persist between frames, so a state that skipped one would leave the previous state's
    /// flag in effect.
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


    private void toStateAutoWalkForwardNotAttack()
    {
        playerCurrentState = STATE_AUTO_WALK_FORWARD_NOT_ATTACK;

        playerAnimator.SetBool("isToStand", false);

        playerAnimator.SetBool("isToWalk", true);

        playerAnimator.SetBool("isToBackward", false);

        playerAnimator.SetBool("isToAttack", false);

        playerAnimator.SetBool("isToRun", true);
    }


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
    /// Enters lock-enemy stand only when the hero's z is within 0.2 of its slot position. Otherwise
    /// it returns and the state is unchanged, a case that toBigSkillActionEnd checks for.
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
    /// Sets the jump state, plays jumpDown then jumpUp and resets the timer that stateAutoJumpLogic
    /// counts against.
    /// </summary>
    private void toStateAutojuJump()
    {
        playerCurrentState = STATE_AUTO_JUMP;

        playerAnimator.Play(ani_jumpDownState);
        playerAnimator.Play(ani_jumpUpState);

        jumpTimeCount = 0;
    }

    /// <summary>
    /// Clears all transition bools, plays the death clips with the Animator briefly disabled, and
    /// hides the shadow and jump UI. It then tells the UI and player manager which slot died, and
    /// only after that sets playerSite to 0. stateDeadLogic later destroys the object once the clip
    /// ends.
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

        

        // playerSite still holds the real slot here; it is zeroed only after both managers have
        // been told.
        playerUiManager.Static.toPlayerDead(playerSite);

        playerManagerScript.Static.toPlayerDead(playerSite);

        playerSite = 0;

    }





    // Update is called once per frame
    void Update()
    {
        // Nothing runs while the game is not in play, so timers, anger and movement all pause.
        if (!GameStateManager.Static.getIsGamePlaying())
        {
            return;
        }
        runGameLogic(Time.deltaTime);
    }









    /// <summary>
    /// Keeps the state in line with the manager's control flag. Under auto control, a manual attack
    /// state becomes auto walk forward. Under manual control, any non-manual state except SP action
    /// becomes manual walk forward attack. Big skill and death are left untouched.
    /// </summary>
    private void playerControlLogic(float timePassed)
    {
        if (playerCurrentState == STATE_BIG_SKILL_ACTION)
        {
            return;
        }
        if (playerCurrentState == STATE_DEAD)
        {
            return;
        }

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


    /// <summary>
    /// Only the three manual attack states count as manual. The manual not-attack codes are not
    /// listed, so under manual control playerControlLogic moves them to walk forward attack as
    /// well.
    /// </summary>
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
    /// While full, it re-sends the full flag every frame. Otherwise the cooling time counts down
    /// first, and only once it is at or below zero does the meter grow by timePassed /
    /// currentAngerSpeed (0.02 / 30 ≈ 0.00067 per frame), capped at 1.
    /// </summary>
    private void angerLogic(float timePassed)
    {
        if (isAngerFull)
        {
            playerUiManager.Static.setPlayerAngerIsFull(playerSite, true);
            return;
        }

        // The cooling time is not reset after reaching zero. It keeps going negative while the
        // meter fills, until toStateBigSkill restores 3 s.
        currentAngerCoolingTime -= timePassed;

        if (currentAngerCoolingTime > 0)
        {
            return;
        }

        currentAngerValue += timePassed / currentAngerSpeed;



        if (currentAngerValue >= 1)
        {
            currentAngerValue = 1;

            isAngerFull = true;

            playerUiManager.Static.setPlayerAngerIsFull(playerSite, true);

        }

        playerUiManager.Static.toSetPlayerUiAnger(playerSite, currentAngerValue);

    }






    /// <summary>
    /// Compares only z with the slot's auto position and ignores x, so a hero off to the side still
    /// counts as near.
    /// </summary>
    private bool isNeerPlayerSitePosition()
    {
        if (Mathf.Abs(DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite).z - this.transform.position.z) < 0.2f)
        {
            return true;
        }
        return false;
    }









    /// <summary>
    /// Order matters. mapMoveLogic shifts z back by the map's movement before the state handler
    /// runs. Handlers that call moveWithMapMoveLogic cancel that shift, while handlers that don't
    /// let the hero drift with the map. Position is published after the handler, so the other
    /// heroes read this frame's result.
    /// </summary>
    private void runGameLogic(float timePassed)
    {

        // The speed calculations divide by timePassed, so a zero delta, such as under a zero time
        // scale, would divide by zero.
        if (timePassed == 0)
        {
            return;
        }

        angerLogic(timePassed);

        bulletCreateLogic(timePassed);


        playerControlLogic(timePassed);

        mapMoveLogic(timePassed);

        switch (playerCurrentState)
        {

            case STATE_MANUAL_WALK_FOREWARD_ATTACK: stateManualWalkForwardAttackLogic(timePassed); break;
            case STATE_MANUAL_WALK_FOREWARD_NOT_ATTACK: stateManualWalkForwardNotAttackLogic(timePassed); break;
            case STATE_MANUAL_STAND_ATTACK: stateManualStandAttackLogic(timePassed); break;
            case STATE_MANUAL_STAND_NOT_ATTACK: stateManualStandNotAttackLogic(timePassed); break;
            case STATE_MANUAL_WALK_BACKWARD_ATTACK: stateManualWalkBackwardAttackLogic(timePassed); break;
            case STATE_MANUAL_WALK_BACKWARD_NOT_ATTACK: stateManualWalkBackwardNotAttackLogic(timePassed); break;
            // After moving, the walk and run layers are resynced. Once the map stops, the hero
            // switches to lock-enemy stand if it is already near its slot z.
            case STATE_AUTO_WALK_FORWARD_NOT_ATTACK:
                {
                    stateAutoWalkForwardNotAttackLogic(timePassed);
                    walkAnimationSpeedAdjust();
                    if (!MapMoveManager.Static.getIsMapMoving())
                    {
                        if (isNeerPlayerSitePosition())
                        {
                            toStateAutoLockEnemyStand();
                        }
                    }
                }
                break;
            // The SP variant is pinned to the slot each frame, so once the map stops it tries
            // lock-enemy stand at once; toStateAutoLockEnemyStand still checks the z distance.
            case STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP:
                {
                    stateAutoWalkForwardNotAttackSpLogic(timePassed);
                    walkAnimationSpeedAdjust();
                    if (!MapMoveManager.Static.getIsMapMoving())
                    {
                        toStateAutoLockEnemyStand();

                    }
                }
                break;
            case STATE_AUTO_WALK_FORWARD_ATTACK: stateAutoWalkForwardAttackLogic(timePassed); break;
            case STATE_AUTO_STAND_NOT_ATTACK: stateAutoStandNotAttackLogic(timePassed); break;
            case STATE_AUTO_STAND_ATTACK: stateAutoStandAttackLogic(timePassed); break;
            case STATE_AUTO_WALK_BACKWARD_NOT_ATTACK: stateAutoWalkBackwardNotAttackLogic(timePassed); break;
            case STATE_AUTO_WALK_BACKWARD_ATTACK: stateAutoWalkBackwardAttackLogic(timePassed); break;
            case STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK: stateAutoWalkForwardLockEnemyAttackLogic(timePassed); break;
            case STATE_AUTO_STAND_LOCK_ENEMY_ATTACK: stateAutoStandLockEnemyAttackLogic(timePassed); break;
            case STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK: stateAutoWalkBackwardLockEnemyAttackLogic(timePassed); break;
            case STATE_AUTO_FORCE_FOLLOW: stateAutoForceFollowLogic(timePassed); break;
            case STATE_AUTO_JUMP: stateAutoJumpLogic(timePassed); break;
            case STATE_SP_ACTION: stateSpActionLogic(timePassed); break;
            case STATE_DEAD: stateDeadLogic(timePassed); break;

        }

        // Publishes this hero's position for the other heroes' formation, follow and spacing
        // checks.
        toCheckPlayerPosition();


        blendAnimatorLogic(timePassed);


    }



    /// <summary>
    /// Sets "speedT" from sideways motion: moving left targets -1, moving right +1 and standing
    /// still 0. currentBlendValue approaches the target by at most blendChangeSpeed * timePassed
    /// per frame, so at 0.02 s and speed 4 the step is 0.08 and 0 -&gt; 1 takes 13 frames. The
    /// value sent is scaled by the formation's blend rate.
    /// </summary>
    private void blendAnimatorLogic(float timePassed)
    {
        if (this.transform.position.x < blendPositionLastFrameX)
        {

            targetValue = -1.0f;

        }
        else if (this.transform.position.x > blendPositionLastFrameX)
        {

            targetValue = 1.0f;

        }
        else
        {

            targetValue = 0.0f;

        }


        float maxChange = blendChangeSpeed * timePassed;

        float currentOffsetY = Mathf.Abs(targetValue - currentBlendValue);

        // When the remaining gap fits within one step, the value snaps to the target instead of
        // stepping past it.
        if (currentOffsetY <= maxChange)
        {

            currentBlendValue = targetValue;

            playerAnimator.SetFloat("speedT", currentBlendValue * DalmebexPlayerFormationInfo.Static.getBlendRate());

        }
        else
        {

            if (currentBlendValue < targetValue)
            {

                currentBlendValue += maxChange;

            }
            else
            {

                currentBlendValue -= maxChange;
            }

            playerAnimator.SetFloat("speedT", currentBlendValue * DalmebexPlayerFormationInfo.Static.getBlendRate());
        }


        // Stored after the comparison, so the next frame compares against this frame's final x,
        // including any push from rightPlayerLogic.
        blendPositionLastFrameX = this.transform.position.x;


    }



    /// <summary>
    /// Manual follow. It cancels the map shift, then moves a fixed fraction of the gap to the
    /// formation follow position: timePassed / 0.05 for the middle slot and timePassed / 0.0667 for
    /// the sides, so the middle hero tracks more tightly. The walk animation rate comes from the
    /// distance moved plus the map's movement this frame.
    /// </summary>
    private void stateManualWalkForwardAttackLogic(float timePassed)
    {

        moveWithMapMoveLogic(timePassed);

        Vector3 targetPosition = DalmebexPlayerFormationInfo.Static.getFollowPosition(playerSite);

        Vector3 lastPosition = this.transform.position;

        Vector3 divPosition = targetPosition - this.transform.position;

        if (playerSite == 2)
        {

            float mutilpleParam = timePassed / leftFollowNeedTime;

            this.transform.position += new Vector3(divPosition.x * mutilpleParam, divPosition.y * mutilpleParam, divPosition.z * mutilpleParam);

        }
        else if (playerSite == 3)
        {

            float mutilpleParam = timePassed / rightFollowNeedTime;

            this.transform.position += new Vector3(divPosition.x * mutilpleParam, divPosition.y * mutilpleParam, divPosition.z * mutilpleParam);

        }
        else if (playerSite == 1)
        {

            float mutilpleParam = timePassed / middleFollowNeedTime;

            this.transform.position += new Vector3(divPosition.x * mutilpleParam, divPosition.y * mutilpleParam, divPosition.z * mutilpleParam);

        }


        float actionDis = Vector3.Distance(lastPosition, this.transform.position);

        // Example: 0.05 moved in 0.02 s with map speed 2 gives (0.05 + 0.04) / 0.02 = 4.5. Then
        // 4.5 / 3.5 ≈ 1.29, which is clamped to 1.2.
        float actionSpeed = (actionDis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;

        float actionAnimationSpeed = actionSpeed / WALK_FORWARD_ACTION_SPEED;

        if (actionAnimationSpeed > WALK_ANIMATION_SPEED_MAX)
        {
            actionAnimationSpeed = WALK_ANIMATION_SPEED_MAX;
        }
        if (actionAnimationSpeed < WALK_ANIMATION_SPEED_MIN)
        {
            actionAnimationSpeed = WALK_ANIMATION_SPEED_MIN;
        }

        playerAnimator.SetFloat("speedWalk", actionAnimationSpeed);


        int mapState = getMapState(MapMoveManager.Static.getMapMoveSpeed());


        // divPosition was measured before this frame's move, so arrival is judged on the gap at
        // the start of the frame. Close with the map stopped leads to stand; close with the map
        // moving backward leads to walk backward; otherwise the hero keeps following.
        if (Vector3.Distance(divPosition, Vector3.zero) < followReachPositionDis && mapState == MAP_STOP)//不追了，停下
        {
            toStateManualStandAttack();
        }
        else if (Vector3.Distance(divPosition, Vector3.zero) < followReachPositionDis && mapState == MAP_BACKWARD)
        {
            toStateManualWalkBackwardAttack();
        }
    }



    private void stateManualWalkForwardNotAttackLogic(float timePassed)
    {
    }

    /// <summary>
    /// Reacts to the map first, then rechecks the follow gap. The gap check runs last, so when the
    /// hero is off its follow position it overrides the map-based choice made in the same frame.
    /// </summary>
    private void stateManualStandAttackLogic(float timePassed)
    {

        int mapState = getMapState(MapMoveManager.Static.getMapMoveSpeed());

        if (mapState == MAP_BACKWARD)
        {
            toStateManualWalkBackwardAttack();
        }
        else if (mapState == MAP_FORWARD)
        {
            playerAnimator.Play(ani_walkState);
            toStateManualWalkForewardAttack();
        }





        //检查选位置，自己不在目标位置，需要去选位置
        Vector3 targetPosition = DalmebexPlayerFormationInfo.Static.getFollowPosition(playerSite);

        Vector3 divPosition = targetPosition - this.transform.position;

        if (Vector3.Distance(divPosition, Vector3.zero) > followReachPositionDis)
        {
            toStateManualWalkForewardAttack();
        }
    }




    private void stateManualStandNotAttackLogic(float timePassed)
    {
    }




    /// <summary>
    /// Moves toward the follow position at BASE + ADD * |x gap|. If it arrives this frame, it
    /// snaps, sets the backward animation rate from the map speed alone, then switches by map
    /// state. If not, it steps part of the way and switches back to manual walk forward attack.
    /// </summary>
    private void stateManualWalkBackwardAttackLogic(float timePassed)
    {
        Vector3 targetPosition = DalmebexPlayerFormationInfo.Static.getFollowPosition(playerSite);

        Vector3 lastPosition = this.transform.position;

        // The signed map movement is added to the distance, so a map with negative speed shortens
        // the time estimate.
        float currentDis = Vector3.Distance(targetPosition, lastPosition) + MapMoveManager.Static.getMapMoveSpeed() * timePassed;

        float currentSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs(targetPosition.x-this.transform.position.x);


        // needTime <= timePassed means the remaining distance fits within this frame.
        float needTime = currentDis / currentSpeed;


        if (needTime <= timePassed)
        {
            this.transform.position = targetPosition;

            float currentBackSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            float currentBackAnimationSpeed = currentBackSpeed / currentSpeed;

            if (currentBackAnimationSpeed > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX)
            {
                currentBackAnimationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
            }
            if (currentBackAnimationSpeed < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN)
            {
                currentBackAnimationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
            }
            playerAnimator.SetFloat("speedBackward", currentBackAnimationSpeed);

        }
        else
        {
            Vector3 divPosition = targetPosition - lastPosition;

            // Scales the gap by the share of needTime this frame covers. For example, a gap
            // needing 0.5 s, with a 0.02 s frame, moves 4% of the way.
            Vector3 mutipleDivPosition = divPosition * (timePassed / needTime);

            float mutipleDis = Vector3.Distance(mutipleDivPosition, Vector3.zero);

            float mutipleSpeed = (mutipleDis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            float mutipleAnimationSpeed = mutipleSpeed / currentSpeed;

            if (mutipleAnimationSpeed > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX)
            {
                mutipleAnimationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
            }
            if (mutipleAnimationSpeed < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN)
            {
                mutipleAnimationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
            }
            playerAnimator.SetFloat("speedBackward", mutipleAnimationSpeed);


            this.transform.position += mutipleDivPosition;

            toStateManualWalkForewardAttack();

            return;
        }

        // Reached only on arrival: a stopped map leads to standing, a forward map to walking
        // forward, and a backward map keeps this state.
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



    /// <summary>
    /// Pins the hero to its slot's auto position each frame, overriding the map shift. It switches
    /// to a lock-enemy state when an enemy is in attack range of its z.
    /// </summary>
    private void stateAutoWalkForwardNotAttackSpLogic(float timePassed)
    {
        Vector3 targetPosition = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite);

        this.transform.position = targetPosition;

        bool isEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope(this.gameObject.transform.position.z);

        if (isEnemy)
        {
            int state = getResultToJudgeSwitchWhichLockEnemyState();

            if (state == RESULT_NEED_FOLLOW)
            {
                toStateAutoLockEnemyWalkForward();
            }
            else if (state == RESULT_NEED_STAND)
            {
                toStateAutoLockEnemyStand();
            }
            else if (state == RESULT_NEED_BACKWARD)
            {
                toStateAutoLockEnemyWalkBackward();
            }
        }
    }



    /// <summary>
    /// Closes the gap to the slot's auto position at AUTO_WalkForward_SPEED. On arrival it snaps
    /// and switches to the SP variant, which then pins it there. Otherwise it steps, cancels the
    /// map shift, checks for enemies and applies the right-slot spacing push.
    /// </summary>
    private void stateAutoWalkForwardNotAttackLogic(float timePassed)
    {

        Vector3 targetPosition = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite);

        Vector3 lastPosition = this.transform.position;

        float currentDis = Vector3.Distance(targetPosition, lastPosition);
        
        // Example: 1.0 away at 2 units per second needs 0.5 s, so a 0.02 s frame moves 0.02 / 0.5
        // = 4% of the gap, or 0.04 units.
        float needTime = currentDis / AUTO_WalkForward_SPEED;
        

        if (needTime <= timePassed)
        {
            this.transform.position = targetPosition;

            // On arrival the animation rate depends only on the map speed, divided by the walk
            // reference and clamped to 1.0..1.2.
            float currentSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            float currentAnimationSpeed = currentSpeed / WALK_FORWARD_ACTION_SPEED;
            if (currentAnimationSpeed>WALK_ANIMATION_SPEED_MAX)
            {
                currentAnimationSpeed = WALK_ANIMATION_SPEED_MAX;
            }

            if (currentAnimationSpeed < WALK_ANIMATION_SPEED_MIN)
            {
                currentAnimationSpeed = WALK_ANIMATION_SPEED_MIN;
            }
            playerAnimator.SetFloat("speedWalk", currentAnimationSpeed);

            toStateAutoWalkForwardNotAttackSp();

            // Returning skips the map compensation and the enemy check this frame; the SP variant
            // takes over from the next frame.
            return;

        }
        else
        {

            Vector3 divPosition = targetPosition - lastPosition;

            Vector3 mutipleDivPosition = divPosition * (timePassed / needTime);


            float mutipleDis = Vector3.Distance(mutipleDivPosition, Vector3.zero);

            float mutipleSpeed = (mutipleDis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            float mutipleAnimationSpeed = mutipleSpeed / WALK_FORWARD_ACTION_SPEED;
            if (mutipleAnimationSpeed > WALK_ANIMATION_SPEED_MAX)
            {
                mutipleAnimationSpeed = WALK_ANIMATION_SPEED_MAX;
            }

            if (mutipleAnimationSpeed < WALK_ANIMATION_SPEED_MIN)
            {
                mutipleAnimationSpeed = WALK_ANIMATION_SPEED_MIN;
            }

            playerAnimator.SetFloat("speedWalk", mutipleAnimationSpeed);



            this.transform.position += mutipleDivPosition;


        }


        moveWithMapMoveLogic(timePassed);

        bool isEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope(this.gameObject.transform.position.z);

        if (isEnemy)
        {
            int state = getResultToJudgeSwitchWhichLockEnemyState();

            if (state == RESULT_NEED_FOLLOW)
            {
                toStateAutoLockEnemyWalkForward();
            }
            else if (state == RESULT_NEED_STAND)
            {
                toStateAutoLockEnemyStand();
            }
            else if (state == RESULT_NEED_BACKWARD)
            {
                toStateAutoLockEnemyWalkBackward();
            }
        }

        rightPlayerLogic(lastPosition, timePassed);

    }

    /// <summary>
    /// Moves toward a shoot position whose x is the clamped best shoot x for the targeted enemy,
    /// whose z comes from the formation for this slot and x, and whose y is 0. Speed is a fixed 2,
    /// and the walk rate is clamped to 0.8..1.0. Afterwards it re-evaluates the lock-enemy result,
    /// applies the right-slot push and may switch to force follow.
    /// </summary>
    private void stateAutoWalkForwardLockEnemyAttackLogic(float timePassed)
    {
        Vector3 targetEnemyPosition = EnemyInfoManager.Static.getEnemyTarget(this.transform.position);


        float bestX = getBestShootPositionX(targetEnemyPosition.x);//左/中/右射击最佳定点

        Vector3 shootPosition = new Vector3(bestX, 0, DalmebexPlayerFormationInfo.Static.getShootPositoinZ(playerSite, this.transform.position.x));

        Vector3 lastPosition = this.transform.position;

        // Adds the signed map movement to the distance, so a forward-moving map lengthens the time
        // estimate and a backward one shortens it.
        float currentDis = Vector3.Distance(shootPosition, lastPosition)+MapMoveManager.Static.getMapMoveSpeed()*timePassed;

        float needTime = currentDis / AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED;


        if (needTime <= timePassed)
        {
            this.transform.position = shootPosition;


            float currentBackSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            float currentBackAnimationSpeed = currentBackSpeed / AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED;

            if (currentBackAnimationSpeed > AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX)
            {
                currentBackAnimationSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
            }
            if (currentBackAnimationSpeed < AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN)
            {
                currentBackAnimationSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
            }
            playerAnimator.SetFloat("speedWalk", currentBackAnimationSpeed);

        }
        else
        {
            Vector3 divPosition = shootPosition - lastPosition;

            Vector3 mutipleDivPosition = divPosition * (timePassed / needTime);

            float mutipleDis = Vector3.Distance(mutipleDivPosition, Vector3.zero);

            float mutipleSpeed = (mutipleDis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            float mutipleAnimationSpeed = mutipleSpeed / AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED;

            if (mutipleAnimationSpeed > AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX)
            {
                mutipleAnimationSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
            }
            if (mutipleAnimationSpeed < AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN)
            {
                mutipleAnimationSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
            }
            playerAnimator.SetFloat("speedWalk", mutipleAnimationSpeed);

            this.transform.position += mutipleDivPosition;
        }


        // Cancels the map shift after the approach step, so z changes only by the hero's own
        // movement.
        moveWithMapMoveLogic(timePassed);

        bool isEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope(this.gameObject.transform.position.z);

        if (isEnemy)
        {
            int state = getResultToJudgeSwitchWhichLockEnemyState();

            // A follow result keeps the current state. Stand is entered only once the hero is near
            // its slot z.
            if (state == RESULT_NEED_FOLLOW)
            {

            }
            else if (state == RESULT_NEED_STAND)
            {
                if (isNeerPlayerSitePosition())
                {
                    toStateAutoLockEnemyStand();
                }
            }
            else if (state == RESULT_NEED_BACKWARD)
            {
                toStateAutoLockEnemyWalkBackward();
            }
        }
        else
        {

            // With no enemy in range, the hero returns to auto walk forward toward its slot.
            toStateAutoWalkForwardNotAttack();
        }

        rightPlayerLogic(lastPosition, timePassed);

        judgeForceFollowLogic();


    }

    /// <summary>
    /// Has no movement of its own, so the hero drifts with the map shift applied in runGameLogic. A
    /// follow result restarts the walk clip and locks forward. A backward result is acted on only
    /// beyond AUTO_STAND_LOCK_ENEMY_MOVE_DIS_SCOPE from the shoot z.
    /// </summary>
    private void stateAutoStandLockEnemyAttackLogic(float timePass)
    {
        bool isEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope(this.gameObject.transform.position.z);

        if (isEnemy)
        {
            int state = getResultToJudgeSwitchWhichLockEnemyState();

            if (state == RESULT_NEED_FOLLOW)
            {
                playerAnimator.Play(ani_walkState);
                toStateAutoLockEnemyWalkForward();
            }
            else if (state == RESULT_NEED_STAND)
            {

            }
            else if (state == RESULT_NEED_BACKWARD)
            {
                float dis = Mathf.Abs(this.transform.position.z - DalmebexPlayerFormationInfo.Static.getShootPositoinZ(playerSite, this.transform.position.x));

                if (dis > AUTO_STAND_LOCK_ENEMY_MOVE_DIS_SCOPE)
                {
                    toStateAutoLockEnemyWalkBackward();
                }
            }
        }
        else
        {
            toStateAutoWalkForwardNotAttack();
        }

        judgeForceFollowLogic();
    }

    /// <summary>
    /// Works like the forward lock state but uses the x-dependent backward speed and clamps
    /// "speedBackward" to 0.6..1.0. It does not cancel the map shift, so the map's movement adds to
    /// the hero's own.
    /// </summary>
    private void stateAutoWalkBackwardLockEnemyAttackLogic(float timePassed)
    {
        Vector3 targetEnemyPosition = EnemyInfoManager.Static.getEnemyTarget(this.transform.position);


        float bestX = getBestShootPositionX(targetEnemyPosition.x);//左/中/右射击最佳定点

        Vector3 shootPosition = new Vector3(bestX, 0, DalmebexPlayerFormationInfo.Static.getShootPositoinZ(playerSite, this.transform.position.x));

        Vector3 lastPosition = this.transform.position;

        float currentDis = Vector3.Distance(shootPosition, lastPosition) + MapMoveManager.Static.getMapMoveSpeed() * timePassed;

        // An x gap of 0.4 gives 0.6 + 1.2 * 0.4 = 1.08 units per second.
        float currentSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs(shootPosition.x - this.transform.position.x);


        float needTime = currentDis / currentSpeed;


        if (needTime <= timePassed)
        {
            this.transform.position = shootPosition;

            float currentBackSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            float currentBackAnimationSpeed = currentBackSpeed / currentSpeed;

            if (currentBackAnimationSpeed > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX)
            {
                currentBackAnimationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
            }
            if (currentBackAnimationSpeed < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN)
            {
                currentBackAnimationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
            }
            playerAnimator.SetFloat("speedBackward", currentBackAnimationSpeed);

        }
        else
        {
            Vector3 divPosition = shootPosition - lastPosition;

            Vector3 mutipleDivPosition = divPosition * (timePassed / needTime);

            float mutipleDis = Vector3.Distance(mutipleDivPosition, Vector3.zero);

            float mutipleSpeed = (mutipleDis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            float mutipleAnimationSpeed = mutipleSpeed / currentSpeed;

            if (mutipleAnimationSpeed > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX)
            {
                mutipleAnimationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
            }
            if (mutipleAnimationSpeed < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN)
            {
                mutipleAnimationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
            }
            playerAnimator.SetFloat("speedBackward", mutipleAnimationSpeed);


            this.transform.position += mutipleDivPosition;
        }




        bool isEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope(this.gameObject.transform.position.z);

        if (isEnemy)
        {
            int state = getResultToJudgeSwitchWhichLockEnemyState();

            if (state == RESULT_NEED_FOLLOW)
            {
                toStateAutoLockEnemyWalkForward();
            }
            else if (state == RESULT_NEED_STAND)
            {
                toStateAutoLockEnemyStand();
            }
            else if (state == RESULT_NEED_BACKWARD)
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
    /// Classifies map motion: not moving is stop, below -0.19 is backward, above 0.2 is forward,
    /// and anything in between is stop. For example, speed -0.1 while moving counts as stopped.
    /// </summary>
    private int getMapState(float speed)
    {
        if (!MapMoveManager.Static.getIsMapMoving())//地图不动
        {
            return MAP_STOP;
        }
        if (speed < mapBackwardSpeed)//地图向后移动->跟随
        {
            return MAP_BACKWARD;
        }
        if (speed > mapForwardSpeed)
        {
            return MAP_FORWARD;
        }
        return MAP_STOP;
    }


    /// <summary>
    /// With the map stopped: within standScope of the best x gives stand; otherwise a z below the
    /// slot's z gives backward, else follow. A forward map always gives follow, and a backward map
    /// always gives backward.
    /// </summary>
    private int getResultToJudgeSwitchWhichLockEnemyState()
    {
        Vector3 targetEnemyPosition = EnemyInfoManager.Static.getEnemyTarget(this.transform.position);

        float bestX = getBestShootPositionX(targetEnemyPosition.x);//左/中/右射击最佳定点

        float xOffset = Mathf.Abs(bestX - this.transform.position.x);

        int mapState = getMapState(MapMoveManager.Static.getMapMoveSpeed());

        if (mapState == MAP_STOP)//如果地图不动
        {
            if (xOffset < standScope)
            {
                return RESULT_NEED_STAND;
            }
            else
            {
                if (this.transform.position.z < DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite).z)
                {
                    return RESULT_NEED_BACKWARD;
                }
                else
                {
                    return RESULT_NEED_FOLLOW;
                }
            }
        }
        else if (mapState == MAP_FORWARD)    //如果地图向前移动->追
        {
            return RESULT_NEED_FOLLOW;
        }
        else if (mapState == MAP_BACKWARD) //如果地图向后移动->跟随
        {
            return RESULT_NEED_BACKWARD;

        }
        return RESULT_NEED_GO_FORWARD;
    }


    /// <summary>
    /// Clamps the enemy x into the slot's range, with the sides offset by 0.5. With road -2..2 and
    /// enemy x 1.8: middle gives 1.5, left gives 1.8 - 0.5 = 1.3, clamped to 1.0, and right gives
    /// 2.3, clamped to 2.0. Any other slot, such as 0, returns the enemy x unchanged.
    /// </summary>
    private float getBestShootPositionX(float xP)
    {
        float result = xP;

        if (playerSite == 1)
        {
            result = xP;
            if (result < SITE_MIDDLE_BEST_SHOOT_X_MIN)
            {
                result = SITE_MIDDLE_BEST_SHOOT_X_MIN;
            }
            else if (result > SITE_MIDDLE_BEST_SHOOT_X_MAX)
            {
                result = SITE_MIDDLE_BEST_SHOOT_X_MAX;
            }
        }
        else if (playerSite == 2)
        {
            result = xP - playerEachOffsetX;
            if (result < SITE_LEFT_BEST_SHOOT_X_MIN)
            {
                result = SITE_LEFT_BEST_SHOOT_X_MIN;
            }
            else if (result > SITE_LEFT_BEST_SHOOT_X_MAX)
            {
                result = SITE_LEFT_BEST_SHOOT_X_MAX;
            }
        }
        else if (playerSite == 3)
        {
            result = xP + playerEachOffsetX;
            if (result < SITE_RIGHT_BEST_SHOOT_X_MIN)
            {
                result = SITE_RIGHT_BEST_SHOOT_X_MIN;
            }
            else if (result > SITE_RIGHT_BEST_SHOOT_X_MAX)
            {
                result = SITE_RIGHT_BEST_SHOOT_X_MAX;
            }
        }
        return result;
    }



    /// <summary>
    /// Side heroes enter force follow when more than this far in x from the middle hero, and leave
    /// it once within 0.8 of this distance, which is 1.28. The gap between the two thresholds stops
    /// rapid switching.
    /// </summary>
    private float followDis = 1.6f;

    /// <summary>
    /// Targets a point 0.8 to the side of the middle hero's published position (to its right for
    /// the right slot, to its left for the left slot), at the middle hero's z with y 0. It moves at
    /// twice the auto walk speed and does not cancel the map shift.
    /// </summary>
    private void stateAutoForceFollowLogic(float timePassed)
    {
        float angerOffsetX = followDis * 0.5f;

        float followX = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().x;
        if (playerSite == 3)
        {
            followX = followX + angerOffsetX;
        }
        else if (playerSite == 2)
        {
            followX = followX - angerOffsetX;
        }
        Vector3 targetPosition = new Vector3(followX, 0f, DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().z);

        Vector3 lastPosition = this.transform.position;

        float currentDis = Vector3.Distance(targetPosition, lastPosition);

        // 2 * 2 = 4 units per second, so a 1.0 gap needs 0.25 s.
        float needTime = currentDis / (AUTO_WalkForward_SPEED * 2f);


        if (needTime <= timePassed)
        {
            this.transform.position = targetPosition;

            float currentSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            float currentAnimationSpeed = currentSpeed / WALK_FORWARD_ACTION_SPEED;
            if (currentAnimationSpeed > WALK_ANIMATION_SPEED_MAX)
            {
                currentAnimationSpeed = WALK_ANIMATION_SPEED_MAX;
            }

            if (currentAnimationSpeed < WALK_ANIMATION_SPEED_MIN)
            {
                currentAnimationSpeed = WALK_ANIMATION_SPEED_MIN;
            }
            playerAnimator.SetFloat("speedWalk", currentAnimationSpeed);

        }
        else
        {

            Vector3 divPosition = targetPosition - lastPosition;

            Vector3 mutipleDivPosition = divPosition * (timePassed / needTime);


            float mutipleDis = Vector3.Distance(mutipleDivPosition, Vector3.zero);

            float mutipleSpeed = (mutipleDis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            float mutipleAnimationSpeed = mutipleSpeed / WALK_FORWARD_ACTION_SPEED;
            if (mutipleAnimationSpeed > WALK_ANIMATION_SPEED_MAX)
            {
                mutipleAnimationSpeed = WALK_ANIMATION_SPEED_MAX;
            }

            if (mutipleAnimationSpeed < WALK_ANIMATION_SPEED_MIN)
            {
                mutipleAnimationSpeed = WALK_ANIMATION_SPEED_MIN;
            }

            playerAnimator.SetFloat("speedWalk", mutipleAnimationSpeed);



            this.transform.position += mutipleDivPosition;


        }

        // Measured against the middle hero itself rather than the offset target; below 1.28 the
        // hero goes back to lock-enemy walk forward.
        float xOffset = Mathf.Abs(this.transform.position.x - DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().x);

        if (xOffset < followDis * 0.8f)
        {
            toStateAutoLockEnemyWalkForward();
        }
    }

    /// <summary>
    /// Walks to the slot's auto position at 2 units per second, with the walk rate clamped to
    /// 1.0..1.2. It does not cancel the map shift and makes no state changes of its own.
    /// </summary>
    private void stateAutoWalkForwardAttackLogic(float timePassed)
    {

        Vector3 targetPosition = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite);

        Vector3 lastPosition = this.transform.position;

        float currentDis = Vector3.Distance(targetPosition, lastPosition);

        float needTime = currentDis / AUTO_WalkForward_SPEED;


        if (needTime <= timePassed)
        {
            this.transform.position = targetPosition;

            float currentSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            float currentAnimationSpeed = currentSpeed / WALK_FORWARD_ACTION_SPEED;
            if (currentAnimationSpeed > WALK_ANIMATION_SPEED_MAX)
            {
                currentAnimationSpeed = WALK_ANIMATION_SPEED_MAX;
            }

            if (currentAnimationSpeed < WALK_ANIMATION_SPEED_MIN)
            {
                currentAnimationSpeed = WALK_ANIMATION_SPEED_MIN;
            }


            playerAnimator.SetFloat("speedWalk", currentAnimationSpeed);

        }
        else
        {

            Vector3 divPosition = targetPosition - lastPosition;

            Vector3 mutipleDivPosition = divPosition * (timePassed / needTime);



            float mutipleDis = Vector3.Distance(mutipleDivPosition, Vector3.zero);

            float mutipleSpeed = (mutipleDis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            float mutipleAnimationSpeed = mutipleSpeed / WALK_FORWARD_ACTION_SPEED;
            if (mutipleAnimationSpeed > WALK_ANIMATION_SPEED_MAX)
            {
                mutipleAnimationSpeed = WALK_ANIMATION_SPEED_MAX;
            }

            if (mutipleAnimationSpeed < WALK_ANIMATION_SPEED_MIN)
            {
                mutipleAnimationSpeed = WALK_ANIMATION_SPEED_MIN;
            }

            playerAnimator.SetFloat("speedWalk", mutipleAnimationSpeed);


            this.transform.position += mutipleDivPosition;


        }


        rightPlayerLogic(lastPosition, timePassed);

    }



    /// <summary>
    /// Applies only to the right slot. When the hero is within 0.6 of the left hero's published
    /// position, it is nudged toward +x at 1 unit per second until the gap opens.
    /// </summary>
    private void rightPlayerLogic(Vector3 lastPosition, float timePassed)
    {
        if (playerSite == 3)
        {
            float dis = Vector3.Distance(transform.position, DalmebexPlayerFormationInfo.Static.getLeftPlayerCurrentPosition());
            if (dis < LEFT_SITE_AND_RIGHT_SITE_MIN_DIS)
            {
                this.transform.position += new Vector3(1.0f * timePassed, 0, 0);
            }
        }
    }


    private void stateAutoStandNotAttackLogic(float timePassed)
    {
    }

    private void stateAutoStandAttackLogic(float timePassed)
    {

    }

    /// <summary>
    /// The target keeps the current x and y, so only z moves toward the slot's z, at 0.5 units per
    /// second. On arrival "speedBackward" is set to the raw map speed; while moving, the speed is
    /// divided by WALK_BACKWARD_ACTION_SPEED. Both are floored at 0.5 with no upper limit.
    /// </summary>
    private void stateAutoWalkBackwardNotAttackLogic(float timePassed)
    {
        Vector3 targetPosition = new Vector3(this.transform.position.x, this.transform.position.y, DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite).z);

        Vector3 lastPosition = this.transform.position;

        float currentDis = Vector3.Distance(targetPosition, lastPosition);

        float needTime = currentDis / AUTO_WalkBackward_SPEED;


        if (needTime <= timePassed)
        {
            this.transform.position = targetPosition;

            float currentSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;

            if (currentSpeed < BACKWARD_ANIMATION_SPEED_MIN)
            {
                currentSpeed = BACKWARD_ANIMATION_SPEED_MIN;
            }

            playerAnimator.SetFloat("speedBackward", currentSpeed);

        }
        else
        {

            Vector3 divPosition = targetPosition - lastPosition;

            Vector3 mutipleDivPosition = divPosition * (timePassed / needTime);



            float mutipleDis = Vector3.Distance(mutipleDivPosition, Vector3.zero);

            float mutipleSpeed = (mutipleDis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            float mutipleAnimationSpeed = mutipleSpeed / WALK_BACKWARD_ACTION_SPEED;

            if (mutipleAnimationSpeed < BACKWARD_ANIMATION_SPEED_MIN)
            {
                mutipleAnimationSpeed = BACKWARD_ANIMATION_SPEED_MIN;
            }

            playerAnimator.SetFloat("speedBackward", mutipleAnimationSpeed);



            this.transform.position += mutipleDivPosition;


        }


        rightPlayerLogic(lastPosition, timePassed);

    }

    private void stateAutoWalkBackwardAttackLogic(float timePassed)
    {
        Vector3 targetPosition = new Vector3(this.transform.position.x, this.transform.position.y, DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite).z);

        Vector3 lastPosition = this.transform.position;

        float currentDis = Vector3.Distance(targetPosition, lastPosition);

        // The target x equals the current x, so the added term is 0 and the speed here is always
        // 0.6.
        float currentSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs(targetPosition.x - this.transform.position.x);


        float needTime = currentDis / currentSpeed;
        

        if (needTime <= timePassed)
        {
            this.transform.position = targetPosition;

            float currentBackSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            
            if (currentBackSpeed < BACKWARD_ANIMATION_SPEED_MIN)
            {
                currentBackSpeed = BACKWARD_ANIMATION_SPEED_MIN;
            }
            playerAnimator.SetFloat("speedBackward", currentBackSpeed);

        }
        else
        {

            Vector3 divPosition = targetPosition - lastPosition;

            Vector3 mutipleDivPosition = divPosition * (timePassed / needTime);



            float mutipleDis = Vector3.Distance(mutipleDivPosition, Vector3.zero);

            float mutipleSpeed = (mutipleDis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            float mutipleAnimationSpeed = mutipleSpeed / WALK_BACKWARD_ACTION_SPEED;

            if (mutipleAnimationSpeed < BACKWARD_ANIMATION_SPEED_MIN)
            {
                mutipleAnimationSpeed = BACKWARD_ANIMATION_SPEED_MIN;
            }
            playerAnimator.SetFloat("speedBackward", mutipleAnimationSpeed);

            this.transform.position += mutipleDivPosition;
        }

        rightPlayerLogic(lastPosition, timePassed);
    }



    /// <summary>
    /// While isSpCanMove is true, this cancels runGameLogic's map shift so z stays put. After
    /// toSpBeginStand clears it, the hero drifts with the map.
    /// </summary>
    private void stateSpActionLogic(float timePassed)
    {
        if (isSpCanMove)
        {
            this.transform.position += new Vector3(0, 0, MapMoveManager.Static.getMapMoveSpeed() * timePassed);
        }
    }


    /// <summary>
    /// Waits until the current layer-0 clip has played through once (normalizedTime reaches 1),
    /// then destroys the hero object.
    /// </summary>
    private void stateDeadLogic(float timePassed)
    {
        if (playerAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
        {
            GameObject.Destroy(this.gameObject);
        }
    }




    /// <summary>
    /// Sideways jump speed chosen by toJumpLeft or toJumpRight; stateAutoJumpLogic applies it each
    /// frame.
    /// </summary>
    private float jumpCurrentSpeedX;

    private float jumpTimeCount = 0.0f;


    /// <summary>
    /// Cancels the map shift and moves sideways at jumpCurrentSpeedX, clamped to the road scope.
    /// After 0.3 s, once layer 0 has left jumpDown, the hero returns to auto walk forward.
    /// </summary>
    private void stateAutoJumpLogic(float timePassed)
    {
        jumpTimeCount += timePassed;

        this.transform.position += new Vector3(0, 0, MapMoveManager.Static.getMapMoveSpeed() * timePassed);

        float currentX = this.transform.position.x + jumpCurrentSpeedX * timePassed;
        if (currentX > playerManagerScript.getRoadScopeMax())
        {
            currentX = playerManagerScript.getRoadScopeMax();
        }
        else if (currentX < playerManagerScript.getRoadScopeMin())
        {
            currentX = playerManagerScript.getRoadScopeMin();
        }

        this.transform.position = new Vector3(currentX, this.transform.position.y, this.transform.position.z);
        if (jumpTimeCount > 0.3f)
        {
            if (playerAnimator.GetCurrentAnimatorStateInfo(0).shortNameHash != ani_jumpDownState)
            {
                toStateAutoWalkForwardNotAttack();
            }
        }
    }



    /// <summary>
    /// Checks only side slots in a lock-enemy state. An x gap to the middle hero larger than
    /// followDis forces a follow.
    /// </summary>
    private void judgeForceFollowLogic()
    {
        if (playerSite == 3 || playerSite == 2)
        {
            if (playerCurrentState == STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK || playerCurrentState == STATE_AUTO_STAND_LOCK_ENEMY_ATTACK || playerCurrentState == STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK)
            {
                float xOfset = Mathf.Abs(this.transform.position.x - DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().x);
                if (xOfset > followDis)
                {
                    toStateForceFollow();
                }
            }
        }
    }




    /// <summary>
    /// Moves the hero back in z by the map's movement this frame. moveWithMapMoveLogic is its exact
    /// inverse, so calling both leaves z unchanged.
    /// </summary>
    private void mapMoveLogic(float timePassed)
    {
        this.transform.position += new Vector3(0, 0, -MapMoveManager.Static.getMapMoveSpeed() * timePassed);
    }


    private void moveWithMapMoveLogic(float timePassed)
    {
        this.transform.position += new Vector3(0, 0, MapMoveManager.Static.getMapMoveSpeed() * timePassed);
    }



    /// <summary>
    /// Site 0 matches no case, so a dead hero no longer publishes.
    /// </summary>
    private void toCheckPlayerPosition()
    {
        switch (playerSite)
        {
            case 2: DalmebexPlayerFormationInfo.Static.setLeftPlayerCurrentPosition(this.transform.position); break;
            case 1: DalmebexPlayerFormationInfo.Static.setMiddlePlayerCurrentPosition(this.transform.position); break;
            case 3: DalmebexPlayerFormationInfo.Static.setRightPlayerCurrentPosition(this.transform.position); break;
        }
    }



    /// <summary>
    /// Cooldown timers. bulletCreateLogic counts each up every frame, and the matching attack
    /// resets it to 0 when it fires; each gate requires roughly 0.1 s to have passed.
    /// </summary>
    private float bulletCreateTime1 = 0.0f;
    private float bulletCreateTime2 = 0.0f;
    private float bulletSpCreateTime = 0.0f;
    private float bulletBigSkillCreateTime = 0.0f;

    private void bulletCreateLogic(float timePassed)
    {
        bulletCreateTime1 += timePassed;
        bulletCreateTime2 += timePassed;
        bulletSpCreateTime += timePassed;
        bulletBigSkillCreateTime += timePassed;
    }







    /// <summary>
    /// Spawns effectXuli 0.4 above and 0.2 behind the hero and parents it so it moves with the
    /// hero. The position is set before parenting, and assigning transform.parent keeps the world
    /// position. Skipped during big skill or death.
    /// </summary>
    private void toCreateEffectXuLi()
    {
        if (playerCurrentState == STATE_BIG_SKILL_ACTION)
        {
            return;
        }
        if (playerCurrentState == STATE_DEAD)
        {
            return;
        }
        GameObject g = (GameObject)Instantiate(effectXuli);
        g.transform.position = this.transform.position + new Vector3(0, 0.4f, -0.2f);
        g.transform.parent = this.transform;
        g.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));

    }



    /// <summary>
    /// SP meter phases. READY (0, by default) accepts a new trigger; XULI blocks retriggers until
    /// toCreateEffectSpAttack sets READY again.
    /// </summary>
    private int SP_ATTACK_STATE_READY;
    private int SP_ATTACK_STATE_XULI = 1;

    
    /// <summary>
    /// At 8 per accepted shot, the meter reaches 100 after 13 shots (13 * 8 = 104).
    /// </summary>
    private float eachAttackAddSpValue;      //每次攻击增加的怒气值
    private float currentSpValueCount = 0.0f;     //当前的怒气值

    private int spStateNow;

    /// <summary>
    /// Runs by Invoke 1.2 s after the trigger. It empties the meter, enters STATE_SP_ACTION with
    /// map compensation on, and resets the SP bullet fan angle to 0 with a step of 5. During big
    /// skill it only sets READY and leaves the meter's value. After death it returns without
    /// changing anything.
    /// </summary>
    private void toCreateEffectSpAttack()
    {
        if (playerCurrentState == STATE_BIG_SKILL_ACTION)
        {
            spStateNow = SP_ATTACK_STATE_READY;
            return;
        }
        if (playerCurrentState == STATE_DEAD)
        {
            return;
        }

        currentSpValueCount = 0;
        spStateNow = SP_ATTACK_STATE_READY;
        playerCurrentState = STATE_SP_ACTION;
        isSpCanMove = true;

        playerAnimator.Play(ani_spActionDown);
        playerAnimator.Play(ani_spActionUp);

        spBulletAngle = 0;
        spBulletEachAddAngle = 5.0f;
    }



    /// <summary>
    /// When the meter holds at least 100 and is ready, this locks the meter and schedules the
    /// charge effect 0.05 s later (the delay reuses middleFollowNeedTime) and the SP attack 1.2 s
    /// later. Invoke finds those methods by name, so they must keep their names.
    /// </summary>
    public void toAttackSpJudge()
    {
        if (currentSpValueCount >= 100 && spStateNow == SP_ATTACK_STATE_READY)
        {
            spStateNow = SP_ATTACK_STATE_XULI;

            Invoke("toCreateEffectXuLi", middleFollowNeedTime);

            Invoke("toCreateEffectSpAttack", 1.2f);
        }

    }

    /// <summary>
    /// Fires at most once per 0.1 s, and each accepted shot adds eachAttackAddSpValue to the SP
    /// meter. Bullet types 1 and 2 have separate timers, so calling both in one frame feeds the
    /// meter twice.
    /// </summary>
    public void toCreateBullet1()
    {
        if (bulletCreateTime1 < 0.1f)
        {
            return;
        }
        
        currentSpValueCount += eachAttackAddSpValue;

        bulletCreateTime1 = 0.0f;

        toCreateBulletType1A();

    }

    public void toCreateBullet2()
    {
        if (bulletCreateTime2 < 0.1f)
        {
            return;
        }

        currentSpValueCount += eachAttackAddSpValue;

        bulletCreateTime2 = 0.0f;

        toCreateBulletType2A();

    }



    private const float BULLET_1_CREATE_POSITION_X = 0.13f;
    
    private const float BULLET_1_CREATE_POSITION_Y = 0.38f;

    private const float BULLET_1_CREATE_POSITION_Z = 0.1f;

    /// <summary>
    /// Plays the shot sound and picks an aim point 20 units ahead, with random x jitter of ±0.3 and
    /// a y lift of 0..1. That point is replaced by the enemy target's position when
    /// EnemyInfoManager has one.
    /// </summary>
    public void toCreateBulletType1A()
    {
        toPlayShootAudio();
        Vector3 targetPosition1 = new Vector3(this.transform.position.x + BULLET_1_CREATE_POSITION_X + UnityEngine.Random.Range(-0.3f, 0.3f), 
            this.transform.position.y + BULLET_1_CREATE_POSITION_Y + UnityEngine.Random.Range(0f,1f), 
            this.transform.position.z + BULLET_1_CREATE_POSITION_Z + 20.0f);

        if (EnemyInfoManager.Static.isHaveEnemyTarget(this.transform.position))
        {
            targetPosition1 = EnemyInfoManager.Static.getEnemyTarget(this.transform.position);
        }
    }





    /// <summary>
    /// Same aiming as type 1A, using the type 2 spawn offsets.
    /// </summary>
    private void toCreateBulletType2A()
    {
        toPlayShootAudio();


        Vector3 targetPosition1 = new Vector3(this.transform.position.x + BULLET_2_CREATE_POSITION_X + UnityEngine.Random.Range(-0.3f, 0.3f),
            this.transform.position.y + BULLET_2_CREATE_POSITION_Y + UnityEngine.Random.Range(0f, 1f), this.transform.position.z + BULLET_2_CREATE_POSITION_Z + 20.0f);

        if (EnemyInfoManager.Static.isHaveEnemyTarget(this.transform.position))
        {
            targetPosition1 = EnemyInfoManager.Static.getEnemyTarget(this.transform.position);
        }
    }



    private const float BULLET_2_CREATE_POSITION_X = -0.10f;

    private const float BULLET_2_CREATE_POSITION_Y = 0.2f;

    private const float BULLET_2_CREATE_POSITION_Z = 0.5f;





    /// <summary>
    /// Set true when the SP action starts and false by toSpBeginStand. It gates the map
    /// compensation in stateSpActionLogic.
    /// </summary>
    private bool isSpCanMove = false;

    /// <summary>
    /// Fan angle passed to each SP L/R bullet, then advanced by spBulletEachAddAngle, so successive
    /// bullets go out at 0, 5, 10 and so on.
    /// </summary>
    private float spBulletAngle = 0.0f;

    private float spBulletEachAddAngle = 0.0f;



    /// <summary>
    /// Handles an enemy bullet hit. If the jump UI is in state 1, control is auto and the hero is
    /// in a jumpable state, the hero dodges away from the bullet's side and the jump UI waits 1 s.
    /// Otherwise the hero takes element-scaled damage, the bullet goes to the collider manager, the
    /// HP ratio is updated and the hero dies at 0.
    /// </summary>
    public void toColliderJump(Collider other)
    {

        if (playerCurrentState == STATE_BIG_SKILL_ACTION)
        {
            return;
        }
        if (playerCurrentState == STATE_DEAD)
        {
            return;
        }
        if (playerCurrentState == STATE_AUTO_JUMP)//不可连跳
        {
            return;
        }

        EnemyBulletInfo info = other.gameObject.GetComponent<EnemyBulletInfo>();


        if (jumpUiLogic.getCurrentState() == 1 && playerManagerScript.Static.getIsAutoControl() && judgeIsCanJump())
        {

            // A bullet x greater than the hero's means the bullet is toward +x, so the hero jumps
            // toward -x via toJumpLeft.
            if (other.transform.position.x > this.transform.position.x)//左边是目标，向左跳
            {
                toJumpLeft();
            }
            else
            {
                toJumpRight();
            }

            jumpUiLogic.toStateWait(1.0f);
        }
        else
        {

            // Damage comes from the bullet's power and element, weighed against this hero's
            // element.
            float power = info.power;

            int elementValue = info.elementValue;
            currentHp -= FiveElementsManager.Static.getAttackValue(power, elementValue, ownFiveElement);

            PlayerBulletColliderManager.Static.toHandleEnemyBulletCollider(other);

            // HP is clamped at 0, so the UI ratio never goes negative.
            if (currentHp <= 0)
            {
                currentHp = 0;

                playerUiManager.Static.toSetPlayerUiHp(playerSite, currentHp / totalHp);
                toStateDead();
            }
            else
            {
                playerUiManager.Static.toSetPlayerUiHp(playerSite, currentHp / totalHp);
            }


        }
    }






    /// <summary>
    /// Playing jumpDown then jumpUp starts both jump clips, and resetting the timer starts the 0.3
    /// s minimum that stateAutoJumpLogic waits.
    /// </summary>
    private void toStateAutoJump()
    {
        playerCurrentState = STATE_AUTO_JUMP;

        playerAnimator.Play(ani_jumpDownState);
        playerAnimator.Play(ani_jumpUpState);

        jumpTimeCount = 0;
    }





    /// <summary>
    /// Base sideways jump speed. Each jump scales it by a random 0.6..1.4, giving 0.72..1.68 units
    /// per second.
    /// </summary>
    private float jumpSpeedX = 1.2f;

    private void toJumpLeft()
    {
        toPlayJumpAudio();
        toStateAutoJump();
        jumpCurrentSpeedX = -jumpSpeedX * UnityEngine.Random.Range(0.6f, 1.4f);
    }


    private void toJumpRight()
    {
        toPlayJumpAudio();
        toStateAutoJump();
        jumpCurrentSpeedX = jumpSpeedX * UnityEngine.Random.Range(0.6f, 1.4f);
    }







    /// <summary>
    /// Allows dodging in every auto state except the jump itself, plus the SP action. Manual,
    /// game-begin, big-skill and dead states cannot jump.
    /// </summary>
    private bool judgeIsCanJump()
    {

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




    /// <summary>
    /// Loads the starting HP and attack for this slot, sets SP damage to three times attack, starts
    /// the walk and run clips and begins walking to the slot. playerSite must be set first.
    /// </summary>
    public void toGameStart()
    {
        setOriginHp(PlayerInformationManager.Static.getPlayerBeginHp(playerSite));
        attackValue = PlayerInformationManager.Static.getPlayerBeginAttack(playerSite);
        attackSpValue = attackValue*3;
        playerAnimator.Play(ani_walkState);
        playerAnimator.Play(ani_runState);
        toStateAutoWalkForwardNotAttack();
    }



    /// <summary>
    /// When layer 0 plays walk and layer 1 plays run, and their normalized times differ by more
    /// than 0.1, this restarts run on layer 1 at layer 0's normalized time to keep the two layers
    /// in phase.
    /// </summary>
    private void walkAnimationSpeedAdjust()
    {
        if (playerAnimator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_walkState)
        {
            if (playerAnimator.GetCurrentAnimatorStateInfo(1).shortNameHash == ani_runState)
            {
                float timeOffset = Mathf.Abs(playerAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime - playerAnimator.GetCurrentAnimatorStateInfo(1).normalizedTime);
                if (timeOffset > 0.1f)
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


    /// <summary>
    /// Ends the SP action. It restores the walk and attack clips, then resumes lock-enemy walk
    /// forward under auto control or manual walk forward attack otherwise. It does nothing in any
    /// other state.
    /// </summary>
    public void toSpActionEnd()
    {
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


    /// <summary>
    /// From this point in the SP action, the hero stops compensating for the map and drifts with
    /// it.
    /// </summary>
    public void toSpBeginStand()
    {
        if (playerCurrentState == STATE_SP_ACTION)
        {
            isSpCanMove = false;


        }
    }


    /// <summary>
    /// Aims from the hero at height 0.4 toward a point 20 ahead. If the enemy target is higher than
    /// that point, the aim takes the enemy's y and z but keeps the hero's x. The bullet spawns 0.5
    /// ahead with the current fan angle and attackSpValue, and then the angle advances.
    /// </summary>
    public void toCreateSpBulletL()
    {

        Vector3 targetPosition1 = new Vector3(this.transform.position.x, this.transform.position.y + 0.4f,
            this.transform.position.z + 20.0f);

        if (EnemyInfoManager.Static.isHaveEnemyTarget(this.transform.position))//寻找敌人
        {
            Vector3 enemyPos = EnemyInfoManager.Static.getEnemyTarget(this.transform.position);
            if (enemyPos.y > targetPosition1.y)//如果敌人比较高，则垂直靠近敌人
            {
                targetPosition1 = new Vector3(targetPosition1.x, enemyPos.y, enemyPos.z);
            }
        }

        PlayerBulletCreator.Static.toCreateBulletHero01SpL(new Vector3(this.transform.position.x, this.transform.position.y + 0.4f, this.transform.position.z + 0.5f), 
            targetPosition1,spBulletAngle, attackSpValue, 2);

        spBulletAngle += spBulletEachAddAngle;

    }


    /// <summary>
    /// Mirror of toCreateSpBulletL using the R creator. L and R share spBulletAngle, so alternating
    /// calls keep widening the same fan.
    /// </summary>
    public void toCreateSpBulletR()
    {

        Vector3 targetPosition1 = new Vector3(this.transform.position.x, this.transform.position.y + 0.4f,
            this.transform.position.z + 20.0f);

        if (EnemyInfoManager.Static.isHaveEnemyTarget(this.transform.position))//寻找敌人
        {
            Vector3 enemyPos = EnemyInfoManager.Static.getEnemyTarget(this.transform.position);
            if (enemyPos.y > targetPosition1.y)//如果敌人比较高，则垂直靠近敌人
            {
                targetPosition1 = new Vector3(targetPosition1.x, enemyPos.y, enemyPos.z);
            }
        }

        PlayerBulletCreator.Static.toCreateBulletHero01SpR(new Vector3(this.transform.position.x, this.transform.position.y + 0.4f, this.transform.position.z + 0.5f), 
            targetPosition1, spBulletAngle, attackSpValue, 2);

        spBulletAngle += spBulletEachAddAngle;

    }



    /// <summary>
    /// Same aiming as the L/R SP bullets, but limited to one per 0.1 s and without advancing the
    /// fan angle.
    /// </summary>
    public void toHeroCreateSpBullet()
    {
        if (bulletSpCreateTime < 0.1f)
        {
            return;
        }

        Vector3 targetPosition1 = new Vector3(this.transform.position.x, this.transform.position.y + 0.4f,
            this.transform.position.z + 20.0f);

        if (EnemyInfoManager.Static.isHaveEnemyTarget(this.transform.position))//寻找敌人
        {
            Vector3 enemyPos = EnemyInfoManager.Static.getEnemyTarget(this.transform.position);
            if (enemyPos.y > targetPosition1.y)//如果敌人比较高，则垂直靠近敌人
            {
                targetPosition1 = new Vector3(targetPosition1.x, enemyPos.y, enemyPos.z);
            }
        }

        bulletSpCreateTime = 0.0f;
        PlayerBulletCreator.Static.toCreateBulletHero02Sp(new Vector3(this.transform.position.x, this.transform.position.y + 0.4f, this.transform.position.z + 0.5f), 
            targetPosition1,spBulletAngle, attackSpValue , 2);
    }





    /// <summary>
    /// Enters the big-skill state, which playerControlLogic, toColliderJump and the effect methods
    /// skip; it does nothing when the hero is dead. Anger is reset to empty with a fresh 3 s
    /// cooling delay.
    /// </summary>
    public void toStateBigSkill()
    {
        if (playerCurrentState == STATE_DEAD)
        {
            return;
        }

        playerAnimator.Play(ani_bigSkillUp);
        playerAnimator.Play(ani_bigSkillDown);
        playerCurrentState = STATE_BIG_SKILL_ACTION;

        isAngerFull = false;
        currentAngerValue = 0;         //当前的愤怒值
        currentAngerCoolingTime = 3f;   //当前愤怒值冷却时间

    }


    public void toBigSkillCameraMove()
    {
        camerFollowScript.Static.toPlayerBigSkillActionEnd();
    }

    /// <summary>
    /// Spawns the big-skill effect at (0, 0, 8) with three times attackValue, at most once per 0.1
    /// s.
    /// </summary>
    public void toBigSkillEffectCreate()
    {
        if (bulletBigSkillCreateTime <= 0.1f)
        {
            return;
        }

        bulletBigSkillCreateTime = 0;

        GameEffectCreator.Static.toCreateEffectHero01BigSkill(new Vector3(0, 0, 8.0f), attackValue*3);
        
    }

    /// <summary>
    /// Leaves the big skill. Under auto control it tries lock-enemy stand; if the hero is not near
    /// its slot z, the state is still big skill and it falls back to auto walk forward. Under
    /// manual control the hero stands and attacks. Afterwards the first child's local rotation and
    /// position are zeroed.
    /// </summary>
    public void toBigSkillActionEnd()
    {
        playerAnimator.Play(ani_standState);
        playerAnimator.Play(ani_attackState);


        if (playerManagerScript.Static.getIsAutoControl())
        {
            toStateAutoLockEnemyStand();
            if (playerCurrentState == STATE_BIG_SKILL_ACTION)
            {
                toStateAutoWalkForwardNotAttack();
            }
        }
        else
        {
            toStateManualStandAttack();
        }

        this.gameObject.transform.GetChild(0).transform.localRotation = Quaternion.Euler(Vector3.zero);
        this.gameObject.transform.GetChild(0).transform.localPosition = Vector3.zero;
    }


    private void toBigSkillActionEndRecove()
    {

    }


    /// <summary>
    /// Replays walk and run and starts auto walk forward. HP, slot and shadow are left as they are.
    /// </summary>
    public void toFuHuo()
    {
        playerAnimator.Play(ani_walkState);
        playerAnimator.Play(ani_runState);
        toStateAutoWalkForwardNotAttack();
    }


    /// <summary>
    /// Sets both current and total HP, so the HP ratio starts at 1.
    /// </summary>
    public void setOriginHp(float valueP)
    {
        currentHp = valueP;
        totalHp = valueP;
    }






    public AudioSource shootAudio;
    public AudioSource jumpAudio;
    /// <summary>
    /// Does nothing when sound is off. Otherwise it applies the current sound volume before each
    /// play, so a volume change takes effect on the next shot.
    /// </summary>
    public void toPlayShootAudio()
    {
        if (!DalmebexGameAudioManager.Static.getIsSoundOpen())
        {
            return;
        }
        shootAudio.volume = DalmebexGameAudioManager.Static.getSoundVolume();
        shootAudio.Play();
    }



    /// <summary>
    /// Same as toPlayShootAudio, for the jump sound source.
    /// </summary>
    public void toPlayJumpAudio()
    {
        if (!DalmebexGameAudioManager.Static.getIsSoundOpen())
        {
            return;
        }
        jumpAudio.volume = DalmebexGameAudioManager.Static.getSoundVolume();
        jumpAudio.Play();
    }









}
