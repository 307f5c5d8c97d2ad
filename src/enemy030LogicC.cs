/*
 * Runs one boss enemy as a state machine. It plays an entry animation, turns to face the middle
 * player, then loops idle, attack1, a second idle facing world yaw 180, attack2, and back, with
 * each step advancing once its clip finishes. Update drives the current state only while the game
 * is playing, then keeps the boss's x inside the road bounds. Player bullets (through
 * OnTriggerEnter) and toBigSkillHurt lower health, which can switch speed tiers, play an injured
 * clip or kill the boss. loadLevelIni supplies health, turn speed and bullet lists, and setBossHp
 * supplies the health bar object that toHurt messages.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy030LogicC : MonoBehaviour {
	public const int ownFiveElement=4;//当前元素编号
	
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
	/// Field positions in the comma-separated level row read by loadLevelIni. The two bullet-name
	/// lists follow after position 13.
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
	/// Holds one of the STATE_ constants and picks the per-frame handler in runGameLogic.
	/// </summary>
	private int currentState;
	
	#region 记录血量、状态的参数
	/// <summary>
	/// Moves NORMAL to LOW to DANGE as health falls. It never moves back, so each tier change and
	/// its injured clip happens once.
	/// </summary>
	private int hpState;//1
	private float currentHp;
	private float totalHp;
	#endregion
	
	private Animator animator;
	private int ani_debutState = Animator.StringToHash("debut");
	private int ani_idleState = Animator.StringToHash("idle");
	private int ani_attackState1 = Animator.StringToHash("attack1");
	private int ani_attackState2 = Animator.StringToHash("attack2");
	private int ani_deadState = Animator.StringToHash("dead");
	private int ani_injuredState = Animator.StringToHash("injured");
	
	#region 行为相关的参数
	/// <summary>
	/// Multiplies the animator speed parameters and the turn duration. It is 0.8, 1.0 or 1.1 times
	/// actionSpeedRate depending on the health tier.
	/// </summary>
	public float currentActionSpeed;
	public float actionSpeedRate;
	
	private int HP_STATE_NORMAL = 1;
	private int HP_STATE_LOW = 2;
	private int HP_STATE_DANGE = 3;
	
	/// <summary>
	/// True while the hit flash is showing, so further hits in that 0.05 s window do not restart
	/// the flash.
	/// </summary>
	private bool isBeAttack;
	private bool isDead;
	
	public float restRotateSpeed;//休息转体的转速,由ini表配置
	public float bodyAngleX;//怪物当前身体X轴角度，由ini表配置
	private float hpRate;//当前血量余额比例
	#endregion
	
	#region 子弹创建相关的参数
	//小怪攻击点和子弹相关的变量
	public Vector3 bulletCreateVec1;
	private int ownBulletIndex1;
	private List<int> ownBulletIndexList1;
	/// <summary>
	/// Keeps the most recently fired bullet objects so toStateDead can tell any still-active one to
	/// die with the boss.
	/// </summary>
	private GameObject bulletCreater1 ;
	private float  attackValue1;
	
	public Vector3 bulletCreateVec2;
	private int ownBulletIndex2;
	private List<int> ownBulletIndexList2;
	private GameObject bulletCreater2;
	private float  attackValue2;
	#endregion
	
	#region 受攻击后shader显示的雕刻
	private float material_normal_Brigness;//常态放光强度,IBL强度
	private Color material_normal_Color;//常态颜色
	
	private float material_beAttack_Brigness;//被攻击放光强度,IBL强度
	private Color material_beAttack_Color;//被攻击颜色
	#endregion
	
	private int heroId;
	private GameObject bossHp;
	
	void Start () {
		hpState= HP_STATE_NORMAL;
		isBeAttack=false;
		isDead=false;
		
		animator=gameObject.GetComponent<Animator>();
		
		initOwnShader();
		
		toStateDebut();
	}
	
	void toStateInjured(){
		currentState=STATE_INJURED;
		
		animator.Play(ani_injuredState);
		animator.SetFloat("injuredSpeed",currentActionSpeed);
	}
	
	void toStateDebut(){
		currentState=STATE_DEBUT;
		
		animator.Play(ani_debutState);
	}
	
	void initOwnShader(){
		Transform body=transform.GetChild(0);
		
		material_normal_Color=body.GetComponent<Renderer>().material.color;
		material_normal_Brigness=body.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");

		
		material_beAttack_Color=material_normal_Color;
		material_beAttack_Brigness=4.0f;
	}
	
	
	void Update () {
		if(GameStateManager.Static.getIsGamePlaying()==false){
			return;
		}
	
		runGameLogic(Time.deltaTime);
		
		// The clamp runs after the state logic each frame, so any movement made this frame is
		// pulled back into the road bounds.
		if(transform.position.x<playerManagerScript.getRoadScopeMin()){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
		if(transform.position.x>playerManagerScript.getRoadScopeMax()){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
	}
	
	void runGameLogic( float timePassed){
		// A zero delta, for example when time scale is 0, skips all state logic.
		if(timePassed==0f){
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
	
	void injuredLogic(float timePassed){
		// Matching the clip hash first means a normalizedTime left over from the previous clip is
		// not read before Play takes effect.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_injuredState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1.0f){
				toStateStandStill();
			}
		}
	}
	
	
	void deadLogic(float timePassed){
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_deadState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1.0f){
				// The object is destroyed only after the death clip has played through once.
				Destroy(gameObject);
			}
		}
	}

	void debutLogic(float timePassed){
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_debutState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1.0f){
				toStateCheckBodyAngleX();
			}
		}
	}

	void attack1Logic(float timePassed){
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_attackState1){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1.0f){
				toStateStandStill2();
			}
		}
	}
	
	void attack2Logic(float timePassed){
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_attackState2){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1.0f){
				toStateStandStill();
			}
		}
	}

	void standStillLogic(float timePassed){
		Vector3 vec=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion qua=DalmebexMathTools.Static.getQuaternion(vec-transform.position);
		float bodyY=qua.eulerAngles.y;
		
		// The time to finish the turn grows with the remaining yaw gap. For example, a 90 degree
		// gap, restRotateSpeed 180 and speed 0.8 give 0.4 s, and a 0.02 s frame then lerps 0.05 of
		// the way. The gap uses raw 0–360 euler values, so 350 and 10 count as 340 apart. A zero
		// gap divides to infinity, and Quaternion.Lerp clamps that to 1.
		float timeChange=Mathf.Abs(bodyY-transform.rotation.eulerAngles.y)/restRotateSpeed*currentActionSpeed;
		
		transform.rotation=Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX,bodyY,0)),timePassed/timeChange);
	
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1.0f){
				// Standing still with this handler always leads to attack1, and attack1 in turn
				// always ends in standStill2.
				toStateAttack1();
			}
		}
	}
	
	void standStill2Logic(float timePassed){
		float bodyY=180;//master一致朝向Z负方向
		
		float timeChange=Mathf.Abs(bodyY-transform.rotation.eulerAngles.y)/restRotateSpeed*currentActionSpeed;
		transform.rotation=Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX,bodyY,0)),timePassed/timeChange);
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1.0f){
				// After the fixed 180 yaw idle, attack2 follows, then attack2Logic goes back to
				// the player-facing idle.
				toStateAttack2();
			}
		}
	}
	
	void checkBodyAngleXLogic(float timePassed){
		// Ramps the X tilt with idle progress. With bodyAngleX 20 at normalizedTime 0.5 the tilt
		// is 10, and it reaches the full angle when the clip ends.
		float bodyXValue=bodyAngleX*animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		
		transform.rotation=Quaternion.Euler(new Vector3(bodyXValue,transform.eulerAngles.y,transform.eulerAngles.z));

		Vector3 vec=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion qua=DalmebexMathTools.Static.getQuaternion(vec-transform.position);
		float bodyY=qua.eulerAngles.y;
		
		float timeChange=Mathf.Abs(bodyY-transform.rotation.eulerAngles.y)/restRotateSpeed*currentActionSpeed;
		// Keeps the X tilt just set and turns only the yaw toward the player, with the same turn
		// timing as standStillLogic.
		transform.rotation=Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x,bodyY,0)),timePassed/timeChange);
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1.0f){
				toStateAttack1();
			}
		}
	}
	
	
	void toStateAttack1(){
		currentState=STATE_ATTACK_1;
		animator.Play(ani_attackState1);
		animator.SetFloat("attackSpeed",currentActionSpeed);
	}
	void toStateAttack2(){
		currentState=STATE_ATTACK_2;
		animator.Play(ani_attackState2);
		animator.SetFloat("attackSpeed",currentActionSpeed);
	}
	
	
	void toStateStandStill(){
		currentState=STATE_STAND_STILL;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",currentActionSpeed);
	}
	void toStateStandStill2(){
		currentState=STATE_STAND_STILL_2;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",currentActionSpeed);
	}
	
	void toStateCheckBodyAngleX(){
		currentState=STATE_CHECK_BODY_ANGLE_X;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",currentActionSpeed);
	}
	
	void toAttack2(){
		// Random.Range with ints excludes the maximum, so any configured bullet in the list can be
		// picked.
		int bulletIndex=Random.Range(0,ownBulletIndexList2.Count);
		bulletCreater2=EnemyBulletCreator.Static.toCreateBullet(gameObject,
			bulletCreateVec2,ownBulletIndexList2[bulletIndex],attackValue2,ownFiveElement);
	}
	
	void toAttack1(){
		int bulletIndex=Random.Range(0,ownBulletIndexList1.Count);
		bulletCreater1=EnemyBulletCreator.Static.toCreateBullet(gameObject,
			bulletCreateVec1,ownBulletIndexList1[bulletIndex],attackValue1,ownFiveElement);
	}
	void toCreaterEffectHit(Collider other){
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	void toCreaterEffectSmite(Collider other){
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}
	
	void  toCreaterEffectDead(Collider other){
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}
	
	public void toBigSkillHurt(float valueP){
		if(isDead){
			return;
		}
		
		//如被攻击，血量判断逻辑，由于是碰撞产生，此时不做效果处理
		toHurt(valueP);
		if(currentHp>0){
			//当前怪物未死亡
			if(isBeAttack==false){
				//经过碰撞检查，怪物未被攻击
				isBeAttack=true;//怪物被攻击状态
				//改shader和颜色
				Transform body=transform.GetChild(0);
				body.GetComponent<Renderer>().material.color=material_beAttack_Color;
				body.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity"
				,material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
			}
			//处理血量判断和状态逻辑
			if(hpState==HP_STATE_NORMAL){
				// With totalHp 1000, health below 500 enters LOW at 1.0 times the rate, and below
				// 200 enters DANGE at 1.1 times the rate. Only one tier step happens per hit, so a
				// drop from 600 to 100 reaches LOW now and DANGE on the next hit.
				if(currentHp<totalHp*0.5f){
					hpState=HP_STATE_LOW;
					currentActionSpeed=1.0f*actionSpeedRate;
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
			//当前怪物死亡
			Transform body=transform.GetChild(0);
			body.GetComponent<Renderer>().material.color=material_beAttack_Color;
			body.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity"
			,material_beAttack_Brigness);
			Invoke("changeShader",0.05f);
			// The death branch still flashes, but changeShader runs while the death clip plays.
			toStateDead();
		}
	}
	public void toHurt(float valueP){
		currentHp-=valueP;
		if(currentHp<=0){
			// At zero or below the health bar is hidden. Otherwise it gets the remaining fraction,
			// for example 300 out of 1000 gives 0.3.
			bossHp.SendMessage("setIsBossShow",false);
		}else{
			bossHp.SendMessage("setBossPercent",(currentHp/totalHp));
		}
	}
	
	public void setHeroId(int valueP){
		heroId=valueP;//记录玩家杀死此怪物得分的英雄Id，如是子弹打死，则为子弹英雄ID
	}
	
	void OnTriggerEnter(Collider other){
		if(isDead){
			return;
		}
		// The match is a substring test, so any tag containing playerBullet counts.
		if(other.tag.Contains("playerBullet")){
			//处理碰撞
			PlayerBulletColliderManager.Static.toHandleBossCollider(other,gameObject);
			
			//如被攻击，血量判断逻辑
			if(currentHp>0){
				//当前怪物未死亡
				if(isBeAttack==false){
					//经过碰撞检查，怪物未被攻击
					isBeAttack=true;//怪物被攻击状态
					//改shader和颜色
					Transform body=transform.GetChild(0);
					body.GetComponent<Renderer>().material.color=material_beAttack_Color;
					body.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity"
					,material_beAttack_Brigness);
					Invoke("changeShader",0.05f);
				}
				//处理血量判断和状态逻辑
				if(hpState==HP_STATE_NORMAL){
					if(currentHp<totalHp*0.5f){
						hpState=HP_STATE_LOW;
						currentActionSpeed=1.0f*actionSpeedRate;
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
			}else{
				//当前怪物死亡
				toCreaterEffectDead(other);
				toStateDead();
			}
		}
	}
	
	void toStateDead(){
		// The guard keeps the kill rewards and messages from firing twice when damage and a forced
		// death overlap.
		if(isDead){
			return;
		}
		playerManagerScript.Static.receiveMessagePlayerKillBigBoss(heroId);
		if(bulletCreater1!=null&&bulletCreater1.activeSelf){
			bulletCreater1.SendMessage("toStateDead");//怪物死亡，子弹跟随死亡
		}
		if(bulletCreater2!=null&&bulletCreater2.activeSelf){
			bulletCreater2.SendMessage("toStateDead");//怪物死亡，子弹跟随死亡
		}
		
		isDead=true;
		currentState=STATE_DEAD;
		
		// Clears X and Z rotation so the death clip plays upright, keeping only the yaw.
		transform.rotation=Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));
		animator.Play(ani_deadState);
		
		// Detaching from the parent leaves the corpse in place while its former parent moves on.
		transform.parent=null;
		
		GamePassManager.Static.toKillBigBoss();

	}
	
	void changeShader(){
		// Runs from Invoke after the 0.05 s flash and restores the colour and IBL intensity
		// captured in initOwnShader.
		isBeAttack=false;
		
		Transform body=transform.GetChild(0);
		body.GetComponent<Renderer>().material.color=material_normal_Color;
		body.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity"
				,material_normal_Brigness);
	}
	
	public void toForceDead(){
		if(isDead==false){
			// Subtracting the full totalHp drives health to zero or below, so toHurt hides the
			// health bar before death runs.
			toHurt(totalHp);
			toStateDead();
		}
	}
	
	public void setBossHp(GameObject obj){
		bossHp=obj;
	}
	
	public void loadLevelIni(int level){
		// Reads the b030 row for the level. After the 14 fixed fields come total1 bullet names,
		// then total2 names.
		string[] attr=GameEnemyIniManager.Static.getLevelEnemy("b030",level).Split(',');
		
		totalHp=float.Parse(attr[INI_HP], CultureInfo.InvariantCulture);
		currentHp=totalHp;
		attackValue1=float.Parse(attr[INI_ATTACK_1], CultureInfo.InvariantCulture);
		attackValue2=float.Parse(attr[INI_ATTACK_2], CultureInfo.InvariantCulture);
		
		bodyAngleX=float.Parse(attr[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		restRotateSpeed=float.Parse(attr[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		actionSpeedRate=float.Parse(attr[INI_ACTION_RATE], CultureInfo.InvariantCulture);
		// The starting tier runs at 0.8 times the rate, slower than either damaged tier.
		currentActionSpeed=0.8f*actionSpeedRate;
		
		//枪从左到右（骷髅侧视）
		float BULLET_1_X=float.Parse(attr[INI_BULLET_1_P_X], CultureInfo.InvariantCulture);
		float BULLET_1_Y=float.Parse(attr[INI_BULLET_1_P_Y], CultureInfo.InvariantCulture);
		float BULLET_1_Z=float.Parse(attr[INI_BULLET_1_P_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1=new Vector3(BULLET_1_X,BULLET_1_Y,BULLET_1_Z);
		
		float BULLET_2_X=float.Parse(attr[INI_BULLET_2_P_X], CultureInfo.InvariantCulture);
		float BULLET_2_Y=float.Parse(attr[INI_BULLET_2_P_Y], CultureInfo.InvariantCulture);
		float BULLET_2_Z=float.Parse(attr[INI_BULLET_2_P_Z], CultureInfo.InvariantCulture);
		bulletCreateVec2=new Vector3(BULLET_2_X,BULLET_2_Y,BULLET_2_Z);
		
		int total1=int.Parse(attr[INI_BULLET_1_TOTAL]);
		int total2=int.Parse(attr[INI_BULLET_2_TOTAL]);
		
		ownBulletIndexList1=new List<int>();
		for(int i=0;i<total1;i++){
			// Names for list 1 start at position 14. For example, with total1 2 and total2 1,
			// positions 14 and 15 fill list 1 and position 16 fills list 2.
			ownBulletIndexList1.Add(GameBulletManager.Static.getBulletIndex(attr[INI_BULLET_2_TOTAL+1+i]));
		}
		
		ownBulletIndexList2=new List<int>();
		for(int i=0;i<total2;i++){
			ownBulletIndexList2.Add(GameBulletManager.Static.getBulletIndex(attr[INI_BULLET_2_TOTAL+1+total1+i]));
		}
	}
}
