/*
 * An enemy unit run by a per-frame state machine. It plays a debut clip, then pitches its waist
 * while turning to face the middle player, then attacks, idles and strides left or right along the
 * road, and repeats the attack, idle and stride loop until killed. Update runs the current state's
 * logic only while the game is playing, then clamps x into the road range. loadLevelIni fills the
 * stats and setBossHp the health bar, and damage needs both. Damage from a trigger or from
 * toBigSkillHurt briefly brightens the body material; at zero hp the unit enters the dead state,
 * which destroys the object when its clip ends.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy070LogicB : MonoBehaviour
{
	public const int ownFiveElement = 3;

	/// <summary>
	/// State codes are only compared for equality. STATE_WAIT_FOR and STATE_RECYCLE do nothing in
	/// runGameLogic, so an object in either state stays put.
	/// </summary>
	const int STATE_WAIT_FOR = 0;
	const int STATE_DEBUT =1;
	const int STATE_ATTACK = 2;
	const int STATE_MOVE_LEFT = 3;
	const int STATE_MOVE_RIGHT = 4;
	const int STATE_STAND_STILL = 5;
	const int STATE_DEAD = 20;
	const int STATE_RECYCLE = 30;
	const int STATE_CHECK_BODY_ANGLE_X = 60;

	/// <summary>
	/// Indices into the comma-separated config line read by loadLevelIni. Field 11 holds N, the
	/// number of bullet types, and fields 12 to 11+N hold their names.
	/// </summary>
	const int INI_HP = 0;
	const int INI_ATTACK = 1;
	const int INI_STAND_STILL_SPEED = 2;
	const int INI_REST_ROTATE_SPEED = 3;
	const int INI_BODY_ANGLE_X = 4;
	const int INI_MOVE_SPEED = 5;
	const int INI_ANI_MOVE_SPEED = 6;
	const int INI_ROAD_DIS = 7;

	const int INI_BULLET_POSITION_X = 8;
	const int INI_BULLET_POSITION_Y = 9;
	const int INI_BULLET_POSITION_Z = 10;
	const int INI_BULLET_TYPE_COUNT = 11;

	int currentState;
	float currentHp;
	float totalHp;
	Animator animator;

	public float restRotateSpeed;//腰部水平面转向方向的速度
	public float bodyAngleX;//腰部垂直仰角倾斜角度
	float moveSpeed;//移向公路前后两侧位移的速度
	float aniMoveSpeed;//移向公路前后两侧的动画播放速度
	float roadDis;//移向公路前后两侧的离开公路的最大位移

	float moveAniEffectMin = 0.16f;//移向公路前后两侧动画的播放从多少百分比开始运动
	float moveAniEffectMax = 0.66f;//移向公路前后两侧动画的播放从多少百分比停止运动
	float hpRate;//每项生命值占总生命值的比例
	float standStillSpeed;//站立不动的动画的播放速度
	bool isBeAttack;//是否处于被攻击状态
	bool isDead;//是否处理死亡状态，因为死亡后仍然处理Trigger而不销毁，所以死亡后什么都不做

	//子弹生成器的位置
	public Vector3 bulletCreateVec1;

	List<int> ownBulletIndexList;//敌人自己的所有子弹类型id的列表

	//子弹生成器
	GameObject bulletCreater1;

	float attackValue1;//巡回导弹的攻击力

	/// <summary>
	/// Each logic method checks the current clip's shortNameHash before it reads normalizedTime. A
	/// finished previous clip, still reporting 1 or more, therefore cannot cause a transition
	/// before the newly played clip takes over.
	/// </summary>
	int ani_debutState = Animator.StringToHash("debut");//出场移动的动画
	int ani_waitForState = Animator.StringToHash("waitFor");
	int ani_idleState = Animator.StringToHash("idle");//站立不动的动画
	int ani_moveState = Animator.StringToHash("move");
	int ani_attackState = Animator.StringToHash("attack2");//攻击的动画
	int ani_deadState = Animator.StringToHash("dead");


	float material_normal_Brigness;//平常的本体的亮度，在本体受到伤害闪烁时用到
	Color material_normal_Color;//平常的本体的颜色，在本体受到伤害闪烁时用到
	float material_beAttack_Brigness;//本体受到伤害闪烁时的亮度
	Color material_beAttack_Color;//本体受到伤害闪烁时的颜色

	int heroId;

	GameObject bossHp;

	// Use this for initialization
	void Start () 
	{
		isBeAttack = false;
		isDead = false;

		// The animator must be fetched before toStateDebut, which calls Play on it.
		animator = gameObject.GetComponent<Animator>();

		toStateDebut();

		initOwnShader ();
	}

	void initOwnShader ()
	{
		//获取本体
		Transform tempTransform = transform.GetChild (0);


		material_normal_Color = tempTransform.GetComponent<Renderer> ().material.color;
		// The normal colour and IBL intensity are captured once so that changeShader can restore
		// them after each damage flash.
		material_normal_Brigness = tempTransform.GetComponent<Renderer> ().material.GetFloat ("_V_CW_IBL_Intensity");


		// The flash keeps the same colour and only raises the intensity to 4.
		material_beAttack_Color = material_normal_Color;
		material_beAttack_Brigness = 4f;
	}

	void toStateWaitFor()
	{
		currentState = STATE_WAIT_FOR;
		animator.Play (ani_waitForState);
	}

	void toStateDebut()
	{
		currentState = STATE_DEBUT;

		animator.Play (ani_debutState);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// While the game is not playing, neither state logic nor the road clamp runs.
		if (!GameStateManager.Static.getIsGamePlaying ()) 
		{
			return;
		}

		runGameLogic (Time.deltaTime);

		// The clamp runs after the state logic, so any movement made this frame is corrected
		// before it is rendered.
		if (transform.position.x < playerManagerScript.getRoadScopeMin ()) 
		{
			transform.position = new Vector3 (playerManagerScript.getRoadScopeMin (), transform.position.y, transform.position.z);
		}

		if (transform.position.x > playerManagerScript.getRoadScopeMax ()) {
			transform.position = new Vector3 (playerManagerScript.getRoadScopeMax (), transform.position.y, transform.position.z);
		}

	
	}

	void runGameLogic(float timePassed)
	{
		// A zero delta, for example when the time scale is 0, skips all state logic.
		if (timePassed == 0f) {
			return;
		}

		switch (currentState) {
		case STATE_WAIT_FOR:
			break;

		case STATE_DEBUT:
			debutLogic (timePassed);
			break;
		
		case STATE_CHECK_BODY_ANGLE_X:
			checkBodyAngleXLogic (timePassed);
			break;

		case STATE_ATTACK:
			attackLogic (timePassed);
			break;

		case STATE_MOVE_LEFT:
			moveLeftLogic (timePassed);
			break;

		case STATE_MOVE_RIGHT:
			moveRightLogic (timePassed);
			break;

		case STATE_STAND_STILL:
			standStillLogic (timePassed);
			break;

		case STATE_DEAD:
			deadLogic (timePassed);
			break;

		case STATE_RECYCLE:
			break;

		default:
			break;
		}

	}

	//死亡的状态逻辑
	void deadLogic(float timePassed)
	{
		// Destroy happens once the dead clip has played through to normalizedTime 1.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_deadState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >=1f) {
				Destroy (gameObject);
			}
		}
	}

	//攻击的状态逻辑
	void attackLogic(float timePassed)
	{
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_attackState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >=1f) {
				toStateStandStill ();
			}
		}

	}

	//转向调整状态逻辑
	void checkBodyAngleXLogic(float timePassed)
	{
		// Pitch eases in with idle progress. With bodyAngleX 20 and normalizedTime 0.5, the pitch
		// is 10 degrees.
		float xAxis = bodyAngleX * animator.GetCurrentAnimatorStateInfo (0).normalizedTime;

		transform.rotation = Quaternion.Euler (new Vector3 (xAxis, transform.eulerAngles.y, transform.eulerAngles.z));

		//角度调整和y轴的同时也要调整z轴
		Vector3 middlePlayerCurrentPositionVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition (); 
		Quaternion playerRotation = DalmebexMathTools.Static.getQuaternion (middlePlayerCurrentPositionVec - transform.position);
		float playerYAxis = playerRotation.eulerAngles.y;
		// The turn time is the yaw gap divided by the rotate speed, scaled here by
		// standStillSpeed. A 90 degree gap at speed 180 with standStillSpeed 1 gives 0.5 s, so a
		// 0.02 s frame lerps 0.04 of the way. Quaternion.Lerp clamps t to 1, so a zero gap, where
		// t becomes infinite, simply snaps.
		float restTimeTemp = Mathf.Abs (playerYAxis - transform.rotation.eulerAngles.y) / restRotateSpeed * standStillSpeed;
		// The target keeps the pitch just set, takes the player's yaw and zeroes roll.
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3 (transform.rotation.eulerAngles.x, playerYAxis, 0)), timePassed / restTimeTemp);


		// The idle clip played in this state ends in the first attack.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >=1f) {
				toStateAttack ();
			}
		}
	}

	//向公路左侧前后移动的状态逻辑
	void moveLeftLogic(float timePassed)
	{
		Vector3 middlePlayerCurrentPositionVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition (); 
		Quaternion playerRotation = DalmebexMathTools.Static.getQuaternion (middlePlayerCurrentPositionVec - transform.position);
		float playerYAxis = playerRotation.eulerAngles.y;
		// Turning works as in checkBodyAngleXLogic, but without the standStillSpeed factor and
		// with the target pitch fixed at bodyAngleX.
		float restTimeTemp = Mathf.Abs (playerYAxis - transform.rotation.eulerAngles.y) / restRotateSpeed;
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3 (bodyAngleX, playerYAxis, 0)), timePassed / restTimeTemp);


		// Displacement is applied only while the clip is between 16% and 66% of its length. If the
		// clip lasts 1 s, a moveSpeed of 5 moves the unit 2.5 units per stride.
		Vector3 movePlus = new Vector3(-1f,0f,0f)*moveSpeed*timePassed;

		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_moveState) {
			float normalizedTime = animator.GetCurrentAnimatorStateInfo (0).normalizedTime;
			if (normalizedTime >=1f) {
				toStateAttack ();
			} else if (normalizedTime >= moveAniEffectMin && normalizedTime <= moveAniEffectMax) {
				transform.position += movePlus;
			}
		}


		//往路面左边的边界限制
		if (transform.position.x < (playerManagerScript.getRoadScopeMin()+roadDis)) {
			transform.position = new Vector3 ((playerManagerScript.getRoadScopeMin () + roadDis), transform.position.y, transform.position.z);
		}

	}

	//向公路右侧前后移动的状态逻辑
	void moveRightLogic(float timePassed)
	{
		Vector3 middlePlayerCurrentPositionVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition (); 
		Quaternion playerRotation = DalmebexMathTools.Static.getQuaternion (middlePlayerCurrentPositionVec - transform.position);
		float playerYAxis = playerRotation.eulerAngles.y;
		float restTimeTemp = Mathf.Abs (playerYAxis - transform.rotation.eulerAngles.y) / restRotateSpeed;
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3 (bodyAngleX, playerYAxis, 0)), timePassed / restTimeTemp);


		Vector3 movePlus = new Vector3(1f,0f,0f)*moveSpeed*timePassed;

		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_moveState) {
			float normalizedTime = animator.GetCurrentAnimatorStateInfo (0).normalizedTime;
			if (normalizedTime >=1f) {
				toStateAttack ();
			} else if (normalizedTime >= moveAniEffectMin && normalizedTime <= moveAniEffectMax) {
				transform.position += movePlus;
			}
		}

		//往路面右边的边界限制
		if (transform.position.x > (playerManagerScript.getRoadScopeMax()-roadDis)) {
			transform.position = new Vector3 ((playerManagerScript.getRoadScopeMax () - roadDis), transform.position.y, transform.position.z);
		}
	}

	/// <summary>
	/// When the attack clip finishes, attackLogic moves to stand still, which then leads to a
	/// random stride.
	/// </summary>
	void toStateAttack()
	{
		currentState = STATE_ATTACK;

		animator.Play (ani_attackState);
	}

	//出场动画的状态逻辑
	void debutLogic(float timePassed)
	{
		// The debut always hands over to the pitch-adjust state, which uses the idle clip.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_debutState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >=1f) {
				toStateCheckBodyAngleX ();
			}
		}
	}

	//状态切换-站立不动状态
	void toStateStandStill()
	{
		currentState = STATE_STAND_STILL;

		animator.Play (ani_idleState);
		// Stand still and pitch adjust share the idle clip, and both set its playback speed from
		// config.
		animator.SetFloat ("idleSpeed", standStillSpeed);
	}

	//状态切换-腰部转向调整
	void toStateCheckBodyAngleX()
	{
		currentState = STATE_CHECK_BODY_ANGLE_X;

		animator.Play (ani_idleState);
		animator.SetFloat ("idleSpeed", standStillSpeed);
	}

	//不动的状态逻辑
	void standStillLogic(float timePassed)
	{
		//角度调整和y轴的同时也要调整z轴
		Vector3 middlePlayerCurrentPositionVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition (); 
		Quaternion playerRotation = DalmebexMathTools.Static.getQuaternion (middlePlayerCurrentPositionVec - transform.position);
		float playerYAxis = playerRotation.eulerAngles.y;
		float restTimeTemp = Mathf.Abs (playerYAxis - transform.rotation.eulerAngles.y) / restRotateSpeed;
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3 (bodyAngleX, playerYAxis, 0)), timePassed / restTimeTemp);


		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >=1f) {
				toRandomMove ();
			}
		}

	}

	//类型切换-随机移动状态
	void toRandomMove()
	{
		// The stride clip speed is set before the direction is picked. A float in 0 to 100 below
		// 50 goes right and otherwise left, roughly an even split.
		animator.SetFloat ("moveSpeed", aniMoveSpeed);

		float randomTemp = Random.Range (0f,100f);

		if (randomTemp < 50f) {
			toStateMoveRight ();
		} else {
			toStateMoveLeft ();
		}
	}

	//状态切换-向公路右侧前后移动
	void toStateMoveRight()
	{
		currentState = STATE_MOVE_RIGHT;

		animator.Play (ani_moveState);
	}

	//状态切换-向公路左侧前后移动
	void toStateMoveLeft()
	{
		currentState = STATE_MOVE_LEFT;
		animator.Play (ani_moveState);

	}

	//状态切换-死亡状态
	void toStateDead()
	{
		// isDead makes the kill message, the bullet-creator shutdown and the pass count happen
		// only once.
		if (isDead) {
			return;
		}
			
		//发送消息给player管理者，表明被击杀的是生成自己的combine spawn
		playerManagerScript.Static.receiveMessagePlayerKillSmallBoss (heroId);


		//如果把自己炸死时，自己封装的子弹生成器还存在，且激活着，则销毁子弹生成器
		if (bulletCreater1 != null && bulletCreater1.activeSelf) {
			// The bullet creator is told to die only if it still exists and is active.
			bulletCreater1.SendMessage ("toStateDead");
		}

		isDead = true;

		currentState = STATE_DEAD;

		//死亡时消除前后倾仰
		transform.rotation = Quaternion.Euler (new Vector3 (0, transform.rotation.eulerAngles.y, 0));

		animator.Play (ani_deadState);

		//将该爆炸的平台short物体与其父亲脱离关系
		transform.parent = null;	


		//检查杀死敌人是否可以过关
		GamePassManager.Static.toKillOneEnemy ();
	}

	void toCreaterEffectHit (Collider other)
	{				
		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
	}

	void toCreaterEffectDead (Collider other)
	{				
		GameEffectCreator.Static.toCreateEffectSmite (other.transform.position);
	}

	/// <summary>
	/// This follows the same flash and death path as a bullet hit but spawns no hit or death
	/// effect.
	/// </summary>
	public void toBigSkillHurt(float valueP)
	{
		if (isDead) {
			return;
		}

		toHurt (valueP);

		if (currentHp > 0) {
			// isBeAttack blocks a second flash while one is pending. changeShader clears it 0.05 s
			// later.
			if (!isBeAttack) {//如果不处于受到攻击的状态，则更改外形
				isBeAttack = true;

				//获取本体
				Transform tempTransform = transform.GetChild (0);

				tempTransform.GetComponent<Renderer> ().material.color = material_beAttack_Color;
				tempTransform.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);

				Invoke ("changeShader", 0.05f);
			}



		} else {

			//获取本体
			Transform tempTransform = transform.GetChild (0);

			tempTransform.GetComponent<Renderer> ().material.color = material_beAttack_Color;
			tempTransform.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);

			Invoke ("changeShader", 0.05f);

			toStateDead ();
		}
	}

	//被击中时的伤害
	public void toHurt(float valueP)
	{
		// currentHp may go negative. At zero or below the bar is hidden; otherwise it shows the
		// fraction, so 30 of 120 sends 0.25. bossHp must have been set.
		currentHp -= valueP;
		if (currentHp <= 0) {
			//隐藏HP
			bossHp.SendMessage ("setIsBossShow",false);
		} else {
			//更新HP
			bossHp.SendMessage("setBossPercent",currentHp/totalHp);
		}
	}

	public void setHeroId(int valueP)
	{
		heroId = valueP;
	}

	void OnTriggerEnter (Collider other)
	{
		if (isDead) {
			return;
		}

		// During the debut, collisions are ignored for the first half of the clip.
		if (currentState == STATE_DEBUT) {//出场的移动逻辑中时，不接受碰撞
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.5f) {
				return;
			}
		}

		// Any tag containing "playerBullet" counts. currentHp is checked after the collider
		// handler runs to choose between the hit flash and death.
		if (other.tag.Contains ("playerBullet")) {//被玩家攻击
			PlayerBulletColliderManager.Static.toHandleCollider (other, gameObject);

			if (currentHp > 0) {
				toCreaterEffectHit (other);

				if (!isBeAttack) {//如果不处于受到攻击的状态，则更改外形
					isBeAttack = true;

					//获取本体
					Transform tempTransform = transform.GetChild (0);

					tempTransform.GetComponent<Renderer> ().material.color = material_beAttack_Color;
					tempTransform.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);

					Invoke ("changeShader", 0.05f);
				}



			} else {

				//获取本体
				Transform tempTransform = transform.GetChild (0);

				tempTransform.GetComponent<Renderer> ().material.color = material_beAttack_Color;
				tempTransform.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);

				Invoke ("changeShader", 0.05f);

				toCreaterEffectDead (other);
				toStateDead ();
			}



		} 
	}


	void changeShader()
	{
		// Restores the captured normal colour and brightness and allows the next flash.
		isBeAttack = false;

		//获取本体
		Transform tempTransform = transform.GetChild (0);

		tempTransform.GetComponent<Renderer> ().material.color = material_normal_Color;
		tempTransform.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_normal_Brigness);
	}

	void toAttack2()
	{
		// The integer Random.Range excludes the max, so each loaded bullet type is equally likely.
		// The list needs at least one entry for the lookup to succeed.
		int listIndexTemp = Random.Range (0,ownBulletIndexList.Count);

		// The returned creator is kept so that toStateDead can shut it down.
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet (gameObject, bulletCreateVec1, ownBulletIndexList [listIndexTemp], attackValue1,3);//最后一个参数得使用三元素之一
	}

	public void toForceDead()
	{
		// Damage equal to totalHp takes hp to zero or below from any hp up to full and hides the
		// bar. This path applies no flash.
		if (!isDead) {
			
			toHurt (totalHp);
			toStateDead ();
		}
	}

	public void loadLevelIni(int level)
	{
		// The line for "s070" at this level is split on commas; fields are positional, as the INI_
		// constants show.
		string[] iniStrTempArray = GameEnemyIniManager.Static.getLevelEnemy ("s070",level).Split (',');

		// currentHp starts full, so the health bar ratio starts at 1.
		totalHp = float.Parse (iniStrTempArray [INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;

		attackValue1 = float.Parse (iniStrTempArray [INI_ATTACK], CultureInfo.InvariantCulture);

		standStillSpeed = float.Parse (iniStrTempArray [INI_STAND_STILL_SPEED], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse (iniStrTempArray [INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		bodyAngleX = float.Parse (iniStrTempArray [INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		moveSpeed = float.Parse (iniStrTempArray [INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		aniMoveSpeed = float.Parse (iniStrTempArray [INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		roadDis = float.Parse (iniStrTempArray [INI_ROAD_DIS], CultureInfo.InvariantCulture);

		float posX = float.Parse (iniStrTempArray [INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float posY = float.Parse (iniStrTempArray [INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float posZ = float.Parse (iniStrTempArray [INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);

		// The bullet spawn offset comes from fields 8 to 10.
		bulletCreateVec1 = new Vector3 (posX, posY, posZ);

		int bulletCountTemp = int.Parse (iniStrTempArray [INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList = new List<int> ();
		for (int i = 0; i < bulletCountTemp; i++) {
			// With a count of 2, fields 12 and 13 are mapped to bullet indices in that order.
			ownBulletIndexList.Add (GameBulletManager.Static.getBulletIndex (iniStrTempArray [12 + i]));
		}
	}

	/// <summary>
	/// The object given here receives the setBossPercent and setIsBossShow messages from toHurt.
	/// </summary>
	public void setBossHp(GameObject obj)
	{
		this.bossHp = obj;
	}
}
