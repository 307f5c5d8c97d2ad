/*
 * Runs one enemy as a per-frame state machine whose transitions mostly fire when the current
 * animator clip reaches normalizedTime 1. The cycle is debut, then idle while turning toward the
 * player, then attack, then idle, then a random move left or right, then attack again. Update
 * dispatches on currentState only while the game is playing, and then clamps x inside the road
 * range. Damage arrives through OnTriggerEnter, toBigSkillHurt or toForceDead; toHurt updates the
 * boss HP bar object, and toStateDead reports the kill, plays the death clip and destroys the
 * object once that clip has finished. loadLevelIni and setBossHp need to run before the first
 * movement or damage, because both use the values they fill.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy140LogicB : MonoBehaviour {

	/// <summary>
	/// Passed as the last argument of every toCreateBullet call in toAttack2.
	/// </summary>
	public const int ownFiveElement = 5;
	
	/// <summary>
	/// Values held in currentState; runGameLogic switches on them, and WAIT_FOR and RECYCLE run no
	/// per-frame logic.
	/// </summary>
	private const int STATE_WAIT_FOR = 0;
	private const int STATE_DEBUT = 1;
	private const int STATE_ATTACK = 2;
	private const int STATE_MOVE_LEFT = 3;
	private const int STATE_MOVE_RIGHT = 4;
	private const int STATE_STAND_STILL = 5;
	private const int STATE_DEAD = 20;
	private const int STATE_RECYCLE = 30;
	private const int STATE_CHECK_BODY_ANGLE_X = 60;
	
	private int currentState;
	private float currentHp;
	private float totalHp;
	
	private float moveSpeed;
	public float restRotateSpeed;
	private Animator animator;
	public float bodyAngleX;
	private float standStillSpeed;
	private float aniMoveSpeed;
	private float roadDis;
	/// <summary>
	/// Window of the move clip's normalizedTime in which the enemy actually translates. With 0.21
	/// to 0.84, it slides during 63% of each move clip and stands still at the start and end.
	/// </summary>
	float moveAniEffectMin = 0.21f;
	float moveAniEffectMax = 0.84f;
	
	private int heroId;
	private float hpRate;
	
	
	/// <summary>
	/// Positions in the comma-split level string read by loadLevelIni. The bullet names follow
	/// BULLET_TYPE_COUNT, starting at index 12, with one name per counted type.
	/// </summary>
	private const int INI_HP = 0;
	private const int INI_ATTACK = 1;
	private const int INI_STAND_STILL_SPEED = 2;
	private const int INI_REST_ROTATE_SPEED = 3;
	private const int INI_BODY_ANGLE_X = 4;
	private const int INI_MOVE_SPEED = 5;
	private const int INI_ANI_MOVE_SPEED = 6;
	private const int INI_ROAD_DIS = 7;
	private const int INI_BULLET_POSITION_X = 8;
	private const int INI_BULLET_POSITION_Y = 9;
	private const int INI_BULLET_POSITION_Z = 10;
	private const int INI_BULLET_TYPE_COUNT = 11;
	
	public Vector3 bulletCreateVec1;
	
	private List<int> ownBulletIndexList;
	
	/// <summary>
	/// True while a hit flash is pending, so a live enemy queues only one changeShader at a time.
	/// </summary>
	private bool isBeAttack;
	private bool isDead;
	private GameObject bulletCreater1;
	
	private float attackValue1;
	
	private Color material_normal_Color;
	private float material_normal_Brigness;
	private Color material_beAttack_Color;
	private float material_beAttack_Brigness;
	
	
	/// <summary>
	/// Compared against shortNameHash, so these strings must match the animator's state names
	/// exactly.
	/// </summary>
	int ani_debutState = Animator.StringToHash("debut");
	int ani_waitForState = Animator.StringToHash("waitFor");
	int ani_idleState = Animator.StringToHash("idle");
	int ani_moveState = Animator.StringToHash("move");
	int ani_attackState = Animator.StringToHash("attack2");
	int ani_deadState = Animator.StringToHash("dead");
	
	
	
	
	
	/// <summary>
	/// Subtracting totalHp drives currentHp to zero or below whatever its value was, which hides
	/// the boss bar before the death path runs. The isDead guard keeps the kill from being reported
	/// twice.
	/// </summary>
	public void toForceDead(){
		if(!this.isDead){
			toHurt(this.totalHp);
			toStateDead();
		}
	}
	
	
	
	
	// Use this for initialization
	void Start () {
		this.isBeAttack = false;
		this.isDead = false;
		this.animator = gameObject.GetComponent<Animator> ();
		
		
		toStateDebut();
		initOwnShader();
		
	}
	
	void initOwnShader(){
		// Child 0 must carry a Renderer whose material has "_V_CW_IBL_Intensity"; these values are
		// the look that changeShader restores.
		Transform childTran = this.transform.GetChild (0);
		this.material_normal_Color = childTran.GetComponent<Renderer>().material.color;
		this.material_normal_Brigness = childTran.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		
		this.material_beAttack_Color = this.material_normal_Color;
		// The hit flash keeps the normal colour and only raises the intensity to 4.
		this.material_beAttack_Brigness =4.0f;
		
	}
	
	
	void toStateWaitFor(){
		currentState = STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}
	
	
	void toStateDebut(){
		currentState = STATE_DEBUT;
		
		animator.Play(ani_debutState);
	}
	
	
	
	// Update is called once per frame
	void Update () {
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}
		
		runGameLogic(Time.deltaTime);
		
		
		
		
		// The clamp runs after the state logic, so no movement made this frame can leave the road.
		// The move states clamp more tightly by roadDis.
		if(this.transform.position.x <playerManagerScript.getRoadScopeMin()){
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin(),this.transform.position.y,this.transform.position.z);
		}
		if(this.transform.position.x >playerManagerScript.getRoadScopeMax()){
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax(),this.transform.position.y,this.transform.position.z);
		}
		
	}
	
	
	void runGameLogic(float timePassed){
		// Frames with zero delta, as when time is scaled to 0, run no state logic at all.
		if(timePassed == 0){
			return;
		}
		switch (this.currentState) {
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
		}
	}
	
	void deadLogic(float timePassed){
		// Checking the hash first avoids reading a clip that is still playing from before Play,
		// since the switch to the new state shows up on a later frame. Destroy then happens only
		// after one full play of the dead clip.
		if(this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_deadState){
			if(this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				Object.Destroy(this.gameObject);
				
			}
		}
	}
	
	void attackLogic(float timePassed){
		if(this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_attackState){
			if(this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				toStateStandStill();
			}
		}
	}
	
	//回复到普通动画之前，面向玩家一段时间
	
	void checkBodyAngleXLogic(float timePassed){
		
		//to resume bodyAngleX
		float anglexTT = this.bodyAngleX * this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		// X tilt grows with idle clip progress. With bodyAngleX 90 at normalizedTime 0.5 the tilt
		// is 45, reaching the full 90 when the clip ends.
		this.transform.rotation = Quaternion.Euler(new Vector3(anglexTT,this.transform.eulerAngles.y,this.transform.eulerAngles.z));
		
		
		Vector3 tagetVector = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		
		
		
		Quaternion lookRatation = DalmebexMathTools.Static.getQuaternion (tagetVector - this.transform.position);
		
		float aimAngle = lookRatation.eulerAngles.y;
		float disAngle = Mathf.Abs(aimAngle - this.transform.rotation.eulerAngles.y);
		
		
		// Turn duration in seconds, scaled here by standStillSpeed. For disAngle 60,
		// restRotateSpeed 90 and standStillSpeed 1.5 it is 60/90*1.5 = 1.0, so a 0.02 s frame
		// lerps 2% of the remaining way toward the target.
		float restTimeAll = disAngle / this.restRotateSpeed * this.standStillSpeed;
		
		
		
		// Only yaw is aimed at the player. X keeps the tilt just set and Z is forced to 0.
		this.transform.rotation = Quaternion.Lerp(this.transform.rotation,Quaternion.Euler(new Vector3(
			this.transform.rotation.eulerAngles.x,
			aimAngle,
			0)),timePassed / restTimeAll);
		
		
		// When this first idle finishes, the enemy goes straight to attack rather than to a random
		// move.
		if(this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_idleState){
			
			if(this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				
				toStateAttack();
				
			}
			
		}
		
		
	}
	
	void moveLeftLogic(float timePassed){
		
		Vector3 tagetVector = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		
		
		
		Quaternion lookRatation = DalmebexMathTools.Static.getQuaternion (tagetVector - this.transform.position);
		
		float aimAngle = lookRatation.eulerAngles.y;
		float disAngle = Mathf.Abs(aimAngle - this.transform.rotation.eulerAngles.y);
		
		
		
		// Same turn timing as the opening idle, but without the standStillSpeed factor, and the
		// target X is bodyAngleX itself.
		float restTimeAll = disAngle / this.restRotateSpeed ;
		
		
		this.transform.rotation = Quaternion.Lerp(this.transform.rotation,Quaternion.Euler(new Vector3(
			this.bodyAngleX,
			aimAngle,
			0)),timePassed / restTimeAll);
		
		
		// World-space leftward step. For moveSpeed 10 and a 0.02 s frame it is 0.2 units.
		Vector3 moveVector = new Vector3(-1,0,0)* this.moveSpeed *timePassed;
		
		
		if(this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_moveState){
			float normalTime = this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			// The end of the move clip starts an attack. Before that, position changes only inside
			// the effect window.
			if(normalTime >= 1){
				toStateAttack();
			}else if(normalTime >= this.moveAniEffectMin && normalTime <= this.moveAniEffectMax){
				//translate
				this.transform.position = this.transform.position + moveVector;
			}
		}
		
		// Keeps the enemy at least roadDis in from the left road edge.
		if(this.transform.position.x < playerManagerScript.getRoadScopeMin()+ this.roadDis){
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin()+ this.roadDis,this.transform.position.y,this.transform.position.z);
		}
		
	}
	
	
	void moveRightLogic(float timePassed){
		
		Vector3 tagetVector = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		
		
		
		Quaternion lookRatation = DalmebexMathTools.Static.getQuaternion (tagetVector - this.transform.position);
		
		float aimAngle = lookRatation.eulerAngles.y;
		float disAngle = Mathf.Abs(aimAngle - this.transform.rotation.eulerAngles.y);
		
		
		
		float restTimeAll = disAngle / this.restRotateSpeed ;
		
		
		this.transform.rotation = Quaternion.Lerp(this.transform.rotation,Quaternion.Euler(new Vector3(
			this.bodyAngleX,
			aimAngle,
			0)),timePassed / restTimeAll);
		
		
		
		Vector3 moveVector = new Vector3(1,0,0)* this.moveSpeed* timePassed;
		
		
		if(this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_moveState){
			float normalTime = this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(normalTime >= 1){
				toStateAttack();
			}else if(normalTime >= this.moveAniEffectMin && normalTime <= this.moveAniEffectMax){
				//translate
				this.transform.position = this.transform.position + moveVector;
			}
		}
		
		
		
		
		// Mirror of the left-move clamp: stays at least roadDis in from the right edge.
		if(this.transform.position.x > playerManagerScript.getRoadScopeMax() - this.roadDis){
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax() - this.roadDis,this.transform.position.y,this.transform.position.z);
		}
	}
	
	/// <summary>
	/// Entered from the opening idle and from the end of either move. attackLogic returns to
	/// standing still when the attack clip ends.
	/// </summary>
	void toStateAttack(){
		currentState = STATE_ATTACK;
		
		this.animator.Play(ani_attackState);
	}
	
	
	void debutLogic(float timePassed){
		if(this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_debutState){
			if(this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				toStateCheckBodyAngleX();
			}
		}
	}
	
	void toStateStandStill(){
		currentState = STATE_STAND_STILL;
		
		this.animator.Play(this.ani_idleState);
		
		// The animator float "idleSpeed" is set on every entry to idle, here and in
		// toStateCheckBodyAngleX.
		this.animator.SetFloat("idleSpeed",this.standStillSpeed);
		
	}
	
	
	/// <summary>
	/// Plays the same idle clip as standing still, but the different state code sends the enemy to
	/// attack instead of a random move when the clip ends.
	/// </summary>
	void toStateCheckBodyAngleX(){
		currentState = STATE_CHECK_BODY_ANGLE_X;
		
		this.animator.Play(this.ani_idleState);
		
		this.animator.SetFloat("idleSpeed",this.standStillSpeed);
		
	}
	
	
	void standStillLogic(float timePassed){
		Vector3 tagetVector = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		
		
		Quaternion lookRatation = DalmebexMathTools.Static.getQuaternion (tagetVector - this.transform.position);
		
		float aimAngle = lookRatation.eulerAngles.y;
		float disAngle = Mathf.Abs(aimAngle - this.transform.rotation.eulerAngles.y);
		
		
		
		float restTimeAll = disAngle / this.restRotateSpeed;
		
		
		this.transform.rotation = Quaternion.Lerp(this.transform.rotation,Quaternion.Euler(new Vector3(
			this.bodyAngleX,
			aimAngle,
			0)),timePassed / restTimeAll);
		
		
		if(this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_idleState){
			
			if(this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				
				// Each completed idle in this state chooses a new move direction.
				toRandomMove();
				
			}
			
		}
	}
	void toRandomMove(){
		// The "moveSpeed" animator float is set before either move state plays the move clip.
		this.animator.SetFloat("moveSpeed",aniMoveSpeed);
		
		// A float in 0 to 100. Below 50 the enemy goes right, otherwise left, so each side comes
		// up about half the time.
		float randomNum = Random.Range(0f,100f);
		if(randomNum <50){
			toStateMoveRight();
		}else{
			toStateMoveLeft();
		}
	}
	
	void toStateMoveRight(){
		currentState = STATE_MOVE_RIGHT;
		this.animator.Play(this.ani_moveState);
	}
	
	void toStateMoveLeft(){
		currentState = STATE_MOVE_LEFT;
		this.animator.Play(this.ani_moveState);
	}
	
	void toStateDead(){
		// This guard makes the kill report, the bullet shutdown and the pass counter run once per
		// enemy.
		if(this.isDead){
			return;
		}
		
		// heroId comes from setHeroId and is 0 if that was never called.
		playerManagerScript.Static.receiveMessagePlayerKillSmallBoss(this.heroId);
		
		// Only the most recently created bullet object is told to die, and only if it is still
		// active.
		if(this.bulletCreater1 != null && this.bulletCreater1.activeSelf){
			this.bulletCreater1.SendMessage("toStateDead");
		}
		
		this.isDead = true;
		this.currentState = STATE_DEAD;
		
		// Clears the X and Z tilt before the death clip plays, keeping the current facing.
		this.transform.rotation  = Quaternion.Euler(new Vector3(0,this.transform.rotation.eulerAngles.y,0));
		animator.Play(ani_deadState);
		
		// Detached so that moving or removing the former parent no longer affects the dying body.
		this.transform.parent = null;
		
		GamePassManager.Static.toKillOneEnemy ();
	}
	
	
	
	
	
	
	
	
	void toCreaterEffectHit(Collider other){
		
		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
	}
	
	
	void toCreaterEffectDead(Collider other){
		GameEffectCreator.Static.toCreateEffectSmite (other.transform.position);
	}
	
	
	
	/// <summary>
	/// Damage that bypasses the trigger path. On a killing blow it flashes even if a flash is
	/// already pending, then dies.
	/// </summary>
	public void toBigSkillHurt(float valueP){
		if(this.isDead){
			return;
		}
		
		toHurt(valueP);
		
		
		if( this.currentHp > 0){
			
			if(!this.isBeAttack){
				
				this.isBeAttack = true;
				
				Transform childTran = this.transform.GetChild (0);
				childTran.GetComponent<Renderer>().material.color = this.material_beAttack_Color;
				childTran.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",this.material_beAttack_Brigness);
				// Invoke calls the method by its name string, so renaming changeShader stops the
				// flash from ever being undone.
				Invoke("changeShader",0.05f);
			}	
		}else{
			
			Transform childTran = this.transform.GetChild (0);
			childTran.GetComponent<Renderer>().material.color = this.material_beAttack_Color;
			childTran.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",this.material_beAttack_Brigness);
			Invoke("changeShader",0.05f);
			
			toStateDead();
		}
		
		
	}
	
	public void toHurt(float valueP){
		// currentHp is not clamped and can go negative. For 15 left of 20 the bar gets 0.75; at
		// zero or below the bar is hidden. bossHp must already be set.
		currentHp -= valueP;
		
		if(currentHp <= 0){
			this.bossHp.SendMessage("setIsBossShow",false);
		}else{
			this.bossHp.SendMessage("setBossPercent",currentHp / totalHp);
			
		}
	}
	
	
	public void setHeroId(int valueP){
		this.heroId = valueP;
	}
	
	
	void OnTriggerEnter(Collider other)
	{
		if(this.isDead){
			return;
		}
		
		// During the debut, hits are ignored until 22% of the debut clip has played.
		if(this.currentState == STATE_DEBUT){
			if(this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.22f){
				return;
			}
		}

		
		
		
		
		// Matches any tag containing "playerBullet". The HP check below runs right after the
		// collider handler returns.
		if(other.tag.Contains("playerBullet")){
			PlayerBulletColliderManager.Static.toHandleCollider(other,this.gameObject);
			
			if( this.currentHp > 0){
				//creater effect
				toCreaterEffectHit(other);
				
				
				if(!this.isBeAttack){
					
					this.isBeAttack = true;
					
					Transform childTran = this.transform.GetChild (0);
					childTran.GetComponent<Renderer>().material.color = this.material_beAttack_Color;
					childTran.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",this.material_beAttack_Brigness);
					Invoke("changeShader",0.05f);
				}
				
			}else{
				
				Transform childTran = this.transform.GetChild (0);
				childTran.GetComponent<Renderer>().material.color = this.material_beAttack_Color;
				childTran.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",this.material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
				
				// A killing hit uses the smite effect at the bullet's position instead of the
				// normal hit effect.
				toCreaterEffectDead(other);
				
				toStateDead();
			}
			
		}  
		
	}
	
	void changeShader(){
		
		// Clearing the flag lets the next hit start a new flash.
		this.isBeAttack = false;
		
		Transform childTran = this.transform.GetChild (0);
		childTran.GetComponent<Renderer>().material.color = this.material_normal_Color;
		childTran.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",this.material_normal_Brigness);
		
		
	}
	
	
	
	void toAttack2(){
		
		// Picks one of the loaded bullet indices, each equally likely.
		int num = Random.Range(0,ownBulletIndexList.Count);
		
		
		// The returned object is kept so toStateDead can signal it; a newer bullet replaces the
		// reference.
		this.bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(this.gameObject, this.bulletCreateVec1,
		                                                               ownBulletIndexList[num], this.attackValue1, ownFiveElement);
		
	}
	
	
	public void loadLevelIni(int level){
		// Fetches this enemy's comma-separated settings for the given level under the key "s140".
		string iniById = GameEnemyIniManager.Static.getLevelEnemy ("s140",level);
		//20,1,600,10,90,1.0,10,100,-100,-100,360,3,p1

		
		string[] iniList = iniById.Split(new char[]{','});
		
		// The fields are read by the index constants, so the string's order must match them. HP
		// starts full at totalHp.
		totalHp = float.Parse(iniList[INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;
		
		attackValue1 = float.Parse(iniList[INI_ATTACK], CultureInfo.InvariantCulture);
		standStillSpeed = float.Parse(iniList[INI_STAND_STILL_SPEED], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse(iniList[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		bodyAngleX = float.Parse(iniList[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		
		moveSpeed = float.Parse(iniList[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		aniMoveSpeed = float.Parse(iniList[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		roadDis = float.Parse(iniList[INI_ROAD_DIS], CultureInfo.InvariantCulture);
		
		
		
		
		float bulletCreaterX = float.Parse(iniList[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float bulletCreaterY = float.Parse(iniList[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float bulletCreaterZ = float.Parse(iniList[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		
		bulletCreateVec1 = new Vector3(bulletCreaterX,bulletCreaterY,bulletCreaterZ);
		
		
		// The names follow the count. For a count of 2, they are read from indices 12 and 13.
		int bulletTypeCount = int.Parse(iniList[INI_BULLET_TYPE_COUNT]);
		
		ownBulletIndexList = new List<int>();
		for(int i = 0;i < bulletTypeCount;i ++){
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(iniList[INI_BULLET_TYPE_COUNT + 1 + i]));
		}
		
		
	}



	/// <summary>
	/// Receives the setIsBossShow and setBossPercent messages from toHurt; it is set from outside
	/// through setBossHp.
	/// </summary>
	private GameObject bossHp;
	public void setBossHp(GameObject obj){
		this.bossHp = obj;
	}
}
