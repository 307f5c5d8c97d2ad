/*
 * Runs one enemy as a per-frame state machine. It waits until its z position drops below a
 * configured distance, then loops through idle, a timed turn, a move or attack clip, and a rest
 * phase in which it turns toward the middle player. loadLevelIni must run before play because it
 * fills hp, speeds, angles and the bullet list from a comma-separated config row. setGuanKaScale
 * should come before setHpObject, since the hp bar offset is multiplied by the scale. Trigger hits
 * or toBigSkillHurt lower hp and flash the first child's material; at zero hp the enemy enters the
 * dead state and is then either replaced by a shatter effect or sunk into the ground and
 * destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;

public class enemy140LogicA : MonoBehaviour {
    public const int ownFiveElement = 5;

	//状态常量
	private const int STATE_WAIT_FOR=1;//等待进入战场状态
	private const int STATE_IDLE=2;//idle状态
	private const int STATE_GO_LEFT=3;//往左移动
	private const int STATE_GO_RIGHT=4;//往右移动
	private const int STATE_ATTACK=5;//攻击
	private const int STATE_REST=6;//rest
	/// <summary>
	/// Each READY state rotates the body toward a target heading over a computed time and then
	/// enters the matching move or attack state.
	/// </summary>
	private const int STATE_READY_GO_LEFT=7;
	private const int STATE_READY_GO_RIGHT=8;
	private const int STATE_READY_ATTACK=9;
	private const int STATE_DEAD=20;//死亡
	private const int STATE_RECYCLE=30;
	private const int STATE_DISAPPEAR=40;//消失
	
	//读取配置文件的初始化值。
	private const int INI_HP = 0;
	/// <summary>
	/// Indices into the comma-separated row parsed by loadLevelIni; after the bullet type count at
	/// index 18, that many bullet names follow from index 19.
	/// </summary>
	private const int INI_ATTACK=1;
	private const int INI_ATTACK_RANDOM=2;
	private const int INI_WAIT_FOR_LENGTH=3;
	private const int INI_ANGLE_X=4;
	private const int INI_REST_TIME=5;
	private const int INI_MOVE_SPEED=6;
	private const int INI_ROTATE_SPEED=7;
	private const int INI_REST_ROTATE_SPEED=8;
	private const int INI_FORCE_TURN_DIS=9;
	private const int INI_MOVE_ANGLE_MIN=10;
	private const int INI_MOVE_ANGLE_MAX=11;
	private const int INI_ANI_MOVE_SPEED=12;
	private const int INI_ANI_IDLE_SPEED=13;
	private const int INI_ANI_ATTACK_SPEED=14;
	private const int INI_BULLET_POSITION_X=15;
	private const int INI_BULLET_POSITION_Y=16;
	private const int INI_BULLET_POSITION_Z=17;
	private const int INI_BULLET_TYPE_COUNT=18;
	
	//动画层状态哈希值
	private int ani_waitForState=Animator.StringToHash("waitFor");
	/// <summary>
	/// Compared with shortNameHash of animator layer 0 to tell which clip is actually current
	/// before its normalized time is trusted.
	/// </summary>
	private int ani_idleState=Animator.StringToHash("idle");
	private int ani_moveState=Animator.StringToHash("move");
	private int ani_attackState=Animator.StringToHash("attack1");
	private int ani_deadState=Animator.StringToHash("dead");

	private float moveAniEffectMin;
	/// <summary>
	/// Movement is applied only while the move clip's normalized time lies between these bounds;
	/// with the minimum at its default 0 that is 0 to 0.84, so the tail of the clip plays without
	/// displacement.
	/// </summary>
	private float moveAniEffectMax=0.84f;

	private int currentState;
	private Animator animator;
	public float moveSpeed;	
	/// <summary>
	/// Lerp fraction for the READY turns, advanced by timePassed/rotateNeedTime each frame until it
	/// reaches 1.
	/// </summary>
	private float rotateTimeCount;
	private float rotateNeedTime; //转动这么多角度所需要的时间
	public float rotateSpeed;
	private Quaternion beginQuaternion;
	private Quaternion targetQuaternion;
	public float waitForLength;
	public float forceTurnDis;

	private float restTimeCount;
	public float restRotateSpeed;

	//动作编辑
	public float attackRandom;
	public float moveAngleScopeMin;
	public float moveAngleScopeMax;
	public float bodyAngleX;
	public float restTime;
	public float ani_moveSpeed;
	public float ani_attackSpeed;
	public float ani_idleSpeed;

	private float currentHp;
	private float totalHp;
	private float attackValue;
 
	/// <summary>
	/// True while the hit flash is showing; changeShader clears it, so overlapping living hits
	/// schedule only one restore.
	/// </summary>
	private bool isBeAttack;
	/// <summary>
	/// Set once by toStateDead; blocks further damage and makes the death rewards fire a single
	/// time.
	/// </summary>
	private bool isDead;

	//子弹的位置编辑
	public Vector3 bulletCreateVec1;

	//子弹的脚本id
	private List<int> ownBulletIndexList;
	/// <summary>
	/// Last bullet object returned by toAttack1; if it is still active at death it receives a
	/// toStateDead message.
	/// </summary>
	private GameObject bulletCreater1;
	private GameObject enemyHpObject;

	//浅色材质
	private Material ownTextureMaterial;
	private float material_normal_Brigness;
	private Color material_normal_Color;
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color;

	//接收攻击目标的id，即player英雄队列顺序的索引
	private int heroId;
	private Transform attackPoint1;
	
	//接收本游戏角色的级别，以便处理后面的事情，比如金币和经验的掉落。他的属性值需要升级管理器来取得
	private int ownLevel;

	//自己的尺寸大小。
	private float guanKaScale;









	//和初始化相关的方法
	void Start () {
		isBeAttack=false;
		isDead=false;
		animator=this.gameObject.GetComponent<Animator>();
		// animator must be fetched first, because this call plays a clip on it.
		toStateWaitFor();
		initOwnShader();
	}

	/// <summary>
	/// Caches the normal colour and shader float so changeShader can restore them after a hit. The
	/// hit colour equals the normal colour, so the flash differs only by that float being set to 4.
	/// </summary>
	private void initOwnShader() {
		Transform children=this.transform.GetChild(0);
		ownTextureMaterial=children.GetComponent<Renderer>().material;
		material_normal_Color=children.GetComponent<Renderer>().material.color;
		material_normal_Brigness=children.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		material_beAttack_Color=material_normal_Color;
		material_beAttack_Brigness=4f;
	}

	private void toStateWaitFor(){
		currentState=STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}


	
	void Update () {
		// Nothing moves while the game is not playing. After each logic step x is clamped into the
		// road range, and the object is destroyed once z falls below 0.
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}
		runGameLogic(Time.deltaTime);
		
		if(this.transform.position.x<playerManagerScript.getRoadScopeMin()){
			this.transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),this.transform.position.y,this.transform.position.z);
		}
		if(this.transform.position.x>playerManagerScript.getRoadScopeMax()){
			this.transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),this.transform.position.y,this.transform.position.z);
		}
		if(this.transform.position.z<0){
			GameObject.Destroy(this.gameObject);
		}
	}


	private void runGameLogic(float timePassed){
		// A zero frame time does nothing, so paused frames leave every timer and rotation
		// untouched.
		if(timePassed==0){
			return;
		}
		if(currentState==STATE_WAIT_FOR){
			waitForLogic(timePassed);
		}
		else if(currentState==STATE_IDLE){
			idleLogic(timePassed);
		}
		else if(currentState==STATE_ATTACK){
			attackLogic(timePassed);
		}
		else if(currentState==STATE_GO_LEFT){
			goLeftLogic(timePassed);
		}
		else if(currentState==STATE_GO_RIGHT){
			goRightLogic(timePassed);
		}
		else if(currentState==STATE_REST){
			restLogic(timePassed);
		}
		else if(currentState==STATE_READY_GO_LEFT){
			readyGoLeftLogic(timePassed);
		}
		else if(currentState==STATE_READY_GO_RIGHT){
			readGoRightLogic(timePassed);
		}
		else if(currentState==STATE_READY_ATTACK){
			readyAttackLogic(timePassed);
		}
		else if(currentState==STATE_DEAD){
			deadLogic(timePassed);
		}
		else if(currentState==STATE_DISAPPEAR){
			disappearLogic(timePassed);
		}
	}

	/// <summary>
	/// Waits until the death clip itself has played through once (normalized time at least 1)
	/// before sinking begins.
	/// </summary>
	private void deadLogic(float timePassed){
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_deadState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				toStateDisappear();
			}
		}
	}



	//当游戏逻辑处于waitfor状态的时候，检测自己是否接近玩家，如果是，那么就进入idle状态
	private void waitForLogic(float timePassed){
		// For example, with waitForLength 30 the enemy switches to idle on the first frame its z
		// falls below 30.
		if(this.transform.position.z<waitForLength){
			toStateIdle();
		}
	}

	private void toStateIdle(){
		currentState=STATE_IDLE;
		animator.Play(ani_idleState);
	}





	/// <summary>
	/// Decides the next state on the same frame it runs. Edge checks come first: with road max 10
	/// and forceTurnDis 2, any x above 8 forces a left turn. Otherwise attackRandom acts as a
	/// percent chance, so 30 gives about a 30% attack and splits the rest evenly between left and
	/// right.
	/// </summary>
	private void idleLogic(float timePassed){
		if(this.transform.position.x>playerManagerScript.getRoadScopeMax()-forceTurnDis){
			toStateReadyGoLeft();
		}
		else if(this.transform.position.x<playerManagerScript.getRoadScopeMin()+forceTurnDis){
			toStateReadyGoRight();
		}
		else{
			float randomValue=UnityEngine.Random.Range(0f,100f);
			if(randomValue<attackRandom){
				toStateReadyAttack();
			}
			else{
				randomValue=UnityEngine.Random.Range(0f,100f);
				if(randomValue<50){
					toStateReadyGoRight();
				}
				else{
					toStateReadyGoLeft();
				}
			}
		}
	}


	private void toStateGoLeft(){
		currentState=STATE_GO_LEFT;
		animator.Play(ani_moveState);
		animator.SetFloat("moveSpeed",ani_moveSpeed);
	}

	private void toStateReadyGoLeft(){
		rotateTimeCount=0;
		float beginAngleY=this.transform.rotation.eulerAngles.y;
		// Target yaw is 180 plus a random offset; with a 20–40 range the yaw lands between 200 and
		// 220. The turn time is the raw yaw difference over rotateSpeed, so turning from 180 to
		// 210 at 60 takes 0.5 seconds.
		float targetAngleY=180+UnityEngine.Random.Range(moveAngleScopeMin,moveAngleScopeMax);
		beginQuaternion=this.transform.rotation;
		targetQuaternion= Quaternion.Euler (new Vector3 (bodyAngleX, targetAngleY, 0f));
		rotateNeedTime=Mathf.Abs(targetAngleY-beginAngleY)/rotateSpeed;
		currentState=STATE_READY_GO_LEFT;
	}

	private void toStateReadyGoRight(){
		rotateTimeCount=0;
		float beginAngleY=this.transform.rotation.eulerAngles.y;
		// Mirrors the left case: a 20–40 range gives a yaw between 140 and 160.
		float targetAngleY=180-UnityEngine.Random.Range(moveAngleScopeMin,moveAngleScopeMax);
		beginQuaternion=this.transform.rotation;
		targetQuaternion= Quaternion.Euler (new Vector3 (bodyAngleX, targetAngleY, 0f));
		rotateNeedTime=Mathf.Abs(targetAngleY-beginAngleY)/rotateSpeed;
		currentState=STATE_READY_GO_RIGHT;
	}

	/// <summary>
	/// Turns toward the middle player's current position, which is sampled once here, and shows the
	/// idle pose during the turn.
	/// </summary>
	private void toStateReadyAttack(){
		rotateTimeCount=0;
		float beginAngleY=this.transform.rotation.eulerAngles.y;
		Vector3 needFaceTargetPos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();
		Quaternion needQua=DalmebexMathTools.Static.getQuaternion(needFaceTargetPos-this.transform.position);
		float needAngleY=needQua.eulerAngles.y;
		beginQuaternion=this.transform.rotation;
		targetQuaternion= Quaternion.Euler (new Vector3 (bodyAngleX, needAngleY, 0f));
		rotateNeedTime=Mathf.Abs(needAngleY-beginAngleY)/rotateSpeed;
		currentState=STATE_READY_ATTACK;
		animator.Play(ani_idleState);//播放idle的姿态
	}


	private void toStateGoRight(){
		currentState=STATE_GO_RIGHT;
		animator.Play(ani_moveState);
		animator.SetFloat("moveSpeed",ani_moveSpeed);
	}


	/// <summary>
	/// The attackSpeed parameter sets the clip's playback rate; attackLogic moves to rest once the
	/// clip has finished.
	/// </summary>
	private void toStateAttack(){
		currentState=STATE_ATTACK;
		animator.Play(ani_attackState);
		animator.SetFloat("attackSpeed",ani_attackSpeed);
	}

	//运行攻击逻辑
	private void attackLogic(float timePassed){
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_attackState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				toStateRest();
			}
		}
	}
	
	//向左移动
	private void goLeftLogic(float timePassed){
		// Step length is moveSpeed*timePassed along the direction DalmebexMathTools builds from
		// the current yaw; the move ends with rest when the clip's normalized time reaches 1.
		Vector3 moveVec=DalmebexMathTools.Static.getVector3(0,this.transform.rotation.eulerAngles.y,0)*moveSpeed*timePassed;
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			float timeEclapsed=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(timeEclapsed>=1){
				toStateRest();
			}
			else if(timeEclapsed>=moveAniEffectMin&& timeEclapsed<=moveAniEffectMax){
				this.transform.position=this.transform.position+moveVec;
			}
		}
		
		// Clamps only the left edge here; Update clamps both edges after this step as well.
		if(this.transform.position.x<playerManagerScript.getRoadScopeMin()){
			this.transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),this.transform.position.y,this.transform.position.z);
		}
	}
	
	
	//向右移动
	private void goRightLogic(float timePassed){
		Vector3 moveVec=DalmebexMathTools.Static.getVector3(0,this.transform.rotation.eulerAngles.y,0)*moveSpeed*timePassed;
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			float timeEclapsed=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(timeEclapsed>=1){
				toStateRest();
			}
			else if(timeEclapsed>=moveAniEffectMin&& timeEclapsed<=moveAniEffectMax){
				this.transform.position=this.transform.position+moveVec;
			}
		}

		if(this.transform.position.x>playerManagerScript.getRoadScopeMax()){
			this.transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),this.transform.position.y,this.transform.position.z);
		}
	}

	private void toStateRest(){
		currentState=STATE_REST;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",ani_idleSpeed);
		// Resetting the counter makes every rest last restTime seconds, counted from when the idle
		// clip is current.
		restTimeCount=0;
	}

	/// <summary>
	/// The turn toward the middle player is eased each frame. The fraction timePassed/needTime
	/// grows as the angle closes: a 40 degree gap at restRotateSpeed 80 gives needTime 0.5, so a
	/// 0.02 second frame moves 4% of the way. Quaternion.Lerp clamps fractions above 1.
	/// </summary>
	private void restLogic(float timePassed){
		Vector3 needFaceTargetPos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();
		Quaternion needQua=DalmebexMathTools.Static.getQuaternion(needFaceTargetPos-this.transform.position);
		float needAngleY=needQua.eulerAngles.y;
		float needTime=Mathf.Abs(needAngleY-this.transform.rotation.eulerAngles.y)/restRotateSpeed;
		this.transform.rotation=Quaternion.Lerp(this.transform.rotation,
		                                        Quaternion.Euler (new Vector3 (bodyAngleX, needAngleY, 0f)),
		                                        timePassed/needTime);
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			restTimeCount=restTimeCount+timePassed;
			if(restTimeCount>restTime){
				toStateIdle();
			}
		}
	}

	/// <summary>
	/// Reaches the target after rotateNeedTime seconds; Lerp clamps the overshoot on the last
	/// frame, so the body lands exactly on the target before moving begins.
	/// </summary>
	private void readyGoLeftLogic(float timePassed){
		rotateTimeCount+=timePassed/rotateNeedTime;
		Quaternion qua=Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		this.transform.rotation=qua;
		if(rotateTimeCount>=1){
			toStateGoLeft();
		}
	}
	
	
	private void readGoRightLogic(float timePassed){
		rotateTimeCount+=timePassed/rotateNeedTime;
		Quaternion qua=Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		this.transform.rotation=qua;
		if(rotateTimeCount>=1){
			toStateGoRight();
		}
	}

	private void readyAttackLogic(float timePassed){
		rotateTimeCount+=timePassed/rotateNeedTime;
		Quaternion qua=Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		this.transform.rotation=qua;
		if(rotateTimeCount>=1){
			toStateAttack();
		}
	}


	/// <summary>
	/// The hit effect is spawned at the colliding object's position, not at this enemy's.
	/// </summary>
	private void toCreaterEffectHit(Collider other){
		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
	}

	private void toCreaterEffectDead(Collider other){
		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
		
	}
	//健康值减少了指定值。
	public void toBigSkillHurt(float valueP){
		// Damage after death is ignored. Above zero hp the body flashes unless a flash is already
		// showing; at zero or below it flashes and dies.
		if(isDead){
			return;
		}
		toHurt(valueP);
		if(currentHp>0){
			if(!isBeAttack){
				isBeAttack=true;
				Transform children=this.transform.GetChild(0);
				children.GetComponent<Renderer>().material.color=material_beAttack_Color;
				children.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
			}
		}
		else{
			Transform children=this.transform.GetChild(0);
			children.GetComponent<Renderer>().material.color=material_beAttack_Color;
			children.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			Invoke("changeShader",0.05f);
			toStateDead();
		}
	}

	/// <summary>
	/// hp can go below zero; the bar receives the ratio, for example 25 of 100 sends 0.25.
	/// setHpObject must have run first.
	/// </summary>
	public void toHurt(float valueP){
		currentHp=currentHp-valueP;
		enemyHpObject.SendMessage("setValue",currentHp/totalHp);
	}

	public void setHeroId(int valueP){
		heroId=valueP;
	}

	private void OnTriggerEnter(Collider other){
		if(isDead){
			return;
		}
		// Any tag containing the substring counts. currentHp is read only after toHandleCollider
		// returns, so the branch reflects any damage applied during that call.
		if(other.tag.Contains("playerBullet")){
			PlayerBulletColliderManager.Static.toHandleCollider(other,this.gameObject);
			if(currentHp>0){
				toCreaterEffectHit(other);
				if(!isBeAttack){
					isBeAttack=true;
					Transform children=this.transform.GetChild(0);
					children.GetComponent<Renderer>().material.color=material_beAttack_Color;
					children.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					Invoke("changeShader",0.05f);
				}
			}
			else{
				Transform children=this.transform.GetChild(0);
				children.GetComponent<Renderer>().material.color=material_beAttack_Color;
				children.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
				toCreaterEffectDead(other);
				toStateDead();
			}
		}
	}

	//进入死亡状态
	private void toStateDead(){
		// Reports the kill, spawns gold and experience for ownLevel and counts the kill, all
		// before isDead is set.
		if(isDead){
			return;
		}
		playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy (heroId,this.transform.position);
		if(bulletCreater1!=null && bulletCreater1.activeSelf){
			bulletCreater1.SendMessage("toStateDead");
		}
		GameGoldCreate.Static.toCreateEnemyGold(this.transform.position,ownLevel);
		TeamManager.Static.toCreateEnemyExp(ownLevel);
		isDead=true;
		this.currentState=STATE_DEAD;
		// Drops the bodyAngleX tilt and keeps only the yaw, so the death clip plays upright.
		this.transform.rotation=Quaternion.Euler(new Vector3(0,this.transform.rotation.eulerAngles.y,0));
		animator.Play(ani_deadState);
		// Detaching keeps the body in place if its former parent later moves.
		this.transform.parent=null;
		GamePassManager.Static.toKillOneEnemy();
		//碎裂效果
		if(GameValueTools.Static.getIsCanCreateEnemyDeadAni()){
			GameEffectCreator.Static.toCreateEnemyDeadAni(this.transform.position,guanKaScale,ownTextureMaterial.mainTexture);
			GameObject.Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// Runs 0.05 seconds after a hit through Invoke and restores the cached colour and shader
	/// float.
	/// </summary>
	private void changeShader(){
		isBeAttack=false;
		Transform children=this.transform.GetChild(0);
		children.GetComponent<Renderer>().material.color=material_normal_Color;
		children.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}




	//第一种攻击
	private void toAttack1(){
		// The integer Random.Range excludes its maximum, so each listed bullet type is equally
		// likely; the list must not be empty.
		int bulletId=UnityEngine.Random.Range(0,ownBulletIndexList.Count);
		bulletCreater1=EnemyBulletCreator.Static.toCreateBullet(this.gameObject,bulletCreateVec1,ownBulletIndexList[bulletId],attackValue,5);
	}
	



	//		调试效果专用的
	public void toForceDead(){
		// Deals damage equal to full hp, which takes hp to zero or below, and then forces the
		// death path.
		if(!isDead){
			toHurt(totalHp);
			toStateDead();
		}
	}


	//对象自身的功能和游戏逻辑有关
	public void loadLevelIni(int level){
		ownLevel=level;//怪总的级别。以便进行处理。
		// Numbers are parsed with the invariant culture, so decimals use a point regardless of
		// device locale.
		string[] iniContent=GameEnemyIniManager.Static.getLevelEnemy("e140",level).Split(',');
		totalHp=float.Parse(iniContent[0],CultureInfo.InvariantCulture);
		currentHp=totalHp;
		attackValue=float.Parse(iniContent[INI_ATTACK],CultureInfo.InvariantCulture);
		attackRandom=float.Parse(iniContent[INI_ATTACK_RANDOM],CultureInfo.InvariantCulture);
		waitForLength=float.Parse(iniContent[INI_WAIT_FOR_LENGTH],CultureInfo.InvariantCulture);
		bodyAngleX=float.Parse(iniContent[INI_ANGLE_X],CultureInfo.InvariantCulture);
		restTime=float.Parse(iniContent[INI_REST_TIME],CultureInfo.InvariantCulture);
		moveSpeed=float.Parse(iniContent[INI_MOVE_SPEED],CultureInfo.InvariantCulture);
		rotateSpeed=float.Parse(iniContent[INI_ROTATE_SPEED],CultureInfo.InvariantCulture);
		restRotateSpeed=float.Parse(iniContent[INI_REST_ROTATE_SPEED],CultureInfo.InvariantCulture);
		forceTurnDis=float.Parse(iniContent[INI_FORCE_TURN_DIS],CultureInfo.InvariantCulture);
		moveAngleScopeMin=float.Parse(iniContent[INI_MOVE_ANGLE_MIN],CultureInfo.InvariantCulture);
		moveAngleScopeMax=float.Parse(iniContent[INI_MOVE_ANGLE_MAX],CultureInfo.InvariantCulture);
		ani_moveSpeed=float.Parse(iniContent[INI_ANI_MOVE_SPEED],CultureInfo.InvariantCulture);
		ani_idleSpeed=float.Parse(iniContent[INI_ANI_IDLE_SPEED],CultureInfo.InvariantCulture);
		ani_attackSpeed=float.Parse(iniContent[INI_ANI_ATTACK_SPEED],CultureInfo.InvariantCulture);
		float xValue=float.Parse(iniContent[INI_BULLET_POSITION_X],CultureInfo.InvariantCulture);
		float yValue=float.Parse(iniContent[INI_BULLET_POSITION_Y],CultureInfo.InvariantCulture);
		float zValue=float.Parse(iniContent[INI_BULLET_POSITION_Z],CultureInfo.InvariantCulture);
		bulletCreateVec1=new Vector3(xValue,yValue,zValue);
		attackPoint1=this.transform.GetChild(1);
		// This replaces the offset parsed from indices 15–17 with the attack point child's offset
		// from the body. Its z is taken as body minus point, the opposite sign to x and y.
		bulletCreateVec1=new Vector3(attackPoint1.position.x-this.transform.position.x,attackPoint1.position.y-this.transform.position.y,this.transform.position.z-attackPoint1.position.z);
		int bulletTypeCount=int.Parse(iniContent[INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList=new List<int>();
		for(int i=0;i<bulletTypeCount;i++){
			// Bullet names begin right after the count; a count of 2 reads indices 19 and 20.
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(iniContent[19+i]));
		}
	}

	public void setGuanKaScale(float s){
		guanKaScale=s;
		// Multiplies the current scale, so repeated calls compound: 1 becomes 1.5, then 2.25. The
		// factor also scales the hp bar offset and the shatter effect.
		this.transform.localScale=this.transform.localScale*guanKaScale;
	}

	public void setHpObject(GameObject obj){
		enemyHpObject=obj;
		enemyHpObject.SendMessage("setHpPosition",new Vector3(0,1.1f,0)*guanKaScale);
	}
	
	//消失相关的
	private void toStateDisappear(){
		currentState=STATE_DISAPPEAR;
	}
	private void disappearLogic(float timePassed){
		// The sink speed scales with world height, and the object is destroyed once y drops below
		// minus that height; a lossyScale.y of 1.5 is removed below -1.5.
		float dis=timePassed*EnemyInfoManager.Static.getDisappearMoveSpeed()*base.transform.lossyScale.y;
		Vector3 pos=base.gameObject.transform.position;
		pos.y-=dis;
		base.gameObject.transform.position=pos;
		
		if(pos.y<-base.transform.lossyScale.y){
			GameObject.Destroy(this.gameObject);
		}
	}
}
