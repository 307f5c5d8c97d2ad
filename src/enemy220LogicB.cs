/*
 * Drives one enemy through a state machine timed by its Animator: Start plays the debut clip, and
 * each Update runs the handler for currentState, which mostly waits for the current clip's
 * normalizedTime to reach 1 before switching. After the debut it tilts and turns toward the middle
 * player, attacks, idles, then moves left or right at random and attacks again. Player bullet
 * triggers and toBigSkillHurt lower hp, flash the model for 0.05 s and report to the boss hp
 * object. loadLevelIni and setBossHp must be called before the debut ends and before the first
 * hit, since those paths read the values they fill.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy220LogicB : MonoBehaviour {

	public const int ownFiveElement = 2;

	//动画状态
	//WaitFor显然不是一个状态，因为他没有改变
	private const int STATE_WAIT_FOR = 0;
	private const int STATE_DEBUT = 1;
	private const int STATE_ATTACK = 2;
	private const int STATE_MOVE_LEFT = 3;
	private const int STATE_MOVE_RIGHT = 4;
	private const int STATE_STAND_STILL = 5;
	//对于死亡状态，他一般不是结束时候的状态，因为结束的时候对象已经被销毁，所以死亡动画表现一般不是靠脚本
	private const int STATE_DEAD = 20;
	//会被对象池回收的状态
	private const int STATE_RECYCLE = 30;
	//当出生时候检测身体角度的状态
	private const int STATE_CHECK_BODY_ANGLE_X = 60;

	//-----------------------
	private int currentState;

	/// <summary>
	/// currentHp starts equal to totalHp and only goes down; nothing clamps it at zero, so it can
	/// end negative.
	/// </summary>
	float currentHp;
	float totalHp;

	//-----------------------
	//动画状态扭转表现优化
	private float moveAniEffectMin = 0.18f;
	/// <summary>
	/// The position only changes while the move clip's normalizedTime is inside this window, so at
	/// 0.5 the enemy slides and at 0.8 it stands still until the clip ends.
	/// </summary>
	private float moveAniEffectMax = 0.74f;

	//动画控制器
	private Animator animator;
	//不同动画状态下状态的HashId
	//出生
	private int ani_debutState = Animator.StringToHash ("debut");
	//等待
	private int ani_waitForState = Animator.StringToHash ("waitFor");
	//站立
	private int ani_idleState = Animator.StringToHash ("idle");
	//移动
	private int ani_moveState = Animator.StringToHash ("move");
	//攻击
	private int ani_attackState = Animator.StringToHash ("attack2");
	//死亡
	private int ani_deadState = Animator.StringToHash ("dead");

	//--------------------------
	//会变化的运行期变量
	//--------------------------
	public float restRotateSpeed;
	/// <summary>
	/// Pitch in degrees that the body tilts to, and the x angle that the turning handlers keep as
	/// their target.
	/// </summary>
	public float bodyAngleX;
	/// <summary>
	/// moveSpeed is units per second along x; aniMoveSpeed feeds the Animator "moveSpeed"
	/// parameter; roadDis is the margin kept from each road edge while moving; standStillSpeed
	/// feeds "idleSpeed" and scales the turn time in checkBodyAngleXLogic.
	/// </summary>
	private float moveSpeed;
	private float aniMoveSpeed;
	private float roadDis;
	private float hpRate;
	private float standStillSpeed;

	//是否受到了攻击
	private bool isBeAttack;

	//对象是否死亡
	private bool isDead;

	/// <summary>
	/// Offset handed to EnemyBulletCreator when a bullet is spawned.
	/// </summary>
	public Vector3 bulletCreateVec1;
	//子弹数据列表
	private List<int> ownBulletIndexList;
	//子弹对统
	private GameObject bulletCreater1;
	//攻击力
	private float attackValue1;

	/// <summary>
	/// Values saved from the model's material so changeShader can restore them after a hit flash.
	/// </summary>
	private float material_normal_Brigness;
	private Color material_normal_Color;
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color;

	/// <summary>
	/// Sent to the player manager when this enemy dies.
	/// </summary>
	private int heroId;

	/// <summary>
	/// Receives "setBossPercent" while hp is above zero and "setIsBossShow" false once it is not.
	/// </summary>
	private GameObject bossHp;

	/// <summary>
	/// The debut clip is started before the material is read, so initOwnShader saves the material
	/// as it is before any hit flash.
	/// </summary>
	void Start ()
	{
		isBeAttack = false;
		isDead = false;

		//获取动画控制器
		animator = gameObject.GetComponent<Animator>();
		//刚产生的时候是出生动画
		toStateDebut();
			
		//--------------------
		initOwnShader();
	}

	//--------------------
	//初始化自身材质球
	private void initOwnShader()
	{
		// Child 0 is taken as the model; every flash and restore below uses the same child.
		Transform goModel = this.transform.GetChild(0);
		material_normal_Color = goModel.GetComponent<Renderer>().material.color;
		material_normal_Brigness = goModel.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		//由于美术特征，白天的时候敌人颜色太暗，为了显示里的敌对关系，战士受击的效果增强
		material_beAttack_Color = material_normal_Color;
		// The flash color equals the normal color, so a hit only shows as this higher intensity.
		material_beAttack_Brigness = 4;
	}
	//----------------------
	//转换到待机状态
	private void toStateWaitFor()
	{
		currentState = STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}

	//转换到出生状态
	private void toStateDebut()
	{
		currentState = STATE_DEBUT;
		animator.Play(ani_debutState);
	}

	void Update ()
	{
		// While the game is not playing, both the state logic and the road clamp are skipped.
		if (!GameStateManager.Static.getIsGamePlaying ())
			return;

		runGameLogic (Time.deltaTime);

		// This clamp runs after every state's logic, so even debut and dead stay inside the full
		// road range; the move handlers apply a tighter clamp that includes roadDis.
		if(transform.position.x < playerManagerScript.getRoadScopeMin())
		{
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin(),
			                                 transform.position.y, transform.position.z);
		}
		if(transform.position.x > playerManagerScript.getRoadScopeMax())
		{
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(),
			                                 transform.position.y, transform.position.z);
		}
		
	}

	//-------------------------
	//逻辑
	//-------------------------
	void runGameLogic (float timePassed)
	{
		// A zero time step skips the frame, which also keeps timePassed / rotateTime from being
		// computed.
		if (timePassed == 0)
			return;

		// STATE_WAIT_FOR and STATE_RECYCLE fall through with no action.
		switch (currentState)
		{
		case STATE_WAIT_FOR:
			//待机的时候什么都不做
			break;
		case STATE_DEBUT:
			debutLogic(timePassed);
			break;
		case STATE_CHECK_BODY_ANGLE_X:
			checkBodyAngleXLogic(timePassed);
			break;
		case STATE_ATTACK:
			attackLogic(timePassed);
			break;
			//------------------------
		case STATE_MOVE_LEFT:
			moveLeftLogic (timePassed);
			break;
		case STATE_MOVE_RIGHT:
			moveRightLogic (timePassed);
			break;
			//-------------------------
		case STATE_STAND_STILL:
			standStillLogic(timePassed);
			break;
		case STATE_DEAD:
			deadLogic (timePassed);
			break;
		case STATE_RECYCLE:
			break;
		}
	}

	private void deadLogic(float timePassed)
	{
		AnimatorStateInfo animInfo = animator.GetCurrentAnimatorStateInfo(0);
		
		
		// The object is only destroyed once the dead clip is the current one and has played
		// through once; during the blend into it nothing happens.
		if(animInfo.shortNameHash == ani_deadState)
		{
			if(animInfo.normalizedTime >= 1)
			{
				Destroy (gameObject);
			}
		}
	}

	private void attackLogic(float timePassed)
	{
		AnimatorStateInfo animInfo = animator.GetCurrentAnimatorStateInfo(0);
		
		
		// Bullets come from the toAttack2 animation event during this clip; when the clip ends the
		// enemy goes to stand still.
		if(animInfo.shortNameHash == ani_attackState)
		{
			if(animInfo.normalizedTime >= 1)
			{
				toStateStandStill();
			}
		}
	}

	//检测身体角度逻辑
	private void checkBodyAngleXLogic(float timePassed)
	{
		AnimatorStateInfo animInfo = animator.GetCurrentAnimatorStateInfo(0);

		// The tilt grows with the idle clip's progress: with bodyAngleX 20 and normalizedTime
		// 0.25, the pitch is 5 degrees.
		float angleX = bodyAngleX * animInfo.normalizedTime;
		this.transform.rotation
			= Quaternion.Euler(new Vector3(angleX, this.transform.eulerAngles.y, this.transform.eulerAngles.z));

		// The tilt is written before this turn so the Lerp target keeps the new pitch read back
		// from the transform.
		Vector3 enemyPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();
		Quaternion bodyRotation = DalmebexMathTools.Static.getQuaternion
			(enemyPosition - this.transform.position);
		float bodyRotationY = bodyRotation.eulerAngles.y;
		
		// Turn time is the yaw gap over restRotateSpeed, times standStillSpeed: a 90 degree gap at
		// 180 per second gives 0.5 s, and 1 s with standStillSpeed 2. The gap uses raw 0 to 360
		// angles, so 350 and 10 count as 340 apart. A zero gap divides to infinity and Lerp takes
		// the full target.
		float rotateTime = Mathf.Abs (bodyRotationY - this.transform.rotation.eulerAngles.y) / restRotateSpeed;
		rotateTime = rotateTime * standStillSpeed;
		this.transform.rotation =
			Quaternion.Lerp(this.transform.rotation,
			                Quaternion.Euler(new Vector3(this.transform.rotation.eulerAngles.x
			                                             , bodyRotationY, 0)), timePassed / rotateTime);

		// Once the tilt-up idle finishes, the first attack starts.
		if(animInfo.shortNameHash == ani_idleState)
		{
			if(animInfo.normalizedTime >= 1)
			{
				toStateAttack();
			}
		}
	}

	/**
	 * 往左移动逻辑
	 * 
	 */
	private void moveLeftLogic (float timePassed)
	{
		//--------------------------
		//先旋转身体，让身体朝向玩家
		Vector3 enemyPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();
		Quaternion bodyRotation = DalmebexMathTools.Static.getQuaternion
			(enemyPosition - this.transform.position);
		float bodyRotationY = bodyRotation.eulerAngles.y;
		
		// Same turn as standing still but without the standStillSpeed factor, and aiming at the
		// full bodyAngleX pitch.
		float rotateTime = Mathf.Abs (bodyRotationY - this.transform.rotation.eulerAngles.y) / restRotateSpeed;
		this.transform.rotation =
			Quaternion.Lerp(this.transform.rotation,
			                Quaternion.Euler(new Vector3(bodyAngleX, bodyRotationY, 0)), timePassed / rotateTime);

		//--------------------------
		//以当前的速度往左移动
		Vector3 positionChangeVector = new Vector3(-1, 0, 0) * moveSpeed * timePassed;

		AnimatorStateInfo animInfo = animator.GetCurrentAnimatorStateInfo(0);

		// Movement is tied to the move clip: it ends in an attack, and in between only the window
		// frames shift the enemy.
		if(animInfo.shortNameHash == ani_moveState)
		{
			if(animInfo.normalizedTime >= 1)
			{
				toStateAttack();
			}
			else if(animInfo.normalizedTime >= moveAniEffectMin && animInfo.normalizedTime <= moveAniEffectMax)
			{
				this.transform.position += positionChangeVector;
			}
		}

		// With a road minimum of -5 and roadDis 1, x is held at -4 or more.
		if(this.transform.position.x < (playerManagerScript.getRoadScopeMin()+roadDis))
		{
			this.transform.position = new Vector3((playerManagerScript.getRoadScopeMin()+roadDis),
			                                      this.transform.position.y, this.transform.position.z);
		}
	}

	private void moveRightLogic (float timePassed)
	{
		//--------------------------
		//先旋转身体，让身体朝向玩家
		Vector3 enemyPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();
		Quaternion bodyRotation = DalmebexMathTools.Static.getQuaternion
			(enemyPosition - this.transform.position);
		float bodyRotationY = bodyRotation.eulerAngles.y;
		
		// Mirror of moveLeftLogic, turning the same way and moving toward positive x.
		float rotateTime = Mathf.Abs (bodyRotationY - this.transform.rotation.eulerAngles.y) / restRotateSpeed;
		this.transform.rotation =
			Quaternion.Lerp(this.transform.rotation,
			                Quaternion.Euler(new Vector3(bodyAngleX, bodyRotationY, 0)), timePassed / rotateTime);
		//--------------------------
		//以当前的速度往右移动
		Vector3 positionChangeVector = new Vector3(1, 0, 0) * moveSpeed * timePassed;

		AnimatorStateInfo animInfo = animator.GetCurrentAnimatorStateInfo(0);
		
		if(animInfo.shortNameHash == ani_moveState)
		{
			if(animInfo.normalizedTime >= 1)
			{
				toStateAttack();
			}
			else if(animInfo.normalizedTime >= moveAniEffectMin && animInfo.normalizedTime <= moveAniEffectMax)
			{
				this.transform.position += positionChangeVector;
			}
		}
		//判断地图边界
		if(this.transform.position.x > (playerManagerScript.getRoadScopeMax()-roadDis))
		{
			this.transform.position = new Vector3((playerManagerScript.getRoadScopeMax()-roadDis),
			                                      this.transform.position.y, this.transform.position.z);
		}
		//------------------------------
	}

	private void toStateAttack()
	{
		currentState = STATE_ATTACK;
		animator.Play(ani_attackState);
	}

	/*
	 * 出生逻辑
	 *出生后就攻击玩家
	 */
	private void debutLogic (float timePassed)
	{
		AnimatorStateInfo animInfo = animator.GetCurrentAnimatorStateInfo(0);

		// After the debut clip ends the enemy tilts and turns before it first attacks.
		if(animInfo.shortNameHash == ani_debutState)
		{
			if(animInfo.normalizedTime >= 1)
			{
				toStateCheckBodyAngleX();
			}
		}
	}

	//转换到站立地状态
	//这个状态主要用来检测移动的
	private void toStateStandStill()
	{
		currentState = STATE_STAND_STILL;
		animator.Play(ani_idleState);
		// The idle clip's speed comes from standStillSpeed, so a larger value shortens the wait
		// before moving.
		animator.SetFloat("idleSpeed",standStillSpeed);
	}

	//转换到检测身体角度状态
	private void toStateCheckBodyAngleX()
	{
		currentState = STATE_CHECK_BODY_ANGLE_X;
		// Uses the same idle clip as standing still; only the handler chosen by currentState
		// differs.
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",standStillSpeed);
	}

	private void standStillLogic (float timePassed)
	{
		Vector3 enemyPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();
		Quaternion bodyRotation = DalmebexMathTools.Static.getQuaternion
			(enemyPosition - this.transform.position);
		float bodyRotationY = bodyRotation.eulerAngles.y;

		float rotateTime = Mathf.Abs (bodyRotationY - this.transform.rotation.eulerAngles.y) / restRotateSpeed;
		this.transform.rotation =
			Quaternion.Lerp(this.transform.rotation,
			                Quaternion.Euler(new Vector3(bodyAngleX, bodyRotationY, 0)), timePassed / rotateTime);

		AnimatorStateInfo animInfo = animator.GetCurrentAnimatorStateInfo(0);

		// When the idle clip ends, a random move begins.
		if(animInfo.shortNameHash == ani_idleState)
		{
			if(animInfo.normalizedTime >= 1)
			{
				toRandomMove();
			}
		}
	}

	private void toRandomMove()
	{
		// Set once here, so it covers both move directions.
		animator.SetFloat("moveSpeed",aniMoveSpeed);

		// Values below 50 of a uniform 0 to 100 pick right, so each direction comes up about half
		// the time.
		float randomType = Random.Range(0f, 100f);
		if(randomType < 50)
		{
			toStateMoveRight();
		}
		else
		{
			toStateMoveLeft();
		}
	}

	private void toStateMoveRight()
	{
		currentState = STATE_MOVE_RIGHT;
		animator.Play(ani_moveState);
	}

	private void toStateMoveLeft()
	{
		currentState = STATE_MOVE_LEFT;
		animator.Play(ani_moveState);
	}

	/**
	 * 
	 * 状态转换到死亡
	 * 
	 */
	private void toStateDead()
	{
		//防止二次处理死亡状态导致开始死亡动画后又重新播放出生动画的问题
		if(isDead)
			return;

		// isDead is set before any return path is taken again, so the kill report, bullet stop and
		// kill count happen at most once per enemy.
		playerManagerScript.Static.receiveMessagePlayerKillSmallBoss(heroId);

		// Only the most recent bullet creator from toAttack2 is told to die.
		if(bulletCreater1 != null && bulletCreater1.activeSelf)
		{
			bulletCreater1.SendMessage("toStateDead");
		}

		isDead = true;
		currentState = STATE_DEAD;
		//死亡的时候身体方向复位
		transform.rotation = Quaternion.Euler (new Vector3 (0, transform.rotation.eulerAngles.y, 0));
		animator.Play(ani_deadState);

		//-------------------------------
		//让敌人的魔法子弹不要随着敌人的销毁而销毁
		transform.parent = null;

		//向关卡通过的管理类发送当前敌人被杀死的数量信息
		GamePassManager.Static.toKillOneEnemy ();
	}

	private void toCreaterEffectHit(Collider other)
	{
		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
	}

	private void toCreaterEffectDead(Collider other)
	{
		GameEffectCreator.Static.toCreateEffectSmite (other.transform.position);
	}

	/**
	 * 大招伤害，不会施加伤害效果
	 * */
	public void toBigSkillHurt (float valueP)
	{
		// Ignored once dead, so the boss bar and kill handling are not triggered again.
		if(isDead)
			return;
		
		toHurt (valueP);
		if(currentHp > 0)
		{
			// isBeAttack keeps a second hit from restarting the flash while one is pending;
			// changeShader clears it after 0.05 s.
			if(!isBeAttack)
			{
				isBeAttack = true;
				Transform goModel = this.transform.GetChild(0);
				goModel.GetComponent<Renderer>().material.color = material_beAttack_Color;
				goModel.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				//----------------------------------
				Invoke ("changeShader", 0.05f);
			}
		}
		else
		{
			Transform goModel = this.transform.GetChild(0);
			goModel.GetComponent<Renderer>().material.color = material_beAttack_Color;
			goModel.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
			//----------------------------------
			Invoke ("changeShader", 0.05f);
			// The killing hit always flashes, even if a flash is already pending.
			toStateDead();
		}
	}

	public void toHurt (float valueP)
	{
		// With totalHp 200 and a hit of 50, currentHp becomes 150 and the bar gets 0.75.
		currentHp -= valueP;
		if(currentHp <= 0)
		{
			this.bossHp.SendMessage ("setIsBossShow", false);
		}
		else
		{
			this.bossHp.SendMessage ("setBossPercent", currentHp / totalHp);
		}
	}

	//设置英雄id
	public void setHeroId(int valueP)
	{
		heroId = valueP;
	}

	void OnTriggerEnter (Collider other)
	{
		if(isDead)
			return;
		
		// During the first half of the debut clip all hits are ignored.
		if(currentState == STATE_DEBUT)
		{
			AnimatorStateInfo animInfo = animator.GetCurrentAnimatorStateInfo(0);
			
			if(animInfo.normalizedTime < 0.5)
			{
				return;
			}
		}
		
		// Matches any tag that contains "playerBullet".
		if (other.tag.Contains("playerBullet")) 
		{
			PlayerBulletColliderManager.Static.toHandleCollider(other, this.gameObject);
			// hp is checked after the collider manager has handled the bullet, so any damage it
			// applies counts for this test.
			if (currentHp > 0) 
			{
				//创建碰撞特效
				toCreaterEffectHit(other);
				if(!isBeAttack)
				{
					isBeAttack = true;
					Transform goModel = this.transform.GetChild(0);
					goModel.GetComponent<Renderer>().material.color = material_beAttack_Color;
					goModel.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
					//----------------------------------
					Invoke ("changeShader", 0.05f);
				}
			}
			else 
			{
				Transform goModel = this.transform.GetChild(0);
				goModel.GetComponent<Renderer>().material.color = material_beAttack_Color;
				goModel.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				//----------------------------------
				Invoke ("changeShader", 0.05f);
				//创建死亡特效
				toCreaterEffectDead(other);
				//创建死亡动画
				toStateDead();
			}
		}
	}

	private void changeShader()
	{
		// Clearing the flag lets the next hit flash again.
		isBeAttack = false;
		Transform goModel = this.transform.GetChild(0);
		goModel.GetComponent<Renderer>().material.color = material_normal_Color;
		goModel.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_normal_Brigness);
		//----------------------------------
	}

	//----------------------------------------
	//创建第一个子弹
	//创建子弹的动作会在动画中产生
	void toAttack2()
	{
		// The integer Random.Range excludes its upper bound, so the index stays within the list.
		int randomBullet1 = Random.Range (0, ownBulletIndexList.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet (this.gameObject, bulletCreateVec1, 
		                                                           ownBulletIndexList[randomBullet1], attackValue1, 2);
	}

	public void toForceDead()
	{
		if(!isDead)
		{
			// Subtracting totalHp drives any remaining hp to zero or below, which hides the boss
			// bar before the death state starts.
			toHurt (totalHp);
			//播放动画，并且让对象死亡
			toStateDead ();
		}
	}

	public void loadLevelIni(int level)
	{
		// One comma-separated row for "s220" at this level; each field is picked by the INI_
		// constants below.
		string [] arrayFabao = GameEnemyIniManager.Static.getLevelEnemy ("s220", level).Split (',');


		// Invariant culture makes the parse expect "." as the decimal separator whatever the
		// device locale.
		totalHp = float.Parse (arrayFabao [INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;
		attackValue1 = float.Parse (arrayFabao [INI_ATTACK], CultureInfo.InvariantCulture);
		standStillSpeed = float.Parse (arrayFabao [INI_STAND_STILL_SPEED], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse (arrayFabao [INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		bodyAngleX = float.Parse (arrayFabao [INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		moveSpeed = float.Parse (arrayFabao [INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		aniMoveSpeed = float.Parse (arrayFabao [INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		roadDis = float.Parse (arrayFabao [INI_ROAD_DIS], CultureInfo.InvariantCulture);

		//创建子弹位置
		float createPosX = float.Parse (arrayFabao [INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float createPosY = float.Parse (arrayFabao [INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float createPosZ = float.Parse (arrayFabao [INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1 = new Vector3(createPosX, createPosY, createPosZ);

		
		int bulletTypeCount = int.Parse (arrayFabao [INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList = new List<int>();
		for (int i = 0; i < bulletTypeCount; i++) 
		{
			// Bullet names follow the count: with a count of 2 they are fields 12 and 13.
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(arrayFabao[INI_BULLET_TYPE_COUNT + 1 + i]));
		}
	}

	public void setBossHp(GameObject obj)
	{
		this.bossHp = obj;
	}
	#region INI_PARA


	/// <summary>
	/// Column layout of the level row; fields after INI_BULLET_TYPE_COUNT hold the bullet names.
	/// </summary>
	private const int INI_HP = 0;
	private const int INI_ATTACK = 1;
	private const int INI_STAND_STILL_SPEED = 2;
	private const int INI_REST_ROTATE_SPEED = 3;
	private const int INI_BODY_ANGLE_X = 4;
	private const int INI_MOVE_SPEED = 5;
	private const int INI_ANI_MOVE_SPEED = 6;
	private const int INI_ROAD_DIS = 7;
	
	private const int INI_BULLET_POSITION_X = 8;
	private const int INI_BULLET_POSITION_Y = 9;
	private const int INI_BULLET_POSITION_Z = 10;
	
	private const int INI_BULLET_TYPE_COUNT = 11;
	#endregion
}
