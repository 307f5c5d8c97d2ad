/*
 * Runs one enemy as a state machine that Update steps each frame. The enemy waits until its z
 * drops below a threshold, then picks between turning toward the middle player to attack and
 * turning left or right to walk, and rests between actions while it slowly faces that player. Move
 * and attack states end when their clip reaches normalized time 1. Player bullets and big skills
 * lower HP and flash the material. At zero HP one guarded death path gives out rewards, then
 * either spawns an effect and destroys the object or plays a death clip and sinks the body.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy022LogicA : MonoBehaviour {

	public  const int ownFiveElement=5;//五行属性
	
	/// <summary>
	/// State codes dispatched by runGameLogic; each READY state turns the body over time before its
	/// matching move or attack state begins.
	/// </summary>
	const int STATE_WAIT_FOR=1;
	const int STATE_IDLE=2;
	const int STATE_GO_LEFT=3;
	const int STATE_GO_RIGHT=4;
	const int STATE_ATTACK=5;
	const int STATE_REST=6;
	const int STATE_READY_GO_LEFT=7;
	const int STATE_READY_GO_RIGHT=8;
	const int STATE_READY_ATTACK=9;
	const int STATE_DEAD=20;
	const int STATE_RECYCLE=30;
	
	/// <summary>
	/// Field positions in the comma-separated row loaded for "e022"; bullet type names follow the
	/// count, so a count of 2 reads fields 19 and 20.
	/// </summary>
	const int INI_HP=0;
	const int INI_ATTACK=1;
	const int INI_ATTACK_RANDOM=2;
	const int INI_WAIT_FOR_LENGTH=3;
	const int INI_ANGLE_X=4;
	const int INI_REST_TIME=5;
	const int INI_MOVE_SPEED=6;
	const int INI_ROTATE_SPEED=7;
	const int INI_REST_ROTATE_SPEED=8;
	const int INI_FORCE_TURN_DIS = 9;
	const int INI_MOVE_ANGLE_MIN = 10;
	const int INI_MOVE_ANGLE_MAX = 11;
	
	const int INI_ANI_MOVE_SPEED=12;
	const int INI_ANI_IDLE_SPEED=13;
	const int INI_ANI_ATTACK_SPEED=14;
	
	const int INI_BULLET_POSITION_X = 15;
	const int INI_BULLET_POSITION_Y = 16;
	const int INI_BULLET_POSITION_Z = 17;
	const int INI_BULLET_TYPE_COUNT = 18;
	
	const int STATE_DISAPPEAR=40;
	
	/// <summary>
	/// Window of the move clip's normalized time in which walking shifts position; with these
	/// values the body moves during the first 75% of the clip and stands still until it ends.
	/// </summary>
	private float moveAniEffectMax=0.75f;
	private float moveAniEffectMin=0f;
	
	/// <summary>
	/// Hashed once so Play calls and shortNameHash comparisons skip string hashing each frame; the
	/// names must match states in the animator controller.
	/// </summary>
	int ani_waitForState=Animator.StringToHash("waitFor");
	int ani_idleState=Animator.StringToHash("idle");
	int ani_moveState=Animator.StringToHash("move");
	int ani_attackState=Animator.StringToHash("attack1");
	
	int ani_deadState=Animator.StringToHash("dead");
	
	int currentState;
	Animator animator;
	
	
	public float moveSpeed;
	
	/// <summary>
	/// Progress from 0 to 1 and total seconds of the current READY turn.
	/// </summary>
	float rotateTimeCount;
	float rotateNeedTime;
	public float rotateSpeed;
	
	/// <summary>
	/// Endpoints of the READY turn, captured when that state starts.
	/// </summary>
	Quaternion beginQuaternion;
	Quaternion targetQuaternion;
	
	public float waitForLength;
	
	public float forceTurnDis;
	
	float restTimeCount;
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
	/// True while the hit flash shows, so hits within the 0.05 s flash don't schedule extra
	/// changeShader calls.
	/// </summary>
	private bool isBeAttack;
	private bool isDead;
	
	/// <summary>
	/// Offset from the enemy to its attack point, passed to the bullet creator.
	/// </summary>
	public Vector3 bulletCreateVec1;
	
	List<int> ownBulletIndexList;
	GameObject bulletCreater1;

	GameObject enemyHpObject;

	Material ownTextureMaterial;
	
	/// <summary>
	/// Cached material values that changeShader restores after a hit flash.
	/// </summary>
	float material_normal_Brigness;
	Color material_normal_Color;
	
	float material_beAttack_Brigness;
	Color material_beAttack_Color;
	private int heroId;

	private Transform attackPoint1;

	private int ownLevel;
	private float guanKaScale;
	/// <summary>
	/// The animator is fetched before toStateWaitFor because that call plays a clip on it.
	/// </summary>
	void Start () {
		isBeAttack=false;
		isDead=false;
		
		animator=gameObject.GetComponent<Animator>();
		toStateWaitFor();

		initOwnShader();
	}
	/// <summary>
	/// Reads the first child's renderer material and caches its color and IBL intensity. The hit
	/// color equals the normal color, so the flash shows only as intensity 4.
	/// </summary>
	private void initOwnShader(){
		Transform enemyShader=transform.GetChild(0);
		ownTextureMaterial=enemyShader.GetComponent<Renderer>().material;
		material_normal_Color=enemyShader.GetComponent<Renderer>().material.color;
		material_normal_Brigness=enemyShader.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		
		material_beAttack_Color=material_normal_Color;
		material_beAttack_Brigness=4f;
		
	}

	private void toStateWaitFor(){
		currentState=STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}
	/// <summary>
	/// Does nothing while the game isn't playing; otherwise steps logic, clamps x to the road and
	/// destroys the enemy once z falls below 0.
	/// </summary>
	void Update () {
		if (!GameStateManager.Static.getIsGamePlaying())
			return;
		float timePassed=Time.deltaTime;
		
		runGameLogic(timePassed);
		
		if(transform.position.x<playerManagerScript.getRoadScopeMin()){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
		if(transform.position.x>playerManagerScript.getRoadScopeMax()){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
		
		if(transform.position.z<0){
			Destroy(gameObject);
		}

		
		
	}
	
	/// <summary>
	/// A zero frame time returns early, which also keeps the READY turns from computing 0/0 when
	/// rotateNeedTime is 0.
	/// </summary>
	void runGameLogic(float timePassed){
		if(timePassed==0)
			return;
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
	/// <summary>
	/// Waits until the dead clip is actually playing and has finished once before the body starts
	/// sinking.
	/// </summary>
	void deadLogic(float timePassed){
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_deadState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				toStateDisappear();
				
			}
		}
	}
	
	/// <summary>
	/// Stays dormant until z falls below waitForLength.
	/// </summary>
	void waitForLogic(float timePassed){
		if(transform.position.z<waitForLength){
			toStateIdle();
		}
	}
	private void toStateIdle(){
		currentState=STATE_IDLE;
		animator.Play(ani_idleState);
	}
	
	 /// <summary>
	 /// Idle is left in the same frame. Near a road edge, within forceTurnDis, the enemy turns
	 /// away. Otherwise attackRandom is a percent chance to attack, and the rest splits evenly,
	 /// e.g. 30 gives 30% attack and 35% each direction.
	 /// </summary>
	 void idleLogic(float timePassed){
		if(transform.position.x>(playerManagerScript.getRoadScopeMax()-forceTurnDis)){
			toStateReadyGoLeft();
		}else if(transform.position.x<(playerManagerScript.getRoadScopeMin()+forceTurnDis)){
			toStateReadyGoRight();
		}else{
			float randomD=Random.Range(0f,100);
			if(randomD<attackRandom){
				toStateReadyAttack();
			}else{
				randomD=Random.Range(0f,100);
				if(randomD<50){
					toStateReadyGoRight();	
				}else{
					toStateReadyGoLeft();
				}
			}
			
		}
		
	}
	
	void toStateGoLeft(){
		currentState=STATE_GO_LEFT;
		animator.Play(ani_moveState);
		animator.SetFloat("moveSpeed",ani_moveSpeed);
	}
	
	/// <summary>
	/// The target yaw is 180 plus a random offset. For example, begin 180 and a drawn 30 give
	/// target 210; with rotateSpeed 60 the turn lasts 0.5 s. If the angles are equal,
	/// rotateNeedTime is 0, the float division gives infinity and the turn ends on the next frame.
	/// </summary>
	void toStateReadyGoLeft(){
		rotateTimeCount=0;
		
		float beginAngleY=transform.rotation.eulerAngles.y ;
		float targetAngleY=180+Random.Range(moveAngleScopeMin,moveAngleScopeMax);
		beginQuaternion=transform.rotation;
		targetQuaternion=Quaternion.Euler(new Vector3(bodyAngleX,targetAngleY,0));
		
		rotateNeedTime=Mathf.Abs(targetAngleY-beginAngleY)/rotateSpeed;
		
		currentState=STATE_READY_GO_LEFT;
	}
	/// <summary>
	/// Mirrors the left turn by subtracting the random offset from 180.
	/// </summary>
	void toStateReadyGoRight(){
		rotateTimeCount=0;

		float beginAngleY=transform.rotation.eulerAngles.y ;
		float targetAngleY=180-Random.Range(moveAngleScopeMin,moveAngleScopeMax);
		beginQuaternion=transform.rotation;
		targetQuaternion=Quaternion.Euler(new Vector3(bodyAngleX,targetAngleY,0));
		
		rotateNeedTime=Mathf.Abs(targetAngleY-beginAngleY)/rotateSpeed;
		
		currentState=STATE_READY_GO_RIGHT;
	}
	/// <summary>
	/// Aims at the middle player's position at this moment and shows the idle clip while turning.
	/// </summary>
	private void toStateReadyAttack(){
		rotateTimeCount=0;
		
		float beginAngleY=transform.rotation.eulerAngles.y ;

		
		Vector3 targetVec=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion t_quat=DalmebexMathTools.Static.getQuaternion(targetVec-transform.position);
		float targetAngleY=t_quat.eulerAngles.y;
		
		
		
		beginQuaternion=transform.rotation;
		targetQuaternion=Quaternion.Euler(new Vector3(bodyAngleX,targetAngleY,0));
		
		rotateNeedTime=Mathf.Abs(targetAngleY-beginAngleY)/rotateSpeed;
		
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
	/// The hash check makes sure the normalizedTime read belongs to the attack clip, not to the
	/// state left before Play took effect.
	/// </summary>
	private void attackLogic(float timePassed){
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_attackState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				toStateRest();
				
			}
		}
	}
	
	/// <summary>
	/// Each step is scaled by moveSpeed and frame time and is applied only inside the animation
	/// window. When the clip completes, the enemy rests. Only the left road bound is clamped here,
	/// because this state walks left.
	/// </summary>
	private void goLeftLogic(float timePassed){

			Vector3 moveVec=DalmebexMathTools.Static.getVector3(0,transform.rotation.eulerAngles.y,0)*moveSpeed*timePassed;
			if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
				float aniTime=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
				if(aniTime>=1){
					toStateRest();
					
				}else
				{
					if(aniTime>=moveAniEffectMin && aniTime<=moveAniEffectMax){
						transform.position+=moveVec;
					}		
					
				}
				
				
			}
			if(transform.position.x<playerManagerScript.getRoadScopeMin()){
				transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
			}
		

	}
	
	/// <summary>
	/// Same as goLeftLogic, but it clamps the right road bound.
	/// </summary>
	private void goRightLogic(float timePassed){

		Vector3 moveVec=DalmebexMathTools.Static.getVector3(0,transform.rotation.eulerAngles.y,0)*moveSpeed*timePassed;
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			float aniTime=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(aniTime>=1){
				toStateRest();
			}else{
				if(aniTime>=moveAniEffectMin && aniTime<=moveAniEffectMax){
					transform.position+=moveVec;
				}
			}
		}
		if(transform.position.x>playerManagerScript.getRoadScopeMax()){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
		
	}
	
	/// <summary>
	/// Resets the rest timer, which restLogic counts only once the idle clip is active.
	/// </summary>
	private void toStateRest(){
		currentState=STATE_REST;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",ani_idleSpeed);
		restTimeCount=0;
	}
	/// <summary>
	/// Eases toward the middle player by lerping from the current rotation with t =
	/// timePassed/doTime. For example, a 90° gap with restRotateSpeed 180 gives doTime 0.5, so a
	/// 0.02 s frame gives t 0.04. As the gap shrinks, t grows, and once it reaches 1 Lerp clamps
	/// and the rotation snaps to the target.
	/// </summary>
	private void restLogic(float timePassed){
		Vector3 targetVec=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion t_quat=DalmebexMathTools.Static.getQuaternion(targetVec-transform.position);
		float targetAngleY=t_quat.eulerAngles.y;
		
		float doTime=Mathf.Abs(targetAngleY-transform.rotation.eulerAngles.y)/restRotateSpeed;

		transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,targetAngleY,0)),timePassed/doTime);
		

		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			restTimeCount+=timePassed;
			if(restTimeCount>restTime){
				toStateIdle();
				
			}
		}
	}
	
	/// <summary>
	/// Adds each frame's share of rotateNeedTime; after that many seconds progress reaches 1, and
	/// Lerp clamps any overshoot.
	/// </summary>
	private void readyGoLeftLogic(float timePassed){
		rotateTimeCount+=(timePassed/rotateNeedTime);		
		Quaternion quat=Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		transform.rotation=quat;

		if(rotateTimeCount>=1){
			toStateGoLeft();
		}
	}
	private void readGoRightLogic(float timePassed){
		
		rotateTimeCount+=(timePassed/rotateNeedTime);		
		Quaternion quat=Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		transform.rotation=quat;

		if(rotateTimeCount>=1){
			toStateGoRight();
		}
	}
	
	private void readyAttackLogic(float timePassed){
		rotateTimeCount+=(timePassed/rotateNeedTime);		
		Quaternion quat=Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		transform.rotation=quat;
		
		if(rotateTimeCount>=1){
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
	/// Applies damage that doesn't come from a collider. At zero or below, the death branch flashes
	/// even if a flash is already running, then dies.
	/// </summary>
	public void toBigSkillHurt(float valueP){
		if(isDead)
			return;
		toHurt(valueP);
		
		if(currentHp>0){
			if(!isBeAttack){
				isBeAttack=true;	
				Transform ownShader= transform.GetChild(0);
				ownShader.GetComponent<Renderer>().material.color=material_beAttack_Color;
				ownShader.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
			}
		}else{
			Transform ownShader= transform.GetChild(0);
			ownShader.GetComponent<Renderer>().material.color=material_beAttack_Color;
			ownShader.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			Invoke("changeShader",0.05f);
			toStateDead();
		}
		
	}
	/// <summary>
	/// Sends the HP ratio to the HP bar, so setHpObject must run before any damage. The ratio can
	/// go negative, e.g. 100 HP hit for 150 gives -0.5.
	/// </summary>
	public void toHurt(float valueP){
		currentHp-=valueP;
		enemyHpObject.SendMessage("setValue",currentHp/totalHp);

	}

	public void setHeroId(int valueP){
		heroId=valueP;	
	}

	/// <summary>
	/// currentHp is read after PlayerBulletColliderManager handles the collision, so the branch
	/// sees HP as that call left it.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		
		if(isDead)
			return;
		if(other.tag.Contains("playerBullet")){
			
			PlayerBulletColliderManager.Static.toHandleCollider(other,gameObject);
			
			if(currentHp>0){
				toCreaterEffectHit(other);
				if(!isBeAttack){
					isBeAttack=true;
					
					Transform ownShader= transform.GetChild(0);
					ownShader.GetComponent<Renderer>().material.color=material_beAttack_Color;
					ownShader.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					Invoke("changeShader",0.05f);
				}
			}else{
				Transform ownShader= transform.GetChild(0);
				ownShader.GetComponent<Renderer>().material.color=material_beAttack_Color;
				ownShader.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
				toCreaterEffectDead(other);
				toStateDead();
			}
		}
		
	}
	
	/// <summary>
	/// The isDead guard makes rewards, the kill count and the bullet shutdown happen once. Pitch
	/// and roll are cleared, yaw is kept, and the object is unparented so the parent's motion
	/// doesn't move the dying body.
	/// </summary>
	void toStateDead(){

		if(isDead)
			return;
		playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy(heroId, transform.position);
		if(bulletCreater1!=null){
			if(bulletCreater1.activeSelf){
				bulletCreater1.SendMessage("toStateDead");
			}
		}
		
		GameGoldCreate.Static.toCreateEnemyGold(transform.position,ownLevel);
		
		TeamManager.Static.toCreateEnemyExp(ownLevel);
		


		isDead=true;
		currentState=STATE_DEAD;
		transform.rotation=Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));
		animator.Play(ani_deadState);
		
		transform.parent=null;
		GamePassManager.Static.toKillOneEnemy();



		//死亡爆炸
		if(GameValueTools.Static.getIsCanCreateEnemyDeadAni()){
			GameEffectCreator.Static.toCreateEnemyDeadAni(transform.position,guanKaScale,ownTextureMaterial.mainTexture);
			Destroy(gameObject);
		} 
	}
	
	/// <summary>
	/// Runs 0.05 s after a hit, restores the cached look and allows the next flash.
	/// </summary>
	private void changeShader(){
		
		isBeAttack=false;
		Transform ownShader= transform.GetChild(0);
		ownShader.GetComponent<Renderer>().material.color=material_normal_Color;
		ownShader.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}
	
	/// <summary>
	/// Random.Range with ints excludes the maximum, so the index stays inside a non-empty list. The
	/// returned creator is kept so toStateDead can stop it.
	/// </summary>
	void toAttack1(){

		int index=Random.Range(0,ownBulletIndexList.Count);
		bulletCreater1=EnemyBulletCreator.Static.toCreateBullet(gameObject,bulletCreateVec1,ownBulletIndexList[index],attackValue,5);
		
	}
	/// <summary>
	/// Drains the full HP through toHurt so the HP bar updates, then runs the usual death path.
	/// </summary>
	public void toForceDead(){
		if(!isDead){
			toHurt(totalHp);
			toStateDead();
		}
	}
	
	/// <summary>
	/// Parsing uses the invariant culture so decimal points read the same in any locale, and this
	/// must run before combat because it sets HP, speeds and bullet types.
	/// </summary>
	public void loadLevelIni(int level){
		ownLevel=level;
		string[] ini=GameEnemyIniManager.Static.getLevelEnemy("e022",level).Split(',');
		totalHp=float.Parse(ini[INI_HP], CultureInfo.InvariantCulture);
		currentHp=totalHp;
		attackValue=float.Parse(ini[INI_ATTACK], CultureInfo.InvariantCulture);
		attackRandom=float.Parse(ini[INI_ATTACK_RANDOM], CultureInfo.InvariantCulture);
		waitForLength=float.Parse(ini[INI_WAIT_FOR_LENGTH], CultureInfo.InvariantCulture);
		bodyAngleX=float.Parse(ini[INI_ANGLE_X], CultureInfo.InvariantCulture);
		restTime=float.Parse(ini[INI_REST_TIME], CultureInfo.InvariantCulture);
		moveSpeed=float.Parse(ini[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		rotateSpeed=float.Parse(ini[INI_ROTATE_SPEED], CultureInfo.InvariantCulture);
		restRotateSpeed=float.Parse(ini[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		forceTurnDis=float.Parse(ini[INI_FORCE_TURN_DIS], CultureInfo.InvariantCulture);
		moveAngleScopeMin=float.Parse(ini[INI_MOVE_ANGLE_MIN], CultureInfo.InvariantCulture);
		moveAngleScopeMax=float.Parse(ini[INI_MOVE_ANGLE_MAX], CultureInfo.InvariantCulture);
		
		ani_moveSpeed=float.Parse(ini[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		ani_idleSpeed=float.Parse(ini[INI_ANI_IDLE_SPEED], CultureInfo.InvariantCulture);
		ani_attackSpeed=float.Parse(ini[INI_ANI_ATTACK_SPEED], CultureInfo.InvariantCulture);
		
		float t_x=float.Parse(ini[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float t_y=float.Parse(ini[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float t_z=float.Parse(ini[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		
		bulletCreateVec1=new Vector3(t_x,t_y,t_z);
		
		
		// The offset is rebuilt from the second child with z reversed. For example, an attack
		// point at (1,2,9) and an enemy at (0,0,10) give (1,2,1).
		attackPoint1=transform.GetChild(1);
		bulletCreateVec1=new Vector3(attackPoint1.position.x-transform.position.x,attackPoint1.position.y-transform.position.y,transform.position.z-attackPoint1.position.z);

		int bulletTypeCount=int.Parse(ini[INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList=new List<int>();
		for(int i=0;i<bulletTypeCount;i++){
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(ini[INI_BULLET_TYPE_COUNT+1+i]));
		}
		

	}

	/// <summary>
	/// The scale multiplies the current scale, so two calls with 1.5 give 2.25. Call this before
	/// setHpObject, which reads guanKaScale.
	/// </summary>
	public void setGuanKaScale(float s){
		guanKaScale = s;
		transform.localScale *= guanKaScale;
	}

	public void setHpObject(GameObject obj){
		enemyHpObject=obj;
		enemyHpObject.SendMessage("setHpPosition",new Vector3(0,1.3f,0)*guanKaScale);
	}
	
	
	
	
	/// <summary>
	/// From here disappearLogic sinks the body each frame.
	/// </summary>
	void toStateDisappear(){
		currentState=STATE_DISAPPEAR;
	}
	/// <summary>
	/// Sinking speed grows with world scale. For example, scale 2 and a speed of 1 move 2 units/s,
	/// and the object is destroyed once y drops below -2.
	/// </summary>
	void disappearLogic(float timePassed){
		float currentMoveSpeed=timePassed*EnemyInfoManager.Static.getDisappearMoveSpeed()*gameObject.transform.lossyScale.y;
		
		Vector3 testPos=gameObject.transform.position;
		testPos.y-=currentMoveSpeed;
		
		gameObject.transform.position=testPos;
		
		
		if(testPos.y<-transform.lossyScale.y){
			
			Destroy(gameObject);
		}
	}
}
