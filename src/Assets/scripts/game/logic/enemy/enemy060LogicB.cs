/*
 * Runs one enemy as a state machine: integer states choose the per-frame logic, and Animator clips
 * set the pacing. Start plays the debut clip; while the game is playing, Update sends each frame
 * to runGameLogic. Most states move on when their clip's normalizedTime reaches 1, giving the
 * cycle debut, body-angle check, attack, stand still, then a random move left or right, then
 * attack again. Damage from trigger hits or toBigSkillHurt lowers HP through toHurt, which updates
 * the bossHp object, and zero HP leads to toStateDead. loadLevelIni and setBossHp have to run
 * before play and damage.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
//-------------------------------------
//
/// <summary>
/// 敌人的逻辑
/// </summary>
public class enemy060LogicB : MonoBehaviour {
	/// <summary>
	/// 敌人属性
	/// </summary>
	public const int ownFiveElement = 2;
	/// <summary>
	/// 各种状态值
	/// </summary>
	const int STATE_WAIT_FOR = 0;
	const int STATE_DEBUT = 1;
	const int STATE_ATTACK = 2;
	const int STATE_MOVE_LEFT = 3;
	const int STATE_MOVE_RIGHT = 4;
	const int STATE_STAND_STILL = 5;
	/// <summary>
	/// STATE_DEAD plays the dead clip and destroys the object when it ends; nothing in runGameLogic
	/// handles STATE_RECYCLE.
	/// </summary>
	const int STATE_DEAD = 20;
	const int STATE_RECYCLE = 30;
	/// <summary>
	/// This state is entered after debut. It plays the idle clip while tilting to bodyAngleX and
	/// turning toward the player, and hands over to attack when the clip ends.
	/// </summary>
	const int STATE_CHECK_BODY_ANGLE_X = 60;
	/// <summary>
	/// 初始化数据的类型
	/// </summary>
	const int INI_HP = 0;
	/// <summary>
	/// These are indices into the comma-separated level string split in loadLevelIni. Index 11
	/// holds the number of bullet type names, which start at index 12.
	/// </summary>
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
	/// <summary>
	/// 影响移动动作的最大值，这个值在动画过程中会影响到物体的坐标
	/// </summary>
	float moveAniEffectMin = 0.0f;
	/// <summary>
	/// Normalized-time window of the move clip, 0 to 0.6, in which the enemy is shifted along x.
	/// From 0.6 to 1 it stands in place until the clip ends.
	/// </summary>
	float moveAniEffectMax = 0.6f;
	/// <summary>
	/// These hashes are passed to Animator.Play and compared with shortNameHash to tell which clip
	/// is current.
	/// </summary>
	int ani_debutState = Animator.StringToHash("debut");		//出场状态
	int ani_waitForState = Animator.StringToHash("waitFor");	//等待状态
	int ani_idleState = Animator.StringToHash("idle");		 	//站立待机状态
	int ani_moveState = Animator.StringToHash("move") ;			//移动状态
	int ani_attackState = Animator.StringToHash("attack2");		//攻击状态
	int ani_deadState = Animator.StringToHash("dead");		 	//死亡状态

	/// <summary>
	/// 自己的动画
	/// </summary>
	int currentState;
	/// <summary>
	/// 敌人血量
	/// </summary>
	float currentHp;
	/// <summary>
	/// Set from INI_HP in loadLevelIni; toHurt sends currentHp / totalHp to the boss HP bar.
	/// </summary>
	float totalHp;
	/// <summary>
	/// 自己控制动画的动画机
	/// </summary>
	private Animator animator;
	/// <summary>
	/// 恢复为正常角度的角度
	/// </summary>
    public float restRotateSpeed;
	/// <summary>
	/// 敌人站立时候的角度
	/// </summary>
	public float bodyAngleX = 0;
	/// <summary>
	/// 移动速度
	/// </summary>
	float moveSpeed;
	/// <summary>
	/// moveSpeed is world units per second along x while moving. aniMoveSpeed goes to the animator
	/// float "moveSpeed" in toRandomMove.
	/// </summary>
	float aniMoveSpeed;
	/// <summary>
	/// 道路的限制
	/// </summary>
	float roadDis;
	/// <summary>
	/// 当前血量百分比
	/// </summary>
	float hpRate = 0;
	/// <summary>
	/// 站立不动的动画速度
	/// </summary>
	float standStillSpeed;
	/// <summary>
	/// 是否受到攻击
	/// </summary>
	bool isBeAttack = false;
	/// <summary>
	/// Set once in toStateDead. Later hits, skill damage and forced deaths then return early, so
	/// the kill is reported only once.
	/// </summary>
	bool isDead = false;

	/// <summary>
	/// Bullet spawn offset given to EnemyBulletCreator, built from ini indices 8 to 10.
	/// </summary>
	public Vector3 bulletCreateVec1;
	/// <summary>
	/// 自己拥有的子弹类型的种类
	/// </summary>
	List<int> ownBulletIndexList;
	/// <summary>
	/// 子弹发射器
	/// </summary>
	GameObject bulletCreater1;
	/// <summary>
	/// 攻击值
	/// </summary>
	float attackValue1;

	/// <summary>
	/// The hit flash keeps the normal colour (material_beAttack_Color is a copy) and only raises
	/// the shader intensity to 4. changeShader restores both values.
	/// </summary>
	float material_normal_Brigness;
	Color material_normal_Color;
	float material_beAttack_Brigness;
	Color material_beAttack_Color;
	/// <summary>
	/// Passed to playerManagerScript when this enemy dies.
	/// </summary>
	int heroId;
	GameObject bossHp;
	#region 程序开始
	/// <summary>
	/// 开始
	/// </summary>
	void Start () {
		// The animator must be fetched before toStateDebut, since that calls Play on it.
		isBeAttack = false;
		isDead = false;
		animator = gameObject.GetComponent<Animator>();
		toStateDebut();
		initOwnShader();
	}

	/// <summary>
	/// 初始化自己的Shader
	/// </summary>
	void initOwnShader(){
		// Hit flashes and their restore all act on the renderer of the first child.
		Transform tmpTrans = transform.GetChild(0);
		material_normal_Color = tmpTrans.GetComponent<Renderer>().material.color;
		// Saves the normal value of the shader float "_V_CW_IBL_Intensity" so changeShader can put
		// it back.
		material_normal_Brigness = tmpTrans.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		material_beAttack_Color = material_normal_Color;
		material_beAttack_Brigness = 4;
	}

	/// <summary>
	/// 进入等待状态
	/// </summary>
	void toStateWaitFor(){
		currentState = STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}

	void toStateDebut(){
		currentState = STATE_DEBUT;
		animator.Play(ani_debutState);
	}

	/// <summary>
	/// 更新
	/// </summary>
	void Update () {
		if(!GameStateManager.Static.getIsGamePlaying()) {
			return;
		}
		// State logic runs first, then x is clamped to the road. Move states clamp more tightly,
		// using roadDis.
		runGameLogic(Time.deltaTime);
		//敌人的移动限制，不能跑出道路以外的地方
		if(transform.position.x < playerManagerScript.getRoadScopeMin()) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
		if(transform.position.x > playerManagerScript.getRoadScopeMax()) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
	}
	/// <summary>
	/// 敌人的行为逻辑代码部分
	/// </summary>
	void runGameLogic(float timePassed){
		// Skips frames with no elapsed time, so paused frames leave state and rotation unchanged.
		if(timePassed == 0){
			return;
		}
		switch(currentState) {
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
		default:
			break;
		}
	}

	/// <summary>
	/// 死亡状态的逻辑函数
	/// </summary>
	void deadLogic(float timePassed) {
		// The hash test makes sure the finished-time check reads the dead clip, not the state
		// still current before Play took effect.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState) {
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1) {
				Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// 攻击的逻辑代码
	/// </summary>
	void attackLogic(float timePassed){
		// When the attack clip finishes, the enemy goes to stand still. The bullet itself is fired
		// by the animation event toAttack2.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState) {
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1) {
				toStateStandStill();
			}
		}
	}

	void checkBodyAngleXLogic(float timePassed){
		// Tilt grows with clip progress. For example, bodyAngleX 20 at normalizedTime 0.5 gives 10
		// degrees.
		float tmpAngleX = bodyAngleX * animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		transform.rotation = Quaternion.Euler(new Vector3(tmpAngleX,transform.eulerAngles.y,transform.eulerAngles.z));
		Vector3 tmpVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		//面向主角，叠加旋转动画
		Quaternion tmpQuaternion = DalmebexMathTools.Static.getQuaternion(tmpVec-transform.position);
		float r_y = tmpQuaternion.eulerAngles.y;
		// Turn time is the yaw gap divided by restRotateSpeed, scaled here by standStillSpeed. For
		// a 90 degree gap, speed 180 and scale 1, that is 0.5 s, so a 0.05 s frame gives a Lerp
		// factor of 0.1. With no gap the factor is infinite, and Quaternion.Lerp clamps it to 1.
		float tmpNeedRotateTime = Mathf.Abs(r_y - transform.rotation.eulerAngles.y)/restRotateSpeed * standStillSpeed;		//还原为绝对角度需要的时间
		// Keeps the x tilt set just above, takes yaw from the player direction and zeroes roll.
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, r_y,0)), timePassed/tmpNeedRotateTime);
		//转为常态站立动画
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState) {
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1) {
				toStateAttack();
			}
		}
	}


	/// <summary>
	/// 向左移动的逻辑代码
	/// </summary>
	void moveLeftLogic(float timePassed){
		// Turns toward the player like standStillLogic, but aims straight at bodyAngleX without
		// the standStillSpeed factor.
		Vector3 tmpVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		//面向主角，叠加旋转动画
		Quaternion tmpQuaternion = DalmebexMathTools.Static.getQuaternion(tmpVec-transform.position);
		float r_y = tmpQuaternion.eulerAngles.y;
		float tmpNeedRotateTime = Mathf.Abs(r_y - transform.rotation.eulerAngles.y)/restRotateSpeed;		//还原为绝对角度需要的时间
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, r_y,0)), timePassed/tmpNeedRotateTime);
		//动画的模拟移动
		Vector3 tmpMove = new Vector3(-1,0,0) * moveSpeed * timePassed;
		//转为常态站立动画
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState) {
			float tmpAniTime = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(tmpAniTime >= 1) {
				toStateAttack();
			} else if(tmpAniTime >= moveAniEffectMin && tmpAniTime <= moveAniEffectMax) {
				//动画有对物体的移动影响
				this.transform.position += tmpMove;
			}
		} 
		// Stops leftward motion roadDis inside the left road edge, which is tighter than the clamp
		// in Update.
		if(transform.position.x < playerManagerScript.getRoadScopeMin()+ roadDis) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin()+ roadDis,transform.position.y,transform.position.z);
		}
	}


	/// <summary>
	/// Mirror of moveLeftLogic: the shift is toward +x, and the clamp keeps the enemy roadDis
	/// inside the right road edge.
	/// </summary>
	void moveRightLogic(float timePassed){
		Vector3 tmpVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		//面向主角，叠加旋转动画
		Quaternion tmpQuaternion = DalmebexMathTools.Static.getQuaternion(tmpVec-transform.position);
		float r_y = tmpQuaternion.eulerAngles.y;
		float tmpNeedRotateTime = Mathf.Abs(r_y - transform.rotation.eulerAngles.y)/restRotateSpeed;		//还原为绝对角度需要的时间
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, r_y,0)), timePassed/tmpNeedRotateTime);
		//动画的模拟移动
		Vector3 tmpMove = new Vector3(1,0,0) * moveSpeed * timePassed;
		//转为常态站立动画
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState) {
			float tmpAniTime = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(tmpAniTime >= 1) {
				toStateAttack();
			} else if(tmpAniTime >= moveAniEffectMin && tmpAniTime <= moveAniEffectMax) {
				//动画有对物体的移动影响
				this.transform.position += tmpMove;
			}
		} 
		if(transform.position.x > playerManagerScript.getRoadScopeMax() - roadDis) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax()- roadDis,transform.position.y,transform.position.z);
		}
	}

	void toStateAttack(){
		currentState = STATE_ATTACK;
		animator.Play(ani_attackState);
	}


	/// <summary>
	/// When the debut clip finishes, the enemy goes to the body-angle check, not straight to
	/// attack.
	/// </summary>
	void debutLogic(float timePassed){
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_debutState) {
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1) {
				toStateCheckBodyAngleX();
			}
		}
	}

	/// <summary>
	/// Stand still and the body-angle check both play idle at standStillSpeed. They differ only in
	/// the logic runGameLogic runs afterwards.
	/// </summary>
	void toStateStandStill(){
		currentState = STATE_STAND_STILL;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",standStillSpeed);
	}

	void toStateCheckBodyAngleX(){
		currentState = STATE_CHECK_BODY_ANGLE_X;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",standStillSpeed);
	}

	/// <summary>
	/// 站立不动的逻辑代码和动画状态代码
	/// </summary>
	void standStillLogic(float timePassed){
		// Keeps facing the player while idle; when the idle clip ends, toRandomMove picks a
		// direction.
		Vector3 tmpVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		//面向主角，叠加旋转动画
		Quaternion tmpQuaternion = DalmebexMathTools.Static.getQuaternion(tmpVec-transform.position);
		float r_y = tmpQuaternion.eulerAngles.y;
		float tmpNeedRotateTime = Mathf.Abs(r_y - transform.rotation.eulerAngles.y)/restRotateSpeed;		//还原为绝对角度需要的时间
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, r_y,0)), timePassed/tmpNeedRotateTime);
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState) {
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1) {
				toRandomMove();
			}
		}
	}
	/// <summary>
	/// 从站立状态开始随机移动
	/// </summary>
	void toRandomMove(){
		// Sets the move clip's speed before either move state plays it.
		animator.SetFloat("moveSpeed",aniMoveSpeed);
		// A value below 50 out of 0 to 100 moves right, otherwise left, so each direction is about
		// equally likely.
		float tmpMove = UnityEngine.Random.Range(0.0f,100.0f);
		//这里可以配置，我去掉配置项好了
		if(tmpMove < 50.0f) {
			toStateMoveRight();
		} else {
			toStateMoveLeft();
		}
	}

	void toStateMoveRight(){
		currentState = STATE_MOVE_RIGHT;
		animator.Play(ani_moveState);
    }

	void toStateMoveLeft(){
		currentState = STATE_MOVE_LEFT;
		animator.Play(ani_moveState);
    }

	void toStateDead(){
		if(isDead) {
			return;
		}

		// Reports the kill with heroId before the dead state is set.
		playerManagerScript.Static.receiveMessagePlayerKillSmallBoss(heroId);

		// bulletCreater1 is the last bullet made by toAttack2. It is told to die only if it still
		// exists and is active.
		if(bulletCreater1 != null && bulletCreater1.activeSelf){
			bulletCreater1.SendMessage("toStateDead");
		}
		isDead = true;
		currentState = STATE_DEAD;
		// Drops x and z tilt so the death clip plays upright, keeping only the yaw.
		transform.rotation = Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));
		animator.Play(ani_deadState);
		// Detaching means a former parent no longer moves the dying enemy before it is destroyed.
		transform.parent = null;
		GamePassManager.Static.toKillOneEnemy();
	}

	/// <summary>
	/// 产生受击特效
	/// </summary>
	void toCreaterEffectHit(Collider other){
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	/// <summary>
	/// 产生死亡特效
	/// </summary>
	void toCreaterEffectDead(Collider other){
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}

	#endregion
	#region 程序结束
	#endregion

	#region 外部接口
	/// <summary>
	/// 大招伤害
	/// </summary>
	public void toBigSkillHurt(float valueP){
		// Unlike a trigger hit, skill damage spawns no hit effect, and the killing blow flashes
		// even while a flash is pending.
		if(isDead) {
			return;
		}
		toHurt(valueP);
		if(currentHp > 0) {
			if(!isBeAttack) {
			isBeAttack = true;
			Transform tmpTrans = transform.GetChild(0);
			tmpTrans.GetComponent<Renderer>().material.color = material_beAttack_Color;
			tmpTrans.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			// changeShader ends the flash after 0.05 s. Until then, isBeAttack stops another flash
			// from starting.
			Invoke("changeShader",0.05f);
		}
		} else {
			Transform tmpTrans = transform.GetChild(0);
			tmpTrans.GetComponent<Renderer>().material.color = material_beAttack_Color;
			tmpTrans.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			Invoke("changeShader",0.05f);

			toStateDead();
		}
	}

	public void toHurt(float valueP){
		// HP is not clamped. For example, 300 of 1000 sends 0.3 to the bar, and 0 or below hides
		// it. toHurt never kills; its callers call toStateDead.
		currentHp -= valueP;
		if(currentHp <= 0) {
			bossHp.SendMessage("setIsBossShow",false);
		} else {
			bossHp.SendMessage("setBossPercent",(currentHp / totalHp));
		}
	}
	/// <summary>
	/// 英雄设置，由主角执行这个函数
	/// </summary>
	public void setHeroId(int valueP){
		heroId = valueP;
	}
	#endregion

	#region 碰撞检测体
	/// <summary>
	/// Damage triggers are ignored after death, and during the first 0.11 of the debut clip.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if(isDead) {
			return;
		}
		//播放出场状态的时候开始碰撞检测，这里是播放一帧以上才开始检测，以免播放被隔开引起动画错乱
		if(currentState == STATE_DEBUT) {
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.11f) {
				return;
			}
		}

		// Any tag containing "playerBullet" counts. currentHp is read only after the collider
		// handler runs, to choose between a hit flash and death.
		if(other.tag.Contains("playerBullet")) {
			PlayerBulletColliderManager.Static.toHandleCollider(other,gameObject);
			if(currentHp > 0) {
				toCreaterEffectHit(other);
				if(!isBeAttack) {
					isBeAttack = true;
					Transform tmpTrans = transform.GetChild(0);
					tmpTrans.GetComponent<Renderer>().material.color = material_beAttack_Color;
					tmpTrans.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					Invoke("changeShader",0.05f);
				}
			} else {
				Transform tmpTrans = transform.GetChild(0);
				tmpTrans.GetComponent<Renderer>().material.color = material_beAttack_Color;
				tmpTrans.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
				toCreaterEffectDead(other);
				toStateDead();
			}
		} 
	}

	/// <summary>
	/// Runs through Invoke 0.05 s after a flash, restoring the saved colour and intensity and
	/// allowing the next flash.
	/// </summary>
	void changeShader(){
		isBeAttack = false;
		Transform tmpTrans = transform.GetChild(0);
		tmpTrans.GetComponent<Renderer>().material.color = material_normal_Color;
		tmpTrans.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}
	#endregion

	#region 动画中会用到的触发器

	void toAttack2(){
		// Called from the attack clip. The integer Random.Range excludes its upper bound, so it
		// picks an index from 0 to Count - 1.
		int tmp = UnityEngine.Random.Range(0,ownBulletIndexList.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(gameObject,bulletCreateVec1,ownBulletIndexList[tmp],attackValue1,2);
	}

	#endregion

	#region 敌人的设置和恢复
	/// <summary>
	/// Drains the full totalHp, which hides the boss bar, then runs the normal death path.
	/// </summary>
	public void toForceDead() {
		if(!isDead) {
			toHurt(totalHp);
			toStateDead();
		}
	}

	/// <summary>
	/// Reads this level's "s060" line. Floats use the invariant culture, so decimals must use a
	/// dot. The string needs 12 + count fields; for example, a count of 2 reads bullet names at
	/// indices 12 and 13.
	/// </summary>
	public void loadLevelIni(int level){
		string tmpString = GameEnemyIniManager.Static.getLevelEnemy("s060",level);
		string[] tmpIniArray = tmpString.Split(',');
		totalHp = float.Parse(tmpIniArray[INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;
		attackValue1 = float.Parse(tmpIniArray[INI_ATTACK], CultureInfo.InvariantCulture);
		standStillSpeed = float.Parse(tmpIniArray[INI_STAND_STILL_SPEED], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse(tmpIniArray[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		bodyAngleX = float.Parse(tmpIniArray[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		moveSpeed = float.Parse(tmpIniArray[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		aniMoveSpeed = float.Parse(tmpIniArray[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		roadDis = float.Parse(tmpIniArray[INI_ROAD_DIS], CultureInfo.InvariantCulture);
		float tmpPositionX1 = float.Parse(tmpIniArray[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float tmpPositionY1 = float.Parse(tmpIniArray[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float tmpPositionZ1 = float.Parse(tmpIniArray[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1 = new Vector3(tmpPositionX1,tmpPositionY1,tmpPositionZ1);
		int tmpBulletTypeCount = int.Parse(tmpIniArray[INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList = new List<int>();
		for(int i = 0; i < tmpBulletTypeCount; i++) {
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(tmpIniArray[12+i]));
		}
	}
	#endregion

	/// <summary>
	/// Must be set before any damage, since toHurt sends its HP messages to this object.
	/// </summary>
	public void setBossHp(GameObject obj){
		this.bossHp = obj;
	}
}
