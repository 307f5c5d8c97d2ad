/*
 * Drives one hero, id 2, inside a three-slot formation. Each frame, while the game is playing,
 * Update calls runGameLogic, which advances fire cooldowns, anger and special-attack charge, and
 * reconciles manual versus auto control. It then drifts the hero along z with the map and
 * dispatches on the integer playerCurrentState to a per-state method, which moves the transform
 * toward a formation or shooting position and tunes animator speeds. After the state step, x is
 * clamped to the road and published to DalmebexPlayerFormationInfo under playerSite, where the
 * side heroes' spacing and follow logic read it back. The public methods fire bullets, start the
 * special and big skills, apply enemy-bullet hits and switch to jump, revive or death; they rely
 * on Start having found the Animator, and on setJumpUi plus one of the toGame start methods having
 * filled jumpUiLogic and heroValueInfo.
 */
using UnityEngine;

public class newHero02Logic : MonoBehaviour
{
    /// <summary>
    /// Key passed to every manager lookup here (stats, save data, equipment, extra effects), so
    /// this component only ever reads hero-2 data.
    /// </summary>
    private const int heroId = 2;
    //英雄五行
    public const int ownFiveElement = 4;
    // state list.
    private const int STATE_GAME_BEGIN = 5;
    /// <summary>
    /// Codes 11 to 32 are the manual states and codes 111 and up are the auto states. Only the
    /// three manual ATTACK codes count as manual in judgePlayerIsManualState.
    /// </summary>
    private const int STATE_MANUAL_WALK_FOREWARD_ATTACK = 11;
    private const int STATE_MANUAL_WALK_FOREWARD_NOT_ATTACK = 12;
    private const int STATE_MANUAL_STAND_ATTACK = 21;
    private const int STATE_MANUAL_STAND_NOT_ATTACK = 22;
    private const int STATE_MANUAL_WALK_BACKWARD_ATTACK = 31;
    private const int STATE_MANUAL_WALK_BACKWARD_NOT_ATTACK = 32;
    private const int STATE_AUTO_WALK_FORWARD_NOT_ATTACK = 111;
    private const int STATE_AUTO_WALK_FORWARD_ATTACK = 112;
    /// <summary>
    /// Reached when auto walk forward arrives at its slot; runGameLogic then snaps the hero to the
    /// slot every frame instead of walking it there.
    /// </summary>
    private const int STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP = 115;
    private const int STATE_AUTO_STAND_NOT_ATTACK = 121;
    private const int STATE_AUTO_STAND_ATTACK = 122;
    private const int STATE_AUTO_WALK_BACKWARD_NOT_ATTACK = 131;
    private const int STATE_AUTO_WALK_BACKWARD_ATTACK = 132;
    private const int STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK = 141;
    private const int STATE_AUTO_STAND_LOCK_ENEMY_ATTACK = 142;
    private const int STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK = 143;
    /// <summary>
    /// Entered from judgeForceFollowLogic when a side hero drifts too far in x from the middle
    /// hero, and left once stateAutoForceFollowLogic closes the gap.
    /// </summary>
    private const int STATE_AUTO_FORCE_FOLLOW = 151;
    private const int STATE_AUTO_JUMP = 161;
    private const int STATE_SP_ACTION = 171;
    private const int STATE_BIG_SKILL_ACTION = 181;
    private const int STATE_DEAD = 191;
    private const int STATE_REVIVE = 201;


    /// <summary>
    /// Written by every toState helper and by the special and big-skill methods, and read by
    /// runGameLogic's switch. The value decides which per-state method runs, whether fire charge
    /// builds and whether jumps or manual input are accepted.
    /// </summary>
    public int playerCurrentState;

    //跟随玩家所需要的时间
    private const float middleFollowNeedTime = 0.05f;
    /// <summary>
    /// Units per second for auto walk toward the slot; force follow uses twice this, 4 units per
    /// second.
    /// </summary>
    private float AUTO_WalkForward_SPEED = 2;
    /// <summary>
    /// Divisor turning actual ground speed into walk-animation playback speed, which is then
    /// clamped to 1.0..1.2. A speed of 3.5 gives 1.0; a speed of 7 gives 2.0, clamped to 1.2.
    /// </summary>
    private float WALK_FORWARD_ACTION_SPEED = 3.5f;
    private float WALK_ANIMATION_SPEED_MAX = 1.2f;
    private float WALK_ANIMATION_SPEED_MIN = 1.0f;
    /// <summary>
    /// Speed of stateAutoWalkBackwardNotAttackLogic, which only moves along z back to the slot's z.
    /// </summary>
    private float AUTO_WalkBackward_SPEED = 0.5f;
    /// <summary>
    /// Divisor for backward-animation playback in the auto backward states; that result is only
    /// clamped from below, by BACKWARD_ANIMATION_SPEED_MIN.
    /// </summary>
    private float WALK_BACKWARD_ACTION_SPEED = 2.0f;
    private float BACKWARD_ANIMATION_SPEED_MIN = 0.5f;
    /// <summary>
    /// Speed toward the best shooting point while walking forward locked on an enemy; walk
    /// animation is this speed ratio clamped to 0.8..1.0.
    /// </summary>
    private float AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED = 2.0f;
    private float AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX = 1.0f;
    private float AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN = 0.8f;
    /// <summary>
    /// Backward speed grows with the x gap to the goal: 0.6 + 1.2 * |dx|. For dx = 0.5 the speed is
    /// 1.2 units per second. The animation ratio is clamped to 0.6..1.0.
    /// </summary>
    private float AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE = 0.6f;
    private float AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX = 1.0f;
    private float AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN = 0.6f;
    private float AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD = 1.2f;
    /// <summary>
    /// A standing locked hero only starts walking backward when its z is more than 0.5 away from
    /// the formation's shooting z.
    /// </summary>
    private float AUTO_STAND_LOCK_ENEMY_MOVE_DIS_SCOPE = 0.5f;
    //跟随的辅助距离
    private const float leftFollowNeedTime = 0.06666667f;
    private const float rightFollowNeedTime = 0.06666667f;
    //各种距离相关
    private const float followReachPositionDis = 0.01f;
    //左右自动控制的时候，距离最近的相差距离
    private float LEFT_SITE_AND_RIGHT_SITE_MIN_DIS = 0.6f;

    //需要前进的走标记
    private const int RESULT_NEED_GO_FORWARD = 1;
    //需要跟随的标记
    private const int RESULT_NEED_FOLLOW = 2;
    //需要站立的标记
    private const int RESULT_NEED_STAND = 3;
    //需要后退的标记
    private const int RESULT_NEED_BACKWARD = 4;
    //不需要滚动
    private const int MAP_STOP = 1;
    //需要地图前进
    private const int MAP_FORWARD = 2;
    //需要地图后退
    private const int MAP_BACKWARD = 3;
    private const float playerEachOffsetX = 0.5f;
    //地图移动需要的范围
    private float standScope = 0.1f;
    /// <summary>
    /// Dead-band thresholds for getMapState: a speed above 0.2 is forward and one below -0.19 is
    /// backward. Anything between, for example 0.15 or -0.1, counts as stopped even while the map
    /// reports moving.
    /// </summary>
    private float mapForwardSpeed = 0.2f;
    private float mapBackwardSpeed = -0.19f;

    //玩家跟随的距离
    private float followDis = 1.60f;

    //玩家主角基本信息
    private HeroExtraEquipment heroExtraEquipment;
    /// <summary>
    /// Stays null until initHeroValueInfo runs. gameBuffLogic and toRecountHeroValueInfo skip work
    /// while it is null, but the bullet, hit and HP methods read it directly, so a toGame start
    /// method must run before them.
    /// </summary>
    private HeroValueInfo heroValueInfo;
    //五行相生攻击力增幅
    private HurtAttackPowerAdd hurtAttackPowerAdd;
    //五行相生攻击速度增幅
    private HurtAttackSpeedAdd hurtAttackSpeedAdd;
    //杀死敌人使攻击力增幅
    private KillEnemyAttackPowerAdd killEnemyAttackPowerAdd;
    //杀死敌人使得攻击速度增幅
    private KillEnemyAttackSpeedAdd killEnemyAttackSpeedAdd;

    //1 为中间位置 2 为左边位置 3 为右边位置 4 为其他状态
    public int playerSite;
    //自己的阴影
    public GameObject ownShadow;

    //IDLE WALK RUN JUMP状态的字符hash值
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

    //英雄动画控制对象
    private Animator playerAnimator;
    /// <summary>
    /// Set by setJumpUi. Death, revive, collision jumps and the per-frame stat refresh (through
    /// toRecalculateHeroValue) all call into it.
    /// </summary>
    private playerJumpUiLogic jumpUiLogic;
    private GameObject jumpUiObject;
    //蓄力效果对象
    public GameObject effectXuli;
    /// <summary>
    /// Special-attack charge. It grows by timePassed / need-time only in attacking states and is
    /// not capped. toAttackSpJudge fires once it reaches 1.0, and toCreateEffectSpAttack resets it
    /// to 0.
    /// </summary>
    private float currentSpValueCount;
    /// <summary>
    /// While true, stateSpActionLogic cancels the map drift on z; toSpBeginStand clears it when the
    /// special's charge-up stand begins.
    /// </summary>
    private bool isSpCanMove;
    //当前的怒气值
    private float currentAngerValue;
    //当前的怒气值计时
    private float currentAngerCoolingTime = 3.0f;
    //怒气是否已经满了
    private bool isAngerFull;

    //存储上一帧的英雄的位置
    private float blendPositionLastFrameX;
    //Blend值改变的速度
    public float blendChangeSpeed = 4.0f;
    //目标值
    private float targetValue;
    //当前的Blend Target值
    private float currentBlendValue;

    //现在的手控射击点的位置
    private Vector3 bestShootPositonVector;

    //各个位置的最佳射击点
    private float SITE_MIDDLE_BEST_SHOOT_X_MIN;
    private float SITE_MIDDLE_BEST_SHOOT_X_MAX;

    private float SITE_LEFT_BEST_SHOOT_X_MIN;
    private float SITE_LEFT_BEST_SHOOT_X_MAX;

    private float SITE_RIGHT_BEST_SHOOT_X_MIN;
    private float SITE_RIGHT_BEST_SHOOT_X_MAX;

    //必杀技相关
    private float spBulletAngle;
    private float spBulletEachAddAngle;
    /// <summary>
    /// Special-attack gate: READY becomes XULI in toAttackSpJudge, and toCreateEffectSpAttack
    /// returns it to READY. While XULI, repeat judge calls do nothing.
    /// </summary>
    private int SP_ATTACK_STATE_READY = 0;
    private int SP_ATTACK_STATE_XULI = 1;
    private int spStateNow;


    //子弹发射相关
    private float bulletCreateTime1;
    private float bulletCreateTime2;
    private float bulletSpCreateTime;
    private float bulletBigSkillCreateTime;
    /// <summary>
    /// Spawn offset of the first gun relative to the hero. The Z value also serves as the 0.1 s
    /// fire cooldown, and the special-knife spawn is pulled back by it.
    /// </summary>
    private const float BULLET_1_CREATE_POSITION_X = 0.13f;
    private const float BULLET_1_CREATE_POSITION_Y = 0.38f;
    private const float BULLET_1_CREATE_POSITION_Z = 0.1f;
    //飞飞刀必杀技的状态,0为不发射技能，1为发射技能
    private const int FEI_FEI_DAO_DAN_STATE_NULL = 0;
    private const int FEI_FEI_DAO_DAN_STATE_CREATE = 1;
    //飞飞刀必杀技的发射数量
    private const int FEI_FEI_DAO_DAN_NUM = 5;
    //飞飞刀必杀技的发射间隔
    private float feifeiDaoDanCreateTime = 0.2f;
    //飞飞刀必杀技的状态
    private int feifeiDaoDanState;
    //飞飞刀必杀技发射的计时
    private float feifeiDaoDanTimeCount;
    //飞飞刀必杀技发射的次数
    private int feifeiDaoDanNumCount;
    //子弹的创建位置
    private const float BULLET_2_CREATE_POSITION_X = -0.10f;
    private const float BULLET_2_CREATE_POSITION_Y = 0.20f;
    private const float BULLET_2_CREATE_POSITION_Z = 0.50f;

    //跳起的时候的x移动速度
    private float jumpCurrentSpeedX;
    //跳起的x速度
    private float jumpSpeedX = 1.2f;
    //跳起的计时
    private float jumpTimeCount;



    /// <summary>
    /// Re-fetched at each start method, so equipment changes between stages take effect.
    /// </summary>
    public void resetHeroExtraEquipment()
    {
        heroExtraEquipment = HeroExtraEquipmentManager.Static.getHeroExtraEquipment(heroId);
    }

