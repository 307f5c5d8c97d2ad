/*
 * Runs one enemy as a per-frame state machine: a debut clip, a turn-and-tilt toward the middle
 * player during an idle clip, an attack, a stand-still turn, then a random move left or right,
 * which leads back into another attack. loadLevelIni fills the stats from a comma-separated row,
 * and setBossHp must supply the health-bar object before any damage, because toHurt sends it
 * messages. Damage comes from player-bullet triggers or toBigSkillHurt. Each hit flashes the
 * model's material brightness, and changeShader restores it 0.05 s later. Reaching zero HP runs
 * toStateDead, which plays the dead clip and destroys the object once that clip ends.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy030LogicB : MonoBehaviour {
	public const int ownFiveElement = 4;
	
	/// <summary>
	/// Movement is applied only while the move clip's normalized time lies between moveAniEffectMin
	/// and moveAniEffectMax; with the defaults of 0 and 1 that is the whole clip.
	/// </summary>
	float moveAniEffectMax = 1;
	float moveAniEffectMin;
	
	//当前精灵的状态
	private const int STATE_WAIT_FOR = 0;
	private const int STATE_DEBUT = 1;
	private const int STATE_ATTACK = 2;
	private const int STATE_MOVE_LEFT = 3;
	private const int STATE_MOVE_RIGHT = 4;
	private const int STATE_STAND_STILL = 5;
	private const int STATE_DEAD = 20;//0X14=10100，对应角色死亡
	private const int STATE_RECYCLE = 30;//0X1E，对象释放，精灵被释放
	private const int STATE_CHECK_BODY_ANGLE_X = 60;//转向时XBodyAngle检查转向的状态

	/// <summary>
	/// Holds one of the STATE_ values below, and runGameLogic switches on it each frame.
	/// </summary>
	private int currentState = 0;
	
	float currentHp;
	float totalHp;
	
	/// <summary>
	/// 动画状态哈希值
	/// </summary>
	private int ani_debutState = Animator.StringToHash("debut");
	private int ani_waitForState = Animator.StringToHash("waitFor");
	private int ani_idleState = Animator.StringToHash("idle");
	private int ani_moveState = Animator.StringToHash("move");
	private int ani_attackState = Animator.StringToHash("attack2");
	private int ani_deadState = Animator.StringToHash("dead");
	
	Animator animator;
	
	#region 配置参数
	public float restRotateSpeed;//待机时旋转的速度
	public float bodyAngleX;
	
	float moveSpeed;
	float aniMoveSpeed;
	float roadDis;
	
	float hpRate = 0;
	float standStillSpeed;
	
	/// <summary>
	/// Positions of the fields in the comma-separated row read by loadLevelIni; bullet names follow
	/// from index 12 on.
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
	
	#endregion
	
	/// <summary>
	/// Set when a hit starts a flash and cleared only by changeShader, so repeated hits within 0.05
	/// s do not restart the flash.
	/// </summary>
	bool isBeAttack = false;//异步处理切换View时可能出问题，伤害计算同时装换皮肤
	bool isDead = false;//切换为死亡会有伤害掉血连续切换皮肤，会引起死亡状态奔溃！
	
	//子弹的创建位置
	public Vector3 bulletCreateVec1;
	
	/// <summary>
	/// Bullet indexes resolved from the names in the config row; toAttack2 picks one at random.
	/// </summary>
	List<int> ownBulletIndexList;
	
	/// <summary>
	/// Last bullet created by toAttack2, kept so toStateDead can end it.
	/// </summary>
	GameObject bulletCreater1;
	
	float attackValue1;
	
	/// <summary>
	/// Captured from child 0's material in initOwnShader; the hit color is a copy of the normal
	/// color, so a flash only raises the brightness value to 4.
	/// </summary>
	float material_normal_Brigness;
	Color material_normal_Color;
	float material_beAttack_Brigness;
	Color material_beAttack_Color;
	
	int heroId;
	
	//boss的HP
	GameObject bossHp;
	
	void Start () {
		isBeAttack = false;
		isDead = false;
		animator = this.gameObject.GetComponent<Animator>();
		
		// The debut clip starts before the material values are read; both happen in the same Start
		// call, so no hit can land between them.
		toStateDebut();
		
		initOwnShader();
	}
	
	void initOwnShader(){
		Transform obj = this.transform.GetChild(0);
		
		material_normal_Color = obj.GetComponent<Renderer>().material.color;
		material_normal_Brigness = obj.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		
		material_beAttack_Color = material_normal_Color;
		material_beAttack_Brigness = 4f;
	}
	
	void toStateWaitFor(){
		currentState = STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}
	
	void toStateDebut(){
		currentState = STATE_DEBUT;
		animator.Play(ani_debutState);
	}
	
	void Update () {
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}
		
		// Logic runs first, then the position is clamped to the full road scope, so no state can
		// leave the enemy outside it after this frame.
		runGameLogic(Time.deltaTime);
		
		if(this.transform.position.x < playerManagerScript.getRoadScopeMin()){
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin(),this.transform.position.y,this.transform.position.z);
		}
		
		if(this.transform.position.x > playerManagerScript.getRoadScopeMax()){
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax(),this.transform.position.y,this.transform.position.z);
		}
	}
	
	/// <summary>
	/// 精灵的逻辑运行
	/// </summary>
	/// <param name='timePassed'>
	/// Time passed.
	/// </param>
	void runGameLogic(float timePassed){
		// Skips every state on frames with no elapsed time, such as when the time scale is zero.
		if(timePassed == 0){
			return;
		}
		
		// Cases use the literal values of the STATE_ constants; waiting (0) and recycle (30) do
		// nothing.
		switch(currentState){
			case 0:
			break;
			
			case 1:
			debutLogic(timePassed);
			break;
			
			case 60:
			checkBodyAngleXLogic(timePassed);
			break;
			
			case 2:
			attackLogic(timePassed);
			break;

			case 3:
			moveLeftLogic(timePassed);
			break;

			case 4:
			moveRightLogic(timePassed);
			break;
			
			case 5:
			standStillLogic(timePassed);
			break;

			case 20:
			deadLogic(timePassed);
			break;
			
			case 30:
			break;
		}
	}
	
	void deadLogic(float timePassed){
		// Destroys the object only after the dead clip has actually started and played through
		// once.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_deadState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				Destroy(this.gameObject);
			}
		}
	}
	
	void attackLogic(float timePassed){
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_attackState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				toStateStandStill();
			}
		}
	}
	
	
	void checkBodyAngleXLogic(float timePassed){
		// Ramps the X tilt with the idle clip's progress: with bodyAngleX 20, the tilt is 10
		// halfway through the clip and 20 at its end.
		float tempRotateX = bodyAngleX * animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		this.transform.rotation = Quaternion.Euler(new Vector3(tempRotateX,this.transform.eulerAngles.y,this.transform.eulerAngles.z));
		
		Vector3 middlePlayerPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion vectorQ = DalmebexMathTools.Static.getQuaternion(middlePlayerPosition - this.transform.position);
		
		float targetAngleY = vectorQ.eulerAngles.y;
		
		// Turn duration is the yaw gap divided by restRotateSpeed, scaled by standStillSpeed: a
		// gap of 90, a speed of 180 and a scale of 1 give 0.5 s, so a 0.02 s frame lerps 0.04 of
		// the way. With no gap the ratio becomes infinite, and Lerp clamps it to a full snap.
		float currentTime = Mathf.Abs(targetAngleY - this.transform.rotation.eulerAngles.y) / restRotateSpeed * standStillSpeed;
		
		//向玩家旋转
		this.transform.rotation = Quaternion.Lerp(this.transform.rotation,Quaternion.Euler(new Vector3(this.transform.rotation.eulerAngles.x,targetAngleY,0)),timePassed / currentTime);
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				toStateAttack();
			}
		}
	}
	
	void moveLeftLogic(float timePassed){
		
		Vector3 middlePlayerPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion vectorQ = DalmebexMathTools.Static.getQuaternion(middlePlayerPosition - this.transform.position);
		
		float targetAngleY = vectorQ.eulerAngles.y;
		
		// Same turn timing as in standStillLogic; while moving, the tilt stays fixed at
		// bodyAngleX.
		float currentTime = Mathf.Abs(targetAngleY - this.transform.rotation.eulerAngles.y) / restRotateSpeed;

		this.transform.rotation = Quaternion.Lerp(this.transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,targetAngleY,0)),timePassed / currentTime);
		
		// At moveSpeed 3 and a 0.02 s frame this is 0.06 units left, added only while the move
		// clip is inside the effect window.
		Vector3 newVec = new Vector3(-1,0,0) * moveSpeed * timePassed;
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			float timeValue = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(timeValue >= 1f){
				// The end of the move clip chains directly into an attack.
				toStateAttack();
			}else{
				if(timeValue >= moveAniEffectMin && timeValue <= moveAniEffectMax){
					this.transform.position += newVec;
				}
			}
		}
		
		//检查移动范围内
		if(this.transform.position.x < playerManagerScript.getRoadScopeMin() + roadDis){
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin() + roadDis,this.transform.position.y,this.transform.position.z);
		}
	}

	void moveRightLogic(float timePassed){
		
		Vector3 middlePlayerPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion vectorQ = DalmebexMathTools.Static.getQuaternion(middlePlayerPosition - this.transform.position);
		
		float targetAngleY = vectorQ.eulerAngles.y;
		
		float currentTime = Mathf.Abs(targetAngleY - this.transform.rotation.eulerAngles.y) / restRotateSpeed;

		this.transform.rotation = Quaternion.Lerp(this.transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,targetAngleY,0)),timePassed / currentTime);
		
		Vector3 newVec = new Vector3(1,0,0) * moveSpeed * timePassed;
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			
			float timeValue = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(timeValue >= 1f){
				toStateAttack();
			}else{
				if(timeValue >= moveAniEffectMin && timeValue <= moveAniEffectMax){
					this.transform.position += newVec;
				}
			}
		}
		
		//检查移动范围内
		if(this.transform.position.x > playerManagerScript.getRoadScopeMax() - roadDis){
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax() - roadDis,this.transform.position.y,this.transform.position.z);
		}
	}
	

	void toStateAttack(){
		currentState = STATE_ATTACK;
		animator.Play(ani_attackState);
	}
	
	/// <summary>
	/// 出生
	/// </summary>
	/// <param name='timePassed'>
	/// Time passed.
	/// </param>
	void debutLogic(float timePassed){
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_debutState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				toStateCheckBodyAngleX();
		  	}
		}
	}
	
	void toStateStandStill(){
		currentState = STATE_STAND_STILL;
		animator.Play(ani_idleState);
		
		// The idle clip's playback speed is scaled by standStillSpeed, which also stretches the
		// turn time in checkBodyAngleXLogic.
		animator.SetFloat("idleSpeed",standStillSpeed);
	}
	
	void toStateCheckBodyAngleX(){
		currentState = STATE_CHECK_BODY_ANGLE_X;
		animator.Play(ani_idleState);
		
		animator.SetFloat("idleSpeed",standStillSpeed);
	}
	
	/// <summary>
	/// 待机
	/// </summary>
	/// <param name='timePassed'>
	/// Time passed.
	/// </param>
	void standStillLogic(float timePassed){
		
		Vector3 middlePlayerPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion vectorQ = DalmebexMathTools.Static.getQuaternion(middlePlayerPosition - this.transform.position);
		
		float targetAngleY = vectorQ.eulerAngles.y;
		
		float timeValue = Mathf.Abs(targetAngleY - this.transform.rotation.eulerAngles.y) / restRotateSpeed;

		this.transform.rotation = Quaternion.Lerp(this.transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,targetAngleY,0)),timePassed / timeValue);
		
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				toRandomMove();
		  	}
		}
	}
	
	void toRandomMove(){
		// Sets the move clip's speed parameter before either direction is chosen.
		animator.SetFloat("moveSpeed",aniMoveSpeed);
		float randomValue = Random.Range(0f,100f);
		// Random.Range over floats gives an even split: values below 50 go right and the rest go
		// left.
		if(randomValue < 50){
			toStateMoveRight();	
		}else{
			toStateMoveLeft();	
		}
	}
	
	void toStateMoveRight(){
		currentState = STATE_MOVE_RIGHT;
		animator.Play(ani_moveState);
	}

	void toStateMoveLeft(){
		currentState = STATE_MOVE_LEFT;
		animator.Play(ani_moveState);
	}
	
	/// <summary>
	/// 切换到死亡状态
	/// </summary>
	void toStateDead(){
		//判断是否死亡过了
		if(isDead){
			return;
		}
		
		playerManagerScript.Static.receiveMessagePlayerKillSmallBoss(heroId);
		
		//释放子弹
		if(bulletCreater1 != null){
			if(bulletCreater1.activeSelf){
				// Ends the last bullet this enemy fired, if it is still active.
				bulletCreater1.SendMessage("toStateDead");
			}
		}
		
		isDead = true;
		currentState = STATE_DEAD;
		
		// Clears the tilt and roll but keeps the yaw, so the dead clip plays upright and facing
		// the same way.
		this.transform.rotation  = Quaternion.Euler(new Vector3(0f,this.transform.rotation.eulerAngles.y,0f));
		
		//动画切换
		animator.Play(ani_deadState);
		
		// Detaches from the parent so the parent's movement no longer carries the corpse while the
		// dead clip plays.
		this.transform.parent = null;
		
		GamePassManager.Static.toKillOneEnemy();
	}
	
	/// <summary>
	/// 创建击中特效
	/// </summary>
	/// <param name='other'>
	/// Other.
	/// </param>
	void toCreaterEffectHit(Collider other){
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	
	void toCreaterEffectDead(Collider other){
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}
	
	/// <summary>
	/// 被大招伤害
	/// </summary>
	/// <param name="valueP"></param>
	public void toBigSkillHurt(float valueP){
		//死亡就不让伤害了
		if(isDead){
			return;
		}
		
		toHurt(valueP);
		
		// While HP stays above zero a flash starts only if none is running; at zero or below the
		// flash is forced and death follows.
		if(currentHp > 0){
		
			if(!isBeAttack){
				isBeAttack = true;
				Transform objModel = this.transform.GetChild(0);
				objModel.GetComponent<Renderer>().material.color = material_beAttack_Color;
				objModel.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
			}
		}else{
			Transform objModel = this.transform.GetChild(0);
			objModel.GetComponent<Renderer>().material.color = material_beAttack_Color;
			objModel.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			Invoke("changeShader",0.05f);
			
			toStateDead();
		}
		
	}
	
	/// <summary>
	/// Subtracts the damage and updates the health bar; bossHp must already be set by setBossHp.
	/// </summary>
	public void toHurt(float valueP){
	
		currentHp -= valueP;
		if(currentHp <= 0){
			this.bossHp.SendMessage("setIsBossShow", false);
		}else{
			// Sends the remaining fraction, for example 300 of 1000 HP gives 0.3.
			this.bossHp.SendMessage("setBossPercent",currentHp/totalHp);
		}
	}
	
	public void setHeroId(int valueP){
		heroId = valueP;
	}
	
	/// <summary>
	/// 被攻击
	/// </summary>
	/// <param name='other'>
	/// Other.
	/// </param>
	void OnTriggerEnter(Collider other){
		//死亡就不让伤害了
		if(isDead){
			return;
		}
		
		// Hits during the first 30% of the debut clip are ignored.
		if(currentState == STATE_DEBUT){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.3f){
				return;
			}
		}
		
		// Accepts any tag that contains the text playerBullet, not only an exact match.
		if(other.tag.Contains("playerBullet")){
			
			PlayerBulletColliderManager.Static.toHandleCollider(other,this.gameObject);
			
			// The HP checked here is the value after the collider manager has handled the hit.
			if(currentHp > 0){
				toCreaterEffectHit(other);
				
				if(!isBeAttack){
					isBeAttack = true;
					Transform objModel = this.transform.GetChild(0);
					objModel.GetComponent<Renderer>().material.color = material_beAttack_Color;
					objModel.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					Invoke("changeShader",0.05f);
				}
			}else{
				Transform objModel = this.transform.GetChild(0);
				objModel.GetComponent<Renderer>().material.color = material_beAttack_Color;
				objModel.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
				
				toCreaterEffectDead(other);
				
				toStateDead();
			}
		}
	}
	
	/// <summary>
	/// Ends the flash by restoring the captured normal color and brightness, and lets the next hit
	/// flash again.
	/// </summary>
	void changeShader(){
		isBeAttack = false;
		
		Transform objModel = this.transform.GetChild(0);

		objModel.GetComponent<Renderer>().material.color = material_normal_Color;
		objModel.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);

	}

	void toAttack2(){
		// Random.Range with ints excludes the upper bound, so the index runs from 0 to Count-1;
		// the list needs at least one entry.
		int newIndex = Random.Range(0,ownBulletIndexList.Count);
		// The new bullet starts at the bulletCreateVec1 offset and carries attackValue1; it is
		// kept for toStateDead.
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(this.gameObject, bulletCreateVec1, ownBulletIndexList[newIndex],attackValue1,4);
	}
	
	/// <summary>
	/// Boss背景中死亡时子弹会乱射
	/// </summary>
	public void toForceDead(){
		if(!isDead){
			// currentHp starts at totalHp and only decreases in the code shown, so dealing totalHp
			// always brings it to zero or below.
			toHurt(totalHp);
			toStateDead();
		}
	}
	
	public void loadLevelIni(int level){
		// Reads the row for this enemy at the given level; every field is parsed with the
		// invariant culture, so decimals use a dot.
		string[] tempArray = GameEnemyIniManager.Static.getLevelEnemy("s030",level).Split(',');
		
		totalHp = float.Parse(tempArray[INI_HP], CultureInfo.InvariantCulture);
		
		currentHp = totalHp;
		
		attackValue1 = float.Parse(tempArray[INI_ATTACK], CultureInfo.InvariantCulture);

		standStillSpeed = float.Parse(tempArray[INI_STAND_STILL_SPEED], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse(tempArray[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		bodyAngleX = float.Parse(tempArray[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);

		moveSpeed = float.Parse(tempArray[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		aniMoveSpeed = float.Parse(tempArray[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		roadDis = float.Parse(tempArray[INI_ROAD_DIS], CultureInfo.InvariantCulture);
			
		float bulletCreatePositionX = float.Parse(tempArray[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float bulletCreatePositionY = float.Parse(tempArray[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float bulletCreatePositionZ = float.Parse(tempArray[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
			
		bulletCreateVec1 = new Vector3(bulletCreatePositionX,bulletCreatePositionY,bulletCreatePositionZ);
			
		// Number of bullet names that follow; with a count of 2 the names are read from indexes 12
		// and 13.
		int bulletTypeCount = int.Parse(tempArray[INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList = new List<int>();
		for(int i = 0;i < bulletTypeCount;i++){
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(tempArray[12 + i]));	
		}
		
	}
	
	/// <summary>
	/// Stets the boss hp.
	/// </summary>
	public void setBossHp(GameObject obj){
		this.bossHp = obj;
	}
}
