/*
 * Runs one enemy as a frame-by-frame state machine. While the game is playing, Update passes the
 * frame time to runGameLogic, and its switch hands control to one per-state logic method, which
 * moves or turns the object and changes state through the toState methods. The enemy waits until
 * its z drops below waitForLength, then cycles idle → turn → move or attack → rest → idle. Player
 * bullets or the public damage calls lower currentHp, flash the material briefly, and at zero hp
 * enter the dead state, which pays rewards once and then sinks and destroys the body. loadLevelIni
 * must fill the stats before play, and setGuanKaScale should run before setHpObject because the
 * bar offset is scaled by guanKaScale.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy190LogicA : MonoBehaviour {
    
    /* 这个敌人的五行属性 火 */
    public const int ownFiveElement = 3;

    /// <summary>
    /// State codes stored in currentState and read by the switch in runGameLogic; they only need to
    /// be distinct. STATE_DISAPPEAR, declared further down, is part of the same set.
    /// </summary>
    private const int STATE_WAIT_FOR = 1;	// 等待状态
    private const int STATE_IDLE = 2;	// 发呆状态
    private const int STATE_GO_LEFT = 3; // 向左走状态
    private const int STATE_GO_RIGHT = 4; // 向右走状态
    private const int STATE_ATTACK = 5; // 发射子弹状态
    private const int STATE_REST = 6; // 休息状态
    private const int STATE_READY_GO_LEFT = 7;	// 转向向左走状态
    private const int STATE_READY_GO_RIGHT = 8;	// 转向向右走状态
    private const int STATE_READY_ATTACK = 9;	// 转向发射子弹状态
    private const int STATE_DEAD = 20;	// 死亡状态
    private const int STATE_RECYCLE = 30; // 回收状态

    /// <summary>
    /// Indexes into the comma-split config row read by loadLevelIni. Index 18 holds how many bullet
    /// types follow, and their names start at index 19, so a count of 2 reads fields 19 and 20.
    /// </summary>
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
    private const int STATE_DISAPPEAR = 40;

    /// <summary>
    /// Only the toState methods write this, and its value picks the logic method that runs each
    /// frame.
    /// </summary>
    private int currentState;	// 当前状态
	
	/* 动画组件 */
    private Animator animator;
	
	/* 移动速度 */
	public float moveSpeed = 0;
	
	/* 旋转时间统计 */
	private float rotateTimeCount = 0;
	
	/* 旋转需要的总时间 */
	private float rotateNeedTime = 0;
	
	/* 朝向转向速度 */
	public float rotateSpeed = 0;
	
	/* 开始状态的四元数 */
	private Quaternion beginQuaternion;
	
	/* 目标状态的四元数 */
	private Quaternion targetQuaternion;
	
	/* 开始等待的长度 */
	public float waitForLength = 0;

	/* 强制转向的距离 */
	public float forceTurnDis = 0;
	
	/* 休息状态计时器 */
	private float restTimeCount = 0;
	

	/* 休息状态的自动转向速度 */
	public float restRotateSpeed = 0;

	/* 攻击的概率 */
	public float attackRandom = 0;

	/* 移动状态中能够物体转向的最小和最大角度 */
	public float moveAngleScopeMin = 0;
	/// <summary>
	/// Random yaw offset from 180 degrees used when picking a walk direction: left adds it and
	/// right subtracts it. With min 20 and max 40, a left turn targets 200–220 degrees and a right
	/// turn targets 140–160.
	/// </summary>
	public float moveAngleScopeMax = 0;
	
	/* 身体绕X轴方向的倾斜角度 */
	public float bodyAngleX = 0;
	
	/* 动画在休息时静止的时间 */
	public float restTime = 0;
	
	/* 动画变量 */
    public float ani_moveSpeed;
    public float ani_attackSpeed;
    public float ani_idleSpeed;
	
	/* 当前健康点值 */
	private float currentHp;

	/* 总健康点的值 */
	private float totalHp;

	/* 攻击力 */
	private float attackValue;

	/* 是否收到攻击的布尔量 */
	private bool isBeAttack;

	/* 是否宕机的布尔量 */
	private bool isDead;
	
	/* 子弹来源位置 */
	public Vector3 bulletCreateVec1;
	
	/* 该怪物所能发射的子弹的序列 */
	private List<int> ownBulletIndexList;
	
	/* 子弹发射器1 */
	private GameObject bulletCreater1;
	
	/* 敌人血条对象 */
	private GameObject enemyHpObject;

	/* 取得自身模型的材质 */
	private Material ownTextureMaterial;

	/* 自身贴图的默认高亮度值 */
	private float material_normal_Brigness;

	/* 自身贴图的默认颜色值 */
	private Color material_normal_Color;

	/* 材质高亮度值 */
	private float material_beAttack_Brigness;
	
	/* 被攻击时贴图的颜色值 */
	private Color material_beAttack_Color;
	
	// 对应的英雄人物ID，用于得到经验
	private int heroId;
	
	/// <summary>
	/// Second child transform. loadLevelIni measures the bullet spawn offset from its position.
	/// </summary>
	private Transform attackPoint1;
	
	// 该怪物的等级
	private int ownLevel;
	
	/// <summary>
	/// Multiplies localScale and the hp bar offset, and is passed to the dead-animation effect.
	/// </summary>
	private float guanKaScale;
	
	// 移动状态的攻击前摇
	private float moveAniEffectMin = 0.29f;
	/// <summary>
	/// Window of normalized move-clip time in which the move states actually translate the body.
	/// Before 0.29 and after 0.88 of the clip, the enemy animates in place.
	/// </summary>
	private float moveAniEffectMax = 0.88f;

    /// <summary>
    /// Hashes compared with shortNameHash so a state only reads normalizedTime once the Animator
    /// reports the clip that was requested.
    /// </summary>
    private int ani_waitForState = Animator.StringToHash("waitFor");
    private int ani_idleState = Animator.StringToHash("idle");
    private int ani_moveState = Animator.StringToHash("move");
    private int ani_attackState = Animator.StringToHash("attack1");
    private int ani_deadState = Animator.StringToHash("dead");
	
	/// <summary>
	/// The animator must be fetched before toStateWaitFor, because that method calls Play on it.
	/// </summary>
	void Start() {
        isBeAttack = false;
        isDead = false;
        animator = gameObject.GetComponent<Animator>();
        toStateWaitFor();
        initOwnShader();
    }

    /// <summary>
    /// Caches the first child's normal color and brightness so changeShader can restore them after
    /// a hit flash. The hit color equals the normal color, so only the brightness, raised to 4.0,
    /// changes during the flash. Renderer.material gives this renderer its own material instance,
    /// so the flash does not touch other enemies.
    /// </summary>
    private void initOwnShader() {
        Transform tempTrans = transform.GetChild(0);
        // 取得对应的纹理材质
        ownTextureMaterial = tempTrans.GetComponent<Renderer>().material;
        material_normal_Color = tempTrans.GetComponent<Renderer>().material.color;
        material_normal_Brigness = tempTrans.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
        material_beAttack_Color = material_normal_Color;
        material_beAttack_Brigness = 4.0f;
    }
	
	/* 进入等待状态 */
	private void toStateWaitFor()
	{
		// The waitFor clip plays until waitForLogic sees z fall below waitForLength.
		currentState = STATE_WAIT_FOR;
        animator.Play(ani_waitForState);
	}
	
	
	// Update is called once per frame
	void Update () {
		
		/* 非运行状态返回 */
		if(!GameStateManager.Static.getIsGamePlaying())
			return;
		
		/* 执行游戏逻辑 */
		runGameLogic(Time.deltaTime);
		
		/* 强制将该物体的X限定在路上 */
		if(transform.position.x < playerManagerScript.getRoadScopeMin())
		{
			// Clamps x to the road range after the state logic has moved the body, so every state
			// ends each frame on the road.
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), transform.position.y, transform.position.z);
		}
		if(transform.position.x > playerManagerScript.getRoadScopeMax())
		{
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), transform.position.y, transform.position.z);
		}

        // 强制回收敌人
        if (transform.position.z < 0)
        {
            // Removes enemies that have passed z = 0 without killing them, so no rewards are paid.
            Destroy(gameObject);
        }

	}
	
	/* 逻辑引擎 */
	private void runGameLogic(float timePassed)
	{
		/* 判断是否需要执行逻辑 */
		if(timePassed == 0)
			return;
		
		// A state value with no case here leaves the enemy frozen; the dead state is handled but
		// does not move the enemy.
		switch(currentState)
		{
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
		}
	}

	/* 死亡状态下的处理函数 */
	private void deadLogic(float timePassed)
	{
		/* 判断死亡动画是否播放完毕 */
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState)
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
            {
                /* 敌机开始慢慢消失 */
                toStateDisappear();
            }
	}
	
	/* 等待状态下的逻辑 */
	private void waitForLogic(float timePassed)
	{
		/* 判断是否已经处于进入战斗阶段的位置 */
		if(transform.position.z < waitForLength)
		{
			/* 进入发呆状态 */
			toStateIdle();
		}
	}
	
	/* 进入发呆状态 */
	private void toStateIdle()
	{
		// idleLogic always chooses a new state on its first frame, so idle lasts a single frame.
		currentState = STATE_IDLE;
        animator.Play(ani_idleState);
	}
	
	/* 发呆状态下的逻辑 */
	private void idleLogic(float timePassed)
	{
		// Edge check comes first. With a road of -5..5 and forceTurnDis 1, x > 4 forces a left
		// turn and x < -4 forces a right turn. Otherwise attackRandom acts as a percent chance on
		// a 0–100 roll, and a second roll splits left and right evenly.
		float tempRandom = 0;
		
		/* 判断是否需要转向 */
		if(transform.position.x > playerManagerScript.getRoadScopeMax() - forceTurnDis)
		{
			/* 角色向右移动时处于右侧极限位置时强制向左转身 */
			toStateReadyGoLeft();
		}
		else if(transform.position.x < playerManagerScript.getRoadScopeMin() + forceTurnDis)
		{
			/* 角色向左移动时处于左侧极限位置时强制向右转身 */
			toStateReadyGoRight();
		}
		else
		{
			/* 随机数 */
			tempRandom = Random.Range(0, 100f);
			
			/* 有概率射击子弹 */
			if(tempRandom < attackRandom)
			{
				// Turns toward the middle player before shooting.
				toStateReadyAttack();
			}
			else
			{
				/* 随机选择转身方向 */
				tempRandom = Random.Range(0, 100f);
				
				// A roll below 50 turns right; the rest turn left.
				if(tempRandom < 50)
				{
					// Rolls inside the edge band never reach here, because the forced turns above
					// take priority.
					toStateReadyGoRight();
				}
				else
				{
					/* 开始朝向左侧转身移动 */
					toStateReadyGoLeft();
				}
			}
		}
	}
	
	/* 进入向左移动状态 */
	private void toStateGoLeft()
	{
		// Sets the moveSpeed animator parameter along with the move clip; that clip's
		// normalizedTime then controls both the displacement window and the end of the walk.
		currentState = STATE_GO_LEFT;
		
		/* 播放移动动画 */
        animator.Play(ani_moveState);

        /* 调整动画的播放速度 */
        animator.SetFloat("moveSpeed", ani_moveSpeed);
	}
	
	/* 进入准备向左移动状态 */
	private void toStateReadyGoLeft()
	{
		/* 初始化转动时间计数器 */
		rotateTimeCount = 0;
		
		/* 取得该物体的当前朝向 */
		float tempNow = transform.rotation.eulerAngles.y;
		
		/* 随机取得目标角度 */
		float tempAngle = 180.0f + Random.Range(moveAngleScopeMin, moveAngleScopeMax);
    
        /* 保存当前的状态 */
		beginQuaternion = transform.rotation;
        
        /* 取得目标状态的四元数 */
		targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX, tempAngle, 0));
        
        /* 取得转动所需要的时间 */
        rotateNeedTime = Mathf.Abs(tempAngle - tempNow) / rotateSpeed;
 
        /* 进入准备状态 */
        currentState = STATE_READY_GO_LEFT;
	}
	
	/* 进入准备向右侧移动状态 */
	private void toStateReadyGoRight()
	{
		/* 初始化转动时间计数器 */
		rotateTimeCount = 0;
		
		/* 取得该物体的当前朝向 */
		float tempNow = transform.rotation.eulerAngles.y;
		
		/* 随机取得目标角度 */
		float tempAngle = 180.0f - Random.Range(moveAngleScopeMin, moveAngleScopeMax);
        
        /* 保存当前的状态 */
        beginQuaternion = transform.rotation;
        		
		/* 取得目标状态的四元数 */
		targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX, tempAngle, 0));
        
        /* 取得转动所需要的时间 */
        rotateNeedTime = Mathf.Abs(tempAngle - tempNow) / rotateSpeed;
                
        /* 进入准备状态 */
        currentState = STATE_READY_GO_RIGHT;
	}
	
	/* 进入转向准备发射子弹的状态 */
	private void toStateReadyAttack()
	{
		/* 初始化转动时间计数器 */
		rotateTimeCount = 0;
		
		/* 取得该物体的当前朝向 */
		float tempNow = transform.rotation.eulerAngles.y;
		
        /* 取得当前玩家的坐标 */
		Vector3 tempPlayerPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		
		/* 取得当前角色相对自身的四元数 */
		Quaternion tempQuaternion = DalmebexMathTools.Static.getQuaternion(tempPlayerPosition - transform.position);
		
        /* 取得目标角度 */
        float tempAngle = tempQuaternion.eulerAngles.y;

        /* 保存当前的状态 */
		beginQuaternion = transform.rotation;
        
        /* 取得目标状态的四元数 */
		targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX, tempAngle, 0));
        
        /* 取得转动所需要的时间 */
        rotateNeedTime = Mathf.Abs(tempAngle - tempNow) / rotateSpeed;
        
        /* 进入准备攻击状态 */
        currentState = STATE_READY_ATTACK;
        
        // The idle clip plays while turning to face the target. The turn time is the yaw
        // difference divided by rotateSpeed: from 170 to 210 at 80 it is 0.5 s. readyAttackLogic
        // adds timePassed / 0.5 to rotateTimeCount each frame, Lerps from beginQuaternion toward
        // targetQuaternion, and calls toStateAttack once the count reaches 1. The two
        // ready-to-walk turns follow the same path.
        animator.Play(ani_idleState);
	}
	
	/* 进入向右状态 */
	private void toStateGoRight()
	{
		// Same as toStateGoLeft. Only the state code differs, and with it which side goRightLogic
		// clamps.
		currentState = STATE_GO_RIGHT;
		
		/* 播放移动动画 */
        animator.Play(ani_moveState);

        /* 调整动画的播放速度 */
        animator.SetFloat("moveSpeed", ani_moveSpeed);
	}
	
	/* 进入发射子弹状态 */
	private void toStateAttack()
	{
		/* 切换为攻击状态 */
		currentState = STATE_ATTACK;
		
        /* 播放攻击动画 */
        animator.Play(ani_attackState);

        /* 调整动画的播放速度 */
        animator.SetFloat("attackSpeed", ani_attackSpeed);
	}
	
	/* 攻击状态下的逻辑 */
	private void attackLogic(float timePassed)
	{
		/* 判断当前动画是否已经播放完毕 */
        if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState)
        {
            // The hash check above keeps a stale normalizedTime from the previous clip from ending
            // the attack early. The rest state only begins once the attack clip has fully played.
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
            {
                /* 回到休息状态 */
                toStateRest();
            }
        }
	}
	
	/* 向左移动状态下的逻辑 */
	private void goLeftLogic(float timePassed)
	{
        /* 计算这一帧移动的距离 */
        Vector3 tempMoveVec = DalmebexMathTools.Static.getVector3(0, transform.rotation.eulerAngles.y, 0) * moveSpeed * timePassed;
				
		/* 直接进行移动 */
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
		{
			// Read once and used for both the end test and the displacement window.
			float animatonTime = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			/* 如果动画播放完毕，则进入休息阶段 */
			if (animatonTime >= 1.0f)
			{
				// Ending the walk here also stops any further displacement this frame.
				toStateRest();
			}
			else if (animatonTime >= moveAniEffectMin && animatonTime <= moveAniEffectMax)
			{
				/* 否则执行位移 */
				transform.position = transform.position + tempMoveVec;
			}
		}
		
		/* 强制将该物体的X限定在路上 */
		if(transform.position.x < playerManagerScript.getRoadScopeMin())
		{
			// Only the lower bound is clamped here; Update clamps both bounds after runGameLogic
			// returns.
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), transform.position.y, transform.position.z);
		}
	}
	
	/* 向右移动状态下的逻辑 */
	private void goRightLogic(float timePassed)
	{
        /* 计算这一帧移动的距离 */
        Vector3 tempMoveVec = DalmebexMathTools.Static.getVector3(0, transform.rotation.eulerAngles.y, 0) * moveSpeed * timePassed;
				
		/* 直接进行移动 */
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
		{
			/* 如果动画播放完毕，则进入休息阶段 */
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
			{
				// The move clip's end, not a distance, decides when the walk stops.
				toStateRest();
			}
			else if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= moveAniEffectMin && animator.GetCurrentAnimatorStateInfo(0).normalizedTime <= moveAniEffectMax)
			{
				/* 否则执行位移 */
				transform.position = transform.position + tempMoveVec;
			}
		}
		
		/* 强制将该物体的X限定在路上 */
		if(transform.position.x > playerManagerScript.getRoadScopeMax())
		{
			// Mirror of goLeftLogic, clamping only the upper bound.
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), transform.position.y, transform.position.z);
		}
	}
	
	/* 进入休息状态，并停在原点，即切换默认动画 */
	private void toStateRest()
	{
		// Resetting restTimeCount here makes each rest last a full restTime after the idle clip
		// starts.
		currentState = STATE_REST;
		
		/* 切换动画至默认动画 */
        animator.Play(ani_idleState);
		
        /* 调整动画的播放速度 */
        animator.SetFloat("idleSpeed", ani_idleSpeed);
	
		/* 重置休息动画计时器 */
		restTimeCount = 0;
	}
	
	/* 休息状态下的逻辑 */
	private void restLogic(float timePassed)
	{
		/* 计算一个朝向目标人物的四元数 */
		Vector3 tempPlayerPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		// The target is recomputed every frame, so the enemy keeps tracking the moving player
		// while resting.
		Quaternion tempQuaternion = DalmebexMathTools.Static.getQuaternion(tempPlayerPosition - transform.position);
		float tempAngle = tempQuaternion.eulerAngles.y;
		// Time to close the remaining yaw gap at restRotateSpeed. With a 30 degree gap at 60
		// degrees per second it is 0.5 s, so a 0.02 s frame moves 0.04 of the way. A zero gap
		// divides to infinity, and Quaternion.Lerp clamps that fraction to 1, which lands exactly
		// on the target.
		float oneNeedTime = Mathf.Abs(tempAngle - transform.rotation.eulerAngles.y) / restRotateSpeed;
		
		/* 这一帧转向朝向目标人物的四元数 */
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, tempAngle, 0)), timePassed / oneNeedTime);
		
		/* 判断状态休息是否达到指定时间 */
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
		{
			// Time only counts once the idle clip is active, not on the frame Play was called.
			restTimeCount += timePassed;
				
			// Ends the rest once restTime has passed, and the loop starts again from idle.
			if(restTimeCount > restTime)
			{
				/* 回到发呆状态 */
				toStateIdle();
			}
		}
	}
	
	/* 准备向左逻辑 */
	private void readyGoLeftLogic(float timePassed)
	{	
		/* 计算开始旋转的时间 */
		rotateTimeCount = rotateTimeCount + timePassed / rotateNeedTime;

		/* 使用四元数的Lerp方法进行缓动 */
		Quaternion tempNewQuaternion = Quaternion.Lerp(beginQuaternion, targetQuaternion, rotateTimeCount);
		
		/* 设定四元数 */
		transform.rotation = tempNewQuaternion;
		
        /* 判断是否已经完成转向 */
        if(rotateTimeCount >= 1)
        {
			/* 进入向左状态 */
			toStateGoLeft();
        }
	}
	
	/* 准备向右逻辑 */
	private void readGoRightLogic(float timePassed)
	{
		/* 计算开始旋转的时间 */
		rotateTimeCount = rotateTimeCount + timePassed / rotateNeedTime;

		/* 使用四元数的Lerp方法进行缓动 */
		Quaternion tempNewQuaternion = Quaternion.Lerp(beginQuaternion, targetQuaternion, rotateTimeCount);
		
		/* 设定四元数 */
		transform.rotation = tempNewQuaternion;		
		
        /* 判断是否已经完成转向 */
        if(rotateTimeCount >= 1)
        {
			/* 进入向右状态 */
			toStateGoRight();
        }
	}
	
	/* 等待转向发射子弹 */
	private void readyAttackLogic(float timePassed)
	{
		/* 计算开始旋转的时间 */
		rotateTimeCount = rotateTimeCount + timePassed / rotateNeedTime;

		/* 使用四元数的Lerp方法进行缓动 */
		Quaternion tempNewQuaternion = Quaternion.Lerp(beginQuaternion, targetQuaternion, rotateTimeCount);
		
		/* 设定四元数 */
		transform.rotation = tempNewQuaternion;
				
        /* 判断是否已经完成转向 */
        if(rotateTimeCount >= 1)
        {
			/* 进入发射状态 */
			toStateAttack();
        }
	}
	
	/* 创建一个爆炸特效 */
	private void toCreaterEffectHit(Collider other){
		// Spawns the hit effect at the bullet collider's position, not at the enemy's.
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	
	/* 创建一个死亡爆炸特效 */
	private void toCreaterEffectDead(Collider other){
		// Uses the same hit effect call as toCreaterEffectHit.
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	
	// 被大招击中
	public void toBigSkillHurt(float valueP){
		// Damage after death is ignored, so the kill rewards cannot be paid twice from this path.
		if(isDead){
			return;
		}
		
		/* 宕机处理 */
		this.toHurt(valueP);
		
        /* 判断是否死亡 */
        if (currentHp > 0)
        {
            /* 产生击中颜色改变 */
            if (!isBeAttack)
            {
                // isBeAttack stops overlapping flashes; changeShader clears it after 0.05 s.
                isBeAttack = true;
                Transform childTransform = transform.GetChild(0);
                childTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
                childTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);

                // Invoke finds the method by its name string, so renaming changeShader silently
                // breaks the restore.
                Invoke("changeShader", 0.05f);
            }
        }
        else
        {
            /* 产生击中颜色改变 */
            Transform childTransform = transform.GetChild(0);
            childTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
            childTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
            Invoke("changeShader", 0.05f);

            // The lethal hit always flashes, even if a flash is already running.
            toStateDead();
        }
	}

	/* 宕机 */
	public void toHurt(float valueP)
    {
        // currentHp is not clamped and can go negative; every check elsewhere uses currentHp > 0.
        currentHp -= valueP;
        
        // Requires setHpObject to have run first. The bar receives the remaining fraction, for
        // example 30 / 120 = 0.25.
        enemyHpObject.SendMessage("setValue", currentHp / totalHp);
    }
	
	// 设置对应的英雄人物ID
	public void setHeroId(int valueP){
		// Passed with the kill message in toStateDead.
		heroId = valueP;
	}

	/* 主角碰撞检测 */
	void OnTriggerEnter(Collider other)
	{
		// Dead bodies stay solid but ignore further bullets.
		if(isDead)
			return;
		
		// Tag match uses Contains, so any tag with this text counts as a player bullet.
		if (other.tag.Contains("playerBullet"))
        {
			// The hp test below sees whatever damage this call applied to the enemy.
			PlayerBulletColliderManager.Static.toHandleCollider(other, gameObject);
			
            /* 判断是否死亡 */
            if (currentHp > 0)
            {
            	/* 创建打击特效 */
            	this.toCreaterEffectHit(other);
            	
                /* 产生击中颜色改变 */
                if (!isBeAttack)
                {
                    // Same flash guard as in toBigSkillHurt.
                    isBeAttack = true;
                    Transform childTransform = transform.GetChild(0);
                    childTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
                    childTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);

                    Invoke("changeShader", 0.05f);
                }
            }
            else
            {
                /* 产生击中颜色改变 */
                Transform childTransform = transform.GetChild(0);
                // Same lethal-hit flash as in toBigSkillHurt, followed by the dead effect.
                childTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
                childTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
                Invoke("changeShader", 0.05f);

            	/* 创建打击特效 */
            	this.toCreaterEffectDead(other);

				this.toStateDead();
            }
        }
	}
	
	/* 进入死亡状态 */
	private void toStateDead(){
		// This guard makes kill rewards, the pass counter and the bullet notification happen only
		// once per enemy.
		if(isDead)
			return;

        // heroId set through setHeroId is reported here with the death position.
        playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy(heroId, transform.position);
		
		if (bulletCreater1 != null)
		{
			if (bulletCreater1.activeSelf)
			{
				// An active bullet object created by toAttack1 is told to die along with its
				// owner.
				bulletCreater1.SendMessage("toStateDead");
			}
		}
		
		/* 掉落一个金币 */
		GameGoldCreate.Static.toCreateEnemyGold(transform.position, ownLevel);
		/* 掉落一个经验 */
		TeamManager.Static.toCreateEnemyExp(ownLevel);
		
		// Setting isDead blocks OnTriggerEnter, toBigSkillHurt, toForceDead and any second
		// toStateDead call.
		isDead = true;
		currentState = STATE_DEAD;
		
		/* 转向至地面 */
		transform.rotation = Quaternion.Euler(new Vector3(0.0f, transform.rotation.eulerAngles.y, 0.0f));

		/* 播放死亡动画 */
        animator.Play(ani_deadState);
        
        /* 脱离父节点 */
        transform.parent = null;
		
		/* 关卡记录击中一个敌人 */
		GamePassManager.Static.toKillOneEnemy();
		
		// When this is allowed, an effect replaces the body and the object is destroyed at once.
		// Otherwise deadLogic waits for the dead clip, and disappearLogic then sinks the body.
		if(GameValueTools.Static.getIsCanCreateEnemyDeadAni()){
			/* 游戏特效管理器创建一个死亡动画 */
			GameEffectCreator.Static.toCreateEnemyDeadAni(transform.position, guanKaScale, ownTextureMaterial.mainTexture);
			
			/* 移除对象 */
            Destroy(gameObject);
		}
	}
	
	/* 改变自身贴图使其恢复颜色 */
	void changeShader()
	{
		// Clearing the flag lets the next hit start a new flash.
		isBeAttack = false;
        Transform childTransform = transform.GetChild(0);
        childTransform.GetComponent<Renderer>().material.color = material_normal_Color;
        // Restores the brightness cached by initOwnShader.
        childTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_normal_Brigness);
	}
	
	/* 普通攻击，发射一发普通子弹 */
	private void toAttack1()
	{
		/* 随机取一个飞行器 */
		int tempIndex = Random.Range(0, ownBulletIndexList.Count);
		
		// Random.Range with int bounds excludes the upper bound, so any list index can be picked,
		// but the list must hold at least one entry.
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(gameObject, bulletCreateVec1, ownBulletIndexList[tempIndex], attackValue, 3);
	}
	
	/* 强制宕机 */
	public void toForceDead(){
		// Subtracts totalHp so the bar drops to zero or below before the death sequence starts.
		if(!isDead){
			toHurt(totalHp);
			toStateDead();
		}
	}
	
	/* 从配置文档中取数据 */
	public void loadLevelIni(int level){
		this.ownLevel = level;
		// Fetches this enemy's row for the given level; ownLevel also sets the gold and exp drops.
		string strTemp = GameEnemyIniManager.Static.getLevelEnemy("e190", level);
		string[] strArret = strTemp.Split(',');
		
		// Invariant culture makes "1.5" parse the same on every device locale.
		totalHp = float.Parse(strArret[INI_HP], CultureInfo.InvariantCulture);
		currentHp = this.totalHp;
		
		attackValue = float.Parse(strArret[INI_ATTACK], CultureInfo.InvariantCulture);
		attackRandom = float.Parse(strArret[INI_ATTACK_RANDOM], CultureInfo.InvariantCulture);
		
		waitForLength = float.Parse(strArret[INI_WAIT_FOR_LENGTH], CultureInfo.InvariantCulture);
		
		bodyAngleX = float.Parse(strArret[INI_ANGLE_X], CultureInfo.InvariantCulture);
		
		restTime = float.Parse(strArret[INI_REST_TIME], CultureInfo.InvariantCulture);
		moveSpeed = float.Parse(strArret[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		
		rotateSpeed = float.Parse(strArret[INI_ROTATE_SPEED], CultureInfo.InvariantCulture);
		
		restRotateSpeed = float.Parse(strArret[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		
		forceTurnDis = float.Parse(strArret[INI_FORCE_TURN_DIS], CultureInfo.InvariantCulture);
		
		moveAngleScopeMin = float.Parse(strArret[INI_MOVE_ANGLE_MIN], CultureInfo.InvariantCulture);
		moveAngleScopeMax = float.Parse(strArret[INI_MOVE_ANGLE_MAX], CultureInfo.InvariantCulture);
		
		ani_moveSpeed = float.Parse(strArret[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		ani_idleSpeed = float.Parse(strArret[INI_ANI_IDLE_SPEED], CultureInfo.InvariantCulture);
		ani_attackSpeed = float.Parse(strArret[INI_ANI_ATTACK_SPEED], CultureInfo.InvariantCulture);
		
		/* 发射子弹的方向 */
		float bulletVectorValueX1 = float.Parse(strArret[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float bulletVectorValueY1 = float.Parse(strArret[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float bulletVectorValueZ1 = float.Parse(strArret[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1 = new Vector3(bulletVectorValueX1, bulletVectorValueY1, bulletVectorValueZ1);
		
		// The spawn offset comes from the second child's world position relative to the body, with
		// the z difference taken in reverse order.
		attackPoint1 = transform.GetChild(1);
		
		/* 相对自身坐标 */
		bulletCreateVec1 = new Vector3(attackPoint1.position.x - transform.position.x, attackPoint1.position.y - transform.position.y, transform.position.z - attackPoint1.position.z);

		/* 取字符串中的数个子弹类型Index值 */
		int tempBulletIndexListCount = int.Parse(strArret[INI_BULLET_TYPE_COUNT]);
		
		/* 生成数组 */
		ownBulletIndexList = new List<int>();
		
		for(int i = 0; i < tempBulletIndexListCount; i++){
			// Each name at field 19 and after is turned into a bullet index by the bullet manager;
			// the count at field 18 is parsed without a culture.
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(strArret[19 + i]));
		}
	}
	
	/* 设置对应的关卡大小 */
	public void setGuanKaScale(float s){
		guanKaScale = s;
		// Multiplies the current scale, so calling it twice compounds: 2 then 2 gives 4 times.
		transform.localScale = transform.localScale * guanKaScale;
	}
	
	/* 设置对应的血条 */
	public void setHpObject(GameObject obj){
		enemyHpObject = obj;
		// The bar is placed 1.3 units up, scaled by guanKaScale, which is zero until
		// setGuanKaScale runs.
		enemyHpObject.SendMessage("setHpPosition", new Vector3(0, 1.3f, 0)*guanKaScale);
	}
	
	/* 准备消失 */
    private void toStateDisappear()
    {
        // disappearLogic then sinks the body by getDisappearMoveSpeed times lossyScale.y per
        // second. With a scale of 2, the object is destroyed once y falls below -2.
        currentState = STATE_DISAPPEAR;
    }
	
	/* 等待消失状态下的逻辑 */
	private void disappearLogic(float timePassed)
	{
		/* 计算这一帧的y方向移动值 */
		float tempY = timePassed * EnemyInfoManager.Static.getDisappearMoveSpeed() * transform.lossyScale.y;
		
		/* 取得自身当前位置 */
		Vector3 tempT = gameObject.transform.position;
		
		/* 修改其在Y方向的属性值，同时考虑关卡缩放比例 */
		tempT.y -= tempY;
		
		/* 设置新的位置 */
		gameObject.transform.position = tempT;
		
		/* 判断是否已经完全沉入地下 */
		if(tempT.y < -transform.lossyScale.y){
			// Sinking fully below ground clears the body without another reward, since those were
			// paid in toStateDead.
			Destroy(gameObject);
		}
	}
}
