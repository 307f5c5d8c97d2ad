/*
 * A boss enemy driven by an integer state machine: Start plays the debut clip, and each frame
 * Update runs the handler for currentState, most of which wait for their clip to finish before
 * moving on. After the debut it tilts to bodyAngleX while turning toward the player formation's
 * middle. It then loops attack1 aimed at that middle point and attack2 facing yaw 180, with an
 * idle pause before each. Damage from player bullets or toBigSkillHurt flashes the first child's
 * material, enters the injured state at 50% and 20% hp, and ends in the dead state, which notifies
 * managers and destroys the object. loadLevelIni and setBossHp must run before combat, since
 * rotation, attacks and hp reporting read what they set.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;

public class enemy040LogicC : MonoBehaviour
{
	/// <summary>
	/// Passed as the last argument of every bullet this boss creates.
	/// </summary>
	public const int ownFiveElement=4;

	const int STATE_WAIT_FOR=0;
	private const int STATE_DEBUT = 1;
	private const int STATE_ATTACK_1=2;
	private const int STATE_ATTACK_2=3;

	const int STATE_STAND_STILL = 5;
	const int STATE_STAND_STILL_2 = 6;
	
	const int STATE_DEAD=20;
	const int STATE_RECYCLE=30;
	
	const int STATE_INJURED = 40;
	
	const int STATE_CHECK_BODY_ANGLE_X = 60;

	/// <summary>
	/// Positions of fields in the comma-separated level string; bullet names follow after
	/// INI_BULLET_2_TOTAL (see loadLevelIni).
	/// </summary>
	const int INI_HP=0;
	const int INI_ATTACK_1=1;
	const int INI_ATTACK_2=2;
	const int INI_BODY_ANGLE_X=3;
	const int INI_REST_ROTATE_SPEED=4;
	const int INI_ACTION_RATE=5;
	const int INI_BULLET_1_P_X=6;
	const int INI_BULLET_1_P_Y=7;
	const int INI_BULLET_1_P_Z=8;
	
	const int INI_BULLET_2_P_X=9;
	const int INI_BULLET_2_P_Y=10;
	const int INI_BULLET_2_P_Z=11;
	const int INI_BULLET_1_TOTAL=12;
	const int INI_BULLET_2_TOTAL=13;
	
	int currentState;

	/// <summary>
	/// Hashes compared against shortNameHash to tell which clip the animator is actually in.
	/// </summary>
	private int ani_debutState=Animator.StringToHash("debut");
	private int ani_idleState=Animator.StringToHash("idle");
	private int ani_attackState1=Animator.StringToHash("attack1");
	private int ani_attackState2=Animator.StringToHash("attack2");
	private int ani_deadState=Animator.StringToHash("dead");
	private int ani_injuredState=Animator.StringToHash("injured");
	
	/// <summary>
	/// Only moves forward, NORMAL to LOW to DANGE, and each step triggers the injured state once.
	/// </summary>
	int hpState;

	int HP_STATE_NORMAL=1;
	
	int HP_STATE_LOW=2;
	
	int HP_STATE_DANGE=3;
	
	float currentHp; 
	
	float totalHp;
	
	Animator animator;

	/// <summary>
	/// Set to 0.8, 1.0 and 1.1 times actionSpeedRate as hp drops; written into the animator speed
	/// parameters on each state entry and also used in the turning time.
	/// </summary>
	public float currentActionSpeed;
	
	public float actionSpeedRate;
	
	/// <summary>
	/// True while a hit flash is pending, so overlapping hits schedule only one changeShader
	/// restore.
	/// </summary>
	private bool isBeAttack;
	
	bool isDead;
	
	public float restRotateSpeed;
	
	public float bodyAngleX;
	
	float hpRate;
	public Vector3 bulletCreateVec1;
	
	int ownBulletIndex1;
	
	List <int> ownBulletIndexList1;

	GameObject bulletCreater1;
	
	float attackValue1;
	public Vector3 bulletCreateVec2;
	
	int ownBulletIndex2;
	
	List <int> ownBulletIndexList2;

	GameObject bulletCreater2;
	
	float attackValue2;
	
	void Start ()
	{
		hpState=HP_STATE_NORMAL;
		isBeAttack=false;
		isDead=false;
		animator=gameObject.GetComponent<Animator>();

		initOwnShader();

		toStateDebut();
	}

	private void toStateInjured()
	{
		currentState=STATE_INJURED;
		
		animator.Play(ani_injuredState);
		animator.SetFloat("injuredSpeed", currentActionSpeed);
	}

	private void toStateDebut()
	{
		currentState=STATE_DEBUT;

		animator.Play(ani_debutState);
	}
	
	/// <summary>
	/// Caches the first child's material colour and _V_CW_IBL_Intensity so changeShader can restore
	/// them; the flash keeps the same colour and only raises intensity to 4.
	/// </summary>
	void initOwnShader()
	{
		Transform child=transform.GetChild(0);

		material_normal_Color=child.GetComponent<Renderer>().material.color;
		
		material_normal_Brigness=child.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
	
		material_beAttack_Color=material_normal_Color;
		material_beAttack_Brigness=4;

	}
	
	float material_normal_Brigness;

	Color material_normal_Color;

	float material_beAttack_Brigness;
	
	Color material_beAttack_Color;

	// Update is called once per frame
	void Update ()
	{
		// While the game is not playing, state logic and the road clamp both freeze.
		if(GameStateManager.Static.getIsGamePlaying()==false)
		{
			return;
		}

		runGameLogic(Time.deltaTime);

		// After the state logic, x is clamped into the road scope so rotation or animation cannot
		// carry the boss off the road.
		if(this.transform.position.x<playerManagerScript.getRoadScopeMin())
		{
			transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
		if(this.transform.position.x>playerManagerScript.getRoadScopeMax())
		{
			transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
	}

	void runGameLogic(float timePassed)
	{
		// A zero delta skips all handlers, so no clip-end check or turning happens that frame.
		if(timePassed==0)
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
	
	void injuredLogic(float timePassed)
	{

		// Checking the hash first avoids reading the previous clip's normalizedTime before the
		// newly played state takes effect.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_injuredState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1)
			{
				toStateStandStill();
			}
		}
	}
	
	void deadLogic(float timePassed)
	{
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_deadState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1)
			{
				// The object is removed only after the death clip has played through.
				Destroy(gameObject);
			}
		}
	}
	
	void debutLogic(float timePassed)
	{
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_debutState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1)
			{
				toStateCheckBodyAngleX();
			}
		}
	}
	
	void attack1Logic(float timePassed)
	{
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_attackState1)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1)
			{
				toStateStandStill2();
			}
		}
	}
	
	void attack2Logic(float timePassed)
	{
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_attackState2)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1)
			{
				toStateStandStill();
			}
		}
	}
	
	void standStillLogic(float timePassed)
	{
		Vector3 middlePoint=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();

		Quaternion middleDirection=DalmebexMathTools.Static.getQuaternion(middlePoint-transform.position);
		
		float targetAngleY=middleDirection.eulerAngles.y;

		// Turning time is the yaw gap divided by restRotateSpeed, times currentActionSpeed; e.g.
		// gap 90, speed 180, action speed 1 gives 0.5, so a 0.02 delta lerps 4% of the way. A zero
		// gap gives an infinite factor, which Lerp clamps to 1 and snaps. The gap uses raw euler
		// values, so 350 against 10 counts as 340.
		float timeCost=Mathf.Abs(targetAngleY-transform.rotation.eulerAngles.y)/restRotateSpeed*currentActionSpeed;

		transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,targetAngleY,0)),timePassed/timeCost);

		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1)
			{
				// Idle before attack1 re-aims at the middle player; after attack1 the loop
				// switches to the fixed-facing idle.
				toStateAttack1();
			}
		}
	}

	void standStill2Logic(float timePassed)
	{
		// Attack2 always faces yaw 180 rather than the players.
		float targetAngleY=180;
		
		float timeCost=Mathf.Abs(targetAngleY-transform.rotation.eulerAngles.y)/restRotateSpeed*currentActionSpeed;
		
		transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,targetAngleY,0)),timePassed/timeCost);
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1)
			{
				toStateAttack2();
			}
		}
	}
	
	void checkBodyAngleXLogic(float timePassed)
	{
		// The tilt ramps with the idle clip's progress, e.g. bodyAngleX 20 at halfway gives 10,
		// reaching the full angle as the clip ends.
		float currentAngleX=bodyAngleX*animator.GetCurrentAnimatorStateInfo(0).normalizedTime;

		transform.rotation=Quaternion.Euler(new Vector3(currentAngleX,transform.eulerAngles.y,transform.eulerAngles.z));
		
		Vector3 middlePoint=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		
		Quaternion middleDirection=DalmebexMathTools.Static.getQuaternion(middlePoint-transform.position);
		
		float targetAngleY=middleDirection.eulerAngles.y;
		
		float timeCost=Mathf.Abs(targetAngleY-transform.rotation.eulerAngles.y)/restRotateSpeed*currentActionSpeed;
		
		// Keeps the x tilt just set and only lerps yaw toward the middle player.
		transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x,targetAngleY,0)),timePassed/timeCost);
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1)
			{
				toStateAttack1();
			}
		}
	}
	
	void toStateAttack1()
	{
		currentState=STATE_ATTACK_1;
		
		
		animator.Play(ani_attackState1);
		animator.SetFloat("attackSpeed", currentActionSpeed);
	}
	
	void toStateAttack2()
	{
		currentState=STATE_ATTACK_2;
		
		animator.Play(ani_attackState2);
		animator.SetFloat("attackSpeed", currentActionSpeed);
	}
	
	void toStateStandStill()
	{
		currentState=STATE_STAND_STILL;
		
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed", currentActionSpeed);
	}
	
	void toStateStandStill2()
	{
		currentState=STATE_STAND_STILL_2;
		
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed", currentActionSpeed);
	}
	
	void toStateCheckBodyAngleX()
	{
		currentState=STATE_CHECK_BODY_ANGLE_X;
		
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed", currentActionSpeed);
	}
	
	
	/// <summary>
	/// Range with int bounds excludes the upper bound, so the index is in [0, Count); an empty list
	/// makes it 0 and the indexer throws. The returned creator is kept so toStateDead can stop it.
	/// </summary>
	void toAttack2()
	{	int index=UnityEngine.Random.Range(0,ownBulletIndexList2.Count);
		
		bulletCreater2=EnemyBulletCreator.Static.toCreateBullet(this.gameObject,bulletCreateVec2,ownBulletIndexList2[index],attackValue2,ownFiveElement);
	}
	
	void toAttack1()
	{
		int index=UnityEngine.Random.Range(0,ownBulletIndexList1.Count);
		
		bulletCreater1=EnemyBulletCreator.Static.toCreateBullet(this.gameObject,bulletCreateVec1,ownBulletIndexList1[index],attackValue1,ownFiveElement);
	}
	
	void toCreaterEffectHit(Collider other)
	{
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	
	void toCreaterEffectSmite(Collider other)
	{
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}
	
	void toCreaterEffectDead(Collider other)
	{
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}

	/// <summary>
	/// Same flash and hp thresholds as a bullet trigger, but the damage is applied here directly
	/// and no hit effect is spawned.
	/// </summary>
	public void toBigSkillHurt(float valueP)
	{
		if (isDead)
		{
			return;
		}
		
		toHurt(valueP);

		if(currentHp>0)
		{
			if(!isBeAttack)
			{
				isBeAttack=true;

				Transform child=transform.GetChild(0);
				
				child.GetComponent<Renderer>().material.color=material_beAttack_Color;
				child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				
				// Restores the normal material after 0.05 seconds.
				Invoke("changeShader", 0.05f);
			}
			
			// The else-if allows one step per hit: a hit from 60% straight to 10% only reaches
			// LOW, and the next hit below 20% reaches DANGE.
			if(hpState==HP_STATE_NORMAL)
			{
				if(currentHp<totalHp*0.5f)
				{
					hpState=HP_STATE_LOW;
					currentActionSpeed=1.0f*actionSpeedRate;
					toStateInjured();
				}
			}
			else if(hpState==HP_STATE_LOW)
			{
				if(currentHp<totalHp*0.2f)
				{
					hpState=HP_STATE_DANGE;
					currentActionSpeed=1.1f*actionSpeedRate;
					
					toStateInjured();
				}
			}
		}
		else
		{
			Transform child=transform.GetChild(0);

			child.GetComponent<Renderer>().material.color=material_beAttack_Color;
			child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			
			Invoke("changeShader", 0.05f);

			toStateDead();
		}
	}

	/// <summary>
	/// Updates the boss hp bar through SendMessage with the remaining fraction, or hides it at zero
	/// or below; bossHp must already be set.
	/// </summary>
	public void toHurt(float valueP)
	{	
		currentHp-=valueP;
		
		if(currentHp<=0)
		{	
			bossHp.SendMessage("setIsBossShow",false);
		}
		else
		{
			bossHp.SendMessage("setBossPercent",currentHp/totalHp);
		}
	}

	private int heroId;
	
	public void setHeroId(int valueP)
	{
		this.heroId=valueP;
	}

	void OnTriggerEnter(Collider other)
	{
		if (isDead)
		{
			return;
		}
				
		// currentHp is read right after the collider manager handles the bullet, so the branches
		// below see the post-hit value.
		if (other.tag.Contains("playerBullet"))
		{
			PlayerBulletColliderManager.Static.toHandleBossCollider(other,this.gameObject);

			if(currentHp>0)
			{
				if(!isBeAttack)
				{
					isBeAttack=true;
					
					
					Transform child=transform.GetChild(0);
					
					child.GetComponent<Renderer>().material.color=material_beAttack_Color;
					child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					
					Invoke("changeShader", 0.05f);
				}
				
				if(hpState==HP_STATE_NORMAL)
				{
					if(currentHp<totalHp*0.5f)
					{
						hpState=HP_STATE_LOW;
						currentActionSpeed=1.0f*actionSpeedRate;
						toStateInjured();
						
						toCreaterEffectSmite(other);
					}
					else
					{
						toCreaterEffectHit(other);
					}
				}
				else if(hpState==HP_STATE_LOW)
				{
					if(currentHp<totalHp*0.2f)
					{
						hpState=HP_STATE_DANGE;
						currentActionSpeed=1.1f*actionSpeedRate;
						
						toStateInjured();
						toCreaterEffectSmite(other);
					}
					else
					{
						toCreaterEffectHit(other);
					}
				}
				else
				{
					// In DANGE no further threshold exists, so every surviving hit just shows the
					// hit effect.
					toCreaterEffectHit(other);
				}
			}
			else
			{
				toCreaterEffectDead(other);
				toStateDead();
			}
		}
	}
	
	void toStateDead()
	{
		// Guards against dying twice, because both damage paths and toForceDead can reach here.
		if(isDead)
		{
			return;
		}
		
		playerManagerScript.Static.receiveMessagePlayerKillBigBoss(heroId);

		// Live bullet creators spawned by this boss are told to die with it.
		if(bulletCreater1!=null&&bulletCreater1.activeSelf)
		{
			bulletCreater1.SendMessage("toStateDead");
		}
		
		if(bulletCreater2!=null&&bulletCreater2.activeSelf)
		{
			bulletCreater2.SendMessage("toStateDead");
		}


		isDead=true;
		
		currentState=STATE_DEAD;
		
		// Clears the body tilt so the death clip plays upright.
		transform.rotation=Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));

		animator.Play(ani_deadState);
		
		// Unparenting keeps the dying boss from following any parent's movement until Destroy.
		transform.parent=null;
		
		GamePassManager.Static.toKillBigBoss();
	}
	
	void changeShader()
	{
		isBeAttack=false;
	
		Transform child=transform.GetChild(0);
		
		child.GetComponent<Renderer>().material.color=material_normal_Color;
		child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}
	
	
	/// <summary>
	/// Damage equal to totalHp brings currentHp to zero or below, which hides the hp bar before the
	/// death state.
	/// </summary>
	public void toForceDead()
	{
		if(!isDead)
		{	
			toHurt(totalHp);
			
			toStateDead();
		}
	}
	
	
	GameObject bossHp;
	
	public void setBossHp(GameObject obj)
	{
		bossHp=obj;
	}

	public void loadLevelIni(int level)
	{
		// Invariant culture makes decimal points parse the same under any system locale.
		string [] iniInfos=GameEnemyIniManager.Static.getLevelEnemy("b040",level).Split(new char[]{','});

		totalHp=float.Parse(iniInfos[INI_HP], CultureInfo.InvariantCulture);
		currentHp=totalHp;

		attackValue1=float.Parse(iniInfos[INI_ATTACK_1], CultureInfo.InvariantCulture);

		attackValue2=float.Parse(iniInfos[INI_ATTACK_2], CultureInfo.InvariantCulture);
		
		bodyAngleX=float.Parse(iniInfos[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);

		restRotateSpeed=float.Parse(iniInfos[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);

		actionSpeedRate=float.Parse(iniInfos[INI_ACTION_RATE], CultureInfo.InvariantCulture);

		// The starting speed is 0.8 times the rate; later hp thresholds raise it.
		currentActionSpeed=0.8f*actionSpeedRate;


		float bulletPX1=float.Parse(iniInfos[INI_BULLET_1_P_X], CultureInfo.InvariantCulture);
		float bulletPY1=float.Parse(iniInfos[INI_BULLET_1_P_Y], CultureInfo.InvariantCulture);
		float bulletPZ1=float.Parse(iniInfos[INI_BULLET_1_P_Z], CultureInfo.InvariantCulture);

		bulletCreateVec1=new Vector3(bulletPX1,bulletPY1,bulletPZ1);

		float bulletPX2=float.Parse(iniInfos[INI_BULLET_2_P_X], CultureInfo.InvariantCulture);
		float bulletPY2=float.Parse(iniInfos[INI_BULLET_2_P_Y], CultureInfo.InvariantCulture);
		float bulletPZ2=float.Parse(iniInfos[INI_BULLET_2_P_Z], CultureInfo.InvariantCulture);
		
		bulletCreateVec2=new Vector3(bulletPX2,bulletPY2,bulletPZ2);

		// The two counts decide how many bullet names follow and how they split between the lists.
		int bulletTotal1=int.Parse(iniInfos[INI_BULLET_1_TOTAL]);
		
		
		int bulletTotal2=int.Parse(iniInfos[INI_BULLET_2_TOTAL]);

		
		ownBulletIndexList1=new List<int>();

		for(int i=0;i<bulletTotal1;i++)
		{
			// Names start right after INI_BULLET_2_TOTAL; with counts 2 and 1, list 1 reads fields
			// 14 and 15 and list 2 reads field 16.
			int bulletIndex=GameBulletManager.Static.getBulletIndex(iniInfos[INI_BULLET_2_TOTAL+1+i]);
			ownBulletIndexList1.Add(bulletIndex);
		}
		
		ownBulletIndexList2=new List<int>();
		
		for(int i=0;i<bulletTotal2;i++)
		{
			int bulletIndex=GameBulletManager.Static.getBulletIndex(iniInfos[INI_BULLET_2_TOTAL+bulletTotal1+1+i]);
			ownBulletIndexList2.Add(bulletIndex);
		}



	}
}
