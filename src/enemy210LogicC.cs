/*
 * Runs a boss enemy as a state machine driven by animation clips, where each phase ends once its
 * clip's normalizedTime reaches 1. The enemy debuts, tilts to its configured X angle while turning
 * toward the middle player, then loops through attack1, an idle that faces yaw 180, attack2, and
 * an idle that faces the player. Update advances the current state each frame while the game is
 * playing and keeps x inside the road range. Player-bullet triggers and toBigSkillHurt both flash
 * the material, step hpState down at 50% and 20% HP, and enter the dead state at zero.
 * loadLevelIni and setBossHp must run before any damage arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy210LogicC : MonoBehaviour
{
	//冰属性的enemy
	public const int ownFiveElement = 2;
	private const int STATE_WAIT_FOR = 0;//无
	private const int STATE_DEBUT = 1;//出场
	private const int STATE_ATTACK_1 = 2;//攻击1
	private const int STATE_ATTACK_2 = 3;//攻击2
	private const int STATE_STAND_STILL = 5;//原处

	private const int STATE_STAND_STILL_2 = 6;//原处2

	private const int STATE_DEAD = 20;//死亡
	private const int STATE_RECYCLE = 30;//回收了,注意与物理的对象回收有所不同
	private const int STATE_INJURED = 40;//受伤
	private const int STATE_CHECK_BODY_ANGLE_X = 60;//检查身体角度x	


	/// <summary>
	/// These hashes are compared against shortNameHash, so each string must match an animator state
	/// name exactly, or the matching *Logic method never leaves its state.
	/// </summary>
	private int ani_debutState = Animator.StringToHash("debut");
	private int ani_idleState = Animator.StringToHash("idle");
	private int ani_attackState1 = Animator.StringToHash("attack1");
	private int ani_attackState2 = Animator.StringToHash("attack2");
	private int ani_deadState = Animator.StringToHash("dead");
	private int ani_injuredState = Animator.StringToHash("injured");
	
	private int HP_STATE_NORMAL=1;//正常状态
	private int HP_STATE_LOW=2;//低血量状态
	private int HP_STATE_DANGE=3;//危险状态

	/// <summary>
	/// These are field positions in the comma-separated level string. After field 13 come the
	/// bullet names: tTotal1 names for attack1, then tTotal2 names for attack2.
	/// </summary>
	private const int INI_HP=0;
	private const int INI_ATTACK_1=1;
	private const int INI_ATTACK_2=2;
	private const int INI_BODY_ANGLE_X=3;
	private const int INI_REST_ROTATE_SPEED=4;
	private const int INI_ACTION_RATE=5;
	private const int INI_BULLET_1_P_X=6;
	private const int INI_BULLET_1_P_Y=7;
	private const int INI_BULLET_1_P_Z=8;
	private const int INI_BULLET_2_P_X=9;
	private const int INI_BULLET_2_P_Y=10;
	private const int INI_BULLET_2_P_Z=11;
	private const int INI_BULLET_1_TOTAL=12;
	private const int INI_BULLET_2_TOTAL=13;


	private int currentState;
	private int hpState;
	private float currentHp;
	private float totalHp;	
	private Animator animator;
	/// <summary>
	/// Starts at 0.8×actionSpeedRate in loadLevelIni, then becomes 1× at low HP and 1.1× at danger
	/// HP. It feeds the animator speed parameters and scales the turn-time calculation.
	/// </summary>
	public float currentActionSpeed;
	public float actionSpeedRate;

	//---
	private bool isBeAttack;//是否被攻击了
	/// <summary>
	/// Set once, in toStateDead. It makes every later hit, skill and forced death return early.
	/// </summary>
	private bool isDead;//是否死亡
	public float restRotateSpeed;
	public float bodyAngleX;
	private float hpRate;
	//---



	void Start () {
		hpState=HP_STATE_NORMAL;
		isBeAttack=false;
		isDead=false;
		animator=gameObject.GetComponent<Animator>();	
		initOwnShader();
		toStateDebut();	
	}	
	//---
	private void toStateInjured(){
		currentState=STATE_INJURED;
		animator.Play(ani_injuredState);	
		
		animator.SetFloat("injuredSpeed",currentActionSpeed);
	}
	//---
	private void toStateDebut(){
		currentState=STATE_DEBUT;
		animator.Play(ani_debutState);		
	}	
	
	//---
	private float material_normal_Brigness;
	private Color material_normal_Color;
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color;
	//---获取自身的着色器参数
	private void initOwnShader(){
		Transform tChild=transform.GetChild(0);
		material_normal_Color=tChild.GetComponent<Renderer>().material.color;
		material_normal_Brigness=tChild.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		material_beAttack_Color=material_normal_Color;
		material_beAttack_Brigness=4;
		
	}	

	//---		
	void Update () {
		// While the game is paused, neither state logic nor position clamping runs.
		if (!GameStateManager.Static.getIsGamePlaying ()) {
			return;
		}		
		runGameLogic(Time.deltaTime);		
		// The clamp runs after the state logic so the final position each frame stays within the
		// road limits.
		if(transform.position.x<playerManagerScript.getRoadScopeMin()){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
		if(transform.position.x>playerManagerScript.getRoadScopeMax()){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
	}
	
	//---
	private void runGameLogic(float timePassed){
		// Frames with zero elapsed time, such as when the time scale is zero, advance nothing.
		if(timePassed==0){
			return;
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
	//---受伤逻辑
	private void injuredLogic(float timePassed){			
		// The state check comes first because the state info can still describe the previous clip
		// until the animator has updated after Play. Only after that does normalizedTime ≥ 1 mean
		// one full play of this clip.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_injuredState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				toStateStandStill();
			}		
		}
	}
	//---临死阶段
	private void deadLogic(float timePassed){				
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_deadState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				// The object is removed only after the death clip has finished once.
				Destroy(gameObject);
			}
		}		
	}
	
	//---
	private void debutLogic(float timePassed){	
		// After the debut finishes, the enemy enters the tilt phase. Injured returns to
		// standStill, and the attacks alternate through the two idle states.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_debutState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				toStateCheckBodyAngleX();
			}		
		}		
	}

	
	//---
	private void attack1Logic(float timePassed){		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_attackState1){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				toStateStandStill2();
			}		
		}		
	}
	//---
	private void attack2Logic(float timePassed){		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_attackState2){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				toStateStandStill();
			}		
		}		
	}	
	
	//---
	private void standStillLogic(float timePassed){
		// Turns toward the middle player. time is the yaw difference divided by restRotateSpeed,
		// times currentActionSpeed. For example, a 90° difference, speed 180 and action speed 1
		// give 0.5 s, so a 0.02 s frame lerps 4% of the way, which eases in.
		Vector3 playerOriginalPos=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion tQYTarget=DalmebexMathTools.Static.getQuaternion(playerOriginalPos-transform.position);
		float toY=tQYTarget.eulerAngles.y;	
		float time=Mathf.Abs(toY-transform.rotation.eulerAngles.y)/restRotateSpeed*currentActionSpeed;
		transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,toY,0)),timePassed/time);
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				toStateAttack1();
			}		
		}		
	}

	private void standStill2Logic(float timePassed){
		// Unlike standStill, this idle turns to a fixed world yaw of 180 and then leads into
		// attack2 rather than attack1.
		float toY=180;		
		float time=Mathf.Abs(toY-transform.rotation.eulerAngles.y)/restRotateSpeed*currentActionSpeed;
		transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,toY,0)),timePassed/time);
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				toStateAttack2();
			}		
		}		
	}	
	
	//---
	private void checkBodyAngleXLogic(float timePassed){	
		// The pitch grows with the idle clip's progress. With bodyAngleX 20 at normalizedTime 0.5,
		// the tilt is 10°. It reaches the full angle when the clip ends and attack1 starts.
		float currentBodyAngleX=bodyAngleX*animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		transform.rotation=Quaternion.Euler(new Vector3(currentBodyAngleX,transform.eulerAngles.y,transform.eulerAngles.z));
		
		Vector3 playerOriginalPos=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion tQYTarget=DalmebexMathTools.Static.getQuaternion(playerOriginalPos-transform.position);
		float toY=tQYTarget.eulerAngles.y;	
		float time=Mathf.Abs(toY-transform.rotation.eulerAngles.y)/restRotateSpeed*currentActionSpeed;
		// Reuses the X just set, so the turn toward the player keeps the tilt.
		transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x,toY,0)),timePassed/time);
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				toStateAttack1();
			}		
		}	
	}
	//---
	private void toStateAttack1(){
		currentState=STATE_ATTACK_1;
		animator.Play(ani_attackState1);	
		// The speed parameter names must exist in the animator controller for currentActionSpeed
		// to affect playback.
		animator.SetFloat("attackSpeed",currentActionSpeed);
	}
	//---
	private void toStateAttack2(){
		currentState=STATE_ATTACK_2;
		animator.Play(ani_attackState2);	
		animator.SetFloat("attackSpeed",currentActionSpeed);
	}	
	//---
	private void toStateStandStill(){
		currentState=STATE_STAND_STILL;
		animator.Play(ani_idleState);	
		
		animator.SetFloat("idleSpeed",currentActionSpeed);
	}	

	private void toStateStandStill2(){
		currentState=STATE_STAND_STILL_2;
		animator.Play(ani_idleState);	
		
		animator.SetFloat("idleSpeed",currentActionSpeed);
	}	
	//---
	private void toStateCheckBodyAngleX(){
		currentState=STATE_CHECK_BODY_ANGLE_X;
		animator.Play(ani_idleState);	
		animator.SetFloat("idleSpeed",currentActionSpeed);
	}	
	
	//---
	private GameObject bulletCreater1;
	public Vector3 bulletCreateVec1;
	private int ownBulletIndex1;
	private List<int> ownBulletIndexList1;
	private float attackValue1;
	
	public Vector3 bulletCreateVec2;
	private int ownBulletIndex2;
	private List<int> ownBulletIndexList2;
	private GameObject bulletCreater2;
	private float attackValue2;
	
	//---

	private void toAttack2(){		
		// Random.Range with int arguments excludes the maximum, so any list entry can be chosen.
		// An empty list yields index 0, and indexing it throws. The returned object is kept so
		// toStateDead can end it.
		int tIndex=Random.Range(0,ownBulletIndexList2.Count);		
		bulletCreater2=EnemyBulletCreator.Static.toCreateBullet(gameObject,bulletCreateVec2,ownBulletIndexList2[tIndex],attackValue2,2);
	}
	
	private void toAttack1(){	
		int tIndex=Random.Range(0,ownBulletIndexList1.Count);
		bulletCreater1=EnemyBulletCreator.Static.toCreateBullet(gameObject,bulletCreateVec1,ownBulletIndexList1[tIndex],attackValue1,2);		
	}
		
	//---	
	private void toCreaterEffectHit(Collider other){
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);	
	}
	//---
	private void toCreaterEffectSmite(Collider other){
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);		
	}
	//---
	private void toCreaterEffectDead(Collider other){
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);	
	}


	//--------------

	//-----接受消息
	//---大boss使用的技能伤害处理
	public void toBigSkillHurt(float valueP){
		if(isDead){
			return;
		}			
		toHurt(valueP);
		if(currentHp>0){
			if(!isBeAttack){
				isBeAttack=true;				
				Transform tChild=transform.GetChild(0);
				tChild.GetComponent<Renderer>().material.color=material_beAttack_Color;
				tChild.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);


				// Restores the normal material after 0.05 s. The call is looked up by method name,
				// so renaming changeShader breaks it.
				Invoke("changeShader",0.05f);
			}
			if(hpState==HP_STATE_NORMAL){
				if(currentHp<totalHp*0.5f){
					hpState=HP_STATE_LOW;
					currentActionSpeed=1*actionSpeedRate;
					toStateInjured();
				}
			}else if(hpState==HP_STATE_LOW){
				if(currentHp<totalHp*0.2f){
					hpState=HP_STATE_DANGE;
					currentActionSpeed=1.1f*actionSpeedRate;
					toStateInjured();
				}
			}	
		}else{
			// The killing hit flashes without checking isBeAttack, then dies.
			Transform tChild=transform.GetChild(0);
			tChild.GetComponent<Renderer>().material.color=material_beAttack_Color;
			tChild.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);


			Invoke("changeShader",0.05f);
			toStateDead();
		}
	}
	//---受伤使用
	public void toHurt(float valueP){
		// HP is not clamped and can go negative. The bar receives the remaining fraction, for
		// example 250/1000 = 0.25, and is hidden at or below zero. bossHp must have been set with
		// setBossHp.
		currentHp-=valueP;		
		if (currentHp <=0) {
			bossHp.SendMessage("setIsBossShow",false);			
		} else {
			bossHp.SendMessage("setBossPercent",((float)currentHp/(float)totalHp));
		}	
	}
	//---	
	private int heroId;
	public void setHeroId(int valueP){
		heroId=valueP;
	}
	//------受击逻辑

	void OnTriggerEnter(Collider other) {
		if(isDead){
			return;
		}
		// Any tag containing this substring counts. currentHp is read only after the collider
		// manager call, so any damage it applies counts for this hit.
		if (other.tag.Contains("playerBullet")) {
			PlayerBulletColliderManager.Static.toHandleBossCollider (other, gameObject);
			if (currentHp > 0) {
				if(!isBeAttack){
					isBeAttack=true;					
					Transform tChild=transform.GetChild(0);
					tChild.GetComponent<Renderer>().material.color=material_beAttack_Color;
					tChild.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);


					Invoke("changeShader",0.05f);
				}				
				if(hpState==HP_STATE_NORMAL){
					if(currentHp<totalHp*0.5f){
						hpState=HP_STATE_LOW;
						currentActionSpeed=1*actionSpeedRate;
						toStateInjured();
						toCreaterEffectSmite(other);
					}else{
						toCreaterEffectHit(other);
					}
				}else if(hpState==HP_STATE_LOW){
					if(currentHp<totalHp*0.2f){
						hpState=HP_STATE_DANGE;
						currentActionSpeed=1.1f*actionSpeedRate;
						toStateInjured();
						toCreaterEffectSmite(other);
					}else{
						toCreaterEffectHit(other);
					}
				}else{
					toCreaterEffectHit(other);
				}			
			} else {
				toCreaterEffectDead(other);
				toStateDead();
			}
		}
		

	}

	//---

	private void toStateDead() {		
		// Both hit paths and toForceDead reach this method, so the guard keeps the kill from being
		// reported twice.
		if(isDead){
			return;
		}
		playerManagerScript.Static.receiveMessagePlayerKillBigBoss(heroId);				
		// Only bullet creators that are still active are told to die, so finished ones are not
		// messaged.
		if(bulletCreater1!=null && bulletCreater1.activeSelf){			
			bulletCreater1.SendMessage("toStateDead");			
		}
		if(bulletCreater2!=null && bulletCreater2.activeSelf){		
			bulletCreater2.SendMessage("toStateDead");			
		}		
		isDead=true;
		currentState=STATE_DEAD;
		// Drops the pitch and roll from the tilt so the death clip starts upright. The enemy is
		// then detached from its parent, so the parent no longer moves it.
		transform.rotation=Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));
		animator.Play(ani_deadState);	
		transform.parent=null;
		GamePassManager.Static.toKillBigBoss();				
	}
	//---改变着色器
	private void changeShader() {
		isBeAttack=false;

		Transform tChild=transform.GetChild(0);
		tChild.GetComponent<Renderer>().material.color=material_normal_Color;
		tChild.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}
	
	/// <summary>
	/// toHurt(totalHp) always drives HP to zero or below and hides the bar before the death state
	/// starts.
	/// </summary>
	public void toForceDead(){
		if(!isDead){
			toHurt(totalHp);
			toStateDead();
		}		
	}
	//--
	private GameObject bossHp;
	public void setBossHp(GameObject obj){
		bossHp=obj;
	}	
	//0:hp
	//1:attack1
	//2:ttack2
	//3:bodyAngleX
	//4:rest rotate speed
	//5:action rate	
	//6:bullet1 position.x
	//7:bullet1 position.y
	//8:bullet1 position.z
	//9:bullet2 position.x
	//10:bullet2 position.y
	//11:bullet2 position.z
	//12:totalBulletIndex1
	//13:totalBulletIndex2
	//14:bulletIndex1
	
	
	//并引入对应的enemy bullet
	public void loadLevelIni(int level){		
		// The string is split on commas with invariant-culture float parsing, so decimals use a
		// dot. Missing fields make indexing throw.
		string tIni=GameEnemyIniManager.Static.getLevelEnemy("b210",level);
		string[] tIniArray=tIni.Split(new char[]{','});
		totalHp=float.Parse(tIniArray[INI_HP], CultureInfo.InvariantCulture);
		currentHp=totalHp;	
		attackValue1=float.Parse(tIniArray[INI_ATTACK_1], CultureInfo.InvariantCulture);		
		attackValue2=float.Parse(tIniArray[INI_ATTACK_2], CultureInfo.InvariantCulture);		
		bodyAngleX=float.Parse(tIniArray[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		restRotateSpeed=float.Parse(tIniArray[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		actionSpeedRate=float.Parse(tIniArray[INI_ACTION_RATE], CultureInfo.InvariantCulture);
		// The enemy starts at 80% of the configured action rate and speeds up as hpState drops.
		currentActionSpeed=0.8f*actionSpeedRate;
		float tX=float.Parse(tIniArray[INI_BULLET_1_P_X], CultureInfo.InvariantCulture);
		float tY=float.Parse(tIniArray[INI_BULLET_1_P_Y], CultureInfo.InvariantCulture);
		float tZ=float.Parse(tIniArray[INI_BULLET_1_P_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1=new Vector3(tX,tY,tZ);
		
		float tX2=float.Parse(tIniArray[INI_BULLET_2_P_X], CultureInfo.InvariantCulture);
		float tY2=float.Parse(tIniArray[INI_BULLET_2_P_Y], CultureInfo.InvariantCulture);
		float tZ2=float.Parse(tIniArray[INI_BULLET_2_P_Z], CultureInfo.InvariantCulture);
		bulletCreateVec2=new Vector3(tX2,tY2,tZ2);
		
		int tTotal1=int.Parse(tIniArray[INI_BULLET_1_TOTAL]);	
		int tTotal2=int.Parse(tIniArray[INI_BULLET_2_TOTAL]);	

		ownBulletIndexList1=new List<int>();			
		for(int i=0;i<tTotal1;i++){			
			ownBulletIndexList1.Add(
				GameBulletManager.Static.getBulletIndex(
					tIniArray[(INI_BULLET_2_TOTAL+1)+i]));
		}		
		
		ownBulletIndexList2=new List<int>();			
		for(int i=0;i<tTotal2;i++){			
			ownBulletIndexList2.Add(
				GameBulletManager.Static.getBulletIndex(
					tIniArray[(INI_BULLET_2_TOTAL+1)+tTotal1+i]));
		}						
	}
}
