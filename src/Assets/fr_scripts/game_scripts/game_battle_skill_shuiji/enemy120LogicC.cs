/*
 * Runs a boss enemy as a state machine paced by Animator clips: a debut clip, then idle turns
 * toward the middle player alternating with attack1 and attack2. Each state moves on once its clip
 * reports normalizedTime of at least 1. loadLevelIni fills stats, spawn points and bullet lists
 * from one comma-separated row, so it must run before toAttack1 or toAttack2 use those lists.
 * Damage lowers currentHp, the HP bar object from setBossHp is updated, and crossing 50% and 20%
 * of total HP plays the injured clip and speeds actions up. Reaching zero runs toStateDead once,
 * and the object is destroyed after the dead clip.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy120LogicC : MonoBehaviour {


	public const int ownFiveElement = 1;//对应datas.ini 


	/// <summary>
	/// State codes read by runGameLogic; a code with no case there makes each frame do nothing.
	/// </summary>
	private const int STATE_WAIT_FOR 			= 0;
	private const int STATE_DEBUT 				= 1;
	private const int STATE_ATTACK_1 			= 2;
	private const int STATE_ATTACK_2 			= 3;
	private const int STATE_STAND_STILL		 	= 5;
	private const int STATE_STAND_STILL_2		= 6;
	private const int STATE_DEAD 				= 20;
	private const int STATE_RECYCLE 			= 30;
	private const int STATE_INJURED 			= 40;
	private const int STATE_CHECK_BODY_ANGLE_X	= 60;
	
	private int currentState; //当前状态
	private int hpState;//血量 指数级别 1 >50% 2 20-50% 3<20%


	private float currentHp;//当前血量
	private float totalHp;//总血量


	
	private Animator animator;//动画组件
	/// <summary>
	/// Set to 0.8, 1.0 or 1.1 times actionSpeedRate as HP drops, and used both as the animator
	/// speed parameters and in the turn-rate divisor.
	/// </summary>
	public float currentActionSpeed;//当前动画速度
	public float actionSpeedRate;//动作速度倍率
	private bool isBeAttack;//是否受击
	private bool isDead;//是死

	public float restRotateSpeed;//当前站立旋转速度

	public float bodyAngleX;//身体X角度
	private float hpRate;//当前血量百分比


	public Vector3 bulletCreateVec1;//产生攻击子弹点
	private int ownBulletIndex1;//子弹对应BulletIni.ini
	private List<int> ownBulletIndexList1;//子弹对应BulletIni.ini

	private GameObject bulletCreater1;//子弹产生器

	private float attackValue1;//攻击数值

	public Vector3 bulletCreateVec2;//产生攻击子弹点
	private int ownBulletIndex2;//子弹对应BulletIni.ini
	private List<int> ownBulletIndexList2;//子弹对应BulletIni.ini
	private GameObject bulletCreater2;//子弹产生器
	private float attackValue2;//攻击数值
	
	/// <summary>
	/// Compared against shortNameHash so each state only reacts to its own clip.
	/// </summary>
	private int ani_debutState 					= Animator.StringToHash("debut");
	private int ani_idleState 					= Animator.StringToHash("idle");
	private int ani_attackState1				= Animator.StringToHash("attack1");
	private int ani_attackState2				= Animator.StringToHash("attack2");
	private int ani_deadState					= Animator.StringToHash("dead");
	private int ani_injuredState				= Animator.StringToHash("injured");
	/// <summary>
	/// The normal values come from initOwnShader; the beAttack pair is applied for the hit flash
	/// and changeShader puts the normal pair back.
	/// </summary>
	private float material_normal_Brigness;//材质Brigness
	private Color material_normal_Color;//材质颜色
	private float material_beAttack_Brigness;//材质Brigness
	private Color material_beAttack_Color;//材质颜色

	/// <summary>
	/// hpState only moves forward, 1 to 2 to 3, so each HP threshold reaction fires at most once.
	/// </summary>
	private int HP_STATE_NORMAL = 1;
	private int HP_STATE_LOW 	= 2;
	private int HP_STATE_DANGE	= 3;

	private int heroId;//英雄id
	private GameObject bossHp;

	// Use this for initialization
	void Start () {
		hpState = HP_STATE_NORMAL;
		isBeAttack = false;
		isDead = false;
		animator = gameObject.GetComponent<Animator>();
		initOwnShader ();
		toStateDebut ();
	}
	
	private void toStateInjured(){
		currentState = STATE_INJURED;
		animator.Play(ani_injuredState);
		animator.SetFloat("injuredSpeed",currentActionSpeed);
	}


	private void toStateDebut(){
		currentState = STATE_DEBUT;
		animator.Play(ani_debutState);
	}

	private void initOwnShader(){
		// The first child must carry the Renderer used for the flash. The flash colour is set to
		// the normal colour, so a hit only raises the intensity property to 4.
		Transform trans0 = transform.GetChild (0);
		this.material_normal_Color = trans0.GetComponent<Renderer>().material.color;
		this.material_normal_Brigness = trans0.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		this.material_beAttack_Color = material_normal_Color;
		this.material_beAttack_Brigness = 4f;
	}
	
	
	// Update is called once per frame
	void Update () {
		// While the game is not playing, neither state logic nor position clamping runs.
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}
		runGameLogic (Time.deltaTime);
		// After the state logic, x is clamped to the road range so turning and attacks never leave
		// the boss outside it.
		if (transform.position.x < playerManagerScript.getRoadScopeMin()) {
			transform.position = new Vector3 (playerManagerScript.getRoadScopeMin(), transform.position.y, transform.position.z);
		}
		if (transform.position.x > playerManagerScript.getRoadScopeMax()) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), transform.position.y, transform.position.z);
		}
	}


	private void runGameLogic(float timePassed){
		// A zero frame time is skipped because the turn step divides timePassed by angleY, and 0/0
		// would give NaN when the boss already faces its target.
		if(0 == timePassed){
			return ;
		}
		switch(currentState){

		case STATE_DEBUT:
			debutLogic(timePassed);
			break;

		case STATE_STAND_STILL:
			standStillLogic(timePassed);
			break;
		case STATE_STAND_STILL_2:
			standStill2Logic(timePassed);
			break;
		case STATE_CHECK_BODY_ANGLE_X:
			checkBodyAngleXLogic(timePassed);
			break;



		case STATE_ATTACK_1:
			attack1Logic(timePassed);
			break;

		case STATE_ATTACK_2:
			attack2Logic(timePassed);
			break;
		case STATE_DEAD:
			deadLogic(timePassed);
			break;
		case STATE_INJURED:
			injuredLogic(timePassed);
			break;
		}
	}

	private void injuredLogic(float timePassed){
		AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
		// Completion is counted only once the Animator reports the injured clip, so another clip's
		// normalizedTime cannot end the state early.
		if(stateInfo.shortNameHash == ani_injuredState )
		{
			if(stateInfo.normalizedTime >= 1.0f){
				// After an injury the boss goes back to the player-tracking idle, which leads into
				// attack1.
				toStateStandStill();
			}

		}
	}

	private void deadLogic(float timePassed){
		AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
		if(stateInfo.shortNameHash == ani_deadState )
		{
			if(stateInfo.normalizedTime >= 1.0f){
				// The object is removed only after the dead clip has played through.
				Destroy(gameObject);
			}
		}
	}
	
	private void debutLogic(float timePassed){
		AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
		if(stateInfo.shortNameHash == ani_debutState )
		{
			if(stateInfo.normalizedTime >= 1.0f){
				// The debut leads into one idle cycle that tilts the body and turns toward the
				// player before the first attack.
				toStateCheckBodyAngleX();
			}
		}
	}

	private void attack1Logic(float timePassed){
		AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
		if(stateInfo.shortNameHash == ani_attackState1 )
		{
			if(stateInfo.normalizedTime >= 1.0f ){
				// attack1 is followed by the idle that turns to Y 180, which then leads to
				// attack2; attack2 returns to the player-tracking idle and then attack1, so the
				// two attacks alternate.
				toStateStandStill2();
			}
		}
	}

	private void attack2Logic(float timePassed){
		AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
		if(stateInfo.shortNameHash == ani_attackState2 )
		{
			if(stateInfo.normalizedTime >= 1.0f ){
				toStateStandStill();
			}
		}
	}

	private void standStillLogic(float timePassed){

		Vector3 targetPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion q = DalmebexMathTools.Static.getQuaternion(targetPosition - transform.position);
		float targetEuleryAngleY = q.eulerAngles.y;

		// Turn duration scales with the raw Euler gap, taken on 0 to 360 values without wrapping.
		// Example: a 90 degree gap, restRotateSpeed 180 and currentActionSpeed 1 give 0.5, so a
		// 0.02 s frame lerps 4% of the way. A higher action speed makes this slower. A zero gap
		// gives an infinite t, which Quaternion.Lerp clamps to 1, snapping to the target.
		float angleY = Mathf.Abs(targetEuleryAngleY - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;
		
		transform.rotation = 
			Quaternion.Lerp(transform.rotation,
			                Quaternion.Euler(new Vector3(bodyAngleX,targetEuleryAngleY,0)),
			                timePassed / (angleY));

		AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
		if(stateInfo.shortNameHash == ani_idleState ){
			if(stateInfo.normalizedTime >= 1.0f ){
				toStateAttack1();

			}
		}
	}

	private void standStill2Logic(float timePassed){

		// A fixed yaw of 180 replaces the player direction during the idle before attack2.
		float targetEuleryAngleY = 180f;
		float angleY = Mathf.Abs(targetEuleryAngleY - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;



		transform.rotation = 
			Quaternion.Lerp(transform.rotation,
			                Quaternion.Euler(new Vector3(bodyAngleX,targetEuleryAngleY,0)),
			                timePassed / (angleY));
		
		
		AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
		if(stateInfo.shortNameHash == ani_idleState ){
			if(stateInfo.normalizedTime >= 1.0f ){
				toStateAttack2();


			}
		}
	}

	private void checkBodyAngleXLogic(float timePassed){
		// The X tilt ramps with the idle clip's progress: with bodyAngleX 20, half way through
		// gives 10, and the end gives the full 20.
		float currentAngle =   bodyAngleX * animator.GetCurrentAnimatorStateInfo(0).normalizedTime;

		transform.rotation = Quaternion.Euler(new Vector3(currentAngle, transform.eulerAngles.y, transform.eulerAngles.z));

		Vector3 targetPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion q = DalmebexMathTools.Static.getQuaternion(targetPosition - transform.position);
		float targetEuleryAngleY = q.eulerAngles.y;
		
		float angleY = Mathf.Abs(targetEuleryAngleY - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;
		
		// The yaw turn keeps the X tilt just set above.
		transform.rotation = 
			Quaternion.Lerp(transform.rotation,
			                Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x,targetEuleryAngleY,0)),
			                timePassed / (angleY));

		AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
		if(stateInfo.shortNameHash == ani_idleState ) {
			if(stateInfo.normalizedTime >= 1.0f ){
				toStateAttack1();
				
			}
		}
	}
	
	
	private void toStateAttack1(){
		currentState = STATE_ATTACK_1;
		animator.Play(ani_attackState1);

		animator.SetFloat("attackSpeed",currentActionSpeed);
	}
	
	private void toStateAttack2(){
		currentState = STATE_ATTACK_2;
		animator.Play(ani_attackState2);
		animator.SetFloat("attackSpeed",currentActionSpeed);
	}
	
	private void toStateStandStill(){
		currentState = STATE_STAND_STILL;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",currentActionSpeed);
	}

	private void toStateStandStill2(){
		currentState = STATE_STAND_STILL_2;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",currentActionSpeed);
	}

	private void toStateCheckBodyAngleX(){
		currentState = STATE_CHECK_BODY_ANGLE_X;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",currentActionSpeed);
		

	}

	private void toAttack2(){

		// Random.Range with int bounds excludes the maximum, so a list of 3 gives index 0 to 2.
		// The list needs at least one entry.
		int rateP = Random.Range(0, ownBulletIndexList2.Count);

		// The returned creator is kept so toStateDead can send it toStateDead.
		bulletCreater2 = EnemyBulletCreator.Static.toCreateBullet(gameObject , bulletCreateVec2, ownBulletIndexList2[rateP], attackValue2 ,1);
	}

	private void toAttack1(){

		int rateP = Random.Range(0, ownBulletIndexList1.Count);

		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(gameObject , bulletCreateVec1, ownBulletIndexList1[rateP], attackValue1 ,1);

	}

	private void toCreaterEffectHit(Collider other){
		GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
	}

	private void toCreaterEffectSmite(Collider other){
		GameEffectCreator.Static.toCreateEffectSmite (other.transform.position);
	}

	private void toCreaterEffectDead(Collider other){
		// Uses the same smite effect as toCreaterEffectSmite.
		GameEffectCreator.Static.toCreateEffectSmite (other.transform.position);
	}
	
	/// <summary>
	/// Field layout of the level row. 0 is HP, 1 and 2 are attack values, 3 is body X angle and 4
	/// is rest rotate speed. 5 is the action rate, 6 to 8 and 9 to 11 are the two spawn points, and
	/// 12 and 13 are bullet counts, followed by the bullet names.
	/// </summary>
	private const int INI_HP 				= 0;
	private const int INI_ATTACK_1			= 1;
	private const int INI_ATTACK_2 			= 2;
	private const int INI_BODY_ANGLE_X 		= 3;
	private const int INI_REST_ROTATE_SPEED	= 4;
	private const int INI_ACTION_RATE  		= 5;
	private const int INI_BULLET_1_P_X 		= 6;
	private const int INI_BULLET_1_P_Y 		= 7;
	private const int INI_BULLET_1_P_Z 		= 8;
	private const int INI_BULLET_2_P_X 		= 9;
	private const int INI_BULLET_2_P_Y 		= 10;
	private const int INI_BULLET_2_P_Z 		= 11;
	private const int INI_BULLET_1_TOTAL 	= 12;
	private const int INI_BULLET_2_TOTAL 	= 13;


	public void loadLevelIni(int level){

		// The level row is looked up under the key "b120"; its fields are split on commas and
		// parsed with invariant culture.
		string levelIni = GameEnemyIniManager.Static.getLevelEnemy("b120",level);


		string[] levels = levelIni.Split (',');

		this.totalHp = float.Parse (levels [INI_HP], CultureInfo.InvariantCulture);
		this.currentHp = totalHp;

		this.attackValue1 = float.Parse(levels[INI_ATTACK_1], CultureInfo.InvariantCulture);

		this.attackValue2 = float.Parse(levels[INI_ATTACK_2], CultureInfo.InvariantCulture);

		this.bodyAngleX = float.Parse(levels[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);

		this.restRotateSpeed 				= float.Parse(levels[4], CultureInfo.InvariantCulture);

		this.actionSpeedRate = float.Parse(levels[INI_ACTION_RATE], CultureInfo.InvariantCulture); //-通用
		// Start speed is 80% of the rate. A rate of 1.5 gives 1.2, then 1.5 below half HP and 1.65
		// below a fifth.
		this.currentActionSpeed = 0.8f * actionSpeedRate;
		
		float attackPointVec1X 				= float.Parse(levels[6], CultureInfo.InvariantCulture);
		float attackPointVec1Y 				= float.Parse(levels[7], CultureInfo.InvariantCulture);
		float attackPointVec1Z 				= float.Parse(levels[8], CultureInfo.InvariantCulture);
		
		this.bulletCreateVec1 				= new Vector3(attackPointVec1X,attackPointVec1Y,attackPointVec1Z);
		
		float attackPointVec2X 				= float.Parse(levels[INI_BULLET_2_P_X], CultureInfo.InvariantCulture);
		float attackPointVec2Y 				= float.Parse(levels[INI_BULLET_2_P_Y], CultureInfo.InvariantCulture);
		float attackPointVec2Z 				= float.Parse(levels[INI_BULLET_2_P_Z], CultureInfo.InvariantCulture);
		
		this.bulletCreateVec2 				= new Vector3(attackPointVec2X,attackPointVec2Y,attackPointVec2Z);
		
		int ownBullet1TotalP = int.Parse(levels [INI_BULLET_1_TOTAL]);

		int ownBullet2TotalP = int.Parse(levels [INI_BULLET_2_TOTAL]);

		ownBulletIndexList1 = new List<int> ();


		// Bullet names start right after the two counts. With counts 2 and 1, list 1 reads fields
		// 14 and 15 and list 2 reads field 16.
		for (int i = 0; i < ownBullet1TotalP; i++) {
			ownBulletIndexList1.Add(GameBulletManager.Static.getBulletIndex(levels[14 + i]));
		}

		ownBulletIndexList2 = new List<int> ();

		for (int i = 0; i < ownBullet2TotalP; i++) {
			ownBulletIndexList2.Add(GameBulletManager.Static.getBulletIndex(levels[14 + ownBullet1TotalP + i]));
		}


	}




	public void setHeroId(int valueP){
		heroId = valueP;
	}
	
	public void toForceDead(){
		if(!isDead){
			// Subtracting the full total always brings currentHp to zero or below, which hides the
			// HP bar before the death sequence.
			toHurt(totalHp);
			toStateDead();
		}
	}
	
	/// <summary>
	/// Ignored after death, so late bullets change nothing.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(isDead){
			return;
		}
		
		// Any tag containing playerBullet counts. The collision is handed to
		// PlayerBulletColliderManager before currentHp is read.
		if(other.tag.Contains("playerBullet")){
			
			PlayerBulletColliderManager.Static.toHandleBossCollider(other , gameObject);
			
			if(currentHp > 0){
				
				// The isBeAttack guard stops overlapping flashes; changeShader clears it after
				// 0.05 s.
				if(!isBeAttack){
					isBeAttack = true;
					Transform trans0 = transform.GetChild (0);
					trans0.GetComponent<Renderer>().material.color = material_beAttack_Color;
					trans0.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
					Invoke("changeShader", 0.05f);
				}

				// Only one threshold is checked per hit. With 1000 total HP, a hit from 600 to 100
				// only moves to LOW; the next hit that leaves HP positive moves it to DANGE.
				if(hpState == HP_STATE_NORMAL){
					if(currentHp < totalHp*0.5f){
						hpState = HP_STATE_LOW;
						currentActionSpeed = 1.0f * actionSpeedRate;
						toStateInjured();
						toCreaterEffectSmite(other);
					}else{
						toCreaterEffectHit(other);
					}
				}else if(hpState == HP_STATE_LOW){

					if(currentHp < totalHp*0.2f){
						hpState = HP_STATE_DANGE;
						currentActionSpeed = 1.1f * actionSpeedRate;
						toStateInjured();
						toCreaterEffectSmite(other);
					}else{
						toCreaterEffectHit(other);
					}
				}else{
					toCreaterEffectHit(other);
				}
				
				
			}else{
				// HP at zero or below plays the dead effect and starts the death sequence.
				toCreaterEffectDead(other);
				toStateDead();
			}
		}
	}

	/// <summary>
	/// Applies damage directly, with the same flash and threshold rules as a bullet hit but without
	/// hit or smite effects.
	/// </summary>
	public void toBigSkillHurt(float valueP){
		
		if(isDead){
			return;
		}
		toHurt (valueP);
		
		if(currentHp > 0){
			
			if(!isBeAttack){
				isBeAttack = true;
				Transform trans0 = transform.GetChild (0);
				trans0.GetComponent<Renderer>().material.color = material_beAttack_Color;
				trans0.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				Invoke("changeShader", 0.05f);
			}
			
			if(hpState == HP_STATE_NORMAL){
				if(currentHp < totalHp*0.5f){
					hpState = HP_STATE_LOW;
					currentActionSpeed = 1.0f * actionSpeedRate;
					toStateInjured();
				}
			}else if(hpState == HP_STATE_LOW){
				
				if(currentHp < totalHp*0.2f){
					hpState = HP_STATE_DANGE;
					currentActionSpeed = 1.1f * actionSpeedRate;
					toStateInjured();
				}
				
			}
			
			
		}else{
			// The flash is also shown on a killing blow before the death sequence starts.
			Transform trans0 = transform.GetChild (0);
			trans0.GetComponent<Renderer>().material.color = material_beAttack_Color;
			trans0.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
			Invoke("changeShader", 0.05f);
			toStateDead();
		}
	}
	
	private void toStateDead(){
		
		// The isDead guard makes the kill reports below happen only once, even if several damage
		// paths reach zero.
		if(isDead){
			return;
		}
		playerManagerScript.Static.receiveMessagePlayerKillBigBoss (heroId);
		// Only active creators are told to stop; bulletCreater1 and bulletCreater2 are set by
		// toAttack1 and toAttack2.
		if(null != bulletCreater1 && bulletCreater1.activeSelf){
			bulletCreater1.SendMessage("toStateDead");
		}
		
		if(null != bulletCreater2 && bulletCreater2.activeSelf){
			bulletCreater2.SendMessage("toStateDead");
		}
		
		isDead = true;
		
		currentState = STATE_DEAD;
		
		// The X tilt is cleared and the yaw kept, so the dead clip plays upright.
		transform.rotation = Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));
		
		animator.Play(ani_deadState);
		
		// Unparenting lets the body stay in place after death while its former parent keeps
		// moving.
		transform.parent = null;
		
		GamePassManager.Static.toKillBigBoss();
	}
	
	private void changeShader(){
		// Restores the cached normal colour and intensity and allows the next flash.
		isBeAttack = false;
		Transform trans0 = transform.GetChild (0);
		trans0.GetComponent<Renderer>().material.color = material_normal_Color;
		trans0.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_normal_Brigness);
	}
	
	public void toHurt(float valueP){
		// The HP bar receives a fraction, so 300 left of 1000 sends 0.3. At zero or below the bar
		// is hidden instead. setBossHp must have been called before any damage.
		currentHp -= valueP;
		if(currentHp <= 0){
			bossHp.SendMessage("setIsBossShow",false);
		}else{
			bossHp.SendMessage("setBossPercent",currentHp / totalHp);
		}
		
	}

	public void setBossHp(GameObject obj){
		// Receives setIsBossShow and setBossPercent messages from toHurt.
		bossHp = obj;
	}

}
