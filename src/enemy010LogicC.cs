/*
 * Runs a boss enemy as a state machine that is advanced each frame and driven by its Animator.
 * Each state plays a clip and waits until that clip's normalized time reaches 1 before moving on.
 * After the debut the boss loops through idle (tilting and facing the middle player), attack1,
 * idle (turning to y=180), attack2, then idle facing the player again. Player bullets and the big
 * skill lower its HP: crossing 50% and then 20% speeds up its actions and plays an injured clip,
 * and reaching zero plays the death clip, after which the object is destroyed. Before any damage,
 * loadLevelIni must fill in the stats and setBossHp must link the HP bar.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;


public class enemy010LogicC : MonoBehaviour {

	/// <summary>
	/// Animator state hashes are computed once, so the per-frame checks compare ints rather than
	/// hashing strings.
	/// </summary>
	int ani_debutState = Animator.StringToHash ("debut");
	int ani_idleState = Animator.StringToHash ("idle");
	int ani_attackState1 = Animator.StringToHash ("attack1");
	int ani_attackState2 = Animator.StringToHash ("attack2");
	int ani_deadState = Animator.StringToHash ("dead");
	int ani_injuredState = Animator.StringToHash ("injured");

	public const int ownFiveElement = 1;//其对应的5行属性  金木水火土 -> 0,1,2,3,4

	private const int STATE_WAIT_FOR = 0;
	private const int STATE_DEBUT = 1;
	private const int STATE_ATTACK_1 = 2;
	private const int STATE_ATTACK_2 = 3;
	private const int STATE_STAND_STILL = 5;
	private const int STATE_STAND_STILL_2 = 6;
	private const int STATE_DEAD = 20;
	private const int STATE_RECYCLE = 30;
	private const int STATE_INJURED = 40;
	private const int STATE_CHECK_BODY_ANGLE_X = 60;
	
	/// <summary>
	/// Starts at 0 (STATE_WAIT_FOR), which runGameLogic ignores, until Start switches to the debut
	/// state.
	/// </summary>
	private int currentState;
	
	 //ini
	private const int INI_HP = 0;
	/// <summary>
	/// Field positions in the comma-separated level string parsed by loadLevelIni; bullet type
	/// names follow from position 14.
	/// </summary>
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
	/// Only moves forward, from NORMAL to LOW to DANGE, so each speed-up happens at most once.
	/// </summary>
	private int hpState;
		private int HP_STATE_NORMAL = 1;
		private int HP_STATE_LOW = 2;
		private int HP_STATE_DANGE = 3;
	
	private float currentHp;
	private float totalHp;//xml.ini 取值
	
	private Animator animator;
	
	public float currentActionSpeed;
	public float actionSpeedRate;//xml.ini读取

	private bool isBeAttack;
	private bool isDead;
	public float restRotateSpeed;//play后右旋转的的速度  及停下后归正的时间  xml.ini
	public float bodyAngleX;//play后的x轴的倾角 xml.ini读取在attack后的状态中进行合理的调整
	private float hpRate;
	
	//子弹相关
	public Vector3 bulletCreateVec1;
	private int ownBulletIndex1;
	private List<int> ownBulletIndexList1;//xml.ini读取  为简便从2做流程上暂定存两个
	private GameObject bulletCreater1;
	private float attackValue1;//xml.ini读取
	
	public Vector3 bulletCreateVec2;
	private int ownBulletIndex2;
	private List<int> ownBulletIndexList2;//xml.ini读取  为简便从2做流程上暂定存两个
	private GameObject bulletCreater2;
	private float attackValue2;//xml.ini读取
	//end 子弹相关
	
	private float material_normal_Brigness;
	private Color material_normal_Color;
	private float material_beAttack_Brigness;
	/// <summary>
	/// Holds the same color as the normal state, so the hit flash comes only from the brightness of
	/// 4.
	/// </summary>
	private Color material_beAttack_Color;
	
	
	
	private int heroId;
	
	private GameObject bossHp;

	// Use this for initialization
	void Start () {
		
		
		hpState = HP_STATE_NORMAL;
		isBeAttack = false;
		isDead = false;
		
		// Animator and shader values must be captured before the first state change, because every
		// transition and hit flash uses them.
		animator = this.gameObject.GetComponent<Animator> ();
		initOwnShader ();
		toStateDebut ();
	}
	
	private void toStateInjured(){
		currentState = STATE_INJURED;
		animator.Play (ani_injuredState);
		animator.SetFloat ("injuredSpeed", currentActionSpeed);
	}
	
	private void toStateDebut(){
		currentState = STATE_DEBUT;
				    animator.Play (ani_debutState);
	}
	
	private void initOwnShader(){
		Transform tempObj = this.transform.GetChild (0);
		material_normal_Color = tempObj.GetComponent<Renderer> ().material.color;
		material_normal_Brigness = tempObj.GetComponent<Renderer> ().material.GetFloat("_V_CW_IBL_Intensity");
		
		material_beAttack_Color = material_normal_Color;
		material_beAttack_Brigness = 4;
		
	}
	// Update is called once per frame
	void Update () {

		// While the game is not playing, no state logic runs, so clips that finish during a pause
		// are only acted on once play resumes.
		if (!GameStateManager.Static.getIsGamePlaying ()) {
			return;
		}
		
		runGameLogic (Time.deltaTime);
		
		// Clamping runs after the state logic, so any rotation or position change this frame still
		// ends with x inside the road range.
		if (this.transform.position.x<playerManagerScript.getRoadScopeMin()){
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin(),this.transform.position.y,this.transform.position.z);
		}
		if (this.transform.position.x>playerManagerScript.getRoadScopeMax()){
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax(),this.transform.position.y,this.transform.position.z);
		}
	}
	
	private void runGameLogic(float timePassed){
		// A zero time step skips the frame entirely, which also keeps the rotation lerps from
		// getting a zero factor.
		if (timePassed==0){
			return;
		}
		
		switch (currentState){
			case STATE_DEBUT:
				debutLogic (timePassed);
			    break;
			case STATE_STAND_STILL:
				standStillLogic(timePassed);//归位
				break;
			case STATE_STAND_STILL_2:
				standStill2Logic(timePassed);//归位到面向y=180
				break;
			case STATE_CHECK_BODY_ANGLE_X:
				checkBodyAngleXLogic (timePassed);//attack2state后的校正
				break;
			case STATE_ATTACK_1:
				attack1Logic (timePassed);
				break;
			case STATE_ATTACK_2:
				attack2Logic (timePassed);
				break;

			case STATE_DEAD:
				deadLogic(timePassed);
				break;
			case STATE_INJURED:
				injuredLogic(timePassed);
				break;
			default:
				break;
				
		}
	}
	
	private void injuredLogic(float timePassed){
		// Checking the state hash first ensures that, right after Play, a normalizedTime left over
		// from the previous clip is not read as the new clip already being finished.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_injuredState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				toStateStandStill();
				
			}
			
		} 
	}
	
	
	
	
	private void deadLogic(float timePassed){
		
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_deadState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				// The object is removed only once the death clip has fully played.
				Destroy (this.gameObject);
			}
			
		} 
	}
	
	
	
	
	
	private void debutLogic(float timePassed){

		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_debutState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				//倾角修正logic2  其不同于the other logic;

				toStateCheckBodyAngleX();
				
				
			}
			
		} 
	}
	
	private void attack1Logic(float timePassed){
		
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_attackState1) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				//归位到翻盖后piont 向上右的 位置
				toStateStandStill2();
				
			}
			
		} 
	}
	
	private void attack2Logic(float timePassed){
		
		
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_attackState2) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				//归位到倾角修正logic
				toStateStandStill();
				
				
			}
			
		} 	
		
		
		
	}
	
	private void standStillLogic(float timePassed){
		
		// Turns toward the middle player at the fixed tilt bodyAngleX. Example: a 90° gap with
		// restRotateSpeed 180 and speed 1 gives timeU 0.5, and a 0.02 s frame lerps 4% of the way.
		// Because timeU shrinks as the gap closes, each frame closes a larger share. The gap is
		// taken from raw Euler y values, so 350 and 10 count as 340.
		Vector3 middlePlayerVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();
		Quaternion tempQua = DalmebexMathTools.Static.getQuaternion (middlePlayerVec - this.transform.position);
		float angleValueY = tempQua.eulerAngles.y;
		float timeU = Mathf.Abs (angleValueY - this.transform.rotation.eulerAngles.y)/restRotateSpeed*currentActionSpeed;
		this.transform.rotation = Quaternion.Lerp (this.transform.rotation, Quaternion.Euler (new Vector3 (bodyAngleX, angleValueY, 0)), timePassed / timeU); 
		
		
		// When the idle clip ends, the cycle starts again with attack1.
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				toStateAttack1();
				
			}
			
		} 		
		
	}
	
	private void standStill2Logic(float timePassed){
		
		// Same timed lerp as standStillLogic, but toward a fixed y of 180 instead of the player's
		// direction.
		float angleValueY = 180;
		float timeU = Mathf.Abs (angleValueY - this.transform.rotation.eulerAngles.y)/restRotateSpeed*currentActionSpeed;
		this.transform.rotation = Quaternion.Lerp (this.transform.rotation, Quaternion.Euler (new Vector3 (bodyAngleX, angleValueY, 0)), timePassed / timeU); 
		
		
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				toStateAttack2();
				
			}
			
		} 		
		
	}
	
	private void checkBodyAngleXLogic (float timePassed){
		//x转向为bodyAngleX经由idlestate
		float valueXX = bodyAngleX * animator.GetCurrentAnimatorStateInfo (0).normalizedTime;
		this.transform.rotation = Quaternion.Euler (new Vector3 (valueXX,  this.transform.eulerAngles.y,  this.transform.eulerAngles.z));
		//checkLogic 
		Vector3 middlePlayerVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();
		Quaternion tempQua = DalmebexMathTools.Static.getQuaternion (middlePlayerVec - this.transform.position);
		float angleValueY = tempQua.eulerAngles.y;
		float timeU = Mathf.Abs (angleValueY - this.transform.rotation.eulerAngles.y)/restRotateSpeed*currentActionSpeed;
		// Keeps the x just set above and only lerps y toward the player, using the same timeU rule
		// as standStillLogic.
		this.transform.rotation = Quaternion.Lerp (this.transform.rotation, Quaternion.Euler (new Vector3 (this.transform.rotation.eulerAngles.x, angleValueY, 0)), timePassed / timeU); 
		
		if (animator.GetCurrentAnimatorStateInfo (0).shortNameHash == ani_idleState) {
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
			
				toStateAttack1();
				
			}
			
		} 			
		
		
	}
	
	private void toStateAttack1(){
		currentState = STATE_ATTACK_1;
		animator.Play(ani_attackState1);
		// The clip speed follows currentActionSpeed, so attacks speed up as the HP state drops.
		this.animator.SetFloat("attackSpeed",currentActionSpeed);
	}
	
	private void toStateAttack2(){
		currentState = STATE_ATTACK_2;
		animator.Play(ani_attackState2);
		this.animator.SetFloat("attackSpeed",currentActionSpeed);
	}
	
	
	private void toStateStandStill(){
		currentState = STATE_STAND_STILL;
		
		this.animator.Play(ani_idleState);
		this.animator.SetFloat("idleSpeed",currentActionSpeed);
		
	}
	
	private void toStateStandStill2(){
		currentState = STATE_STAND_STILL_2;
		
		this.animator.Play(ani_idleState);
		this.animator.SetFloat("idleSpeed",currentActionSpeed);
		
	}
	
	private void toStateCheckBodyAngleX(){
		currentState = STATE_CHECK_BODY_ANGLE_X;						
		this.animator.Play(ani_idleState);
		this.animator.SetFloat("idleSpeed",currentActionSpeed);
	}
	
	private void toAttack2(){
		// Picks a bullet type at random from list 2; the upper bound of Random.Range is exclusive
		// for ints. Keeping the returned creator lets toStateDead stop it.
		int randomIndex = Random.Range (0, ownBulletIndexList2.Count);
		bulletCreater2 = EnemyBulletCreator.Static.toCreateBullet (this.gameObject,bulletCreateVec2,ownBulletIndexList2[randomIndex],attackValue2,1);
	}
	
	private void toAttack1(){
		int randomIndex = Random.Range (0, ownBulletIndexList1.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet (this.gameObject,bulletCreateVec1,ownBulletIndexList1[randomIndex],attackValue1,1);
	}
	//---end state running function
	
	
	private void toCreaterEffectHit(Collider other){
			GameEffectCreator.Static.toCreateEffectHit (other.transform.position);
	}
	
	private void toCreaterEffectSmite(Collider other){
			GameEffectCreator.Static.toCreateEffectSmite (other.transform.position);
	}
	
	private void toCreaterEffectDead(Collider other){
			GameEffectCreator.Static.toCreateEffectSmite (other.transform.position);
	}
	
	//被玩家解放通过扇面子弹时
	public void toBigSkillHurt(float valueP){
		
		// Once dead, later big-skill hits are ignored, so HP and the death notices are not applied
		// twice.
		if (isDead){
			return;
		}
		this.toHurt (valueP);
		if (currentHp > 0) {
			// isBeAttack blocks a second flash until changeShader resets it 0.05 s later, so
			// repeated hits do not pile up Invoke calls.
			if (!isBeAttack) {
				isBeAttack = true;
				Transform tempObj = this.transform.GetChild (0);
				tempObj.GetComponent<Renderer> ().material.color = material_beAttack_Color;
				tempObj.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness); 
				this.Invoke ("changeShader", 0.05f);
			}
			
			
			
			// Only one threshold is tested per hit. A single hit from 60% down to 10% only sets
			// LOW; the next hit sets DANGE. Example with totalHp 1000: below 500 the speed becomes
			// 1.0×actionSpeedRate, and below 200 it becomes 1.1×.
			if (hpState == HP_STATE_NORMAL) {
				if (currentHp < totalHp * 0.5f) {
					//射击速度变快(与姿态运动)
					hpState = HP_STATE_LOW;
					currentActionSpeed = 1*actionSpeedRate;
					toStateInjured ();
				}
				
			} else if (hpState == HP_STATE_LOW) {
				if (currentHp < totalHp * 0.2f) {
					hpState = HP_STATE_DANGE;
					//射击位置变化,速度变更快
					currentActionSpeed = 1.1f*actionSpeedRate;
					toStateInjured ();
				}
				
			}
			
			
		} else {
			// A killing blow still flashes before the death state starts.
			Transform tempObj = this.transform.GetChild (0);
			tempObj.GetComponent<Renderer> ().material.color = material_beAttack_Color;
			tempObj.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness); 
			this.Invoke ("changeShader", 0.05f);
			
			toStateDead ();
		}
	}
	
	public void toHurt(float valueP){
		// bossHp must already be set by setBossHp, because both branches send it a message. When
		// the boss is alive the bar gets the HP ratio; at zero or below the bar is hidden.
		currentHp -= valueP;
		if (currentHp<=0){
			this.bossHp.SendMessage("setIsBossShow",false);
		}else{
			this.bossHp.SendMessage("setBossPercent",currentHp/totalHp);
		}
	}
	
	public void setHeroId (int valueP){
		heroId = valueP;
	}
		
	
	private void OnTriggerEnter(Collider other) {
		if (isDead) {
			return;
		}
		// currentHp is read after the bullet handler runs, so the checks below see HP after any
		// change that handler made.
		if (other.tag.Contains ("playerBullet")) {
			PlayerBulletColliderManager.Static.toHandleBossCollider(other,this.gameObject);
			if (currentHp > 0) {
				if (!isBeAttack) {
					isBeAttack = true;
					Transform tempObj = this.transform.GetChild (0);
					tempObj.GetComponent<Renderer> ().material.color = material_beAttack_Color;
					tempObj.GetComponent<Renderer> ().material.SetFloat ("_V_CW_IBL_Intensity", material_beAttack_Brigness); 
					this.Invoke ("changeShader", 0.05f);
				}
				

					
				// Crossing a threshold spawns the smite effect and plays the injured clip;
				// otherwise it spawns the normal hit effect.
				if (hpState == HP_STATE_NORMAL) {
					if (currentHp < totalHp * 0.5f) {
						//射击速度变快(与姿态运动)
						hpState = HP_STATE_LOW;
						currentActionSpeed = 1f*actionSpeedRate;
						toStateInjured ();
						toCreaterEffectSmite(other);
					} else {
						toCreaterEffectHit(other);
					}

				} else if (hpState == HP_STATE_LOW) {
					if (currentHp < totalHp * 0.2f) {
						hpState = HP_STATE_DANGE;
						//射击位置变化,速度变更快
						currentActionSpeed = 1.1f*actionSpeedRate;
						toStateInjured ();
						toCreaterEffectSmite(other);
					} else {
					   toCreaterEffectHit(other);
					}

				} else {
					toCreaterEffectHit(other);
				}

				
			} else {

					toCreaterEffectDead(other);

					toStateDead ();

			
			}
		}
		
	}
	
	private void toStateDead(){
		// The guard makes this safe to reach from both damage paths and from toForceDead without
		// repeating the kill notices.
		if (isDead) {
			return;
		}
		
		playerManagerScript.Static.receiveMessagePlayerKillBigBoss (heroId);
		
		// Active bullet creators started by the attacks are told to die along with the boss.
		if (bulletCreater1!=null && bulletCreater1.activeSelf){
			bulletCreater1.SendMessage("toStateDead");
		}
		if (bulletCreater2!=null && bulletCreater2.activeSelf){
			bulletCreater2.SendMessage("toStateDead");
		}
		
		isDead = true;
		currentState = STATE_DEAD;
		// Clears the x tilt so the death clip plays upright, keeping only the facing direction.
		this.transform.rotation = Quaternion.Euler(new Vector3(0,this.transform.rotation.eulerAngles.y,0));
		animator.Play(ani_deadState);
		// Detaches from its parent so the death clip and the final Destroy act on this object
		// alone.
		this.transform.parent = null;
		
		GamePassManager.Static.toKillBigBoss();
	}

	private void changeShader(){
		// Runs 0.05 s after a hit through Invoke: it restores the normal color and brightness and
		// lets the next hit flash again.
		isBeAttack = false;
		
		Transform tempObj = this.transform.GetChild(0);
		tempObj.GetComponent<Renderer>().material.color = material_normal_Color;
		tempObj.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness); 
		
	}
	
	//end被玩家解放通过扇面子弹时
	//=======player 通过大招 
	
	public void toForceDead(){
		
		if (!isDead){
			// HP never goes above totalHp, so this brings it to zero or below and hides the boss
			// bar before the death state.
			toHurt(totalHp);
			toStateDead();
		}
		
	}
	
	public void setBossHp(GameObject obj){
		this.bossHp = obj;
	}
	
	public void loadLevelIni(int level){
		string tempLevelIni = GameEnemyIniManager.Static.getLevelEnemy ("b010", level);
		// Fields 0 to 13 are fixed stats; list 1 names start at 14 and list 2 names come right
		// after. Example: totals 2 and 1 put list 1 at 14 and 15, and list 2 at 16.
		string[] tempIniArr = tempLevelIni.Split (new char[]{ ',' });
		//hp
		this.totalHp = float.Parse (tempIniArr [INI_HP], CultureInfo.InvariantCulture);
		this.currentHp = this.totalHp;
		//attack
		this.attackValue1 = float.Parse (tempIniArr [INI_ATTACK_1], CultureInfo.InvariantCulture);
		this.attackValue2 = float.Parse (tempIniArr [INI_ATTACK_2], CultureInfo.InvariantCulture);

		this.bodyAngleX = float.Parse (tempIniArr [INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		this.restRotateSpeed = float.Parse (tempIniArr [INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		this.actionSpeedRate = float.Parse (tempIniArr [INI_ACTION_RATE], CultureInfo.InvariantCulture);
		// Starts at 0.8×actionSpeedRate; the HP thresholds later raise it to 1.0× and then 1.1×.
		this.currentActionSpeed = 0.8f * actionSpeedRate;
		
		
		//bullets 子弹起始位置
		float bullet1X = float.Parse (tempIniArr [INI_BULLET_1_P_X], CultureInfo.InvariantCulture);
		float bullet1Y = float.Parse (tempIniArr [INI_BULLET_1_P_Y], CultureInfo.InvariantCulture);
		float bullet1Z = float.Parse (tempIniArr [INI_BULLET_1_P_Z], CultureInfo.InvariantCulture);
		this.bulletCreateVec1 = new Vector3 (bullet1X, bullet1Y, bullet1Z);
		//bullets起始位置
		float bullet2X = float.Parse (tempIniArr [INI_BULLET_2_P_X], CultureInfo.InvariantCulture);
		float bullet2Y = float.Parse (tempIniArr [INI_BULLET_2_P_Y], CultureInfo.InvariantCulture);
		float bullet2Z = float.Parse (tempIniArr [INI_BULLET_2_P_Z], CultureInfo.InvariantCulture);
		this.bulletCreateVec2 = new Vector3 (bullet2X, bullet2Y, bullet2Z);
		//子弹种类
		int totalBullet1 = int.Parse (tempIniArr[INI_BULLET_1_TOTAL]);
		int totalBullet2 = int.Parse (tempIniArr[INI_BULLET_2_TOTAL]);

		this.ownBulletIndexList1 = new List<int>();
		for (int i=0;i<totalBullet1;++i){
			this.ownBulletIndexList1.Add (GameBulletManager.Static.getBulletIndex(tempIniArr[14+i]));
		}
		this.ownBulletIndexList2 = new List<int>();
		for (int i=0;i<totalBullet2;++i){
			// The offset skips the list 1 names, so the counts must match the number of names in
			// the string or the lookups index past it.
			this.ownBulletIndexList2.Add (GameBulletManager.Static.getBulletIndex(tempIniArr[14+totalBullet1+i]));
		}

	}
	
	
}