    /// <summary>
    /// Builds a fresh HeroValueInfo, so HP returns to full and every effect percent starts at 0
    /// each time a start method calls this.
    /// </summary>
    public void initHeroValueInfo()
    {
        heroValueInfo = new HeroValueInfo();
        heroValueInfo.setHeroBasicAttack(HeroPlayerInformationManager.Static.getHeroBasicAttack(heroId));
        heroValueInfo.setExtraAddAttack(HeroPlayerInformationManager.Static.getHeroExtraAttack(heroId));
        heroValueInfo.setEffectAttackAddPercent(0.00f);
        heroValueInfo.setHeroBasicTotalHp(HeroPlayerInformationManager.Static.getHeroBasicTotalHp(heroId));
        heroValueInfo.setExtraAddHp(HeroPlayerInformationManager.Static.getHeroExtraHp(heroId));
        // Runs after both basic and extra HP are set, so the total it copies already includes the
        // extra HP.
        heroValueInfo.setCurrentHp(heroValueInfo.getTotalHp());

        heroValueInfo.setAttackAnimatorSpeedBasicValue(HeroPlayerInformationManager.Static.getAttackAnimatorSpeedBasicValue(heroId));
        heroValueInfo.setAttackAnimatorSpeedAddPercent(HeroPlayerInformationManager.Static.getAttackAnimatorSpeedExtraValue(heroId));
        heroValueInfo.setCritBasicPercent(HeroPlayerInformationManager.Static.getCritBasicPercent(heroId));
        heroValueInfo.setCritAddPercent(HeroPlayerInformationManager.Static.getCritExtraPercent(heroId));

        //怒气蓄满所用的时间
        heroValueInfo.setAngerFullBasicNeedTime(HeroPlayerInformationManager.Static.getHeroAngerFullBasicNeedTime(heroId));
        heroValueInfo.setAngerFullTimeSpeedAddPercent(0.00f);
        //特殊技能蓄满所用的时间
        heroValueInfo.setSpAttackBasicNeedTime(HeroPlayerInformationManager.Static.getSpAttackBasicNeedTime(heroId));
        heroValueInfo.setSpAttackTimeSpeedAddPercent(0.00f);
        //自摸蓄满所用的时间
        heroValueInfo.setJumpBasicNeedTime(HeroPlayerInformationManager.Static.getJumpBasicNeedTime(heroId));
        heroValueInfo.setJumpTimeSpeedAddPercent(0.00f);

        //初始化改变值是为了能够能够实时改变显示效果
        heroValueInfo.setCoinBasicValue(HeroPlayerInformationManager.Static.getCoinBasicValue(heroId));
        heroValueInfo.setCoinAddPercent(0.00f);
        heroValueInfo.setWoundBasicPercent(HeroPlayerInformationManager.Static.getWoundBasicPercent(heroId));
        heroValueInfo.setWoundSubPercent(0.00f);
        heroValueInfo.setJumpCompleteBasicPercent(HeroPlayerInformationManager.Static.getJumpCompleteBasicPercent(heroId));
        heroValueInfo.setJumpCompleteAddPercent(0.00f);

        //特殊攻击删除子弹的概率
        heroValueInfo.setSpAttackDeleteBulletBasicPercent(HeroPlayerInformationManager.Static.getSpAttackDeleteBulletBasicPercent(heroId));
        heroValueInfo.setSpAttackDeleteBulletAddPercent(0.00f);
    }

    /// <summary>
    /// Registers this hero id with playerManagerScript under sites 1 to 3. Any other value is only
    /// stored, and the hero's position is not moved.
    /// </summary>
    public void setPlayerSite(int site)
    {

        playerSite = site;
        if(site == 1)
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
    /// Snaps the hero onto the slot's auto position. Unlike setPlayerSite, it does not register the
    /// hero with playerManagerScript.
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
    /// Must be called before any path that reaches jumpUiLogic, including the per-frame stat
    /// refresh once heroValueInfo exists.
    /// </summary>
    public void setJumpUi(GameObject obj)
    {
        jumpUiObject = obj;
        jumpUiLogic = jumpUiObject.GetComponent<playerJumpUiLogic>();
    }


    //切换状态集-通过参数设置动画状态机
    //这里还未考虑isToAttack的状态，需如何修改为由状态机自行读取
    //这个Attack只是一个转换状态，还需要判断是否是Normal或者SP
    private void toStateManualWalkForewardAttack()
    {
        playerCurrentState = STATE_MANUAL_WALK_FOREWARD_ATTACK;
        this.playerAnimator.SetBool("isToStand", false);
        this.playerAnimator.SetBool("isToWalk", true);
        this.playerAnimator.SetBool("isToBackward", false);
        this.playerAnimator.SetBool("isToAttack", true);
        this.playerAnimator.SetBool("isToRun", false);
        //说明還是不會移動
        if (DalmebexGameSaveManager.Static.getIsFinishTeachingPlayerMove() == false)
        {
            playerManagerScript.Static.toFinishTeachingPlayerMove();
        }

    }

    private void toStateManualWalkForewardNotAttack()
    {
        playerCurrentState = STATE_MANUAL_WALK_FOREWARD_NOT_ATTACK;
        this.playerAnimator.SetBool("isToStand", false);
        this.playerAnimator.SetBool("isToWalk", true);
        this.playerAnimator.SetBool("isToBackward", false);
        this.playerAnimator.SetBool("isToAttack", false);
        this.playerAnimator.SetBool("isToRun", true);
    }

    private void toStateManualStandNotAttack()
    {
        playerCurrentState = STATE_MANUAL_STAND_NOT_ATTACK;
        this.playerAnimator.SetBool("isToStand", true);
        this.playerAnimator.SetBool("isToWalk", false);
        this.playerAnimator.SetBool("isToBackward", false);
        this.playerAnimator.SetBool("isToAttack", false);
        this.playerAnimator.SetBool("isToRun", true);
    }
    private void toStateManualStandAttack()
    {
        playerCurrentState = STATE_MANUAL_STAND_ATTACK;
        this.playerAnimator.SetBool("isToStand", true);
        this.playerAnimator.SetBool("isToWalk", false);
        this.playerAnimator.SetBool("isToBackward", false);
        this.playerAnimator.SetBool("isToAttack", true);
        this.playerAnimator.SetBool("isToRun", false);
    }

    private void toStateManualWalkBackwardAttack()
    {
        playerCurrentState = STATE_MANUAL_WALK_BACKWARD_ATTACK;
        this.playerAnimator.SetBool("isToStand", false);
        this.playerAnimator.SetBool("isToWalk", false);
        this.playerAnimator.SetBool("isToBackward", true);
        this.playerAnimator.SetBool("isToAttack", true);
        this.playerAnimator.SetBool("isToRun", false);
    }

    private void toStateManualWalkBackwardNotAttack()
    {
        playerCurrentState = STATE_MANUAL_WALK_BACKWARD_ATTACK;
        this.playerAnimator.SetBool("isToStand", false);
        this.playerAnimator.SetBool("isToWalk", false);
        this.playerAnimator.SetBool("isToBackward", true);
        this.playerAnimator.SetBool("isToAttack", false);
        this.playerAnimator.SetBool("isToRun", true);
    }

    private void toStateAutoWalkForwardNotAttack()
    {
        playerCurrentState = STATE_AUTO_WALK_FORWARD_NOT_ATTACK;
        this.playerAnimator.SetBool("isToStand", false);
        this.playerAnimator.SetBool("isToWalk", true);
        this.playerAnimator.SetBool("isToBackward", false);
        this.playerAnimator.SetBool("isToAttack", false);
        this.playerAnimator.SetBool("isToRun", true);
    }
    /// <summary>
    /// Same animator bools as the plain auto forward walk. Only the state code differs, which
    /// switches runGameLogic to the snap-to-slot logic.
    /// </summary>
    private void toStateAutoWalkForwardNotAttackSp()
    {
        playerCurrentState = STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP;
        this.playerAnimator.SetBool("isToStand", false);
        this.playerAnimator.SetBool("isToWalk", true);
        this.playerAnimator.SetBool("isToBackward", false);
        this.playerAnimator.SetBool("isToAttack", false);
        this.playerAnimator.SetBool("isToRun", true);
    }

    private void toStateAutoWalkForwardAttack()
    {
        playerCurrentState = STATE_AUTO_WALK_FORWARD_ATTACK;
        this.playerAnimator.SetBool("isToStand", false);
        this.playerAnimator.SetBool("isToWalk", true);
        this.playerAnimator.SetBool("isToBackward", false);
        this.playerAnimator.SetBool("isToAttack", true);
        this.playerAnimator.SetBool("isToRun", false);
    }

    private void toStateAutoStandNotAttack()
    {
        playerCurrentState = STATE_AUTO_STAND_NOT_ATTACK;
        this.playerAnimator.SetBool("isToStand", true);
        this.playerAnimator.SetBool("isToWalk", false);
        this.playerAnimator.SetBool("isToBackward", false);
        this.playerAnimator.SetBool("isToAttack", false);
        this.playerAnimator.SetBool("isToRun", true);
    }

    private void toStateAutoStandAttack()
    {
        playerCurrentState = STATE_AUTO_STAND_ATTACK;
        this.playerAnimator.SetBool("isToStand", true);
        this.playerAnimator.SetBool("isToWalk", false);
        this.playerAnimator.SetBool("isToBackward", false);
        this.playerAnimator.SetBool("isToAttack", true);
        this.playerAnimator.SetBool("isToRun", false);
    }

    private void toStateAutoWalkBackwardNotAttack()
    {
        playerCurrentState = STATE_AUTO_WALK_BACKWARD_NOT_ATTACK;
        this.playerAnimator.SetBool("isToStand", false);
        this.playerAnimator.SetBool("isToWalk", false);
        this.playerAnimator.SetBool("isToBackward", true);
        this.playerAnimator.SetBool("isToAttack", false);
        this.playerAnimator.SetBool("isToRun", true);
    }

    private void toStateAutoWalkBackwardAttack()
    {
        playerCurrentState = STATE_AUTO_WALK_BACKWARD_ATTACK;
        this.playerAnimator.SetBool("isToStand", false);
        this.playerAnimator.SetBool("isToWalk", false);
        this.playerAnimator.SetBool("isToBackward", true);
        this.playerAnimator.SetBool("isToAttack", true);
        this.playerAnimator.SetBool("isToRun", false);
    }

    private void toStateAutoLockEnemyWalkForward()
    {
        playerCurrentState = STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK;
        this.playerAnimator.SetBool("isToStand", false);
        this.playerAnimator.SetBool("isToWalk", true);
        this.playerAnimator.SetBool("isToBackward", false);
        this.playerAnimator.SetBool("isToAttack", true);
        this.playerAnimator.SetBool("isToRun", false);
    }

    //转换条件比较严格
    //必须是靠近自己所在阵位
    private void toStateAutoLockEnemyStand()
    {
        // If the hero is not near its slot, nothing changes: the state and bools stay as they
        // were, so callers cannot assume the hero is now standing.
        if (isNeerPlayerSitePosition() == false)
        {
            return;
        }
        playerCurrentState = STATE_AUTO_STAND_LOCK_ENEMY_ATTACK;
        this.playerAnimator.SetBool("isToStand", true);
        this.playerAnimator.SetBool("isToWalk", false);
        this.playerAnimator.SetBool("isToBackward", false);
        this.playerAnimator.SetBool("isToAttack", true);
        this.playerAnimator.SetBool("isToRun", false);
    }

    //转换条件比较严格
    //必须是靠近自己所在阵位
    //判断是否是靠近自己阵位依据方框的距离
    private bool isNeerPlayerSitePosition()
    {
        // Only z is compared, against the slot's auto position with a tolerance of 0.20. A hero
        // 0.15 behind counts as near; one 0.25 behind does not.
        if (Mathf.Abs(DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite).z - this.transform.position.z) < BULLET_2_CREATE_POSITION_Y)
        {
            return true;
        }
        return false;
    }

    private void toStateAutoLockEnemyWalkBackward()
    {
        //反向移动
        playerCurrentState = STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK;
        this.playerAnimator.SetBool("isToStand", false);
        this.playerAnimator.SetBool("isToWalk", false);
        this.playerAnimator.SetBool("isToBackward", true);
        this.playerAnimator.SetBool("isToAttack", true);
        this.playerAnimator.SetBool("isToRun", false);
    }

    private void toStateForceFollow()
    {
        playerCurrentState = STATE_AUTO_FORCE_FOLLOW;
        this.playerAnimator.SetBool("isToStand", false);
        this.playerAnimator.SetBool("isToWalk", true);
        this.playerAnimator.SetBool("isToBackward", false);
        this.playerAnimator.SetBool("isToAttack", true);
        this.playerAnimator.SetBool("isToRun", false);
    }

    /// <summary>
    /// Each Play with the default layer starts the named state on whichever layer contains it.
    /// jumpTimeCount is reset so the 0.3 s minimum in stateAutoJumpLogic starts now.
    /// </summary>
    private void toStateAutoJump()
    {
        playerCurrentState = STATE_AUTO_JUMP;
        playerAnimator.Play(ani_jumpDownState);
        playerAnimator.Play(ani_jumpUpState);
        jumpTimeCount = 0;
    }

