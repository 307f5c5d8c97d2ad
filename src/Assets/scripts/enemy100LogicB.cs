/*
 * An enemy driven by a state machine whose states advance when each animator clip reaches
 * normalizedTime 1. The cycle is debut, then a tilting idle, then attack, then stand still, then a
 * random move left or right, then attack again. Update runs the current state's logic only while
 * the game is playing, then keeps x inside the road scope. Bullet and big-skill hits lower HP
 * through toHurt, which updates the boss bar, and briefly brighten the material. loadLevelIni and
 * setBossHp must be called before any damage, because toHurt sends to bossHp and HP starts from
 * the parsed data.
 */
using UnityEngine;

public class enemy100LogicB : MonoBehaviour {
	
	/// <summary>
	/// Element value passed with the bullet that toAttack2 creates.
	/// </summary>
	public const int ownFiveElement=3;
	
	/// <summary>
	/// State codes held in currentState and dispatched by runGameLogic.
	/// </summary>
	const int STATE_WAIT_FOR=0;
	const int STATE_DEBUT=1;
	const int STATE_ATTACK=2;
	const int STATE_MOVE_LEFT=3;
	const int STATE_MOVE_RIGHT=4;
	const int STATE_STAND_STILL=5;
	
	const int STATE_DEAD=20;
	const int STATE_RECYCLE=30;
	
	const int STATE_CHECK_BODY_ANGLE_X=60;
	
	//ini char
	const int INI_HP=0;
	/// <summary>
	/// Field positions in the comma-separated level data read by loadLevelIni.
	/// </summary>
	const int INI_ATTACK=1;
	const int INI_STAND_STILL_SPEED=2;
	const int INI_REST_ROTATE_SPEED=3;
	const int INI_BODY_ANGLE_X=4;
	const int INI_MOVE_SPEED=5;
	const int INI_ANI_MOVE_SPEED=6;
	const int INI_ROAD_DIS=7;
	const int INI_BULLET_POSITION_X=8;
	const int INI_BULLET_POSITION_Y=9;
	const int INI_BULLET_POSITION_Z=10;
	/// <summary>
	/// Position of the bullet type count; the bullet names follow it, so a count of 2 means fields
	/// 12 and 13 are names.
	/// </summary>
	const int INI_BULLET_TYPE_COUNT=10+1;
	
	
	int currentState;
	float currentHp;
	float totalHp;
	Animator animator;
	public float restRotateSpeed;
	public float bodyAngleX;
	float moveSpeed;
	float aniMoveSpeed;
	/// <summary>
	/// Window of move-clip normalizedTime in which the body actually steps; outside 0.16 to 0.90
	/// the clip plays but the position holds.
	/// </summary>
	float moveAniEffectMin=0.16f;
	float moveAniEffectMax=0.90f;
	float roadDis;
	
	float hpRate;
	float standStillSpeed;
	bool isBeAttack;
	bool isDead;
	
	public Vector3 bulletCreateVec1;
	
	/// <summary>
	/// Bullet indexes from the level data, one of which toAttack2 picks at random.
	/// </summary>
	System.Collections.Generic.List <int> ownBulletIndexList;
	
	/// <summary>
	/// Last bullet created, told to die when this enemy dies.
	/// </summary>
	GameObject bulletCreater1;
	float attackValue1;
	
	/// <summary>
	/// Material values read at Start so changeShader can restore them after a hit flash.
	/// </summary>
	float material_normal_Brigness;
	Color material_normal_Color;
	float material_beAttack_Brigness;
	Color material_beAttack_Color;
	int heroId;
	
	/// <summary>
	/// Clip hashes compared with shortNameHash to tell which clip the animator is in.
	/// </summary>
	int ani_debutState=Animator.StringToHash("debut");
	int ani_waitForState=Animator.StringToHash("waitFor");
	int ani_idleState=Animator.StringToHash("idle");
	int ani_moveState=Animator.StringToHash("move");
	int ani_attackState=Animator.StringToHash("attack2");
	int ani_deadState=Animator.StringToHash("dead");
	
	GameObject bossHp;
	
	/// <summary>
	/// animator must be fetched before toStateDebut, which plays through it.
	/// </summary>
	void Start () {
		isBeAttack=false;
		isDead=false;
		
		animator=gameObject.GetComponent <Animator>();
		toStateDebut();
		
		initOwnShader();
		
		
	}
	
	void initOwnShader(){
		
		// The first child holds the renderer whose material flashes on hits.
		Transform tempObj=transform.GetChild(0);
		
		material_normal_Color=tempObj.GetComponent <Renderer>().material.color;
		material_normal_Brigness=tempObj.GetComponent <Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		
		material_beAttack_Color=material_normal_Color;
		// The flash keeps the normal colour and only raises the IBL intensity to 4.
		material_beAttack_Brigness=4.0f;
		
		
	}
	
