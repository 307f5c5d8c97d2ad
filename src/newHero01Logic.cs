/*
 * Runs one hero in a three-slot formation as a per-frame state machine. Update returns early while
 * the game is not playing. Otherwise runGameLogic recounts stats, fills anger, ticks bullet
 * timers, switches between auto and manual control, applies map drift, charges the special skill
 * and ticks buffs, then dispatches on playerCurrentState to one state handler. Handlers move the
 * transform toward a target taken from DalmebexPlayerFormationInfo or the enemy target, and set
 * animator speed floats. Each frame ends by clamping the hero to the road, reporting its position
 * back to the formation singleton and easing the walk blend. initHeroValueInfo and setJumpUi must
 * run before the hit, bullet and skill methods that read heroValueInfo or jumpUiLogic.
 */
using UnityEngine;

public class newHero01Logic : MonoBehaviour {

	/// <summary>
	/// Hero id passed to every stats, save-data, bullet, effect and anger lookup, so each manager
	/// returns this hero's numbers.
	/// </summary>
	private const int heroId=1;  

	/// <summary>
	/// Defender element passed to FiveElementsManager.getAttackValue when an enemy bullet hits, so
	/// it can scale the bullet's power against this hero.
	/// </summary>
	public const int ownFiveElement=1;  


	/// <summary>
	/// Initial state set by toStateGameBegin. runGameLogic's switch has no case for it, so only map
	/// drift moves the hero. In manual control, playerControlLogic moves it to manual walk-forward
	/// on the first played frame; in auto control it waits for toGameStart or a similar entry
	/// point.
	/// </summary>
	private const int STATE_GAME_BEGIN=5;

	//手动攻战状态
	private const int STATE_MANUAL_WALK_FOREWARD_ATTACK=11;
	/// <summary>
	/// Manual codes are grouped by tens (forward 11/12, stand 21/22, backward 31/32), with ones
	/// digit 1 for attacking and 2 for not attacking. judgePlayerIsManualState recognises only the
	/// attacking ones.
	/// </summary>
	private const int STATE_MANUAL_WALK_FOREWARD_NOT_ATTACK=12;

	private const int STATE_MANUAL_STAND_ATTACK=21;
	private const int STATE_MANUAL_STAND_NOT_ATTACK=22;

	private const int STATE_MANUAL_WALK_BACKWARD_ATTACK=31;
	private const int STATE_MANUAL_WALK_BACKWARD_NOT_ATTACK=32;


	//自动战斗相关状态
	private const int STATE_AUTO_WALK_FORWARD_NOT_ATTACK=111;
	/// <summary>
	/// Auto codes use the opposite ones digit from the manual codes: 1 means not attacking and 2
	/// means attacking.
	/// </summary>
	private const int STATE_AUTO_WALK_FORWARD_ATTACK=112;	

	/// <summary>
	/// Entered when the auto not-attack walk reaches its slot. From then on,
	/// stateAutoWalkForwardNotAttackSpLogic pins the hero onto the slot every frame instead of
	/// walking it there.
	/// </summary>
	private const int STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP=115;

	private const int STATE_AUTO_STAND_NOT_ATTACK=121;
	private const int STATE_AUTO_STAND_ATTACK=122;

	private const int STATE_AUTO_WALK_BACKWARD_NOT_ATTACK=131;
	private const int STATE_AUTO_WALK_BACKWARD_ATTACK=132;

	//自动战斗锁敌相关状态
	private const int STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK=141;
	/// <summary>
	/// Lock-enemy states steer toward a best-shoot x worked out from the enemy target, not toward
	/// the formation slot. All three of them charge the special skill in spAttackLogic.
	/// </summary>
	private const int STATE_AUTO_STAND_LOCK_ENEMY_ATTACK=142;
	private const int STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK=143;

	//强制跟随相关状态
	private const int STATE_AUTO_FORCE_FOLLOW=151;


	//自动跳跃相关状态
	private const int STATE_AUTO_JUMP=161;

	//特殊动作相关状态
	private const int STATE_SP_ACTION=171;

	//绝招动作相关状态
	private const int STATE_BIG_SKILL_ACTION=181;


	//死亡状态
	private const int STATE_DEAD=191;

	//复活状态
	private const int STATE_REVIVE=201;


	//用来检测自己是否跟上了前面两个的速度常量
	private const float middleFollowNeedTime=0.05F;
	/// <summary>
	/// In manual walk-forward, each frame closes timePassed/needTime of the gap to the follow
	/// point. At 60 fps the middle hero closes 0.0167/0.05 ≈ 33% of the gap per frame and the side
	/// heroes 0.0167/0.0667 ≈ 25%. middleFollowNeedTime is also used as the 0.05 s Invoke delay in
	/// toAttackSpJudge.
	/// </summary>
	private const float leftFollowNeedTime=1F/15F;
	private const float rightFollowNeedTime=1F/15F;

	//距离检测是否和目标点重合
	private const float followReachPositionDis=0.01f;

	//自己和地图的相对状态
	private const int RESULT_NEED_GO_FORWARD=1;
	/// <summary>
	/// Decisions returned by getResultToJudgeSwitchWhichLockEnemyState. Callers branch only on
	/// GO_FORWARD, STAND and BACKWARD, so RESULT_NEED_FOLLOW leaves the current state unchanged.
	/// </summary>
	private const int RESULT_NEED_FOLLOW=2;
	private const int RESULT_NEED_STAND=3;
	private const int RESULT_NEED_BACKWARD=4;


	//地图当前状态
	private const int MAP_STOP=1;
	/// <summary>
	/// Codes returned by getMapState. They come from MapMoveManager's moving flag combined with the
	/// mapForwardSpeed and mapBackwardSpeed thresholds.
	/// </summary>
	private const int MAP_FORWARD=2;
	private const int MAP_BACKWARD=3;

	//三个角色横坐标的差值
	private const float playerEachOffsetX=0.5f;

	//子弹创建的定位
	//普通子弹创建的时间，以及随机坐标
	private const float BULLET_1_CREATE_POSITION_X=0.1f;
	/// <summary>
	/// Muzzle offsets added to the hero position for bullet type 1 (x +0.1, z +0.1) and type 2 (x
	/// -0.1, z +0.5). When no enemy target exists, the aim point is the muzzle plus 20 on z, with
	/// jitter of ±0.3 on x and 0..1 on y.
	/// </summary>
	private const float BULLET_1_CREATE_POSITION_Y=0.2f;
	private const float BULLET_1_CREATE_POSITION_Z=0.1f;

	private const float BULLET_2_CREATE_POSITION_X=-0.1f;
	private const float BULLET_2_CREATE_POSITION_Y=0.2f;
	private const float BULLET_2_CREATE_POSITION_Z=0.5f;




	//当前自己的逻辑状态
	public int playerCurrentState;

	//追加的时效装备器件
	private HeroExtraEquipment heroExtraEquipment;

	//阴影物体
	public GameObject ownShadow;

	//自己的一些数值
	//包括角色本身的属性数值
	private HeroValueInfo heroValueInfo;

	//受击影响，攻速和伤害的加成逻辑  buff类
	private HurtAttackPowerAdd hurtAttackPowerAdd;
	/// <summary>
	/// Four buff timers of the same shape. toEffect sets a value for 2 s; gameBuffLogic ticks each
	/// one every frame and copies its value into heroValueInfo, so an expired buff writes 0.
	/// </summary>
	private HurtAttackSpeedAdd hurtAttackSpeedAdd;

	//杀敌影响，攻速和伤害的加成逻辑  buff类
	private KillEnemyAttackPowerAdd killEnemyAttackPowerAdd;
	/// <summary>
	/// These kill-triggered timers work the same way as the hurt-triggered ones above and are
	/// created together in toFirstBegin.
	/// </summary>
	private KillEnemyAttackSpeedAdd killEnemyAttackSpeedAdd;


	//自己站位的序号
	public int playerSite;


	//自己的animator控制器
	private Animator playerAnimator;

	//绑定的jumpUi控制器
	private playerJumpUiLogic jumpUiLogic;

	//jumpUi物体
	private GameObject jumpUiObject;
	//绑定的戏力控制器------------------------------------------------------------------------------
	public GameObject effectXuli;

	//特殊技能方面
	//当前特殊技能能量条蓄力值  ---蓄力到1时，自动释放技能
	private float currentSpValueCount;
	//是否可以移动,这个仅用于自己的状态是角色土特殊技能状态的时候
	private bool isSpCanMove;
	//发出特殊攻击子弹的相关数值
	private float spBulletAngle;
	/// <summary>
	/// spBulletAngle restarts at 0 when the skill starts and grows by spBulletEachAddAngle after
	/// every left or right special bullet. Left, right, left leaves it at 15 for the next shot.
	/// </summary>
	private float spBulletEachAddAngle;


	//供角色状态轮转的参数
	private int SP_ATTACK_STATE_READY=0;

	/// <summary>
	/// spStateNow holds SP_ATTACK_STATE_READY (0) or SP_ATTACK_STATE_XULI (1). toAttackSpJudge
	/// moves it from READY to XULI so the skill cannot be queued twice; toCreateEffectSpAttack
	/// returns it to READY.
	/// </summary>
	private int spStateNow;

	//绝招相关-----
	//当前绝招的value
	private float currentAngerValue;
	//是否已经可以释放绝招
	private bool isAngerFull;

	//角色animator中传入的另一个参数
	private float blendPositionLastFrameX;
	//角色animator参数中的targetValue
	private float targetValue;
	//角色animator参数中的currentBlendValue
	private float currentBlendValue;
	/// <summary>
	/// Charging value of spStateNow. While it is set, toAttackSpJudge ignores a full
	/// currentSpValueCount.
	/// </summary>
	private int SP_ATTACK_STATE_XULI=1;

	//角色射击子弹的最优横坐标位置
	private Vector3 bestShootPositonVector;

	//角色走到了射击所在的横坐标限制范围
	private float SITE_MIDDLE_BEST_SHOOT_X_MIN;
	/// <summary>
	/// Allowed best-shoot x ranges per slot, filled in toFirstBegin from the road range. The middle
	/// slot is inset 0.5 at both ends, the left slot stops 1 short of the right edge and the right
	/// slot stops 1 short of the left edge.
	/// </summary>
	private float SITE_MIDDLE_BEST_SHOOT_X_MAX;
	private float SITE_LEFT_BEST_SHOOT_X_MIN;
	private float SITE_LEFT_BEST_SHOOT_X_MAX;
	private float SITE_RIGHT_BEST_SHOOT_X_MIN;
	private float SITE_RIGHT_BEST_SHOOT_X_MAX;

	//自动战斗行走动作的行走，后退和参数调整的相关常量
	private float AUTO_WalkForward_SPEED=2f;
	/// <summary>
	/// Auto walk-forward moves at AUTO_WalkForward_SPEED units per second. The speed it actually
	/// covers, map drift included, is divided by WALK_FORWARD_ACTION_SPEED to give the animator's
	/// speedWalk, which is clamped to 1.0..1.2. Covering 3.5 u/s gives 1.0; covering 5 u/s gives
	/// 1.43, clamped to 1.2.
	/// </summary>
	private float WALK_FORWARD_ACTION_SPEED=3.5f;
	private float WALK_ANIMATION_SPEED_MAX=1.2f;
	private float WALK_ANIMATION_SPEED_MIN=1.0f;

	/// <summary>
	/// Auto backward moves at 0.5 u/s. The covered speed divided by 2.0 becomes speedBackward,
	/// which has only a lower bound of 0.5.
	/// </summary>
	private float AUTO_WalkBackward_SPEED=0.5f;
	private float WALK_BACKWARD_ACTION_SPEED=2.0f;
	private float BACKWARD_ANIMATION_SPEED_MIN=0.5f;

	/// <summary>
	/// Lock-enemy forward moves at 2 u/s. speedWalk is the covered speed divided by 2, clamped to
	/// 0.8..1.0.
	/// </summary>
	private float AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED=2f;
	private float AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX=1f;
	private float AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN=0.8f;

	/// <summary>
	/// Lock-enemy backward speed is BASE + ADD × |x gap to target|. A 1-unit x gap gives 0.6 + 1.2
	/// = 1.8 u/s. speedBackward is the covered speed over that speed, clamped to 0.6..1.0.
	/// </summary>
	private float AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE=0.6f;	
	private float AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX=1.0f;
	private float AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN=0.6f;
	private float AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD=1.2f;

	//自动站立锁敌最大延最大后退距离
	private float AUTO_STAND_LOCK_ENEMY_MOVE_DIS_SCOPE=0.5f;

	//角色当前的跳跃参数
	private float jumpCurrentSpeedX;

	//跳跃计时器
	private float jumpTimeCount;

	//角色animator状态索引---------------
	private int ani_walkState=Animator.StringToHash("walk");
	/// <summary>
	/// Hashed animator state names. They are passed to Play and compared with shortNameHash in the
	/// jump and walk-sync checks.
	/// </summary>
	private int ani_runState=Animator.StringToHash("run");
	private int ani_attackState=Animator.StringToHash("attack");
	private int ani_standState=Animator.StringToHash("stand");
	private int ani_jumpDownState=Animator.StringToHash("jumpDown");
	private int ani_jumpUpState=Animator.StringToHash("jumpUp");
	private int ani_deadDownState=Animator.StringToHash("deadDown");
	private int ani_deadUpState=Animator.StringToHash("deadUp");
	private int ani_reviveDownState=Animator.StringToHash("reviveDown");
	private int ani_reviveUpState=Animator.StringToHash("reviveUp");
	private int ani_spActionDown=Animator.StringToHash("spActionDown");
	private int ani_spActionUp=Animator.StringToHash("spActionUp");
	private int ani_bigSkillUp=Animator.StringToHash("bigSkillUp");
	private int ani_bigSkillDown=Animator.StringToHash("bigSkillDown");

	/// <summary>
	/// Seconds since the last type-1, type-2 and big-skill shot. bulletCreateLogic adds to them
	/// every frame, and the matching fire method resets one to 0 after its 0.1 s gap.
	/// </summary>
	private float bulletCreateTime1;
	private float bulletCreateTime2;
	private float bulletBigSkillCreateTime;


	// Use this for initialization
	void Start () {
	
		// Start runs the one-time setup. Stats stay null until a toGameStart-style call runs
		// initHeroValueInfo.
		this.toFirstBegin();
	
	}
	////////////
	//程序回调函数
	/////////////

	//第一次进入游戏的时候
	private void toFirstBegin(){
		////////默认的初始化数据--------------
		this.hurtAttackPowerAdd=new HurtAttackPowerAdd();
		// Buff objects must exist before the first gameBuffLogic call. That only happens once
		// heroValueInfo is set, which this method does not do.
		this.hurtAttackSpeedAdd=new HurtAttackSpeedAdd();
		this.killEnemyAttackPowerAdd=new KillEnemyAttackPowerAdd();
		this.killEnemyAttackSpeedAdd=new KillEnemyAttackSpeedAdd();



	

		// The road range is read once here, so the shoot ranges keep these values.
		// toCheckPlayerPosition and the jump clamp reread the range every frame. With a road of
		// -2..2: middle -1.5..1.5, left -2..1, right -1..2.
		this.SITE_MIDDLE_BEST_SHOOT_X_MIN=playerManagerScript.getRoadScopeMin()+0.5f;
		SITE_MIDDLE_BEST_SHOOT_X_MAX=playerManagerScript.getRoadScopeMax()-0.5f;
		SITE_LEFT_BEST_SHOOT_X_MIN=playerManagerScript.getRoadScopeMin();
		SITE_LEFT_BEST_SHOOT_X_MAX=playerManagerScript.getRoadScopeMax()-1f;
		SITE_RIGHT_BEST_SHOOT_X_MIN=playerManagerScript.getRoadScopeMin()+1f;
		SITE_RIGHT_BEST_SHOOT_X_MAX=playerManagerScript.getRoadScopeMax();

		//绑定动画控制器,注意绑定的是多级object中的子级object控制器
		this.playerAnimator=this.gameObject.GetComponentInChildren<Animator>();

		// The Animator is taken from a child object and must be found before any toState* call,
		// because every one of them writes animator bools.
		this.toStateGameBegin();

		this.currentSpValueCount=0f;
		this.isSpCanMove=false;

	this.spStateNow=0;

	}

