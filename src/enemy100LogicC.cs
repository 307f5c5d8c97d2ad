/*
 * Drives one boss enemy through a timed, animation-driven loop and tracks its health, hit flash
 * and death. Start plays the debut clip, and Update then runs the handler for the current state
 * once per frame; a state ends when its animator clip reaches normalizedTime 1. The loop runs
 * debut, then a body-tilt idle, then attack 1, then an idle turn to yaw 180, then attack 2, then
 * an idle turn toward the middle player, and back to attack 1. Damage from player bullets or
 * toBigSkillHurt lowers currentHp, updates the bossHp object, speeds the animations up at 50% and
 * 20% health, and ends in toStateDead. loadLevelIni must fill the health, attack and bullet fields
 * before any damage or attack happens.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy100LogicC : MonoBehaviour {
	/// <summary>
	/// Passed as the last argument to every bullet this enemy creates.
	/// </summary>
	public const int ownFiveElement = 3;
	/// <summary>
	/// State codes kept in currentState. runGameLogic has no case for STATE_WAIT_FOR or
	/// STATE_RECYCLE, so the enemy does nothing while in either of them.
	/// </summary>
	private const int STATE_WAIT_FOR = 0;
	
	private const int STATE_DEBUT = 1;
	private const int STATE_ATTACK_1 = 2;
	private const int STATE_ATTACK_2 = 3;

	private const int STATE_STAND_STILL = 5;
	private const int STATE_STAND_STILL_2 = 6;

	private const int STATE_DEAD = 20;
	//an empty state for end Logic;
	private const int STATE_RECYCLE = 30;

	private const int STATE_INJURED = 40;
	
	private const int STATE_CHECK_BODY_ANGLE_X = 60;
	
	/// <summary>
	/// Positions of fields in the comma-separated level string that loadLevelIni reads. The bullet
	/// name entries follow INI_BULLET_2_TOTAL.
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
	
	private int currentState ;

	/// <summary>
	/// Holds one of HP_STATE_NORMAL, HP_STATE_LOW or HP_STATE_DANGE. It only moves forward, one
	/// step per damage check.
	/// </summary>
	private int hpState;
	private float currentHp;
	private float totalHp;

	private int ani_debutState = Animator.StringToHash("debut");
	
	private int ani_idleState = Animator.StringToHash("idle");
	
	private int ani_attackState1 = Animator.StringToHash("attack1");
	private int ani_attackState2 = Animator.StringToHash("attack2");
	
	private int ani_deadState = Animator.StringToHash("dead");
	
	private int ani_injuredState = Animator.StringToHash("injured");
	
	private int HP_STATE_NORMAL = 1;
	private int HP_STATE_LOW = 2;
	private int HP_STATE_DANGE = 3;

	private Animator animator;
	
	/// <summary>
	/// Speed passed to each clip. It starts at 0.8×actionSpeedRate, becomes 1.0× in the low state
	/// and 1.1× in the dange state. For example, a rate of 1.5 gives 1.2, then 1.5, then 1.65.
	/// </summary>
	public float currentActionSpeed;
	public float actionSpeedRate;
	
	/// <summary>
	/// True while the hit flash is showing. It stops a second flash from starting until
	/// changeShader clears it.
	/// </summary>
	private bool isBeAttack;
	private bool isDead;
	
	//x angle is body angle for check line
	public float restRotateSpeed;
	public float bodyAngleX;
	
	private float hpRate;
	
	public Vector3 bulletCreateVec1;
	private int ownBulletIndex1;
	private List<int> ownBulletIndexList1;
	/// <summary>
	/// Objects returned by the bullet creator. toStateDead sends "toStateDead" to each one that is
	/// still active.
	/// </summary>
	private GameObject bulletCreater1;
	private float attackValue1;
	
	public Vector3 bulletCreateVec2;
	private int ownBulletIndex2;
	private List<int> ownBulletIndexList2;
	private GameObject bulletCreater2;
	private float attackValue2;
	
	private float material_normal_Brigness;
	private Color material_normal_Color;
	
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color;
	
	private int heroId;
	
	private GameObject bossHp;
	
	void Start () {
		hpState = HP_STATE_NORMAL;
		isBeAttack = false;
		isDead = false;

		// initOwnShader reads the material of child 0, so the model must be the first child.
		animator = this.gameObject.GetComponent<Animator>();
		initOwnShader();
		toStateDebut();
	}
	
	void toStateInjured(){
		currentState = STATE_INJURED ;
		animator.Play(ani_injuredState);
		animator.SetFloat("injuredSpeed", currentActionSpeed);
	}
	
	void toStateDebut(){
		currentState = STATE_DEBUT;
		animator.Play(ani_debutState);
	}
	
	void initOwnShader(){
		Transform modelTranform = this.transform.GetChild(0);
		
		material_normal_Color = modelTranform.GetComponent<Renderer>().material.color;
		material_normal_Brigness = modelTranform.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		
		material_beAttack_Color = material_normal_Color;
		// The hit colour is the same as the normal colour, so the flash only raises this
		// brightness value.
		material_beAttack_Brigness = 4.0f;
	}
	
	
	// Update is called once per frame
	void Update () {
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;	
		}
		
		runGameLogic(Time.deltaTime);
		
		// Keeps x inside the road range from the player manager; y and z are left as they are.
		if(transform.position.x < playerManagerScript.getRoadScopeMin()){
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
		if(transform.position.x > playerManagerScript.getRoadScopeMax()){
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
	}
	
	void runGameLogic(float timePassed)
	{
		// A zero delta, such as when the time scale is 0, skips all state logic for that frame.
		if(timePassed == 0){
			return;	
		}
	
		switch (currentState)
		{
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
		// Each clip handler waits until the animator is really in the expected state before
		// reading normalizedTime. This avoids using the timing of the clip that was playing before
		// Play took effect.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_injuredState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				toStateStandStill();
			}
		}
	}
	
	void deadLogic(float timePassed){
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				// The GameObject is only destroyed once the death clip has finished.
				Destroy(this.gameObject);
			}
		}
	}
	
	void debutLogic(float timePassed){
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_debutState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				toStateCheckBodyAngleX();
			}
		}
	}
	
	void attack1Logic(float timePassed){
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState1){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				toStateStandStill2();
			}
		}
	}
	
	void attack2Logic(float timePassed){
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState2){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				toStateStandStill();
			}
		}
	}
	
	void standStillLogic(float timePassed){
		Vector3 objOld = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		
		// Turns toward the middle player's current position. The Lerp factor is the frame time
		// divided by a time estimate. For example, a 90° gap with restRotateSpeed 180 and
		// currentActionSpeed 1 gives 0.5 s, so a 0.016 s frame moves 3.2% of the way.
		// Quaternion.Lerp clamps the factor to 1.
		Quaternion objQua = DalmebexMathTools.Static.getQuaternion(objOld-transform.position);
		// Only the yaw of the target is used. The pitch is fixed at bodyAngleX and the roll at 0.
		float rotateDestinationUp = objQua.eulerAngles.y;
		
		float rotateTimeNeedUp = (Mathf.Abs(rotateDestinationUp-transform.rotation.eulerAngles.y)
			/restRotateSpeed)*currentActionSpeed;
		
		transform.rotation = Quaternion.Lerp(transform.rotation,
							Quaternion.Euler(new Vector3(bodyAngleX,rotateDestinationUp,0.0f))
				,timePassed/rotateTimeNeedUp);

		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				toStateAttack1();
			}
		}
	}
	
	void standStill2Logic(float timePassed){
		// Turns to a fixed yaw of 180 instead of toward the player, then goes on to attack 2.
		float rotateDestinationUp = 180;

		float rotateTimeNeedUp = (Mathf.Abs(rotateDestinationUp-transform.rotation.eulerAngles.y)
			/restRotateSpeed)*currentActionSpeed;
		
		transform.rotation = Quaternion.Lerp(transform.rotation,
							Quaternion.Euler(new Vector3(bodyAngleX,rotateDestinationUp,0.0f))
				,timePassed/rotateTimeNeedUp);
		
		
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				toStateAttack2();
			}
		}
	}
	
	void checkBodyAngleXLogic(float timePassed){
		// Ramps the pitch from 0 up to bodyAngleX while the idle clip plays. For example,
		// bodyAngleX 20 at normalizedTime 0.5 gives 10.
		float nowAngleX = bodyAngleX * animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		transform.rotation = Quaternion.Euler(new Vector3(nowAngleX,transform.eulerAngles.y,transform.eulerAngles.z));
	
		// to fix sword line angle
		Vector3 objOld = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion objQua = DalmebexMathTools.Static.getQuaternion(objOld-transform.position);
		float rotateDestinationUp = objQua.eulerAngles.y;
		float rotateTimeNeedUp = (Mathf.Abs(rotateDestinationUp-transform.rotation.eulerAngles.y)
			/restRotateSpeed)*currentActionSpeed;
		
		// Keeps the pitch just set above and eases only the yaw toward the player, using the same
		// timing formula as standStillLogic.
		transform.rotation = Quaternion.Lerp(transform.rotation,
							Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x,rotateDestinationUp,0.0f))
				,timePassed/rotateTimeNeedUp);
				
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				toStateAttack1();
			}
		}
	}
	
	void toStateAttack1(){
		currentState = STATE_ATTACK_1;
		animator.Play(ani_attackState1);
		// Attack speed is copied from currentActionSpeed when the attack starts, so a later change
		// takes effect on the next transition.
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
	
	
	
	
	void toAttack2(){
		// Picks a random bullet kind from the list built in loadLevelIni. Random.Range with int
		// bounds leaves out the upper bound, so every index is valid as long as the list is not
		// empty.
		int index =  Random.Range(0,ownBulletIndexList2.Count);
		bulletCreater2 = EnemyBulletCreator.Static.toCreateBullet(this.gameObject , bulletCreateVec2 , ownBulletIndexList2[index] , attackValue2,ownFiveElement);
	}
	
	void toAttack1(){
		int index =  Random.Range(0,ownBulletIndexList1.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(this.gameObject , bulletCreateVec1 , ownBulletIndexList1[index] , attackValue1,ownFiveElement);
	}
	void toCreaterEffectHit(Collider other){
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	void toCreaterEffectSmite(Collider other){
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}
	void toCreaterEffectDead(Collider other){
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}
	/// <summary>
	/// Applies skill damage directly through toHurt. The flash and health-band logic match
	/// OnTriggerEnter, but no hit effect is spawned.
	/// </summary>
	public void toBigSkillHurt(float valueP){
		if(isDead){
			return;	
		}
		
		toHurt(valueP);
		
		if(currentHp > 0){
			if(!isBeAttack){
				isBeAttack = true;
	
				Transform modelTranform = this.transform.GetChild(0);
		
				modelTranform.GetComponent<Renderer>().material.color = material_beAttack_Color;
				modelTranform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			
				Invoke("changeShader",0.05f);
			}
			
			
			// Health bands: with totalHp 1000, falling below 500 moves to low and plays the
			// injured clip; falling below 200 moves to dange. One hit that drops health from
			// normal to below 200 only reaches low, and the next hit moves it to dange.
			if(hpState == HP_STATE_NORMAL){
				if(currentHp < totalHp * 0.5f){
					hpState = HP_STATE_LOW;
					currentActionSpeed = 1.0f*actionSpeedRate;
					toStateInjured();
				}
			}else if(hpState == HP_STATE_LOW){
				if(currentHp < totalHp * 0.2f){
					hpState = HP_STATE_DANGE;
					currentActionSpeed = 1.1f*actionSpeedRate;
					toStateInjured();
				}
			}
		}else{
			// The death flash starts even if a flash is already running. changeShader still
			// restores the normal look after 0.05 s.
			Transform modelTranform = this.transform.GetChild(0);
		
			modelTranform.GetComponent<Renderer>().material.color = material_beAttack_Color;
			modelTranform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
		
			Invoke("changeShader",0.05f);
			
			toStateDead();
		}
	}
	
	/// <summary>
	/// bossHp must be set through setBossHp before any damage arrives. The health bar gets the
	/// remaining fraction, or is hidden once health reaches 0 or below.
	/// </summary>
	public void toHurt(float valueP){
		currentHp -= valueP;
		if(currentHp <= 0){
			bossHp.SendMessage("setIsBossShow",false);
		}else{
			bossHp.SendMessage("setBossPercent",currentHp/totalHp);
		}
	}
	
	public void setHeroId(int valueP){
		heroId = valueP;
	}
	
	void OnTriggerEnter(Collider other) {
		if(isDead){
			return;	
		}
		if(other.tag.Contains("playerBullet")){
			// The collider manager is called first. The checks below read currentHp after that
			// call returns.
			PlayerBulletColliderManager.Static.toHandleBossCollider(other,this.gameObject);
			
			if(currentHp > 0){
				if(!isBeAttack){
					isBeAttack = true;
		
					Transform modelTranform = this.transform.GetChild(0);
			
					modelTranform.GetComponent<Renderer>().material.color = material_beAttack_Color;
					modelTranform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				
					Invoke("changeShader",0.05f);
				}
				
				
				if(hpState == HP_STATE_NORMAL){
					if(currentHp < totalHp * 0.5f){
						hpState = HP_STATE_LOW;
						currentActionSpeed = 1.0f*actionSpeedRate;
						toStateInjured();
						toCreaterEffectSmite(other);
					}else{
						toCreaterEffectHit(other);
					}
				}else if(hpState == HP_STATE_LOW){
					if(currentHp < totalHp * 0.2f){
						hpState = HP_STATE_DANGE;
						currentActionSpeed = 1.1f*actionSpeedRate;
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
		if(isDead){
			return;	
		}

		// The isDead guard above makes repeated calls do nothing, so the kill is reported only
		// once. These notifications run before isDead is set.
		playerManagerScript.Static.receiveMessagePlayerKillBigBoss(heroId);

		if(bulletCreater1 != null && bulletCreater1.activeSelf){
			bulletCreater1.SendMessage("toStateDead");	
		}
		
		if(bulletCreater2 != null && bulletCreater2.activeSelf){
			bulletCreater2.SendMessage("toStateDead");	
		}
		
		isDead = true;
		currentState = STATE_DEAD;
		// Clears pitch and roll, keeping the yaw, so the death clip plays from an upright pose.
		transform.rotation = Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0.0f));

		animator.Play(ani_deadState);
		
		// Detaching from the parent keeps the body from following any parent movement while the
		// death clip plays.
		transform.parent = null;
		GamePassManager.Static.toKillBigBoss();
	}
	
	/// <summary>
	/// Called by Invoke 0.05 s after a hit. It ends the flash by restoring the colour and
	/// brightness saved in initOwnShader.
	/// </summary>
	void changeShader(){
		isBeAttack = false;
	
		Transform modelTranform = this.transform.GetChild(0);
		
		modelTranform.GetComponent<Renderer>().material.color = material_normal_Color;
		modelTranform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}

	public void toForceDead(){
		if(!isDead){
			// Subtracting totalHp hides the boss bar whenever currentHp is at most totalHp.
			// toStateDead then runs even if health did not reach zero.
			toHurt(totalHp);
			toStateDead();
		}
	}
	
	public void setBossHp(GameObject obj){
		bossHp = obj;
	}
	
	/**
	 * this method must be invoked after wave creator method RUN.
	 * because of depend on the enemy wave ref.
	 */
	public void loadLevelIni(int level){
		// Floats are parsed with the invariant culture, so a '.' decimal point works whatever the
		// device locale is. The two bullet counts use int.Parse without a culture.
		string[] iniString = GameEnemyIniManager.Static.getLevelEnemy("b100",level).Split(',');
	
		totalHp = float.Parse(iniString[INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;
		
		attackValue1 = float.Parse(iniString[INI_ATTACK_1], CultureInfo.InvariantCulture);
		attackValue2 = float.Parse(iniString[INI_ATTACK_2], CultureInfo.InvariantCulture);
		
		bodyAngleX = float.Parse(iniString[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse(iniString[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		
		actionSpeedRate = float.Parse(iniString[INI_ACTION_RATE], CultureInfo.InvariantCulture);
		// Sets the speed for the normal health band. toStateInjured raises it as health falls.
		currentActionSpeed = 0.8f*actionSpeedRate;
		
		float bulletCreateVec1_x = float.Parse(iniString[INI_BULLET_1_P_X], CultureInfo.InvariantCulture);
		float bulletCreateVec1_y = float.Parse(iniString[INI_BULLET_1_P_Y], CultureInfo.InvariantCulture);
		float bulletCreateVec1_z = float.Parse(iniString[INI_BULLET_1_P_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1 = new Vector3(bulletCreateVec1_x,bulletCreateVec1_y,bulletCreateVec1_z);
		
		float bulletCreateVec2_x = float.Parse(iniString[INI_BULLET_2_P_X], CultureInfo.InvariantCulture);
		float bulletCreateVec2_y = float.Parse(iniString[INI_BULLET_2_P_Y], CultureInfo.InvariantCulture);
		float bulletCreateVec2_z = float.Parse(iniString[INI_BULLET_2_P_Z], CultureInfo.InvariantCulture);
		
		bulletCreateVec2 = new Vector3(bulletCreateVec2_x,bulletCreateVec2_y,bulletCreateVec2_z);
		
		int bulletTotalIndex1 = int.Parse(iniString[INI_BULLET_1_TOTAL]);
		int bulletTotalIndex2 = int.Parse(iniString[INI_BULLET_2_TOTAL]);
		
		ownBulletIndexList1 = new List<int>();
		
		for (int i = 0; i < bulletTotalIndex1; i++) {
			// Bullet names follow the two counts. With counts 2 and 3, list 1 reads positions 14
			// and 15, and list 2 reads positions 16, 17 and 18.
			ownBulletIndexList1.Add(GameBulletManager.Static.getBulletIndex(iniString[INI_BULLET_2_TOTAL+1+i]));
		}
		
		ownBulletIndexList2 = new List<int>();
		
		for (int i = 0; i < bulletTotalIndex2; i++) {
			ownBulletIndexList2.Add(GameBulletManager.Static.getBulletIndex(iniString[INI_BULLET_2_TOTAL+1+bulletTotalIndex1+i]));
		}
		
		
	}
}