    /// <summary>
    /// All transition bools are cleared before the revive states are played. stateReviveLogic then
    /// waits for layer 0 to finish before jumping the hero away.
    /// </summary>
    private void toStateRevive()
    {
        this.playerAnimator.SetBool("isToStand", false);
        this.playerAnimator.SetBool("isToWalk", false);
        this.playerAnimator.SetBool("isToBackward", false);
        this.playerAnimator.SetBool("isToAttack", false);
        this.playerAnimator.SetBool("isToRun", false);
        this.playerAnimator.enabled = false;
        playerCurrentState = STATE_REVIVE;
        playerAnimator.Play(ani_reviveDownState);
        playerAnimator.Play(ani_reviveUpState);
        this.playerAnimator.enabled = true;
    }

    /// <summary>
    /// Clears the transition bools and plays the death states. UI and manager are told the old site
    /// before playerSite is zeroed; that order is needed because they are keyed by site.
    /// </summary>
    private void toStateDead()
    {

        this.playerAnimator.SetBool("isToStand", false);
        this.playerAnimator.SetBool("isToWalk", false);
        this.playerAnimator.SetBool("isToBackward", false);
        this.playerAnimator.SetBool("isToAttack", false);
        this.playerAnimator.SetBool("isToRun", false);
        this.playerAnimator.enabled = false;
        playerCurrentState = STATE_DEAD;
        playerAnimator.Play(ani_deadDownState);
        playerAnimator.Play(ani_deadUpState);
        this.playerAnimator.enabled = true;
        ownShadow.SetActive(false);
        jumpUiLogic.toStateHide();
        //遊戲死亡判斷
        playerUiManager.Static.toPlayerDead(playerSite);
        playerManagerScript.Static.toPlayerDead(playerSite);
        // With site 0, toCheckPlayerPosition stops publishing this hero's position, and
        // stateDeadLogic destroys the object once the death animation ends.
        playerSite = 0;
    }


    // Use this for initialization
    void Start()
    {
        toFirstBegin();
    }


    /// <summary>
    /// One-time setup from Start. The buff objects, shooting ranges and Animator reference are all
    /// needed before the first runGameLogic pass.
    /// </summary>
    private void toFirstBegin()
    {
        hurtAttackPowerAdd = new HurtAttackPowerAdd();
        hurtAttackSpeedAdd = new HurtAttackSpeedAdd();
        killEnemyAttackPowerAdd = new KillEnemyAttackPowerAdd();
        killEnemyAttackSpeedAdd = new KillEnemyAttackSpeedAdd();

        // Example with a road of -2..2: middle range -1.5..1.5, left range -2..1 and right range
        // -1..2.
        SITE_MIDDLE_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin() + 0.5f;
        SITE_MIDDLE_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax() - 0.5f;

        SITE_LEFT_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin();
        SITE_LEFT_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax() - 1.0f;

        SITE_RIGHT_BEST_SHOOT_X_MIN = playerManagerScript.getRoadScopeMin() + 1.0f;
        SITE_RIGHT_BEST_SHOOT_X_MAX = playerManagerScript.getRoadScopeMax();


        //获得表情动态控制的模块
        this.playerAnimator = this.gameObject.GetComponentInChildren<Animator>();


        toStateGameBegin();

        currentSpValueCount = 0.00f;
        isSpCanMove = false;
        spStateNow = SP_ATTACK_STATE_READY;




    }

    private void toStateGameBegin()
    {
        playerCurrentState = STATE_GAME_BEGIN;
    }



    // Update is called once per frame
    void Update()
    {
        // While the game is not playing, nothing runs, so cooldowns, anger, charge and buff timers
        // all freeze.
        if (GameStateManager.Static.getIsGamePlaying() == false)
        {
            return;
        }
        runGameLogic(Time.deltaTime);
    }

    //控制键的逻辑
    private void playerControlLogic(float timePassed)
    {

        //1.英雄英雄不控制角色移动
        if (playerCurrentState == STATE_BIG_SKILL_ACTION)
        {
            return;
        }
        //2.英雄死亡不受手控影响
        if (playerCurrentState == STATE_DEAD)
        {
            return;
        }
        //3.英雄复活不受手控影响
        if (playerCurrentState == STATE_REVIVE)
        {
            return;
        }
        //4.英雄正在跳起过程中不受手控影响
        if (playerCurrentState == STATE_AUTO_JUMP)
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

    //判断是否是手动控制的状态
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

    //怒气积累
    private void angerLogic(float timePassed)
    {
        if (DalmebexGameSaveManager.Static.getIsFinishTeachingPlayerMove() == false)
        {
            return;
        }
        //怒气已满
        if (isAngerFull)
        {
            playerUiManager.Static.setPlayerAngerIsFull(playerSite, true);
            return;
        }
        // The frame that takes the countdown to zero or below already accumulates anger;
        // afterwards the countdown just keeps going negative.
        currentAngerCoolingTime -= timePassed;
        if (currentAngerCoolingTime > 0.0f)
        {
            return;
        }
        // Skill slot 103 sets how long a full charge takes.
        int skillLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId, 103);
        float angerFullAttNeedTime = GameValueTools.Static.getAngerFullNeedTime(heroId, skillLevel);
        currentAngerValue = currentAngerValue + timePassed / angerFullAttNeedTime;
        //怒气已满
        if (currentAngerValue >= 1.00f)
        {
            currentAngerValue = 1.00f;
            isAngerFull = true;
            playerUiManager.Static.setPlayerAngerIsFull(playerSite, true);
        }
        playerUiManager.Static.toSetPlayerUiAnger(playerSite, currentAngerValue);
    }

