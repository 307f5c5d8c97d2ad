/*
 * Runs one enemy as a state machine that advances every frame from Update. The enemy waits until
 * its z drops below a set distance, then repeats a cycle: from idle it turns and walks left or
 * right, or turns toward the middle player and attacks, and between actions it rests while facing
 * that player. Its stats come from a comma-separated level line that loadLevelIni parses. That
 * must run before any damage arrives, because toHurt divides by totalHp and reports to the object
 * given to setHpObject. Hits flash the model, and a hit that leaves hp at zero or below goes
 * through toStateDead. Dying pays out rewards, then either hands off to a death effect and
 * destroys the object, or plays the dead clip and sinks below ground.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy080LogicA : MonoBehaviour {
	/// <summary>
	/// Passed to every bullet this enemy creates as its element value.
	/// </summary>
	public const int ownFiveElement=4;			//所属五行属性
	
	/// <summary>
	/// currentState holds one of these codes, and runGameLogic chooses the per-frame handler from
	/// it.
	/// </summary>
	private const int STATE_WAIT_FOR=1;			//准备状态
	private const int STATE_IDLE= 2;			//待机状态
	private const int STATE_GO_LEFT= 3;			//向左移动
	private const int STATE_GO_RIGHT= 4;		//向右移动
	private const int STATE_ATTACK= 5;			//攻击
	private const int STATE_REST= 6;			//短暂停靠
	private const int STATE_READY_GO_LEFT=7;	//准备向左移动
	private const int STATE_READY_GO_RIGHT=8;	//准备向右移动
	private const int STATE_READY_ATTACK=9;		//准备攻击
	private const int STATE_DEAD=20;			//死亡
	private const int STATE_RECYCLE= 30;		//回收敌人对象

	/// <summary>
	/// Positions of fields in the comma-separated level line. Field 18 holds a bullet count, and
	/// that many bullet names follow from field 19 onward.
	/// </summary>
	private const int INI_HP=0;
	private const int INI_ATTACK=1;
	private const int INI_ATTACK_RANDOM=2;
	private	const int INI_WAIT_FOR_LENGTH=3;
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
	/// Compared with shortNameHash to check which clip is playing before acting on its
	/// normalizedTime.
	/// </summary>
	private int ani_waitForState=Animator.StringToHash ("waitFor");
	private int ani_idleState=Animator.StringToHash ("idle");
	private int ani_moveState=Animator.StringToHash ("move");
	private int ani_attackState=Animator.StringToHash ("attack1");
	private int ani_deadState=Animator.StringToHash ("dead");
	
	private const int STATE_DISAPPEAR=40;
	/// <summary>
	/// Part of the move clip, in normalized time, during which position advances. With 0.0 to 0.8
	/// the enemy glides for the first 80% of each move clip and stands still for the rest.
	/// </summary>
	private float moveAniEffectMin=0.0f;
	private float moveAniEffectMax=0.8f;
	
	private int currentState;
	private Animator animator;
	public float moveSpeed;
	/// <summary>
	/// Lerp fraction from 0 to 1 for the turn in the ready states, advanced by
	/// timePassed/rotateNeedTime each frame.
	/// </summary>
	private float rotateTimeCount=0.0f;
	private float rotateNeedTime=0.0f;
	public float rotateSpeed;
	private Quaternion beginQuaternion;
	private Quaternion targetQuaternion;

	public float waitForLength;

	public float forceTurnDis;
	private float restTimeCount=0.0f;
	public float restRotateSpeed;
	
	public float attackRandom=0.0f;
	public float moveAngleScopeMin=0.0f;
	public float moveAngleScopeMax;
	public float bodyAngleX=0.0f;
	public float restTime;

	public float ani_moveSpeed;
	public float ani_attackSpeed;
	public float ani_idleSpeed;

	private float currentHp=0.0f;
	private float totalHp;
	private float attackValue;
	private bool isBeAttack;
	private bool isDead;
	public Vector3 bulletCreateVec1;
	private List<int> ownBulletIndexList;
	private GameObject bulletCreater1;
	private GameObject enemyHpObject;

	private Material ownTextureMaterial;
	private float material_normal_Brigness=0;
	private Color material_normal_Color;
	
	private float material_beAttack_Brigness=0;
	private Color material_beAttack_Color;

	private int heroId=0;
	private Transform attackPoint1;
	
	private int ownLevel=0;
	

	/// <summary>
	/// The animator must be fetched before toStateWaitFor, which plays a clip on it.
	/// </summary>
	void Start () {
		isBeAttack = false;
		isDead = false;
		animator = gameObject.GetComponent<Animator> ();
		toStateWaitFor ();
		initOwnShader ();
	}

	/// <summary>
	/// Caches the first child's normal color and brightness so changeShader can restore them. The
	/// hit flash keeps the same color but raises the intensity to 4.
	/// </summary>
	private void initOwnShader(){
		Transform modelTransform=transform.GetChild(0);
		ownTextureMaterial=modelTransform.GetComponent<Renderer>().material;
		material_normal_Color=modelTransform.GetComponent<Renderer>().material.color;
		material_normal_Brigness=modelTransform.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		
		material_beAttack_Color=material_normal_Color;
		material_beAttack_Brigness=4.0f;
	}
	
	void toStateWaitFor(){
		currentState = STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}
	
	/// <summary>
	/// Nothing moves while the game is not playing. After logic runs, x is clamped to the road, and
	/// an enemy that has passed z 0 is destroyed.
	/// </summary>
	void Update () {
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}
		runGameLogic (Time.deltaTime);
		//对象运动的范围控制
		if (transform.position.x < playerManagerScript.getRoadScopeMin()) {
			transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
		if (transform.position.x > playerManagerScript.getRoadScopeMax()) {
			transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
		if (transform.position.z < 0) {
			Destroy (gameObject);
		}
	}
	
	void runGameLogic(float timePassed){
		// A zero frame time, such as a paused time scale, skips all state logic.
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
	
	private void deadLogic(float timePassed){
		// Waits until the dead clip is actually current and has played through once before
		// sinking.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_deadState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1.0f){
				toStateDisappear();
			}
		}
	}
	
	private void waitForLogic(float timePassed){
		// Holds in the waiting state until the enemy has come closer than waitForLength in z.
		if (transform.position.z < waitForLength) {
			toStateIdle();
			
		}
	}
	
	void toStateIdle(){
		currentState = STATE_IDLE;
		animator.Play(ani_idleState);
	}

	void idleLogic(float timePassed){
		// Decides in a single frame. Within forceTurnDis of a road edge the enemy always heads
		// away from it; with a road of 0 to 10 and forceTurnDis 2, x 8.5 turns left. Otherwise
		// attackRandom is a percent chance to attack, and the rest splits 50/50 between left and
		// right.
		if(transform.position.x>playerManagerScript.getRoadScopeMax()-forceTurnDis){
			toStateReadyGoLeft();
		}else if(transform.position.x<playerManagerScript.getRoadScopeMin()+forceTurnDis){
			toStateReadyGoRight();
		}else{
			float ra=Random.Range(0f,100f);
			if(ra<attackRandom){
				toStateReadyAttack();
			}else{
				ra=Random.Range(0f,100f);
				if(ra<50){
					toStateReadyGoRight();
				}else{
					toStateReadyGoLeft();
				}
			}
		}
	}

	void toStateGoLeft(){
		currentState = STATE_GO_LEFT;
		animator.Play (ani_moveState);
		animator.SetFloat ("moveSpeed", ani_moveSpeed);
	}

	void toStateReadyGoLeft(){
		rotateTimeCount=0f;
		float tem0=transform.rotation.eulerAngles.y;
		// Target yaw is 180 plus a random offset, and the right turn uses 180 minus it. Offsets of
		// 20 to 40 and a roll of 30 give 210 for left and 150 for right. From yaw 180 at a
		// rotateSpeed of 60, the turn takes 30/60 = 0.5 s.
		float tem1=180+Random.Range(moveAngleScopeMin,moveAngleScopeMax);
		beginQuaternion=transform.rotation;
		targetQuaternion= Quaternion.Euler(new Vector3(bodyAngleX,tem1,0));
		rotateNeedTime=Mathf.Abs(tem1-tem0)/rotateSpeed;
		currentState = STATE_READY_GO_LEFT;
	}
	
	void toStateReadyGoRight(){
		rotateTimeCount=0f;
		float tem0=transform.rotation.eulerAngles.y;
		float tem1=180-Random.Range(moveAngleScopeMin,moveAngleScopeMax);
		beginQuaternion=transform.rotation;
		targetQuaternion= Quaternion.Euler(new Vector3(bodyAngleX,tem1,0));
		rotateNeedTime=Mathf.Abs(tem1-tem0)/rotateSpeed;
		currentState = STATE_READY_GO_RIGHT;
	}

	void toStateReadyAttack(){
		rotateTimeCount=0f;
		float tem0=transform.rotation.eulerAngles.y;
		
		//角色正中间相对方法
		Vector3 tem1x=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition()-transform.position;
		// Aims at the middle player's current position. The idle clip plays during the turn, and
		// the attack starts only once the turn completes.
		Quaternion tem1=DalmebexMathTools.Static.getQuaternion(tem1x);
		float tem2=tem1.eulerAngles.y;
		
		beginQuaternion=transform.rotation;
		targetQuaternion= Quaternion.Euler(new Vector3(bodyAngleX,tem2,0));
		rotateNeedTime=Mathf.Abs(tem2-tem0)/rotateSpeed;
		currentState = STATE_READY_ATTACK;
		animator.Play (ani_idleState);
	}

	void toStateGoRight(){
		currentState = STATE_GO_RIGHT;
		animator.Play (ani_moveState);
		animator.SetFloat ("moveSpeed", ani_moveSpeed);
	}
	void toStateAttack(){
		currentState = STATE_ATTACK;
		animator.Play (ani_attackState);
		animator.SetFloat ("attackSpeed", ani_attackSpeed);
	}

	void attackLogic(float timePassed){
		// The attack lasts exactly one pass of the attack clip, then the enemy rests.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_attackState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1f){
				toStateRest();
			}
		}
	}

	void goLeftLogic(float timePassed){
		// Step along the current facing yaw, scaled by speed and frame time. It is applied only
		// inside the effect window, and the move ends with a rest when the clip finishes.
		Vector3 tem0=DalmebexMathTools.Static.getVector3 (0f, transform.rotation.eulerAngles.y , 0f) * moveSpeed * timePassed;

		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			float aniTime=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(aniTime>=1f){
				toStateRest();
			}else if(aniTime>=moveAniEffectMin && aniTime<=moveAniEffectMax){
				transform.position+=tem0;
			}
		}
		// Clamps only the edge the enemy is walking toward.
		if (transform.position.x < playerManagerScript.getRoadScopeMin()) {
			transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
	}
	
	void goRightLogic(float timePassed){
		Vector3 tem0=DalmebexMathTools.Static.getVector3 (0f, transform.rotation.eulerAngles.y , 0f) * moveSpeed * timePassed;
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			float aniTime=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(aniTime>=1f){
				toStateRest();
			}else if(aniTime>=moveAniEffectMin && aniTime<=moveAniEffectMax){
				transform.position+=tem0;
			}
		}
		if (transform.position.x > playerManagerScript.getRoadScopeMax()) {
			transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
	}

	/// <summary>
	/// Clearing the counter here makes every rest last restTime from its start.
	/// </summary>
	void toStateRest(){
		currentState = STATE_REST;
		animator.Play(ani_idleState);
		animator.SetFloat ("idleSpeed", ani_idleSpeed);
		restTimeCount=0f;
	}
	void restLogic(float timePassed){
		//角色正中间相对方法
		Vector3 tem0=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition()-transform.position;
		Quaternion tem1=DalmebexMathTools.Static.getQuaternion(tem0);
		float tem1x=tem1.eulerAngles.y;

		// tem2 is the time the remaining angle would take at restRotateSpeed, so timePassed/tem2
		// is the fraction to close this frame. Being 30° off at 60°/s gives 0.5 s, and a 0.02 s
		// frame closes 4% of the gap. When already aligned, tem2 is 0 and the fraction exceeds 1,
		// which Quaternion.Lerp clamps.
		float tem2=Mathf.Abs(tem1x-transform.rotation.eulerAngles.y)/restRotateSpeed;
		transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,tem1x,0)),timePassed/tem2);
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			// Rest time counts only while the idle clip is current.
			restTimeCount+=timePassed;
			if(restTimeCount>restTime){
				toStateIdle();
			}
		}
	}

	void readyGoLeftLogic(float timePassed){
		// Lerps from the saved start rotation rather than the current one, so the turn finishes in
		// rotateNeedTime regardless of frame rate.
		rotateTimeCount+=timePassed/rotateNeedTime;
		Quaternion tem0=Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		transform.rotation=tem0;
		if(rotateTimeCount>=1f){
			toStateGoLeft();
		}
	}
	
	void readGoRightLogic(float timePassed){
		rotateTimeCount+=timePassed/rotateNeedTime;
		Quaternion tem0=Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		transform.rotation=tem0;
		if(rotateTimeCount>=1f){
			toStateGoRight();
		}
	}

	void readyAttackLogic(float timePassed){
		rotateTimeCount+=timePassed/rotateNeedTime;
		Quaternion tem0=Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		transform.rotation=tem0;
		if(rotateTimeCount>=1f){
			toStateAttack();
		}
	}


	/// <summary>
	/// Both effect helpers spawn the hit effect at the colliding object's position.
	/// </summary>
	private void toCreaterEffectHit(Collider other){
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	private void toCreaterEffectDead(Collider other){
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}

	/// <summary>
	/// Ignored once dead. A surviving hit flashes only if no flash is already running, because
	/// isBeAttack stays set until changeShader clears it 0.05 s later. A killing hit always flashes
	/// and then dies.
	/// </summary>
	public void toBigSkillHurt(float valueP){
		if(isDead){
			return;
		}
		toHurt(valueP);
		if (currentHp > 0) {
			if (!isBeAttack) {
				isBeAttack = true;
				Transform tem0=transform.GetChild(0);
				tem0.GetComponent<Renderer>().material.color = material_beAttack_Color;
				tem0.GetComponent<Renderer>().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				Invoke ("changeShader", 0.05f);
			}
		} else {
			Transform tem0 = transform.GetChild (0);
			tem0.GetComponent<Renderer> ().material.color = material_beAttack_Color;
			tem0.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);
			Invoke ("changeShader", 0.05f);
			toStateDead ();
		}
	}
	
	/// <summary>
	/// currentHp may go negative. The bar receives the ratio, for example 25/100 = 0.25.
	/// </summary>
	public void toHurt(float valueP){
		currentHp -= valueP;
		enemyHpObject.SendMessage("setValue",currentHp/totalHp);
	}
	public void setHeroId(int valueP){
		heroId=valueP;
	}
	void OnTriggerEnter(Collider other) {
		if(isDead){
			return;
		}
		// The bullet manager handles the bullet first, so currentHp is read after that handling
		// for this hit.
		if(other.tag.Contains("playerBullet")){
			PlayerBulletColliderManager.Static.toHandleCollider(other,gameObject);

			if (currentHp > 0) {
				toCreaterEffectHit(other);
				if (!isBeAttack) {
					isBeAttack = true;
					Transform tem0=transform.GetChild(0);
					tem0.GetComponent<Renderer>().material.color = material_beAttack_Color;
					tem0.GetComponent<Renderer>().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);
					Invoke ("changeShader", 0.05f);
				}
			} else {
				Transform tem0 = transform.GetChild (0);
				tem0.GetComponent<Renderer> ().material.color = material_beAttack_Color;
				tem0.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				Invoke ("changeShader", 0.05f);
				toCreaterEffectDead(other);
				toStateDead ();
			}
		}
	}

	/// <summary>
	/// The isDead guard keeps repeat calls from granting rewards twice. The flag is set only after
	/// the kill message, gold and experience are sent.
	/// </summary>
	private void toStateDead(){
		if(isDead){
			return;
		}

		playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy(heroId,transform.position);

		if(bulletCreater1!=null){
			if(bulletCreater1.activeSelf){
				bulletCreater1.SendMessage("toStateDead");
			}
		}
		GameGoldCreate.Static.toCreateEnemyGold(transform.position,ownLevel);
		
		TeamManager.Static.toCreateEnemyExp(ownLevel);

		isDead=true;
		currentState = STATE_DEAD;
		// Drops the bodyAngleX tilt so the dead clip plays upright, keeping only the yaw.
		transform.rotation = Quaternion.Euler (new Vector3 (0f, transform.rotation.eulerAngles.y, 0f));
		animator.Play(ani_deadState);
		// Detaches the enemy so it keeps its world position and is no longer moved with a parent.
		transform.parent =null;
		
		GamePassManager.Static.toKillOneEnemy();
		
		// When the death effect is allowed, the object is destroyed at once and the dead and
		// disappear states never run.
		if(GameValueTools.Static.getIsCanCreateEnemyDeadAni()){
			GameEffectCreator.Static.toCreateEnemyDeadAni(transform.position,guanKaScale,ownTextureMaterial.mainTexture);
			Destroy(this.gameObject);
		}
	}
	
	/// <summary>
	/// Restores the cached look and clears isBeAttack so the next hit can flash again.
	/// </summary>
	private void changeShader(){
		isBeAttack=false;
		Transform tem0=transform.GetChild(0);
		tem0.GetComponent<Renderer>().material.color = material_normal_Color;
		tem0.GetComponent<Renderer>().material.SetFloat ("_V_CW_IBL_Intensity", material_normal_Brigness);
	}

	private void toAttack1(){
		// Picks one of the bullet types loaded for this level at random. The returned object is
		// kept so toStateDead can shut it down.
		int tem0=Random.Range(0,ownBulletIndexList.Count);
		bulletCreater1=EnemyBulletCreator.Static.toCreateBullet(gameObject,bulletCreateVec1,ownBulletIndexList[tem0],attackValue,ownFiveElement);
	}

	public void toForceDead(){
		if(!isDead){
			// Subtracting the full totalHp leaves hp at zero or below, which the bar shows before
			// death runs.
			toHurt(totalHp);
			toStateDead();
		}
	}

	public void loadLevelIni(int level){
		ownLevel=level;
		// Each level line supplies every tuning value. Numbers parse with the invariant culture,
		// so a dot is the decimal separator on every locale.
		string[] tem0 =GameEnemyIniManager.Static.getLevelEnemy("e080",level).Split(',');
		totalHp=float.Parse(tem0[INI_HP],CultureInfo.InvariantCulture);
		currentHp=totalHp;
		attackValue=float.Parse(tem0[INI_ATTACK],CultureInfo.InvariantCulture);
		attackRandom=float.Parse(tem0[INI_ATTACK_RANDOM],CultureInfo.InvariantCulture);
		waitForLength=float.Parse(tem0[INI_WAIT_FOR_LENGTH],CultureInfo.InvariantCulture);
		bodyAngleX=float.Parse(tem0[INI_ANGLE_X],CultureInfo.InvariantCulture);
		restTime=float.Parse(tem0[INI_REST_TIME],CultureInfo.InvariantCulture);
		moveSpeed=float.Parse(tem0[INI_MOVE_SPEED],CultureInfo.InvariantCulture);
		rotateSpeed=float.Parse(tem0[INI_ROTATE_SPEED],CultureInfo.InvariantCulture);
		restRotateSpeed=float.Parse(tem0[INI_REST_ROTATE_SPEED],CultureInfo.InvariantCulture);
		forceTurnDis=float.Parse(tem0[INI_FORCE_TURN_DIS],CultureInfo.InvariantCulture);
		moveAngleScopeMin=float.Parse(tem0[INI_MOVE_ANGLE_MIN],CultureInfo.InvariantCulture);
		moveAngleScopeMax=float.Parse(tem0[INI_MOVE_ANGLE_MAX],CultureInfo.InvariantCulture);
		ani_moveSpeed=float.Parse(tem0[INI_ANI_MOVE_SPEED],CultureInfo.InvariantCulture);
		ani_idleSpeed=float.Parse(tem0[INI_ANI_IDLE_SPEED],CultureInfo.InvariantCulture);
		ani_attackSpeed=float.Parse(tem0[INI_ANI_ATTACK_SPEED],CultureInfo.InvariantCulture);
		float tem1=float.Parse(tem0[INI_BULLET_POSITION_X],CultureInfo.InvariantCulture);
		float tem2=float.Parse(tem0[INI_BULLET_POSITION_Y],CultureInfo.InvariantCulture);
		float tem3=float.Parse(tem0[INI_BULLET_POSITION_Z],CultureInfo.InvariantCulture);
		bulletCreateVec1=new Vector3(tem1,tem2,tem3);
		attackPoint1=transform.GetChild(1);
		// The parsed position is replaced by the offset of child 1 from this enemy, with z taken
		// as this z minus the point's z.
		bulletCreateVec1=new Vector3(attackPoint1.position.x-transform.position.x,attackPoint1.position.y-transform.position.y,transform.position.z-attackPoint1.position.z);
		// Parsed without a culture argument. Each bullet name is turned into an index by the
		// bullet manager.
		int tem4=int.Parse(tem0[INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList=new List<int>();
		for(int i=0;i<tem4;i++){
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(tem0[19+i]));
		}
	}
	
	
	/// <summary>
	/// Level scale. setGuanKaScale multiplies localScale, so calling it twice compounds.
	/// setHpObject reads this value for the bar offset, so a bar set before the scale gets a zero
	/// offset.
	/// </summary>
	private float guanKaScale=0;
	public void setGuanKaScale(float s){
		guanKaScale=s;
		transform.localScale*=guanKaScale;
	}
	
	public void setHpObject(GameObject obj){
		enemyHpObject=obj;
		enemyHpObject.SendMessage("setHpPosition",new Vector3(0,1.1f,0)*guanKaScale);
	}
	
	private void toStateDisappear(){
		currentState = STATE_DISAPPEAR;
	}
	
	/// <summary>
	/// Sinks at a speed scaled by world height and is destroyed once y drops below minus that
	/// height, so a scale of 2 is removed below y -2.
	/// </summary>
	private void disappearLogic(float timePassed){
		float tempMoveY=timePassed*EnemyInfoManager.Static.getDisappearMoveSpeed()*transform.lossyScale.y;
		Vector3 tempPos=gameObject.transform.position;
		tempPos.y-=tempMoveY;
		gameObject.transform.position=tempPos;
		if(tempPos.y<-transform.lossyScale.y){
			Destroy(gameObject);
		}
	}
}
