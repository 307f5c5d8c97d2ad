/*
 * Runs one enemy as a per-frame state machine in which each state plays an Animator clip and moves
 * on once that clip's normalized time reaches 1. The loop is debut, then a tilt-and-aim idle,
 * attack, stand still, a random left or right move, and back to attack, until HP reaches zero and
 * the dead clip ends in Destroy. Damage comes from player-bullet triggers, toBigSkillHurt or
 * toForceDead. Each hit flashes the first child's material and restores it 0.05 s later through
 * changeShader. loadLevelIni and setBossHp have to supply stats and the HP-bar object before
 * damage or movement can work.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class enemy170LogicB : MonoBehaviour {
	public const int ownFiveElement = 3;
	
	/// <summary>
	/// Integer state codes matched by the switch in runGameLogic; STATE_WAIT_FOR and STATE_RECYCLE
	/// do nothing per frame.
	/// </summary>
	private const int STATE_WAIT_FOR = 0;
	
	private const int STATE_DEBUT = 1;

	private const int STATE_ATTACK = 2;
	// 敌机向左横移
	private const int STATE_MOVE_LEFT = 3;

	private const int STATE_MOVE_RIGHT = 4;
	private const int STATE_STAND_STILL = 5;

	private const int STATE_DEAD = 20;
	
	private const int STATE_RECYCLE = 30;
	private const int STATE_CHECK_BODY_ANGLE_X = 60;

	/// <summary>
	/// Clip hashes are compared with shortNameHash on layer 0, so a clip's normalizedTime is only
	/// acted on once that clip is really the one playing, not the clip that was playing just before
	/// Play.
	/// </summary>
	private int ani_debutState = Animator.StringToHash("debut");
 
	private int ani_waitForState = Animator.StringToHash("waitFor");
	private int ani_idleState = Animator.StringToHash("idle");
	private int ani_moveState = Animator.StringToHash("move");
	private int ani_attackState = Animator.StringToHash("attack2");
	private int ani_deadState = Animator.StringToHash("dead");
	
	/// <summary>
	/// Field positions in the comma-separated level string read by loadLevelIni; bullet names
	/// follow at position 12 onward, one per INI_BULLET_TYPE_COUNT.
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
	
	// 动画中，移动动作有效的第一阶段
	private float moveAniEffectMin = 0;
	// 动画中，移动动作有效的第一阶段
	private float moveAniEffectMax = 1.0f;

	/// <summary>
	/// Starts at 0, which is STATE_WAIT_FOR, until Start switches to the debut.
	/// </summary>
	private int currentState = 0;
	
	/// <summary>
	/// Both are set by loadLevelIni; their ratio is what the boss HP bar receives.
	/// </summary>
	private float currentHp;
	private float totalHp;
	
	private Animator animator;

	/// <summary>
	/// Turn rate used in every timeNeed; bodyAngleX is the pitch the body leans to while aiming.
	/// </summary>
	public float restRotateSpeed = 0f;
	public float bodyAngleX = 0f;

	private float moveSpeed = 0f;
	private float aniMoveSpeed = 0f;

	private float roadDis = 0f;
	private float hpRate = 0f;
	private float standStillSpeed = 0f;
	/// <summary>
	/// isBeAttack stops a second flash from starting while one is pending; isDead makes the death
	/// path run once.
	/// </summary>
	private bool isBeAttack;
	private bool isDead;
	public Vector3 bulletCreateVec1;
	private List<int> ownBulletIndexList;
	
	/// <summary>
	/// Bullet object most recently created by toAttack2, told to die along with this enemy if it is
	/// still active.
	/// </summary>
	private GameObject bulletCreater1;
	

	private float attackValue1;

	
	// 恢复
	private float material_normal_Brigness;
	private Color material_normal_Color;
	
	// 受击中
	private float material_beAttack_Brigness ;
	private Color material_beAttack_Color ;
	
	/// <summary>
	/// Passed to playerManagerScript when this enemy is killed.
	/// </summary>
	private int heroId;

	private GameObject bossHp;
	
	// Use this for initialization
	void Start () {


		isBeAttack = false;
		isDead = false;
	 

		// The Animator must be fetched before toStateDebut, which plays a clip on it.
		animator = this.gameObject.GetComponent<Animator>();
		toStateDebut();
		initOwnShader();


	}
	
	void initOwnShader()
	{
		// Child 0 must carry a Renderer; reading .material gives this object its own material
		// instance, so flashes do not touch other enemies.
		Transform child = this.transform.GetChild(0);

		material_normal_Color = child.GetComponent<Renderer>().material.color;
		material_normal_Brigness = child.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");

		material_beAttack_Color = material_normal_Color;
		material_beAttack_Brigness = 4.0f;
	}
	
	void toStateWaitFor()
	{
		currentState = STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}

	void toStateDebut()
	{
		currentState = STATE_DEBUT;
		animator.Play(ani_debutState);
	}

	// Update is called once per frame
	void Update () {

		// While the game is not playing, neither the logic nor the road clamp runs.
		if (!GameStateManager.Static.getIsGamePlaying()) {
			return;
		}
		runGameLogic(Time.deltaTime);

		// After the logic runs, x is pulled back inside the road's min and max each frame; the
		// move states apply a tighter roadDis margin of their own.
		if (this.transform.position.x < playerManagerScript.getRoadScopeMin())
		{
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin(),  this.transform.position.y, this.transform.position.z);
		}

		if (this.transform.position.x > playerManagerScript.getRoadScopeMax())
		{
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax(),  this.transform.position.y, this.transform.position.z);
		}
	}
	

	// 运行游戏逻辑
	private void runGameLogic(float timePassed)
	{
		// A frame with no elapsed time, for example when time scale is 0, advances nothing.
		if (timePassed == 0.0f) {
			return;
		}
		switch (currentState)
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
	
	void deadLogic(float timePassed)
	{
		// The object is destroyed only after the dead clip itself has finished.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState)
		{
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				Destroy(this.gameObject);
			}
		}
	}
	

	// 进入攻击阶段
	void attackLogic(float timePassed)
	{
		// When the attack clip ends, the enemy goes idle through toStateStandStill.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState)
		{
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				toStateStandStill();
			}
		}
	}
	
	void checkBodyAngleXLogic(float timePassed)
	{

		// Pitch ramps with the idle clip's progress, e.g. with bodyAngleX 20 it is 10 halfway
		// through and 20 at the end.
		float currentAngle =  bodyAngleX  * animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		this.transform.rotation = Quaternion.Euler (
			new Vector3 (
				currentAngle, 
				this.transform.eulerAngles.y, 
				this.transform.eulerAngles.z
			)
		);
		
		Vector3 taget = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		
		Quaternion targetQuaternion = DalmebexMathTools.Static.getQuaternion (taget - transform.position);
		float angleTarget = targetQuaternion.eulerAngles.y;
		
		// Unlike the other turning states, this one scales by standStillSpeed; e.g. a 60 degree
		// gap, restRotateSpeed 120 and standStillSpeed 2 give timeNeed 1 s, so a 0.02 s frame
		// lerps 2% of the way.
		float timeNeed = Mathf.Abs (angleTarget - this.transform.rotation.eulerAngles.y)  / restRotateSpeed * standStillSpeed;
		
		// Keeps the pitch just set from the ramp, aims yaw at the target and zeroes roll.
		this.transform.rotation = Quaternion.Lerp (
			transform.rotation, 
			Quaternion.Euler (
				new Vector3(
					this.transform.rotation.eulerAngles.x, 
					angleTarget, 
					0f
					)
				), 
			timePassed / timeNeed
			);
		

		// When the idle clip ends, aiming stops and the attack clip starts.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
		{
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				toStateAttack();
			}
		}
	}
	
	// 进入逃跑阶段
	void moveLeftLogic(float timePassed)
	{
		// 逃跑阶段时，会自动转向

		Vector3 taget = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();

		Quaternion targetQuaternion = DalmebexMathTools.Static.getQuaternion (taget - transform.position);
		float angleTarget = targetQuaternion.eulerAngles.y;

		// Because the lerp fraction is timePassed times restRotateSpeed over the remaining gap,
		// each frame turns about restRotateSpeed times timePassed degrees; e.g. 90 degrees left
		// and a speed of 180 give timeNeed 0.5 s, and 0.02 s covers 4% of the gap, about 3.6
		// degrees. A zero gap makes the fraction infinite, which Quaternion.Lerp clamps to 1.
		float timeNeed = Mathf.Abs (angleTarget - this.transform.rotation.eulerAngles.y)  / restRotateSpeed;
		
		this.transform.rotation = Quaternion.Lerp (
			transform.rotation, 
			Quaternion.Euler (
				new Vector3(
					bodyAngleX,  
					angleTarget, 
					0
					)
				), 
			timePassed / timeNeed
			);
		
		// 当存在逃跑时，还是前进的
		Vector3 nextPosition = new Vector3(-1, 0, 0) * moveSpeed * timePassed;
		
		// Position moves only while the move clip plays and is inside the effect window; on the
		// frame the clip ends, the state switches to attack without moving.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
		{
			float aniRate = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;

			if (aniRate >= 1) {
				toStateAttack();
			}
			else if (aniRate >= moveAniEffectMin && aniRate <= moveAniEffectMax) {
				this.transform.position += nextPosition;
			}
		}

		// Stops roadDis short of the left edge, e.g. a minimum of -5 and roadDis 1 keep x at -4 or
		// above.
		if (this.transform.position.x < playerManagerScript.getRoadScopeMin() + roadDis)
		{
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin() + roadDis,  this.transform.position.y, this.transform.position.z);
		}
		
	}

	// 进入逃跑阶段
	void moveRightLogic(float timePassed)
	{
		// 逃跑阶段时，会自动转向
		Vector3 taget = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();

		Quaternion targetQuaternion = DalmebexMathTools.Static.getQuaternion (taget - transform.position);
		float angleTarget = targetQuaternion.eulerAngles.y;

		float timeNeed = Mathf.Abs (angleTarget - this.transform.rotation.eulerAngles.y)  / restRotateSpeed;
		
		this.transform.rotation = Quaternion.Lerp (
			transform.rotation, 
			Quaternion.Euler (
				new Vector3(
					bodyAngleX,  
					angleTarget, 
					0
					)
				), 
			timePassed / timeNeed
			);
		
		// 当存在逃跑时，还是前进的
		Vector3 nextPosition = new Vector3(1, 0, 0) * moveSpeed * timePassed;
		
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
		{
			float aniRate = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;

			if (aniRate >= 1) {
				toStateAttack();
			}
			else if (aniRate >= moveAniEffectMin && aniRate <= moveAniEffectMax) {
				this.transform.position += nextPosition;
			}
		}

		// Mirror of the left clamp: x stays at least roadDis inside the right edge.
		if (this.transform.position.x > playerManagerScript.getRoadScopeMax() - roadDis)
		{
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax() -  roadDis,  this.transform.position.y, this.transform.position.z);
		}
		
	}


	void toStateAttack()
	{
		currentState = STATE_ATTACK;
		animator.Play(ani_attackState);
	}

	void debutLogic(float timePassed)
	{
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_debutState)
		{
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				toStateCheckBodyAngleX();
			}
		}
	}
	
	
	// 进入停止状态
	void toStateStandStill()
	{
		// Stand still and the body-angle check play the same idle clip with the same idleSpeed;
		// they differ only in the per-frame logic and in where they lead, random move here and
		// attack there.
		currentState= STATE_STAND_STILL;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed", standStillSpeed);
	}
	
	void toStateCheckBodyAngleX()
	{
		currentState= STATE_CHECK_BODY_ANGLE_X;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed", standStillSpeed);
	}
	
	void standStillLogic(float timePassed)
	{

		// 逃跑阶段时，会自动转向
		
		
		Vector3 taget = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();

		Quaternion targetQuaternion = DalmebexMathTools.Static.getQuaternion (taget - transform.position);
		float angleTarget = targetQuaternion.eulerAngles.y;

		float timeNeed = Mathf.Abs (angleTarget - this.transform.rotation.eulerAngles.y)  / restRotateSpeed;

		this.transform.rotation = Quaternion.Lerp (
			transform.rotation, 
			Quaternion.Euler (
				new Vector3(
					bodyAngleX,  
					angleTarget, 
					0
					)
				), 
			timePassed / timeNeed
			);

		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
		{
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				toRandomMove();
			}
		}
	}
	
	void toRandomMove()
	{
		// 随机方向
		animator.SetFloat("moveSpeed", aniMoveSpeed);
		// Uniform draw from 0 to 100, so right and left are equally likely; the moveSpeed
		// parameter is set before either clip starts.
		float rand = Random.Range(0.0f, 100.0f);
		if (rand < 50)
		{
			toStateMoveRight();
		}else
		{
			toStateMoveLeft();
		}
	}
	void toStateMoveRight()
	{
		currentState= STATE_MOVE_RIGHT;
		animator.Play(ani_moveState);

	}
	void toStateMoveLeft()
	{
		currentState= STATE_MOVE_LEFT;
		animator.Play(ani_moveState);

	}

	
	// ***************************    ↓↓↓↓↓ 击中判断 ↓↓↓↓↓   ************************************
	// 进入死亡阶段

	void toStateDead()
	{
		// Bullets, the big skill and forced death all reach here, so the guard makes the kill
		// message and toKillOneEnemy count once.
		if (isDead) {
			return;
		}

		playerManagerScript.Static.receiveMessagePlayerKillSmallBoss(heroId);

		
		if (bulletCreater1 != null && bulletCreater1.activeSelf)
		{
			bulletCreater1.SendMessage("toStateDead");	
		}
		
		
		
		isDead = true;
		
		currentState = STATE_DEAD;

		// Pitch and roll are zeroed so the dead clip plays upright, while the heading is kept.
		this.transform.rotation = Quaternion.Euler (
			new Vector3 (
				0,  
				this.transform.rotation.eulerAngles.y, 
				0
			)
		);

		animator.Play(ani_deadState);

		// Detaching lets the body stay where it is while the dead clip plays, instead of following
		// its former parent.
		this.transform.parent = null;
		
		GamePassManager.Static.toKillOneEnemy();
	}
	
	void toCreaterEffectHit(Collider other)
	{
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	
	void toCreaterEffectDead(Collider other)
	{
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}

	/// <summary>
	/// Same flash and death handling as a bullet hit, without the hit or smite effects.
	/// </summary>
	public void toBigSkillHurt(float valueP)
	{
		if (isDead) {
			return;
		}
		
		// HP is lowered first, so the check below sees the new value.
		toHurt (valueP);
		
		if (currentHp > 0f)
		{
			if (!isBeAttack)
			{
				isBeAttack = true;
				Transform child = this.transform.GetChild(0);
				child.GetComponent<Renderer>().material.color = material_beAttack_Color;
				child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				
				// changeShader restores the normal look after 0.05 s and clears isBeAttack; the
				// death branch flashes even if a flash is already pending.
				this.Invoke("changeShader", 0.05f);
			}
		}else {
			
			Transform child = this.transform.GetChild(0);
			child.GetComponent<Renderer>().material.color = material_beAttack_Color;
			child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
			
			this.Invoke("changeShader", 0.05f);
			
			toStateDead();
		}
	}
	
	/// <summary>
	/// No dead check here, so HP may go below zero; e.g. 30 of 120 left sends 0.25. Needs bossHp
	/// from setBossHp.
	/// </summary>
	public void toHurt(float valueP)
	{
		currentHp -= valueP;

		if (currentHp <= 0f)
		{

			this.bossHp.SendMessage("setIsBossShow", false);
		}else {


			this.bossHp.SendMessage("setBossPercent", currentHp / totalHp);
		}
	}

	public void setHeroId(int valueP)
	{
		heroId = valueP;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (isDead) {
			return;
		}
		
		// During the debut, hits are ignored until 52% of the current clip has played.
		if (currentState == STATE_DEBUT) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.52){
				return;
			}
		}
		//子弹检测
		if (other.tag.Contains("playerBullet"))
		{
			// currentHp is read after this call, so whatever damage it applies decides between the
			// hit branch and the death branch.
			PlayerBulletColliderManager.Static.toHandleCollider(other, this.gameObject);
			
			if (currentHp > 0f)
			{
				toCreaterEffectHit(other);
				
				if (!isBeAttack)
				{
					isBeAttack = true;
					Transform child = this.transform.GetChild(0);
					child.GetComponent<Renderer>().material.color = material_beAttack_Color;
					child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
					
					this.Invoke("changeShader", 0.05f);
				}
			}else
			{
				
				Transform child = this.transform.GetChild(0);
				child.GetComponent<Renderer>().material.color = material_beAttack_Color;
				child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				
				this.Invoke("changeShader", 0.05f);
				
				toCreaterEffectDead(other);

				toStateDead();
			}
		}
	}
	
	void changeShader()
	{
		isBeAttack = false;
		Transform child = this.transform.GetChild(0);
		child.GetComponent<Renderer>().material.color = material_normal_Color;
		child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_normal_Brigness);
	}
	
	



	void toAttack2()
	{
		// Random.Range with ints excludes the upper bound, so every loaded bullet type is equally
		// likely; at least one type must have been loaded.
		int bulletIndex = Random.Range(0, this.ownBulletIndexList.Count);
		// The returned object is kept so toStateDead can end it.
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(this.gameObject, this.bulletCreateVec1, ownBulletIndexList[bulletIndex], attackValue1, 3);
	}

	/// <summary>
	/// Dealing totalHp hides the HP bar before death, with no effects or flash.
	/// </summary>
	public void toForceDead()
	{
		
		if (!isDead)
		{
			toHurt(totalHp);

			toStateDead();	
		}
	}

	
	/// <summary>
	/// Every float uses InvariantCulture so decimals such as 1.5 parse the same on every locale; HP
	/// is refilled to the new total.
	/// </summary>
	public void loadLevelIni(int level)
	{
		string ini = GameEnemyIniManager.Static.getLevelEnemy("s170", level);
		
		char[] charSpilt = {','};
		string[] enemyIni = ini.Split(charSpilt);
		
		totalHp = float.Parse(enemyIni[INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;

		attackValue1 = float.Parse(enemyIni[INI_ATTACK], CultureInfo.InvariantCulture);

		standStillSpeed = float.Parse(enemyIni[INI_STAND_STILL_SPEED], CultureInfo.InvariantCulture);
		
		restRotateSpeed = float.Parse(enemyIni[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		
		bodyAngleX = float.Parse(enemyIni[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);

		moveSpeed = float.Parse(enemyIni[INI_MOVE_SPEED], CultureInfo.InvariantCulture);

		aniMoveSpeed = float.Parse(enemyIni[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);

		roadDis = float.Parse(enemyIni[INI_ROAD_DIS], CultureInfo.InvariantCulture);
		

		float posX = float.Parse(enemyIni[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float posY = float.Parse(enemyIni[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float posZ = float.Parse(enemyIni[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		
		bulletCreateVec1 = new Vector3(posX, posY, posZ);
		
		// e.g. a count of 2 reads bullet names from fields 12 and 13 and stores their indices.
		int bulletTypeCount = int.Parse(enemyIni[INI_BULLET_TYPE_COUNT]);


		ownBulletIndexList = new List<int>();

		for (int i = 0; i < bulletTypeCount; i ++)
		{
			ownBulletIndexList.Add( GameBulletManager.Static.getBulletIndex(enemyIni[12 + i]));
		}


	}



	/// <summary>
	/// Must be called before any damage, because toHurt sends messages to this object.
	/// </summary>
	public void setBossHp(GameObject obj)
	{
		this.bossHp = obj;
	}

}
