/*
 * Drives one boss enemy through a timed state machine: the debut animation, a tilt-and-aim phase,
 * then an endless cycle of attack 1, a turn to face yaw 180, attack 2, and a turn back toward the
 * middle player, with injured and dead states able to cut in. Update calls runGameLogic each
 * playing frame, which dispatches on currentState. Most states wait until their Animator clip has
 * played once (normalizedTime ≥ 1) and then call a toState method, which sets the state and starts
 * the next clip. Damage from bullets or a big skill lowers currentHp, flashes the material, and
 * may raise the action speed. loadLevelIni must supply hp, attack values, angles, speeds and
 * bullet lists before the state logic and attacks can use them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

//武装飞行器boss
public class enemy110LogicC : MonoBehaviour {
	
	/// <summary>
	/// Passed unchanged with every bullet this boss creates.
	/// </summary>
	public const int ownFiveElement=4;
	//状态常量
	private const int STATE_WAIT_FOR = 0;
	private const int STATE_DEBUT = 1;
	
	/// <summary>
	/// The two attack states alternate, each followed by its own turning idle state.
	/// </summary>
	private const int STATE_ATTACK_1 = 2;
	private const int STATE_ATTACK_2 = 3;	
	
	private const int STATE_STAND_STILL=5;
	private const int STATE_STAND_STILL_2=6;
	
	/// <summary>
	/// STATE_DEAD is entered only through toStateDead, and the object is destroyed once the dead
	/// clip finishes.
	/// </summary>
	private const int STATE_DEAD = 20;
	private const int STATE_RECYCLE = 30;
	private const int STATE_INJURED = 40;
	private const int STATE_CHECK_BODY_ANGLE_X=60;
	//当前状态
	private int currentState;
	//hp
	private int hpState;
	//hp
	private float currentHp;
	/// <summary>
	/// Used with currentHp to choose hp thresholds and the fraction sent to the boss hp bar.
	/// </summary>
	private float totalHp;
	//动画
	private Animator animator;
	/// <summary>
	/// Hashes of Animator state names, compared against shortNameHash to confirm that the expected
	/// clip is the one playing before its normalizedTime is trusted.
	/// </summary>
	private int ani_debutState=Animator.StringToHash("debut");
	private int ani_idleState=Animator.StringToHash("idle");
	private int ani_attackState1=Animator.StringToHash("attack1");
	private int ani_attackState2=Animator.StringToHash("attack2");
	private int ani_deadState=Animator.StringToHash("dead");
	private int ani_injuredState=Animator.StringToHash("injured");
	/// <summary>
	/// hpState only moves forward: NORMAL to LOW to DANGE. Each step raises currentActionSpeed and
	/// plays the injured clip once.
	/// </summary>
	private int HP_STATE_NORMAL=1;
	private int HP_STATE_LOW=2;
	private int HP_STATE_DANGE=3;
	
	//当前动画播放速度
	public float currentActionSpeed;
	/// <summary>
	/// Base multiplier from the level data. currentActionSpeed is 0.8, 1.0 or 1.1 times this,
	/// depending on hpState.
	/// </summary>
	public float actionSpeedRate;
	/// <summary>
	/// True while a hit flash is showing. It stops a second hit from scheduling another
	/// changeShader before the first one restores the material.
	/// </summary>
	private bool isBeAttack;
	private bool isDead;
	public float restRotateSpeed;
	
	public float bodyAngleX;
	
	/*************************/
	
	private float hpRate;
	
	//创建子弹的位置
	public Vector3 bulletCreateVec1;
	//自己的子弹编号列表
	private int ownBulletIndex1;
	/// <summary>
	/// Bullet indices resolved from names in the level data. toAttack1 picks one at random on each
	/// shot.
	/// </summary>
	private List<int> ownBulletIndexList1;
	/// <summary>
	/// Keeps the last bullet created by attack 1 so toStateDead can send it "toStateDead".
	/// </summary>
	private GameObject bulletCreater1;
	//攻击力
	private float attackValue1;
	
	/********************************************/
	
	//创建子弹的位置
	public Vector3 bulletCreateVec2;
	//自己的子弹编号列表
	private int ownBulletIndex2;
	
	private List<int> ownBulletIndexList2;
	private GameObject bulletCreater2;
	//攻击力
	private float attackValue2;
	
	/***************************攻击部分*******/
	
	/**********************/
	//材质常量
	//正常状态
	private float material_normal_Brigness;
	/// <summary>
	/// Captured from the first child's material in initOwnShader and put back by changeShader after
	/// each flash.
	/// </summary>
	private Color material_normal_Color;
	//受到攻击时的状态
	private float material_beAttack_Brigness;
	/// <summary>
	/// Same colour as normal. The flash comes only from the brightness rising to 4.
	/// </summary>
	private Color material_beAttack_Color;
	
	/// <summary>
	/// Sent to the player manager when the boss dies.
	/// </summary>
	private int heroId;
	private GameObject bossHp;
	
	/// <summary>
	/// Positions of fields in the comma-separated level string. Bullet names start at position 14,
	/// after these fixed entries.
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
	
	/// <summary>
	/// Start leaves hp alone, so hp values come only from loadLevelIni.
	/// </summary>
	void Start () {
		hpState=HP_STATE_NORMAL;
		isBeAttack=false;
		isDead=false;
		
		animator = this.gameObject.GetComponent<Animator>();
		
		// Must run before any damage, so the normal material values are stored before a flash
		// overwrites them.
		initOwnShader();
		
		toStateDebut();
	}
	
	private void toStateInjured(){
		currentState=STATE_INJURED;
		animator.Play(ani_injuredState);
		animator.SetFloat("injuredSpeed",currentActionSpeed);
	}
	
	private void toStateDebut(){
		currentState=STATE_DEBUT;
		
		animator.Play(ani_debutState);
	}
	
	private void initOwnShader(){
		// The boss mesh is expected to be the first child. All material changes in this class go
		// through it.
		Transform child=transform.GetChild(0);
		
		material_normal_Color=child.GetComponent<Renderer>().material.color;
		material_normal_Brigness=child.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		
		material_beAttack_Color=material_normal_Color;
		material_beAttack_Brigness=4.0f;
	}
	
	void Update () {
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}
		
		// A zero delta, as when paused, skips the state logic entirely inside runGameLogic.
		float timePassed = Time.deltaTime;
		runGameLogic(timePassed);
		
		// After the state logic runs, x is clamped into the road range from the player manager. y
		// and z are left alone.
		if(this.transform.position.x<playerManagerScript.getRoadScopeMin()){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
		
		if(this.transform.position.x>playerManagerScript.getRoadScopeMax()){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
	}
	
	private void runGameLogic(float timePassed){
		if(timePassed==0){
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
		default:
			break;
		}
	}
	
	/// <summary>
	/// Returns to the first stand-still state once the injured clip has played through, so an
	/// hp-threshold interruption resumes the cycle at the stand-still that leads into attack 1.
	/// </summary>
	private void injuredLogic(float timePassed){
			//当前状态是受伤动画，而且动画状态时间大于等于1.0f时，回到站立状态
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_injuredState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				toStateStandStill();
			}
		}
	}
	
	private void deadLogic(float timePassed){
		//当前状态是死亡动画，而且动画状态时间大于等于1.0f时，删除本身
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_deadState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				Destroy(this.gameObject);
			}
		}
	}
	
	/// <summary>
	/// Debut hands off to the tilt phase only after the debut clip completes.
	/// </summary>
	private void debutLogic(float timePassed){
			//中断出现动画，转到寻找玩家状态
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_debutState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				toStateCheckBodyAngleX();
			}
		}
	}
	
	/// <summary>
	/// The attack clip itself does not fire bullets here. This only moves on to the second
	/// stand-still when the clip ends.
	/// </summary>
	private void attack1Logic(float timePassed){
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_attackState1){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				toStateStandStill2();
			}
		}
		
	}
	
	private void attack2Logic(float timePassed){
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_attackState2){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				toStateStandStill();
			}
		}
		
	}
	
	private void standStillLogic(float timePassed){
		Vector3 standVec=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion lookRotation=DalmebexMathTools.Static.getQuaternion(standVec-transform.position);
		
		float cameraAngleY=lookRotation.eulerAngles.y;
		
		// playTime scales the remaining yaw gap by restRotateSpeed and action speed. For example,
		// target 90, current 30, restRotateSpeed 120, speed 0.8 gives 60/120*0.8 = 0.4. With
		// timePassed 0.02, t = 0.05, so the body closes about 5% of the remaining rotation each
		// frame. A zero gap gives an infinite t, which Lerp clamps to 1.
		float playTime=(Mathf.Abs(cameraAngleY-transform.rotation.eulerAngles.y)/restRotateSpeed)*currentActionSpeed;//相对于起始值进度计算
		
		// Pitch is fixed at bodyAngleX and roll at 0 while the yaw eases toward the player.
		transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX
			,cameraAngleY
			,0.0f)),timePassed/playTime);
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				toStateAttack1();
			}
		}
	}
	
	private void standStill2Logic(float timePassed){
		// Turns toward a fixed yaw of 180 instead of the player, then fires attack 2 after one
		// idle loop.
		float cameraAngleY=180;
		
		float playTime=(Mathf.Abs(cameraAngleY-transform.rotation.eulerAngles.y)/restRotateSpeed)*currentActionSpeed;//相对于起始值进度计算
		
		transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX
			,cameraAngleY
			,0.0f)),timePassed/playTime);
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				toStateAttack2();
			}
		}
	}
	
	private void checkBodyAngleXLogic(float timePassed){
		// Ramps the tilt with the idle clip's progress. For example, bodyAngleX 20 at
		// normalizedTime 0.5 gives 10 degrees.
		float bodyX=bodyAngleX*animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		transform.rotation=Quaternion.Euler(new Vector3(bodyX
			,transform.eulerAngles.y
			,transform.eulerAngles.z));
		
		Vector3 standVec=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion lookRotation=DalmebexMathTools.Static.getQuaternion(standVec-transform.position);
		
		float cameraAngleY=lookRotation.eulerAngles.y;
		
		float playTime=(Mathf.Abs(cameraAngleY-transform.rotation.eulerAngles.y)/restRotateSpeed)*currentActionSpeed;//相对于起始值进度计算
		
		// Reuses the x just set above, so the tilt survives this yaw Lerp.
		transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x
			,cameraAngleY
			,0.0f)),timePassed/playTime);
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				toStateAttack1();
			}
		}
	}
	
	private void toStateAttack1(){
		currentState=STATE_ATTACK_1;
		animator.Play(ani_attackState1);
		animator.SetFloat("attackSpeed",currentActionSpeed);
	}
	
	private void toStateAttack2(){
		currentState=STATE_ATTACK_2;
		animator.Play(ani_attackState2);
		animator.SetFloat("attackSpeed",currentActionSpeed);
	}
	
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
	
	private void toStateCheckBodyAngleX(){
		currentState=STATE_CHECK_BODY_ANGLE_X;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",currentActionSpeed);
	}
	
	
	private void toAttack2(){
		// Random.Range with int bounds excludes the max, so any list entry may be picked. An empty
		// list would make the indexer throw.
		int randomOwnIndex=UnityEngine.Random.Range(0,ownBulletIndexList2.Count);
		// Stored so the bullet can be told to die with the boss.
		bulletCreater2=EnemyBulletCreator.Static.toCreateBullet(
			this.gameObject,
			bulletCreateVec2,
			ownBulletIndexList2[randomOwnIndex],
			attackValue2,
			ownFiveElement);
	}
	
	private void toAttack1(){
		int randomOwnIndex=UnityEngine.Random.Range(0,ownBulletIndexList1.Count);
		bulletCreater1=EnemyBulletCreator.Static.toCreateBullet(
			this.gameObject,
			bulletCreateVec1,
			ownBulletIndexList1[randomOwnIndex],
			attackValue1,
			ownFiveElement);
	}
	
	//在被子弹撞击是创建，烟花特效
	private void toCreaterEffectHit(Collider other){
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	//创建击退特效
	private void toCreaterEffectSmite(Collider other){
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}
	
	//在被杀死时创建
	private void toCreaterEffectDead(Collider other){
		// Uses the same smite effect as a knockback.
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}
	
	//受到大招的攻击
	public void toBigSkillHurt(float valueP){
		if(isDead){
			return;
		}
		// Damage is applied first, so the checks below see the new hp.
		toHurt(valueP);
		//如果当前血量大于0，变色，否则死亡
		if(currentHp>0){
			
			if(!isBeAttack){
				isBeAttack=true;
				Transform child=transform.GetChild(0);
				child.GetComponent<Renderer>().material.color=material_beAttack_Color;
				child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity"
					,material_beAttack_Brigness);
				// Restores the normal material after 0.05 seconds through changeShader.
				Invoke("changeShader",0.05f);
			}
			
			//判定当前血量状态
			if(hpState==HP_STATE_NORMAL){
				// Thresholds are checked one step per hit. With totalHp 1000, a single hit from
				// 600 to 150 only reaches LOW; DANGE needs a later hit below 200.
				if(currentHp<totalHp*0.5f){
					hpState=HP_STATE_LOW;
					currentActionSpeed=1.0f*actionSpeedRate;
					toStateInjured();
				}
			}else if(hpState==HP_STATE_LOW){
				if(currentHp<totalHp*0.2f){
					hpState=HP_STATE_DANGE;
					// Dangerous hp speeds up later clips to 1.1 times the base rate.
					currentActionSpeed=(1.0f+0.1f)*actionSpeedRate;
					toStateInjured();
				}
			}
		}else{
			//变色效果
			Transform child=transform.GetChild(0);
			child.GetComponent<Renderer>().material.color=material_beAttack_Color;
			child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity"
				,material_beAttack_Brigness);
			// On the killing hit the flash is applied without the isBeAttack guard.
			Invoke("changeShader",0.05f);
			
			toStateDead();
		}
	}
	
	/// <summary>
	/// Updates the external hp bar: it is hidden at zero or below, otherwise it gets the remaining
	/// fraction, for example 250/1000 = 0.25.
	/// </summary>
	public void toHurt(float valueP){
		currentHp-=valueP;
		//更新boss的血量
		if(currentHp <= 0)
		{
			this.bossHp.SendMessage ("setIsBossShow", false);
		}
		else
		{
			this.bossHp.SendMessage ("setBossPercent", currentHp / totalHp);
		}
	}
	
	public void setHeroId(int valueP){
		heroId=valueP;
	}
	//有子弹撞击时的处理方法，检查是否被杀死
	void OnTriggerEnter(Collider other){
		if(isDead){
			return;
		}
		// Any tag containing this text counts. Damage is left to the collider manager, and
		// currentHp is read after that call returns.
		if(other.tag.Contains("playerBullet")){
			PlayerBulletColliderManager.Static.toHandleBossCollider(other,this.gameObject);
			
			//如果当前血量大于0，变色，否则死亡
			if(currentHp>0){
				if(!isBeAttack){
					isBeAttack=true;
					Transform child=transform.GetChild(0);
					child.GetComponent<Renderer>().material.color=material_beAttack_Color;
					child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity"
						,material_beAttack_Brigness);
					Invoke("changeShader",0.05f);
				}
				
				//判定当前血量状态
				if(hpState==HP_STATE_NORMAL){
					if(currentHp<totalHp*0.5f){
						hpState=HP_STATE_LOW;
						currentActionSpeed=1.0f*actionSpeedRate;
						toStateInjured();
						toCreaterEffectSmite(other);
					}else{
						//创建受击特效
						toCreaterEffectHit(other);
					}
				}else if(hpState==HP_STATE_LOW){
					if(currentHp<totalHp*0.2f){
						hpState=HP_STATE_DANGE;
						currentActionSpeed=(1.0f+0.1f)*actionSpeedRate;
						toStateInjured();
						toCreaterEffectSmite(other);
					}else{
						//创建受击特效
						toCreaterEffectHit(other);
					}
				}else{
					//创建受击特效
					toCreaterEffectHit(other);
				}
			}else{
				
				toCreaterEffectDead(other);
				
				toStateDead();
			}
		}
	}
	
	//成为死亡状态
	private void toStateDead(){
		
		// Guards against a second death message and re-triggering when several paths reach zero
		// hp.
		if(isDead){
			return;
		}
		
		playerManagerScript.Static.receiveMessagePlayerKillBigBoss(heroId);
		
		//杀死子弹
		if(bulletCreater1!=null&&bulletCreater1.activeSelf){
			bulletCreater1.SendMessage("toStateDead");
		}
		
		//杀死子弹
		if(bulletCreater2!=null&&bulletCreater2.activeSelf){
			bulletCreater2.SendMessage("toStateDead");
		}
		
		isDead=true;
		
		currentState=STATE_DEAD;
		
		// Levels the pitch and roll set by bodyAngleX, keeping the yaw for the death clip.
		transform.rotation=Quaternion.Euler(new Vector3(0
			,transform.rotation.eulerAngles.y
			,0));
		
		//播放死亡动画
		animator.Play(ani_deadState);
		
		// Detaching means a former parent's movement no longer carries the boss while it plays the
		// death clip.
		transform.parent=null;
		
		GamePassManager.Static.toKillBigBoss();
	}
	
	//改变当前自己的材质颜色
	private void changeShader(){
		// Clearing the flag lets the next hit start a new flash.
		isBeAttack=false;
		
		Transform child=transform.GetChild(0);
		child.GetComponent<Renderer>().material.color=material_normal_Color;
		child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity"
			,material_normal_Brigness);
	}
	
	//强制boss死亡
	public void toForceDead(){
		if(!isDead){
			// Since currentHp only falls from totalHp, subtracting totalHp always brings it to
			// zero or below, which hides the hp bar before the death runs.
			toHurt(totalHp);
			toStateDead();
		}
	}
	
	public void setBossHp(GameObject obj){
		this.bossHp=obj;
	}

	public void loadLevelIni(int level){
		// Expects a comma-separated list: fourteen fixed fields, then the bullet names for attack
		// 1, then those for attack 2.
		string iniInfo = GameEnemyIniManager.Static.getLevelEnemy ("b110", level);

		string[] iniInfoList = iniInfo.Split (',');
		totalHp = float.Parse (iniInfoList [INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;

		attackValue1 = float.Parse (iniInfoList [INI_ATTACK_1], CultureInfo.InvariantCulture);
		attackValue2 = float.Parse (iniInfoList [INI_ATTACK_2], CultureInfo.InvariantCulture);

		bodyAngleX=float.Parse(iniInfoList[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		restRotateSpeed=float.Parse(iniInfoList[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);

		actionSpeedRate=float.Parse(iniInfoList[INI_ACTION_RATE], CultureInfo.InvariantCulture);
		// Starting speed is 80% of the rate, and it rises as hp thresholds are crossed.
		currentActionSpeed=0.80f*actionSpeedRate;

		float vec3_1_x=float.Parse(iniInfoList[INI_BULLET_1_P_X], CultureInfo.InvariantCulture);
		float vec3_1_y=float.Parse(iniInfoList[INI_BULLET_1_P_Y], CultureInfo.InvariantCulture);
		float vec3_1_z=float.Parse(iniInfoList[INI_BULLET_1_P_Z], CultureInfo.InvariantCulture);

		bulletCreateVec1=new Vector3 (vec3_1_x, vec3_1_y, vec3_1_z);
		float vec3_2_x=float.Parse(iniInfoList[INI_BULLET_2_P_X], CultureInfo.InvariantCulture);
		float vec3_2_y=float.Parse(iniInfoList[INI_BULLET_2_P_Y], CultureInfo.InvariantCulture);
		float vec3_2_z=float.Parse(iniInfoList[INI_BULLET_2_P_Z], CultureInfo.InvariantCulture);

		bulletCreateVec2=new Vector3 (vec3_2_x, vec3_2_y, vec3_2_z);

		int bullet_1_total=int.Parse(iniInfoList[INI_BULLET_1_TOTAL]);
		int bullet_2_total=int.Parse(iniInfoList[INI_BULLET_2_TOTAL]);

		ownBulletIndexList1 = new List<int> ();
		for(int i=0;i<bullet_1_total;i++){
			// Names follow the fixed fields. With bullet_1_total 2, attack 1 uses positions 14 and
			// 15.
			ownBulletIndexList1.Add(GameBulletManager.Static.getBulletIndex(iniInfoList[14+i]));
		}

		ownBulletIndexList2 = new List<int> ();
		for(int i=0;i<bullet_2_total;i++){
			// Attack 2 names follow attack 1's. With totals 2 and 3, they sit at positions 16, 17
			// and 18.
			ownBulletIndexList2.Add(GameBulletManager.Static.getBulletIndex(iniInfoList[14+bullet_1_total+i]));
		}

	}

}