	//第一次进入游戏执行结束
	private void toStateGameBegin(){
		// Sets only the state code. No animator bools are touched, so the Animator stays in
		// whatever default state it starts in.
		this.playerCurrentState=STATE_GAME_BEGIN;
	}

	// Update is called once per frame
	void Update () {
	
		// While the game is not playing, nothing runs: timers, anger, buffs and position all
		// freeze.
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}

		this.runGameLogic(Time.deltaTime);
	
	}



	////////////////////////
	//自己的基础方法----------------------------------------
	/////////////////////////

	//角色获取手动操作
	private void playerControlLogic(float timePassed){



		//在绝招过程中，则不允许轮转状态
		if(this.playerCurrentState==STATE_BIG_SKILL_ACTION){
			return;
		}

		// Dead, revive, jump and big-skill states keep their own flow and are not pulled into auto
		// or manual states here.
		if(this.playerCurrentState==STATE_DEAD){
			return;
		}

		if(this.playerCurrentState==STATE_REVIVE){
			return;
		}

		if(this.playerCurrentState==STATE_AUTO_JUMP){
			return;
		}

		//执行
		if(playerManagerScript.Static.getIsAutoControl()){
			// In auto control, any attacking manual state drops to auto walk-forward-not-attack,
			// which walks the hero back to its slot.
			if(this.judgePlayerIsManualState()){
				this.toStateAutoWalkForwardNotAttack();
			}
			
		}else{
			// In manual control, any state that judgePlayerIsManualState does not list becomes
			// manual walk-forward-attack, except the special-skill action. That includes the
			// manual not-attack codes 12, 22 and 32, and STATE_GAME_BEGIN.
			if(!this.judgePlayerIsManualState()&&this.playerCurrentState!=STATE_SP_ACTION){
				//return to manual control
				this.toStateManualWalkForewardAttack();
			}
		}





	}

	//判断自己是否已经是手动状态
	private bool judgePlayerIsManualState(){
		// Only the three attacking manual codes count as manual.
		if(this.playerCurrentState==STATE_MANUAL_WALK_FOREWARD_ATTACK){
			return true;
		}if(this.playerCurrentState==STATE_MANUAL_STAND_ATTACK){
			return true;
		}if(this.playerCurrentState==STATE_MANUAL_WALK_BACKWARD_ATTACK){
			return true;
		}

		return false;


	}

	//绝招相关逻辑
	private void angerLogic(float timePassed){



		// Anger does not fill until the save data says the move tutorial is finished. The cooldown
		// does not count down either.
		if(!DalmebexGameSaveManager.Static.getIsFinishTeachingPlayerMove()){
			return;
		}

		// When anger is full, the UI flag is re-sent every frame and nothing else changes until
		// toStateBigSkill clears it.
		if(this.isAngerFull){
			playerUiManager.Static.setPlayerAngerIsFull(this.playerSite,true);
			return;
		}else{
			// The cooldown (3 s at start and after each big skill) must reach 0 before filling
			// begins. It is not clamped, so it can go negative.
			this.currentAngerCoolingTime-=timePassed;
			if(this.currentAngerCoolingTime>0f){
				return;
			}
			// Skill slot 103's level picks the fill time. The value gains timePassed/angerFullTime
			// per frame: with an 8 s fill time it reaches 1 eight playing seconds after the
			// cooldown ends, then clamps to 1 and raises isAngerFull.
			int heroLevel=DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId,103);
			float angerFullTime=GameValueTools.Static.getAngerFullNeedTime(heroId,heroLevel);
			this.currentAngerValue+=timePassed/angerFullTime;
			if(this.currentAngerValue>=1f){
				this.currentAngerValue=1f;
				this.isAngerFull=true;
				playerUiManager.Static.setPlayerAngerIsFull(this.playerSite,true);
			}
		}

		//传给UI，显示相关逻辑
		playerUiManager.Static.toSetPlayerUiAnger(this.playerSite,this.currentAngerValue);




	}


	//是否在自己的点位附近-----
	private bool isNeerPlayerSitePosition(){
		//判断旧坐标
		if(Mathf.Abs(DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(this.playerSite).z-this.transform.position.z)<0.2f){
			return true;
		}

		return false;


	}

	//角色增益buff相关逻辑
	private void gameBuffLogic(float timePassed){
		// Skipped until initHeroValueInfo has run. After that, each timer is ticked before its
		// value is copied, so an expiring buff writes 0 on that same frame.
		if(this.heroValueInfo==null){
			return;
		}
		//hurtAttackPowerAdd----------------
		this.hurtAttackPowerAdd.runGameLogic(timePassed);
		this.heroValueInfo.setHurtAttackPowerPercentAdd(this.hurtAttackPowerAdd.value);
		//hurtAttackSpeedAdd----------------
		this.hurtAttackSpeedAdd.runGameLogic(timePassed);
		this.heroValueInfo.setHurtAttackSpeedPercentAdd(this.hurtAttackSpeedAdd.value);
		//killEnemyAttackPowerAdd----------------
		this.killEnemyAttackPowerAdd.runGameLogic(timePassed);
		this.heroValueInfo.setKillEnemyAttackPowerPercentAdd(this.killEnemyAttackPowerAdd.value);
		//killEnemyAttackSpeedAdd----------------
		this.killEnemyAttackSpeedAdd.runGameLogic(timePassed);
		this.heroValueInfo.setKillEnemyAttackSpeedPercentAdd(this.killEnemyAttackSpeedAdd.value);




	}

	//因为不知道该用什么样的方法刷新攻击的相关值，所以这么设置一个方法，从全局上进行统计和刷新
	public void toRecountHeroValueInfo(){
		// Runs every frame in most states from runGameLogic. It rereads stats from
		// HeroPlayerInformationManager and resets the effect attack percent to 0, but leaves
		// current HP alone. It returns while heroValueInfo is null.
		if(this.heroValueInfo==null){
			return;
		}

		// Base and extra attack, HP, attack-animation speed and crit are reloaded, so changes made
		// in HeroPlayerInformationManager show up the next frame.
		this.heroValueInfo.setHeroBasicAttack(HeroPlayerInformationManager.Static.getHeroBasicAttack(heroId));
		this.heroValueInfo.setExtraAddAttack(HeroPlayerInformationManager.Static.getHeroExtraAttack(heroId));
		this.heroValueInfo.setEffectAttackAddPercent(0.0f);
		this.heroValueInfo.setHeroBasicTotalHp(HeroPlayerInformationManager.Static.getHeroBasicTotalHp(heroId));
		this.heroValueInfo.setExtraAddHp(HeroPlayerInformationManager.Static.getHeroExtraHp(heroId));
		this.heroValueInfo.setAttackAnimatorSpeedBasicValue(HeroPlayerInformationManager.Static.getAttackAnimatorSpeedBasicValue(heroId));
		this.heroValueInfo.setAttackAnimatorSpeedAddPercent(HeroPlayerInformationManager.Static.getAttackAnimatorSpeedExtraValue(heroId));
		this.heroValueInfo.setCritBasicPercent(HeroPlayerInformationManager.Static.getCritBasicPercent(heroId));
		this.heroValueInfo.setCritAddPercent(HeroPlayerInformationManager.Static.getCritExtraPercent(heroId));


		// Pushes the recomputed attack-animation speed to the animator float speedAttack.
		this.playerAnimator.SetFloat("speedAttack",this.heroValueInfo.getAttackAnimatorSpeed());

		// Also recomputes the jump fill time, which needs jumpUiLogic to be set through setJumpUi.
		this.toRecalculateHeroValue();



	}








	//对自己进行核心逻辑轮转
	private void runGameLogic(float timePassed){

		// A zero delta is skipped because the state handlers divide by timePassed when working out
		// animation speeds.
		if(timePassed==0)
			return;

		// The stat recount is skipped only in the two auto walk-forward-not-attack states. Every
		// other state recounts every frame. The steps after it run before the switch, so a state
		// changed by playerControlLogic gets its handler on the same frame.
		if(this.playerCurrentState!=STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP&&this.playerCurrentState!=STATE_AUTO_WALK_FORWARD_NOT_ATTACK){
			this.toRecountHeroValueInfo();

		}

		////核心逻辑--------
		//绝招相关逻辑
		this.angerLogic(timePassed);

		//创建子弹的logic
		this.bulletCreateLogic(timePassed);

		//自己角色获取的手动操作逻辑
		this.playerControlLogic(timePassed);

		//对自己进行过场移动
		this.mapMoveLogic(timePassed);

		//特殊技能相关逻辑
		this.spAttackLogic(timePassed);

		//角色增益buff相关逻辑
		this.gameBuffLogic(timePassed);

		////状态轮转--------------
		switch(this.playerCurrentState){
		//manual start-----------------------
		case STATE_MANUAL_WALK_FOREWARD_ATTACK:
			// Each state handler may move the hero and switch state. A switch takes effect from
			// the next frame's dispatch.
			this.stateManualWalkForwardAttackLogic(timePassed);
			break;
		case STATE_MANUAL_WALK_FOREWARD_NOT_ATTACK:
			this.stateManualWalkForwardNotAttackLogic(timePassed);
			break;


		case STATE_MANUAL_STAND_ATTACK:
			this.stateManualStandAttackLogic(timePassed);
			break;
		case STATE_MANUAL_STAND_NOT_ATTACK:
			this.stateManualStandNotAttackLogic(timePassed);
			break;



		case STATE_MANUAL_WALK_BACKWARD_ATTACK:
			this.stateManualWalkBackwardAttackLogic(timePassed);
			break;
		case STATE_MANUAL_WALK_BACKWARD_NOT_ATTACK:
			this.stateManualWalkBackwardNotAttackLogic(timePassed);
			break;
		//manual end___________________________
		//自动战斗相关状态 start---------------
		case STATE_AUTO_WALK_FORWARD_NOT_ATTACK:
			// After walking, the lower and upper body walk cycles are resynced. When the map has
			// stopped and the hero's z is within 0.2 of its slot, it switches to lock-enemy stand.
			this.stateAutoWalkForwardNotAttackLogic(timePassed);
			//调整行走动作动画的播放速度
			this.walkAnimationSpeedAdjust();

			//是否跟上地图移动了
			//z坐标判断原路
			if(!MapMoveManager.Static.getIsMapMoving()){
				// This check duplicates the one inside toStateAutoLockEnemyStand, which refuses
				// the switch on its own unless the hero is near its slot.
				if(this.isNeerPlayerSitePosition()){
					this.toStateAutoLockEnemyStand();
				}
			}

			break;

		case STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP:
			// The SP variant asks for lock-enemy stand as soon as the map stops. The near-slot
			// check inside toStateAutoLockEnemyStand still applies.
			this.stateAutoWalkForwardNotAttackSpLogic(timePassed);
			//调整行走动作动画的播放速度
			this.walkAnimationSpeedAdjust();

			// The map-moving flag alone decides here, without the speed thresholds used by
			// getMapState.
			if(!MapMoveManager.Static.getIsMapMoving()){
				this.toStateAutoLockEnemyStand();
			}
			break;

		case STATE_AUTO_WALK_FORWARD_ATTACK:
			this.stateAutoWalkForwardAttackLogic(timePassed);
			

			break;
		
		case STATE_AUTO_STAND_NOT_ATTACK:
			// The auto stand and auto backward states (121 to 132) dispatch to their handlers
			// here. The stand handlers contain no statements.
			this.stateAutoStandNotAttackLogic(timePassed);
			

			break;
		
		case STATE_AUTO_STAND_ATTACK:
			this.stateAutoStandAttackLogic(timePassed);
			

			break;

		case STATE_AUTO_WALK_BACKWARD_NOT_ATTACK:
			this.stateAutoWalkBackwardNotAttackLogic(timePassed);
			

			break;

		case STATE_AUTO_WALK_BACKWARD_ATTACK:
			this.stateAutoWalkBackwardAttackLogic(timePassed);
			

			break;






		//自动战斗相关状态 end___________________

		//自动战斗相关锁敌状态 start-----------------

		case STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK:
			this.stateAutoWalkForwardLockEnemyAttackLogic(timePassed);


			break;

		case STATE_AUTO_STAND_LOCK_ENEMY_ATTACK:
			this.stateAutoStandLockEnemyAttackLogic(timePassed);


			break;
		
		case STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK:
			this.stateAutoWalkBackwardLockEnemyAttackLogic(timePassed);

			break;

		//强制跟随状态
		case STATE_AUTO_FORCE_FOLLOW:
			this.stateAutoForceFollowLogic(timePassed);

			break;

		//自动跳跃状态
		case STATE_AUTO_JUMP:
			this.stateAutoJumpLogic(timePassed);
			break;

		//特殊行为状态
		case STATE_SP_ACTION:
			this.stateSpActionLogic(timePassed);
			break;


		//死亡状态
		case STATE_DEAD:
			this.stateDeadLogic(timePassed);
			break;


		//复活状态
		case STATE_REVIVE:
			this.stateReviveLogic(timePassed);
			break;

		}


		//判断自己的位置--------
		this.toCheckPlayerPosition();

		//混合角色animator中的行走动作用的参数
		this.blendAnimatorLogic(timePassed);
	}




	//混合角色animator中的行走动作用的参数
	private void blendAnimatorLogic(float timePassed){
		//混合角色animator中的行走动作用的参数
		if(gameObject.transform.position.x<this.blendPositionLastFrameX){
			// The walk blend target is -1, 0 or 1 depending on whether x fell, stayed the same or
			// rose since last frame.
			this.targetValue=-1f;
		}else if(gameObject.transform.position.x>this.blendPositionLastFrameX){
			this.targetValue=1f;
		}else{
			this.targetValue=0f;
		}

		// The blend moves toward the target by at most blendChangeSpeed × timePassed per frame. At
		// speed 4 and 60 fps, going from 0 to 1 takes about 15 frames (0.25 s).
		float changeValue=this.blendChangeSpeed*timePassed;
		float differenceValue=Mathf.Abs(this.targetValue-this.currentBlendValue);
		// If the remaining gap is within one step, the blend snaps to the target so it cannot
		// overshoot. In both branches speedT is the blend times the formation's blend rate.
		if(differenceValue<=changeValue){
			this.currentBlendValue=this.targetValue;
			this.playerAnimator.SetFloat("speedT",this.currentBlendValue*DalmebexPlayerFormationInfo.Static.getBlendRate());
		}else{
			if(this.currentBlendValue<this.targetValue){
				this.currentBlendValue+=changeValue;
			}else{
				this.currentBlendValue-=changeValue;
			}
			this.playerAnimator.SetFloat("speedT",this.currentBlendValue*DalmebexPlayerFormationInfo.Static.getBlendRate());
		}

		// Stored after the blend so the next frame compares against this frame's final x, clamping
		// included.
		this.blendPositionLastFrameX=gameObject.transform.position.x;

	}








	//手动战斗，auto方式向前走的战斗时状态逻辑
	private void stateManualWalkForwardAttackLogic(float timePassed){
		//是否备用地图就行自动移动
		this.moveWithMapMoveLogic(timePassed);

		//回复到自己的前部计算出的位置上
		Vector3 targetPosition=DalmebexPlayerFormationInfo.Static.getFollowPosition(this.playerSite);
		Vector3 lastPosition=gameObject.transform.position;
		Vector3 difference=targetPosition-gameObject.transform.position;

		// Each slot closes its fraction of the gap toward the follow point. Any other playerSite
		// value, such as 0 after death, does not move toward the target.
		if(playerSite==2){
			float rate=timePassed/leftFollowNeedTime;
			gameObject.transform.position+=new Vector3(difference.x*rate,difference.y*rate,difference.z*rate);
		}else if(playerSite==3){
			float rate=timePassed/rightFollowNeedTime;
			gameObject.transform.position+=new Vector3(difference.x*rate,difference.y*rate,difference.z*rate);
		}else if(playerSite==1){
			float rate=timePassed/middleFollowNeedTime;
			gameObject.transform.position+=new Vector3(difference.x*rate,difference.y*rate,difference.z*rate);
		}




		//记录这一帧相对上一帧自己的速度，方便自己计算行走动作的播放速度
		float myDis=Vector3.Distance(lastPosition,gameObject.transform.position);
		// The speed covered this frame counts the follow step plus the map's movement. For
		// example, a 0.02 step with map speed 2 at dt 0.02 gives (0.02 + 0.04)/0.02 = 3 u/s, and
		// 3/3.5 = 0.86 clamps up to 1.0.
		float myDisSpeed=(myDis+Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed()*timePassed))/timePassed;
		float walkSpeedAjust=myDisSpeed/WALK_FORWARD_ACTION_SPEED;
		if(walkSpeedAjust>WALK_ANIMATION_SPEED_MAX){
			walkSpeedAjust=WALK_ANIMATION_SPEED_MAX;
		}
		if(walkSpeedAjust<WALK_ANIMATION_SPEED_MIN){
			walkSpeedAjust=WALK_ANIMATION_SPEED_MIN;
		}
		// The clamped ratio goes into speedWalk.
		this.playerAnimator.SetFloat("speedWalk",walkSpeedAjust);


		//判断地图状态处理自己的状态是否要切换
		//to stand
		int mapState=this.getMapState(MapMoveManager.Static.getMapMoveSpeed());
		// Only once the follow point is reached within 0.01 does the map state matter: stopped
		// means stand, backward means walk backward. A forward map keeps this state.
		if(Vector3.Distance(difference,Vector3.zero)<followReachPositionDis&&mapState==MAP_STOP){
			this.toStateManualStandAttack();
		}else if(Vector3.Distance(difference,Vector3.zero)<followReachPositionDis&&mapState==MAP_BACKWARD){
			this.toStateManualWalkBackwardAttack();
		}
	}


	//手动，向前进行启动逻辑的逻辑
	private void stateManualWalkForwardNotAttackLogic(float timePassed){
	}



	//手动攻击时候，这个角色的站立逻辑
	private void stateManualStandAttackLogic(float timePassed){
		// A backward map switches to backward. A forward map replays the walk clip and returns to
		// walk-forward.
		int mapState=this.getMapState(MapMoveManager.Static.getMapMoveSpeed());
		if(mapState==MAP_BACKWARD){
			this.toStateManualWalkBackwardAttack();
		}else if(mapState==MAP_FORWARD){
			//play the animal from stand to attack
			this.playerAnimator.Play(this.ani_walkState);
			this.toStateManualWalkForewardAttack();
		}

		// The drift check runs after the map check. A hero more than 0.01 from its follow point
		// therefore ends the frame in walk-forward, even if the map has just gone backward.
		Vector3 targetPosition=DalmebexPlayerFormationInfo.Static.getFollowPosition(this.playerSite);
		Vector3 difference=targetPosition-gameObject.transform.position;
		if(Vector3.Distance(difference,Vector3.zero)>followReachPositionDis){
			this.toStateManualWalkForewardAttack();

		}


	}


	//手动状态站立状态，下面不难射击的逻辑
	private void stateManualStandNotAttackLogic(float timePassed){




	}


	//手动状态后退攻击逻辑
	private void stateManualWalkBackwardAttackLogic(float timePassed){
		// Targets the same follow point as manual forward, but moves at the lock-backward speed
		// rule instead of a fixed fraction of the gap.
		Vector3 targetPosition=DalmebexPlayerFormationInfo.Static.getFollowPosition(this.playerSite);
		Vector3 lastPosition=gameObject.transform.position;
		// realDistance adds the signed map movement, so a map moving backward (negative speed)
		// shortens the estimate. For example, 0.3 away with map speed -1 at dt 0.02 gives 0.28.
		float realDistance=Vector3.Distance(targetPosition,lastPosition)+MapMoveManager.Static.getMapMoveSpeed()*timePassed;
		// The speed grows with the x gap: 0.6 + 1.2 × |dx|. With dx = 0.5 it is 1.2 u/s.
		float speed=this.AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE+this.AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD*Mathf.Abs(targetPosition.x-gameObject.transform.position.x);
		float time=realDistance/speed;
		// If the target is reachable this frame, the hero snaps to it and the animation rate comes
		// from the map speed alone. Only then do the map-state checks below run.
		if(time<=timePassed){
			gameObject.transform.position=targetPosition;

			// |mapSpeed × dt| / dt is just |mapSpeed|. It is divided by the movement speed and
			// clamped to 0.6..1.0.
			float nowMapSpeed=Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed()*timePassed)/timePassed;
			float nowSpeed=nowMapSpeed/speed;
			if(nowSpeed>this.AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX){
				nowSpeed=this.AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
			}
			if(nowSpeed<this.AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN){
				nowSpeed=this.AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			this.playerAnimator.SetFloat("speedBackward",nowSpeed);

			
		}else{
			//计算本帧走过的路程
			Vector3 difference=targetPosition-lastPosition;
			// The step is the fraction timePassed/time of the full gap, which moves the hero at
			// exactly the chosen speed along the straight line.
			Vector3 timeMoveDifference=difference*(timePassed/time);

			//计算本帧走过路程所计算出的速度
			float timeMoveDifferenceDis=Vector3.Distance(timeMoveDifference,Vector3.zero);
			float newSpeed=(timeMoveDifferenceDis+Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed()*timePassed))/timePassed;
			float nowSpeed=newSpeed/speed;
			if(nowSpeed>this.AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX){
				nowSpeed=this.AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
			}
			if(nowSpeed<this.AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN){
				nowSpeed=this.AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			this.playerAnimator.SetFloat("speedBackward",nowSpeed);
			gameObject.transform.position+=timeMoveDifference;
			// A frame that does not reach the target ends in manual walk-forward, which then
			// follows the point with the fractional follow step.
			this.toStateManualWalkForewardAttack();
			return;
		}

		// Reached this frame: a stopped map means stand and a forward map means walk-forward. A
		// backward map stays in this state.
		int mapState=this.getMapState(MapMoveManager.Static.getMapMoveSpeed());
		if(mapState==MAP_STOP){
			this.toStateManualStandAttack();

		}else if(mapState==MAP_FORWARD){
			this.toStateManualWalkForewardAttack();

		}


	}

	//手动状态后退不射击状态
	private void stateManualWalkBackwardNotAttackLogic(float timePassed){



	}





	//自动战斗时候，向前走，不攻击
	private void stateAutoWalkForwardNotAttackSpLogic(float timePassed){
		//前往自己的自动目标点位的逻辑
		//替换自己的逻辑坐标到自己的目标点位坐标

		Vector3 targetPosition=DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(this.playerSite);
		// The hero is pinned onto its auto slot every frame. Map drift and any side push from this
		// frame are overwritten.
		this.gameObject.transform.position=targetPosition;


		//判断敌人进入了射程范围，并修正状态
		bool isHaveEnemyInScope=EnemyInfoManager.Static.getIsHaveEnemyInAttackScope(this.gameObject.transform.position.z);
		// Enemy presence is tested at the hero's z. The lock-enemy state then comes from
		// getResultToJudgeSwitchWhichLockEnemyState.
		if(isHaveEnemyInScope){
			int result=this.getResultToJudgeSwitchWhichLockEnemyState();
			if(result==RESULT_NEED_GO_FORWARD){
				this.toStateAutoLockEnemyWalkForward();

			}else if(result==RESULT_NEED_STAND){
				this.toStateAutoLockEnemyStand();

			}else if(result==RESULT_NEED_BACKWARD){
				this.toStateAutoLockEnemyWalkBackward();

			}
		}




	}


	//自动战斗时候，向前走，不攻击
	private void stateAutoWalkForwardNotAttackLogic(float timePassed){

		//前往自己的自动目标点位的逻辑
		Vector3 targetPosition=DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(this.playerSite);
		// Walks straight toward the auto slot at AUTO_WalkForward_SPEED, ignoring map movement in
		// the distance.
		Vector3 lastPosition=this.gameObject.transform.position;
		float realDistance=Vector3.Distance(targetPosition,lastPosition);
		// Time needed at 2 u/s. Being 1 unit away at dt 0.02 gives 0.5 s, so this frame moves 1 ×
		// (0.02/0.5) = 0.04.
		float time=realDistance/this.AUTO_WalkForward_SPEED;
		if(time<=timePassed){
			gameObject.transform.position=targetPosition;

			float nowMapSpeed=Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed()*timePassed)/timePassed;
			float nowSpeed=nowMapSpeed/this.WALK_FORWARD_ACTION_SPEED;
			if(nowSpeed>this.WALK_ANIMATION_SPEED_MAX){
				nowSpeed=this.WALK_ANIMATION_SPEED_MAX;
			}
			if(nowSpeed<this.WALK_ANIMATION_SPEED_MIN){
				nowSpeed=this.WALK_ANIMATION_SPEED_MIN;
			}
			this.playerAnimator.SetFloat("speedWalk",nowSpeed);
			// Arriving switches to the pinned SP variant and returns early. Map compensation, the
			// enemy check and the side-spacing push are all skipped on that frame.
			this.toStateAutoWalkForwardNotAttackSp();
			return;

		}else{
			//计算本帧走过的路程
			Vector3 difference=targetPosition-lastPosition;
			// Not there yet: take this frame's fraction of the gap. The covered speed includes map
			// movement for the animation rate only.
			Vector3 timeMoveDifference=difference*(timePassed/time);

			//计算本帧走过路程所计算出的速度
			float timeMoveDifferenceDis=Vector3.Distance(timeMoveDifference,Vector3.zero);
			float newSpeed=(timeMoveDifferenceDis+Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed()*timePassed))/timePassed;
			float nowSpeed=newSpeed/this.WALK_FORWARD_ACTION_SPEED;
			if(nowSpeed>this.WALK_ANIMATION_SPEED_MAX){
				nowSpeed=this.WALK_ANIMATION_SPEED_MAX;
			}
			if(nowSpeed<this.WALK_ANIMATION_SPEED_MIN){
				nowSpeed=this.WALK_ANIMATION_SPEED_MIN;
			}
			this.playerAnimator.SetFloat("speedWalk",nowSpeed);
			gameObject.transform.position+=timeMoveDifference;
		}
		// Map drift is cancelled after the step, keeping the walk relative to the map.
		this.moveWithMapMoveLogic(timePassed);


		//判断敌人进入了射程范围，并修正状态
		bool isHaveEnemyInScope=EnemyInfoManager.Static.getIsHaveEnemyInAttackScope(this.gameObject.transform.position.z);
		// Any enemy in range moves the hero into one of the lock-enemy states. With no enemy it
		// keeps walking to the slot.
		if(isHaveEnemyInScope){
			int result=this.getResultToJudgeSwitchWhichLockEnemyState();
			if(result==RESULT_NEED_GO_FORWARD){
				this.toStateAutoLockEnemyWalkForward();

			}else if(result==RESULT_NEED_STAND){
				this.toStateAutoLockEnemyStand();

			}else if(result==RESULT_NEED_BACKWARD){
				this.toStateAutoLockEnemyWalkBackward();

			}
		}

		//右侧角色的位移纠正
		this.rightPlayerLogic(lastPosition,timePassed);

	}




	//自动战斗时候，向前走锁敌状态
	private void stateAutoWalkForwardLockEnemyAttackLogic(float timePassed){
		//角色向自己的射击方位移动
		Vector3 targetPosition1=EnemyInfoManager.Static.getEnemyTarget(gameObject.transform.position);
		// The enemy target's x is turned into a per-slot clamped shoot x. The target's y is
		// dropped and the target's z is replaced by the formation's shoot z for this slot and x.
		float bestX=this.getBestShootPositionX(targetPosition1.x);
		// The target y is fixed at 0.
		Vector3 targetPosition=new Vector3(bestX,0f,DalmebexPlayerFormationInfo.Static.getShootPositoinZ(this.playerSite,gameObject.transform.position.x));
		Vector3 lastPosition=gameObject.transform.position;
		// As in the backward handlers, realDistance adds the signed map movement to the
		// straight-line distance.
		float realDistance=Vector3.Distance(targetPosition,lastPosition)+MapMoveManager.Static.getMapMoveSpeed()*timePassed;
		float time=realDistance/this.AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED;
		if(time<=timePassed){
			gameObject.transform.position=targetPosition;
			float nowMapSpeed=Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed()*timePassed)/timePassed;
			float nowSpeed=nowMapSpeed/this.AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED;
			if(nowSpeed>this.AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX){
				nowSpeed=this.AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
			}
			if(nowSpeed<this.AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN){
				nowSpeed=this.AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			this.playerAnimator.SetFloat("speedWalk",nowSpeed);
		}else{
			//计算本帧走过的路程
			Vector3 difference=targetPosition-lastPosition;
			Vector3 timeMoveDifference=difference*(timePassed/time);
			float timeMoveDifferenceDis=Vector3.Distance(timeMoveDifference,Vector3.zero);
			float newSpeed=(timeMoveDifferenceDis+Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed()*timePassed))/timePassed;
			float nowSpeed=newSpeed/this.AUTO_WALK_FORWARD_LOCK_ENEMY_SPEED;
			if(nowSpeed>this.AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX){
				nowSpeed=this.AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
			}
			if(nowSpeed<this.AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN){
				nowSpeed=this.AUTO_WALK_FORWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			this.playerAnimator.SetFloat("speedWalk",nowSpeed);
			gameObject.transform.position+=timeMoveDifference;
		}
		//是否备用地图就行自动移动
		this.moveWithMapMoveLogic(timePassed);



		//判断当前是否还有敌情形存在,如果有响应方位执行逻辑
		bool isHaveEnemyInScope=EnemyInfoManager.Static.getIsHaveEnemyInAttackScope(this.gameObject.transform.position.z);
		// GO_FORWARD keeps this state, STAND asks for lock stand (which still needs the hero near
		// its slot z), and BACKWARD switches to lock backward.
		if(isHaveEnemyInScope){
			int result=this.getResultToJudgeSwitchWhichLockEnemyState();
			if(result==RESULT_NEED_GO_FORWARD){
				//保持原状态

			}else if(result==RESULT_NEED_STAND){

				//安全距离,切换到站立状态,站立状态中也会调回原来状态
				this.toStateAutoLockEnemyStand();

			}else if(result==RESULT_NEED_BACKWARD){
				//太远了，靠紧敌人后退
				this.toStateAutoLockEnemyWalkBackward();

			}

		}else{
				// With no enemy left in range, the hero drops back to walking to its slot without
				// attacking.
				this.toStateAutoWalkForwardNotAttack();



		}

		//右侧角色的位移纠正
		this.rightPlayerLogic(lastPosition,timePassed);

		//判断是否需要强制跟随
		this.judgeForceFollowLogic();

	}


	//自动站立状态锁敌处理状态
	private void stateAutoStandLockEnemyAttackLogic(float timePass){
		//判断敌情是否还存在
		bool isHaveEnemyInScope=EnemyInfoManager.Static.getIsHaveEnemyInAttackScope(this.gameObject.transform.position.z);
		// This handler does not move the hero. It only decides the next state and relies on
		// mapMoveLogic's drift for any position change.
		if(isHaveEnemyInScope){
			//存在敌情
			int result=this.getResultToJudgeSwitchWhichLockEnemyState();
			if(result==RESULT_NEED_GO_FORWARD){
				this.playerAnimator.Play(this.ani_walkState);
				this.toStateAutoLockEnemyWalkForward();

			}else if(result==RESULT_NEED_STAND){
				//当前状态不动


			}else if(result==RESULT_NEED_BACKWARD){
				//太远了，需要靠近点射击
				//判断站位是否正确即可
				float dis=Mathf.Abs(this.gameObject.transform.position.z-DalmebexPlayerFormationInfo.Static.getShootPositoinZ(this.playerSite,gameObject.transform.position.x));
				// When backing up is called for, the hero actually leaves stand only if its z is
				// more than 0.5 from the formation's shoot z.
				if(dis>this.AUTO_STAND_LOCK_ENEMY_MOVE_DIS_SCOPE){
					//大于距离
					this.toStateAutoLockEnemyWalkBackward();
				}

			}
		}else{
			//敌情不存在,除非是因为大招等待引起的地图不存在敌情
			if(!MapMoveManager.Static.getIsBigSkillWaiting()){
				// With no enemy in range, the hero stays standing while MapMoveManager reports a
				// big-skill wait. Otherwise it walks back to its slot.
				this.toStateAutoWalkForwardNotAttack();
			}
		}

		//判断是否需要强制跟随
		this.judgeForceFollowLogic();
	}



	//自动战斗时候，向后走锁敌状态
	private void stateAutoWalkBackwardLockEnemyAttackLogic(float timePassed){
		//角色向自己的射击方位移动
		Vector3 targetPosition1=EnemyInfoManager.Static.getEnemyTarget(gameObject.transform.position);
		// Same target as lock forward, but the speed grows with the x gap as in the other
		// lock-backward paths.
		float bestX=this.getBestShootPositionX(targetPosition1.x);
		Vector3 targetPosition=new Vector3(bestX,0f,DalmebexPlayerFormationInfo.Static.getShootPositoinZ(this.playerSite,gameObject.transform.position.x));
		Vector3 lastPosition=gameObject.transform.position;
		float realDistance=Vector3.Distance(targetPosition,lastPosition)+MapMoveManager.Static.getMapMoveSpeed()*timePassed;
		// For example, best x 1.0 with the hero at x 0.0 gives 0.6 + 1.2 × 1 = 1.8 u/s.
		float speed=this.AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE+this.AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD*Mathf.Abs(targetPosition.x-gameObject.transform.position.x);
		float time=realDistance/speed;
		if(time<=timePassed){
			gameObject.transform.position=targetPosition;

			float nowMapSpeed=Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed()*timePassed)/timePassed;
			float nowSpeed=nowMapSpeed/speed;
			if(nowSpeed>this.AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX){
				nowSpeed=this.AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
			}
			if(nowSpeed<this.AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN){
				nowSpeed=this.AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			this.playerAnimator.SetFloat("speedBackward",nowSpeed);
		}else{
			//计算本帧走过的路程
			Vector3 difference=targetPosition-lastPosition;
			Vector3 timeMoveDifference=difference*(timePassed/time);

			//计算本帧走过路程所计算出的速度
			float timeMoveDifferenceDis=Vector3.Distance(timeMoveDifference,Vector3.zero);
			float newSpeed=(timeMoveDifferenceDis+Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed()*timePassed))/timePassed;
			float nowSpeed=newSpeed/speed;
			if(nowSpeed>this.AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX){
				nowSpeed=this.AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MAX;
			}
			if(nowSpeed<this.AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN){
				nowSpeed=this.AUTO_WALK_BACKWARD_LOCK_ENEMY_ANIMATION_SPEED_MIN;
			}
			this.playerAnimator.SetFloat("speedBackward",nowSpeed);
			gameObject.transform.position+=timeMoveDifference;
		}



		//判断当前是否还有敌情形存在,如果有响应方位执行逻辑
		bool isHaveEnemyInScope=EnemyInfoManager.Static.getIsHaveEnemyInAttackScope(this.gameObject.transform.position.z);
		// Here GO_FORWARD and STAND switch away, while BACKWARD keeps this state.
		if(isHaveEnemyInScope){
			int result=this.getResultToJudgeSwitchWhichLockEnemyState();
			if(result==RESULT_NEED_GO_FORWARD){
				//切换到锁敌向前状态
				this.toStateAutoLockEnemyWalkForward();

			}else if(result==RESULT_NEED_STAND){

				//安全距离
				this.toStateAutoLockEnemyStand();


			}else if(result==RESULT_NEED_BACKWARD){
				//太远了，靠紧敌人后退

			}


		}else{
			//切换不锁定敌人的状态
			this.toStateAutoWalkForwardNotAttack();

		}

		//判断是否需要强制跟随
		this.judgeForceFollowLogic();

	}

	//返回自己和地图的相对状态
	private int getMapState(float speed){
		// A map that is not moving is always MAP_STOP, whatever speed is passed in.
		if(!MapMoveManager.Static.getIsMapMoving()){
			return MAP_STOP;
		}else{
			// While moving, the speed decides: below -0.19 is backward and above 0.2 is forward.
			// Anything between, such as 0.1, also counts as stopped.
			if(speed<this.mapBackwardSpeed){
				return MAP_BACKWARD;
			}else if(speed>this.mapForwardSpeed){
				return MAP_FORWARD;
			}else{
				return MAP_STOP;
			}

		}


	}




	//角色判断自己从当前角色状态，到底需要怎么样切换自己当前的状态，已达到和地图状态相协调
	//判断出自己需要的行为逻辑
	//自动战斗锁敌逻辑需要判断几种自己所处状态环境
	private int getResultToJudgeSwitchWhichLockEnemyState(){
		//获取战斗目标坐标位置
		Vector3 targetVector3=EnemyInfoManager.Static.getEnemyTarget(this.transform.position);
		// The distance in x to the clamped best shoot x drives the stopped-map decision.
		float bestX=this.getBestShootPositionX(targetVector3.x);
		float bestAbsX=Mathf.Abs(bestX-this.transform.position.x);
		//根据自己和地图的相对状态进行判断，而不仅仅靠地图是否移动来进行判断
		int mapState=this.getMapState(MapMoveManager.Static.getMapMoveSpeed());
		// On a stopped map the hero stands when within standScope (0.1) of the best x. Otherwise a
		// z below its auto slot's z gives BACKWARD, and any other z gives GO_FORWARD.
		if(mapState==MAP_STOP){
			//判断是否在站立范围
			//也表明了自己在x方向上离最佳射击点的距离

			if(bestAbsX<this.standScope){
				return RESULT_NEED_STAND;
			}else if(this.transform.position.z<DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(playerSite).z){
				return RESULT_NEED_BACKWARD;
			}
			return RESULT_NEED_GO_FORWARD;
		}if(mapState==MAP_FORWARD){
			return RESULT_NEED_GO_FORWARD;
		}else if(mapState==MAP_BACKWARD){
			return RESULT_NEED_BACKWARD;
		}
		return RESULT_NEED_FOLLOW;





	}


	//获取最佳射击横坐标位置
	private float getBestShootPositionX(float xP){
		// Sites other than 1, 2 and 3 get the enemy x back unclamped.
		float bestX=xP;
		if(this.playerSite==1){
			bestX=xP;
			if(bestX<this.SITE_MIDDLE_BEST_SHOOT_X_MIN){
				bestX=this.SITE_MIDDLE_BEST_SHOOT_X_MIN;
			}else if(bestX>this.SITE_MIDDLE_BEST_SHOOT_X_MAX){
				bestX=this.SITE_MIDDLE_BEST_SHOOT_X_MAX;
			}
		}else if(this.playerSite==2){
			// The left slot aims 0.5 left of the enemy. With enemy x 1.8 and road -2..2, that
			// gives 1.3, clamped to the left maximum 1.0.
			bestX=xP-playerEachOffsetX;
			if(bestX<this.SITE_LEFT_BEST_SHOOT_X_MIN){
				bestX=this.SITE_LEFT_BEST_SHOOT_X_MIN;
			}else if(bestX>this.SITE_LEFT_BEST_SHOOT_X_MAX){
				bestX=this.SITE_LEFT_BEST_SHOOT_X_MAX;
			}
		}else if(this.playerSite==3){
			// The right slot aims 0.5 right of the enemy. With enemy x 1.8 that gives 2.3, clamped
			// to the right maximum 2.0.
			bestX=xP+playerEachOffsetX;
			if(bestX<this.SITE_RIGHT_BEST_SHOOT_X_MIN){
				bestX=this.SITE_RIGHT_BEST_SHOOT_X_MIN;
			}else if(bestX>this.SITE_RIGHT_BEST_SHOOT_X_MAX){
				bestX=this.SITE_RIGHT_BEST_SHOOT_X_MAX;
			}
		}
		return bestX;
	}




	/////////////////
	//
	//自动站立时候，强制回到自动状态逻辑
	//
	/////////////////


	private void stateAutoForceFollowLogic(float timePassed){
		// The target is half of followDis (0.8) beside the middle hero's reported position: +x for
		// the right slot and -x for the left. It uses the middle hero's z and y = 0.
		float needDis=this.followDis*0.5f;
		float targetX=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().x;
		if(this.playerSite==3){
            targetX+=needDis;

        }else if(this.playerSite==2){
            targetX-=needDis;
			
		}

		//前往自己的自动目标点位的逻辑
		Vector3 targetPosition=new Vector3(targetX,0f,DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().z);
		// Moves at double the auto walk speed (4 u/s) to catch up. It does not add map
		// compensation, so mapMoveLogic's drift stays in effect.
		Vector3 lastPosition=this.gameObject.transform.position;
		float realDistance=Vector3.Distance(targetPosition,lastPosition);
		// Example: 2 units from the target at dt 0.02 gives time 0.5, so the step is 0.04 along
		// the gap.
		float time=realDistance/(this.AUTO_WalkForward_SPEED*2f);
		if(time<=timePassed){
			gameObject.transform.position=targetPosition;

			float nowMapSpeed=Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed()*timePassed)/timePassed;
			float nowSpeed=nowMapSpeed/this.WALK_FORWARD_ACTION_SPEED;
			if(nowSpeed>this.WALK_ANIMATION_SPEED_MAX){
				nowSpeed=this.WALK_ANIMATION_SPEED_MAX;
			}
			if(nowSpeed<this.WALK_ANIMATION_SPEED_MIN){
				nowSpeed=this.WALK_ANIMATION_SPEED_MIN;
			}
			this.playerAnimator.SetFloat("speedWalk",nowSpeed);

		}else{
			//计算本帧走过的路程
			Vector3 difference=targetPosition-lastPosition;
			Vector3 timeMoveDifference=difference*(timePassed/time);

			//计算本帧走过路程所计算出的速度
			float timeMoveDifferenceDis=Vector3.Distance(timeMoveDifference,Vector3.zero);
			float newSpeed=(timeMoveDifferenceDis+Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed()*timePassed))/timePassed;
			float nowSpeed=newSpeed/this.WALK_FORWARD_ACTION_SPEED;
			if(nowSpeed>this.WALK_ANIMATION_SPEED_MAX){
				nowSpeed=this.WALK_ANIMATION_SPEED_MAX;
			}
			if(nowSpeed<this.WALK_ANIMATION_SPEED_MIN){
				nowSpeed=this.WALK_ANIMATION_SPEED_MIN;
			}
			this.playerAnimator.SetFloat("speedWalk",nowSpeed);
			gameObject.transform.position+=timeMoveDifference;
		}

		//判断一下时候已经冲上来了
		float xabs=Mathf.Abs(this.transform.position.x-DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().x);
		// The hero leaves force follow for lock walk-forward once its x is within 0.8 × 1.6 = 1.28
		// of the middle hero. That is closer than the 1.6 that triggers force follow, so it does
		// not flip straight back.
		if(xabs<this.followDis*0.8f){
			this.toStateAutoLockEnemyWalkForward();
		}

	}





	/////////////////
	//
	//自动走向自己的目标点不锁怪的逻辑
	//
	/////////////////
	//自动战斗时候，向前走，攻击
	private void stateAutoWalkForwardAttackLogic(float timePassed){
		//前往自己的自动目标点位的逻辑
		Vector3 targetPosition=DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(this.playerSite);
		// Same walk to the auto slot as the not-attack variant, but arrival does not change state
		// and there is no enemy check or map compensation.
		Vector3 lastPosition=this.gameObject.transform.position;
		float realDistance=Vector3.Distance(targetPosition,lastPosition);
		float time=realDistance/this.AUTO_WalkForward_SPEED;
		if(time<=timePassed){
			gameObject.transform.position=targetPosition;

			float nowMapSpeed=Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed()*timePassed)/timePassed;
			float nowSpeed=nowMapSpeed/this.WALK_FORWARD_ACTION_SPEED;
			if(nowSpeed>this.WALK_ANIMATION_SPEED_MAX){
				nowSpeed=this.WALK_ANIMATION_SPEED_MAX;
			}
			if(nowSpeed<this.WALK_ANIMATION_SPEED_MIN){
				nowSpeed=this.WALK_ANIMATION_SPEED_MIN;
			}
			this.playerAnimator.SetFloat("speedWalk",nowSpeed);

		}else{
			//计算本帧走过的路程
			Vector3 difference=targetPosition-lastPosition;
			Vector3 timeMoveDifference=difference*(timePassed/time);

			//计算本帧走过路程所计算出的速度
			float timeMoveDifferenceDis=Vector3.Distance(timeMoveDifference,Vector3.zero);
			float newSpeed=(timeMoveDifferenceDis+Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed()*timePassed))/timePassed;
			float nowSpeed=newSpeed/this.WALK_FORWARD_ACTION_SPEED;
			if(nowSpeed>this.WALK_ANIMATION_SPEED_MAX){
				nowSpeed=this.WALK_ANIMATION_SPEED_MAX;
			}
			if(nowSpeed<this.WALK_ANIMATION_SPEED_MIN){
				nowSpeed=this.WALK_ANIMATION_SPEED_MIN;
			}
			this.playerAnimator.SetFloat("speedWalk",nowSpeed);
			gameObject.transform.position+=timeMoveDifference;
		}

		//右侧角色的位移纠正
		this.rightPlayerLogic(lastPosition,timePassed);

	}



	//右边角色的坐标修正逻辑
	private void rightPlayerLogic(Vector3 lastPosition,float timePassed){
		//判断右侧角色在和左侧角色靠拢
		if(playerSite==3&&Vector3.Distance(this.transform.position,DalmebexPlayerFormationInfo.Static.getLeftPlayerCurrentPosition())<this.LEFT_SITE_AND_RIGHT_SITE_MIN_DIS){
			// Applies only to the right slot. While it is within LEFT_SITE_AND_RIGHT_SITE_MIN_DIS
			// (0.6) of the left hero's reported position, it is pushed +x at 1 u/s, i.e. 0.0167
			// per frame at 60 fps.
			this.transform.position+=new Vector3(1f*timePassed,0f,0f);
		}



	}



	//自动，站立状态，但是不锁定敌人
	private void stateAutoStandNotAttackLogic(float timePassed){

	}

	//自动，站立状态，锁定敌人
	private void stateAutoStandAttackLogic(float timePassed){
	}


	//自动战斗时候，向后走，不攻击
	private void stateAutoWalkBackwardNotAttackLogic(float timePassed){
		//切记，纵坐标应该和主角纵坐标一致
		Vector3 targetPosition=new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(this.playerSite).z);
		// The target keeps the current x and y and changes only z to the slot's z, so movement is
		// purely along z.
		Vector3 lastPosition=this.gameObject.transform.position;
		float realDistance=Vector3.Distance(targetPosition,lastPosition);
		// Moves at 0.5 u/s.
		float time=realDistance/this.AUTO_WalkBackward_SPEED;
		if(time<=timePassed){
			gameObject.transform.position=targetPosition;

			float nowMapSpeed=Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed()*timePassed)/timePassed;
			// On arrival the animation rate is the raw map speed, not divided by
			// WALK_BACKWARD_ACTION_SPEED as in the moving branch, and it is floored at 0.5.
			float nowSpeed=nowMapSpeed;
			if(nowSpeed<this.BACKWARD_ANIMATION_SPEED_MIN){
				nowSpeed=this.BACKWARD_ANIMATION_SPEED_MIN;
			}
			this.playerAnimator.SetFloat("speedBackward",nowSpeed);

		}else{
			//计算本帧走过的路程
			Vector3 difference=targetPosition-lastPosition;
			Vector3 timeMoveDifference=difference*(timePassed/time);

			//计算本帧走过路程所计算出的速度
			float timeMoveDifferenceDis=Vector3.Distance(timeMoveDifference,Vector3.zero);
			float newSpeed=(timeMoveDifferenceDis+Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed()*timePassed))/timePassed;
			float nowSpeed=newSpeed/this.WALK_BACKWARD_ACTION_SPEED;
			if(nowSpeed<this.BACKWARD_ANIMATION_SPEED_MIN){
				nowSpeed=this.BACKWARD_ANIMATION_SPEED_MIN;
			}
			this.playerAnimator.SetFloat("speedBackward",nowSpeed);
			gameObject.transform.position+=timeMoveDifference;
		}

		//右侧角色的位移纠正
		this.rightPlayerLogic(lastPosition,timePassed);

	}

	//自动战斗时候，向后走，攻击
	private void stateAutoWalkBackwardAttackLogic(float timePassed){
		//切记，纵坐标应该和主角纵坐标一致
		Vector3 targetPosition=new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,DalmebexPlayerFormationInfo.Static.getAutoPositionBySite(this.playerSite).z);
		Vector3 lastPosition=this.gameObject.transform.position;
		float realDistance=Vector3.Distance(targetPosition,lastPosition);
		// The target x equals the current x here, so the gap term is 0 and the speed is always the
		// base 0.6 u/s.
		float speed=this.AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_BASE+this.AUTO_WALK_BACKWARD_LOCK_ENEMY_SPEED_ADD*Mathf.Abs(targetPosition.x-gameObject.transform.position.x);
		float time=realDistance/speed;
		if(time<=timePassed){
			gameObject.transform.position=targetPosition;

			float nowMapSpeed=Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed()*timePassed)/timePassed;
			float nowSpeed=nowMapSpeed;
			if(nowSpeed<this.BACKWARD_ANIMATION_SPEED_MIN){
				nowSpeed=this.BACKWARD_ANIMATION_SPEED_MIN;
			}
			this.playerAnimator.SetFloat("speedBackward",nowSpeed);

		}else{
			//计算本帧走过的路程
			Vector3 difference=targetPosition-lastPosition;
			Vector3 timeMoveDifference=difference*(timePassed/time);

			//计算本帧走过路程所计算出的速度
			float timeMoveDifferenceDis=Vector3.Distance(timeMoveDifference,Vector3.zero);
			float newSpeed=(timeMoveDifferenceDis+Mathf.Abs(MapMoveManager.Static.getMapMoveSpeed()*timePassed))/timePassed;
			float nowSpeed=newSpeed/this.WALK_BACKWARD_ACTION_SPEED;
			if(nowSpeed<this.BACKWARD_ANIMATION_SPEED_MIN){
				nowSpeed=this.BACKWARD_ANIMATION_SPEED_MIN;
			}
			this.playerAnimator.SetFloat("speedBackward",nowSpeed);
			gameObject.transform.position+=timeMoveDifference;
		}

		//右侧角色的位移纠正
		this.rightPlayerLogic(lastPosition,timePassed);

	}


	/////////////////
	//
	//特殊行为逻辑
	//
	/////////////////
	//自己特殊行为逻辑
	private void stateSpActionLogic(float timePassed){

		//自动跟着地图状态走逻辑
		if(this.isSpCanMove){
			// While isSpCanMove is true, this cancels mapMoveLogic's drift so the hero keeps pace
			// with the map. After toSpBeginStand the drift applies again.
			this.transform.position+=new Vector3(0f,0f,MapMoveManager.Static.getMapMoveSpeed()*timePassed);
		}


	}



	/////////////////////
	//
	//角色死掉的逻辑
	//
	/////////////////////

	//角色死亡的执行逻辑
	private void stateDeadLogic(float timePassed){

		// Once the layer-0 clip reaches normalizedTime 1, the whole GameObject is destroyed.
		if(this.playerAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
			//player over
			GameObject.Destroy(this.gameObject);
		}
	}

	/////////////////////
	//
	//角色复活的逻辑
	//
	/////////////////////
	//角色复活的执行逻辑
	private void stateReviveLogic(float timePassed){
		// When the revive clip ends, the hero jumps toward the road's centre (positive x jumps
		// left) and the jump UI waits 1 s. The jump state then hands control back after its own
		// timer.
		if(this.playerAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
			//revive over
			//judge position

			//chose a direction to jump
			if(this.transform.position.x>0){
				// toJumpLeft sets STATE_AUTO_JUMP, so this block runs once per revive.
				this.toJumpLeft();
			}else{
				this.toJumpRight();
			}
			//then the action control come out
			this.jumpUiLogic.toStateWait(1f);

		}
	}

	//角色自动跳跃执行逻辑
	private void stateAutoJumpLogic(float timePassed){
		// jumpTimeCount gives the jump its minimum 0.3 s length.
		this.jumpTimeCount+=timePassed;
		//相对前进
		this.transform.position+=new Vector3(0f,0f,MapMoveManager.Static.getMapMoveSpeed()*timePassed);

		//左右跳动
		float newPositionX=this.transform.position.x+this.jumpCurrentSpeedX*timePassed;
		// Adding the map speed on z cancels mapMoveLogic's drift. x moves at the jump speed and is
		// clamped to the road range every frame.
		if(newPositionX>playerManagerScript.getRoadScopeMax()){
			newPositionX=playerManagerScript.getRoadScopeMax();
		}else if(newPositionX<playerManagerScript.getRoadScopeMin()){
			newPositionX=playerManagerScript.getRoadScopeMin();
		}
		this.transform.position=new Vector3(newPositionX,this.transform.position.y,this.transform.position.z);


		// After 0.3 s, the jump ends once layer 0 has left the jumpDown clip. It always returns to
		// auto walk-forward; in manual control, playerControlLogic then switches to manual on the
		// next frame.
		if(this.jumpTimeCount>0.3f){
			if(playerAnimator.GetCurrentAnimatorStateInfo(0).shortNameHash!=ani_jumpDownState){
				//back to attack

				this.toStateAutoWalkForwardNotAttack();
			}
		}






	}






	/////////////////////
	//
	//锁敌战斗竟然出错，当某些状态下，必须为这些角色强制打开跟随状态
	//
	/////////////////////
	private void judgeForceFollowLogic(){
		// Only the side slots in the three lock-enemy states are checked. Force follow starts when
		// |x − middle x| exceeds followDis (1.6).
		if(playerSite==3||playerSite==2){
			//on the right and left manual part
			if(this.playerCurrentState==STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK||this.playerCurrentState==STATE_AUTO_STAND_LOCK_ENEMY_ATTACK
			                                                                    ||this.playerCurrentState==STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK){
				// The middle position is whatever the middle hero last reported in
				// toCheckPlayerPosition.
				float xabs=Mathf.Abs(this.transform.position.x-DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().x);
				if(xabs>this.followDis){
					this.toStateForceFollow();
				}
			}
		}


	}	


	/////////////////////
	//
	//特殊行为对应的逻辑
	//
	/////////////////////
	//攻击状态下积累特殊技能能量
	private void spAttackLogic(float timePassed){
		//对特殊技能进行计数
		switch(playerCurrentState){
		// Charge builds only in these nine attacking states. Moving, jumping, special-action,
		// big-skill, dead and revive states do not charge.
		case STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK:
		case STATE_AUTO_STAND_LOCK_ENEMY_ATTACK:
		case STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK:
		case STATE_MANUAL_WALK_FOREWARD_ATTACK:
		case STATE_MANUAL_STAND_ATTACK:
		case STATE_MANUAL_WALK_BACKWARD_ATTACK:
		case STATE_AUTO_WALK_FORWARD_ATTACK:
		case STATE_AUTO_STAND_ATTACK:
		case STATE_AUTO_WALK_BACKWARD_ATTACK:
			// Skill slot 101's level picks the charge time.
			int heroLevel=DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId,101);
			float spAttackNeedTime=GameValueTools.Static.getSpAttackNeedTime(heroId,heroLevel);
			// The value is not clamped and does not fire by itself. With a 5 s charge time it
			// reaches 1 after 5 s spent in attacking states, then waits for a toAttackSpJudge
			// call.
			this.currentSpValueCount+=timePassed/spAttackNeedTime;
			break;
		}


	}






	//根据地图的移动状态而逻辑移动的逻辑
	private void mapMoveLogic(float timePassed){
		
		// Every state drifts back by the map's movement each frame. Handlers that should hold
		// position relative to the map add it back.
		this.transform.position+=new Vector3(0f,0f,-MapMoveManager.Static.getMapMoveSpeed()*timePassed);
	}
	
	//跟随地图移动的逻辑
	private void moveWithMapMoveLogic(float timePassed){
		
		// The exact opposite of mapMoveLogic's shift.
		this.transform.position+=new Vector3(0f,0f,MapMoveManager.Static.getMapMoveSpeed()*timePassed);
	}



	//判断角色超出了地图的横坐标界限没有
	private void toCheckPlayerPosition(){
		// The x clamp runs after the state handler, so any handler overshoot past the road edge is
		// corrected before the position is reported.
		float currentPositionX=this.transform.position.x;
		if(currentPositionX>playerManagerScript.getRoadScopeMax()){
			this.transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),this.transform.position.y,this.transform.position.z);
		}else if(currentPositionX<playerManagerScript.getRoadScopeMin()){
			this.transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),this.transform.position.y,this.transform.position.z);
		}


		//然后告诉位置逻辑控制器自己现在坐标
		switch(this.playerSite){
		// Sites 1 to 3 publish their position for the other heroes' follow, spacing and
		// force-follow checks. Site 0 (dead) publishes nothing.
		case 2://left
			DalmebexPlayerFormationInfo.Static.setLeftPlayerCurrentPosition(transform.position);
			break;
		case 1://middle
			DalmebexPlayerFormationInfo.Static.setMiddlePlayerCurrentPosition(transform.position);
			break;
		case 3://right
			DalmebexPlayerFormationInfo.Static.setRightPlayerCurrentPosition(transform.position);
			break;
		}
	}

	




	///////////////////////
	//
	//子弹创建相关
	//
	///////////////////////

	
	
	//子弹计时逻辑
	private void bulletCreateLogic(float timePassed){

		// The big-skill timer ticks even outside the big skill, so the first call of
		// toBigSkillEffectCreate always passes its gate.
		this.bulletCreateTime1+=timePassed;
		this.bulletCreateTime2+=timePassed;

		this.bulletBigSkillCreateTime+=timePassed;
	}


	//发出战士的x 特殊攻击技能
	private void toCreateEffectXuLi(){
		// Runs 0.05 s after toAttackSpJudge. It skips the charge effect if a big skill or death
		// started in between.
		if(this.playerCurrentState==STATE_BIG_SKILL_ACTION){
			return;
		}
		if(this.playerCurrentState==STATE_DEAD){
			return;
		}
		

		// The effect is spawned 0.4 up and 0.2 back from the hero and parented to it, so it moves
		// with the hero.
		var thisEffectXuLi=(GameObject)Instantiate(effectXuli);
		
		thisEffectXuLi.transform.position=this.transform.position+new Vector3(0f,0.4f,-0.2f);
		thisEffectXuLi.transform.parent=this.transform;
		thisEffectXuLi.transform.rotation=Quaternion.Euler(new Vector3(0,0,0));
	}

	//初始化战士的x特殊技能
	private void toCreateEffectSpAttack(){

		// Runs 1.2 s after toAttackSpJudge. During a big skill it only reopens the READY gate,
		// keeping currentSpValueCount, so a later toAttackSpJudge can fire again.
		if(this.playerCurrentState==STATE_BIG_SKILL_ACTION){
			//结束特殊技能
			this.spStateNow=this.SP_ATTACK_STATE_READY;
			return;
		}
		if(this.playerCurrentState==STATE_DEAD){
			return;
		}
		

		//特殊技能以零爆击率攻击子弹互相抵消逻辑
		if(Random.Range(0f,100f)/100f<this.heroValueInfo.getSpAttackDeleteBulletPercent()){
			// Random.Range(0,100)/100 gives a value in 0..1. A delete-bullet percent of 0.3
			// therefore clears all enemy bullets about 30% of the time.
			EnemyBulletCreator.Static.toClearAllBullet();
		}

		//回归蓄力值0
		this.currentSpValueCount=0f;
		this.spStateNow=this.SP_ATTACK_STATE_READY;


		// The state is written directly without touching the animator bools. The two
		// special-action clips are requested instead, and movement with the map stays on until
		// toSpBeginStand.
		this.playerCurrentState=STATE_SP_ACTION;
		this.isSpCanMove=true;
		this.playerAnimator.Play(this.ani_spActionDown);
		this.playerAnimator.Play(this.ani_spActionUp);


		//初始化自动发射子弹的相关数值
		this.spBulletAngle=0f;
		// Each left or right special bullet adds 5 to the launch angle, starting from 0.
		this.spBulletEachAddAngle=5f;

		//角色故事猪特殊cue
		zhuZhuXiaMusic.Static.toPlayZzxstunt();



	}

	//特殊技能是否已经蓄力到为1
	public void toAttackSpJudge(){

		//注意一个角色不能多次使用特殊技能
		if(this.currentSpValueCount>=1f&&this.spStateNow==this.SP_ATTACK_STATE_READY){
			//关上那到门
			spStateNow=SP_ATTACK_STATE_XULI;
			// Requires a full charge and the READY gate. The gate closes at once, the charge
			// effect follows after 0.05 s and the skill itself after 1.2 s.
			Invoke("toCreateEffectXuLi",middleFollowNeedTime);
			Invoke("toCreateEffectSpAttack",1.2f);
		}
	}

	//1号子弹的创建时间
	public void toCreateBullet1(){
		//1号子弹创建时间控制逻辑
		if(this.bulletCreateTime1<0.1f){
			// Calls less than 0.1 s apart are dropped, capping this bullet at about 10 shots per
			// second.
			return;
		}
		// The timer resets only when a shot actually fires.
		this.bulletCreateTime1=0f;


		this.toCreateBulletType1A();

	}

	//2号子弹的创建时间
	public void toCreateBullet2(){
		// The same 0.1 s gate as bullet 1, but with its own timer, so both types can fire in the
		// same frame.
		if(this.bulletCreateTime2<0.1f){
			return;
		}
		this.bulletCreateTime2=0f;




		this.toCreateBulletType2A();
	}





	//发出战士直线子弹A
	public void toCreateBulletType1A(){

		// Only the middle slot plays the attack sound, so three heroes firing at once play it
		// once.
		if(this.playerSite==1){
			//发一次声音就好
			zhuZhuXiaMusic.Static.toPlayZzxatk();
		}
		//创建的具体逻辑
		Vector3 enemyPosition=new Vector3(this.transform.position.x+BULLET_1_CREATE_POSITION_X+UnityEngine.Random.Range(-0.3f,0.3f),transform.position.y+BULLET_1_CREATE_POSITION_Y+UnityEngine.Random.Range(0f,1.0f),this.transform.position.z+BULLET_1_CREATE_POSITION_Z+20f);
		// A real enemy target replaces the jittered straight-ahead aim point.
		if(EnemyInfoManager.Static.isHaveEnemyTarget(this.transform.position)){
			enemyPosition=EnemyInfoManager.Static.getEnemyTarget(this.transform.position);
		}
		//----------计算暴击--------------
		bool isFalsify=false;
		// Crit roll: a crit percent of 0.25 flags about a quarter of shots. The flag is passed to
		// the bullet creator.
		if(Random.Range(0f,100f)/100f<this.heroValueInfo.getCritPercent()){
			isFalsify=true;
		}
		
		if(playerManagerScript.Static.getIsAutoControl()){
			PlayerBulletCreator.Static.toCreateBulletHero01Left(new Vector3(this.transform.position.x+BULLET_1_CREATE_POSITION_X,transform.position.y+BULLET_1_CREATE_POSITION_Y,this.transform.position.z+BULLET_1_CREATE_POSITION_Z),enemyPosition,heroValueInfo.getAttackValue(),heroId,isFalsify);
		}else{
			PlayerBulletCreator.Static.toCreateBulletHero01Left(new Vector3(this.transform.position.x+BULLET_1_CREATE_POSITION_X,transform.position.y+BULLET_1_CREATE_POSITION_Y,this.transform.position.z+BULLET_1_CREATE_POSITION_Z),enemyPosition,heroValueInfo.getAttackValue(),heroId,isFalsify);
		}

	}

	private void toCreateBulletType2A(){


		if(this.playerSite==1){
			//发一次声音就好
			zhuZhuXiaMusic.Static.toPlayZzxatk();
		}

		Vector3 enemyPosition=new Vector3(this.transform.position.x+BULLET_2_CREATE_POSITION_X+UnityEngine.Random.Range(-0.3f,0.3f),transform.position.y+BULLET_2_CREATE_POSITION_Y+UnityEngine.Random.Range(0f,1.0f),this.transform.position.z+BULLET_2_CREATE_POSITION_Z+20f);
		if(EnemyInfoManager.Static.isHaveEnemyTarget(this.transform.position)){
			enemyPosition=EnemyInfoManager.Static.getEnemyTarget(this.transform.position);
		}
		//----------计算暴击--------------
		bool isFalsify=false;
		if(Random.Range(0f,100f)/100f<this.heroValueInfo.getCritPercent()){
			isFalsify=true;
		}
		
		if(playerManagerScript.Static.getIsAutoControl()){
			PlayerBulletCreator.Static.toCreateBulletHero01Right(new Vector3(this.transform.position.x+BULLET_2_CREATE_POSITION_X,transform.position.y+BULLET_2_CREATE_POSITION_Y,this.transform.position.z+BULLET_2_CREATE_POSITION_Z),enemyPosition,heroValueInfo.getAttackValue(),heroId,isFalsify);
		}else{
			PlayerBulletCreator.Static.toCreateBulletHero01Right(new Vector3(this.transform.position.x+BULLET_2_CREATE_POSITION_X,transform.position.y+BULLET_2_CREATE_POSITION_Y,this.transform.position.z+BULLET_2_CREATE_POSITION_Z),enemyPosition,heroValueInfo.getAttackValue(),heroId,isFalsify);
		}

	}



	

	//角色碰撞敌人子弹后的判定逻辑
	public void toColliderJump(Collider other){
		
		// Hits are ignored during a big skill, death, a jump or a revive.
		if(this.playerCurrentState==STATE_BIG_SKILL_ACTION){
			return;
		}
		if(this.playerCurrentState==STATE_DEAD){
			return;
		}
		if(this.playerCurrentState==STATE_AUTO_JUMP){
			return;
		}
		if(this.playerCurrentState==STATE_REVIVE){
			return;
		}

		//获取敌人子弹的值
		EnemyBulletInfo enemyBulletInfo=other.gameObject.GetComponent<EnemyBulletInfo>();

		// In auto control, with the jump UI in state 1 and a state that judgeIsCanJump allows, the
		// hero always dodges away from the bullet's x instead of taking damage.
		if(this.jumpUiLogic.getCurrentState()==1&&playerManagerScript.Static.getIsAutoControl()&&this.judgeIsCanJump()){
			//jump out

			if(other.transform.position.x>this.transform.position.x){
				this.toJumpLeft();

			}else{
				this.toJumpRight();

			}

			//执行跳出去的逻辑
			this.jumpUiLogic.toStateWait(1f);

		}else{
			//防止跳出逻辑
			if(Random.Range(0f,100f)/100f<this.heroValueInfo.getJumpCompletePercent()){
				// Otherwise a jump-complete roll can still dodge. For example, a percent of 0.1
				// dodges about 10% of these hits, and a dodged bullet is not passed to
				// PlayerBulletColliderManager.
				if(other.transform.position.x>this.transform.position.x){
					this.toJumpLeft();
					
				}else{
					this.toJumpRight();
					
				}
				//执行跳出去的逻辑
				this.jumpUiLogic.toStateWait(1f);
				return;
			}

			//得到自己受到的攻击伤害
			float enemyBulletPower=enemyBulletInfo.power;
			// Damage is the bullet's power scaled by the five-element rule against ownFiveElement,
			// then multiplied by the wound percent. If the element rule turns 100 into 120 and the
			// wound percent is 0.8, the hero loses 96 HP.
			int enemyBulletElementValue=enemyBulletInfo.elementValue;
			//从五行计算出自己受到的伤害
			var realHurtValue=FiveElementsManager.Static.getAttackValue(enemyBulletPower,enemyBulletElementValue,ownFiveElement);

			//伤口系数
			realHurtValue*=heroValueInfo.getWoundPercent();

			// HP may go negative here. The lethal branch below sets it to full or to 0.
			heroValueInfo.setCurrentHp(heroValueInfo.getCurrentHp()-realHurtValue);
			// Only hits that were not dodged reach the bullet collider manager.
			PlayerBulletColliderManager.Static.toHandleEnemyBulletCollider(other);

			// At 0 HP or below, an equipment revive restores full HP and plays the revive. Without
			// one, HP is set to 0 and the hero dies.
			if(heroValueInfo.getCurrentHp()<=0f){
				//如果有可能复活的就复活
				if(this.heroExtraEquipment.judgeIsCanRevive()){
					//恢复满血
					heroValueInfo.setCurrentHp(heroValueInfo.getTotalHp());
					// The UI gets HP as a fraction of total HP.
					playerUiManager.Static.toSetPlayerUiHp(playerSite,heroValueInfo.getCurrentHp()/heroValueInfo.getTotalHp());
					//复活
					this.toStateRevive();

				}else{
					//没有可能复活
					//死亡修正血槽值为0
					heroValueInfo.setCurrentHp(0f);
					playerUiManager.Static.toSetPlayerUiHp(playerSite,heroValueInfo.getCurrentHp()/heroValueInfo.getTotalHp());
					//死亡
					this.toStateDead();

				}

			}else{
				//没死掉修正血槽
				playerUiManager.Static.toSetPlayerUiHp(playerSite,heroValueInfo.getCurrentHp()/heroValueInfo.getTotalHp());
				//影响角色受击后的行为逻辑
				this.receiveMessageHurt();

				//角色受击声
				zhuZhuXiaMusic.Static.toPlayZzxhurt();

			}

		}




	}



	//向左跳出去的逻辑
	private void toJumpLeft(){

		//jump logic
		//修改状态
		zhuZhuXiaMusic.Static.toPlayzzxjump();
		// The state is set before the speed, and toStateAutoJump resets the jump timer.
		this.toStateAutoJump();
		// Leftward speed is -1.2 × 0.6..1.4, i.e. between -0.72 and -1.68 u/s.
		this.jumpCurrentSpeedX=-this.jumpSpeedX*Random.Range(0.6f,1.4f);

	}

	//向右跳出去的逻辑
	private void toJumpRight(){
		
		//jump logic
		//修改状态
		zhuZhuXiaMusic.Static.toPlayzzxjump();
		this.toStateAutoJump();
		this.jumpCurrentSpeedX=this.jumpSpeedX*Random.Range(0.6f,1.4f);
		
	}

	//判断角色是否能够使用跳跃逻辑
	private bool judgeIsCanJump(){
		// Dodging is allowed in every auto state, including force follow and the special action.
		// Manual states are not listed.
		if(this.playerCurrentState==STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP){
			return true;
		}else if(this.playerCurrentState==STATE_AUTO_WALK_FORWARD_NOT_ATTACK){
			return true;
		}else if(this.playerCurrentState==STATE_AUTO_WALK_FORWARD_ATTACK){
			return true;
		}else if(this.playerCurrentState==STATE_AUTO_STAND_NOT_ATTACK){
			return true;
		}else if(this.playerCurrentState==STATE_AUTO_STAND_ATTACK){
			return true;
		}else if(this.playerCurrentState==STATE_AUTO_WALK_BACKWARD_NOT_ATTACK){
			return true;
		}else if(this.playerCurrentState==STATE_AUTO_WALK_BACKWARD_ATTACK){
			return true;
		}else if(this.playerCurrentState==STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK){
			return true;
		}else if(this.playerCurrentState==STATE_AUTO_STAND_LOCK_ENEMY_ATTACK){
			return true;
		}else if(this.playerCurrentState==STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK){
			return true;
		}else if(this.playerCurrentState==STATE_AUTO_FORCE_FOLLOW){
			return true;
		}else if(this.playerCurrentState==STATE_SP_ACTION){
			return true;
		}

		return false;

	}


	//同一地图进入下一关
	public void toGameStartNextStageSameMap(){
		// All three start entry points reset the state, fetch fresh equipment, rebuild stats at
		// full HP and run the stage-begin hook, in that order.
		this.toStateAutoWalkForwardNotAttack();
		this.resetHeroExtraEquipment();
		this.initHeroValueInfo();
		this.receiveMessageStageBegin();
	}

	//引导移动时候开始
	public void toGameTeachingMove(){
		this.toStateAutoWalkForwardNotAttack();
		this.resetHeroExtraEquipment();
		this.initHeroValueInfo();
		this.receiveMessageStageBegin();
	}

	//游戏开始
	public void toGameStart(){
		// toGameStart also requests the walk and run clips first. The other two start entry points
		// skip that.
		this.playerAnimator.Play(this.ani_walkState);
		this.playerAnimator.Play(this.ani_runState);
		this.toStateAutoWalkForwardNotAttack();
		this.resetHeroExtraEquipment();
		this.initHeroValueInfo();
		this.receiveMessageStageBegin();
	}

	//回满血
	public void toFullPlayerHp(){
		// Needs initHeroValueInfo to have run. The UI is updated with the HP fraction, 1.0 here.
		this.heroValueInfo.setCurrentHp(this.heroValueInfo.getTotalHp());
		playerUiManager.Static.toSetPlayerUiHp(this.playerSite,this.heroValueInfo.getCurrentHp()/this.heroValueInfo.getTotalHp());
	}

	//上下半身行走动画同步
	private void walkAnimationSpeedAdjust(){
		// Only when layer 0 plays walk and layer 1 plays run are the two compared.
		if(this.playerAnimator.GetCurrentAnimatorStateInfo(0).shortNameHash==this.ani_walkState){
			if(this.playerAnimator.GetCurrentAnimatorStateInfo(1).shortNameHash==this.ani_runState){
				// normalizedTime includes completed loops. For example, 2.35 against 2.10 differs
				// by 0.25, more than 0.1, so layer 1 restarts at layer 0's 2.35.
				float timeDifference=Mathf.Abs(this.playerAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime-this.playerAnimator.GetCurrentAnimatorStateInfo(1).normalizedTime);
				if(timeDifference>0.1f){
					this.playerAnimator.Play(this.ani_runState,1,this.playerAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime);
				}
			}
		}
	}

	//上下半身攻击动画同步
	private void attackAnimationSpeedAdjust(){
	}

	//特殊技能动作结束
	public void toSpActionEnd(){
		// Only acts during the special action. It returns to lock walk-forward in auto control or
		// manual walk-forward otherwise.
		if(this.playerCurrentState==STATE_SP_ACTION){
			this.playerAnimator.Play("walk");
			this.playerAnimator.Play("attack");
			if(playerManagerScript.Static.getIsAutoControl()){
				this.toStateAutoLockEnemyWalkForward();
			}else{
				this.toStateManualWalkForewardAttack();
			}
		}
	}

	//特殊技能中站定
	public void toSpBeginStand(){
		// From here on, stateSpActionLogic stops cancelling map drift.
		if(this.playerCurrentState==STATE_SP_ACTION){
			this.isSpCanMove=false;
		}
	}

	//发出特殊技能左侧子弹
	public void toCreateSpBulletL(){
		// The default aim is straight ahead: 0.4 up and 20 forward.
		Vector3 enemyPosition=new Vector3(this.transform.position.x,this.transform.position.y+0.4f,this.transform.position.z+20f);
		if(EnemyInfoManager.Static.isHaveEnemyTarget(this.transform.position)){
			Vector3 targetPosition=EnemyInfoManager.Static.getEnemyTarget(this.transform.position);
			// A target higher than that default takes over the aim's y and z, while the aim keeps
			// the hero's own x.
			if(targetPosition.y>enemyPosition.y){
				enemyPosition=new Vector3(enemyPosition.x,targetPosition.y,targetPosition.z);
			}
		}
		// Skill slot 1's level sets the power rate that multiplies attack for special bullets.
		int heroLevel=DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId,1);
		float spPowerRate=GameValueTools.Static.getTeShuJiPowerRate(heroId,heroLevel);
		PlayerBulletCreator.Static.toCreateBulletHero01SpL(new Vector3(this.transform.position.x,this.transform.position.y+0.4f,this.transform.position.z+0.5f),enemyPosition,this.spBulletAngle,this.heroValueInfo.getAttackValue()*spPowerRate,heroId);
		// The shared angle grows after each shot, so left and right bullets fan out together.
		this.spBulletAngle+=this.spBulletEachAddAngle;
	}

	//发出特殊技能右侧子弹
	public void toCreateSpBulletR(){
		// Same aim rule and power as the left bullet, but sent to the right-side creator.
		Vector3 enemyPosition=new Vector3(this.transform.position.x,this.transform.position.y+0.4f,this.transform.position.z+20f);
		if(EnemyInfoManager.Static.isHaveEnemyTarget(this.transform.position)){
			Vector3 targetPosition=EnemyInfoManager.Static.getEnemyTarget(this.transform.position);
			if(targetPosition.y>enemyPosition.y){
				enemyPosition=new Vector3(enemyPosition.x,targetPosition.y,targetPosition.z);
			}
		}
		int heroLevel=DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId,1);
		float spPowerRate=GameValueTools.Static.getTeShuJiPowerRate(heroId,heroLevel);
		PlayerBulletCreator.Static.toCreateBulletHero01SpR(new Vector3(this.transform.position.x,this.transform.position.y+0.4f,this.transform.position.z+0.5f),enemyPosition,this.spBulletAngle,this.heroValueInfo.getAttackValue()*spPowerRate,heroId);
		this.spBulletAngle+=this.spBulletEachAddAngle;
	}




	/////////////////////
	//
	//自己状态切换逻辑
	//
	/////////////////////

	private void toStateManualWalkForewardAttack(){
		// Each toState* method writes the code and then sets all five animator bools (isToStand,
		// isToWalk, isToBackward, isToAttack, isToRun) together, so the animator graph follows the
		// logic state. Places that write playerCurrentState directly handle the animator
		// themselves.
		this.playerCurrentState=STATE_MANUAL_WALK_FOREWARD_ATTACK;
		//Animator bind to different parameter
		this.playerAnimator.SetBool("isToStand",false);
		this.playerAnimator.SetBool("isToWalk",true);
		this.playerAnimator.SetBool("isToBackward",false);
		this.playerAnimator.SetBool("isToAttack",true);
		this.playerAnimator.SetBool("isToRun",false);
	}


	private void toStateManualWalkForewardNotAttack(){
		this.playerCurrentState=STATE_MANUAL_WALK_FOREWARD_NOT_ATTACK;
		//Animator bind to different parameter
		this.playerAnimator.SetBool("isToStand",false);
		this.playerAnimator.SetBool("isToWalk",true);
		this.playerAnimator.SetBool("isToBackward",false);
		this.playerAnimator.SetBool("isToAttack",false);
		this.playerAnimator.SetBool("isToRun",true);
	}


	private void toStateManualStandNotAttack(){
		this.playerCurrentState=STATE_MANUAL_STAND_NOT_ATTACK;
		//Animator bind to different parameter
		this.playerAnimator.SetBool("isToStand",true);
		this.playerAnimator.SetBool("isToWalk",false);
		this.playerAnimator.SetBool("isToBackward",false);
		this.playerAnimator.SetBool("isToAttack",false);
		this.playerAnimator.SetBool("isToRun",true);
	}

	private void toStateManualStandAttack(){
		this.playerCurrentState=STATE_MANUAL_STAND_ATTACK;
		//Animator bind to different parameter
		this.playerAnimator.SetBool("isToStand",true);
		this.playerAnimator.SetBool("isToWalk",false);
		this.playerAnimator.SetBool("isToBackward",false);
		this.playerAnimator.SetBool("isToAttack",true);
		this.playerAnimator.SetBool("isToRun",false);
	}

	private void toStateManualWalkBackwardAttack(){
		this.playerCurrentState=STATE_MANUAL_WALK_BACKWARD_ATTACK;
		//Animator bind to different parameter
		this.playerAnimator.SetBool("isToStand",false);
		this.playerAnimator.SetBool("isToWalk",false);
		this.playerAnimator.SetBool("isToBackward",true);
		this.playerAnimator.SetBool("isToAttack",true);
		this.playerAnimator.SetBool("isToRun",false);
	}

	private void toStateManualWalkBackwardNotAttack(){
		this.playerCurrentState=STATE_MANUAL_WALK_BACKWARD_ATTACK;
		//Animator bind to different parameter
		this.playerAnimator.SetBool("isToStand",false);
		this.playerAnimator.SetBool("isToWalk",false);
		this.playerAnimator.SetBool("isToBackward",true);
		this.playerAnimator.SetBool("isToAttack",false);
		this.playerAnimator.SetBool("isToRun",true);
	}

	private void toStateAutoWalkForwardNotAttack(){
		// Entered on game start, at stage changes, when enemies leave range, and after jumps,
		// revives and a switch to auto control.
		this.playerCurrentState=STATE_AUTO_WALK_FORWARD_NOT_ATTACK;
		//Animator bind to different parameter
		this.playerAnimator.SetBool("isToStand",false);
		this.playerAnimator.SetBool("isToWalk",true);
		this.playerAnimator.SetBool("isToBackward",false);
		this.playerAnimator.SetBool("isToAttack",false);
		this.playerAnimator.SetBool("isToRun",true);
	}


	//自动逻辑向前走特殊行为
	private void toStateAutoWalkForwardNotAttackSp(){
		// Same animator set as the not-attack walk, so the move to the pinned variant is not
		// visible in the animator.
		this.playerCurrentState=STATE_AUTO_WALK_FORWARD_NOT_ATTACK_SP;
		//Animator bind to different parameter
		this.playerAnimator.SetBool("isToStand",false);
		this.playerAnimator.SetBool("isToWalk",true);
		this.playerAnimator.SetBool("isToBackward",false);
		this.playerAnimator.SetBool("isToAttack",false);
		this.playerAnimator.SetBool("isToRun",true);
	}	

	private void toStateAutoWalkForwardAttack(){
		this.playerCurrentState=STATE_AUTO_WALK_FORWARD_ATTACK;
		//Animator bind to different parameter
		this.playerAnimator.SetBool("isToStand",false);
		this.playerAnimator.SetBool("isToWalk",true);
		this.playerAnimator.SetBool("isToBackward",false);
		this.playerAnimator.SetBool("isToAttack",true);
		this.playerAnimator.SetBool("isToRun",false);
	}


	private void toStateAutoStandNotAttack(){
		this.playerCurrentState=STATE_AUTO_STAND_NOT_ATTACK;
		//Animator bind to different parameter
		this.playerAnimator.SetBool("isToStand",true);
		this.playerAnimator.SetBool("isToWalk",false);
		this.playerAnimator.SetBool("isToBackward",false);
		this.playerAnimator.SetBool("isToAttack",false);
		this.playerAnimator.SetBool("isToRun",true);
	}	

	private void toStateAutoStandAttack(){
		this.playerCurrentState=STATE_AUTO_STAND_ATTACK;
		//Animator bind to different parameter
		this.playerAnimator.SetBool("isToStand",true);
		this.playerAnimator.SetBool("isToWalk",false);
		this.playerAnimator.SetBool("isToBackward",false);
		this.playerAnimator.SetBool("isToAttack",true);
		this.playerAnimator.SetBool("isToRun",false);
	}


	private void toStateAutoWalkBackwardNotAttack(){
		this.playerCurrentState=STATE_AUTO_WALK_BACKWARD_NOT_ATTACK;
		//Animator bind to different parameter
		this.playerAnimator.SetBool("isToStand",false);
		this.playerAnimator.SetBool("isToWalk",false);
		this.playerAnimator.SetBool("isToBackward",true);
		this.playerAnimator.SetBool("isToAttack",false);
		this.playerAnimator.SetBool("isToRun",true);
	}	

	private void toStateAutoWalkBackwardAttack(){
		this.playerCurrentState=STATE_AUTO_WALK_BACKWARD_ATTACK;
		//Animator bind to different parameter
		this.playerAnimator.SetBool("isToStand",false);
		this.playerAnimator.SetBool("isToWalk",false);
		this.playerAnimator.SetBool("isToBackward",true);
		this.playerAnimator.SetBool("isToAttack",true);
		this.playerAnimator.SetBool("isToRun",false);
	}	

	private void toStateAutoLockEnemyWalkForward(){
		// Lock walk-forward plays walk plus attack and is also where the special action and force
		// follow finish.
		this.playerCurrentState=STATE_AUTO_WALK_FORWARD_LOCK_ENEMY_ATTACK;
		//Animator bind to different parameter
		this.playerAnimator.SetBool("isToStand",false);
		this.playerAnimator.SetBool("isToWalk",true);
		this.playerAnimator.SetBool("isToBackward",false);
		this.playerAnimator.SetBool("isToAttack",true);
		this.playerAnimator.SetBool("isToRun",false);
	}	

	private void toStateAutoLockEnemyStand(){
		//主要用来判断 需要纠正修理的状态
		if(!this.isNeerPlayerSitePosition()){
			// The switch is refused unless the hero's z is within 0.2 of its auto slot. Callers
			// then stay in their current state, and the same check runs again on the next frame.
			return;
		}


		// Lock stand plays stand plus attack.
		this.playerCurrentState=STATE_AUTO_STAND_LOCK_ENEMY_ATTACK;
		//Animator bind to different parameter
		this.playerAnimator.SetBool("isToStand",true);
		this.playerAnimator.SetBool("isToWalk",false);
		this.playerAnimator.SetBool("isToBackward",false);
		this.playerAnimator.SetBool("isToAttack",true);
		this.playerAnimator.SetBool("isToRun",false);
	}	

	private void toStateAutoLockEnemyWalkBackward(){
		this.playerCurrentState=STATE_AUTO_WALK_BACKWARD_LOCK_ENEMY_ATTACK;
		//Animator bind to different parameter
		this.playerAnimator.SetBool("isToStand",false);
		this.playerAnimator.SetBool("isToWalk",false);
		this.playerAnimator.SetBool("isToBackward",true);
		this.playerAnimator.SetBool("isToAttack",true);
		this.playerAnimator.SetBool("isToRun",false);
	}	

	//强制跟随状态
	private void toStateForceFollow(){
		// Force follow keeps attacking while it runs to catch the middle hero.
		this.playerCurrentState=STATE_AUTO_FORCE_FOLLOW;
		//Animator bind to different parameter
		this.playerAnimator.SetBool("isToStand",false);
		this.playerAnimator.SetBool("isToWalk",true);
		this.playerAnimator.SetBool("isToBackward",false);
		this.playerAnimator.SetBool("isToAttack",true);
		this.playerAnimator.SetBool("isToRun",false);
	}	

	/////////////////////
	//
	//自动跳跃状态
	//
	/////////////////////
	//角色跳跃状态
	private void toStateAutoJump(){
		// judgeIsCanJump excludes this state, so a hit during a jump is ignored.
		this.playerCurrentState=STATE_AUTO_JUMP;

		//play the jump animation
		playerAnimator.Play(ani_jumpDownState);
		// The two jump clips are requested in turn. stateAutoJumpLogic watches for jumpDown to end
		// on layer 0.
		playerAnimator.Play(ani_jumpUpState);

		//not need to back to the attack state until some timepassed
		this.jumpTimeCount=0f;
	}




	/////////////////////
	//
	//角色死亡和复活的逻辑
	//
	/////////////////////
	//角色当前的复活状态
	private void toStateRevive(){
		
		//to disable the animator
		playerAnimator.SetBool("isToStand",false);
		// All movement bools are cleared and the animator is disabled while the state and revive
		// clips are set, then it is enabled again.
		playerAnimator.SetBool("isToWalk",false);
		playerAnimator.SetBool("isToBackward",false);
		playerAnimator.SetBool("isToAttack",false);
		playerAnimator.SetBool("isToRun",false);
		this.playerAnimator.enabled=false;
		
		// stateReviveLogic waits for layer 0 to reach normalizedTime 1 before the revive jump.
		this.playerCurrentState=STATE_REVIVE;
		playerAnimator.Play(ani_reviveDownState);
		playerAnimator.Play(ani_reviveUpState);
		
		
		//ablility back
		this.playerAnimator.enabled=true;
	}


	//角色当前的死亡状态
	private void toStateDead(){
		
		//to disable the animator
		playerAnimator.SetBool("isToStand",false);
		// Same bool clearing and disabled animator as revive, followed by the death clips.
		playerAnimator.SetBool("isToWalk",false);
		
		playerAnimator.SetBool("isToBackward",false);	
		playerAnimator.SetBool("isToAttack",false);	
		playerAnimator.SetBool("isToRun",false);
		// The death clips are requested while the animator is disabled. stateDeadLogic destroys
		// the object once the clip reaches normalizedTime 1.
		this.playerAnimator.enabled=false;
		
		//逻辑状态
		this.playerCurrentState=STATE_DEAD;
		//play the animator
		playerAnimator.Play(ani_deadDownState);
		playerAnimator.Play(ani_deadUpState);
		
		//阴影消炎
		ownShadow.SetActive(false);
		//surface
		this.jumpUiLogic.toStateHide();

		//告诉媒介自己已经死掉了
		this.playerAnimator.enabled=true;
		// UI and player manager are told of the death while playerSite still holds the real slot.
		playerUiManager.Static.toPlayerDead(this.playerSite);
		playerManagerScript.Static.toPlayerDead(this.playerSite);
		// Site 0 stops position reports, follow and spacing logic, and slot-specific aiming for
		// this hero.
		this.playerSite=0;




	}






	///////////////////////
	//
	//角色装备和数值相关
	//
	///////////////////////

	//重置自己的装备清空追加状态器
	public void resetHeroExtraEquipment(){
		// A fresh equipment object per stage. toColliderJump reads its revive check.
		this.heroExtraEquipment=HeroExtraEquipmentManager.Static.getHeroExtraEquipment(heroId);
	}

	//初始化角色数值
	public void initHeroValueInfo(){
		// Builds new stats from HeroPlayerInformationManager. All added percents start at 0.
		this.heroValueInfo=new HeroValueInfo();
		this.heroValueInfo.setHeroBasicAttack(HeroPlayerInformationManager.Static.getHeroBasicAttack(heroId));
		this.heroValueInfo.setExtraAddAttack(HeroPlayerInformationManager.Static.getHeroExtraAttack(heroId));
		this.heroValueInfo.setEffectAttackAddPercent(0.0f);
		this.heroValueInfo.setHeroBasicTotalHp(HeroPlayerInformationManager.Static.getHeroBasicTotalHp(heroId));
		this.heroValueInfo.setExtraAddHp(HeroPlayerInformationManager.Static.getHeroExtraHp(heroId));
		// Current HP is set only after base and extra HP are in place, so it matches the combined
		// total.
		this.heroValueInfo.setCurrentHp(this.heroValueInfo.getTotalHp());
		this.heroValueInfo.setAttackAnimatorSpeedBasicValue(HeroPlayerInformationManager.Static.getAttackAnimatorSpeedBasicValue(heroId));
		this.heroValueInfo.setAttackAnimatorSpeedAddPercent(HeroPlayerInformationManager.Static.getAttackAnimatorSpeedExtraValue(heroId));
		this.heroValueInfo.setCritBasicPercent(HeroPlayerInformationManager.Static.getCritBasicPercent(heroId));
		this.heroValueInfo.setCritAddPercent(HeroPlayerInformationManager.Static.getCritExtraPercent(heroId));
		this.heroValueInfo.setAngerFullBasicNeedTime(HeroPlayerInformationManager.Static.getHeroAngerFullBasicNeedTime(heroId));
		this.heroValueInfo.setAngerFullTimeSpeedAddPercent(0.0f);
		this.heroValueInfo.setSpAttackBasicNeedTime(HeroPlayerInformationManager.Static.getSpAttackBasicNeedTime(heroId));
		this.heroValueInfo.setSpAttackTimeSpeedAddPercent(0.0f);
		this.heroValueInfo.setJumpBasicNeedTime(HeroPlayerInformationManager.Static.getJumpBasicNeedTime(heroId));
		this.heroValueInfo.setJumpTimeSpeedAddPercent(0.0f);
		this.heroValueInfo.setCoinBasicValue(HeroPlayerInformationManager.Static.getCoinBasicValue(heroId));
		this.heroValueInfo.setCoinAddPercent(0.0f);
		this.heroValueInfo.setWoundBasicPercent(HeroPlayerInformationManager.Static.getWoundBasicPercent(heroId));
		this.heroValueInfo.setWoundSubPercent(0.0f);
		this.heroValueInfo.setJumpCompleteBasicPercent(HeroPlayerInformationManager.Static.getJumpCompleteBasicPercent(heroId));
		this.heroValueInfo.setJumpCompleteAddPercent(0.0f);
		this.heroValueInfo.setSpAttackDeleteBulletBasicPercent(HeroPlayerInformationManager.Static.getSpAttackDeleteBulletBasicPercent(heroId));
		this.heroValueInfo.setSpAttackDeleteBulletAddPercent(0.0f);
	}



	//设置横坐标位置判断歌角色是左右队还是中队角色
	public void setPlayerSite(int site){
		// Registers this hero's id with the player manager for the slot but does not move the
		// hero. The setPlayerSite* methods below move it but do not register.
		playerSite=site;
		//向媒介管理器报告自己的位置
		if(site==1){
			//in the middle
			playerManagerScript.Static.setPlayerMiddleHeroId(heroId);
		}else if(site==2){
			//at the left
			playerManagerScript.Static.setPlayerLeftHeroId(heroId);
		}else if(site==3){
			//on the right
			playerManagerScript.Static.setPlayerRightHeroId(heroId);
		}
	}

	//ui显示等相关逻辑
	public void setPlayerSiteMiddle(){
		// Places the hero at the middle slot's auto position.
		this.playerSite=1;
		this.transform.position=DalmebexPlayerFormationInfo.Static.getMiddleAutoPosition();
	}
	public void setPlayerSiteLeft(){
		this.playerSite=2;
		this.transform.position=DalmebexPlayerFormationInfo.Static.getLeftAutoPosition();
	}
	public void setPlayerSiteRight(){
		this.playerSite=3;
		this.transform.position=DalmebexPlayerFormationInfo.Static.getRightAutoPosition();
	}







	//关联jumpUi相关方法
	public void setJumpUi(GameObject obj){
		// Must run before anything reads jumpUiLogic: hits, revive, death, time-over and the
		// per-frame stat recount.
		this.jumpUiObject=obj;
		this.jumpUiLogic=jumpUiObject.GetComponent<playerJumpUiLogic>();
	}







	//受击影响，攻速和伤害的加成逻辑  buff类
	public class HurtAttackPowerAdd{
		/// <summary>
		/// timeCount is the seconds left and value the bonus while it lasts.
		/// </summary>
		public float timeCount;
		public float value;
		public HurtAttackPowerAdd(){
			this.timeCount=0f;
			this.value=0f;
		}
		public void runGameLogic(float timeP){
			// At or below 0 both fields reset to 0. After toEffect(0.2), the value lasts 2 s
			// (about 120 frames at 60 fps) and then drops to 0.
			this.timeCount-=timeP;
			if(this.timeCount<=0){
				this.timeCount=0;
				this.value=0f;
			}
		}
		/// <summary>
		/// A new effect replaces the value and restarts the 2 s window. Effects do not stack.
		/// </summary>
		public void toEffect(float valueP){
			this.timeCount=2f;
			this.value=valueP;
		}
	}
	/// <summary>
	/// Same 2 s countdown as the power buff.
	/// </summary>
	public class HurtAttackSpeedAdd{
		public float timeCount;
		public float value;
		public HurtAttackSpeedAdd(){
			this.timeCount=0f;
			this.value=0f;
		}
		public void runGameLogic(float timeP){
			this.timeCount-=timeP;
			if(this.timeCount<=0){
				this.timeCount=0;
				this.value=0f;
			}
		}
		public void toEffect(float valueP){
			this.timeCount=2f;
			this.value=valueP;
		}
	}
	//杀敌影响，攻速和伤害的加成逻辑  buff类
	public class KillEnemyAttackPowerAdd{
		/// <summary>
		/// Same countdown rule, triggered by kills instead of hits.
		/// </summary>
		public float timeCount;
		public float value;
		public KillEnemyAttackPowerAdd(){
			this.timeCount=0f;
			this.value=0f;
		}
		public void runGameLogic(float timeP){
			this.timeCount-=timeP;
			if(this.timeCount<=0){
				this.timeCount=0;
				this.value=0f;
			}
		}
		public void toEffect(float valueP){
			this.timeCount=2f;
			this.value=valueP;
		}
	}
	/// <summary>
	/// Same countdown rule as the kill power buff.
	/// </summary>
	public class KillEnemyAttackSpeedAdd{
		public float timeCount;
		public float value;
		public KillEnemyAttackSpeedAdd(){
			this.timeCount=0f;
			this.value=0f;
		}
		public void runGameLogic(float timeP){
			this.timeCount-=timeP;
			if(this.timeCount<=0){
				this.timeCount=0;
				this.value=0f;
			}
		}
		public void toEffect(float valueP){
			this.timeCount=2f;
			this.value=valueP;
		}
	}




	///////////////////////
	//
	//角色状态动画切换和声音播放方面逻辑
	//
	///////////////////////

	//混合动作逻辑的混合参数
	public float blendChangeSpeed=4;



	/////////////////////
	//
	//控制角色站立，只有一段站立范围，而且站立范围很小
	//
	/////////////////////
	//停止时候，距离射击点路程的差值停止线
	private float standScope=0.1f;



	//判断地图是向前移动，向后移动，或者停止不动了
	private float mapForwardSpeed=0.2f;
	/// <summary>
	/// Speeds between -0.19 and 0.2 on a moving map count as stopped in getMapState.
	/// </summary>
	private float mapBackwardSpeed=-0.19f;


	//ability of the jump
	private float jumpSpeedX=1.2f;










	///////////////////////
	//
	//特殊某個相关参数
	//
	///////////////////////

	//角色是否能强制进入跟随模式
	private float followDis=1.6f;
	/// <summary>
	/// The right slot is pushed away while within this distance of the left hero's reported
	/// position.
	/// </summary>
	private float LEFT_SITE_AND_RIGHT_SITE_MIN_DIS=0.6f;//--两侧角色碰撞的最小距离*****







	//绝招相关-------
	public void toForceMiddlePlayerAngerFull(){
		// Sets the value only. angerLogic raises isAngerFull after the cooldown on its next fill
		// step, when it sees the value at 1 or above.
		this.currentAngerValue=1f;
	}
	//待技能释放完成后，保存技能条
	public void toSaveAngerValue(){
		// Stores 1 when full, otherwise the partial value, with the player manager for this hero
		// id.
		if(this.isAngerFull){
			playerManagerScript.Static.addAngerValue(heroId,1f);
		}else{
			playerManagerScript.Static.addAngerValue(heroId,this.currentAngerValue);
		}

	}
	//设置当前angerValue，并清空冷却时间
	public void setCurrentAngerValue(float valueP){
		// With the cooldown at 0, filling resumes from valueP on the next frame.
		currentAngerValue=valueP;
		currentAngerCoolingTime=0;
	}

	//角色释放大招前的冷却时间
	float currentAngerCoolingTime=3f;


	//角色执行绝招的方法
	public void toStateBigSkill(){

		// Only death blocks the big skill. Anger is not checked here.
		if(this.playerCurrentState==STATE_DEAD){
			return;
		}

		//操作媒介管理器中的显示相关切换操作
		this.playerAnimator.Play(this.ani_bigSkillUp);
		this.playerAnimator.Play(this.ani_bigSkillDown);
		// The big-skill state blocks control switching, hits and the special-skill start until
		// toBigSkillActionEnd.
		this.playerCurrentState=STATE_BIG_SKILL_ACTION;

		// Anger restarts from 0 after a fresh 3 s cooldown. The extra effect follows after
		// ExtraEffectManager's per-hero delay.
		isAngerFull=false;
		currentAngerValue=0f;
		currentAngerCoolingTime=3f;
		//角色执行绝招时候的特效逻辑
		Invoke("playExtraEffect",ExtraEffectManager.Static.getExtraEffectDelayTime(heroId));

		//绝招声响
		zhuZhuXiaMusic.Static.toPlayZzxkill01();

	}


	//角色摄像相关逻辑
	public void toBigSkillCameraMove(){
		//时间到绝招结束调用这个方法相机立刻向前移动
		camerFollowScript.Static.toPlayerBigSkillActionEnd();
	}




	//角色执行绝招时候的子弹消息
	public void toBigSkillEffectCreate(){

		// Calls at most 0.1 s apart are dropped, so the effect spawns at most about 10 times per
		// second.
		if(this.bulletBigSkillCreateTime<=0.1f){
			return;
		}
		this.bulletBigSkillCreateTime=0f;



		// Skill slot 3's level sets the damage rate. The effect spawns at the fixed world point
		// (0,0,8), not at the hero.
		int heroLevel=DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId,3);
		float bigSkillRate=GameValueTools.Static.getBigSkillPowerRate(heroId,heroLevel);

		
		
		//创建绝招特效
		GameEffectCreator.Static.toCreateEffectHero01BigSkill(new Vector3(0,0,8),heroValueInfo.getAttackValue()*bigSkillRate);





	}


	//终止这个绝招结束了
	public void toBigSkillActionEnd(){
		// Control returns standing and attacking: lock stand in auto control, manual stand
		// otherwise.
		this.playerAnimator.Play(this.ani_standState);
		this.playerAnimator.Play(this.ani_attackState);

		// The state is written directly, not through toStateAutoLockEnemyStand, so the near-slot
		// check is skipped.
		if(playerManagerScript.Static.getIsAutoControl()){
			this.playerCurrentState=STATE_AUTO_STAND_LOCK_ENEMY_ATTACK;
			//Animator bind to different parameter
			this.playerAnimator.SetBool("isToStand",true);
			this.playerAnimator.SetBool("isToWalk",false);
			this.playerAnimator.SetBool("isToBackward",false);
			this.playerAnimator.SetBool("isToAttack",true);
			this.playerAnimator.SetBool("isToRun",false);
		}else{
			this.playerCurrentState=STATE_MANUAL_STAND_ATTACK;
			//Animator bind to different parameter
			this.playerAnimator.SetBool("isToStand",true);
			this.playerAnimator.SetBool("isToWalk",false);
			this.playerAnimator.SetBool("isToBackward",false);
			this.playerAnimator.SetBool("isToAttack",true);
			this.playerAnimator.SetBool("isToRun",false);
		}


		//修正子节点位置
		this.gameObject.transform.GetChild(0).transform.localRotation=Quaternion.Euler(Vector3.zero);
		// Child 0's local rotation and position are reset so the model lines up with the root
		// again.
		this.gameObject.transform.GetChild(0).transform.localPosition=Vector3.zero;

	}

	private void toBigSkillActionEndRecove(){
	}


	//复活后继续前进
	public void toFuHuo(){
		// Sets the same start-walking state as toGameStart, but leaves stats and equipment as they
		// are.
		this.playerAnimator.Play(this.ani_walkState);
		this.playerAnimator.Play(this.ani_runState);
		this.toStateAutoWalkForwardNotAttack();
	}




	//判断角色当前的状态可否？用来重算自己对应的值
	private void toRecalculateHeroValue(){
		/////////--------计算自己的jump效果
		//跳跃数值
		int heroLevel=DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId,2);
		// Skill slot 2's level gives the jump fill time passed to the jump UI.
		float jumpFullNeedTime=GameValueTools.Static.getJumpFullNeedTime(heroId,heroLevel);
		this.jumpUiLogic.setAddFullNeedTime(jumpFullNeedTime);
	}

	//游戏开始时候，要根据局外数据告诉角色进入游戏的初始数据
	public void receiveMessageStageBegin(){
		
		//绝招能量初始化数量；判断绝招是否一开始处于开
		bool isHaveBigSkill=false;
		//开了
		if(isHaveBigSkill){
			this.currentAngerCoolingTime=0.0f;
			this.currentAngerValue=1f;
			this.isAngerFull=true;
			playerUiManager.Static.setPlayerAngerIsFull(this.playerSite,true);
			playerUiManager.Static.toSetPlayerUiAnger(this.playerSite,this.currentAngerValue);
		}
	}
	
	//受击方面影响hp怒气条和jump的方面
	private void receiveMessageHurt(){




		//after the hurt revise wound percent
		this.toJudgeBeAttackBuffEffect();
		//判断是否有怒气条追加
		this.toJudgeBeAttackAngerAdd();
		//判断是否受击后，刷新sp
		this.toJudgeBeAttackSpPercentAdd();
		//判断是否受击后，刷新jump
		this.toJudgeBeAttackJumpPercentAdd();
	}
	///////-------------怒气台相关----------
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
	
	//当杀死一个敌人时候的处理方法
	public void receiveMessageToKillOneEnemy(){
		
		//判断是否杀敌成功，而收到效果影响，调用函数
		this.toJudgeKillEnemyBuffEffect();
		//判断是否杀敌作用于怒气条
		this.toJudgeKillEnemyAngerAdd();
		//判断是否结束特殊技能条
		this.toJudgeKillEnemySpPercentAdd();
		//判断是否杀敌作用于jumpFull条
		this.toJudgeKillEnemyJumpPercentAdd();
		//---判断是否回复hp条逻辑，杀死敌人后回复HP------X
		this.toJudgeKillEnemyHpPercentAdd();
	}
	
	
	private void toJudgeKillEnemyBuffEffect(){
	}


	//刷新基础数值
	public void toRefreshValue(){
		// Only base HP and attack are refreshed. Current HP and other stats keep their values.
		this.heroValueInfo.setHeroBasicTotalHp(HeroPlayerInformationManager.Static.getHeroBasicTotalHp(heroId));
		this.heroValueInfo.setHeroBasicAttack(HeroPlayerInformationManager.Static.getHeroBasicAttack(heroId));
	}

	//时间结束
	public void toTimeOver(){
		// Plays the death clips like toStateDead, but keeps playerSite and sends no death notices.
		playerAnimator.SetBool("isToStand",false);
		playerAnimator.SetBool("isToWalk",false);
		playerAnimator.SetBool("isToBackward",false);
		playerAnimator.SetBool("isToAttack",false);
		playerAnimator.SetBool("isToRun",false);
		this.playerAnimator.enabled=false;

		// As STATE_DEAD, stateDeadLogic destroys the object once the death clip ends on a frame
		// while the game is still playing.
		this.playerCurrentState=STATE_DEAD;
		playerAnimator.Play(ani_deadDownState);
		playerAnimator.Play(ani_deadUpState);
		this.playerAnimator.enabled=true;

		ownShadow.SetActive(false);
		this.jumpUiLogic.toStateHide();
	}

	//播放绝招附加特效
	public void playExtraEffect(){
		// The object from ExtraEffectManager is parented to the hero and placed at the hero's
		// per-hero local offset.
		GameObject extraEffect=ExtraEffectManager.Static.getExtraEffectMould(heroId);
		extraEffect.transform.parent=this.gameObject.transform;
		extraEffect.transform.localPosition=ExtraEffectManager.Static.getExtraEffectPosition(heroId);
	}












}