    /// <summary>
    /// Each buff counts down its 2 s timer, and its current value, or 0 once the timer has run out,
    /// is copied into heroValueInfo.
    /// </summary>
    private void gameBuffLogic(float timePassed)
    {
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
    /// Reloads attack, HP, animation speed and crit from HeroPlayerInformationManager, resets the
    /// effect attack percent to 0 and pushes the attack animation speed to the Animator.
    /// runGameLogic calls this every frame outside the two auto forward-walk states, so stat
    /// changes apply almost immediately. Current HP is left as it is.
    /// </summary>
    public void toRecountHeroValueInfo()
    {
        if (heroValueInfo == null)
        {
            return;
        }
        heroValueInfo.setHeroBasicAttack(HeroPlayerInformationManager.Static.getHeroBasicAttack(heroId));
        heroValueInfo.setExtraAddAttack(HeroPlayerInformationManager.Static.getHeroExtraAttack(heroId));

        heroValueInfo.setEffectAttackAddPercent(0.00f);

        heroValueInfo.setHeroBasicTotalHp(HeroPlayerInformationManager.Static.getHeroBasicTotalHp(heroId));
        heroValueInfo.setExtraAddHp(HeroPlayerInformationManager.Static.getHeroExtraHp(heroId));

        heroValueInfo.setAttackAnimatorSpeedBasicValue(HeroPlayerInformationManager.Static.getAttackAnimatorSpeedBasicValue(heroId));
        heroValueInfo.setAttackAnimatorSpeedAddPercent(HeroPlayerInformationManager.Static.getAttackAnimatorSpeedExtraValue(heroId));

        heroValueInfo.setCritBasicPercent(HeroPlayerInformationManager.Static.getCritBasicPercent(heroId));
        heroValueInfo.setCritAddPercent(HeroPlayerInformationManager.Static.getCritExtraPercent(heroId));

        playerAnimator.SetFloat("speedAttack", heroValueInfo.getAttackAnimatorSpeed());

        // Also refreshes the jump gauge's fill time, so jumpUiLogic must already be set.
        toRecalculateHeroValue();

    }

    //执行游戏逻辑
    //timePassed的说明-游戏进程经历的时间，用于计算移动距离
    private void runGameLogic(float timePassed)
    {
        // A zero delta returns early; the state methods divide by timePassed when turning distance
        // into speed.
        if (timePassed == 0)
        {
            return;
        }
        // Stats are not reloaded while walking forward outside combat.
        if (playerCurrentState != STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP && playerCurrentState != STATE_AUTO_WALK_FORWARD_NOT_ATTACK)//移动时不计算伤害
        {
            toRecountHeroValueInfo();
        }
        angerLogic(timePassed);
        bulletCreateLogic(timePassed);                              //子弹发射逻辑
        playerControlLogic(timePassed);
        // Shifts z by minus the map speed every frame. States that call moveWithMapMoveLogic add
        // it back and so cancel the drift; the others slide with the map.
        mapMoveLogic(timePassed);                                   //地图滚动控制
        spAttackLogic(timePassed);
        gameBuffLogic(timePassed);

        switch (playerCurrentState)
        {
            case STATE_MANUAL_WALK_FOREWARD_ATTACK:
                stateManualWalkForwardAttackLogic(timePassed);
                break;
            case STATE_MANUAL_WALK_FOREWARD_NOT_ATTACK:
                stateManualWalkForwardNotAttackLogic(timePassed);
                break;
            case STATE_MANUAL_STAND_ATTACK:
                stateManualStandAttackLogic(timePassed);
                break;
            case STATE_MANUAL_STAND_NOT_ATTACK:
                stateManualStandNotAttackLogic(timePassed);
                break;
            case STATE_MANUAL_WALK_BACKWARD_ATTACK:
                stateManualWalkBackwardAttackLogic(timePassed);
                break;
            case STATE_MANUAL_WALK_BACKWARD_NOT_ATTACK:
                stateManualWalkBackwardNotAttackLogic(timePassed);
                break;
            case STATE_AUTO_WALK_FORWARD_NOT_ATTACK:
                stateAutoWalkForwardNotAttackLogic(timePassed);
                // Runs after the move. If the map has stopped and the hero is near its slot, it
                // tries to stand locked on the enemy. The state method may already have switched
                // to the SP variant this frame; the dispatch still uses the case chosen before the
                // call.
                walkAnimationSpeedAdjust();
                if (MapMoveManager.Static.getIsMapMoving() == false)
                {
                    if (isNeerPlayerSitePosition())
                    {
                        toStateAutoLockEnemyStand();
                    }

                }
                break;
            case STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP:
                stateAutoWalkForwardNotAttackSpLogic(timePassed);
                walkAnimationSpeedAdjust();
                // No explicit proximity check here; toStateAutoLockEnemyStand's own check decides
                // whether the switch happens.
                if (MapMoveManager.Static.getIsMapMoving() == false)
                {
                    toStateAutoLockEnemyStand();
                }
                break;
            case STATE_AUTO_WALK_FORWARD_ATTACK:
                stateAutoWalkForwardAttackLogic(timePassed);
                break;
            case STATE_AUTO_STAND_NOT_ATTACK:
                stateAutoStandNotAttackLogic(timePassed);
                break;
            case STATE_AUTO_STAND_ATTACK:
                stateAutoStandAttackLogic(timePassed);
                break;
            case STATE_AUTO_WALK_BACKWARD_NOT_ATTACK:
                stateAutoWalkBackwardNotAttackLogic(timePassed);
                break;
            case STATE_AUTO_WALK_BACKWARD_ATTACK:
                stateAutoWalkBackwardAttackLogic(timePassed);
                break;
            case STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK:
                stateAutoWalkForwardLockEnemyAttackLogic(timePassed);
                break;
            case STATE_AUTO_STAND_LOCK_ENEMY_ATTACK:
                stateAutoStandLockEnemyAttackLogic(timePassed);
                break;
            case STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK:
                stateAutoWalkBackwardLockEnemyAttackLogic(timePassed);
                break;
            case STATE_AUTO_FORCE_FOLLOW:
                stateAutoForceFollowLogic(timePassed);
                break;
            case STATE_AUTO_JUMP:
                stateAutoJumpLogic(timePassed);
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
        }

        //检查玩家生存位置
        toCheckPlayerPosition();
        //对行走动画混合器进行控制
        blendAnimatorLogic(timePassed);
    }

    //对行走动画混合器进行控制
    private void blendAnimatorLogic(float timePassed)
    {
        if (this.transform.position.x < blendPositionLastFrameX)
        {
            targetValue = -1.00f;
        }
        else if (this.transform.position.x > blendPositionLastFrameX)
        {
            targetValue = 1.000f;
        }
        else
        {
            targetValue = 0.00f;
        }
        //需要改变的量
        float needChangeValue = blendChangeSpeed * timePassed;
        //差值
        float diValue = Mathf.Abs(targetValue - currentBlendValue);
        //最后位置的情况
        if (diValue <= needChangeValue)
        {
            currentBlendValue = targetValue;
            // The Animator receives the eased value scaled by the formation's blend rate.
            playerAnimator.SetFloat("speedT", currentBlendValue * DalmebexPlayerFormationInfo.Static.getBlendRate());
        }
        else
        {
            if (currentBlendValue < targetValue)
            {
                currentBlendValue += needChangeValue;
            }
            else
            {
                currentBlendValue -= needChangeValue;
            }
            playerAnimator.SetFloat("speedT", currentBlendValue * DalmebexPlayerFormationInfo.Static.getBlendRate());
        }
        //记录上一帧的坐标
        blendPositionLastFrameX = this.transform.position.x;
    }


    //手动控制的逻辑
    private void stateManualWalkForwardAttackLogic(float timePassed)
    {
        moveWithMapMoveLogic(timePassed);
        Vector3 goalPos = DalmebexPlayerFormationInfo.Static.getFollowPosition(playerSite);
        Vector3 lastPos = this.transform.position;

        Vector3 followVec = goalPos - this.transform.position;
        //跟随位置
        if (this.playerSite == 2)
        {
            float followPer = timePassed / leftFollowNeedTime;
            this.transform.position = this.transform.position + new Vector3(followVec.x * followPer, followVec.y * followPer, followVec.z * followPer);
        }
        else if (this.playerSite == 3)
        {
            float followPer = timePassed / rightFollowNeedTime;
            this.transform.position = this.transform.position + new Vector3(followVec.x * followPer, followVec.y * followPer, followVec.z * followPer);
        }
        else if (this.playerSite == 1)//主角跟随
        {
            float followPer = timePassed / middleFollowNeedTime;
            this.transform.position = this.transform.position + new Vector3(followVec.x * followPer, followVec.y * followPer, followVec.z * followPer);
        }

        //计算行走的距离
        float walkDis = Vector3.Distance(lastPos, this.transform.position);
        //行动的速度
        float walkSpeed = (walkDis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
        //根据动画数据修改鞋跑的速度
        float walkAnimationSpeed = walkSpeed / WALK_FORWARD_ACTION_SPEED;
        if (walkAnimationSpeed > WALK_ANIMATION_SPEED_MAX)
        {
            walkAnimationSpeed = WALK_ANIMATION_SPEED_MAX;
        }
        if (walkAnimationSpeed < WALK_ANIMATION_SPEED_MIN)
        {
            walkAnimationSpeed = WALK_ANIMATION_SPEED_MIN;
        }
        playerAnimator.SetFloat("speedWalk", walkAnimationSpeed);

        //是否调整状态
        int mapResult = getMapState(MapMoveManager.Static.getMapMoveSpeed());
        // followVec is the gap measured before this frame's easing, so arrival means the gap at
        // the start of the frame was already under 0.01. With the map moving forward the hero
        // keeps walking.
        if (Vector3.Distance(followVec, Vector3.zero) < followReachPositionDis && mapResult == MAP_STOP)
        {
            toStateManualStandAttack();
        }
        else if (Vector3.Distance(followVec, Vector3.zero) < followReachPositionDis && mapResult == MAP_BACKWARD)
        {
            toStateManualWalkBackwardAttack();
        }


    }

    private void stateManualWalkForwardNotAttackLogic(float timePassed)
    {

    }

    /// <summary>
    /// The map state is checked first. The follow-gap check runs afterwards and can replace a
    /// switch to backward with manual forward walk.
    /// </summary>
    private void stateManualStandAttackLogic(float timePassed)
    {
        int mapResult = getMapState(MapMoveManager.Static.getMapMoveSpeed());

        if (mapResult == MAP_BACKWARD)
        {
            toStateManualWalkBackwardAttack();
        }
        else if (mapResult == MAP_FORWARD)
        {
            // The walk state is played directly, so the move from stand to walk does not wait for
            // the animator's own transition.
            playerAnimator.Play(ani_walkState);
            toStateManualWalkForewardAttack();
        }
        Vector3 followPos = DalmebexPlayerFormationInfo.Static.getFollowPosition(playerSite);
        //follow Position is correct
        //just follow camera
        Vector3 followVec = followPos - this.transform.position;
        if (Vector3.Distance(followVec, Vector3.zero) > followReachPositionDis)
        {
            toStateManualWalkForewardAttack();
        }

    }

    private void stateManualStandNotAttackLogic(float timePassed)
    {

    }

    /// <summary>
    /// Walks toward the follow position at 0.6 + 1.2 * |dx|, with the signed map term added to the
    /// distance. When the goal cannot be reached this frame, the hero takes a partial step and
    /// switches to manual forward walk at once.
    /// </summary>
    private void stateManualWalkBackwardAttackLogic(float timePassed)
    {
        Vector3 goalPos = DalmebexPlayerFormationInfo.Static.getFollowPosition(playerSite);
        Vector3 lastPos = this.transform.position;

        // With the map moving backward the map term is negative and shortens the distance. For
        // example, a gap of 0.05 with map speed -1 and a 0.02 s frame leaves 0.03.
        float walkDis = Vector3.Distance(goalPos, lastPos) + MapMoveManager.Static.getMapMoveSpeed() * timePassed;

        //行动的速度
        float walkSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs(goalPos.x - this.transform.position.x);

        float realMoveTime = walkDis / walkSpeed;
        //带地图，一帧内就会走完
        if (realMoveTime <= timePassed)
        {
            this.transform.position = goalPos;
            //调整动画的速度
            //前移的时候以后移的动画为主
            float backwardSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            float moveAnimationSpeed = backwardSpeed / walkSpeed;
            if (moveAnimationSpeed > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX)
            {
                moveAnimationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
            }
            if (moveAnimationSpeed < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN)
            {
                moveAnimationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
            }
            this.playerAnimator.SetFloat("speedBackward", moveAnimationSpeed);

        }
        else
        {

            Vector3 followVec = goalPos - lastPos;
            Vector3 followRange = followVec * (timePassed / realMoveTime);
            //计算行走的距离
            float moveDis = Vector3.Distance(followRange, Vector3.zero);
            //行动的速度
            float moveSpeed = (moveDis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            //调整动画的速度
            float moveAnimationSpeed = moveSpeed / walkSpeed;
            if (moveAnimationSpeed > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX)
            {
                moveAnimationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
            }
            if (moveAnimationSpeed < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN)
            {
                moveAnimationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
            }
            this.playerAnimator.SetFloat("speedBackward", moveAnimationSpeed);
            this.transform.position = this.transform.position + followRange;
            toStateManualWalkForewardAttack();
            return;

        }

        // Only after a snap does the map state decide: stopped means stand, forward means walk
        // forward, and backward keeps this state.
        int mapResult = getMapState(MapMoveManager.Static.getMapMoveSpeed());
        if (mapResult == MAP_STOP)
        {
            toStateManualStandAttack();
        }
        else if (mapResult == MAP_FORWARD)
        {
            toStateManualWalkForewardAttack();
        }

    }

    private void stateManualWalkBackwardNotAttackLogic(float timePassed)
    {

    }

    /// <summary>
    /// Pins the hero to its slot's auto position every frame, with no walking, then checks for
    /// enemies level with its z and, if any, picks a lock-on state.
    /// </summary>
    private void stateAutoWalkForwardNotAttackSpLogic(float timePassed)
    {

        Vector3 goalPos = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite);
        //优先会自动复位
        this.transform.position = goalPos;

        bool isHaveEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope(this.gameObject.transform.position.z);


        if (isHaveEnemy)
        {
            int resultState = getResultToJudgeSwitchWhichLockEnemyState();
            if (resultState == RESULT_NEED_GO_FORWARD)
            {
                toStateAutoLockEnemyWalkForward();
            }
            else if (resultState == RESULT_NEED_STAND)
            {
                toStateAutoLockEnemyStand();
            }
            else if (resultState == RESULT_NEED_BACKWARD)
            {
                toStateAutoLockEnemyWalkBackward();
            }

        }


    }


    //自动控制到指定地点，就自动转换为站立
    private void stateAutoWalkForwardNotAttackLogic(float timePassed)
    {

        Vector3 goalPos = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite);
        Vector3 lastPos = this.transform.position;
        float walkDis = Vector3.Distance(goalPos, lastPos);

        //行动的速度
        float walkSpeed = AUTO_WalkForward_SPEED;


        float realMoveTime = walkDis / walkSpeed;
        //带地图，一帧内就会走完
        if (realMoveTime <= timePassed)
        {
            // The arrival frame uses the map's speed alone for the walk animation, clamped to at
            // least 1.0.
            this.transform.position = goalPos;
            float walkForwardSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            float realMoveAnimationSpeed = walkForwardSpeed / WALK_FORWARD_ACTION_SPEED;
            if (realMoveAnimationSpeed > WALK_ANIMATION_SPEED_MAX)
            {
                realMoveAnimationSpeed = WALK_ANIMATION_SPEED_MAX;
            }
            if (realMoveAnimationSpeed < WALK_ANIMATION_SPEED_MIN)
            {
                realMoveAnimationSpeed = WALK_ANIMATION_SPEED_MIN;
            }
            playerAnimator.SetFloat("speedWalk", realMoveAnimationSpeed);

            //可以进入SP,需要直接返回
            //SP动画使用walk和run动画进行混合
            toStateAutoWalkForwardNotAttackSp();
            // This return skips the enemy check and the right-hero push on the arrival frame.
            return;

        }
        else
        {
            //移动到指定地点
            Vector3 followVec = goalPos - lastPos;
            // Example: 0.5 away at 2 units per second needs 0.25 s, so a 0.02 s frame moves 0.08
            // of the vector, 0.04 units.
            Vector3 followRange = followVec * (timePassed / realMoveTime);
            //计算个肚子的距离
            float followDis = Vector3.Distance(followRange, Vector3.zero);
            //行动的速度
            float followSpeed = (followDis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            //修改动画速度
            float realMoveAnimationSpeed = followSpeed / WALK_FORWARD_ACTION_SPEED;
            if (realMoveAnimationSpeed > WALK_ANIMATION_SPEED_MAX)
            {
                realMoveAnimationSpeed = WALK_ANIMATION_SPEED_MAX;
            }
            if (realMoveAnimationSpeed < WALK_ANIMATION_SPEED_MIN)
            {
                realMoveAnimationSpeed = WALK_ANIMATION_SPEED_MIN;
            }
            playerAnimator.SetFloat("speedWalk", realMoveAnimationSpeed);

            this.transform.position = this.transform.position + followRange;
            // Map drift is only cancelled on the partial-step branch; on arrival the slot position
            // is already absolute.
            moveWithMapMoveLogic(timePassed);
        }

        // Enemy detection is by z only, using the hero's position after this frame's move.
        bool isHaveEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope(this.gameObject.transform.position.z);


        if (isHaveEnemy)
        {
            int resultState = getResultToJudgeSwitchWhichLockEnemyState();
            if (resultState == RESULT_NEED_GO_FORWARD)
            {
                toStateAutoLockEnemyWalkForward();
            }
            else if (resultState == RESULT_NEED_STAND)
            {
                toStateAutoLockEnemyStand();
            }
            else if (resultState == RESULT_NEED_BACKWARD)
            {
                toStateAutoLockEnemyWalkBackward();
            }

        }

        rightPlayerLogic(lastPos, timePassed);


    }

    /// <summary>
    /// Walks toward the best shooting point: x derived from the enemy target through
    /// getBestShootPositionX, y fixed at 0 and z from the formation's shooting z for this site.
    /// Afterwards the hero cancels the map drift, decides the next lock-on state, applies the
    /// right-hero push and may be overridden into force follow.
    /// </summary>
    private void stateAutoWalkForwardLockEnemyAttackLogic(float timePassed)
    {
        //找到最佳的射击点
        Vector3 enemyVector = EnemyInfoManager.Static.getEnemyTarget(this.transform.position);
        float bestShootPositonX = getBestShootPositionX(enemyVector.x);
        Vector3 goalPos = new Vector3(bestShootPositonX, 0, DalmebexPlayerFormationInfo.Static.getShootPositoinZ(playerSite, this.transform.position.x));



        Vector3 lastPos = this.transform.position;

        // The signed map term shortens the distance while the map moves backward and lengthens it
        // while it moves forward.
        float moveDis = Vector3.Distance(goalPos, lastPos)+MapMoveManager.Static.getMapMoveSpeed() * timePassed;

        //行动的速度
        float moveSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED;


        //需要移动的时间
        float realMoveTime = moveDis / moveSpeed;
        //带地图，一帧内就会走完
        if (realMoveTime <= timePassed)
        {
            this.transform.position = goalPos;
            float walkForwardSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            float realMoveAnimationSpeed = walkForwardSpeed / AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED;
            if (realMoveAnimationSpeed > AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX)
            {
                realMoveAnimationSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
            }
            if (realMoveAnimationSpeed < AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN)
            {
                realMoveAnimationSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
            }
            this.playerAnimator.SetFloat("speedWalk", realMoveAnimationSpeed);

        }
        else
        {
            //计算移动的距离
            Vector3 moveVec = goalPos - lastPos;
            Vector3 moveRange = moveVec * (timePassed / realMoveTime);
            //计算行走的距离
            float finalMoveDis = Vector3.Distance(moveRange, Vector3.zero);
            //行动的速度
            float finaFollowSpeed = (finalMoveDis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            //调整动画的速度
            float realMoveAnimationSpeed = finaFollowSpeed / AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED;
            if (realMoveAnimationSpeed > AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX)
            {
                realMoveAnimationSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
            }
            if (realMoveAnimationSpeed < AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN)
            {
                realMoveAnimationSpeed = AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
            }
            this.playerAnimator.SetFloat("speedWalk", realMoveAnimationSpeed);

            this.transform.position = this.transform.position + moveRange;
        }
        // Map drift is cancelled on both branches here, unlike the plain auto forward walk.
        moveWithMapMoveLogic(timePassed);


        bool isHaveEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope(this.gameObject.transform.position.z);


        if (isHaveEnemy)
        {
            int resultState = getResultToJudgeSwitchWhichLockEnemyState();
            if (resultState == RESULT_NEED_GO_FORWARD)
            {
                //and do nothing
            }
            else if (resultState == RESULT_NEED_STAND)
            {
                // Standing also requires being within 0.20 in z of the slot, otherwise the hero
                // keeps walking.
                if (isNeerPlayerSitePosition())
                {
                    toStateAutoLockEnemyStand();
                }

            }
            else if (resultState == RESULT_NEED_BACKWARD)
            {
                toStateAutoLockEnemyWalkBackward();
            }

        }
        else
        {
            toStateAutoWalkForwardNotAttack();
        }

        rightPlayerLogic(lastPos, timePassed);

        // Runs after the transition above, so a side hero that is too far in x goes to force
        // follow whatever was chosen.
        judgeForceFollowLogic();
    }

    /// <summary>
    /// Does not move the hero, so z still drifts with the map. Forward results restart the walk and
    /// resume walking; backward results move only when z is more than 0.5 off the shooting z.
    /// Without enemies the hero holds position while a big skill is waiting, and walks on
    /// otherwise.
    /// </summary>
    private void stateAutoStandLockEnemyAttackLogic(float timePass)
    {
        bool isHaveEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope(this.gameObject.transform.position.z);


        if (isHaveEnemy)
        {
            int resultState = getResultToJudgeSwitchWhichLockEnemyState();
            if (resultState == RESULT_NEED_GO_FORWARD)
            {
                playerAnimator.Play(ani_walkState);
                toStateAutoLockEnemyWalkForward();
            }
            else if (resultState == RESULT_NEED_STAND)
            {

            }
            else if (resultState == RESULT_NEED_BACKWARD)
            {
                float disValue = Mathf.Abs(this.transform.position.z - DalmebexPlayerFormationInfo.Static.getShootPositoinZ(playerSite, this.transform.position.x));
                if (disValue > AUTO_STAND_LOCK_ENEMY_MOVE_DIS_SCOPE)
                {
                    toStateAutoLockEnemyWalkBackward();
                }
                else
                {
                    //do nothing
                }

            }

        }
        else
        {
            if (MapMoveManager.Static.getIsBigSkillWaiting())
            {

            }
            else
            {
                toStateAutoWalkForwardNotAttack();
            }

        }

        judgeForceFollowLogic();
    }

    /// <summary>
    /// Moves toward the same enemy-derived shooting point as the forward lock. The speed grows with
    /// the x gap, and the map drift is not cancelled. A backward result keeps this state; forward
    /// or stand results switch.
    /// </summary>
    private void stateAutoWalkBackwardLockEnemyAttackLogic(float timePassed)
    {
        Vector3 enemyVector = EnemyInfoManager.Static.getEnemyTarget(this.transform.position);
        float bestShootPositonX = getBestShootPositionX(enemyVector.x);
        Vector3 goalPos = new Vector3(bestShootPositonX, 0, DalmebexPlayerFormationInfo.Static.getShootPositoinZ(playerSite, this.transform.position.x));



        Vector3 lastPos = this.transform.position;



        // Example: a gap of 0.3 with map speed -0.5 and a 0.02 s frame gives 0.29. With dx 0.3 the
        // speed is 0.96, so the move needs about 0.30 s, and this frame covers about 6.6% of the
        // vector.
        float walkDis = Vector3.Distance(goalPos, lastPos)+MapMoveManager.Static.getMapMoveSpeed() * timePassed;

        //行动的速度
        float walkSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs(goalPos.x - this.transform.position.x);

        float realMoveTime = walkDis / walkSpeed;

        //一帧内将目的地走到
        if (realMoveTime <= timePassed)
        {
            this.transform.position = goalPos;
            //调整动画的速度
            float backwardSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            float moveAnimationSpeed = backwardSpeed / walkSpeed;
            if (moveAnimationSpeed > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX)
            {
                moveAnimationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
            }
            if (moveAnimationSpeed < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN)
            {
                moveAnimationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
            }
            this.playerAnimator.SetFloat("speedBackward", moveAnimationSpeed);

        }
        else
        {

            //移动到指定地点
            Vector3 followVec = goalPos - lastPos;
            Vector3 followRange = followVec * (timePassed / realMoveTime);
            //计算行走的距离
            float followDis = Vector3.Distance(followRange, Vector3.zero);
            //行动的速度
            float followSpeed = (followDis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            //调整动画的速度
            float moveAnimationSpeed = followSpeed / walkSpeed;
            if (moveAnimationSpeed > AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX)
            {
                moveAnimationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
            }
            if (moveAnimationSpeed < AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN)
            {
                moveAnimationSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
            }
            this.playerAnimator.SetFloat("speedBackward", moveAnimationSpeed);

            this.transform.position = this.transform.position + followRange;
        }



        bool isHaveEnemy = EnemyInfoManager.Static.getIsHaveEnemyInAttackScope(this.gameObject.transform.position.z);


        if (isHaveEnemy)
        {
            int resultState = getResultToJudgeSwitchWhichLockEnemyState();
            if (resultState == RESULT_NEED_GO_FORWARD)
            {
                toStateAutoLockEnemyWalkForward();
            }
            else if (resultState == RESULT_NEED_STAND)
            {
                toStateAutoLockEnemyStand();
            }
            else if (resultState == RESULT_NEED_BACKWARD)
            {

            }

        }
        else
        {
            toStateAutoWalkForwardNotAttack();
        }

        judgeForceFollowLogic();
    }

    //地图移动的状态发生变化则需要转化英雄的状态
    private int getMapState(float speed)
    {
        if (MapMoveManager.Static.getIsMapMoving() == false)
        {
            return MAP_STOP;
        }

        if (speed < mapBackwardSpeed)
        {
            return MAP_BACKWARD;
        }

        if (speed > mapForwardSpeed)
        {
            return MAP_FORWARD;
        }
        return MAP_STOP;
    }

    //判断最终位置是走过去，还是在站立还是后退
    private int getResultToJudgeSwitchWhichLockEnemyState()
    {
        //找到最佳的射击点
        Vector3 enemyVector = EnemyInfoManager.Static.getEnemyTarget(this.transform.position);
        float bestShootPositonX = getBestShootPositionX(enemyVector.x);

        float playerDisToBestShootPosition = Mathf.Abs(bestShootPositonX - this.transform.position.x);


        int mapState = getMapState(MapMoveManager.Static.getMapMoveSpeed());
        if (mapState == MAP_STOP)
        {
            if (playerDisToBestShootPosition < standScope)
            {
                return RESULT_NEED_STAND;
            }
            if (this.transform.position.z < DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite).z)
            {
                return RESULT_NEED_BACKWARD;
            }
            return RESULT_NEED_GO_FORWARD;
        }
        else if (mapState == MAP_FORWARD)
        {
            return RESULT_NEED_GO_FORWARD;
        }
        else if (mapState == MAP_BACKWARD)
        {
            return RESULT_NEED_BACKWARD;
        }
        return RESULT_NEED_FOLLOW;


    }

    //获得指定的位置射击点
    private float getBestShootPositionX(float xP)
    {
        float returnValue = xP;


        //根据不同的地点返回不同的射击位置
        if (playerSite == 1)
        {
            returnValue = xP;
            if (returnValue < SITE_MIDDLE_BEST_SHOOT_X_MIN)
            {
                returnValue = SITE_MIDDLE_BEST_SHOOT_X_MIN;
            }
            else if (returnValue > SITE_MIDDLE_BEST_SHOOT_X_MAX)
            {
                returnValue = SITE_MIDDLE_BEST_SHOOT_X_MAX;
            }
        }
        else if (playerSite == 2)
        {
            returnValue = xP - 0.5f;
            if (returnValue < SITE_LEFT_BEST_SHOOT_X_MIN)
            {
                returnValue = SITE_LEFT_BEST_SHOOT_X_MIN;
            }
            else if (returnValue > SITE_LEFT_BEST_SHOOT_X_MAX)
            {
                returnValue = SITE_LEFT_BEST_SHOOT_X_MAX;
            }
        }
        else if (playerSite == 3)
        {
            returnValue = xP + 0.5f;
            if (returnValue < SITE_RIGHT_BEST_SHOOT_X_MIN)
            {
                returnValue = SITE_RIGHT_BEST_SHOOT_X_MIN;
            }
            else if (returnValue > SITE_RIGHT_BEST_SHOOT_X_MAX)
            {
                returnValue = SITE_RIGHT_BEST_SHOOT_X_MAX;
            }
        }



        return returnValue;

    }


    //强制跟随
    private void stateAutoForceFollowLogic(float timePassed)
    {
        float followOffset = followDis / 2.0f;

        // This is the value most recently stored through setMiddlePlayerCurrentPosition, so it can
        // lag by a frame depending on update order.
        float followX = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().x;
        if (playerSite == 3)
        {
            followX += followOffset;
        }
        else if (playerSite == 2)
        {
            followX -= followOffset;
        }

        // y is forced to 0 and z is taken from the middle hero, so the side hero also lines up
        // with it in depth.
        Vector3 followCameraVector = new Vector3(followX, 0, DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().z);
        Vector3 lastPos = this.transform.position;

        Vector3 followVec = followCameraVector - this.transform.position;


        float walkDis = Vector3.Distance(followCameraVector, lastPos);

        //行动的速度
        float walkSpeed = AUTO_WalkForward_SPEED * 2.0f;


        float realMoveTime = walkDis / walkSpeed;

        if (realMoveTime <= timePassed)
        {
            this.transform.position = followCameraVector;
            float walkForwardSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            float realMoveAnimationSpeed = walkForwardSpeed / WALK_FORWARD_ACTION_SPEED;
            if (realMoveAnimationSpeed > WALK_ANIMATION_SPEED_MAX)
            {
                realMoveAnimationSpeed = WALK_ANIMATION_SPEED_MAX;
            }
            if (realMoveAnimationSpeed < WALK_ANIMATION_SPEED_MIN)
            {
                realMoveAnimationSpeed = WALK_ANIMATION_SPEED_MIN;
            }
            this.playerAnimator.SetFloat("speedWalk", realMoveAnimationSpeed);

        }
        else
        {

            //移动到指定地点
            Vector3 followRange = followVec * (timePassed / realMoveTime);
            //计算个肚子的距离
            float followDis = Vector3.Distance(followRange, Vector3.zero);
            //行动的速度
            float followSpeed = (followDis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            //修改动画速度
            float realMoveAnimationSpeed = followSpeed / WALK_FORWARD_ACTION_SPEED;
            if (realMoveAnimationSpeed > WALK_ANIMATION_SPEED_MAX)
            {
                realMoveAnimationSpeed = WALK_ANIMATION_SPEED_MAX;
            }
            if (realMoveAnimationSpeed < WALK_ANIMATION_SPEED_MIN)
            {
                realMoveAnimationSpeed = WALK_ANIMATION_SPEED_MIN;
            }
            this.playerAnimator.SetFloat("speedWalk", realMoveAnimationSpeed);
            this.transform.position = this.transform.position + followRange;
        }
        float followDisX = Mathf.Abs(this.transform.position.x - DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().x);
        // The 1.28 exit threshold sits below the 1.6 entry threshold in judgeForceFollowLogic, so
        // the hero does not flip back and forth at the boundary.
        if (followDisX < followDis * 0.8f)
        {
            toStateAutoLockEnemyWalkForward();
        }
    }


    //手动状态转到自动状态-行走(自动行走的状态)
    private void stateAutoWalkForwardAttackLogic(float timePassed)
    {
        Vector3 goalPos = DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite);
        Vector3 lastPos = this.transform.position;
        float walkDis = Vector3.Distance(goalPos, lastPos);

        //行动的速度
        float walkSpeed = AUTO_WalkForward_SPEED;


        float realMoveTime = walkDis / walkSpeed;

        if (realMoveTime <= timePassed)
        {
            this.transform.position = goalPos;
            float walkForwardSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            float realMoveAnimationSpeed = walkForwardSpeed / WALK_FORWARD_ACTION_SPEED;
            if (realMoveAnimationSpeed > WALK_ANIMATION_SPEED_MAX)
            {
                realMoveAnimationSpeed = WALK_ANIMATION_SPEED_MAX;
            }
            if (realMoveAnimationSpeed < WALK_ANIMATION_SPEED_MIN)
            {
                realMoveAnimationSpeed = WALK_ANIMATION_SPEED_MIN;
            }
            this.playerAnimator.SetFloat("speedWalk", realMoveAnimationSpeed);

        }
        else
        {

            //移动到指定地点
            Vector3 followVec = goalPos - lastPos;
            Vector3 followRange = followVec * (timePassed / realMoveTime);
            //计算行走的距离
            float followDis = Vector3.Distance(followRange, Vector3.zero);
            //行动的速度
            float followSpeed = (followDis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            //修改动画速度
            float realMoveAnimationSpeed = followSpeed / WALK_FORWARD_ACTION_SPEED;
            if (realMoveAnimationSpeed > WALK_ANIMATION_SPEED_MAX)
            {
                realMoveAnimationSpeed = WALK_ANIMATION_SPEED_MAX;
            }
            if (realMoveAnimationSpeed < WALK_ANIMATION_SPEED_MIN)
            {
                realMoveAnimationSpeed = WALK_ANIMATION_SPEED_MIN;
            }
            this.playerAnimator.SetFloat("speedWalk", realMoveAnimationSpeed);
            this.transform.position = this.transform.position + followRange;
        }

        rightPlayerLogic(lastPos, timePassed);
    }


    /// <summary>
    /// Only the right hero is affected. While it is within 0.6 of the left hero's published
    /// position, it moves +x at 1 unit per second, which the later road clamp can stop at the road
    /// edge.
    /// </summary>
    private void rightPlayerLogic(Vector3 lastPosition, float timePassed)
    {
        if (playerSite == 3 && Vector3.Distance(this.transform.position, DalmebexPlayerFormationInfo.Static.getLeftPlayerCurrentPosition()) < LEFT_SITE_AND_RIGHT_SITE_MIN_DIS)
        {
            this.transform.position = this.transform.position + new Vector3(1.0f * timePassed, 0, 0);
        }

    }


    //手动状态转到自动状态-停止(自动行走的状态)
    private void stateAutoStandNotAttackLogic(float timePassed)
    {


    }




    //手动状态转到自动状态-停止(自动行走的状态)
    private void stateAutoStandAttackLogic(float timePassed)
    {

    }

    //手动状态转到自动状态-行走(自动行走的状态)
    private void stateAutoWalkBackwardNotAttackLogic(float timePassed)
    {
        Vector3 goalPos = new Vector3(this.transform.position.x, this.transform.position.y, DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite).z);
        Vector3 lastPos = this.transform.position;
        float walkDis = Vector3.Distance(goalPos, lastPos);

        //行动的速度
        float walkSpeed = AUTO_WalkBackward_SPEED;


        float realMoveTime = walkDis / walkSpeed;

        if (realMoveTime <= timePassed)
        {
            // On arrival the backward animation speed is the map's raw speed, not divided by an
            // action speed, and is floored at 0.5.
            this.transform.position = goalPos;
            //调整动画的速度
            float backwardSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            if (backwardSpeed < BACKWARD_ANIMATION_SPEED_MIN)
            {
                backwardSpeed = BACKWARD_ANIMATION_SPEED_MIN;
            }
            this.playerAnimator.SetFloat("speedBackward", backwardSpeed);

        }
        else
        {

            //移动到指定地点
            Vector3 followVec = goalPos - lastPos;
            Vector3 followRange = followVec * (timePassed / realMoveTime);
            //计算行走的距离
            float followDis = Vector3.Distance(followRange, Vector3.zero);
            //行动的速度
            float followSpeed = (followDis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            //调整动画的速度
            float realMoveAnimationSpeed = followSpeed / WALK_BACKWARD_ACTION_SPEED;

            if (realMoveAnimationSpeed < BACKWARD_ANIMATION_SPEED_MIN)
            {
                realMoveAnimationSpeed = BACKWARD_ANIMATION_SPEED_MIN;
            }
            this.playerAnimator.SetFloat("speedBackward", realMoveAnimationSpeed);

            this.transform.position = this.transform.position + followRange;
        }
        rightPlayerLogic(lastPos, timePassed);

    }

    /// <summary>
    /// The goal's x is copied from the current position, so the x term of the speed formula is 0
    /// and the hero always moves at 0.6 units per second.
    /// </summary>
    private void stateAutoWalkBackwardAttackLogic(float timePassed)
    {
        Vector3 goalPos = new Vector3(this.transform.position.x, this.transform.position.y, DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite).z);
        Vector3 lastPos = this.transform.position;
        float walkDis = Vector3.Distance(goalPos, lastPos);

        //行动的速度
        float walkSpeed = AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE + AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD * Mathf.Abs(goalPos.x - this.transform.position.x);

        float realMoveTime = walkDis / walkSpeed;

        if (realMoveTime <= timePassed)
        {
            this.transform.position = goalPos;
            //调整动画的速度
            float backwardSpeed = Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed) / timePassed;
            if (backwardSpeed < BACKWARD_ANIMATION_SPEED_MIN)
            {
                backwardSpeed = BACKWARD_ANIMATION_SPEED_MIN;
            }
            this.playerAnimator.SetFloat("speedBackward", backwardSpeed);

        }
        else
        {

            //移动到指定地点
            Vector3 followVec = goalPos - lastPos;
            Vector3 followRange = followVec * (timePassed / realMoveTime);
            //计算行走的距离
            float followDis = Vector3.Distance(followRange, Vector3.zero);
            //行动的速度
            float followSpeed = (followDis + Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed() * timePassed)) / timePassed;
            //调整动画的速度
            float realMoveAnimationSpeed = followSpeed / WALK_BACKWARD_ACTION_SPEED;

            if (realMoveAnimationSpeed < BACKWARD_ANIMATION_SPEED_MIN)
            {
                realMoveAnimationSpeed = BACKWARD_ANIMATION_SPEED_MIN;
            }
            this.playerAnimator.SetFloat("speedBackward", realMoveAnimationSpeed);

            this.transform.position = this.transform.position + followRange;
        }
        rightPlayerLogic(lastPos, timePassed);
    }

    /// <summary>
    /// While movement is allowed during the special, the map drift is cancelled so the hero keeps
    /// its place. Once toSpBeginStand clears the flag, the hero slides with the map.
    /// </summary>
    private void stateSpActionLogic(float timePassed)
    {

        if (isSpCanMove)
        {
            this.transform.position = this.transform.position + new Vector3(0, 0, MapMoveManager.Static.getMapMoveSpeed() * timePassed);
        }
    }

    /// <summary>
    /// Waits until layer 0 has played its state through once, then destroys the whole hero object.
    /// </summary>
    private void stateDeadLogic(float timePassed)
    {

        if (playerAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
        {
            //后面直接删除 
            Destroy(this.gameObject);

        }
    }

    /// <summary>
    /// Once the revive animation on layer 0 ends, the hero jumps toward the road's centre (left
    /// when x &gt; 0, right otherwise) and the jump gauge waits 1 s. The jump state replaces the
    /// revive state.
    /// </summary>
    private void stateReviveLogic(float timePassed)
    {
        if (playerAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
        {
            if (this.transform.position.x > 0)
            {
                toJumpLeft();
            }
            else
            {
                toJumpRight();
            }
            jumpUiLogic.toStateWait(1.0f);
        }

    }

    /// <summary>
    /// Cancels the map drift on z and moves x by the jump speed, clamped to the road. For example,
    /// -1.2 units per second over 0.3 s moves about -0.36. After 0.3 s, the first frame layer 0 is
    /// no longer in jumpDown returns the hero to auto forward walk.
    /// </summary>
    private void stateAutoJumpLogic(float timePassed)
    {
        jumpTimeCount += timePassed;

        this.transform.position = this.transform.position + new Vector3(0, 0, MapMoveManager.Static.getMapMoveSpeed() * timePassed);
        float playerTargetPositionX = this.transform.position.x + jumpCurrentSpeedX * timePassed;
        if (playerTargetPositionX > playerManagerScript.getRoadScopeMax())
        {
            playerTargetPositionX = playerManagerScript.getRoadScopeMax();

        }
        else if (playerTargetPositionX < playerManagerScript.getRoadScopeMin())
        {
            playerTargetPositionX = playerManagerScript.getRoadScopeMin();
        }
        this.transform.position = new Vector3(playerTargetPositionX, this.transform.position.y, this.transform.position.z);

        if (jumpTimeCount > 0.30f)
        {
            if (playerAnimator.GetCurrentAnimatorStateInfo(0).shortNameHash != ani_jumpDownState)
            {
                toStateAutoWalkForwardNotAttack();
            }
        }



    }

    //强制的跟随距离
    private void judgeForceFollowLogic()
    {
        if (playerSite == 3 || playerSite == 2)
        {
            if (playerCurrentState == STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK
                || playerCurrentState == STATE_AUTO_STAND_LOCK_ENEMY_ATTACK
                || playerCurrentState == STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK)
            {
                float disOffsetToForward = Mathf.Abs(this.transform.position.x - DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().x);
                if (disOffsetToForward > followDis)
                {
                    toStateForceFollow();
                }
            }
        }

    }



    /// <summary>
    /// Charge builds only in the nine attacking states. With a need time of 8 s it reaches 1.0
    /// after 8 s spent in those states, and it keeps growing past 1.0 until the special fires.
    /// </summary>
    private void spAttackLogic(float timePassed)
    {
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
                // Skill slot 101 sets how long a full charge takes.
                int spAttackLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId, 101);
                float spAttackNeedTime = GameValueTools.Static.getSpAttackNeedTime(heroId, spAttackLevel);
                currentSpValueCount = currentSpValueCount + timePassed / spAttackNeedTime;
                break;

        }
    }

    //地图的受控逻辑
    private void mapMoveLogic(float timePassed)
    {
        this.transform.position = this.transform.position + new Vector3(0, 0, -MapMoveManager.Static.getMapMoveSpeed() * timePassed);
    }

    //自动移动-随地图移动
    private void moveWithMapMoveLogic(float timePassed)
    {
        this.transform.position = this.transform.position + new Vector3(0, 0, MapMoveManager.Static.getMapMoveSpeed() * timePassed);
    }



    /// <summary>
    /// Clamps x into the road range and stores the final position under this hero's site; sites
    /// other than 1 to 3 store nothing.
    /// </summary>
    private void toCheckPlayerPosition()
    {
        float playerX = this.transform.position.x;
        if (playerX > playerManagerScript.getRoadScopeMax())
        {
            this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), this.transform.position.y, this.transform.position.z);
        }
        else if (playerX < playerManagerScript.getRoadScopeMin())
        {
            this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), this.transform.position.y, this.transform.position.z);
        }

        switch (playerSite)
        {
            //1 为中间位置 2 为左边位置 3 为右边位置 4 为其他状态
            case 2: DalmebexPlayerFormationInfo.Static.setLeftPlayerCurrentPosition(this.transform.position); break;
            case 1: DalmebexPlayerFormationInfo.Static.setMiddlePlayerCurrentPosition(this.transform.position); break;
            case 3: DalmebexPlayerFormationInfo.Static.setRightPlayerCurrentPosition(this.transform.position); break;
            default: break;
        }
    }





    //子弹发射的控制逻辑
    private void bulletCreateLogic(float timePassed)
    {
        bulletCreateTime1 += timePassed;
        bulletCreateTime2 += timePassed;
        bulletSpCreateTime += timePassed;
        bulletBigSkillCreateTime += timePassed;
        feifeiDaoDanLogic(timePassed);
    }

    /// <summary>
    /// Emits at most one knife per frame once 0.2 s has built up, carrying the remainder so the
    /// spacing holds. After toHeroCreateSpBullet the knives come at about 0.2, 0.4, 0.6, 0.8 and
    /// 1.0 s, and the fifth one returns the volley to idle.
    /// </summary>
    private void feifeiDaoDanLogic(float timePassed)
    {
        if (feifeiDaoDanState == FEI_FEI_DAO_DAN_STATE_CREATE)
        {
            feifeiDaoDanTimeCount += timePassed;
            if (feifeiDaoDanTimeCount >= feifeiDaoDanCreateTime)
            {
                feifeiDaoDanNumCount += 1;
                toCreateFeiFeiDaoDan(feifeiDaoDanNumCount);
                feifeiDaoDanTimeCount = feifeiDaoDanTimeCount - feifeiDaoDanCreateTime;
                if (feifeiDaoDanNumCount >= FEI_FEI_DAO_DAN_NUM)
                {
                    feifeiDaoDanState = FEI_FEI_DAO_DAN_STATE_NULL;
                }
            }
        }
    }

    private void toBeginCreateFeiFeiDaoDan()
    {
        feifeiDaoDanTimeCount = 0;
        feifeiDaoDanNumCount = 0;
        feifeiDaoDanState = FEI_FEI_DAO_DAN_STATE_CREATE;
    }

    /// <summary>
    /// Aims 20 units straight ahead at chest height 0.4, but takes the enemy's height and depth
    /// when the target is higher than that. Damage is attack times the skill-1 power rate, split
    /// across the 5 knives.
    /// </summary>
    private void toCreateFeiFeiDaoDan(int index)
    {
        Vector3 target = new Vector3(this.transform.position.x, this.transform.position.y + 0.4f, this.transform.position.z + 20);

        if (EnemyInfoManager.Static.isHaveEnemyTarget(this.transform.position))
        {
            Vector3 enemyTarget = EnemyInfoManager.Static.getEnemyTarget(this.transform.position);
            if (enemyTarget.y > target.y)
            {
                target = new Vector3(target.x, enemyTarget.y, enemyTarget.z);
            }
        }
        //子弹的威力
        int skillLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId, 1);
        float heroEffectPowerRate = GameValueTools.Static.getTeShuJiPowerRate(heroId, skillLevel);
        PlayerBulletCreator.Static.toCreateBulletHero02Sp(new Vector3(this.transform.position.x, this.transform.position.y + 0.4f, this.transform.position.z - BULLET_1_CREATE_POSITION_Z),
                                                                target,
                                                                spBulletAngle,
                                                                heroValueInfo.getAttackValue() * heroEffectPowerRate / FEI_FEI_DAO_DAN_NUM,
                                                                ownFiveElement);

    }

    /// <summary>
    /// Runs 0.05 s after toAttackSpJudge unless a big skill or death began in between. The effect
    /// is parented to the hero so it moves with it.
    /// </summary>
    private void toCreateEffectXuLi()
    {
        if (playerCurrentState == STATE_BIG_SKILL_ACTION) return;
        if (playerCurrentState == STATE_DEAD) return;
        GameObject obj= GameObject.Instantiate<GameObject>(effectXuli);
        obj.transform.position = this.transform.position+new Vector3(0.0f,0.4f,-0.2f);
        obj.transform.parent = this.transform;
        obj.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));

    }

    //创建必杀的效果-开始发射子弹
    private void toCreateEffectSpAttack()
    {
        if (playerCurrentState == STATE_BIG_SKILL_ACTION)
        {
            spStateNow = SP_ATTACK_STATE_READY;
            return;
        }
        if (playerCurrentState == STATE_DEAD) return;

        // The roll is in 0..1, so the percent is a fraction: with 0.25, about a quarter of
        // specials clear all enemy bullets.
        if (Random.Range(0.0f, 100.0f) / 100.0f < heroValueInfo.getSpAttackDeleteBulletPercent())
        {
            EnemyBulletCreator.Static.toClearAllBullet();
        }

        // Spends the charge, enters the special state with movement allowed and resets the bullet
        // fan to start at 0 and step by 5.
        currentSpValueCount = 0.00f;
        spStateNow = SP_ATTACK_STATE_READY;
        playerCurrentState = STATE_SP_ACTION;
        isSpCanMove = true;
        playerAnimator.Play(ani_spActionDown);
        playerAnimator.Play(ani_spActionUp);
        spBulletAngle = 0.00f;
        spBulletEachAddAngle = 5.00f;
        feiFeiMusic.Static.toPlayFfstunt();
    }

    /// <summary>
    /// Does nothing until the charge reaches 1.0. The first call in READY moves to XULI and
    /// schedules the charge-up effect after 0.05 s and the special after 1.2 s; calls in between
    /// are ignored.
    /// </summary>
    public void toAttackSpJudge()
    {
        //进行控制
        if (currentSpValueCount >= 1.0f)
        {
            if (spStateNow == SP_ATTACK_STATE_READY)
            {
                spStateNow = SP_ATTACK_STATE_XULI;
                Invoke("toCreateEffectXuLi", middleFollowNeedTime);
                Invoke("toCreateEffectSpAttack", 1.2f);
            }
        }
    }

    //创建子弹1
    public void toCreateBullet1()
    {
        if (bulletCreateTime1 < BULLET_1_CREATE_POSITION_Z)
        {
            return;
        }
        bulletCreateTime1 = 0.00f;
        toCreateBulletType1A();
        Invoke("toCreateBulletType1A", 0.08f);
    }


    //创建子弹2
    public void toCreateBullet2()
    {
        if (bulletCreateTime2 < BULLET_1_CREATE_POSITION_Z)
        {
            return;
        }
        bulletCreateTime2 = 0.00f;
        toCreateBulletType2A();
    }

    /// <summary>
    /// Only the middle hero plays the attack sound. The default target is scattered ±0.3 in x and
    /// 0..1 in y, 20 units ahead, and is replaced by the enemy target when one exists. Crit is a
    /// roll against a 0..1 fraction.
    /// </summary>
    public void toCreateBulletType1A()
    {
        if (playerSite == 1)
        {
            feiFeiMusic.Static.toPlayFfatk();
        }
        Vector3 target = new Vector3(this.transform.position.x + BULLET_1_CREATE_POSITION_X + Random.Range(-0.3f, 0.3f), this.transform.position.y + BULLET_1_CREATE_POSITION_Y + Random.Range(0f, 1f), this.transform.position.z + BULLET_1_CREATE_POSITION_Z + 20);

        //如果有怪物子弹的目标则捡以怪物目标
        if (EnemyInfoManager.Static.isHaveEnemyTarget(this.transform.position))
        {
            target = EnemyInfoManager.Static.getEnemyTarget(this.transform.position);
        }
        bool isCritOccupy = false;
        if (Random.Range(0.0f, 100.0f) / 100.00f < heroValueInfo.getCritPercent())
        {
            isCritOccupy = true;
        }
        if (playerManagerScript.Static.getIsAutoControl())
        {
            PlayerBulletCreator.Static.toCreateBulletHero02Left(new Vector3(this.transform.position.x + BULLET_1_CREATE_POSITION_X, this.transform.position.y+ BULLET_1_CREATE_POSITION_Y, this.transform.position.z + BULLET_1_CREATE_POSITION_Z),
                                                        target,
                                                        heroValueInfo.getAttackValue(),
                                                        ownFiveElement,
                                                        isCritOccupy);
        }
        else
        {
            PlayerBulletCreator.Static.toCreateBulletHero02Left(new Vector3(this.transform.position.x + BULLET_1_CREATE_POSITION_X, this.transform.position.y + BULLET_1_CREATE_POSITION_Y, this.transform.position.z + BULLET_1_CREATE_POSITION_Z),
                                                        target,
                                                        heroValueInfo.getAttackValue(),
                                                        ownFiveElement,
                                                        isCritOccupy);
        }

    }

    //创建子弹－必杀飞飞刀
    public void toHeroCreateSpBullet()
    {
        if (bulletSpCreateTime < BULLET_1_CREATE_POSITION_Z)
        {
            return;
        }
        bulletSpCreateTime = 0.00f;
        toBeginCreateFeiFeiDaoDan();
    }

    /// <summary>
    /// Same as the first gun but from the second gun's offset; it fires only one bullet per call.
    /// </summary>
    private void toCreateBulletType2A()
    {
        if (playerSite == 1)
        {
            feiFeiMusic.Static.toPlayFfatk();
        }
        //子弹的创建点要在外围加0.2，子弹的目标点
        Vector3 target = new Vector3(this.transform.position.x + BULLET_2_CREATE_POSITION_X + Random.Range(-0.3f, 0.3f), this.transform.position.y + BULLET_2_CREATE_POSITION_Y + Random.Range(0f, 1f), this.transform.position.z + BULLET_2_CREATE_POSITION_Z + 20);

        //如果有怪物子弹的目标则捡以怪物目标
        if (EnemyInfoManager.Static.isHaveEnemyTarget(this.transform.position))
        {
            target = EnemyInfoManager.Static.getEnemyTarget(this.transform.position);
        }
        bool isCritOccupy = false;
        if (Random.Range(0.0f, 100.0f) / 100.00f < heroValueInfo.getCritPercent())
        {
            isCritOccupy = true;
        }
        if (playerManagerScript.Static.getIsAutoControl())
        {

            PlayerBulletCreator.Static.toCreateBulletHero02Right(new Vector3(this.transform.position.x + BULLET_2_CREATE_POSITION_X, this.transform.position.y + BULLET_2_CREATE_POSITION_Y, this.transform.position.z + BULLET_2_CREATE_POSITION_Z),
                                                    target,
                                                    heroValueInfo.getAttackValue(),
                                                    ownFiveElement,
                                                    isCritOccupy);
        }
        else
        {
            PlayerBulletCreator.Static.toCreateBulletHero02Right(new Vector3(this.transform.position.x + BULLET_2_CREATE_POSITION_X, this.transform.position.y + BULLET_2_CREATE_POSITION_Y, this.transform.position.z + BULLET_2_CREATE_POSITION_Z),
                                                    target,
                                                    heroValueInfo.getAttackValue(),
                                                    ownFiveElement,
                                                    isCritOccupy);
        }
    }
    //碰撞跳跃
    public void toColliderJump(Collider other)
    {

        //1.英雄英雄不控制角色移动
        if (playerCurrentState == STATE_BIG_SKILL_ACTION)
        {
            return;
        }
        //2.英雄死亡不受手控影响
        if (playerCurrentState == STATE_DEAD)
        {
            return;
        }
        //3.英雄正在跳起中，不受影响
        if (playerCurrentState == STATE_AUTO_JUMP)
        {
            return;
        }

        //4.英雄正在复活中，不受影响
        if (playerCurrentState == STATE_REVIVE)
        {
            return;
        }

        //5.英雄能够跳起的处理
        EnemyBulletInfo bulletInfo = other.gameObject.GetComponent<EnemyBulletInfo>();
        // Automatic jump needs jump gauge state 1, auto control and an auto or special state. The
        // hero jumps away from the bullet's side, and the jump gauge waits 1 s.
        if (jumpUiLogic.getCurrentState() == 1 && playerManagerScript.Static.getIsAutoControl() && judgeIsCanJump())
        {
            if (other.transform.position.x > this.transform.position.x)
            {
                toJumpLeft();
            }
            else
            {
                toJumpRight();
            }
            jumpUiLogic.toStateWait(1.0f);

            return;
        }



        // The dodge chance is a 0..1 fraction. This path and the automatic jump both return before
        // the bullet is passed to PlayerBulletColliderManager.
        if (Random.Range(0.0f, 100.0f) / 100.00f < heroValueInfo.getJumpCompletePercent())
        {
            if (other.transform.position.x > this.transform.position.x)
            {
                toJumpLeft();
            }
            else
            {
                toJumpRight();
            }
            jumpUiLogic.toStateWait(1.0f);
            return;
        }

        //碰撞子弹后英雄的反应
        float power = bulletInfo.power;
        int powerFive = bulletInfo.elementValue;
        // Damage comes from the bullet's power and element against this hero's element, then is
        // multiplied by the wound fraction. For example, 100 after element scaling with a wound
        // fraction of 0.8 removes 80 HP.
        float subPlayerHp = FiveElementsManager.Static.getAttackValue(power, powerFive, ownFiveElement);
        subPlayerHp = subPlayerHp * heroValueInfo.getWoundPercent();
        heroValueInfo.setCurrentHp(heroValueInfo.getCurrentHp() - subPlayerHp);

        //玩家子弹销毁
        PlayerBulletColliderManager.Static.toHandleEnemyBulletCollider(other);

        // At 0 HP or below, equipment that allows a revive restores full HP and starts the revive.
        // Otherwise HP is pinned at 0 for the UI and the hero dies.
        if (heroValueInfo.getCurrentHp() <= 0)
        {
            if (heroExtraEquipment.judgeIsCanRevive())
            {
                heroValueInfo.setCurrentHp(heroValueInfo.getTotalHp());
                playerUiManager.Static.toSetPlayerUiHp(playerSite, heroValueInfo.getCurrentHp() / heroValueInfo.getTotalHp());
                toStateRevive();
            }
            else
            {
                heroValueInfo.setCurrentHp(0.0f);
                playerUiManager.Static.toSetPlayerUiHp(playerSite, heroValueInfo.getCurrentHp() / heroValueInfo.getTotalHp());
                toStateDead();
            }
        }
        else
        {
            playerUiManager.Static.toSetPlayerUiHp(playerSite, heroValueInfo.getCurrentHp() / heroValueInfo.getTotalHp());
            receiveMessageHurt();
            //受伤的声音
            feiFeiMusic.Static.toPlayFfhurt();


        }

    }

    /// <summary>
    /// Sets the jump state before the x speed. The speed is first read by stateAutoJumpLogic on the
    /// next frame, so this order is harmless.
    /// </summary>
    private void toJumpLeft()
    {
        //跳起的声音
        feiFeiMusic.Static.toPlayFfjump();
        toStateAutoJump();
        jumpCurrentSpeedX = -jumpSpeedX * Random.Range(0.6f, 1.4f);
    }

    private void toJumpRight()
    {
        //跳起的声音
        feiFeiMusic.Static.toPlayFfjump();
        toStateAutoJump();
        jumpCurrentSpeedX = jumpSpeedX * Random.Range(0.6f, 1.4f);
    }



    //判断是否能够跳起
    private bool judgeIsCanJump()
    {

        if (playerCurrentState == STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP) return true;
        if (playerCurrentState == STATE_AUTO_WALK_FORWARD_NOT_ATTACK) return true;
        if (playerCurrentState == STATE_AUTO_WALK_FORWARD_ATTACK) return true;
        if (playerCurrentState == STATE_AUTO_STAND_NOT_ATTACK) return true;
        if (playerCurrentState == STATE_AUTO_STAND_ATTACK) return true;
        if (playerCurrentState == STATE_AUTO_WALK_BACKWARD_NOT_ATTACK) return true;
        if (playerCurrentState == STATE_AUTO_WALK_BACKWARD_ATTACK) return true;
        if (playerCurrentState == STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK) return true;
        if (playerCurrentState == STATE_AUTO_STAND_LOCK_ENEMY_ATTACK) return true;
        if (playerCurrentState == STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK) return true;
        if (playerCurrentState == STATE_AUTO_FORCE_FOLLOW) return true;
        if (playerCurrentState == STATE_SP_ACTION) return true;

        return false;
    }

    //向英雄发送过场消息
    public void toGameStartNextStageSameMap()
    {
        toStateAutoWalkForwardNotAttack();
        resetHeroExtraEquipment();
        initHeroValueInfo();
        //受到过场消息的处理
        receiveMessageStageBegin();
    }

    public void toGameTeachingMove()
    {
        toStateAutoWalkForwardNotAttack();
        resetHeroExtraEquipment();
        initHeroValueInfo();
        //受到过场消息的处理
        receiveMessageStageBegin();
    }

    /// <summary>
    /// Starts the walk and run states by name before entering auto forward walk, then reloads
    /// equipment and stats like the other start methods.
    /// </summary>
    public void toGameStart()
    {
        playerAnimator.Play("walk");
        playerAnimator.Play("run");

        toStateAutoWalkForwardNotAttack();
        resetHeroExtraEquipment();
        initHeroValueInfo();

        //受到过场消息的处理
        receiveMessageStageBegin();



    }

    /// <summary>
    /// Refills HP and sends the UI a ratio of exactly 1.
    /// </summary>
    public void toFullPlayerHp()
    {
        heroValueInfo.setCurrentHp(heroValueInfo.getTotalHp());
        playerUiManager.Static.toSetPlayerUiHp(playerSite, heroValueInfo.getCurrentHp() / heroValueInfo.getTotalHp());
    }

    //自动行走的时候跑步动画相对于英雄本身速度的调整
    private void walkAnimationSpeedAdjust()
    {
        if (playerAnimator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_walkState)
        {
            if (playerAnimator.GetCurrentAnimatorStateInfo(1).shortNameHash == ani_runState)
            {
                float diWalkRunTime = Mathf.Abs(playerAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime - playerAnimator.GetCurrentAnimatorStateInfo(1).normalizedTime);

                if (diWalkRunTime > 0.1f)
                {
                    playerAnimator.Play("run", 1, playerAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime);
                }
            }
        }
    }

    //攻击时候跑步动画相对于英雄本身速度的调整
    private void attackAnimationSpeedAdjust()
    {
        if (playerAnimator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_walkState)
        {
            if (playerAnimator.GetCurrentAnimatorStateInfo(1).shortNameHash == ani_attackState)
            {
                //do nothing
            }
        }
    }


    //必杀技动画结束
    public void toSpActionEnd()
    {
        if (playerCurrentState == STATE_SP_ACTION)
        {
            //SP动画使用walk和attack动画进行混合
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

    //蓄力开始改为站立状态
    public void toSpBeginStand()
    {
        if (playerCurrentState == STATE_SP_ACTION)
        {
            isSpCanMove = false;
        }
    }
    //创建必杀技的子弹
    public void toCreateSpBulletL()
    {
        //子弹的目标捡最近的目标
        Vector3 target = new Vector3(this.transform.position.x, this.transform.position.y + 0.4f, this.transform.position.z + 20);

        //如果有怪物子弹的目标则捡以怪物目标
        if (EnemyInfoManager.Static.isHaveEnemyTarget(this.transform.position))
        {
            Vector3 enemyTarget = EnemyInfoManager.Static.getEnemyTarget(this.transform.position);
            if (enemyTarget.y > target.y)
            {
                target = new Vector3(target.x, enemyTarget.y, enemyTarget.z);
            }
        }

        PlayerBulletCreator.Static.toCreateBulletHero01SpL(new Vector3(this.transform.position.x, this.transform.position.y + 0.4f, this.transform.position.z + 0.5f),
                                                target,
                                                spBulletAngle,
                                                heroValueInfo.getSpAttackValue(),
                                                ownFiveElement);
        spBulletAngle += spBulletEachAddAngle;
    }

    public void toCreateSpBulletR()
    {
        //子弹的目标捡最近的目标
        Vector3 target = new Vector3(this.transform.position.x, this.transform.position.y + 0.4f, this.transform.position.z + 20);

        //如果有怪物子弹的目标则捡以怪物目标
        if (EnemyInfoManager.Static.isHaveEnemyTarget(this.transform.position))
        {
            Vector3 enemyTarget = EnemyInfoManager.Static.getEnemyTarget(this.transform.position);
            if (enemyTarget.y > target.y)
            {
                target = new Vector3(target.x, enemyTarget.y, enemyTarget.z);
            }
        }

        PlayerBulletCreator.Static.toCreateBulletHero01SpR(new Vector3(this.transform.position.x, this.transform.position.y + 0.4f, this.transform.position.z + 0.5f),
                                                target,
                                                spBulletAngle,
                                                heroValueInfo.getSpAttackValue(),
                                                ownFiveElement);
        spBulletAngle += spBulletEachAddAngle;
    }
    //转换到大招状态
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
        currentAngerValue = 0.00f;
        currentAngerCoolingTime = 3.0f;

        //额外的动画效果
        Invoke("playExtraEffect", ExtraEffectManager.Static.getExtraEffectDelayTime(heroId));


        feiFeiMusic.Static.toPlayFfkill01();
        feiFeiMusic.Static.toPlayFfkill02();


    }

    //大招的镜头移动
    public void toBigSkillCameraMove()
    {
        camerFollowScript.Static.toPlayerBigSkillActionEnd();

    }

    //大招创建效果动画
    public void toBigSkillEffectCreate()
    {
        if (bulletBigSkillCreateTime <= BULLET_1_CREATE_POSITION_Z)
        {
            return;
        }
        bulletBigSkillCreateTime = 0.00f;


        //子弹的威力
        int skillLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId, 3);
        float heroEffectPowerRate = GameValueTools.Static.getBigSkillPowerRate(heroId, skillLevel);
        GameEffectCreator.Static.toCreateEffectHero02BigSkill(new Vector3(this.transform.position.x, 1.6f, this.transform.position.z),
                                                    heroValueInfo.getAttackValue() * heroEffectPowerRate);
    }

    //大招的动画结束
    public void toBigSkillActionEnd()
    {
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
        //大招结束后初始化模型的位置-最后的变化值会有抖动
        this.gameObject.transform.GetChild(0).transform.localRotation = Quaternion.Euler(Vector3.zero);
        this.gameObject.transform.GetChild(0).transform.localPosition = Vector3.zero;
    }

    private void toBigSkillActionEndRecove()
    {
    }


    //复活
    public void toFuHuo()
    {
        playerAnimator.Play(ani_walkState);
        playerAnimator.Play(ani_runState);

        toStateAutoWalkForwardNotAttack();
    }

    //重新计算跳起蓄满所用的时间
    private void toRecalculateHeroValue()
    {
        int skillLevel = DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId, 2);
        float jumpFullNeedTime = GameValueTools.Static.getJumpFullNeedTime(heroId, skillLevel);
        jumpUiLogic.setAddFullNeedTime(jumpFullNeedTime);
    }

    //受到怪物击杀后的反应
    //怪物造成的伤害，给大人加buff，减血，加怒气，SP值，子弹，跳起
    private void toJudgeBeAttackBuffEffect()
    {

    }

    private void toJudgeBeAttackAngerAdd()
    {

    }

    private void toJudgeBeAttackSpPercentAdd()
    {

    }

    private void toJudgeBeAttackJumpPercentAdd()
    {

    }



    //击杀怪物后的反应
    //击杀怪物后，加buff，加怒气，SP值，子弹跳起，加血
    private void toJudgeKillEnemyBuffEffect()
    {

    }

    private void toJudgeKillEnemyAngerAdd()
    {

    }

    private void toJudgeKillEnemySpPercentAdd()
    {

    }


    private void toJudgeKillEnemyJumpPercentAdd()
    {

    }

    private void toJudgeKillEnemyHpPercentAdd()
    {

    }


    //受到消息的方法
    private void receiveMessageHurt()
    {

        toJudgeBeAttackBuffEffect();
        toJudgeBeAttackAngerAdd();
        toJudgeBeAttackSpPercentAdd();
        toJudgeBeAttackJumpPercentAdd();

    }

    //击杀一个怪物的消息
    public void receiveMessageToKillOneEnemy()
    {
        toJudgeKillEnemyBuffEffect();
        toJudgeKillEnemyAngerAdd();
        toJudgeKillEnemySpPercentAdd();
        toJudgeKillEnemyJumpPercentAdd();
        toJudgeKillEnemyHpPercentAdd();
    }

    //回合开始的调整
    public void receiveMessageStageBegin()
    {
        bool isTestModeFullAnger = false;
        if (isTestModeFullAnger)
        {
            currentAngerCoolingTime = 0.00f;
            currentAngerValue = 1.00f;
            isAngerFull = true;
            playerUiManager.Static.setPlayerAngerIsFull(playerSite, true);
            playerUiManager.Static.toSetPlayerUiAnger(playerSite, currentAngerValue);
        }
    }

    //刷新英雄的基础数值
    public void toRefreshValue()
    {
        heroValueInfo.setHeroBasicTotalHp(HeroPlayerInformationManager.Static.getHeroBasicTotalHp(heroId));
        heroValueInfo.setHeroBasicAttack(HeroPlayerInformationManager.Static.getHeroBasicAttack(heroId));
    }

    /// <summary>
    /// Timed buff: toEffect sets a value for 2 s, and runGameLogic counts down and zeroes both
    /// fields once the timer reaches 0. toEffect(0.3) holds 0.3 for about 2 s. The three classes
    /// that follow behave the same way.
    /// </summary>
    public class HurtAttackPowerAdd
    {
        public float timeCount;
        public float value;

        public HurtAttackPowerAdd()
        {
            timeCount = 0.00f;
            value = 0.00f;
        }
        public void runGameLogic(float timeP)
        {
            timeCount -= timeP;
            if (timeCount <= 0)
            {
                timeCount = 0.00f;
                value = 0.00f;
            }
        }

        public void toEffect(float valueP)
        {
            timeCount = 2.00f;
            value = valueP;
        }

    }

    public class HurtAttackSpeedAdd
    {
        public float timeCount;
        public float value;

        public HurtAttackSpeedAdd()
        {
            timeCount = 0.00f;
            value = 0.00f;
        }
        public void runGameLogic(float timeP)
        {
            timeCount -= timeP;
            if (timeCount <= 0)
            {
                timeCount = 0.00f;
                value = 0.00f;
            }
        }

        public void toEffect(float valueP)
        {
            timeCount = 2.00f;
            value = valueP;
        }

    }

    public class KillEnemyAttackPowerAdd
    {
        public float timeCount;
        public float value;

        public KillEnemyAttackPowerAdd()
        {
            timeCount = 0.00f;
            value = 0.00f;
        }
        public void runGameLogic(float timeP)
        {
            timeCount -= timeP;
            if (timeCount <= 0)
            {
                timeCount = 0.00f;
                value = 0.00f;
            }
        }

        public void toEffect(float valueP)
        {
            timeCount = 2.00f;
            value = valueP;
        }

    }

    public class KillEnemyAttackSpeedAdd
    {
        public float timeCount;
        public float value;

        public KillEnemyAttackSpeedAdd()
        {
            timeCount = 0.00f;
            value = 0.00f;
        }
        public void runGameLogic(float timeP)
        {
            timeCount -= timeP;
            if (timeCount <= 0)
            {
                timeCount = 0.00f;
                value = 0.00f;
            }
        }

        public void toEffect(float valueP)
        {
            timeCount = 2.00f;
            value = valueP;
        }
    }




    //游戏提前结束
    public void toTimeOver()
    {
        this.playerAnimator.SetBool("isToStand", false);
        this.playerAnimator.SetBool("isToWalk", false);
        this.playerAnimator.SetBool("isToBackward", false);
        this.playerAnimator.SetBool("isToAttack", false);
        this.playerAnimator.SetBool("isToRun", false);
        this.playerAnimator.enabled = false;
        playerCurrentState = STATE_DEAD;
        playerAnimator.Play(ani_deadDownState);
        playerAnimator.Play(ani_deadUpState);
        this.playerAnimator.enabled = true;
        ownShadow.SetActive(false);
        jumpUiLogic.toStateHide();

    }








    /**
     * 额外的动画特殊代码-
    **/

    //大招的时候，需要隐藏4个人，展示1个人
    public void playExtraEffect()
    {

        GameObject obj = ExtraEffectManager.Static.getExtraEffectMould(heroId);


        obj.transform.parent = this.gameObject.transform;
        obj.transform.localPosition = ExtraEffectManager.Static.getExtraEffectPosition(heroId);
    }



    //英雄死亡前保存当前的怒气值
    public void toSaveAngerValue()
    {
        if(isAngerFull)
        {
            playerManagerScript.Static.addAngerValue(heroId, 1.0f);
        }
        else
        {
            playerManagerScript.Static.addAngerValue(heroId, currentAngerValue);
        }
    }

    //设置当前英雄的怒气值-people who use this method need clean the cooling time count
    public void setCurrentAngerValue(float valueP)
    {
        currentAngerValue = valueP;
        currentAngerCoolingTime = 0.0f;
    }
}
