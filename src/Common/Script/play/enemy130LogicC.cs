/*
 * Runs one boss enemy as a per-frame state machine. Start plays the debut clip, and Update (only
 * while the game is playing) sends control to the handler for currentState. Each handler waits
 * until its own clip has finished before it switches state. After debut the loop is body-angle
 * check, attack1, stand still 2 (turn to yaw 180), attack2, stand still (face the middle player),
 * then attack1 again; an injured clip cuts in when HP first drops below 50% and again below 20%.
 * Player bullets (OnTriggerEnter) and toBigSkillHurt share the hit flash and hpState steps, and
 * toStateDead runs the death sequence once. Call loadLevelIni and setBossHp before any damage
 * arrives, because toHurt reads the HP values and messages bossHp.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
public class enemy130LogicC : MonoBehaviour
{
	/// <summary>
	/// Passed as the last argument to every bullet created by toAttack1 and toAttack2.
	/// </summary>
	public const int ownFiveElement = 2;
	
	//===ani 名字===
	private int ani_debutState = Animator.StringToHash("debut");
	/// <summary>
	/// Each state handler compares these hashes with layer 0's shortNameHash, so a state acts only
	/// once its own clip is the one playing.
	/// </summary>
	private int ani_idleState = Animator.StringToHash("idle");
	private int ani_attackState1 = Animator.StringToHash("attack1");
	private int ani_attackState2 = Animator.StringToHash("attack2");
	private int ani_deadState = Animator.StringToHash("dead");
	private int ani_injuredState = Animator.StringToHash("injured");
	//=============
	
	//===生命值变化状态===	
	private int HP_STATE_NORMAL = 1;
	/// <summary>
	/// hpState only moves forward: NORMAL to LOW below 50% of totalHp, then LOW to DANGE below 20%.
	/// Each step plays the injured clip and raises currentActionSpeed.
	/// </summary>
	private int HP_STATE_LOW = 2;
	private int HP_STATE_DANGE = 3;
	//==================
	//===执行状态===
	private const int STATE_WAIT_FOR = 0;
	/// <summary>
	/// currentState is 0 (STATE_WAIT_FOR) until Start sets STATE_DEBUT. runGameLogic has no case
	/// for WAIT_FOR or RECYCLE, so nothing runs in those states.
	/// </summary>
	private const int STATE_DEBUT = 1;
	private const int STATE_ATTACK_1 = 2;
	private const int STATE_ATTACK_2 = 3;
	private const int STATE_STAND_STILL = 5;
	private const int STATE_STAND_STILL_2 = 6;//攻击摇一摇停顿没有旋转
	private const int STATE_DEAD = 20;
	private const int STATE_RECYCLE = 30;
	private const int STATE_INJURED = 40;
	private const int STATE_CHECK_BODY_ANGLE_X = 60;	
	//============
	private int currentState;
	
	//===人物属性程序===
	private int hpState;
	/// <summary>
	/// Goes below zero without a clamp in toHurt; the damage paths test currentHp &gt; 0 to tell
	/// alive from dead.
	/// </summary>
	private float currentHp;
	private float totalHp;
	//==================
	
	//===动画管理===
	private Animator animator;
	//==============
	
	//===演示动作速度===
	public float currentActionSpeed;
	/// <summary>
	/// currentActionSpeed is 0.8, 1 or 1.1 times this rate, for the NORMAL, LOW and DANGE hpState
	/// values. It feeds the animator speed parameters and the turn timing.
	/// </summary>
	public float actionSpeedRate;
	//===================
	
	private bool isBeAttack;
	/// <summary>
	/// Set only in toStateDead. Every damage entry returns at once when it is true.
	/// </summary>
	private bool isDead;
	//body angle x check
	public float restRotateSpeed;
	public float bodyAngleX;	
	private float hpRate;
	/// <summary>
	/// Field positions in the comma-separated level config. After index 13 come bullet names: first
	/// the stage-1 count from index 12, then the stage-2 count from index 13.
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
	//attack
	private float material_normal_Brigness;
	/// <summary>
	/// The hit flash keeps the normal colour and only raises _V_CW_IBL_Intensity to 4. The normal
	/// values are read once from child 0 in initOwnShader.
	/// </summary>
	private Color material_normal_Color;
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color;
	
	//===boss death stage===
	private int heroId;
	/// <summary>
	/// Receives setBossPercent or setIsBossShow from toHurt, so it must be set through setBossHp
	/// before the first hit.
	/// </summary>
	private GameObject bossHp;	
	
	//===stage 1 bullet===
	public Vector3 bulletCreateVec1;
	private int ownBulletIndex1;	
	private List<int> ownBulletIndexList1;
	/// <summary>
	/// Holds the last object returned by the bullet creator. On death, toStateDead sends it
	/// toStateDead if it is still active.
	/// </summary>
	private GameObject bulletCreater1;
	private float attackValue1;	
	//===stage 2 bullet===
	public Vector3 bulletCreateVec2;
	private int ownBulletIndex2;
	private List<int> ownBulletIndexList2;
	private GameObject bulletCreater2;
	private float attackValue2;	
	/// <summary>
	/// initOwnShader runs before any hit can flash the material, so the stored normal values are
	/// the real ones.
	/// </summary>
	void Start()
	{
		hpState = HP_STATE_NORMAL;
		isBeAttack = false;
		isDead = false;
		
		animator = this.gameObject.GetComponent<Animator>();
		initOwnShader();
		toStateDebut();
	}
	private void toStateInjured()
	{
		currentState = STATE_INJURED;
		animator.Play(ani_injuredState);
		//===ani速度控制核心===		
		animator.SetFloat("injuredSpeed",currentActionSpeed);
		//===================		
	}
	//========================================================================
	private void toStateDebut()
	{
		currentState = STATE_DEBUT;		
		animator.Play(ani_debutState);
	}
	private void initOwnShader()
	{
		// Renderer.material gives this renderer its own material instance, so the flash changes
		// only this boss.
		Transform bossObj = transform.GetChild(0);
		material_normal_Color = bossObj.GetComponent<Renderer>().material.color;
		material_normal_Brigness = bossObj.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		material_beAttack_Color = material_normal_Color;
		
		material_beAttack_Brigness = 4f;
	}
	// Update is called once per frame
	void Update ()
	{
		//===pause===
		if(!GameStateManager.Static.getIsGamePlaying())
		{
			// While the game is paused, no state logic or boundary clamp runs.
			return;
		}
		//===========
		//===active game===
		runGameLogic(Time.deltaTime);
		//===Boundary check===
		if(transform.position.x < playerManagerScript.getRoadScopeMin())
		{
			// After the frame's logic, x is clamped into the road range from getRoadScopeMin to
			// getRoadScopeMax; y and z are kept.
			transform.position = 
				new Vector3(playerManagerScript.getRoadScopeMin(),
					                       transform.position.y,
					                       transform.position.z);
		}
		if(transform.position.x > playerManagerScript.getRoadScopeMax())
		{
			transform.position = 
				new Vector3(playerManagerScript.getRoadScopeMax(),
					                       transform.position.y,
					                       transform.position.z);
		}
		
	}
	//===runGameLogic===
	private void runGameLogic(float timePassed)
	{
		// Skips frames with zero deltaTime, such as when Time.timeScale is 0.
		if(timePassed == 0f)
		{
			return;
		}
		switch(currentState)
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
	private void injuredLogic(float timePassed)
	{
		// Right after Play, the animator can still report the previous clip for a frame. The hash
		// check stops a stale normalizedTime >= 1 from ending the state early.
		if(!(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_injuredState))return;
		if(!(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f))return;
		//===填充部分===
		toStateStandStill();
		//==============
	}
	private void deadLogic(float timePassed)
	{
		if(!(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState))return;
		if(!(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >=1.0f))return;
		//===填充部分===
		Destroy(this.gameObject);
		//==============
	}
	//===state===	
	private void debutLogic(float timePassed)
	{
		if(!(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_debutState))return;
		if(!(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >=1.0f))return;
		//===填充部分===
		toStateCheckBodyAngleX();
		//==============
	}
	private void attack1Logic(float timePassed)
	{		
		if(!(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState1))return;
		if(!(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >=1.0f))return;
		
		//===填充部分===
		toStateStandStill2();
		//==============
	}
	private void attack2Logic(float timePassed)
	{
		if(!(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState2))return;
		if(!(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >=1.0f))return;
		//===填充部分===
		toStateStandStill();
		//==============
		
	}
	private void standStillLogic(float timePassed)
	{
		//===rotation===
		Vector3 middlePos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		// needTime = yaw gap / restRotateSpeed * currentActionSpeed, and the Lerp uses
		// timePassed/needTime as t. Example: a gap of 90, restRotateSpeed 180 and speed 0.8 give
		// needTime 0.4; at deltaTime 0.02, t is 0.05, so each frame closes 5% of the remaining
		// turn. With a gap of 0, t is infinite and Lerp clamps it to 1.
		Quaternion quaRotation = DalmebexMathTools.Static.getQuaternion(middlePos - transform.position);
		float destationRotateY = quaRotation.eulerAngles.y;
		float needTime = Mathf.Abs(destationRotateY-transform.rotation.eulerAngles.y)/restRotateSpeed * this.currentActionSpeed;
		transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,destationRotateY,0f)),timePassed/needTime);
		//========
		
		if(!(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState))return;
		if(!(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >=1.0f))return;
		
		//===填充部分===
		toStateAttack1();
		//==============
	}
	private void standStill2Logic(float timePassed)
	{
		//===rotation===
		float destationRotateY = 180f;
		float needTime = Mathf.Abs(destationRotateY-transform.rotation.eulerAngles.y)/restRotateSpeed * this.currentActionSpeed;
		transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,destationRotateY,0f)),timePassed/needTime);
		//========
		
		if(!(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState))return;
		if(!(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >=1.0f))return;
		//===填充部分===
		toStateAttack2();
		//==============
	}
	private void checkBodyAngleXLogic(float timePassed)
	{
		//===rotation===
		float destationRotateX = (bodyAngleX) * (animator.GetCurrentAnimatorStateInfo(0).normalizedTime);
		transform.rotation = Quaternion.Euler(new Vector3(destationRotateX,transform.eulerAngles.y,transform.eulerAngles.z));
		Vector3 middlePos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion quaRotation = DalmebexMathTools.Static.getQuaternion(middlePos - transform.position);
		float destationRotateY = quaRotation.eulerAngles.y;
		float needTime = Mathf.Abs(destationRotateY-transform.rotation.eulerAngles.y)/restRotateSpeed * this.currentActionSpeed;
		// Keeps the pitch just set, turns yaw toward the middle player as in standStillLogic and
		// zeroes roll.
		transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x,destationRotateY,0)),timePassed/needTime);
		//========
		if(!(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState))return;
		if(!(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >=1.0f))return;
		//===填充部分===
		toStateAttack1();
		//==============
	}
	//===toState===
	private void toStateAttack1()
	{
		// Every toState method sets currentState and restarts its clip from the start. The speed
		// float it sets gets the current currentActionSpeed, which changes with hpState.
		currentState = STATE_ATTACK_1;
		animator.Play(ani_attackState1);		
		//===ani速度控制核心===		
		animator.SetFloat("attackSpeed",currentActionSpeed);
		//===================
		
	}
	private void toStateAttack2()
	{
		currentState = STATE_ATTACK_2;
		animator.Play(ani_attackState2);		
		//===ani速度控制核心===		
		animator.SetFloat("attackSpeed",currentActionSpeed);
		//===================
	}
	private void toStateStandStill()
	{
		currentState = STATE_STAND_STILL;		
		animator.Play(ani_idleState);
		//===ani速度控制核心===		
		animator.SetFloat("idleSpeed",currentActionSpeed);
		//===================
	}
	private void toStateStandStill2()
	{
		currentState = STATE_STAND_STILL_2;		
		animator.Play(ani_idleState);
		//===ani速度控制核心===		
		animator.SetFloat("idleSpeed",currentActionSpeed);
		//===================
	}
	private void toStateCheckBodyAngleX()
	{
		currentState = STATE_CHECK_BODY_ANGLE_X;
		// Three states share the idle clip and differ only in currentState, which picks the logic
		// that runs and the state that follows.
		animator.Play(ani_idleState);
		//===ani速度控制核心===		
		animator.SetFloat("idleSpeed",currentActionSpeed);
		//===================
	}
	
	
	private void toAttack2()
	{
		// Random.Range with ints excludes the upper bound, so any entry of the stage list can be
		// picked. The returned creator is kept so death can stop it.
		int rantIndex = Random.Range(0,ownBulletIndexList2.Count);		
		bulletCreater2 = EnemyBulletCreator.Static.toCreateBullet(this.gameObject,bulletCreateVec2,ownBulletIndexList2[rantIndex],attackValue2,ownFiveElement);
	}
	private void toAttack1()
	{
		int rantIndex = Random.Range(0,ownBulletIndexList1.Count);		
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(this.gameObject,bulletCreateVec1,ownBulletIndexList1[rantIndex],attackValue1,ownFiveElement);
	}
	//effectPool
	private void toCreaterEffectHit(Collider other)
	{
		// Effects appear at the position of the bullet that hit, not at the boss.
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	
	private void toCreaterEffectSmite(Collider other)
	{
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}
	private void toCreaterEffectDead(Collider other)
	{
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}	
	
	//===be attack for skill===
	public void toBigSkillHurt(float valueP)
	{
		// Skill damage path. Unlike OnTriggerEnter, it applies toHurt itself and spawns no
		// effects.
		if(isDead)
		{
			return;
		}
		toHurt(valueP);
		if(currentHp>0)
		{
			// isBeAttack stops overlapping flashes. changeShader clears it 0.05 s later and
			// restores the material.
			if(isBeAttack == false)
			{
				isBeAttack = true;
				//change material
				Transform bossObj = transform.GetChild(0);
				bossObj.GetComponent<Renderer>().material.color = material_beAttack_Color;
				bossObj.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
			}
			// Only one hpState step can happen per hit. With totalHp 1000, a hit from 600 to 100
			// moves NORMAL to LOW only, and DANGE needs a later hit.
			if(hpState == HP_STATE_NORMAL)
			{
				if(currentHp < totalHp*0.5f)
				{
					hpState = HP_STATE_LOW;
					currentActionSpeed = 1 * actionSpeedRate;
					toStateInjured();
				}
			}else if(hpState == HP_STATE_LOW)
			{
				if(currentHp < totalHp*0.2f)
				{
					hpState = HP_STATE_DANGE;
					currentActionSpeed = 1.1f * actionSpeedRate;
					toStateInjured();
				}
			}	
		}else{ //dead			
			// The death hit still flashes before the death sequence starts.
			Transform bossObj = transform.GetChild(0);
			bossObj.GetComponent<Renderer>().material.color = material_beAttack_Color;
			bossObj.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			Invoke("changeShader",0.05f);
			
			toStateDead();
		}		
	}
	public void toHurt(float valueP)
	{
		// With totalHp 1000 and currentHp 250 after the hit, the bar gets 0.25. At zero or below,
		// the bar is hidden instead.
		currentHp -= valueP;
		if(currentHp <= 0)
		{
			bossHp.SendMessage("setIsBossShow",false);			
		}else{
			bossHp.SendMessage("setBossPercent",currentHp/totalHp);			
		}
	}
	//set heroId && bossHp
	public void setHeroId(int valueP)
	{
		heroId = valueP;
	}
	void OnTriggerEnter(Collider other)
	{
		if(isDead)
		{
			return;
		}
		//===physical attack===		
		if(other.tag.Contains("playerBullet")) 
		{				
			// The HP checks below read currentHp after this call, so they see any change it made.
			PlayerBulletColliderManager.Static.toHandleBossCollider(other,this.gameObject);
			if(currentHp>0)
			{
				if(isBeAttack == false)
				{
					isBeAttack = true;
					//change material
					Transform bossObj = transform.GetChild(0);
					bossObj.GetComponent<Renderer>().material.color = material_beAttack_Color;
					bossObj.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					Invoke("changeShader",0.05f);
				}
				if(hpState == HP_STATE_NORMAL)
				{
					if(currentHp < totalHp*0.5f)
					{
						hpState = HP_STATE_LOW;
						currentActionSpeed = 1 * actionSpeedRate;
						toStateInjured();
						toCreaterEffectSmite(other);
					}else{
						toCreaterEffectHit(other);
					}
				}else if(hpState == HP_STATE_LOW)
				{
					if(currentHp < totalHp*0.2f)
					{
						hpState = HP_STATE_DANGE;
						currentActionSpeed = 1.1f * actionSpeedRate;
						toStateInjured();
						toCreaterEffectSmite(other);
					}else{
						toCreaterEffectHit(other);
					}
				}else{
					// In DANGE no further step is left, so every later living hit only spawns the
					// hit effect.
					toCreaterEffectHit(other);
				}	
			}else{ //dead
				toCreaterEffectDead(other);
				toStateDead();
			}	
		}		
	}
	private void toStateDead()
	{
		// Callers can reach this more than once, for example a force kill after a fatal hit; the
		// guard keeps the sequence to a single run.
		if(isDead)return;
		//===force capture ball===
		playerManagerScript.Static.receiveMessagePlayerKillBigBoss(heroId);
		//===
		if((null != bulletCreater1)&&bulletCreater1.activeSelf)
		{
			bulletCreater1.SendMessage("toStateDead");
		}
		if((null != bulletCreater2)&&bulletCreater2.activeSelf)
		{
			bulletCreater2.SendMessage("toStateDead");
		}
		isDead = true;
		currentState = STATE_DEAD;
		// Zeroes pitch and roll so the dead clip plays upright, keeping the current yaw.
		transform.rotation = Quaternion.Euler(new Vector3(0f,transform.rotation.eulerAngles.y,0f));
		animator.Play(ani_deadState);		
		//detach child transform
		transform.parent = null;
		//===death 通知要塞清理僵尸===
		GamePassManager.Static.toKillBigBoss();
		//============================
		
	}
	
	private void changeShader()
	{
		// Called by name through Invoke after a hit; it clears the flash guard so the next hit can
		// flash again.
		isBeAttack = false;
		Transform bossObj = transform.GetChild(0);
		bossObj.GetComponent<Renderer>().material.color = material_normal_Color;
		bossObj.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}
	public void toForceDead()
	{
		if(!isDead)
		{
			// Subtracting totalHp brings currentHp to zero or below, so toHurt hides the bar
			// before death begins.
			toHurt(totalHp);
			toStateDead();
		}
	}
	//===set boss death stage===
	public void setBossHp(GameObject obj)
	{
		bossHp = obj;
	}
	//==============
	//===load INI for current level===
	public void loadLevelIni(int level)
	{
		// Floats are parsed with the invariant culture, so '.' is the decimal mark. A missing
		// field throws IndexOutOfRangeException, and a non-numeric one throws FormatException.
		string iniConfig = GameEnemyIniManager.Static.getLevelEnemy("b130",level);
		string[] iniAttr = iniConfig.Split(',');
		totalHp = float.Parse(iniAttr[INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;
		
		attackValue1 = float.Parse(iniAttr[INI_ATTACK_1], CultureInfo.InvariantCulture);
		attackValue2 = float.Parse(iniAttr[INI_ATTACK_2], CultureInfo.InvariantCulture);
		bodyAngleX = float.Parse(iniAttr[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse(iniAttr[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		actionSpeedRate = float.Parse(iniAttr[INI_ACTION_RATE], CultureInfo.InvariantCulture);
		// Speed starts at 0.8 times the rate, for the NORMAL hp state.
		currentActionSpeed = 0.8f * actionSpeedRate;		
		
		float tempX = float.Parse(iniAttr[INI_BULLET_1_P_X], CultureInfo.InvariantCulture);
		float tempY = float.Parse(iniAttr[INI_BULLET_1_P_Y], CultureInfo.InvariantCulture);
		float tempZ = float.Parse(iniAttr[INI_BULLET_1_P_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1 = new Vector3(tempX,tempY,tempZ);
				
		tempX = float.Parse(iniAttr[INI_BULLET_2_P_X], CultureInfo.InvariantCulture);
		tempY = float.Parse(iniAttr[INI_BULLET_2_P_Y], CultureInfo.InvariantCulture);
		tempZ = float.Parse(iniAttr[INI_BULLET_2_P_Z], CultureInfo.InvariantCulture);		
		bulletCreateVec2 = new Vector3(tempX,tempY,tempZ);
		//===create own bullet index===		
		int bulletTotalStage1 = int.Parse(iniAttr[INI_BULLET_1_TOTAL]);
		int bulletTotalStage2 = int.Parse(iniAttr[INI_BULLET_2_TOTAL]);		
		ownBulletIndexList1 = new List<int>();
		for(int i=0;i<bulletTotalStage1;i++)
		{
			// Bullet names start right after index 13. With stage counts 2 and 3, stage 1 reads
			// fields 14 and 15, and stage 2 reads 16, 17 and 18.
			ownBulletIndexList1.Add(GameBulletManager.Static.getBulletIndex(iniAttr[INI_BULLET_2_TOTAL + 1 + i]));
		}
		ownBulletIndexList2 = new List<int>();
		for(int i=0;i<bulletTotalStage2;i++)
		{
			ownBulletIndexList2.Add(GameBulletManager.Static.getBulletIndex(iniAttr[INI_BULLET_2_TOTAL + 1 + bulletTotalStage1 + i]));
		}
		//==============================	
	}
	//===========================	
}