	void toStateWaitFor(){
		currentState=STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}
	
	void toStateDebut(){
		currentState=STATE_DEBUT;
		animator.Play(ani_debutState);
	}
	
	void Update () {
		
		
		// While the game is not playing, neither the state logic nor the road clamp runs.
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}
		runGameLogic(Time.deltaTime);
		
		
		// Clamp runs after the state logic, so any move made this frame is pulled back inside the
		// road scope.
		if(transform.position.x<playerManagerScript.getRoadScopeMin()){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
		if(transform.position.x>playerManagerScript.getRoadScopeMax()){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
		
	}
	
	void runGameLogic(float timePassed){
		
		// A zero-length frame does nothing; WAIT_FOR and RECYCLE also do nothing.
		if(timePassed==0){
			return;
		}
		
		switch (currentState){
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
		
		// Checking the hash first makes sure normalizedTime belongs to the dead clip and not to
		// the clip it replaced.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_deadState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				
				Destroy(gameObject);
				
			}
		}
	}
	
	void attackLogic(float timePassed){
		
		// A finished attack clip hands over to stand still.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_attackState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				
				toStateStandStill();
				
			}
		}
	}
	
	void checkBodyAngleXLogic(float timePassed){
		
		//apply angleX
		float newAngleX=bodyAngleX*animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		transform.rotation=Quaternion.Euler(new Vector3(newAngleX,transform.eulerAngles.y,transform.eulerAngles.z));
		
		//check angleY
		Vector3 pos=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion rotation=DalmebexMathTools.Static.getQuaternion(pos-transform.position);
		
		float angleY=rotation.eulerAngles.y;
		// calTime is the yaw gap divided by restRotateSpeed, scaled by standStillSpeed. A 90
		// degree gap at speed 180 with factor 1 gives 0.5 s, so a 0.05 s frame covers a tenth of
		// the remaining gap. With a zero gap the fraction is infinite, and Quaternion.Lerp clamps
		// it to 1.
		float calTime=Mathf.Abs(angleY-transform.rotation.eulerAngles.y)/restRotateSpeed*standStillSpeed;
		transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x,angleY,0)),timePassed/calTime);
		
		// Once the idle clip ends, the enemy attacks.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				
				
				
				toStateAttack();
				
			}
		}
	}
	
	/// <summary>
	/// Turns to face the middle player while holding the full bodyAngleX tilt, steps left only
	/// inside the effect window, and attacks when the move clip ends.
	/// </summary>
	void moveLeftLogic(float timePassed){
		
		//check angleY
		Vector3 pos=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion rotation=DalmebexMathTools.Static.getQuaternion(pos-transform.position);
		
		float angleY=rotation.eulerAngles.y;
		float calTime=Mathf.Abs(angleY-transform.rotation.eulerAngles.y)/restRotateSpeed;
		transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,angleY,0)),timePassed/calTime);
		
		//move
		Vector3 dirVec=new Vector3(-1,0,0);
		Vector3 moveVec=dirVec*moveSpeed*timePassed;
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			
			
			float temp=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			
			if(temp>=1){
				
				
				toStateAttack();
				
			}else if(temp>=moveAniEffectMin&&temp<=moveAniEffectMax){
				transform.position+=moveVec;
				
			}
			
		}
		
		
		// Stays at least roadDis inside the left edge: with min -5 and roadDis 1, x never goes
		// below -4.
		if(transform.position.x<(playerManagerScript.getRoadScopeMin()+roadDis)){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMin()+roadDis,transform.position.y,transform.position.z);
		}
		
	}
	
	/// <summary>
	/// Mirror of moveLeftLogic, stepping right and kept roadDis inside the right edge.
	/// </summary>
	void moveRightLogic(float timePassed){
		
		//check angleY
		Vector3 pos=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion rotation=DalmebexMathTools.Static.getQuaternion(pos-transform.position);
		
		float angleY=rotation.eulerAngles.y;
		float calTime=Mathf.Abs(angleY-transform.rotation.eulerAngles.y)/restRotateSpeed;
		transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,angleY,0)),timePassed/calTime);
		
		//move
		Vector3 dirVec=new Vector3(1,0,0);
		Vector3 moveVec=dirVec*moveSpeed*timePassed;
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			
			
			float temp=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			
			if(temp>=1){
				
				toStateAttack();
				
			}else if(temp>=moveAniEffectMin&&temp<=moveAniEffectMax){
				transform.position+=moveVec;
				
			}
			
		}
		
		if(transform.position.x>(playerManagerScript.getRoadScopeMax()-roadDis)){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMax()-roadDis,transform.position.y,transform.position.z);
		}
		
	}
	
	void toStateAttack(){
		currentState=STATE_ATTACK;
		animator.Play(ani_attackState);
	}
	
	/// <summary>
	/// When debut ends, the enemy faces the player in the tilting idle state.
	/// </summary>
	void debutLogic(float timePassed){
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_debutState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				toStateCheckBodyAngleX();
				
			}

		}
		
	}
	
	/// <summary>
	/// Plays the same idle clip as toStateCheckBodyAngleX; the two differ only in which logic
	/// runUpdate dispatches to.
	/// </summary>
	void toStateStandStill(){
		
		
		currentState=STATE_STAND_STILL;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",standStillSpeed);
	}
	
	void toStateCheckBodyAngleX(){
		
		currentState=STATE_CHECK_BODY_ANGLE_X;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",standStillSpeed);
	}
	
	void standStillLogic(float timePassed){
		
		//check angleY
		Vector3 pos=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion rotation=DalmebexMathTools.Static.getQuaternion(pos-transform.position);
		
		float angleY=rotation.eulerAngles.y;
		float calTime=Mathf.Abs(angleY-transform.rotation.eulerAngles.y)/restRotateSpeed;
		transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,angleY,0)),timePassed/calTime);
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				
				toRandomMove();
				
			}
			
		}
		
	}
	
	void toRandomMove(){
		
		// Move clip speed is set before either move state plays it.
		animator.SetFloat("moveSpeed",aniMoveSpeed);
		
		float randomIndex=Random.Range(0f,100f);
		
		
		// Even split: draws below 50 move right, the rest move left.
		if(randomIndex<50){
			toStateMoveRight();
		}else{
			toStateMoveLeft();
		}
		
		
	}
	
	void toStateMoveRight(){
		currentState=STATE_MOVE_RIGHT;
		animator.Play(ani_moveState);
	}
	
	void toStateMoveLeft(){
		currentState=STATE_MOVE_LEFT;
		animator.Play(ani_moveState);
	}
	
	void toStateDead(){
		
		// Guard so the kill message and kill count fire only once.
		if(isDead){
			return;
		}
		playerManagerScript.Static.receiveMessagePlayerKillSmallBoss(heroId);
		
		
		// The last bullet is told to die only if it still exists and is active.
		if(bulletCreater1!=null&&bulletCreater1.activeSelf){
			bulletCreater1.SendMessage("toStateDead");
		}
		
		isDead=true;
		
		currentState=STATE_DEAD;
		
		// Drops the body tilt so the dead clip plays upright at the current heading.
		transform.rotation=Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));
		animator.Play(ani_deadState);
		
		
		// Unparents so the dead body no longer follows its former parent's transform.
		transform.parent=null;
		
		GamePassManager.Static.toKillOneEnemy();
		
	}
	
	void toCreaterEffectHit(Collider other){
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
		
	}
	void toCreaterEffectDead(Collider other){
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
		
	}
	
	
	
	/// <summary>
	/// Same flash as a bullet hit, but without a hit effect. A killing blow always flashes;
	/// otherwise a new flash starts only when none is running.
	/// </summary>
	public void toBigSkillHurt(float valueP){
		if(isDead){
			return;
		}
		
		toHurt(valueP);
		
		if(currentHp>0){//alive
			
			if(!isBeAttack){
				
				isBeAttack=true;
				Transform tempObj=transform.GetChild(0);
		
				tempObj.GetComponent <Renderer>().material.color = material_beAttack_Color;
				tempObj.GetComponent <Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
			}
			
		}else{
			Transform tempObj=transform.GetChild(0);
		
			tempObj.GetComponent <Renderer>().material.color = material_beAttack_Color;
			tempObj.GetComponent <Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			Invoke("changeShader",0.05f);
			
			toStateDead();
		}
		
	}
	
		
	/// <summary>
	/// Hiding the bar at zero and sending the remaining fraction otherwise; 300 of 1000 HP sends
	/// 0.3.
	/// </summary>
	public void toHurt(float valueP){
		currentHp-=valueP;
		if(currentHp<=0){
			bossHp.SendMessage("setIsBossShow",false);
		}else{
			bossHp.SendMessage("setBossPercent",currentHp/totalHp);
		}
	}
	
	public void setHeroId(int valueP){
		heroId=valueP;
	}
	
	
	/// <summary>
	/// Hits are ignored when dead, and during the first 84% of the debut clip.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		
		
		
		if(isDead){
			return;
		}
		
		
		if(currentState==STATE_DEBUT){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime<0.84f){
				return;
			}
		}
		
		
		if(other.tag.Contains("playerBullet")){
			// currentHp is tested only after this handler has run.
			PlayerBulletColliderManager.Static.toHandleCollider(other,gameObject);
			
			
			if(currentHp>0){//alive
				toCreaterEffectHit(other);
				
				if(!isBeAttack){
				
					isBeAttack=true;
					Transform tempObj=transform.GetChild(0);
		
					tempObj.GetComponent <Renderer>().material.color = material_beAttack_Color;
					tempObj.GetComponent <Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					Invoke("changeShader",0.05f);
				}
				
			}else{
				Transform tempObj=transform.GetChild(0);
		
				tempObj.GetComponent <Renderer>().material.color = material_beAttack_Color;
				tempObj.GetComponent <Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
				
				toCreaterEffectDead(other);
				toStateDead();
			}
		}
		
		
	}
	
	/// <summary>
	/// Invoked 0.05 s after a hit; clearing isBeAttack lets the next hit flash again.
	/// </summary>
	void changeShader(){
		
		isBeAttack=false;
		Transform tempObj=transform.GetChild(0);
		
		tempObj.GetComponent <Renderer>().material.color = material_normal_Color;
		tempObj.GetComponent <Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
		
		
	}
	
	void toAttack2(){
		// The int Range excludes its maximum, so the index lies in 0 to Count-1.
		int bulletIndex=UnityEngine.Random.Range(0,ownBulletIndexList.Count);
		
		GameObject bulletTemp=EnemyBulletCreator.Static.toCreateBullet(gameObject,bulletCreateVec1,
									ownBulletIndexList[bulletIndex],attackValue1,ownFiveElement);
		
		
		bulletCreater1=bulletTemp;
		
	}
	
	/// <summary>
	/// Drains all HP through toHurt so the boss bar hides, then dies without a flash or effect.
	/// </summary>
	public void toForceDead(){
		if(!isDead){
			toHurt(totalHp);
			toStateDead();
		}
	}
	
	
	/// <summary>
	/// Data under key "s100" for the level, split on commas and read by the INI_ field positions.
	/// </summary>
	public void loadLevelIni(int level){
		string dataTemp=GameEnemyIniManager.Static.getLevelEnemy("s100",level);
		string[] dataArray=dataTemp.Split(',');
		
		// Invariant culture makes "1.5" parse the same on every system locale.
		totalHp=float.Parse(dataArray[INI_HP],System.Globalization.CultureInfo.InvariantCulture);
		currentHp=totalHp;
		attackValue1=float.Parse(dataArray[INI_ATTACK],System.Globalization.CultureInfo.InvariantCulture);
		standStillSpeed=float.Parse(dataArray[INI_STAND_STILL_SPEED],System.Globalization.CultureInfo.InvariantCulture);
		restRotateSpeed=float.Parse(dataArray[INI_REST_ROTATE_SPEED],System.Globalization.CultureInfo.InvariantCulture);
		bodyAngleX=float.Parse(dataArray[INI_BODY_ANGLE_X],System.Globalization.CultureInfo.InvariantCulture);
		moveSpeed=float.Parse(dataArray[INI_MOVE_SPEED],System.Globalization.CultureInfo.InvariantCulture);
		aniMoveSpeed=float.Parse(dataArray[INI_ANI_MOVE_SPEED],System.Globalization.CultureInfo.InvariantCulture);
		roadDis=float.Parse(dataArray[INI_ROAD_DIS],System.Globalization.CultureInfo.InvariantCulture);
		
		float bulletX=float.Parse(dataArray[INI_BULLET_POSITION_X],System.Globalization.CultureInfo.InvariantCulture);
		float bulletY=float.Parse(dataArray[INI_BULLET_POSITION_Y],System.Globalization.CultureInfo.InvariantCulture);
		float bulletZ=float.Parse(dataArray[INI_BULLET_POSITION_Z],System.Globalization.CultureInfo.InvariantCulture);
		bulletCreateVec1=new Vector3(bulletX,bulletY,bulletZ);
		
		// The bullet names are looked up in order, starting right after the count field.
		int bulletTypeCount=int.Parse(dataArray[INI_BULLET_TYPE_COUNT]);
		
		ownBulletIndexList=new System.Collections.Generic.List <int>();
		for(int i=0;i<bulletTypeCount;i++){
			int bulletIndex=GameBulletManager.Static.getBulletIndex(dataArray[INI_BULLET_TYPE_COUNT+1+i]);
			ownBulletIndexList.Add(bulletIndex);
		}
		
		
		
	}
	
	/// <summary>
	/// Bar object that receives setBossPercent and setIsBossShow from toHurt.
	/// </summary>
	public void setBossHp(GameObject obj){
		
		bossHp=obj;
		
		
	}
	
}
