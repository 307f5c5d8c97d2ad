/*
 * Drives one enemy through an integer state machine: it holds a waiting pose until its z position
 * drops below waitForLength, then cycles through turning, stepping sideways, resting while facing
 * the middle player, and turning to attack. Update runs only while the game is playing. It
 * dispatches to one logic method per state through runGameLogic, then clamps x to the road range
 * and destroys the object once z goes below zero. loadLevelIni fills hp, attack, timing, angles
 * and the bullet list from a comma-separated record, and setHpObject supplies the bar that toHurt
 * updates. Player bullets and big skills lower hp and flash the material. On death the enemy
 * reports the kill, gold and experience, then either spawns a death effect and is destroyed, or
 * plays its dead clip and sinks below the ground.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy090LogicA : MonoBehaviour
{
	/// <summary>
	/// currentState holds one of these codes. Only codes with a case in runGameLogic do anything
	/// per frame.
	/// </summary>
	private const int STATE_WAIT_FOR        =  1;   //等待状态
	private const int STATE_IDLE            =  2;   //站好（闲置状态）
	private const int STATE_GO_LEFT         =  3;  //向左行走状态
	private const int STATE_GO_RIGHT        =  4;//向右行走状态
	private const int STATE_ATTACK          =  5;  //攻击状态
	private const int STATE_REST            =  6;
	private const int STATE_READY_GO_LEFT         =  7;
	private const int STATE_READY_GO_RIGHT        =  8;
	private const int STATE_READY_ATTACK          =  9;
	
	private const int STATE_DEAD            =  20;  //死亡状态
	private const int STATE_RECYCLE         =  30;  //已经失去地图编号，等待回收状态

	private int currentState;    //当前状态
	private Animator animator;
	
	/// <summary>
	/// Hashes are computed once and compared with shortNameHash. This confirms the expected clip is
	/// really playing before its normalizedTime is trusted.
	/// </summary>
	private int ani_waitForState=Animator.StringToHash("waitFor");
	private int ani_idleState=Animator.StringToHash("idle");
	private int ani_moveState=Animator.StringToHash("move");
	private int ani_attackState=Animator.StringToHash("attack1");
	private int ani_deadState=Animator.StringToHash("dead");
	
	//个性设置处
	public float moveSpeed;//左右移动速度
	/// <summary>
	/// Fraction from 0 to 1 of the current turn. The ready states advance it by
	/// timePassed/rotateNeedTime each frame.
	/// </summary>
	private float rotateTimeCount;
	/// <summary>
	/// Seconds a turn takes, computed as |target yaw - begin yaw| / rotateSpeed. For example, begin
	/// 180 and target 210 at rotateSpeed 60 give 0.5 s. A zero difference gives 0, so the next
	/// division yields +Infinity and the turn finishes on the next frame.
	/// </summary>
	private float rotateNeedTime;
	public float rotateSpeed;
	private Quaternion beginQuaternion;
	private Quaternion targetQuaternion;
	public float waitForLength;
	public float forceTurnDis;
	private float restTimeCount;
	public float restRotateSpeed;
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
	/// Window of the move clip's normalized time in which the body is displaced. Outside 0.29–0.70
	/// the walk clip plays in place.
	/// </summary>
	private float moveAniEffectMin=0.29f;
	private float moveAniEffectMax=0.70f;
	
	
	private bool isBeAttack;
	private bool isDead;
	
	/// <summary>
	/// Indices into the level record. Index 18 holds the bullet type count, and the bullet names
	/// follow from index 19.
	/// </summary>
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
    private const int INI_ANI_IDLE_SPEED = 13;
	private const int INI_ANI_ATTACK_SPEED=14;
	private const int INI_BULLET_POSITION_X=15;
	private const int INI_BULLET_POSITION_Y=16;
	private const int INI_BULLET_POSITION_Z=17;
	private const int INI_BULLET_TYPE_COUNT=18;

	public Vector3 bulletCreateVec1;//子弹发射处

	private List<int> ownBulletIndexList;//可以发射的子弹的索引

	private GameObject bulletCreater1;

	private GameObject enemyHpObject;

	private Material ownTextureMaterial;
	public const int ownFiveElement=1;
	private float material_normal_Brigness;
	private Color material_normal_Color;
	
	/// <summary>
	/// The hit flash keeps the normal color; only the intensity changes, to 4.
	/// </summary>
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color;

	
	private int heroId;
	
	private Transform attackPoint1;
	
	private int ownLevel;

	private float guanKaScale;
	
	/// <summary>
	/// Resets the hit and death flags, caches the Animator and enters the wait state. It also
	/// records the material's normal look so changeShader can restore it after each flash.
	/// </summary>
	private void Start ()
	{
		isBeAttack=false;	
		isDead=false;
		
		animator=this.gameObject.GetComponent<Animator>();
		toStateWaitFor();
		
		initOwnShader();
	}
	
	/// <summary>
	/// Reading Renderer.material gives this renderer its own material instance, so flashes affect
	/// only this enemy. Child 0 must carry the Renderer.
	/// </summary>
	private void initOwnShader(){
		Transform ownChild=this.transform.GetChild(0);
		ownTextureMaterial=ownChild.GetComponent<Renderer>().material;
		material_normal_Color=ownTextureMaterial.color;
		material_normal_Brigness=ownTextureMaterial.GetFloat("_V_CW_IBL_Intensity");
		
		material_beAttack_Color=material_normal_Color;
		material_beAttack_Brigness=4f;
	}
	
	private void toStateWaitFor(){
		currentState=STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}
	
	private void Update ()
	{
		// While the game is not playing, no state advances and no clamping or off-screen check
		// runs.
		if(!GameStateManager.Static.getIsGamePlaying()){
			return ;
		}
		
		// Logic runs before the clamps, so a sideways step taken this frame is pulled back inside
		// the road before rendering.
		runGameLogic(Time.deltaTime);
		
		//限制在路面内
		if(this.transform.position.x<playerManagerScript.getRoadScopeMin()){
			this.transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),this.transform.position.y,this.transform.position.z);
		}
		if(this.transform.position.x>playerManagerScript.getRoadScopeMax()){
			this.transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),this.transform.position.y,this.transform.position.z);
		}
		
		// Leaving past z = 0 destroys the object without calling toStateDead, so no kill, gold or
		// experience is reported.
		if(this.transform.position.z<0){
			Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// A zero frame time returns early. In the turn states this also avoids 0/0 = NaN when
	/// rotateNeedTime is zero.
	/// </summary>
	private void runGameLogic (float timePassed)
	{
		if (timePassed == 0) {
			return;
		}
		
		switch(currentState){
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
	
    private const int STATE_DISAPPEAR = 40;

    /// <summary>
    /// Play takes effect on a later animator update, so the hash check stops a previous clip's
    /// normalizedTime ≥ 1 from ending the death early. Sinking starts only after the dead clip has
    /// played once.
    /// </summary>
    private void deadLogic(float timePassed){
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_deadState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
                toStateDisappear();
			}
		}
		
	}

	
	/// <summary>
	/// Nothing here moves the enemy. The state ends only when its z is changed from outside this
	/// class and drops below waitForLength.
	/// </summary>
	private void waitForLogic(float timePassed){
		if(this.transform.position.z<waitForLength){
			toStateIdle();
		}
	}
	
	private void toStateIdle(){
		currentState=STATE_IDLE;
		animator.Play(ani_idleState);
	}
	
	
	/// <summary>
	/// Decides in a single frame. Being near an edge forces a turn first, then attackRandom is
	/// tried as a percent chance, and otherwise left and right are 50/50. For example, on road
	/// 0..10 with forceTurnDis 2, x = 8.5 exceeds 8 and forces a left turn. With attackRandom 20,
	/// about one idle decision in five leads to an attack.
	/// </summary>
	private void idleLogic(float timePassed){
		
		if(this.transform.position.x>playerManagerScript.getRoadScopeMax()-forceTurnDis){
			toStateReadyGoLeft();
			return;
		}
		
		if(this.transform.position.x<playerManagerScript.getRoadScopeMin()+forceTurnDis){
			toStateReadyGoRight();
			return;
		}
		
		float rand=Random.Range(0f,100f);
		if(rand<attackRandom){
			toStateReadyAttack();
			return ;
		}
		
		rand=Random.Range(0f,100f);
		if(rand<50){
			toStateReadyGoRight();
		}else{
			toStateReadyGoLeft();
		}
	}
	
	
	private void toStateGoLeft(){
		currentState=STATE_GO_LEFT;
		animator.Play(ani_moveState);
		animator.SetFloat("moveSpeed",ani_moveSpeed);
	}
	
	
	/// <summary>
	/// The target yaw is 180 plus a random angle. For example, min 20 and max 40 give a target of
	/// 200–220. eulerAngles.y is reported in 0–360, so the raw difference sets the duration: begin
	/// 170, target 210 and rotateSpeed 80 give 0.5 s. The clip already playing keeps running during
	/// the turn.
	/// </summary>
	private void toStateReadyGoLeft(){
		rotateTimeCount=0;
		float beginFloat=this.transform.rotation.eulerAngles.y;
		float targetFloat=180+Random.Range(moveAngleScopeMin,moveAngleScopeMax);
		
		beginQuaternion=this.transform.rotation;
		targetQuaternion=Quaternion.Euler(new Vector3(bodyAngleX,targetFloat,0));
		
		rotateNeedTime=Mathf.Abs(targetFloat-beginFloat)/rotateSpeed;
		
		currentState=STATE_READY_GO_LEFT;
	}
	
	/// <summary>
	/// Mirror of the left turn: the target yaw is 180 minus a random angle, giving 140–160 for a
	/// range of 20–40.
	/// </summary>
	private void toStateReadyGoRight(){
		rotateTimeCount=0;
		float beginFloat=this.transform.rotation.eulerAngles.y;
		float targetFloat=180-Random.Range(moveAngleScopeMin,moveAngleScopeMax);
		
		beginQuaternion=this.transform.rotation;
		targetQuaternion=Quaternion.Euler(new Vector3(bodyAngleX,targetFloat,0));
		
		rotateNeedTime=Mathf.Abs(targetFloat-beginFloat)/rotateSpeed;
		
		currentState=STATE_READY_GO_RIGHT;
	}
	
	
	/// <summary>
	/// Aims at the middle player's current position by taking the yaw of the direction vector. Idle
	/// plays while turning, and the target is fixed here even if the player moves during the turn.
	/// </summary>
	private void toStateReadyAttack(){
		rotateTimeCount=0;
		float beginFloat=this.transform.rotation.eulerAngles.y;
		
		Vector3 pos=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion tarQua=DalmebexMathTools.Static.getQuaternion(pos-this.transform.position);
		float targetFloat=tarQua.eulerAngles.y;
		
		beginQuaternion=this.transform.rotation;
		targetQuaternion=Quaternion.Euler(new Vector3(bodyAngleX,targetFloat,0));
		
		rotateNeedTime=Mathf.Abs(targetFloat-beginFloat)/rotateSpeed;
		
		currentState=STATE_READY_ATTACK;
		
		animator.Play(ani_idleState);
	}
	
	
	private void toStateGoRight(){
		currentState=STATE_GO_RIGHT;
		animator.Play(ani_moveState);
		animator.SetFloat("moveSpeed",ani_moveSpeed);
	}
	
	
	
	private void toStateAttack(){
		currentState=STATE_ATTACK;
		
		animator.Play(ani_attackState);
		animator.SetFloat("attackSpeed",ani_attackSpeed);
	}
	
	
	
	/// <summary>
	/// Goes to rest once the attack clip has completed one full play.
	/// </summary>
	private void attackLogic(float timePassed){
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_attackState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				toStateRest();
			}
		}
	}
	
	/// <summary>
	/// The step equals the heading vector for the current yaw times moveSpeed times the frame time.
	/// For example, moveSpeed 3 and a frame of 0.02 s give 0.06 units per frame. It is applied only
	/// inside the animation window, and the state switches to rest when the clip reaches
	/// normalizedTime 1. Only the lower road bound is clamped here; Update clamps both bounds
	/// afterward.
	/// </summary>
	private void goLeftLogic(float timePassed){
		Vector3 forwardVector=DalmebexMathTools.Static.getVector3(0,this.transform.rotation.eulerAngles.y,0)*moveSpeed*timePassed;
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			float anitime=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(anitime>=1){
				toStateRest();
			}else if(anitime>=moveAniEffectMin && anitime<=moveAniEffectMax){
				this.transform.position+=forwardVector;
			}
		}
		
		if(this.transform.position.x<playerManagerScript.getRoadScopeMin()){
			this.transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),this.transform.position.y,this.transform.position.z);
		}
	}
	
	/// <summary>
	/// Same as goLeftLogic, but this method clamps the upper road bound.
	/// </summary>
	private void goRightLogic(float timePassed){
		Vector3 forwardVector=DalmebexMathTools.Static.getVector3(0,this.transform.rotation.eulerAngles.y,0)*moveSpeed*timePassed;
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			float anitime=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(anitime>=1){
				toStateRest();
			}else if(anitime>=moveAniEffectMin && anitime<=moveAniEffectMax){
				this.transform.position+=forwardVector;
			}
		}
		
		if(this.transform.position.x>playerManagerScript.getRoadScopeMax()){
			this.transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),this.transform.position.y,this.transform.position.z);
		}
	}
	
	
	
	/// <summary>
	/// restTimeCount is reset here, so every rest lasts a full restTime of idle clip.
	/// </summary>
	private void toStateRest(){
		currentState=STATE_REST;
		
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",ani_idleSpeed);
		restTimeCount=0;
	}
	
	/// <summary>
	/// Each frame the enemy turns toward the middle player by the fraction timePassed/rotateTime of
	/// the remaining gap. For example, a gap of 30° at restRotateSpeed 60 gives rotateTime 0.5, so
	/// a 0.02 s frame closes 4% of the gap. The turn therefore slows as it nears the target. A zero
	/// gap yields t = Infinity, which Lerp clamps to 1.
	/// </summary>
	private void restLogic(float timePassed){
		
		Vector3 pos=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion tarQua=DalmebexMathTools.Static.getQuaternion(pos-this.transform.position);
		float tarDegree=tarQua.eulerAngles.y;
		
		float rotateTime=Mathf.Abs(tarDegree-this.transform.rotation.eulerAngles.y)/restRotateSpeed;
		
		this.transform.rotation=Quaternion.Lerp(this.transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,tarDegree,0)),timePassed/rotateTime);
		
		// Rest time counts only while the idle clip is current, so frames before Play takes effect
		// are not counted.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			restTimeCount+=timePassed;
			if(restTimeCount>restTime){
				toStateIdle();
			}
		}
	}
	
	/// <summary>
	/// Interpolates from the stored begin rotation, not the current one, so progress is linear in
	/// rotateTimeCount. Lerp clamps t above 1, so the final frame lands exactly on the target.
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
	
	private void toCreaterEffectHit(Collider other){
		//创建撞击效果
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	
	private void toCreaterEffectDead(Collider other){
		//创建敌人死亡效果
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}

	/// <summary>
	/// If a flash is already running, isBeAttack blocks another Invoke until changeShader clears
	/// it. A killing blow always flashes and then enters death.
	/// </summary>
	public void toBigSkillHurt(float  valueP){
		//受到大招的伤害
		if(isDead){//已经死亡则不处理
			return ;
		}
		toHurt(valueP);
		if(currentHp>0){
			//活着
			if(!isBeAttack){
				isBeAttack=true;
				Transform ownChild=this.transform.GetChild(0);
				ownChild.GetComponent<Renderer>().material.color=material_beAttack_Color;
				ownChild.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
			}
		}else{//死亡之前也要换色
			Transform ownChild=this.transform.GetChild(0);
			ownChild.GetComponent<Renderer>().material.color=material_beAttack_Color;
			ownChild.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			Invoke("changeShader",0.05f);

			toStateDead();
		}
	}
	
	
	
	/// <summary>
	/// Hp can go negative. The bar receives the remaining fraction, for example 30/100 = 0.3.
	/// setHpObject must have run first.
	/// </summary>
	public void toHurt(float valueP){
		currentHp-=valueP;
		enemyHpObject.SendMessage("setValue",currentHp/totalHp);
	}

	public void setHeroId(int valueP){
		heroId=valueP;
	}
	
	/// <summary>
	/// currentHp is read after PlayerBulletColliderManager handles the hit, so any damage applied
	/// in that call decides between flash and death in the same trigger. Only tags containing
	/// "playerBullet" are handled.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		
		if(isDead){//已经死亡则不处理
			return ;
		}
		string tag=other.tag;
		if(tag.Contains("playerBullet")){

			PlayerBulletColliderManager.Static.toHandleCollider(other,this.gameObject);
			
			if(currentHp>0){
				
				//创建撞击效果
				toCreaterEffectHit(other);
				
				if(!isBeAttack){
					isBeAttack=true;
					Transform ownChild=this.transform.GetChild(0);
					ownChild.GetComponent<Renderer>().material.color=material_beAttack_Color;
					ownChild.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					Invoke("changeShader",0.05f);
				}
			}else{
				//死亡之前也要换色
				Transform ownChild=this.transform.GetChild(0);
				ownChild.GetComponent<Renderer>().material.color=material_beAttack_Color;
				ownChild.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
				
				//创建敌人死亡效果
				toCreaterEffectDead(other);
				toStateDead();
			}
			
		}
	}

	
	
	/// <summary>
	/// The isDead guard stops repeated calls from reporting the kill, gold and experience twice.
	/// isDead is set only after those reports.
	/// </summary>
	private void toStateDead(){
		if(isDead){
			return ;
		}
		//发送消息报告玩家打死了一个敌人，消息包含heroId
		playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy(heroId,transform.position);
		
		// A bullet creator spawned by this enemy is told to die with it if it is still active.
		if(bulletCreater1!=null && bulletCreater1.activeSelf){
			bulletCreater1.SendMessage("toStateDead");
		}
		
		//发送消息创建金币
		GameGoldCreate.Static.toCreateEnemyGold(this.transform.position,ownLevel);
		
		//发送消息创建经验值
		TeamManager.Static.toCreateEnemyExp(ownLevel);
		

		isDead=true;
		currentState=STATE_DEAD;
		
		// Removes the x tilt and keeps the yaw, so the dead clip plays upright. Clearing the
		// parent stops the body from following its former parent.
		this.transform.rotation=Quaternion.Euler(new Vector3(0,this.transform.rotation.eulerAngles.y,0));
		
		animator.Play(ani_deadState);
		this.transform.parent=null;
		
		//发送消息减少活着的敌人
		GamePassManager.Static.toKillOneEnemy();
		
		// When the death effect is allowed, the object is destroyed at once, so the dead and
		// disappear states never run.
		if(GameValueTools.Static.getIsCanCreateEnemyDeadAni()){
			GameEffectCreator.Static.toCreateEnemyDeadAni(this.transform.position,guanKaScale,ownTextureMaterial.mainTexture);
			//销毁自己
		    Destroy(this.gameObject);
		}
		
	}
	
	
	/// <summary>
	/// Called by name through Invoke 0.05 s after a hit. It restores the recorded color and
	/// intensity and allows the next flash.
	/// </summary>
	private void changeShader(){
		isBeAttack=false;
		Transform ownChild=this.transform.GetChild(0);
		ownChild.GetComponent<Renderer>().material.color=material_normal_Color;
		ownChild.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}
	
	
	
	/// <summary>
	/// The integer Random.Range excludes the maximum, so the index falls between 0 and Count-1; the
	/// list must hold at least one entry. The created object is kept so toStateDead can stop it.
	/// </summary>
	private void toAttack1(){
		
		int index=Random.Range(0,ownBulletIndexList.Count);
		
		bulletCreater1=EnemyBulletCreator.Static.toCreateBullet(this.gameObject,bulletCreateVec1,ownBulletIndexList[index],attackValue,ownFiveElement);
		
	}

	/// <summary>
	/// Subtracting the whole totalHp drives the bar to zero or below. Death then follows with no
	/// flash or hit effect.
	/// </summary>
	public void toForceDead(){
		if(!isDead){
			toHurt(totalHp);
			toStateDead();
		}
	}
	
	
	/// <summary>
	/// Parses with the invariant culture, so '.' is the decimal separator on any device locale. The
	/// fields are read by fixed index, so the record must hold at least 19 + bullet count entries.
	/// </summary>
	public void loadLevelIni(int level){
		ownLevel=level;
		
		string iniRecord=GameEnemyIniManager.Static.getLevelEnemy("e090",level);

		string[] recordArray=iniRecord.Split(',');

		totalHp=float.Parse(recordArray[INI_HP], CultureInfo.InvariantCulture);
		currentHp=totalHp;
		attackValue=float.Parse(recordArray[INI_ATTACK], CultureInfo.InvariantCulture);
		
		attackRandom=float.Parse(recordArray[INI_ATTACK_RANDOM], CultureInfo.InvariantCulture);
	
		waitForLength=float.Parse(recordArray[INI_WAIT_FOR_LENGTH], CultureInfo.InvariantCulture);
		
		bodyAngleX=float.Parse(recordArray[INI_ANGLE_X], CultureInfo.InvariantCulture);
		
		restTime=float.Parse(recordArray[INI_REST_TIME], CultureInfo.InvariantCulture);
		
		moveSpeed=float.Parse(recordArray[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		
		rotateSpeed=float.Parse(recordArray[INI_ROTATE_SPEED], CultureInfo.InvariantCulture);
		
		restRotateSpeed=float.Parse(recordArray[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		
		forceTurnDis=float.Parse(recordArray[INI_FORCE_TURN_DIS], CultureInfo.InvariantCulture);
		
		moveAngleScopeMin=float.Parse(recordArray[INI_MOVE_ANGLE_MIN], CultureInfo.InvariantCulture);
		
		moveAngleScopeMax=float.Parse(recordArray[INI_MOVE_ANGLE_MAX], CultureInfo.InvariantCulture);
		
		ani_moveSpeed=float.Parse(recordArray[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		
		ani_idleSpeed=float.Parse(recordArray[INI_ANI_IDLE_SPEED], CultureInfo.InvariantCulture);
		
		ani_attackSpeed=float.Parse(recordArray[INI_ANI_ATTACK_SPEED], CultureInfo.InvariantCulture);
		
		
		// The parsed offset is replaced right away by one measured from child 1. x and y are taken
		// as attack point minus body, and z as body minus attack point.
		float bpX=float.Parse(recordArray[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float bpY=float.Parse(recordArray[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float bpZ=float.Parse(recordArray[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1=new Vector3(bpX,bpY,bpZ);
	
		attackPoint1=this.transform.GetChild(1);
		bulletCreateVec1=new Vector3(attackPoint1.position.x-this.transform.position.x,attackPoint1.position.y-this.transform.position.y,this.transform.position.z-attackPoint1.position.z);

		
		int totalBulletCount=int.Parse(recordArray[INI_BULLET_TYPE_COUNT]);
		
		
		ownBulletIndexList=new List<int>();
		
		// Each bullet name at index 19 + i is turned into an index. For example, a count of 2
		// reads indices 19 and 20.
		for(int i=0;i<totalBulletCount;i++){
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(recordArray[19+i]));
		}
		
	}
	
	
	/// <summary>
	/// Scale is multiplied, not set, so repeated calls compound. setHpObject and the death effect
	/// read guanKaScale, so this should run before them.
	/// </summary>
	public void setGuanKaScale(float  s){
		guanKaScale=s;
		
		this.transform.localScale *= guanKaScale;
	}

	public void setHpObject(GameObject obj){
		enemyHpObject=obj;
		
		// The bar sits one unit up times the level scale; a scale of 1.5 puts it at (0, 1.5, 0).
		enemyHpObject.SendMessage("setHpPosition",new Vector3(0,1f,0)*guanKaScale);
	}


    private void toStateDisappear()
    {
        currentState = STATE_DISAPPEAR;
    }

    private void disappearLogic(float timePassed)
    {
        // The sink speed scales with the world height. For example, speed 1, lossyScale.y 2 and a
        // 0.02 s frame lower the body 0.04 units.
        float need = timePassed * EnemyInfoManager.Static.getDisappearMoveSpeed() * transform.lossyScale.y;

        Vector3 pos = gameObject.transform.position;
        pos.y -= need;
        gameObject.transform.position = pos;

        // Destroyed once the body is a full scaled height below y = 0, for example below -2 for a
        // scale of 2.
        if(pos.y< -transform.lossyScale.y)
        {
            Destroy(this.gameObject);
        }

    }


}
