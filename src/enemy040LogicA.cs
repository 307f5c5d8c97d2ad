/*
 * Runs one enemy as an integer state machine that Update ticks every frame while the game is
 * playing. The enemy waits until its z drops below a threshold. From then on, idle picks one of
 * three moves: a turn toward the left, a turn toward the right, or a turn toward the middle
 * player. The turn is lerped over a computed time, then a move or attack clip plays, and the enemy
 * rests facing the player before idle picks again. loadLevelIni fills the hp, speeds and bullet
 * list that the states read. setGuanKaScale feeds the hp bar offset used in setHpObject. Trigger
 * hits and toBigSkillHurt lower currentHp and flash the material; at zero hp, toStateDead pays
 * rewards once and then either hands off to a death effect or lets the body sink.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy040LogicA : MonoBehaviour {
	//五行_自己
	public const int ownFiveElement = 4;
	//状态
	private const int STATE_WAIT_FOR = 1;
	private const int STATE_IDLE = 2;
	private const int STATE_GO_LEFT = 3;
	private const int STATE_GO_RIGHT = 4;
	private const int STATE_ATTACK = 5;
	private const int STATE_REST = 6;
	private const int STATE_READY_GO_LEFT = 7;
	private const int STATE_READY_GO_RIGHT = 8;
	private const int STATE_READY_ATTACK = 9;
	private const int STATE_DEAD = 20;
	private const int STATE_RECYCLE = 30;

	//ini数据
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

	/// <summary>
	/// Entered once the dead clip finishes; disappearLogic then sinks the body.
	/// </summary>
	private const int STATE_DISAPPEAR = 40;

	//状态机
	int currentState;
	Animator animator;

	public float moveSpeed;
	/// <summary>
	/// Window of the move clip's normalized time in which the body actually advances; at 0.5 it
	/// moves, at 0.9 it stands still until the clip reaches 1.
	/// </summary>
	float moveAniEffectMin=0.22f;
	float moveAniEffectMax=0.86f;
	//旋转的计时器
	float rotateTimeCount;
	//旋转需要的时间 = 角度差 / 旋转速度 
	float rotateNeedTime;
	/// <summary>
	/// Degrees per second; a 30 degree yaw difference at 60 gives a rotateNeedTime of 0.5 s.
	/// </summary>
	public float rotateSpeed;
	//旋转要起始于哪个四元数
	Quaternion beginQuaternion;
	//旋转要达到到哪个四元数
	Quaternion targetQuaternion;

	//明显的范围
	public float waitForLength;
	//要强制掉头需要的外部距离
	public float forceTurnDis;
	//休息的timecount
	float restTimeCount;
	//休息时的旋转速度
	public float restRotateSpeed;

	//随机后出现attack
	public float attackRandom;
	//移动时的y的角度偏差
	public float moveAngleScopeMin;
	public float moveAngleScopeMax;
	//attackAni, moveAni的speed
	public float ani_moveSpeed;
	public float ani_attackSpeed;
	public float ani_idleSpeed;
	//animator的hash值
	int ani_waitForState = Animator.StringToHash("waitFor");
	int ani_idleState = Animator.StringToHash("idle");
	int ani_moveState = Animator.StringToHash("move");
	int ani_attackState = Animator.StringToHash("attack1");	
	int ani_deadState = Animator.StringToHash("dead");	


	//身体的角度x
	public float bodyAngleX;

	//休息时间
	public float restTime;

	//生命相关
	float currentHp;
	float totalHp;
	float attackValue;
	/// <summary>
	/// True while a hit flash is showing, so repeated hits don't stack Invoke calls; changeShader
	/// clears it.
	/// </summary>
	bool isBeAttack;
	/// <summary>
	/// Set only in toStateDead; it blocks further hurt, triggers and rewards.
	/// </summary>
	bool isDead;
	public Vector3 bulletCreateVec1;

	//自己的可以发射的子弹编号list
	List<int> ownBulletIndexList;

	/// <summary>
	/// Last object spawned by toAttack1; on death it is told "toStateDead" if still active.
	/// </summary>
	GameObject bulletCreater1;
	GameObject enemyHpObject;

	/// <summary>
	/// The renderer's material instance; its mainTexture is handed to the death effect.
	/// </summary>
	Material ownTextureMaterial;
	float material_normal_Brigness;
	Color material_normal_Color;
	float material_beAttack_Brigness;
	Color material_beAttack_Color;
	/// <summary>
	/// Reported to playerManagerScript when this enemy is killed.
	/// </summary>
	int heroId;
	Transform attackPoint1;

	/// <summary>
	/// Level passed to loadLevelIni, reused for the gold and experience given on death.
	/// </summary>
	int ownLevel;
	//关卡趣味等级,缩放大小
	float guanKaScale;

	/// <summary>
	/// animator must be fetched before toStateWaitFor, which calls Play on it.
	/// </summary>
	void Start () {
		isBeAttack=false;
		isDead=false;
		animator=gameObject.GetComponent<Animator>();
		toStateWaitFor();
		initOwnShader();
	}
	/// <summary>
	/// Renderer.material returns a per-object instance, so flashing this enemy leaves others
	/// sharing the material untouched; because the hit color equals the normal color, a flash only
	/// raises the intensity to 4.
	/// </summary>
	void initOwnShader(){
		Transform childRenderTran=transform.GetChild(0);
		ownTextureMaterial=childRenderTran.GetComponent<Renderer>().material;
		material_normal_Color=childRenderTran.GetComponent<Renderer>().material.color;
		material_normal_Brigness=childRenderTran.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		material_beAttack_Color=material_normal_Color;
		material_beAttack_Brigness=4f;
	}
	void toStateWaitFor(){
		currentState=STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}
	/// <summary>
	/// After the state logic, x is clamped into the road scope (min -3 and x -3.4 gives -3), and
	/// the object is destroyed once z goes below 0.
	/// </summary>
	void Update () {
		if (GameStateManager.Static.getIsGamePlaying()==false) {
			return;
		}
		runGameLogic(Time.deltaTime);

		if (transform.position.x<playerManagerScript.getRoadScopeMin()) {
			transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
		if (transform.position.x>playerManagerScript.getRoadScopeMax()) {
			transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
		if (transform.position.z<0) {
			Destroy(gameObject);
		}
	}
	/// <summary>
	/// A zero delta (paused time) returns early, so no timers or animator checks advance.
	/// </summary>
	void runGameLogic(float timePassed){
		if (timePassed==0) {
			return;
		}
		switch (currentState) {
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
	/// <summary>
	/// The dead clip must be current and have played through once (normalizedTime &gt;= 1) before
	/// sinking starts.
	/// </summary>
	void deadLogic(float timePassed){
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_deadState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1) {
				//stateAniEnd
				toStateDisappear();
			}
		}
	}

	/// <summary>
	/// waitForLength is a z threshold; the enemy wakes once its z falls under it.
	/// </summary>
	void waitForLogic(float timePassed){
		if (transform.position.z<waitForLength) {
			toStateIdle();
		}
	}
	void toStateIdle(){
		currentState=STATE_IDLE;
		animator.Play(ani_idleState);
	}
	/// <summary>
	/// Edge checks come first, so within forceTurnDis of an edge the enemy always turns away (max
	/// 5, forceTurnDis 1, x 4.2 turns left). Otherwise attackRandom acts as a percentage: 30 gives
	/// about 30% attacks, and the remaining cases split evenly between left and right.
	/// </summary>
	void idleLogic(float timePassed){
		//当前位置靠近边界,turn back
		if (transform.position.x>playerManagerScript.getRoadScopeMax()-forceTurnDis) {
			toStateReadyGoLeft();
		} else if(transform.position.x<playerManagerScript.getRoadScopeMin()+forceTurnDis) {
			toStateReadyGoRight();
		}else{
			float random=Random.Range(0f,100f);
			if (random<attackRandom) {
				//如果随机到了
				toStateReadyAttack();
			}else{
				//go随机方向
				random=Random.Range(0f,100f);
				if (random<50) {
					toStateReadyGoRight();
				} else {
					toStateReadyGoLeft();
				}
			}

		}
	}
	/// <summary>
	/// Sets the animator's moveSpeed float so the clip length, and thus the movement window,
	/// follows the ini value.
	/// </summary>
	void toStateGoLeft(){
		currentState=STATE_GO_LEFT;
		animator.Play(ani_moveState);
		animator.SetFloat("moveSpeed",ani_moveSpeed);
	}
	/// <summary>
	/// The target yaw is 180 plus a random offset in [min, max]; the right-hand version subtracts
	/// it. With a range of 10–30 and a pick of 20, left aims at 200 and right at 160.
	/// beginQuaternion is a fixed snapshot so the lerp runs between stable endpoints.
	/// </summary>
	void toStateReadyGoLeft(){
		rotateTimeCount=0;
		//获得自己的y
		float currentAngle=transform.rotation.eulerAngles.y;
		//target,y的角度分布应该是180 +-
		float targetAngle=180+Random.Range(moveAngleScopeMin,moveAngleScopeMax);
		//设置beginQuaternion
		beginQuaternion=transform.rotation;
		//设置endQuaternion
		targetQuaternion=Quaternion.Euler(new Vector3(bodyAngleX,targetAngle,0));
		//设置rotateTimeNeed
		rotateNeedTime=Mathf.Abs(targetAngle-currentAngle)/rotateSpeed;
		currentState=STATE_READY_GO_LEFT;
	}
	void toStateReadyGoRight(){
		rotateTimeCount=0;
		//获得自己的y
		float currentAngle=transform.rotation.eulerAngles.y;
		//target,y的角度分布应该是180 +-
		float targetAngle=180-Random.Range(moveAngleScopeMin,moveAngleScopeMax);
		//设置beginQuaternion
		beginQuaternion=transform.rotation;
		//设置endQuaternion
		targetQuaternion=Quaternion.Euler(new Vector3(bodyAngleX,targetAngle,0));
		//设置rotateTimeNeed
		rotateNeedTime=Mathf.Abs(targetAngle-currentAngle)/rotateSpeed;
		currentState=STATE_READY_GO_RIGHT;
	}
	/// <summary>
	/// Aims at the middle player's position at this moment; the target is not updated while
	/// turning, and idle plays during the turn.
	/// </summary>
	void toStateReadyAttack(){
		rotateTimeCount=0;
		//获得自己的y
		float currentAngle=transform.rotation.eulerAngles.y;
		Vector3 middleVec=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion lookQuaternion=DalmebexMathTools.Static.getQuaternion(middleVec-transform.position);
		float targetAngle=lookQuaternion.eulerAngles.y;
		//设置beginQuaternion
		beginQuaternion=transform.rotation;
		//设置endQuaternion
		targetQuaternion=Quaternion.Euler(new Vector3(bodyAngleX,targetAngle,0));
		//设置rotateTimeNeed
		rotateNeedTime=Mathf.Abs(targetAngle-currentAngle)/rotateSpeed;
		currentState=STATE_READY_ATTACK;
		animator.Play(ani_idleState);
	}
	void toStateGoRight(){
		currentState=STATE_GO_RIGHT;
		animator.Play(ani_moveState);
		animator.SetFloat("moveSpeed",ani_moveSpeed);
	}
	void toStateAttack(){	
		currentState=STATE_ATTACK;
		animator.Play(ani_attackState);
		animator.SetFloat("attackSpeed",ani_attackSpeed);
	}
	/// <summary>
	/// Returns to rest once the attack clip has played through once.
	/// </summary>
	void attackLogic(float timePassed){
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_attackState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1) {
				//过渡ani已经完成
				toStateRest();
			}
		}
	}
	/// <summary>
	/// The step follows the current yaw and is scaled by moveSpeed and delta. It is applied only
	/// inside the movement window and only while the move clip is current, so a frame still in
	/// transition neither moves nor ends the state. Only the left road bound is clamped here.
	/// </summary>
	void goLeftLogic(float timePassed){
		Vector3 needForward=DalmebexMathTools.Static.getVector3(0,transform.rotation.eulerAngles.y,0)*moveSpeed*timePassed;
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState) {
			float currentNormalizedTime=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if (currentNormalizedTime>=1) {
				//过渡ani已经完成
				toStateRest();
			}else if(currentNormalizedTime>=moveAniEffectMin
				&&
				currentNormalizedTime<=moveAniEffectMax
				){
				//状态中,位移
				transform.position+=needForward;
			}
		}
		//除了走出范围的ani后可以移动
		if (transform.position.x<playerManagerScript.getRoadScopeMin()) {
			transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
	}

	/// <summary>
	/// Mirror of goLeftLogic, clamping only the right road bound.
	/// </summary>
	void goRightLogic(float timePassed){
		Vector3 needForward=DalmebexMathTools.Static.getVector3(0,transform.rotation.eulerAngles.y,0)*moveSpeed*timePassed;
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState) {
			float currentNormalizedTime=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if (currentNormalizedTime>=1) {
				//过渡ani已经完成
				toStateRest();
			}else if(currentNormalizedTime>=moveAniEffectMin&&currentNormalizedTime<=moveAniEffectMax){
				//状态中,位移
				transform.position+=needForward;
			}
		}
		//除了走出范围的ani后可以移动
		if (transform.position.x>playerManagerScript.getRoadScopeMax()) {
			transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
	}
	/// <summary>
	/// Resets restTimeCount so each rest lasts a full restTime.
	/// </summary>
	void toStateRest(){
		currentState=STATE_REST;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",ani_idleSpeed);
		restTimeCount=0;
	}

	/// <summary>
	/// Each frame the lerp fraction is timePassed / rotateNeedTime, recomputed from the remaining
	/// angle, so turning eases out. With 40 degrees left, restRotateSpeed 80 and 0.02 s frames,
	/// each frame closes 4% of the gap. Rest time counts only while the idle clip is current.
	/// </summary>
	void restLogic(float timePassed){
		//需要朝向我的mainPOint
		Vector3 middleVec=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion lookQuaternion=DalmebexMathTools.Static.getQuaternion(middleVec-transform.position);
		float targetY=lookQuaternion.eulerAngles.y;
		float rotateNeedTime=Mathf.Abs(targetY-transform.rotation.eulerAngles.y)/restRotateSpeed;
		transform.rotation=Quaternion.Lerp(transform.rotation,
				Quaternion.Euler(new Vector3(bodyAngleX,targetY,0)),
				timePassed/rotateNeedTime);

		//当ani处于idle状态时候思考
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState) {
			restTimeCount+=timePassed;
			if (restTimeCount>restTime) {
				//chuangeState
				toStateIdle();
			}
		}

	}
		
	/// <summary>
	/// rotateTimeCount is a lerp fraction, not seconds. Quaternion.Lerp clamps t to 1, so the frame
	/// that crosses 1 lands exactly on the target before the move starts.
	/// </summary>
	void readyGoLeftLogic(float timePassed){
		//计算角度插值角度
		rotateTimeCount+=timePassed/rotateNeedTime;
		Quaternion lerpQ=Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		transform.rotation=lerpQ;
		//计时器 + =time, 当计时器>=1
		if (rotateTimeCount>=1) {
			toStateGoLeft();
		}
	}
	void readGoRightLogic(float timePassed){
		//计算角度插值角度
		rotateTimeCount+=timePassed/rotateNeedTime;
		Quaternion lerpQ=Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		transform.rotation=lerpQ;
		//计时器 + =time, 当计时器>=1
		if (rotateTimeCount>=1) {
			toStateGoRight();
		}
	}
	void readyAttackLogic(float timePassed){
		//计算角度插值角度
		rotateTimeCount+=timePassed/rotateNeedTime;
		Quaternion lerpQ=Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		transform.rotation=lerpQ;
		//计时器 + =time, 当计时器>=1
		if (rotateTimeCount>=1) {
			toStateAttack();
		}
	}

	/// <summary>
	/// Spawns the hit effect at the bullet's position.
	/// </summary>
	void toCreaterEffectHit(Collider other){
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	void toCreaterEffectDead(Collider other){
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}

	/// <summary>
	/// Applies damage without a collision. A survivor flashes unless already flashing; otherwise
	/// the enemy flashes and dies. Calls after death are ignored.
	/// </summary>
	public void toBigSkillHurt(float valueP){
		if (isDead) {
			return;
		}
		toHurt(valueP);
		if (currentHp>0) {
			if (isBeAttack==false) {
				isBeAttack=true;
				Transform childRenderTran=transform.GetChild(0);
				childRenderTran.GetComponent<Renderer>().material.color=material_beAttack_Color;
				childRenderTran.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
			}
		}else{
			Transform childRenderTran=transform.GetChild(0);
			childRenderTran.GetComponent<Renderer>().material.color=material_beAttack_Color;
			childRenderTran.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			Invoke("changeShader",0.05f);
			toStateDead();
		}
	}
	/// <summary>
	/// enemyHpObject must already be assigned. The bar receives remaining / total, so 30 of 120
	/// sends 0.25.
	/// </summary>
	public void toHurt(float valueP){
		currentHp-=valueP;
		enemyHpObject.SendMessage("setValue",currentHp/totalHp);

	}
	public void setHeroId(int valueP){
		heroId=valueP;
	}

	/// <summary>
	/// currentHp is read after PlayerBulletColliderManager.toHandleCollider runs, so any change
	/// that call makes decides between the hit branch and the death branch.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (isDead) {
			return;
		}
		if (other.tag.Contains("playerBullet")) {
			PlayerBulletColliderManager.Static.toHandleCollider(other,gameObject);
			if (currentHp>0) {
				toCreaterEffectHit(other);
				if (isBeAttack==false) {
					isBeAttack=true;
					Transform childRenderTran=transform.GetChild(0);
					childRenderTran.GetComponent<Renderer>().material.color=material_beAttack_Color;
					childRenderTran.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					Invoke("changeShader",0.05f);
				}
			}else{
				Transform childRenderTran=transform.GetChild(0);
				childRenderTran.GetComponent<Renderer>().material.color=material_beAttack_Color;
				childRenderTran.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
				toCreaterEffectDead(other);
				toStateDead();
			}

		}
	}
	/// <summary>
	/// The isDead guard makes rewards fire once even when the trigger, the skill and toForceDead
	/// all reach here. Pitch is zeroed before the dead clip plays, and the parent is cleared so the
	/// body stays in world space. When the death effect is allowed the object is destroyed at once,
	/// and the dead and disappear states never run.
	/// </summary>
	void toStateDead(){
		if (isDead) {
			return;
		}
		//killEnemy
		playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy(heroId,transform.position);
		if (bulletCreater1!=null && bulletCreater1.activeSelf) {
			bulletCreater1.SendMessage("toStateDead");
		}
		//生成金币
		GameGoldCreate.Static.toCreateEnemyGold(transform.position,ownLevel);
		//角色获得经验
		TeamManager.Static.toCreateEnemyExp(ownLevel);

		//设置是死亡
		isDead=true;
		currentState=STATE_DEAD;
		transform.rotation=Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));
		animator.Play(ani_deadState);
		transform.parent=null;
		GamePassManager.Static.toKillOneEnemy();
		if (GameValueTools.Static.getIsCanCreateEnemyDeadAni()) {
			GameEffectCreator.Static.toCreateEnemyDeadAni(transform.position,guanKaScale,ownTextureMaterial.mainTexture);
			Destroy(gameObject);
		}

	}

	/// <summary>
	/// Invoked by name 0.05 s after a flash; it restores the saved color and intensity and re-arms
	/// flashing.
	/// </summary>
	void changeShader(){
		isBeAttack=false;
		Transform childRenderTran=transform.GetChild(0);
		childRenderTran.GetComponent<Renderer>().material.color=material_normal_Color;
		childRenderTran.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}
	/// <summary>
	/// Random.Range with ints excludes the maximum, so the pick is 0..Count-1 over the ini bullet
	/// list.
	/// </summary>
	void toAttack1(){
		int random=Random.Range(0,ownBulletIndexList.Count);
		bulletCreater1=EnemyBulletCreator.Static.toCreateBullet(gameObject,bulletCreateVec1,ownBulletIndexList[random],attackValue,ownFiveElement);
	}
	/// <summary>
	/// Drains the full hp through toHurt so the hp bar updates before death.
	/// </summary>
	public void toForceDead(){
		if (isDead==false) {
			toHurt(totalHp);
			toStateDead();
		}

	}

	/// <summary>
	/// Floats are parsed with the invariant culture, so "." is the decimal mark whatever the device
	/// locale.
	/// </summary>
	public void loadLevelIni(int level){
		ownLevel=level;
		string tempStr=GameEnemyIniManager.Static.getLevelEnemy("e040",level);
		string[] rowStr=tempStr.Split(',');
		totalHp=float.Parse(rowStr[INI_HP], CultureInfo.InvariantCulture);
		currentHp=totalHp;
		attackValue=float.Parse(rowStr[INI_ATTACK], CultureInfo.InvariantCulture);		
		attackRandom=float.Parse(rowStr[INI_ATTACK_RANDOM], CultureInfo.InvariantCulture);
		waitForLength=float.Parse(rowStr[INI_WAIT_FOR_LENGTH], CultureInfo.InvariantCulture);
		bodyAngleX=float.Parse(rowStr[INI_ANGLE_X], CultureInfo.InvariantCulture);
		restTime=float.Parse(rowStr[INI_REST_TIME], CultureInfo.InvariantCulture);
		moveSpeed=float.Parse(rowStr[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		rotateSpeed=float.Parse(rowStr[INI_ROTATE_SPEED], CultureInfo.InvariantCulture);
		restRotateSpeed=float.Parse(rowStr[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		forceTurnDis=float.Parse(rowStr[INI_FORCE_TURN_DIS], CultureInfo.InvariantCulture);
		moveAngleScopeMin=float.Parse(rowStr[INI_MOVE_ANGLE_MIN], CultureInfo.InvariantCulture);
		moveAngleScopeMax=float.Parse(rowStr[INI_MOVE_ANGLE_MAX], CultureInfo.InvariantCulture);
		ani_moveSpeed=float.Parse(rowStr[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		ani_idleSpeed=float.Parse(rowStr[INI_ANI_IDLE_SPEED], CultureInfo.InvariantCulture);
		ani_attackSpeed=float.Parse(rowStr[INI_ANI_ATTACK_SPEED], CultureInfo.InvariantCulture);
		float bullet_position_x=float.Parse(rowStr[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float bullet_position_y=float.Parse(rowStr[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float bullet_position_z=float.Parse(rowStr[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1=new Vector3(bullet_position_x,bullet_position_y,bullet_position_z);	
		attackPoint1=transform.GetChild(1);
		// Final spawn offset from the body to child 1: x and y are child minus body, z is body
		// minus child (body z 10 and point z 9.5 give 0.5).
		bulletCreateVec1=new Vector3(
			attackPoint1.position.x-transform.position.x,
			attackPoint1.position.y-transform.position.y,
			transform.position.z-attackPoint1.position.z);
		// The bullet names follow the count column in order and are each mapped to an index by
		// GameBulletManager.
		int bulletCount=int.Parse(rowStr[INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList=new List<int>();
		for (int i = 0; i < bulletCount; i++) {
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(rowStr[INI_BULLET_TYPE_COUNT+1+i]));
		}

	}
	/// <summary>
	/// Multiplies localScale, so repeated calls compound: 1.5 twice gives 2.25.
	/// </summary>
	public void setGuanKaScale(float s){
		guanKaScale=s;
		transform.localScale*=guanKaScale;
	}
	/// <summary>
	/// The 1.2-unit bar offset is scaled by guanKaScale; called before setGuanKaScale, the offset
	/// is zero.
	/// </summary>
	public void setHpObject(GameObject obj){
		enemyHpObject=obj;
		enemyHpObject.SendMessage("setHpPosition" ,new Vector3(0,1.2f,0)*guanKaScale);
	}

	void toStateDisappear(){
		currentState=STATE_DISAPPEAR;
	}

	/// <summary>
	/// Sinks at a speed scaled by the world height scale and is destroyed below minus that scale;
	/// with scale 2 and speed 1 it falls 2 units/s and goes under y -2.
	/// </summary>
	void disappearLogic(float timePassed){
		//让自己下移
		float needDistance=timePassed*EnemyInfoManager.Static.getDisappearMoveSpeed()*transform.lossyScale.y;
		Vector3 selfPosition=gameObject.transform.position;
		selfPosition.y-=needDistance;
		gameObject.transform.position=selfPosition;
		if (selfPosition.y<-transform.lossyScale.y) {
			Destroy(gameObject);
		}
	}
}
