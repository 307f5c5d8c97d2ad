/*
 * An enemy run by a state machine that advances each frame from Update. Each state waits for its
 * Animator clip on layer 0 to reach normalizedTime 1 and then hands off in this order: debut,
 * body-angle check (idle clip), attack, stand still (idle clip), a random move left or right, and
 * back to attack. Bullet triggers and the public hurt methods lower currentHp, update the boss HP
 * bar object through SendMessage and flash the first child's material for 0.05 s. At zero HP the
 * enemy enters the dead state and is destroyed once the dead clip ends. loadLevelIni fills the HP,
 * speeds and bullet data, and setBossHp supplies the bar that toHurt sends to, so both must run
 * before the enemy takes damage.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy190LogicB : MonoBehaviour
{
	/// <summary>
	/// Element value passed with every bullet that toAttack2 creates.
	/// </summary>
	public const int ownFiveElement = 3;
	
	/// <summary>
	/// moveAniEffectMin and moveAniEffectMax set the window of the move clip's normalized time in
	/// which the body actually moves. At 0.2 the enemy stays in place, and at 0.5 it moves.
	/// </summary>
	private float moveAniEffectMin = 0.29f;
	private float moveAniEffectMax = 0.88f;
	
	/// <summary>
	/// State codes read by runGameLogic. They are only tested for equality, so the gaps in the
	/// numbering do not matter.
	/// </summary>
	private const int STATE_WAIT_FOR = 0;
	private const int STATE_DEBUT = 1;
	private const int STATE_ATTACK = 2;
	private const int STATE_MOVE_LEFT = 3;
	private const int STATE_MOVE_RIGHT = 4;
	private const int STATE_STAND_STILL = 5;
	private const int STATE_DEAD = 20;
	private const int STATE_RECYCLE = 30;
	private const int STATE_CHECK_BODY_ANGLE_X = 60;
	
	/// <summary>
	/// Indexes into the comma-separated config row read in loadLevelIni. The bullet type names
	/// follow INI_BULLET_TYPE_COUNT, starting at index 12.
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
	
	/// <summary>
	/// The default 0 equals STATE_WAIT_FOR until Start calls toStateDebut.
	/// </summary>
	private int currentState ;
	
	private float currentHp;//当前HP
	private float totalHp;//总HP
	
	private Animator animator;
	
	/*
	 *(角度/秒/单位标准速度).不可以变成0.
	 */
	public float restRotateSpeed ;
	
	/*
	 *身体x轴的角度.
	 * 标准坦克"0"，实际上攻击的时候身体是有个向前倾斜的过程
	 */
	public float bodyAngleX;
	
	/*
	 *移动的速度(单位/秒).不可以变成0.
	 */
	private float moveSpeed;
	
	/*
	 *动画播放速度(攻击,移动等等)
	 */
	private float aniMoveSpeed;
	
	/*
	 *移动的精度.即剩下距离
	 *精度越小越好.但精度必须大于移动速度*(1/60)，否则死robot
	 */
	private float roadDis ;
	
	private float hpRate;
	
	/*
	 *站立时间.
	 *动画播放速度
	 */
	private float standStillSpeed;
	
	/// <summary>
	/// Hashes compared with shortNameHash, so that a clip's normalizedTime is trusted only while
	/// that clip is the one playing.
	/// </summary>
	private int ani_debutState = Animator.StringToHash("debut");
	private int ani_waitForState = Animator.StringToHash("waitFor");
	private int ani_idleState = Animator.StringToHash("idle");
	private int ani_moveState = Animator.StringToHash("move");
	private int ani_attackState = Animator.StringToHash("attack2");
	private int ani_deadState = Animator.StringToHash("dead");
	
	/// <summary>
	/// True while a hit flash is showing, so that repeated hits within 0.05 s do not schedule extra
	/// changeShader calls.
	/// </summary>
	private bool isBeAttack;
	/// <summary>
	/// Set once in toStateDead. The hurt and trigger entry points check it, so the kill
	/// notifications fire only once.
	/// </summary>
	private bool isDead;
	

	//子弹种类1:类型
	public Vector3 bulletCreateVec1 ;
	/// <summary>
	/// Bullet indexes resolved from the config names; toAttack2 picks one of them at random.
	/// </summary>
	private List<int> ownBulletIndexList;
	/// <summary>
	/// The bullet creator most recently returned by toAttack2. On death it is sent toStateDead if
	/// it is still active.
	/// </summary>
	private GameObject bulletCreater1;
	
	
	//子弹种类1:威力
	private float attackValue1;
	
	private float material_normal_Brigness ;
	private Color material_normal_Color ;
	
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color ;
	
	//怪物归属于哪个英雄
	private int heroId;
	
	/*
	 *debut敌人
	 */
	void Start ()
	{
		isBeAttack = false;
		isDead = false;
		
		animator = gameObject.GetComponent<Animator>();
		toStateDebut();
		
		// Captures the material values before any hit can change them, so that changeShader can
		// restore them.
		initOwnShader();
	}
	
	private void initOwnShader()
	{
		// Child 0 is expected to carry the Renderer, and every flash and restore uses this same
		// child.
		Transform childTransform = transform.GetChild(0);
		material_normal_Color = childTransform.GetComponent<Renderer>().material.color;
		material_normal_Brigness = childTransform.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		
		// The hit colour equals the normal colour, so the flash only raises the shader float to 4.
		material_beAttack_Color = material_normal_Color;
		material_beAttack_Brigness = 4f;
	}
	
	private void toStateWaitFor()
	{
		currentState = STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}
	
	private void toStateDebut()
	{
		currentState = STATE_DEBUT;
		animator.Play(ani_debutState);
	}
	
	/*
	 *执行逻辑
	 */
	void Update ()
	{
		// While the game is not playing, neither the state logic nor the road clamping runs.
		if (!GameStateManager.Static.getIsGamePlaying ()) 
		{
			return;
		}
		
		runGameLogic(Time.deltaTime);
		// Clamps x to the road scope every frame, after the state logic and in every state. With a
		// scope of [-5, 5], an x of 5.3 becomes 5.
		if(transform.position.x<playerManagerScript.getRoadScopeMin())
		{
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
		if(transform.position.x>playerManagerScript.getRoadScopeMax())
		{
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
	}
	
	private void runGameLogic(float timePassed)
	{
		
		// A zero-delta frame advances no state.
		if(timePassed == 0)
		{
			return;
		}
		
		// The WAIT_FOR and RECYCLE states do nothing each frame, so the enemy holds its pose while
		// in them.
		switch(currentState)
		{
		case STATE_WAIT_FOR:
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
		case STATE_MOVE_LEFT:
			moveLeftLogic(timePassed);
			break;
		case STATE_MOVE_RIGHT:
			moveRightLogic(timePassed);
			break;
		case STATE_STAND_STILL:
			standStillLogic(timePassed);
			break;
		case STATE_DEAD:
			deadLogic(timePassed);
			break;
		case STATE_RECYCLE:
			break;
		}
	}
	
	private void deadLogic(float timePassed)
	{
		
		// The hash check comes first because Play takes effect on a later animator update, so for
		// a frame the state info can still report the previous clip.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1f)
			{
				Object.Destroy(gameObject);
			}
		}
	}
	
	/*
	 *执行攻击逻辑
	 */
	private void attackLogic(float timePassed)
	{
		// When the attack clip ends, the enemy goes to stand still, which leads to the next move.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1f)
			{
				toStateStandStill(); 
			}
		}
	}
	
	/*
	 *执行身体x轴角度检测逻辑
	 */
	private void checkBodyAngleXLogic(float timePassed)
	{
		
		//计算身体固定角
		float bodyX = bodyAngleX*animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		
		
		// The tilt grows with the idle clip's progress. With bodyAngleX 10 and normalizedTime 0.3
		// the body is at 3 degrees, and it reaches the full angle as the clip ends.
		transform.rotation = Quaternion.Euler(new Vector3(bodyX,transform.eulerAngles.y,transform.eulerAngles.z));
		
		
		Vector3 playerPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion middleRotation = DalmebexMathTools.Static.getQuaternion(playerPosition - transform.position);
		float middleAngleY = middleRotation.eulerAngles.y;
		
		// The turn time is the yaw gap divided by restRotateSpeed, times standStillSpeed. Because
		// the lerp fraction is timePassed/time, the body turns about
		// restRotateSpeed/standStillSpeed degrees per second. With 60 and 1, that is 1 degree per
		// 1/60 s frame. Quaternion.Lerp clamps a fraction above 1, so the turn snaps when the step
		// would overshoot.
		float time = Mathf.Abs(middleAngleY - transform.rotation.eulerAngles.y)/restRotateSpeed*standStillSpeed ;
		transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x,middleAngleY,0f)),timePassed/time);
		
		//待机动作已完成
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1f)
			{
				toStateAttack(); 
			}
		}
		
	}
	
	/*
	 *执行move往左方运动逻辑
	 */
	private void moveLeftLogic(float timePassed)
	{
		Vector3 playerPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion middleRotation = DalmebexMathTools.Static.getQuaternion(playerPosition - transform.position);
		float middleAngleY = middleRotation.eulerAngles.y;
		// Same turning rule as checkBodyAngleXLogic, but without the standStillSpeed factor, and
		// aimed at the full bodyAngleX tilt.
		float time= Mathf.Abs( middleAngleY - transform.rotation.eulerAngles.y)/restRotateSpeed ;
		transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,middleAngleY,0f)),timePassed/time);
		
		// World -x scaled by speed and frame time. With moveSpeed 3 at 1/60 s, the step is 0.05
		// units.
		Vector3 translateVec = new Vector3(-1f,0f,0f)*moveSpeed*timePassed;
		
		//播放行走动画
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
		{
			float currentAniPlayPer = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			
			// Each move lasts exactly one cycle of the move clip and is always followed by an
			// attack.
			if(currentAniPlayPer>=1f)
			{
				toStateAttack();
			}
			else if(currentAniPlayPer>=moveAniEffectMin
				&&currentAniPlayPer<=moveAniEffectMax)
			{
				transform.position+=translateVec;
			}
		}
		
		//限制平移
		if(transform.position.x<playerManagerScript.getRoadScopeMin()+roadDis)
		{
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin()+roadDis,transform.position.y,transform.position.z);
		}
		
	}
	
	/*
	 *执行move往右方运动逻辑
	 */
	private void moveRightLogic(float timePassed)
	{
		Vector3 playerPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion middleRotation = DalmebexMathTools.Static.getQuaternion(playerPosition - transform.position);
		float middleAngleY = middleRotation.eulerAngles.y;
		float time = Mathf.Abs(middleAngleY - transform.rotation.eulerAngles.y)/restRotateSpeed ;
		transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,middleAngleY,0f)),timePassed/time);
		
		Vector3 translateVec = new Vector3(1f,0f,0f)*moveSpeed*timePassed;
		
		//播放行走动画
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
		{
			float currentAniPlayPer = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			
			if(currentAniPlayPer>=1f)
			{
				toStateAttack();
			}
			else if(currentAniPlayPer>=moveAniEffectMin
				&&currentAniPlayPer<=moveAniEffectMax)
			{
				transform.position+=translateVec;
			}
		}
		
		//限制平移
		if(transform.position.x>playerManagerScript.getRoadScopeMax()-roadDis)
		{
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax()-roadDis,transform.position.y,transform.position.z);
		}
	}
	
	/*
	 *转到攻击逻辑
	 */
	private void toStateAttack()
	{
		currentState = STATE_ATTACK;
		animator.Play(ani_attackState);
	}
	
	//执行debut逻辑
	private void debutLogic(float timePassed)
	{
		// When the debut clip ends, the enemy starts tilting and turning toward the players.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_debutState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1f)
			{
				toStateCheckBodyAngleX();
			}
		}
	}
	
	//转到待机逻辑
	private void toStateStandStill()
	{
		// The stand-still and check states share the idle clip. Only currentState decides whether
		// its end leads to a move or to an attack.
		currentState = STATE_STAND_STILL;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",standStillSpeed);
	}
	
	//转到检测身体x轴旋转的逻辑
	private void toStateCheckBodyAngleX()
	{
		currentState = STATE_CHECK_BODY_ANGLE_X;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",standStillSpeed);
	}
	
	//执行待机逻辑
	private void standStillLogic(float timePassed)
	{
		Vector3 playerPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion middleRotation = DalmebexMathTools.Static.getQuaternion(playerPosition - transform.position);
		float middleAngleY = middleRotation.eulerAngles.y;
		
		float time= Mathf.Abs( middleAngleY - transform.rotation.eulerAngles.y)/restRotateSpeed ;
		
		transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,middleAngleY,0f)),timePassed/time);
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1f)
			{
				toRandomMove();
			}
		}
	}
	
	/*
	 *待机状态下.来到随机移动
	 */
	private void toRandomMove()
	{
		// Sets the animator float for both move states. Random.Range(0, 100) below 50 means right,
		// otherwise left, so each direction has about even odds.
		animator.SetFloat("moveSpeed",aniMoveSpeed);
		float randomValue = UnityEngine.Random.Range(0f, 100f);
		if(randomValue<50f)
		{
			toStateMoveRight();
		}
		else
		{
			toStateMoveLeft();
		}
	}
	
	/*
	 *转到右移动状态
	 */
	private void toStateMoveRight()
	{
		
		currentState = STATE_MOVE_RIGHT;
		animator.Play(ani_moveState);
		
	}
	
	/*
	 *转到左移动状态
	 */
	private void toStateMoveLeft()
	{
		
		currentState = STATE_MOVE_LEFT;
		animator.Play(ani_moveState);
		
	}
	
	private void toStateDead( )
	{
		if(isDead)
		{
			return;
		}
		
		// Reports the kill with heroId, which stays 0 unless setHeroId was called.
		playerManagerScript.Static.receiveMessagePlayerKillSmallBoss(heroId);
		
		if(bulletCreater1!=null&&bulletCreater1.activeSelf)
		{
			bulletCreater1.SendMessage("toStateDead");
		}

		isDead = true;
		currentState = STATE_DEAD;
		// Clears the x and z tilt but keeps the heading before the dead clip plays.
		transform.rotation = Quaternion.Euler(new Vector3(0f,transform.rotation.eulerAngles.y,0f));
		animator.Play(ani_deadState);
		
		// Detaching the enemy means the dying object no longer follows its parent's transform.
		transform.parent = null;
		GamePassManager.Static.toKillOneEnemy ();
	}
	
	//创建被击中时的特效
	private void toCreaterEffectHit(Collider other )
	{
		// The hit and dead effects are placed at the colliding object's position, not at the
		// enemy's.
		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
	}
	
	//创建死亡时的特效
	private void toCreaterEffectDead(Collider other )
	{
		GameEffectCreator.Static.toCreateEffectSmite (other.transform.position);
	}
	
	
	//结合大招调用的受伤技能
	public void toBigSkillHurt(float valueP)
	{
		if(isDead)
		{
			return;
		}
		
		// toHurt runs first, so currentHp already includes this hit when the code chooses between
		// a plain flash and death.
		toHurt (valueP);
		
		if(currentHp>0)
		{
			// A surviving hit flashes only if no flash is pending, while a killing hit always
			// flashes before toStateDead.
			if(!isBeAttack)
			{
				isBeAttack = true;
				Transform childTransform = transform.GetChild(0);
				childTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
				childTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
			}
		}
		else
		{
			{
				Transform childTransform = transform.GetChild(0);
				childTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
				childTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
			}
			
			toStateDead();
		}
	}
	
	//普通增加伤害
	public void toHurt(float valueP)
	{
		// HP is not clamped below zero. For example, 300 left of 1000 sends 0.3 to the bar. This
		// method never changes state, so its callers check currentHp themselves.
		currentHp-=valueP;
		if(currentHp<=0)
		{
			bossHp.SendMessage("setIsBossShow",false);
		}
		else
		{
			bossHp.SendMessage("setBossPercent",currentHp/totalHp);
		}
	}
	
	public void setHeroId(int valueP)
	{
		this.heroId = valueP;
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if(isDead)
		{
			return ;
		}
		// During the first 49% of the debut clip the enemy ignores collisions. This check reads
		// layer 0's normalizedTime without a hash test.
		if(currentState == STATE_DEBUT)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime<0.49f)
			{
				return;
			}
		}
		// Any tag that contains the substring "playerBullet" qualifies.
		if(other.tag.Contains("playerBullet"))
		{
			PlayerBulletColliderManager.Static.toHandleCollider(other,gameObject);
			// currentHp is read after toHandleCollider returns, and that value picks the hit path
			// or the death path.
			if(currentHp>0)
			{
				toCreaterEffectHit(other);
				
				if(!isBeAttack)
				{
					isBeAttack = true;
					Transform childTransform = transform.GetChild(0);
					childTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
					childTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					Invoke("changeShader",0.05f);
				}
			}
			else
			{
				{
					Transform childTransform = transform.GetChild(0);
					childTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
					childTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					Invoke("changeShader",0.05f);
				}
				toCreaterEffectDead(other);
				toStateDead();
			}
		}
	}
	
	private void changeShader()
	{
		// Called by Invoke 0.05 s after a flash. It restores the values captured in initOwnShader
		// and allows the next flash.
		isBeAttack = false;
		Transform childTransform = transform.GetChild(0);
		childTransform.GetComponent<Renderer>().material.color = material_normal_Color;
		childTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}
	
	//创建子弹的方法
	private void toAttack2()
	{
		// The integer Range excludes its maximum, so the index falls in [0, Count).
		int randomBulletIndex = UnityEngine.Random.Range(0, ownBulletIndexList.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(gameObject, bulletCreateVec1, ownBulletIndexList[randomBulletIndex],
			attackValue1, ownFiveElement);
	}
	
	public void toForceDead()
	{
		if(!isDead)
		{
			// currentHp never exceeds totalHp, so subtracting totalHp always reaches zero or less,
			// which hides the bar before toStateDead runs. No flash or effect is shown.
			toHurt (totalHp);
			toStateDead();
		}
	}
	
	public void loadLevelIni(int level)
	{
		// Reads the "s190" row for the given level. Parsing with InvariantCulture means "1.5"
		// reads the same in every locale.
		string[] para = GameEnemyIniManager.Static.getLevelEnemy ("s190", level).Split (',');
		totalHp = float.Parse (para [INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;
		attackValue1 = float.Parse (para [INI_ATTACK], CultureInfo.InvariantCulture);
		standStillSpeed = float.Parse (para [INI_STAND_STILL_SPEED], CultureInfo.InvariantCulture);
		
		restRotateSpeed = float.Parse(para[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		
		bodyAngleX = float.Parse (para [INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		moveSpeed = float.Parse (para [INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		
		aniMoveSpeed = float.Parse (para [INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		
		roadDis = float.Parse (para [INI_ROAD_DIS], CultureInfo.InvariantCulture);
		
		float bulletPosX = float.Parse (para [INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float bulletPosY = float.Parse (para [INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float bulletPosZ = float.Parse (para [INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1 = new Vector3 (bulletPosX, bulletPosY, bulletPosZ);
		
		// Twelve fixed fields come first. A count of 2 means the bullet names sit at indexes 12
		// and 13.
		int bulletTypeCount = int.Parse (para [INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList = new List<int> ();
		for (int i = 0; i < bulletTypeCount; i++) {
			ownBulletIndexList.Add (GameBulletManager.Static.getBulletIndex (para [INI_BULLET_TYPE_COUNT + 1 + i]));
		}
	}

	/// <summary>
	/// The HP bar object that toHurt sends setIsBossShow and setBossPercent to.
	/// </summary>
	GameObject bossHp;
public void setBossHp(GameObject obj)
{
		this.bossHp = obj;
}
}
