/*
 * Drives one boss enemy as a state machine that follows its Animator clips and fires two kinds of
 * bullets. loadLevelIni fills HP, attack values, turn speeds and the bullet lists from a
 * comma-separated level record. Update calls runGameLogic, which sends each frame to the handler
 * for currentState, and then clamps x to the road. Hits from player bullets or big skills lower
 * HP, flash the model, and at 50% and 20% of total HP switch it to faster injured and idle cycles.
 * At zero HP it reports the kill, stops its live bullet creators, and destroys itself once the
 * death clip ends.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;

/// <summary>
/// Start only sets flags, the Animator and the cached material values, so loadLevelIni and
/// setBossHp must supply HP, speeds, bullet lists and the HP bar before hits or turning use them.
/// </summary>
public class enemy050LogicC : MonoBehaviour
{
    public const int ownFiveElement = 2;
	private const int STATE_WAIT_FOR=0;
	private const int STATE_DEBUT=1;
	private const int STATE_ATTACK_1=2;
	private const int STATE_ATTACK_2=3;
	private const int STATE_STAND_STILL=5;
	private const int STATE_STAND_STILL_2=6;
	private const int STATE_DEAD=20;
	private const int STATE_RECYCLE=30;
	private const int STATE_INJURED=40;
	private const int STATE_CHECK_BODY_ANGLE_X=60;
	/// <summary>
	/// Positions of the fields in the comma-separated level record; bullet names start at position
	/// 14, right after these.
	/// </summary>
	private const int INI_HP = 0;
	private const int INI_ATTACK_1 = 1;
	private const int INI_ATTACK_2 = 2;
	private const int INI_BODY_ANGLE_X = 3;
	private const int INI_REST_ROTATE_SPEED = 4;
	private const int INI_ACTION_RATE = 5;
	private const int INI_BULLET_1_P_X = 6;
	private const int INI_BULLET_1_P_Y = 7;
	private const int INI_BULLET_1_P_Z = 8;
	private const int INI_BULLET_2_P_X = 9;
	private const int INI_BULLET_2_P_Y = 10;
	private const int INI_BULLET_2_P_Z = 11;
	private const int INI_BULLET_1_TOTAL = 12;
	private const int INI_BULLET_2_TOTAL = 13;
	/// <summary>
	/// Holds one of the STATE_ values; runGameLogic has no case for STATE_WAIT_FOR or
	/// STATE_RECYCLE, so those states do nothing.
	/// </summary>
	private int currentState;	// 当前状态
	private int hpState;	// HP状态
	private float currentHp;	// 当前hp
	private float totalHp; // 总HP
	private Animator animator;
	public float currentActionSpeed;	// 当前动作速度
	public float actionSpeedRate;	// 动作速度基数
	/// <summary>
	/// Set while the hit flash is showing, so that repeated hits inside the 0.05 s window do not
	/// schedule more changeShader calls.
	/// </summary>
	private bool isBeAttack;
	private bool isDead;
	public float restRotateSpeed;	// 小怪旋转速度
	public float bodyAngleX;	// 身体转向角度
	private float hpRate;
	
	// bullet 1
	public Vector3 bulletCreateVec1;
	private int ownBulletIndex1;	// 发射基础子弹类型
	private List<int> ownBulletIndexList1;//发射子弹索引列表 
	private GameObject bulletCreater1;
	private float attackValue1;
		
	// bullet 2
	public Vector3 bulletCreateVec2;
	private int ownBulletIndex2;	// 发射基础子弹类型
	private List<int> ownBulletIndexList2;//发射子弹索引列表
	private GameObject bulletCreater2;
	private float attackValue2;
		
	// 动画状态 hash值，用于判定动画播放状态
	private int ani_debutState = Animator.StringToHash("debut");
    private int ani_idleState = Animator.StringToHash("idle");
	private int ani_attackState1 = Animator.StringToHash("attack1");
	private int ani_attackState2 = Animator.StringToHash("attack2");
	private int ani_deadState = Animator.StringToHash("dead");
	private int ani_injuredState = Animator.StringToHash("injured");

	// material ini
	private float material_normal_Brigness;
	private Color material_normal_Color;
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color;
	
	// hp state  
	private int HP_STATE_NORMAL = 1;
	private int HP_STATE_LOW = 2;
	private int HP_STATE_DANGE = 3;
	// hero id
	private int heroId; // 某些item造成的攻击会要用到heroID，boss中的攻击请设置为-1
	
	private GameObject bossHp;
	
	// Use this for initialization
	void Start ()
    {	
		hpState = HP_STATE_NORMAL;	
		isBeAttack = false;
		isDead = false;
		animator = gameObject.GetComponent<Animator>();
		initOwnShader();
		toStateDebut();
	}
	
	void toStateInjured(){
		currentState = STATE_INJURED;
		animator.Play(ani_injuredState);
		animator.SetFloat("injuredSpeed", currentActionSpeed);
	}
	
	void toStateDebut(){
		currentState = STATE_DEBUT;
		animator.Play(ani_debutState);
	}
	
	void initOwnShader(){
		// Caches the first child's colour and brightness so changeShader can restore them after a
		// hit flash; the flash keeps the same colour and only raises brightness to 4.
		Transform t = transform.GetChild(0);
		material_normal_Color = t.GetComponent<Renderer>().material.color;
		material_normal_Brigness = t.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		material_beAttack_Color = material_normal_Color;
		material_beAttack_Brigness = 4f;
	}
		
	// Update is called once per frame
	void Update () 
    {
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}
		runGameLogic(Time.deltaTime);
		// Runs after the state logic, so any turn made this frame is followed by the x position
		// being held within the road range.
		if(transform.position.x< playerManagerScript.getRoadScopeMin()){
            transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), transform.position.y, transform.position.z);
		}
		if(transform.position.x> playerManagerScript.getRoadScopeMax()){
            transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), transform.position.y, transform.position.z);
		}
	}
	void runGameLogic(float timePassed){
        // A zero delta, for example when the time scale is 0, skips all state logic, which also
        // keeps the Lerp factors below from dividing zero by zero.
        if(timePassed == 0.0f){
            return;
        }
		switch (currentState) {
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
	void injuredLogic(float timePassed){
		// Each handler first checks that the Animator has really entered the clip started by Play,
		// because the state change shows up a frame later; without this check, the old clip's
		// normalizedTime could end the new state at once.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_injuredState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1f) {
				toStateStandStill();
			}
		}	
	}
	void deadLogic(float timePassed){
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1f) {
				// The death clip has fully played once here; toStateDead has already set isDead,
				// so later hits are ignored until the object is destroyed.
				Destroy(gameObject);
			}
		}	
	}
	void debutLogic(float timePassed){
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_debutState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1f) {
				toStateCheckBodyAngleX();
			}
		}	
	}
	void attack1Logic(float timePassed){
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState1) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1f) {
				toStateStandStill2();
			}
		}	
	}
	void attack2Logic(float timePassed){
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState2) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1f) {
				toStateStandStill();
			}
		}	
	}
	void standStillLogic(float timePassed){
		// Turns the body toward the middle player while idling. For example, a yaw gap of 90,
		// restRotateSpeed 180 and currentActionSpeed 0.8 give 90 / 180 * 0.8 = 0.4, so a frame of
		// 0.02 s lerps 0.05 of the way. With a gap of 0 the factor becomes infinite, and Lerp
		// clamps it to a full snap.
		Vector3 t1 = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion q1 = DalmebexMathTools.Static.getQuaternion(t1 - transform.position);
		float angle = q1.eulerAngles.y;
		float tProportion = Mathf.Abs(angle - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, angle, 0)), timePassed / tProportion);
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1f) {
				toStateAttack1();
			}
		}	
	}
	void standStill2Logic(float timePassed){
		// The second idle turns to a fixed yaw of 180 instead of facing the player, and then leads
		// to attack 2; the first idle leads to attack 1.
		float angle = 180f;
		float angle2 = bodyAngleX;
		float tProportion = Mathf.Abs(angle - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(angle2, angle, 0)), timePassed / tProportion);
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1f) {
				toStateAttack2();
			}
		}	
	}
	
	void checkBodyAngleXLogic(float timePassed){
			
		//不知什么原因动画没有修改身体角度，只能这样手动修改
		float angle2 = bodyAngleX * animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		transform.rotation = Quaternion.Euler(new Vector3(angle2,transform.eulerAngles.y,transform.eulerAngles.z));
		Vector3 t1 = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion q1 = DalmebexMathTools.Static.getQuaternion(t1 - transform.position);
		float angle = q1.eulerAngles.y;
		float tProportion = Mathf.Abs(angle - transform.rotation.eulerAngles.y) / restRotateSpeed * currentActionSpeed;
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, angle, 0)), timePassed / tProportion);
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1f) {
				toStateAttack1();
			}
		}	
	}

	/// <summary>
	/// Fixed cycle: debut, tilt check, attack 1, second idle, attack 2, first idle, then attack 1
	/// again. An injury goes back to the first idle.
	/// </summary>
	void toStateAttack1(){
		currentState = STATE_ATTACK_1;
		animator.Play(ani_attackState1);
		animator.SetFloat("attackSpeed", currentActionSpeed);
	}
	void toStateAttack2(){
		currentState = STATE_ATTACK_2;
		animator.Play(ani_attackState2);
		animator.SetFloat("attackSpeed", currentActionSpeed);
	}
	void toStateStandStill(){
		currentState = STATE_STAND_STILL;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed", currentActionSpeed);
	}
	void toStateStandStill2(){
		currentState = STATE_STAND_STILL_2;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed", currentActionSpeed);
	}
	void toStateCheckBodyAngleX(){
		currentState = STATE_CHECK_BODY_ANGLE_X;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed", currentActionSpeed);
	}
	
	void toAttack2(){ // 生成新的子弹，播放子弹动画，子弹消亡后，再生产子弹
		// Random.Range with int bounds excludes the upper bound, so this picks any entry of the
		// list; an empty list makes the indexing throw.
		int t1 = UnityEngine.Random.Range(0 , ownBulletIndexList2.Count);
		// The returned creator is kept so toStateDead can send it toStateDead if it is still
		// active.
		bulletCreater2 = EnemyBulletCreator.Static.toCreateBullet(gameObject, bulletCreateVec2, ownBulletIndexList2[t1], attackValue2, 2);
	}
	void toAttack1(){ // 生成新的子弹，播放子弹动画，子弹消亡后，再生产子弹
		int t1 = UnityEngine.Random.Range(0 , ownBulletIndexList1.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(gameObject, bulletCreateVec1, ownBulletIndexList1[t1], attackValue1, 2);
	}
	
	void toCreaterEffectHit(Collider other){
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	
	void toCreaterEffectSmite(Collider other){
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}
	
	void toCreaterEffectDead(Collider other){
		// Uses the same smite effect as toCreaterEffectSmite.
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}
	
	
	/// <summary>
	/// Same HP-state steps as OnTriggerEnter but with no hit effects, and the death path also
	/// flashes. Only one threshold is crossed per hit: dropping from 60% to 10% moves to LOW, and
	/// DANGE waits for the next hit.
	/// </summary>
	public void toBigSkillHurt(float valueP){
		if (isDead) {
			return;
		}
		toHurt(valueP);
			if (currentHp > 0) {
				if (!isBeAttack) {
					isBeAttack = true;
					Transform t = transform.GetChild(0);
					t.GetComponent<Renderer>().material.color = material_beAttack_Color;
	                t.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
					Invoke("changeShader", 0.05f);
				}
				if(hpState == HP_STATE_NORMAL){
					// With totalHp 1000, HP below 500 moves to LOW and 1.0 × actionSpeedRate, and
					// later below 200 to DANGE and 1.1 × actionSpeedRate, up from the starting 0.8
					// × actionSpeedRate.
					if(currentHp < totalHp * 0.5f){
						hpState = HP_STATE_LOW;
						currentActionSpeed = 1f * actionSpeedRate;
						toStateInjured();
					}
				}else if(hpState == HP_STATE_LOW){
					if(currentHp < totalHp * 0.2f){
						hpState = HP_STATE_DANGE;
						currentActionSpeed = 1.1f * actionSpeedRate;
						toStateInjured();
					}
				}
			}else{
				Transform t = transform.GetChild(0);
				t.GetComponent<Renderer>().material.color = material_beAttack_Color;
                t.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				Invoke("changeShader", 0.05f);
				toStateDead();
			}
	}
	
	public void toHurt(float valueP){
		currentHp -= valueP;
		if(currentHp <= 0){
			// bossHp must have been set with setBossHp first; at zero or less the bar is hidden,
			// otherwise it gets the remaining fraction, for example 250 / 1000 = 0.25.
			bossHp.SendMessage("setIsBossShow",false);
		}else{
			bossHp.SendMessage("setBossPercent",currentHp / totalHp);	
		}
	}
	public void setHeroId(int valueP){
		heroId = valueP;
	}
	
	void OnTriggerEnter (Collider other) {
        if (isDead)
        {
			return;
		}
		
		string t1 = other.tag;
		if(t1.Contains("playerBullet")){
			// The HP checks below read currentHp as it stands after this handler call.
			PlayerBulletColliderManager.Static.toHandleBossCollider(other, gameObject);
			// Flash and injury steps here mirror toBigSkillHurt, but a hit that crosses a
			// threshold shows the smite effect and any other hit shows the normal hit effect.
			if (currentHp > 0) {
				if (!isBeAttack) {
					isBeAttack = true;
					Transform t = transform.GetChild(0);
					t.GetComponent<Renderer>().material.color = material_beAttack_Color;
	                t.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
					Invoke("changeShader", 0.05f);
				}
				if(hpState == HP_STATE_NORMAL){
					if(currentHp < totalHp * 0.5f){
						hpState = HP_STATE_LOW;
						currentActionSpeed = 1f * actionSpeedRate;
						toStateInjured();
						toCreaterEffectSmite(other);
					}else{
						toCreaterEffectHit(other);
					}
				}else if(hpState == HP_STATE_LOW){
					if(currentHp < totalHp * 0.2f){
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
				toCreaterEffectDead(other);
				toStateDead();
			}
		}
	}
	
	void toStateDead(){
		// This guard makes death run only once, even if both a hit and toForceDead reach it.
		if(isDead){
			return;
		}
		playerManagerScript.Static.receiveMessagePlayerKillBigBoss(heroId);
		if(bulletCreater1 != null && bulletCreater1.activeSelf){
			bulletCreater1.SendMessage("toStateDead");
		}
		if(bulletCreater2 != null && bulletCreater2.activeSelf){
			bulletCreater2.SendMessage("toStateDead");
		}
		isDead = true;
		currentState = STATE_DEAD;
		// Clears the X and Z tilt so the death clip plays upright with the same facing.
		transform.rotation = Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));
		animator.Play(ani_deadState);
		// Detaching from the parent keeps the dying body in place if the former parent moves or is
		// removed before deadLogic destroys it.
		transform.parent = null;
		GamePassManager.Static.toKillBigBoss();
	}
	

	void changeShader(){
		// Called through Invoke 0.05 s after a hit; it ends the flash and allows the next one.
		isBeAttack = false;
		Transform t = transform.GetChild(0);
		t.GetComponent<Renderer>().material.color = material_normal_Color;
        t.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_normal_Brigness);
	}
	
	public void toForceDead(){ // 不管情况 迅速死亡 
		if(!isDead){
			// Subtracting totalHp brings any HP that is no more than totalHp to zero or below,
			// which hides the HP bar before death runs.
			toHurt(totalHp);
			toStateDead();
		}
	}
	public void setBossHp(GameObject obj){
		bossHp = obj;
	}
	public void loadLevelIni(int level){
		// Record layout: 14 fixed values, then the bullet-1 names, then the bullet-2 names. For
		// example, totals of 2 and 1 read list 1 from positions 14 and 15 and list 2 from position
		// 16.
		string t1 = GameEnemyIniManager.Static.getLevelEnemy("b050", level);
		string[] t2 = t1.Split(',');
		totalHp = float.Parse(t2[INI_HP], CultureInfo.InvariantCulture);
		// Starts at full HP and the slowest action speed, 0.8 × actionSpeedRate; the injury steps
		// later raise it to 1.0 and 1.1 times.
		currentHp = totalHp;
		attackValue1 = float.Parse(t2[INI_ATTACK_1], CultureInfo.InvariantCulture);
		attackValue2 = float.Parse(t2[INI_ATTACK_2], CultureInfo.InvariantCulture);
		bodyAngleX = float.Parse(t2[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse(t2[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		actionSpeedRate = float.Parse(t2[INI_ACTION_RATE], CultureInfo.InvariantCulture);
		currentActionSpeed = 0.8f * actionSpeedRate;
		
		float t3 = float.Parse(t2[INI_BULLET_1_P_X], CultureInfo.InvariantCulture);
		float t4 = float.Parse(t2[INI_BULLET_1_P_Y], CultureInfo.InvariantCulture);
		float t5 = float.Parse(t2[INI_BULLET_1_P_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1 = new Vector3(t3,t4,t5);
		float t6 = float.Parse(t2[INI_BULLET_2_P_X], CultureInfo.InvariantCulture);
		float t7 = float.Parse(t2[INI_BULLET_2_P_Y], CultureInfo.InvariantCulture);
		float t8 = float.Parse(t2[INI_BULLET_2_P_Z], CultureInfo.InvariantCulture);
		bulletCreateVec2 = new Vector3(t6,t7,t8);
		int t9 = int.Parse(t2[INI_BULLET_1_TOTAL]);
		int t10 = int.Parse(t2[INI_BULLET_2_TOTAL]);
		ownBulletIndexList1 = new List<int>();
		for(int i = 0; i < t9; i ++){
			ownBulletIndexList1.Add(GameBulletManager.Static.getBulletIndex(t2[14+i]));
		}
		ownBulletIndexList2 = new List<int>();
		for(int i = 0; i < t10; i ++){
			ownBulletIndexList2.Add(GameBulletManager.Static.getBulletIndex(t2[14+t9+i]));
		}
	}
	
}
