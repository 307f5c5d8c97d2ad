/*
 * Runs one enemy as a per-frame state machine: loadLevelIni fills its tuning from a
 * comma-separated row, and Update sends each playing frame to the logic method for currentState,
 * then clamps x to the road. The enemy holds still until its z drops below waitForLength. It then
 * loops: pick a turn, turn, then hop left or right or attack, then rest while facing the middle
 * player. Hits from bullets or skills lower hp and flash the material. At zero hp, toStateDead
 * runs once: it pays out gold and experience, then either spawns a death effect and destroys
 * itself or plays the dead clip and sinks. setGuanKaScale must come before setHpObject, whose
 * offset uses the scale.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System.Globalization;

public class enemy050LogicA : MonoBehaviour
{
	public const int ownFiveElement=2;//enemy行属性
	/// <summary>
	/// State codes are only compared in runGameLogic; STATE_RECYCLE has no case there, so an enemy
	/// in it would do nothing each frame.
	/// </summary>
	private const int STATE_WAIT_FOR=1;
	private const int STATE_IDLE=2;
	private const int STATE_GO_LEFT=3;
	private const int STATE_GO_RIGHT=4;
	private const int STATE_ATTACK=5;
	private const int STATE_REST=6;
	private const int STATE_READY_GO_LEFT=7;
	private const int STATE_READY_GO_RIGHT=8;
	private const int STATE_READY_ATTACK=9;
	private const int STATE_DEAD=20;
	private const int STATE_RECYCLE=30;
	private const int STATE_DISAPPEAR=40;
	
	//inipath
	private const int INI_HP=0;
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
	/// <summary>
	/// The bullet names follow this count, starting at field 19.
	/// </summary>
	private const int INI_BULLET_TYPE_COUNT=18;
	
	/// <summary>
	/// Changed only by the toState methods and toStateDead.
	/// </summary>
	private int currentState;
		
	private Animator animator=null;
	/// <summary>
	/// Hashes of animator state names, compared against shortNameHash on layer 0 to tell which clip
	/// is really playing.
	/// </summary>
	private int ani_waitForState=Animator.StringToHash("waitFor");
	private int ani_idleState=Animator.StringToHash("idle");
	private int ani_moveState=Animator.StringToHash("move");
	private int ani_attackState=Animator.StringToHash("attack1");
	private int ani_deadState=Animator.StringToHash("dead");
	/// <summary>
	/// Normalized-time window of the move clip in which position advances: with 0.22 and 0.9, the
	/// body stands still for the first 22% and last 10% of each hop.
	/// </summary>
	private float moveAniEffectMin=0.22f;
	private float moveAniEffectMax=0.9f;
	
	public float moveSpeed;//移动速度
	
	//rotate
	private float rotateTimeCount=0;//敌人转向所需时间计数
	/// <summary>
	/// Seconds a turn should take, found as yaw difference over rotateSpeed: 30 degrees at 60 per
	/// second gives 0.5.
	/// </summary>
	private float rotateNeedTime=0;//敌人转向所需时间
	public float rotateSpeed;//敌人旋转速度
	/// <summary>
	/// Fixed at the start of a turn so each Lerp runs between the same two endpoints, not from the
	/// already-moved rotation.
	/// </summary>
	private Quaternion beginQuaternion;
	private Quaternion targetQuaternion;
	
	public float waitForLength;
	public float forceTurnDis;//敌人强制掉头的距离
	private float restTimeCount=0f;//休息时间计数
	public float restRotateSpeed;//休息时候朝向角度旋转速度
	public float attackRandom;
	public float moveAngleScopeMin;//移动时候的角度范围
	public float moveAngleScopeMax;//移动时候的角度范围
	public float bodyAngleX;//身体X轴角度
	public float restTime;//休息时间
	
	public float ani_moveSpeed;
	public float ani_attackSpeed;
	public float ani_idleSpeed;
	
	//逻辑处理必需
	private float currentHp=0;//自己的hp
	private float totalHp=0;	
	private float attackValue;//攻击值
	/// <summary>
	/// True while a hit flash is showing, so repeated hits inside the 0.05s window don't queue
	/// extra restores.
	/// </summary>
	private bool isBeAttack=false;//是否被攻击
	/// <summary>
	/// Set once in toStateDead; guards collisions, skill damage and the death sequence from running
	/// again.
	/// </summary>
	private bool isDead=false;//是否处于死亡状态
	
	//攻击的发射点
	public Vector3 bulletCreateVec1;
	//自己能发射的子弹
	private List<int> ownBulletIndexList=null;
	
	//追踪自己发射的子弹
	private GameObject bulletCreater1=null;	
	
	//敌人自己hp显示
	private GameObject enemyHpObject=null;
	
	//自己的被攻击显示材质
	private Material ownTextureMaterial=null;
	/// <summary>
	/// The hit colour is copied from the normal colour, so the flash changes only the intensity
	/// float, to 4.
	/// </summary>
	private float material_normal_Brigness;
	private Color material_normal_Color;
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color;
	//行id
	private int heroId;
	//攻击位置点
	private Transform attackPoint1=null;
	//难度等级
	private int ownLevel=0;
	/// <summary>
	/// Zero until setGuanKaScale runs.
	/// </summary>
	private float guanKaScale;
	void Start()
	{
		// The enemy starts in the wait state; its hp and tuning come from loadLevelIni.
		isBeAttack=false;
		isDead=false;
		animator=gameObject.GetComponent<Animator>();
		toStateWaitFor();
			
		//获取自身shader
		initOwnShader();
	}
	//对自己的shader进行初始化设置
	private void initOwnShader()
	{
		// Child 0 carries the renderer; the colour and intensity saved here are what changeShader
		// puts back after each flash.
		Transform ownNode=transform.GetChild(0);
		ownTextureMaterial=ownNode.GetComponent<Renderer>().material;//使用克隆后的材质
		
		material_normal_Color=ownNode.GetComponent<Renderer>().material.color;
		material_normal_Brigness=ownNode.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		
		material_beAttack_Color=material_normal_Color;
		material_beAttack_Brigness=4f;
	}
	
	//开往前线
	private void toStateWaitFor()
	{
		currentState=STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}
	
	void Update()
	{
		// While the game is not playing, states, timers and the road clamp all freeze.
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}
		
		//当前游戏逻辑处理
		runGameLogic(Time.deltaTime);
		//位置坐标限制
		if(transform.position.x<playerManagerScript.getRoadScopeMin()){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
		if(transform.position.x>playerManagerScript.getRoadScopeMax()){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
		
		if(transform.position.z<0){//敌机飞出屏幕
			Destroy(gameObject);//不引用对象池，直接删除
		}
	}
	
	private void runGameLogic(float timePassed)
	{	
		// A zero deltaTime, as when time is scaled to 0, advances nothing.
		if(timePassed==0)
			return;
		// Each case reads animator state or time and may switch currentState for the next frame.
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
			default:
			break;
		}
	}
	
	//死亡
	private void deadLogic(float timePassed)
	{
		//根据动画状态，判断是否删除
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_deadState){
			//死亡动画结束
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1f){
				// Waits until layer 0 reports the dead clip and its normalized time has reached 1,
				// then starts sinking.
				toStateDisappear();
			}
		}
	}
	
	private void waitForLogic(float timePassed)
	{
		// With waitForLength 20, the enemy leaves this state on the first frame its z is below 20.
		if(transform.position.z<waitForLength){
			toStateIdle();
		}
	}

	private void toStateIdle()
	{
		currentState=STATE_IDLE;
		animator.Play(ani_idleState);
	}
	
	//空闲状态逻辑
	/**
	 * 左右移动与攻击
	 */
	private void idleLogic(float timePassed)
	{
		// Idle never lasts past this call: every branch picks a new state. forceTurnDis is a
		// margin, so with road max 5 and forceTurnDis 1, any x above 4 forces a left turn.
		// Otherwise attackRandom is a percent chance of attack (30 gives 30%), and the rest split
		// evenly between left and right.
		if(transform.position.x>(playerManagerScript.getRoadScopeMax()-forceTurnDis)){//接近最右
			toStateReadyGoLeft();
		}else if(transform.position.x<(playerManagerScript.getRoadScopeMin()+forceTurnDis)){//接近最左
			toStateReadyGoRight();
		}else{
			float rand=UnityEngine.Random.Range(0f,100f);
			if(rand<attackRandom){//攻击
				toStateReadyAttack();
			}else{
				rand=UnityEngine.Random.Range(0f,100f);
				if(rand<50){
					toStateReadyGoRight();
				}else{
					toStateReadyGoLeft();
				}
			}
		}
	}
	//开往左边
	private void toStateGoLeft()
	{
		currentState=STATE_GO_LEFT;
		animator.Play(ani_moveState);
		animator.SetFloat("moveSpeed",ani_moveSpeed);
	}
	//准备往左边
	private void toStateReadyGoLeft()
	{
		// Aims at yaw 180 plus a random offset: with a range of 20 to 40, the target is 200 to
		// 220. The current yaw from eulerAngles lies in 0 to 360; turning from 180 to 210 at
		// rotateSpeed 60 takes 0.5 seconds.
		rotateTimeCount=0;
		float currentAngle=transform.rotation.eulerAngles.y;//得到自己的当前角度
		//计算随机角度
		float tempAngle=180+UnityEngine.Random.Range(moveAngleScopeMin,moveAngleScopeMax);
		beginQuaternion=transform.rotation;
		targetQuaternion=Quaternion.Euler(new Vector3(bodyAngleX,tempAngle,0));//得到目标角度
		
		//计算出转向公式
		rotateNeedTime=Mathf.Abs(tempAngle-currentAngle)/rotateSpeed;
		
		//设置准备往左边
		currentState=STATE_READY_GO_LEFT;
	}
	
	//准备往右边
	private void toStateReadyGoRight()
	{
		rotateTimeCount=0;
		float currentAngle=transform.rotation.eulerAngles.y;//得到自己的当前角度
		//计算随机角度
		float tempAngle=180-UnityEngine.Random.Range(moveAngleScopeMin,moveAngleScopeMax);
		beginQuaternion=transform.rotation;
		targetQuaternion=Quaternion.Euler(new Vector3(bodyAngleX,tempAngle,0));//得到目标角度
		
		//计算出转向公式
		rotateNeedTime=Mathf.Abs(tempAngle-currentAngle)/rotateSpeed;
		
		//设置准备往右边
		currentState=STATE_READY_GO_RIGHT;
	}
	//准备往攻击
	private void toStateReadyAttack()
	{
		// Only the y angle of the direction to the middle player is kept; pitch comes from
		// bodyAngleX. The idle clip plays during the turn, and the attack clip starts only after
		// it.
		rotateTimeCount=0;
		float currentAngle=transform.rotation.eulerAngles.y;
		
		Vector3 nearPlayerVec=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion tempQuater=DalmebexMathTools.Static.getQuaternion(nearPlayerVec-transform.position);
		float tempAngle=tempQuater.eulerAngles.y;
		
		beginQuaternion=transform.rotation;
		targetQuaternion=Quaternion.Euler(new Vector3(bodyAngleX,tempAngle,0));//得到目标角度
		
		//计算出转向公式
		rotateNeedTime=Mathf.Abs(tempAngle-currentAngle)/rotateSpeed;
		
		//设置准备攻击
		currentState=STATE_READY_ATTACK;
		animator.Play(ani_idleState);
	}
	
	private void toStateGoRight()
	{
		currentState=STATE_GO_RIGHT;
		animator.Play(ani_moveState);
		animator.SetFloat("moveSpeed",ani_moveSpeed);
	}
	
	private void toStateAttack()
	{
		currentState=STATE_ATTACK;
		animator.Play(ani_attackState);
		animator.SetFloat("attackSpeed",ani_attackSpeed);
	}
	
	//攻击状态
	private void attackLogic(float timePassed)
	{
		// Rest begins only after layer 0 reports the attack clip has finished.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_attackState){
			//攻击动画结束
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1f){
				toStateRest();//开始进入休息状态
			}
		}
	}
	
	private void goLeftLogic(float timePassed)
	{
		// The step is the heading from the current yaw times moveSpeed times deltaTime: 3 by 0.02
		// gives 0.06 units per frame.
		Vector3 tempVec=DalmebexMathTools.Static.getVector3(0, transform.rotation.eulerAngles.y, 0); 
		Vector3 moveVec=tempVec*moveSpeed*(timePassed);
		
		// Nothing moves and no rest starts until the animator reports the move state, so a hop
		// always runs a full clip.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			//动画播放是否结束
			float currentNormalizeTime=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(currentNormalizeTime>=1f){//动画播放结束，则切换到休息状态
				toStateRest();
			}else if(currentNormalizeTime>=moveAniEffectMin&&currentNormalizeTime<=moveAniEffectMax){
				//隐藏状态位移增加蚂蚱跳动感
				transform.position+=moveVec;
			}
		}
		
		// Only the lower road bound is enforced here, since this state moves toward it.
		if(transform.position.x<playerManagerScript.getRoadScopeMin()){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
	}
	
	private void goRightLogic(float timePassed)
	{
		// Same as goLeftLogic, with the upper road bound enforced instead.
		Vector3 tempVec=DalmebexMathTools.Static.getVector3(0, transform.rotation.eulerAngles.y, 0); 
		Vector3 moveVec=tempVec*moveSpeed*(timePassed);
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			float currentNormalizeTime=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			//动画播放是否结束
			if(currentNormalizeTime>=1f){
				toStateRest();
			}else if(currentNormalizeTime>=moveAniEffectMin&&currentNormalizeTime<=moveAniEffectMax){
				//隐藏状态位移增加蚂蚱跳动感
				transform.position+=moveVec;
			}
		}
		
		if(transform.position.x>playerManagerScript.getRoadScopeMax()){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
	}
	
	//休息并转向
	private void toStateRest()
	{
		// Resetting the counter restarts the full rest time after each hop or attack.
		currentState=STATE_REST;
		//状态需要手动设定为idle
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",ani_idleSpeed);
		restTimeCount=0;
	}
	
	//休息状态
	private void restLogic(float timePassed)
	{
		// The Lerp fraction is deltaTime times restRotateSpeed over the angle gap, so the turn
		// holds a roughly steady speed. With a 60 degree gap, restRotateSpeed 120 and deltaTime
		// 0.02, the fraction is 0.04 and the body turns 2.4 degrees. A zero gap makes the fraction
		// infinite, and Lerp clamps it to 1.
		Vector3 nearPlayerVec=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion tempQuater=DalmebexMathTools.Static.getQuaternion(nearPlayerVec-transform.position);
		float tempAngle=tempQuater.eulerAngles.y;
		float restNeedTime=Mathf.Abs(tempAngle-transform.rotation.eulerAngles.y)/restRotateSpeed;
		transform.rotation=Quaternion.Lerp(transform.rotation,
			Quaternion.Euler(new Vector3(bodyAngleX,tempAngle,0)),
			timePassed/restNeedTime);
		
		// Rest time counts only while idle is the reported clip: with restTime 1.5, idle returns
		// once more than 1.5 seconds have passed.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			restTimeCount+=timePassed;
			if(restTimeCount>restTime){
				toStateIdle();
			}
		}
	}
	
	//准备往左边的logic
	private void readyGoLeftLogic(float timePassed)
	{
		// rotateTimeCount is the share of the turn done: a 0.5 second turn at deltaTime 0.02 ends
		// after 25 frames. Quaternion.Lerp clamps t above 1, so the last frame lands on the
		// target. A zero angle gives an infinite step, so the turn finishes at once.
		rotateTimeCount+=timePassed/rotateNeedTime;
		Quaternion tempQuater=Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		transform.rotation=tempQuater;
		if(rotateTimeCount>=1){
			toStateGoLeft();
		}
	}
	
	//准备往右边的logic
	private void readGoRightLogic(float timePassed)
	{
		// Same timing as readyGoLeftLogic; ends in a right hop.
		rotateTimeCount+=timePassed/rotateNeedTime;
		Quaternion tempQuater=Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		transform.rotation=tempQuater;
		if(rotateTimeCount>=1){
			toStateGoRight();
		}
	}
	
	//准备攻击的logic
	private void readyAttackLogic(float timePassed)
	{
		// Same timing as readyGoLeftLogic; ends in the attack clip.
		rotateTimeCount+=timePassed/rotateNeedTime;
		Quaternion tempQuater=Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		transform.rotation=tempQuater;
		if(rotateTimeCount>=1){
			toStateAttack();
		}
	}
	
	//创建效果件
	private void toCreaterEffectHit(Collider other){
		// The hit effect appears where the bullet's collider is.
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	//创建死亡爆炸效果
	private void toCreaterEffectDead(Collider other){
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	
	//技能伤害了外层的bo，参数为伤害量
	public void toBigSkillHurt(float valueP)
	{
		// Damage lands first, then hp decides between a flash and the death sequence.
		if(isDead){
			return;
		}
		toHurt(valueP);
		if(currentHp>0){//存活
			if(!isBeAttack){//此时没有闪特效
				isBeAttack=true;
				Transform enemyNode=transform.GetChild(0);
				enemyNode.GetComponent<Renderer>().material.color=material_beAttack_Color;
				enemyNode.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				
				// The restore is called by name, so renaming changeShader stops the flash from
				// ending.
				Invoke("changeShader",0.05f);
			}
		}else{//死亡
			Transform enemyNode=transform.GetChild(0);
			enemyNode.GetComponent<Renderer>().material.color=material_beAttack_Color;
			enemyNode.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			
			Invoke("changeShader",0.05f);
				
			//表面上是杀了，但实际并未杀死，只是hp为负数，为了统计击杀数而已
			toStateDead();
		}
	}
	//强制伤害，主角子弹事件中调用
	public void toHurt(float valueP)
	{
		// There is no clamp or death check: hp can go negative and the bar gets the raw ratio,
		// e.g. 70 of 100 sends 0.7. enemyHpObject must be set first.
		currentHp-=valueP;
		enemyHpObject.SendMessage("setValue",currentHp/totalHp);
	}
	
	//设置自己的所属行id
	public void setHeroId(int valueP)
	{
		// Passed on with the kill report in toStateDead.
		heroId=valueP;
	}
	
	private void OnTriggerEnter(Collider other) 
	{
		// Any tag containing the text matches. hp is read after the collider manager has handled
		// the bullet, so any change it makes to hp decides the branch.
		if(isDead){//处于死亡状态，不处理碰撞事件
			return;
		}
		if(other.tag.Contains("playerBullet")){//玩家子弹
			PlayerBulletColliderManager.Static.toHandleCollider(other,gameObject);
			
			if(currentHp>0){//存活
				toCreaterEffectHit(other);
				if(!isBeAttack){//此时没有闪特效
					isBeAttack=true;
					Transform enemyNode=transform.GetChild(0);
					enemyNode.GetComponent<Renderer>().material.color=material_beAttack_Color;
					enemyNode.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					
					Invoke("changeShader",0.05f);
				}
			}else{//死亡
				Transform enemyNode=transform.GetChild(0);
				enemyNode.GetComponent<Renderer>().material.color=material_beAttack_Color;
				enemyNode.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				
				Invoke("changeShader",0.05f);
				toCreaterEffectDead(other);
					
				//表面上是杀了，但实际并未杀死，只是hp为负数，为了统计击杀数而已
				toStateDead();
			}
		}
	}
	//开始死亡
	private void toStateDead()
	{
		// Order matters: the kill is reported and rewards are made before isDead is set. The body
		// is made upright but keeps its yaw, then detached so a moving parent no longer carries
		// it; the Transform parent setter keeps its world position. When the dead animation option
		// is on, the object is destroyed here and never reaches deadLogic or the sink.
		if(isDead){
			return;
		}
		playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy(heroId,transform.position);
		//设立自己的子弹跟随死亡方式
		if(bulletCreater1!=null&&bulletCreater1.activeSelf){
			bulletCreater1.SendMessage("toStateDead");
		}
		//创建金币
		GameGoldCreate.Static.toCreateEnemyGold(transform.position,ownLevel);
		TeamManager.Static.toCreateEnemyExp(ownLevel);
		isDead=true;
		currentState=enemy050LogicA.STATE_DEAD;
		transform.rotation=Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));
		animator.Play(ani_deadState);
		// Detaching keeps the body where it is instead of letting a moving parent carry it.
		transform.parent=null;//脱离父节点
		GamePassManager.Static.toKillOneEnemy();
				
		//在此也直接存在爆炸效果，物体直接消失
		if(GameValueTools.Static.getIsCanCreateEnemyDeadAni()){
			GameEffectCreator.Static.toCreateEnemyDeadAni(transform.position,guanKaScale,ownTextureMaterial.mainTexture);
			Destroy(gameObject);
		}
	}
	
	private void changeShader()
	{
		// Clearing the flag lets the next hit flash again.
		isBeAttack=false;
		Transform enemyNode=transform.GetChild(0);
		enemyNode.GetComponent<Renderer>().material.color=material_normal_Color;
		enemyNode.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}
	
	//根据自己拥有的子弹列表调用
	private void toAttack1()
	{
		// The int Random.Range leaves out its max, so the index runs from 0 to Count-1. With zero
		// bullet types the list lookup throws. The bullet object is kept so toStateDead can pass
		// its death on.
		int randomIndex=UnityEngine.Random.Range(0,ownBulletIndexList.Count);
		bulletCreater1=EnemyBulletCreator.Static.toCreateBullet(gameObject,
		bulletCreateVec1,ownBulletIndexList[randomIndex],attackValue,2);
	}
	
	//强制让敌人死亡
	public void toForceDead(){
		// Takes off a full totalHp, so hp ends at zero or below and the bar is updated, but there
		// is no flash or hit effect.
		if(!isDead){
			//强制血量用尽
			toHurt(totalHp);
			toStateDead();
		}
	}
	
	//根据hp等级ini，来读取血量，攻击等信息
	public void loadLevelIni(int level){
		ownLevel=level;
		// Fields are read by the INI_ indices and parsed with the invariant culture, so "1.5"
		// reads the same in every locale.
		string[] iniStringList=GameEnemyIniManager.Static.getLevelEnemy("e050",level).Split(',');
		totalHp=float.Parse(iniStringList[INI_HP], CultureInfo.InvariantCulture);
		currentHp=totalHp;
		attackValue=float.Parse(iniStringList[INI_ATTACK], CultureInfo.InvariantCulture);
		attackRandom=float.Parse(iniStringList[INI_ATTACK_RANDOM], CultureInfo.InvariantCulture);
		waitForLength=float.Parse(iniStringList[INI_WAIT_FOR_LENGTH], CultureInfo.InvariantCulture);
		bodyAngleX=float.Parse(iniStringList[INI_ANGLE_X], CultureInfo.InvariantCulture);
		restTime=float.Parse(iniStringList[INI_REST_TIME], CultureInfo.InvariantCulture);
		moveSpeed=float.Parse(iniStringList[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		rotateSpeed=float.Parse(iniStringList[INI_ROTATE_SPEED], CultureInfo.InvariantCulture);
		restRotateSpeed=float.Parse(iniStringList[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		forceTurnDis=float.Parse(iniStringList[INI_FORCE_TURN_DIS], CultureInfo.InvariantCulture);
		moveAngleScopeMin=float.Parse(iniStringList[INI_MOVE_ANGLE_MIN], CultureInfo.InvariantCulture);
		moveAngleScopeMax=float.Parse(iniStringList[INI_MOVE_ANGLE_MAX], CultureInfo.InvariantCulture);
		ani_moveSpeed=float.Parse(iniStringList[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		ani_idleSpeed=float.Parse(iniStringList[INI_ANI_IDLE_SPEED], CultureInfo.InvariantCulture);
		ani_attackSpeed=float.Parse(iniStringList[INI_ANI_ATTACK_SPEED], CultureInfo.InvariantCulture);
		
		//子弹发射点
		float ox=float.Parse(iniStringList[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float oy=float.Parse(iniStringList[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float oz=float.Parse(iniStringList[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1=new Vector3(ox,oy,oz);
		//根据已知数据，得到发射偏移量
		attackPoint1=transform.GetChild(1);//固定第二个子物体为攻击节点
		bulletCreateVec1=new Vector3(
			attackPoint1.position.x-transform.position.x,
			attackPoint1.position.y-transform.position.y,
			transform.position.z-attackPoint1.position.z);
		
		//拥有子弹个数
		int bulletCount=int.Parse(iniStringList[INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList=new List<int>();
		// With a count of 2, fields 19 and 20 are turned into bullet indices.
		for(int i=0;i<bulletCount;i++){
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(iniStringList[19+i]));
		}
	}
	
	/// <summary>
	/// Scaling multiplies, so two calls with 2 leave the body four times its size. The stored value
	/// is also used for the hp bar offset and the death effect.
	/// </summary>
	public void setGuanKaScale(float s){
		guanKaScale=s;
		transform.localScale*=guanKaScale;
	}
	
	
	/// <summary>
	/// The bar sits 1.2 units up, scaled: 1.8 at scale 1.5, and 0 if the scale has not been set.
	/// </summary>
	public void setHpObject(GameObject obj){
		enemyHpObject=obj;
		enemyHpObject.SendMessage("setHpPosition",new Vector3(0,1.2f,0)*guanKaScale);
	}
	
	private void toStateDisappear()
	{
		// From here disappearLogic lowers the body each frame until it is destroyed.
		currentState=STATE_DISAPPEAR;
	}
	
	private void disappearLogic(float timePassed)
	{
		// Sinking speeds up with world scale: speed 2, scale 1.5 and deltaTime 0.02 drop 0.06 a
		// frame, and the object is destroyed once y goes below -1.5.
		float dis=timePassed*EnemyInfoManager.Static.getDisappearMoveSpeed()*transform.lossyScale.y;
		Vector3 ownPosition=gameObject.transform.position;
		ownPosition.y-=dis;
		gameObject.transform.position=ownPosition;
		if(ownPosition.y<-transform.lossyScale.y){
			Destroy(gameObject);
		}
	}
}
