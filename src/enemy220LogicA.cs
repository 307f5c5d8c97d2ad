/*
 * Drives one enemy through a per-frame state machine: it waits until close enough, then repeatedly
 * picks between turning and walking left or right or turning toward the player and attacking,
 * resting between actions. Update only runs while the game is playing, hands the frame time to
 * runGameLogic, which dispatches on currentState, and then clamps the enemy inside the road. Each
 * toStateX method sets currentState and starts the matching animation, and the per-state logic
 * methods move on when an animation reaches its end or a turn completes. Damage arrives through
 * trigger hits, toBigSkillHurt or toForceDead; the body flashes brighter for 0.05 s, and hp at or
 * below zero leads to toStateDead, which hands out rewards and then either sinks and destroys the
 * body or swaps it for a death effect. loadLevelIni must run before play, because it fills the hp,
 * speeds, angles and bullet list that the other methods read.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy220LogicA : MonoBehaviour {
	public const int ownFiveElement = 2; //my five element

	private const int STATE_WAIT_FOR=1;
	private const int STATE_IDLE=2;
	private const int STATE_GO_LEFT=3;
	private const int STATE_GO_RIGHT=4;
	private const int STATE_ATTACK=5;
	private const int STATE_REST=6; //rotate && stop
	private const int STATE_READY_GO_LEFT=7;
	private const int STATE_READY_GO_RIGHT=8;
	private const int STATE_READY_ATTACK=9;
	private const int STATE_DEAD=20;
	private const int STATE_RECYCLE=30;
	private const int STATE_DISAPPEAR = 40; //death,prepare to recycle; can't collide,can't attack

	/// <summary>
	/// Positions of the fields in the comma-separated level string that loadLevelIni splits; the
	/// bullet names follow the count stored at INI_BULLET_TYPE_COUNT.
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
	private const int INI_ANI_IDLE_SPEED=13;
	private const int INI_ANI_ATTACK_SPEED=14;
	
	private const int INI_BULLET_POSITION_X=15;
	private const int INI_BULLET_POSITION_Y=16;
	private const int INI_BULLET_POSITION_Z=17;
	
	private const int INI_BULLET_TYPE_COUNT=18;
	
	/// <summary>
	/// Normalized-time window of the move animation during which the body is actually moved; the
	/// lower bound is never assigned, so it stays 0.
	/// </summary>
	private float moveAniEffectMin;
	private float moveAniEffectMax=0.84f;
	
	/// <summary>
	/// Animator state hashes are computed once and compared with shortNameHash to know which clip
	/// is currently playing.
	/// </summary>
	private int ani_waitForState = Animator.StringToHash("waitFor");
	private int ani_idleState = Animator.StringToHash("idle");
	private int ani_moveState = Animator.StringToHash("move");
	private int ani_attackState = Animator.StringToHash("attack1");
	private int ani_deadState = Animator.StringToHash("dead");
	
	private int currentState;
	private Animator animator;
	
	public float moveSpeed;
	
	/// <summary>
	/// rotateTimeCount runs from 0 to 1 as the lerp fraction between beginQuaternion and
	/// targetQuaternion, and rotateNeedTime is the number of seconds that turn should take.
	/// </summary>
	private float rotateTimeCount;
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
	/// isBeAttack is true while a hit flash is pending, so further hits do not schedule another
	/// restore; isDead blocks all damage once toStateDead has run.
	/// </summary>
	private bool isBeAttack;
	private bool isDead;
	
	public Vector3 bulletCreateVec1;
	private List<int> ownBulletIndexList;
	
	private GameObject bulletCreater1;
	
	private GameObject enemyHpObject;
	
	private Material ownTextureMaterial;
	private float material_normal_Brigness;
	private Color material_normal_Color;
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color;

	private int heroId;
	
	private Transform attackPoint1;
	
	private int ownLevel;
	
	private float guanKaScale;


	// Use this for initialization
	void Start () {
		isBeAttack=false;
		isDead=false;

		// The animator must be fetched before toStateWaitFor, which plays the first animation on
		// it.
		this.animator=base.gameObject.GetComponent<Animator>();

		this.toStateWaitFor();
		this.initOwnShader();
	}
	
	private void initOwnShader(){
		// Child 0 is taken as the rendered model; accessing Renderer.material gives this renderer
		// its own material instance, so the flash changes only this enemy.
		Transform tempTransform=base.transform.GetChild(0); //hero model,texture
		
		ownTextureMaterial=tempTransform.GetComponent<Renderer>().material;
		
		//normal
		material_normal_Color=tempTransform.GetComponent<Renderer>().material.color;
		material_normal_Brigness=tempTransform.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		
		//beAttack
		material_beAttack_Color=material_normal_Color; //同样的颜色,不过 亮度加大
		// The flash keeps the normal color and only raises the IBL intensity to 4.0; changeShader
		// restores the cached normal values.
		material_beAttack_Brigness=4.0f;
	}
	
	private void toStateWaitFor(){
		this.currentState=STATE_WAIT_FOR;
		this.animator.Play(ani_waitForState);
	}
	
	// Update is called once per frame
	void Update () {
		// While the game is not in its playing state, the enemy does not think, move or get
		// clamped.
		if(GameStateManager.Static.getIsGamePlaying()==false){ //if game is not in playing state
			return;
		}
		
		float passTime=Time.deltaTime;
		
		this.runGameLogic(passTime);
		
		//check is's in road scope
		if(base.transform.position.x<playerManagerScript.getRoadScopeMin()){
			base.transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),base.transform.position.y,base.transform.position.z);
		}
		
		if(base.transform.position.x>playerManagerScript.getRoadScopeMax()){
			base.transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),base.transform.position.y,base.transform.position.z);
		}
		
		// An enemy whose z has dropped below 0 is destroyed outright without going through
		// toStateDead, so no kill report or rewards are produced.
		if(base.transform.position.z<0){
			GameObject.Destroy(base.gameObject);
		}
	}
	
	private void runGameLogic(float timePassed){
		// A zero frame time, such as when time is scaled to 0, skips all state logic, which also
		// avoids dividing by the frame time later.
		if(timePassed==0){
			return;
		}
		
		switch(currentState){
		case STATE_WAIT_FOR: this.waitForLogic(timePassed);break;
		case STATE_IDLE: this.idleLogic(timePassed);break;
		case STATE_ATTACK: this.attackLogic(timePassed);break;
		case STATE_GO_LEFT: this.goLeftLogic(timePassed);break;
		case STATE_GO_RIGHT: this.goRightLogic(timePassed);break;
		case STATE_REST: this.restLogic(timePassed);break;
		case STATE_READY_GO_LEFT: this.readyGoLeftLogic(timePassed);break;
		case STATE_READY_GO_RIGHT: this.readGoRightLogic(timePassed);break;
		case STATE_READY_ATTACK: this.readyAttackLogic(timePassed);break;
		case STATE_DEAD: this.deadLogic(timePassed);break;
		case STATE_DISAPPEAR: this.disappearLogic(timePassed);break;
		}
	}
	
	private void deadLogic(float timePassed){
		// The check waits until the animator actually reports the dead clip, because the state set
		// by Play is only visible after the next animator update; at normalized time 1 the clip
		// has finished once.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_deadState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1.0){ //dead action is over
				this.toStateDisappear();
			}
		}
	}
	
	private void waitForLogic(float timePassed){
		// The enemy stays inactive until its z falls below waitForLength.
		if(base.transform.position.z<waitForLength){
			this.toStateIdle();
		}
	}
	
	private void toStateIdle(){
		this.currentState=STATE_IDLE;
		this.animator.Play(ani_idleState);
	}
	
	/// <summary>
	/// Idle is evaluated once per frame and always leaves the state, so it lasts a single frame.
	/// Being within forceTurnDis of an edge takes priority, then attack, then a coin flip. Example:
	/// with attackRandom 20, each idle frame has a 20% chance to attack; otherwise right and left
	/// have 40% each.
	/// </summary>
	private void idleLogic(float timePassed){
		if(base.transform.position.x>playerManagerScript.getRoadScopeMax()-forceTurnDis){ //force turn to the leftside
			this.toStateReadyGoLeft();
			return;
		}
		
		if(base.transform.position.x<playerManagerScript.getRoadScopeMin()+forceTurnDis){ //force turn to the rightside
			this.toStateReadyGoRight();
			return;
		}
		
		float tempTestRandom=Random.Range(0f,100f);
		
		if(tempTestRandom<attackRandom){ //prepare to attack
			this.toStateReadyAttack();
			return;
		}
		
		tempTestRandom=Random.Range(0f,100f); //turn to the rand side
		if(tempTestRandom<50){
			this.toStateReadyGoRight();
		}else{
			this.toStateReadyGoLeft();
		}
	}
	
	private void toStateGoLeft(){
		this.currentState=STATE_GO_LEFT;
		this.animator.Play(ani_moveState);
		this.animator.SetFloat("moveSpeed",ani_moveSpeed);
	}
	
	/// <summary>
	/// The target yaw is 180 plus a random spread, and the turn time is the yaw difference divided
	/// by rotateSpeed. Example: current yaw 180, random 20 gives target 200; with rotateSpeed 40
	/// the turn takes 20/40 = 0.5 s.
	/// </summary>
	private void toStateReadyGoLeft(){
		this.rotateTimeCount=0;
		
		float beginY=base.transform.rotation.eulerAngles.y;
		float targetY=180+Random.Range(moveAngleScopeMin,moveAngleScopeMax);
		
		this.beginQuaternion=base.transform.rotation;
		this.targetQuaternion=Quaternion.Euler(new Vector3(bodyAngleX,targetY,0));
		
		this.rotateNeedTime=Mathf.Abs(targetY-beginY)/rotateSpeed;
		
		this.currentState=STATE_READY_GO_LEFT;
	}
	
	private void toStateReadyGoRight(){
		this.rotateTimeCount=0;
		
		float beginY=base.transform.rotation.eulerAngles.y;
		// Mirrors the left turn by subtracting the random spread from 180, so the enemy angles
		// toward the other side.
		float targetY=180-Random.Range(moveAngleScopeMin,moveAngleScopeMax);
		
		this.beginQuaternion=base.transform.rotation;
		this.targetQuaternion=Quaternion.Euler(new Vector3(bodyAngleX,targetY,0));
		
		this.rotateNeedTime=Mathf.Abs(targetY-beginY)/rotateSpeed;
		
		this.currentState=STATE_READY_GO_RIGHT;
	}
	
	private void toStateReadyAttack(){
		this.rotateTimeCount=0;
		
		float beginY=base.transform.rotation.eulerAngles.y;
		
		// The attack turn aims at the middle player's current position; the target yaw is fixed
		// here and does not follow the player while turning.
		Vector3 playerPosition=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion tempQ=DalmebexMathTools.Static.getQuaternion(playerPosition-base.transform.position);
		float targetY=tempQ.eulerAngles.y;
		
		this.beginQuaternion=base.transform.rotation;
		
		this.targetQuaternion=Quaternion.Euler(new Vector3(bodyAngleX,targetY,0));
		this.rotateNeedTime=Mathf.Abs(targetY-beginY)/rotateSpeed;
		
		this.currentState=STATE_READY_ATTACK;
		
		// The idle clip plays during the attack turn, so the attack clip only starts once the body
		// faces its target.
		this.animator.Play(ani_idleState);
	}
	
	private void toStateGoRight(){
		this.currentState=STATE_GO_RIGHT;
		this.animator.Play(ani_moveState);
		this.animator.SetFloat("moveSpeed",ani_moveSpeed);
	}
	
	private void toStateAttack(){
		this.currentState=STATE_ATTACK;
		this.animator.Play(ani_attackState);
		this.animator.SetFloat("attackSpeed",ani_attackSpeed);
	}
	
	private void attackLogic(float timePassed){
		// An attack ends when the attack clip has played once; a bullet spawned by toAttack1 keeps
		// its creator in bulletCreater1.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_attackState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1.0){ //attack action is over
				this.toStateRest();
			}
		}
	}
	
	private void goLeftLogic(float timePassed){
		//set position using logic code
		Vector3 offset=DalmebexMathTools.Static.getVector3(0,base.transform.rotation.eulerAngles.y,0)*moveSpeed*timePassed; //reason ->angle is conter-Clock
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			float aniTime=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			
			// Movement is driven by the move clip's progress: reaching normalized time 1 ends the
			// walk, and only times inside the effect window move the body.
			if(aniTime>=1.0){ //move action is over
				this.toStateRest();
			}else{
				if(moveAniEffectMin<=aniTime && aniTime<=moveAniEffectMax){ //only part of the ani is effect
					this.transform.position+=offset;
				}
			}
		}
		
		// Walking left can only cross the lower road edge, so only that edge is clamped here;
		// Update clamps both afterwards.
		if(base.transform.position.x<playerManagerScript.getRoadScopeMin()){ //if already out of the scope,keep it on the edge
			base.transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),base.transform.position.y,base.transform.position.z);
		}
	}
	
	private void goRightLogic(float timePassed){
		//set position using logic code
		Vector3 offset=DalmebexMathTools.Static.getVector3(0,base.transform.rotation.eulerAngles.y,0)*moveSpeed*timePassed; //reason ->angle is conter-Clock
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			float aniTime=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			
			if(aniTime>=1.0){ //move action is over
				this.toStateRest();
			}else{
				if(moveAniEffectMin<=aniTime && aniTime<=moveAniEffectMax){ //only part of the ani is effect
					this.transform.position+=offset;
				}
			}
		}
		
		// Walking right can only cross the upper road edge, so only that edge is clamped here.
		if(base.transform.position.x>playerManagerScript.getRoadScopeMax()){ //if already out of the scope,keep it on the edge
			base.transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),base.transform.position.y,base.transform.position.z);
		}
	}
	
	private void toStateRest(){
		this.currentState=STATE_REST;
		this.animator.Play(ani_idleState);
		this.animator.SetFloat("idleSpeed",ani_idleSpeed);
		// Resting time is counted from zero again on each entry.
		this.restTimeCount=0;
	}
	
	/// <summary>
	/// While resting, the body keeps turning toward the middle player, following it as it moves.
	/// </summary>
	private void restLogic(float timePassed){
		//相对于玩家 偏离角度
		Vector3 playerPosition=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion tempQ=DalmebexMathTools.Static.getQuaternion(playerPosition-base.transform.position);
		float y=tempQ.eulerAngles.y;
		
		Quaternion targetQ=Quaternion.Euler(new Vector3(bodyAngleX,y,0));
		
		float needTime=Mathf.Abs(y-base.transform.rotation.eulerAngles.y)/restRotateSpeed;
		// The lerp fraction is frame time over the time the remaining angle would need, so each
		// frame covers a share of what is left and the turn eases out. Example: 30 degrees left at
		// restRotateSpeed 60 gives needTime 0.5; a 0.016 s frame moves about 3% of the way.
		base.transform.rotation=Quaternion.Lerp(base.transform.rotation,targetQ,timePassed/needTime);
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){//idle state
			restTimeCount+=timePassed;
			// Time only accumulates once the animator reports the idle clip, so the rest lasts
			// restTime seconds after that clip actually starts.
			if(restTimeCount>restTime){
				this.toStateIdle();
			}
		}
	}
	
	private void readyGoLeftLogic(float timePassed){
		// The fraction grows by the frame time over the total turn time; once it reaches 1 the
		// rotation is at the target and walking starts on the same frame.
		rotateTimeCount+=timePassed/rotateNeedTime;
		
		Quaternion tempQ=Quaternion.Lerp(this.beginQuaternion,this.targetQuaternion,this.rotateTimeCount);
		base.transform.rotation=tempQ;
		
		if(this.rotateTimeCount>=1.0f){
			this.toStateGoLeft();
		}
	}
	
	private void readGoRightLogic(float timePassed){
		rotateTimeCount+=timePassed/rotateNeedTime;
		
		Quaternion tempQ=Quaternion.Lerp(this.beginQuaternion,this.targetQuaternion,this.rotateTimeCount);
		base.transform.rotation=tempQ;
		
		if(this.rotateTimeCount>=1.0f){
			this.toStateGoRight();
		}
	}
	
	private void readyAttackLogic(float timePassed){
		rotateTimeCount+=timePassed/rotateNeedTime;
		
		Quaternion tempQ=Quaternion.Lerp(this.beginQuaternion,this.targetQuaternion,this.rotateTimeCount);
		base.transform.rotation=tempQ;
		
		if(this.rotateTimeCount>=1.0f){
			this.toStateAttack();
		}
	}
	
	//create effect
	private void toCreaterEffectHit(Collider other){
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	
	private void toCreaterEffectDead(Collider other){
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	
	/// <summary>
	/// Damage that bypasses bullet collision: it is ignored once dead, otherwise it lowers hp and
	/// flashes, then dies at hp of 0 or below.
	/// </summary>
	public void toBigSkillHurt(float valueP){
		if(isDead){
			return;
		}
		
		this.toHurt(valueP);
		
		if(currentHp>0){ //still alive
			if(!isBeAttack){
				isBeAttack=true;
				
				Transform tempTransform=base.transform.GetChild(0); //hero model,texture
				
				tempTransform.GetComponent<Renderer>().material.color=material_beAttack_Color;
				tempTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				
				// Invoke calls changeShader by its name after 0.05 s, so renaming that method
				// stops the flash from being cleared.
				base.Invoke("changeShader",0.05f);
			}
		}else{ //dead
			// The dying branch flashes without checking isBeAttack, so it may schedule a second
			// restore while one is already pending.
			Transform tempTransform=base.transform.GetChild(0); //hero model,texture
			
			tempTransform.GetComponent<Renderer>().material.color=material_beAttack_Color;
			tempTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			
			base.Invoke("changeShader",0.05f);
		
			this.toStateDead(); //dead			
		}
	}
	
	/// <summary>
	/// The hp bar receives the remaining fraction. Example: 30 of 100 hp sends 0.3.
	/// </summary>
	public void toHurt(float valueP){
		currentHp-=valueP;
		this.enemyHpObject.SendMessage("setValue",currentHp/this.totalHp);
	}
	
	public void setHeroId(int valueP){
		this.heroId=valueP;
	}
	
	void OnTriggerEnter(Collider other) {
		if(isDead){
			return;
		}
		
		// Any collider whose tag contains "playerBullet" counts; currentHp is read only after
		// PlayerBulletColliderManager has handled the hit.
		if(other.tag.Contains("playerBullet")){ //玩家子弹
			PlayerBulletColliderManager.Static.toHandleCollider(other,base.gameObject); //handle collider relation
			
			if(currentHp>0){ //still alive
				this.toCreaterEffectHit(other);
				if(!isBeAttack){
					isBeAttack=true;
					
					Transform tempTransform=base.transform.GetChild(0); //hero model,texture
					
					tempTransform.GetComponent<Renderer>().material.color=material_beAttack_Color;
					tempTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					
					base.Invoke("changeShader",0.05f);
				}
			}else{ //dead
				Transform tempTransform=base.transform.GetChild(0); //hero model,texture
				
				tempTransform.GetComponent<Renderer>().material.color=material_beAttack_Color;
				tempTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				
				base.Invoke("changeShader",0.05f);
				
				this.toCreaterEffectDead(other);
				this.toStateDead(); //dead			
			}
		}
	}
	
	/// <summary>
	/// The guard makes death run once, even when a trigger hit and a skill hit land in the same
	/// frame.
	/// </summary>
	private void toStateDead(){
		if(isDead){
			return;
		}
		
		playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy(this.heroId,base.transform.position);

		// An active bullet spawned by this enemy is told to die along with it.
		if(bulletCreater1!=null && bulletCreater1.activeSelf){			
			bulletCreater1.SendMessage("toStateDead");
		}

		GameGoldCreate.Static.toCreateEnemyGold(base.transform.position,ownLevel);
		
		TeamManager.Static.toCreateEnemyExp(ownLevel);

		this.isDead=true;
		this.currentState=STATE_DEAD;
		
		// The x tilt is cleared so the death animation plays upright, and the body is detached
		// from its parent so it no longer moves with it.
		base.transform.rotation=Quaternion.Euler(new Vector3(0,base.transform.rotation.eulerAngles.y,0));
		animator.Play(ani_deadState);
		base.transform.parent=null;

		GamePassManager.Static.toKillOneEnemy();
		
		// When death effects are allowed, a separate effect takes this enemy's position, scale and
		// texture and the object is destroyed at once, so the dead and disappear states are never
		// reached; otherwise the enemy plays its own death and sinks.
		if(GameValueTools.Static.getIsCanCreateEnemyDeadAni()){ //可以创建死亡动画
			GameEffectCreator.Static.toCreateEnemyDeadAni(base.transform.position,guanKaScale,ownTextureMaterial.mainTexture);
			
			GameObject.Destroy(base.gameObject);
		}
	}
	
	private void changeShader(){
		isBeAttack=false;
		
		Transform tempTransform=base.transform.GetChild(0); //hero model,texture
		tempTransform.GetComponent<Renderer>().material.color=material_normal_Color;
		tempTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}
	
	/// <summary>
	/// Picks one of the configured bullet types at random; with an empty list Random.Range(0,0)
	/// returns 0 and indexing the list throws.
	/// </summary>
	private void toAttack1(){
		int tempRand=Random.Range(0,ownBulletIndexList.Count);
		bulletCreater1=EnemyBulletCreator.Static.toCreateBullet(base.gameObject,bulletCreateVec1,ownBulletIndexList[tempRand],attackValue,2);
	}
	
	/// <summary>
	/// Deals exactly the full hp so the bar shows 0 or below, then dies; ignored when already dead.
	/// </summary>
	public void toForceDead(){
		if(!isDead){
			this.toHurt(this.totalHp);
			this.toStateDead();
		}
	}

	public void loadLevelIni(int level){
		ownLevel=level;
	
		// The level string for "e220" is split on commas; every field is parsed with the invariant
		// culture, so decimals must use a dot.
		string iniString=GameEnemyIniManager.Static.getLevelEnemy("e220",level);
		string[] iniStringArray=iniString.Split(new char[]{','});

		totalHp=float.Parse(iniStringArray[INI_HP],CultureInfo.InvariantCulture);
		currentHp=totalHp;
		
		attackValue=float.Parse(iniStringArray[INI_ATTACK],CultureInfo.InvariantCulture);
		
		attackRandom=float.Parse(iniStringArray[INI_ATTACK_RANDOM],CultureInfo.InvariantCulture);
		
		waitForLength=float.Parse(iniStringArray[INI_WAIT_FOR_LENGTH],CultureInfo.InvariantCulture);
		
		bodyAngleX=float.Parse(iniStringArray[INI_ANGLE_X],CultureInfo.InvariantCulture);
		restTime=float.Parse(iniStringArray[INI_REST_TIME],CultureInfo.InvariantCulture);
		moveSpeed=float.Parse(iniStringArray[INI_MOVE_SPEED],CultureInfo.InvariantCulture);
		rotateSpeed=float.Parse(iniStringArray[INI_ROTATE_SPEED],CultureInfo.InvariantCulture);
		restRotateSpeed=float.Parse(iniStringArray[INI_REST_ROTATE_SPEED],CultureInfo.InvariantCulture);
		forceTurnDis=float.Parse(iniStringArray[INI_FORCE_TURN_DIS],CultureInfo.InvariantCulture);
		
		moveAngleScopeMin=float.Parse(iniStringArray[INI_MOVE_ANGLE_MIN],CultureInfo.InvariantCulture);
		moveAngleScopeMax=float.Parse(iniStringArray[INI_MOVE_ANGLE_MAX],CultureInfo.InvariantCulture);
		
		this.ani_moveSpeed=float.Parse(iniStringArray[INI_ANI_MOVE_SPEED],CultureInfo.InvariantCulture);
		this.ani_idleSpeed=float.Parse(iniStringArray[INI_ANI_IDLE_SPEED],CultureInfo.InvariantCulture);
		this.ani_attackSpeed=float.Parse(iniStringArray[INI_ANI_ATTACK_SPEED],CultureInfo.InvariantCulture);
		
		float tempBulletPositionX=float.Parse(iniStringArray[INI_BULLET_POSITION_X],CultureInfo.InvariantCulture);
		float tempBulletPositionY=float.Parse(iniStringArray[INI_BULLET_POSITION_Y],CultureInfo.InvariantCulture);
		float tempBulletPositionZ=float.Parse(iniStringArray[INI_BULLET_POSITION_Z],CultureInfo.InvariantCulture);
		
		this.bulletCreateVec1=new Vector3(tempBulletPositionX,tempBulletPositionY,tempBulletPositionZ);
		
		this.attackPoint1=base.transform.GetChild(1);
		
		// The bullet offset comes from child 1's position relative to the root: x and y are child
		// minus root, while z is root minus child. Example: root z 10 and child z 9 give an offset
		// z of 1.
		this.bulletCreateVec1=new Vector3(attackPoint1.position.x-base.transform.position.x,
			attackPoint1.position.y-base.transform.position.y,
			base.transform.position.z-attackPoint1.position.z);
		
		// The field at INI_BULLET_TYPE_COUNT holds N, and the next N fields hold bullet names.
		// Example: "...,2,a,b" gives a list with the indexes for a and b.
		int tempBulletTypeCount=int.Parse(iniStringArray[INI_BULLET_TYPE_COUNT]);

		this.ownBulletIndexList=new List<int>();
		
		for(int i=0;i<tempBulletTypeCount;i++){
			this.ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(iniStringArray[INI_BULLET_TYPE_COUNT+1+i]));
		}
	}

	public void setGuanKaScale(float s){
		this.guanKaScale=s;
		
		// The scale multiplies the current local scale, so each call compounds on the previous
		// one.
		base.transform.localScale*=guanKaScale;
	}
	
	public void setHpObject(GameObject obj){
		this.enemyHpObject=obj;
		// The hp bar height is scaled by guanKaScale, so setGuanKaScale must be called first or
		// the offset becomes zero.
		this.enemyHpObject.SendMessage("setHpPosition",new Vector3(0,1.1f,0)*this.guanKaScale);
	}
	
	private void toStateDisappear(){
		this.currentState=STATE_DISAPPEAR;
	}
	
	private void disappearLogic(float timePassed){
		// The sink speed is scaled by the body's world height, so larger enemies sink
		// proportionally faster.
		float offsetY=timePassed*EnemyInfoManager.Static.getDisappearMoveSpeed()*this.transform.lossyScale.y;
		
		Vector3 pos=this.gameObject.transform.position;
		pos.y-=offsetY;
		this.gameObject.transform.position=pos;
		
		// The object is destroyed once it has sunk one world-scale unit below y 0. Example: scale
		// 2 sinks until y drops below -2.
		if(pos.y<(-this.transform.lossyScale.y)){
			GameObject.Destroy(this.gameObject);
		}
	}
}
