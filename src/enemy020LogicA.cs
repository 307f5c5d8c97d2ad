/*
 * Drives one enemy through a state machine: it waits until its z position drops below a threshold,
 * then loops through idle, a timed turn, either a walk or an attack, and a rest spent turning
 * toward the middle player. Update calls runGameLogic every frame, and runGameLogic dispatches on
 * currentState to a per-state logic method. The toState methods set the state, reset timers and
 * start animator clips, while the logic methods advance by animator normalizedTime or by
 * accumulated seconds. Damage comes from bullet triggers, toBigSkillHurt or toForceDead; it
 * flashes the material, and at zero health it calls toStateDead, which grants rewards and then
 * either hands off to a death effect or plays the death clip and sinks the body. loadLevelIni,
 * setGuanKaScale and setHpObject supply tuning, scale and the health bar, and setGuanKaScale must
 * run before setHpObject because the bar offset is multiplied by guanKaScale.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy020LogicA : MonoBehaviour {

	public const int ownFiveElement = 1;

	//定义动画状态id
	//等待出场
	const int STATE_WAIT_FOR = 1;
	//待机
	const int STATE_IDLE = 2;
	//左移
	const int STATE_GO_LEFT = 3;
	//右移
	const int STATE_GO_RIGHT = 4;
	//攻击
	const int STATE_ATTACK = 5;
	//休息
	const int STATE_REST = 6;
	//准备向左
	const int STATE_READY_GO_LEFT = 7;
	//准备向右
	const int STATE_READY_GO_RIGHT = 8;
	//准备攻击
	const int STATE_READY_ATTACK = 9;
	//死亡
	const int STATE_DEAD = 20;
	const int STATE_RECYCLE = 30;
	//从地下消失
	const int STATE_DISAPPEAR = 40;

	//初始化索引
	const int INI_HP = 0;//总的血量
	/// <summary>
	/// Each index is a position in the comma-separated level string that loadLevelIni splits.
	/// </summary>
	const int INI_ATTACK = 1;//总的攻击值
	const int INI_ATTACK_RANDOM = 2;//攻击概率
	const int INI_WAIT_FOR_LENGTH = 3;//等待的位置
	const int INI_ANGLE_X = 4;//角度X值
	const int INI_REST_TIME = 5;//休息时间
	const int INI_MOVE_SPEED = 6;//移动速度
	const int INI_ROTATE_SPEED = 7;//旋转速度
	const int INI_REST_ROTATE_SPEED = 8;//休息转头速度
	const int INI_FORCE_TURN_DIS = 9;//被迫转向的距离
	const int INI_MOVE_ANGLE_MIN = 10;//移动角度最小值
	const int INI_MOVE_ANGLE_MAX = 11;//移动角度最大值
	const int INI_ANI_MOVE_SPEED = 12;//动画_移动速度
	const int INI_ANI_IDLE_SPEED = 13;//动画_待机速度
	const int INI_ANI_ATTACK_SPEED = 14;//动画_攻击速度
	const int INI_BULLET_POSITION_X = 15;//子弹发射点X坐标
	const int INI_BULLET_POSITION_Y = 16;//子弹发射点Y坐标
	const int INI_BULLET_POSITION_Z = 17;//子弹发射点Z坐标
	/// <summary>
	/// The bullet type names follow this count, one per type, starting at index 19.
	/// </summary>
	const int INI_BULLET_TYPE_COUNT = 18;//子弹类型的数量

	int currentState;//当前状态

	Animator animator;

	public float moveSpeed;//移动速度

	/// <summary>
	/// Turn progress as a fraction from 0 to 1, advanced by timePassed/rotateNeedTime in the ready
	/// states; reaching 1 ends the turn.
	/// </summary>
	float rotateTimeCount;//旋转的时间计数
	/// <summary>
	/// Seconds a turn should take: the yaw difference in degrees divided by rotateSpeed.
	/// </summary>
	float rotateNeedTime;
	public float rotateSpeed;//旋转的速度
	Quaternion beginQuaternion;//旋转的起始四元数
	Quaternion targetQuaternion;//旋转的目的四元数

	public float waitForLength;

	public float forceTurnDis;//被迫向左右转的距离

	/// <summary>
	/// Window of the move clip's normalized time in which the body is actually displaced; with
	/// these values it moves during 58 percent of each clip.
	/// </summary>
	float moveAniEffectMin=0.16f;//位移效果的最小值
	float moveAniEffectMax=0.74f;//位移效果的最大值

	float restTimeCount;//休息时间计数
	public float restRotateSpeed;

	public float attackRandom;

	public float moveAngleScopeMin;
	public float moveAngleScopeMax;

	public float bodyAngleX;

	public float restTime;//休息时间

	public float ani_moveSpeed;
	public float ani_attackSpeed;
	public float ani_idleSpeed;

	[HideInInspector]float currentHp;
	[HideInInspector]float totalHp;
	float attackValue;
	//动画
	int ani_waitForState=Animator.StringToHash("waitFor");
	int ani_idleState=Animator.StringToHash("idle");
	int ani_moveState=Animator.StringToHash("move");
	int ani_attackState=Animator.StringToHash("attack1");
	int ani_deadState=Animator.StringToHash("dead");

	/// <summary>
	/// Set while a hit flash is pending, so repeated hits inside the 0.05 s window do not schedule
	/// extra changeShader calls.
	/// </summary>
	bool isBeAttack;
	/// <summary>
	/// Set once in toStateDead; it blocks further damage handling and a second death.
	/// </summary>
	bool isDead;

	public Vector3 bulletCreateVec1;
	/// <summary>
	/// Bullet indices resolved from the level string; toAttack1 picks one of them at random.
	/// </summary>
	List<int> ownBulletIndexList;
	/// <summary>
	/// The last bullet created by toAttack1, kept so toStateDead can tell it to die.
	/// </summary>
	GameObject bulletCreater1;

	GameObject enemyHpObject;

	/// <summary>
	/// Material of child 0, whose main texture is passed to the death effect.
	/// </summary>
	Material ownTextureMaterial;
	//转化亮度的记录信息
	float material_normal_Brigness;
	Color material_normal_Color;
	//正常的颜色
	float material_beAttack_Brigness;
	Color material_beAttack_Color;

	/// <summary>
	/// Passed to the player manager on death so the kill can be attributed.
	/// </summary>
	int heroId;

	Transform attackPoint1;

	/// <summary>
	/// Level set by loadLevelIni and reused on death to size the gold and experience drops.
	/// </summary>
	int ownLevel;

	/// <summary>
	/// Scale factor applied to localScale, to the health bar offset and to the death effect.
	/// </summary>
	float guanKaScale;

	// Use this for initialization
	void Start () {
		isBeAttack=false;
		isDead=false;
		animator = this.gameObject.GetComponent<Animator>();
		toStateWaitFor();

		// The normal color and intensity are cached here, before any hit can change them, so
		// changeShader can restore them.
		initOwnShader();
	}

	//初始化自己的shader
	void initOwnShader(){
		// Assumes the first child holds the visible Renderer; every flash and every restore uses
		// this same child.
		Transform trans=this.transform.GetChild(0);//第一个儿子是生成角色
		ownTextureMaterial=trans.GetComponent<Renderer>().material;
		material_normal_Color=trans.GetComponent<Renderer>().material.color;
		material_normal_Brigness=trans.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		//设置为被攻击时候的效果
		material_beAttack_Color=material_normal_Color;
		// A hit keeps the normal color and only raises the intensity to 4 for the flash.
		material_beAttack_Brigness=4.0f;
	}

	//状态转换为等待出场
	void toStateWaitFor(){
		currentState=STATE_WAIT_FOR;

		animator.Play(ani_waitForState);
	}

	// Update is called once per frame
	void Update () {
		// While the game is not playing, none of the state logic, bounds clamping or cleanup runs.
		if(GameStateManager.Static.getIsGamePlaying()==false){
			return;
		}
		//游戏逻辑
		runGameLogic(Time.deltaTime);
		//禁止跑出边界
		if(this.transform.position.x<playerManagerScript.getRoadScopeMin()){
			// Clamps x into the road range after the state logic has run, which covers every state
			// and not only the walks.
			this.transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),this.transform.position.y,this.transform.position.z);
		}
		if(this.transform.position.x>playerManagerScript.getRoadScopeMax()){
			this.transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),this.transform.position.y,this.transform.position.z);
		}
		//销毁后方的物体
		if(this.transform.position.z<0){
			// An enemy that passes behind z = 0 is removed without going through toStateDead, so
			// it gives no rewards.
			Object.Destroy(this.gameObject);
		}
	}


	//物体自身的游戏过程
	void runGameLogic(float timePassed){
		// Skipping a zero step avoids 0/0 = NaN in the turn and rest divisions when the required
		// time is also zero.
		if (timePassed==0) {
			return;
		}
		switch(currentState){
		case STATE_WAIT_FOR:
			this.waitForLogic(timePassed);
			break;
		case STATE_IDLE:
			this.idleLogic(timePassed);
			break;
		case STATE_ATTACK:
			this.attackLogic(timePassed);
			break;
		case STATE_GO_LEFT:
			this.goLeftLogic(timePassed);
			break;
		case STATE_GO_RIGHT:
			this.goRightLogic(timePassed);
			break;
		case STATE_REST:
			this.restLogic(timePassed);
			break;
		case STATE_READY_GO_LEFT:
			this.readyGoLeftLogic(timePassed);
			break;
		case STATE_READY_GO_RIGHT:
			this.readGoRightLogic(timePassed);
			break;
		case STATE_READY_ATTACK:
			this.readyAttackLogic(timePassed);
			break;
		case STATE_DEAD:
			this.deadLogic(timePassed);
			break;
		case STATE_DISAPPEAR:
			this.disappearLogic(timePassed);
			break;
		default:
			break;
		}
	}


	//死亡逻辑
	void deadLogic(float timePassed){
		// The hash check skips the frames before the animator reports the death clip, so the
		// previous clip's normalizedTime cannot end the state early.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_deadState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				toStateDisappear();
			}
		}
	}

	//等待出场的逻辑
	void waitForLogic(float timePassed){
		// The body stays in the entry state until its z falls below waitForLength; this method
		// does not move it.
		if(this.transform.position.z<waitForLength){
			toStateIdle();
		}

	}

	//状态转换为待机状态
	void toStateIdle(){
		currentState=STATE_IDLE;

		animator.Play(ani_idleState);
	}

	//待机状态的逻辑
	void idleLogic(float timePassed){
		//当站在右边边界的时候，必须向左边移动
		if(this.transform.position.x>playerManagerScript.getRoadScopeMax()-forceTurnDis){
			// Within forceTurnDis of an edge the choice is forced; for example, with road max 5,
			// forceTurnDis 1 and x 4.5, the enemy always readies to go left.
			toStateReadyGoLeft();
			//当站在左边边界的时候，必须向右边移动
		}else if(this.transform.position.x<playerManagerScript.getRoadScopeMin()+forceTurnDis){
			toStateReadyGoRight();
		}else{
			//随机1：向左还是右边进攻
			float rand=Random.Range(0f, 100f);
			// attackRandom is a percentage because rand is drawn from 0 to 100, so a value of 30
			// attacks about 30 percent of the time and splits the rest evenly between the two
			// walks.
			if(rand<attackRandom){
				toStateReadyAttack();
			}else{
				//随机2：向这边移动还是向另外的边移动
				rand=Random.Range(0f, 100f);
				if(rand<50){
					toStateReadyGoRight();
				}else{
					toStateReadyGoLeft();
				}
			}
		}
	}

	//状态转换为向左移动
	void toStateGoLeft(){
		currentState=STATE_GO_LEFT;

		animator.Play(ani_moveState);
		animator.SetFloat("moveSpeed",ani_moveSpeed);
	}

	//状态转换为准备向左移动
	void toStateReadyGoLeft(){
		// Going left faces 180 plus a random offset between moveAngleScopeMin and
		// moveAngleScopeMax; toStateReadyGoRight mirrors this with 180 minus the offset.
		rotateTimeCount=0.0f;
		float startAngle=this.transform.rotation.eulerAngles.y;
		float targetAngle=180+Random.Range(moveAngleScopeMin, moveAngleScopeMax);
		beginQuaternion=this.transform.rotation;
		targetQuaternion=Quaternion.Euler(new Vector3(bodyAngleX,targetAngle,0));
		// Uses the raw difference of the eulerAngles.y values, which range from 0 to 360; for
		// example, turning from 180 to 200 at rotateSpeed 40 takes 0.5 s. A zero difference makes
		// the first step infinite, and Lerp clamps it, so the turn ends on the first update.
		rotateNeedTime=Mathf.Abs(targetAngle-startAngle)/rotateSpeed;
		currentState=STATE_READY_GO_LEFT;
	}
	//状态转换为准备向右移动
	void toStateReadyGoRight(){
		rotateTimeCount=0.0f;
		float startAngle=this.transform.rotation.eulerAngles.y;
		float targetAngle=180-Random.Range(moveAngleScopeMin, moveAngleScopeMax);
		beginQuaternion=this.transform.rotation;
		targetQuaternion=Quaternion.Euler(new Vector3(bodyAngleX,targetAngle,0));
		rotateNeedTime=Mathf.Abs(targetAngle-startAngle)/rotateSpeed;
		currentState=STATE_READY_GO_RIGHT;
	}

	//状态转换为准备攻击
	void toStateReadyAttack(){
		rotateTimeCount=0.0f;
		float startAngle=this.transform.rotation.eulerAngles.y;
		// Aims at the middle player's current position; the yaw is computed once here and is not
		// updated during the turn.
		Vector3 targetAngleObtain=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion quaternionQuaternion=DalmebexMathTools.Static.getQuaternion(targetAngleObtain-this.transform.position);
		float targetAngle=quaternionQuaternion.eulerAngles.y;
		beginQuaternion=this.transform.rotation;
		targetQuaternion=Quaternion.Euler(new Vector3(bodyAngleX,targetAngle,0));
		rotateNeedTime=Mathf.Abs(targetAngle-startAngle)/rotateSpeed;
		currentState=STATE_READY_ATTACK;
		// The idle clip plays during the turn, so the attack clip starts only from toStateAttack.
		animator.Play(ani_idleState);
	}

	//状态转换为向右移动
	void toStateGoRight(){
		currentState=STATE_GO_RIGHT;

		animator.Play(ani_moveState);
		animator.SetFloat("moveSpeed",ani_moveSpeed);
	}

	//状态转换为攻击
	void toStateAttack(){
		currentState=STATE_ATTACK;

		animator.Play(ani_attackState);
		animator.SetFloat("attackSpeed",ani_attackSpeed);
	}

	//攻击逻辑
	void attackLogic(float timePassed){
		// The attack ends once the attack clip completes one pass, and the enemy then rests.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_attackState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1.0){
				toStateRest();
			}
		}
	}

	//向左移动逻辑
	void goLeftLogic(float timePassed){
		// The step is built every frame but applied only inside the move window, so the distance
		// per walk is moveSpeed times the time spent between normalized 0.16 and 0.74.
		Vector3 vec=DalmebexMathTools.Static.getVector3(0,this.transform.rotation.eulerAngles.y,0)*moveSpeed*timePassed;
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			float p1t=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			// The walk ends when the move clip completes, not after a set distance.
			if(p1t>=1.0){
				toStateRest();
			}else if(p1t>=moveAniEffectMin&&p1t<=moveAniEffectMax){
				this.transform.position+=vec;
			}
		}
		// Only the minimum edge is checked here; goRightLogic checks the maximum, and Update
		// clamps both.
		if(this.transform.position.x<playerManagerScript.getRoadScopeMin()){
			this.transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),this.transform.position.y,this.transform.position.z);
		}
	}

	//向右移动逻辑
	void goRightLogic(float timePassed){
		Vector3 vec=DalmebexMathTools.Static.getVector3(0,this.transform.rotation.eulerAngles.y,0)*moveSpeed*timePassed;
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			float p1t=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(p1t>=1.0){
				toStateRest();
			}else if(p1t>=moveAniEffectMin&&p1t<=moveAniEffectMax){
				this.transform.position+=vec;
			}
		}
		if(this.transform.position.x>playerManagerScript.getRoadScopeMax()){
			this.transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),this.transform.position.y,this.transform.position.z);
		}
	}


	//状态转换为休息状态
	void toStateRest(){
		currentState=STATE_REST;

		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",ani_idleSpeed);
		// Reset here so that each rest lasts restTime measured from when the rest began.
		restTimeCount=0.0f;
	}
	//休息的逻辑
	void restLogic(float timePassed){
		Vector3 v1=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion q1=DalmebexMathTools.Static.getQuaternion(v1-this.transform.position);
		float targetAngle=q1.eulerAngles.y;
		// Each frame turns timePassed/needSeconds of the remaining way, and needSeconds is
		// recomputed from the remaining yaw; for example, 30 degrees left at restRotateSpeed 60
		// gives 0.5 s, which is a 4 percent step at 0.02 s per frame.
		float needSeconds=Mathf.Abs(targetAngle-this.transform.rotation.eulerAngles.y)/restRotateSpeed;
		this.transform.rotation=Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX,targetAngle,0)), timePassed/needSeconds);

		// The rest timer runs only once the animator reports the idle clip, so the frames before
		// the switch are not counted.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			restTimeCount+=timePassed;
			if(restTimeCount>restTime){
				toStateIdle();
			}
		}

	}

	//准备向左移动的逻辑
	void readyGoLeftLogic(float timePassed){
		// Quaternion.Lerp clamps t to 1, so any overshoot on the last frame lands exactly on
		// targetQuaternion.
		rotateTimeCount+=timePassed/rotateNeedTime;
		Quaternion q1=Quaternion.Lerp(beginQuaternion, targetQuaternion, rotateTimeCount);
		this.transform.rotation=q1;
		if(rotateTimeCount>=1.0f){
			toStateGoLeft();
		}
	}
	//准备向右移动的逻辑
	void readGoRightLogic(float timePassed){
		rotateTimeCount+=timePassed/rotateNeedTime;
		Quaternion q1=Quaternion.Lerp(beginQuaternion, targetQuaternion, rotateTimeCount);
		this.transform.rotation=q1;
		if(rotateTimeCount>=1.0f){
			toStateGoRight();
		}
	}

	//准备攻击的逻辑
	void readyAttackLogic(float timePassed){
		rotateTimeCount+=timePassed/rotateNeedTime;
		Quaternion q1=Quaternion.Lerp(beginQuaternion, targetQuaternion, rotateTimeCount);
		this.transform.rotation=q1;
		if(rotateTimeCount>=1.0f){
			toStateAttack();
		}
	}

	//创建玩家的普通攻击命中特效
	void toCreaterEffectHit(Collider other){
		// The effect is placed at the bullet collider's position, not at the enemy's.
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);

	}
	//创建玩家的普通攻击命中死亡特效
	void toCreaterEffectDead(Collider other){
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);

	}
	//收到玩家技能伤害
	public void toBigSkillHurt(float valueP){
		// A dead enemy ignores skill damage, so rewards and the kill count are granted only once.
		if (isDead) {
			return;
		}

		this.toHurt(valueP);
		if (currentHp>0) {
			// Only the first hit of a flash schedules changeShader; later hits within the 0.05 s
			// only lower health.
			if (!isBeAttack) {
				isBeAttack = true;
				Transform transTemp=this.transform.GetChild(0);
				transTemp.GetComponent<Renderer>().material.color=material_beAttack_Color;
				transTemp.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
			}
		} else {
			// The killing hit shows the flash regardless of isBeAttack before death is handled.
			Transform transTemp=this.transform.GetChild(0);
			transTemp.GetComponent<Renderer>().material.color=material_beAttack_Color;
			transTemp.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			Invoke("changeShader",0.05f);
			toStateDead();
		}

	}
	//收到掉血信息
	public void toHurt(float valueP){
		// Health may go below zero, and the bar receives the raw ratio; for example, 30 damage at
		// 100/100 sends 0.7. setHpObject must have been called first, otherwise enemyHpObject is
		// null.
		currentHp-=valueP;
		enemyHpObject.SendMessage("setValue",currentHp/totalHp);
	}
	//收到玩家的现在
	public void setHeroId(int valueP){
		heroId=valueP;
	}
	//collider
	void OnTriggerEnter(Collider other){
		if (isDead) {
			return;
		}
		//收到玩家子弹击打的时候，需要被掉血
		if(other.tag.Contains("playerBullet")){
			// The collider manager handles the damage, and currentHp is read after it returns to
			// choose between a hit flash and death.
			PlayerBulletColliderManager.Static.toHandleCollider(other,this.gameObject);
			if (currentHp>0) {
				toCreaterEffectHit(other);
				if (!isBeAttack) {
					isBeAttack = true;
					Transform transTemp=this.transform.GetChild(0);
					transTemp.GetComponent<Renderer>().material.color=material_beAttack_Color;
					transTemp.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					Invoke("changeShader",0.05f);
				}
			} else {
				Transform transTemp=this.transform.GetChild(0);
				transTemp.GetComponent<Renderer>().material.color=material_beAttack_Color;
				transTemp.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
				toCreaterEffectDead(other);
				toStateDead();
			}
		}
	}

	//状态转换为死亡
	void toStateDead(){

		if (isDead) {
			return;
		}
		// Rewards go out before isDead is set; the guard above makes any later call return early.
		playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy(heroId,this.transform.position);
		//销毁炸弹
		if(bulletCreater1!=null&&bulletCreater1.activeSelf){
			// Tells the last created bullet to end if it is still active.
			bulletCreater1.SendMessage("toStateDead");
		}
		//创建金币和经验球
		GameGoldCreate.Static.toCreateEnemyGold(this.transform.position,ownLevel);
		TeamManager.Static.toCreateEnemyExp(ownLevel);
		isDead=true;//状态设置为已死亡

		currentState=STATE_DEAD;//状态设置为死亡
		// Removes the bodyAngleX tilt and keeps the current yaw while the death clip plays.
		this.transform.rotation=Quaternion.Euler(new Vector3(0,this.transform.rotation.eulerAngles.y,0));
		animator.Play(ani_deadState);//设置死亡时候的动画

		// Detaching keeps the body where it died instead of following its former parent.
		this.transform.parent=null;
		GamePassManager.Static.toKillOneEnemy();

		//创建死亡动画
		if(GameValueTools.Static.getIsCanCreateEnemyDeadAni()){
			// When the death effect is allowed, it replaces the body at once; otherwise the death
			// clip plays and deadLogic leads on to sinking.
			GameEffectCreator.Static.toCreateEnemyDeadAni(this.transform.position,guanKaScale,ownTextureMaterial.mainTexture);
			Object.Destroy(this.gameObject);
		}
	}

	//回退状态
	void changeShader(){
		// Clears the flag so the next hit can flash again.
		isBeAttack=false;
		Transform transTemp=this.transform.GetChild(0);
		transTemp.GetComponent<Renderer>().material.color=material_normal_Color;
		transTemp.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
		transTemp.GetComponent<Renderer>().material.SetFloat(" Rendering",0);
	}


	//攻击1
	void toAttack1(){
		// The integer Random.Range excludes its max, giving 0 to Count-1; with an empty list it
		// returns 0 and the indexing throws.
		int index=Random.Range(0,ownBulletIndexList.Count);
		// The bullet is stored so toStateDead can end it.
		bulletCreater1=EnemyBulletCreator.Static.toCreateBullet(this.gameObject,bulletCreateVec1,ownBulletIndexList[index],attackValue,1);

	}

	//强制死亡
	public void toForceDead(){
		if (!isDead) {
			// Deals full health, so currentHp reaches 0 or less and the bar updates before death.
			toHurt(totalHp);
			toStateDead();
		}
	}

	//读取关卡初始化数据
	public void loadLevelIni(int level){
		ownLevel=level;
		// Expects a comma-separated line whose fields follow the order of the INI_ indices.
		string enemyAttrib=GameEnemyIniManager.Static.getLevelEnemy("e020",level);
		string[] strings=enemyAttrib.Split(new char[]{','});

		//设置初始化的参数，血量
		totalHp=float.Parse(strings[INI_HP], CultureInfo.InvariantCulture);
		// Health starts full, and calling this method again resets it.
		currentHp=totalHp;
		//设置攻击值
		attackValue=float.Parse(strings[INI_ATTACK], CultureInfo.InvariantCulture);
		//设置攻击概率
		attackRandom=float.Parse (strings[INI_ATTACK_RANDOM], CultureInfo.InvariantCulture);
		//等待的位置
		waitForLength=float.Parse(strings[INI_WAIT_FOR_LENGTH], CultureInfo.InvariantCulture);
		//身体的角度
		bodyAngleX=float.Parse(strings[INI_ANGLE_X], CultureInfo.InvariantCulture);
		//休息的时间
		restTime=float.Parse(strings[INI_REST_TIME], CultureInfo.InvariantCulture);
		//移动速度
		moveSpeed=float.Parse(strings[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		//旋转速度
		rotateSpeed=float.Parse(strings[INI_ROTATE_SPEED], CultureInfo.InvariantCulture);
		//休息转头速度
		restRotateSpeed=float.Parse(strings[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		//被迫转向的距离
		forceTurnDis=float.Parse(strings[INI_FORCE_TURN_DIS], CultureInfo.InvariantCulture);
		//移动的角度最小值
		moveAngleScopeMin=float.Parse(strings[INI_MOVE_ANGLE_MIN], CultureInfo.InvariantCulture);
		//移动的角度的最大值
		moveAngleScopeMax=float.Parse(strings[INI_MOVE_ANGLE_MAX], CultureInfo.InvariantCulture);
		//动画_移动速度
		ani_moveSpeed=float.Parse(strings[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		//动画_待机速度
		ani_idleSpeed=float.Parse(strings[INI_ANI_IDLE_SPEED], CultureInfo.InvariantCulture);
		//动画_攻击速度
		ani_attackSpeed=float.Parse(strings[INI_ANI_ATTACK_SPEED], CultureInfo.InvariantCulture);
		//子弹创建的位置
		float sp1x=float.Parse(strings[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float sp1y=float.Parse(strings[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float sp1z=float.Parse(strings[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1=new Vector3(sp1x,sp1y,sp1z);

		attackPoint1=this.transform.GetChild(1);//点
		// The bullet origin becomes the offset from this body to its second child; x and y are the
		// point minus the body, but z is the body minus the point.
		bulletCreateVec1=new Vector3(attackPoint1.position.x-this.transform.position.x,attackPoint1.position.y-this.transform.position.y,
			this.transform.position.z-attackPoint1.position.z);

		//可以发射的子弹的类型
		int bulletTypeCount=int.Parse(strings[INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList=new List<int>();
		for(int i=0;i<bulletTypeCount;i++){
			// The names follow the count; for example, a count of 2 reads strings[19] and
			// strings[20]. The count itself is parsed with int.Parse in the current culture.
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(strings[INI_BULLET_TYPE_COUNT+1+i]));
		}
	}

	public void setGuanKaScale(float s){
		guanKaScale=s;
		// Multiplies rather than sets the scale, so each call compounds it.
		this.transform.localScale*=guanKaScale;
	}

	public void setHpObject(GameObject obj){
		enemyHpObject=obj;
		// The bar sits one unit up, scaled by guanKaScale; before setGuanKaScale is called,
		// guanKaScale is 0 and the offset is zero.
		enemyHpObject.SendMessage("setHpPosition",new Vector3(0,1,0)*guanKaScale);
	}


	//状态转换为消失状态
	void toStateDisappear(){
		// The animation does not change; from here disappearLogic moves the body downward.
		currentState=STATE_DISAPPEAR;
	}
	//消失的逻辑
	void disappearLogic(float timePassed){
		// Sink speed scales with the world scale; for example, speed 1 and lossyScale.y 2 sink 2
		// units per second, and the body is destroyed below y = -2, so bodies of any size take the
		// same time from y = 0.
		float vMove=timePassed*EnemyInfoManager.Static.getDisappearMoveSpeed()*this.transform.lossyScale.y;
		Vector3 v1=this.gameObject.transform.position;
		v1.y-=vMove;
		this.gameObject.transform.position=v1;
		if(v1.y<-this.transform.lossyScale.y){
			Object.Destroy(this.gameObject);
		}

	}

}
