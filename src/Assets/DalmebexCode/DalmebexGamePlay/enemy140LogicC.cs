/*
 * Runs one boss enemy as a per-frame state machine and handles the damage it takes. Update runs
 * only while the game is playing. It dispatches on currentState and then clamps the boss's x
 * position to the road bounds. After the debut clip, the boss tilts and turns toward the middle
 * player, then loops attack1, turn to yaw 180, attack2, turn toward the player. Each state ends
 * when its animator clip's normalizedTime reaches 1. Hits lower HP, flash the body material, raise
 * action speed at 50% and 20% HP and finally enter the dead state. loadLevelIni fills the stats
 * and bullet lists, and setBossHp must supply the HP bar object before any damage, because toHurt
 * sends messages to it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy140LogicC : MonoBehaviour
{
	/// <summary>
	/// Values stored in currentState. runGameLogic has cases only for debut, the two stand-still
	/// states, the body-angle check, both attacks, dead and injured, so any other value makes a
	/// frame do nothing.
	/// </summary>
	private const int STATE_WAIT_FOR = 0;
	private const int STATE_DEBUT = 1 ;
	private const int STATE_ATTACK_1 = 2 ;
	private const int STATE_ATTACK_2 = 3 ;
	private const int STATE_STAND_STILL = 5;
	private const int STATE_STAND_STILL_2 = 6;
	private const int STATE_DEAD = 20;
	private const int STATE_RECYCLE = 30;
	private const int STATE_INJURED = 40;
	private const int STATE_CHECK_BODY_ANGLE_X = 60;

	/// <summary>
	/// Positions in the comma-separated level line read by loadLevelIni. The bullet names start at
	/// position 14, after these fixed fields.
	/// </summary>
	private const int INI_HP  = 0;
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
	/// Hashes compared with shortNameHash to tell which clip layer 0 is really playing.
	/// </summary>
	private int ani_debutState = Animator.StringToHash("debut");
	private int ani_idleState = Animator.StringToHash("idle");
	private int ani_attackState1 = Animator.StringToHash("attack1");
	private int ani_attackState2 = Animator.StringToHash("attack2");
	private int ani_deadState = Animator.StringToHash("dead");
	private int ani_injuredState = Animator.StringToHash("injured");

	private int currentState;
	
	/// <summary>
	/// HP tiers only move forward: NORMAL becomes LOW below 50% of totalHp, and LOW becomes DANGE
	/// below 20%. Each step raises currentActionSpeed and plays the injured clip.
	/// </summary>
	private int HP_STATE_NORMAL = 1;
	private int HP_STATE_LOW = 2;
	private int HP_STATE_DANGE = 3;
	private int hpState;

	private float currentHp;
	private float totalHp;

	private Animator animator;
	
	public const int ownFiveElement = 5;

	/// <summary>
	/// Speed multiplier sent to the animator speed parameters, which also scales rotateTime. It
	/// starts at 0.8×actionSpeedRate, becomes 1.0× at LOW and 1.1× at DANGE.
	/// </summary>
	public float currentActionSpeed;
	public float actionSpeedRate;
	
	/// <summary>
	/// While true, a hit flash is already pending, so further hits don't start another one or queue
	/// another changeShader.
	/// </summary>
	private bool isBeAttack;
	private bool isDead;

	public float restRotateSpeed;
	public float bodyAngleX;
	private float hpRate;
	
	/// <summary>
	/// The spawn offset comes from the level line. bulletCreater1 keeps the last spawned object so
	/// toStateDead can send it toStateDead.
	/// </summary>
	public Vector3 bulletCreateVec1;
	private int ownBulletIndex1;
	private List<int> ownBulletIndexList1;
	private GameObject bulletCreater1;
	private float attackValue1;

	public Vector3 bulletCreateVec2;
	private int ownBulletIndex2;
	private List<int> ownBulletIndexList2;
	private GameObject bulletCreater2;
	private float attackValue2;
	
	
	/// <summary>
	/// initOwnShader captures the normal values so changeShader can restore them. The hit color is
	/// set equal to the normal color, so a flash only raises the intensity, to 4.
	/// </summary>
	private float material_normal_Brigness;
	private Color material_normal_Color;
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color;

	private int heroId;
	private GameObject bossHp;

	void Start()
	{
		hpState = HP_STATE_NORMAL;
		isBeAttack = false;
		isDead = false;
		animator = this.gameObject.GetComponent<Animator>();
		initOwnShader();
		// The animator is fetched before toStateDebut because that method plays a clip on it.
		toStateDebut();
	}

	void toStateInjured()
	{
		currentState = STATE_INJURED;
		animator.Play(ani_injuredState);
		animator.SetFloat("injuredSpeed", currentActionSpeed);
	}

	private void toStateDebut()
	{
		currentState = STATE_DEBUT;
		animator.Play(ani_debutState);
	}
	
	private void initOwnShader()
	{
		// Child 0 is taken as the body whose renderer flashes. Every flash and restore below uses
		// the same child.
		Transform body = this.transform.GetChild(0);
		material_normal_Color = body.GetComponent<Renderer>().material.color;
		material_normal_Brigness = body.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		material_beAttack_Color = material_normal_Color;
		material_beAttack_Brigness = 4;
	}
	
	void Update()
	{
		if(!GameStateManager.Static.getIsGamePlaying())
		{
			return;
		}

		runGameLogic(Time.deltaTime);
		
		// Clamping runs after the state logic, so no rotation or movement in this frame leaves the
		// boss outside the road range.
		if(this.transform.position.x < playerManagerScript.getRoadScopeMin())
		{
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), this.transform.position.y, this.transform.position.z);
		}
		
		if(this.transform.position.x > playerManagerScript.getRoadScopeMax())
		{
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), this.transform.position.y, this.transform.position.z);
		}
	}

	// ------------------------------------
	// 以下是逻辑控制
	// ------------------------------------

	private void runGameLogic(float timePassed)
	{
		
		// A frame with deltaTime 0 leaves the state and rotation untouched.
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

	private void injuredLogic(float timePassed)
	{
		// The hash check makes each transition wait until the animator reports the expected clip,
		// so a finished previous clip cannot end the new state early.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_injuredState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				toStateStandStill();
			}
		}
	}
	
	private void deadLogic(float timePassed)
	{
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				// The object is destroyed only after the dead clip finishes, so the death
				// animation plays out first.
				Destroy(this.gameObject);
			}
		}
	}
	
	private void debutLogic(float timePassed)
	{
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_debutState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				// After the debut comes the tilt and turn phase, which then leads into the attack
				// loop.
				toStateCheckBodyAngleX();
			}
		}
	}
	
	private void attack1Logic(float timePassed)
	{
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState1)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				// The attack loop is: attack1, stand still 2 (yaw 180), attack2, stand still (face
				// player), attack1 again.
				toStateStandStill2();
			}
		}
	}
			
	private void attack2Logic(float timePassed)
	{
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState2)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				toStateStandStill();
			}
		}
	}

	private void standStillLogic(float timePassed)
	{
		Vector3 targetPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion targetQuaternionInit = DalmebexMathTools.Static.getQuaternion(targetPosition - this.transform.position);
		float targetRotation = targetQuaternionInit.eulerAngles.y;

		// Example: a target yaw of 90, a current yaw of 30, restRotateSpeed 60 and speed 1 give
		// rotateTime 1, so each frame lerps by deltaTime (about 0.016). eulerAngles.y lies in
		// 0–360, so 350 against 10 counts as 340 and turns more slowly.
		float rotateTime = (Mathf.Abs(targetRotation - this.transform.rotation.eulerAngles.y)/restRotateSpeed)*currentActionSpeed;
		this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX, targetRotation, 0)), timePassed/ rotateTime);

		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				toStateAttack1();
			}
		}
	}
	
	private void standStill2Logic(float timePassed)
	{
		// Instead of facing the player, this phase turns to a fixed world yaw of 180 before
		// attack2 starts.
		float targetRotation = 180f;
		float rotateTime = (Mathf.Abs(targetRotation - this.transform.rotation.eulerAngles.y)/restRotateSpeed)*currentActionSpeed;
		this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(new Vector3( bodyAngleX , targetRotation, 0)), timePassed/ rotateTime);
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				toStateAttack2();
			}
		}
	}
	
	private void checkBodyAngleXLogic(float timePassed)
	{
		// The tilt grows with the idle clip's progress. For example, bodyAngleX 20 at half the
		// clip gives a pitch of 10. The yaw lerp afterwards keeps that pitch.
		float currentTargetAngle = bodyAngleX * animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		this.transform.rotation = Quaternion.Euler(new Vector3(currentTargetAngle, this.transform.eulerAngles.y, this.transform.eulerAngles.z));
		Vector3 targetPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion targetQuaternionInit = DalmebexMathTools.Static.getQuaternion(targetPosition - this.transform.position);
		float targetRotation = targetQuaternionInit.eulerAngles.y;
		
		float rotateTime = (Mathf.Abs(targetRotation - this.transform.rotation.eulerAngles.y)/restRotateSpeed) * currentActionSpeed;
		this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(new Vector3(this.transform.rotation.eulerAngles.x, targetRotation, 0)), timePassed / rotateTime);
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				toStateAttack1();
			}
		}
	}

	// 状态转化
	private void toStateAttack1()
	{
		// Each toState method sets the state, restarts the clip and sets its speed parameter
		// together, so the logic and the animation switch in the same frame.
		currentState = STATE_ATTACK_1;
		animator.Play(ani_attackState1);
		animator.SetFloat("attackSpeed", currentActionSpeed);
	}
	
	private void toStateAttack2()
	{
		currentState = STATE_ATTACK_2;
		animator.Play(ani_attackState2);
		animator.SetFloat("attackSpeed", currentActionSpeed);
	}
	
	private void toStateStandStill()
	{
		currentState = STATE_STAND_STILL;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed", currentActionSpeed);
	}
	
	private void toStateStandStill2()
	{
		currentState = STATE_STAND_STILL_2;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed", currentActionSpeed);
	}

	/// <summary>
	/// This phase reuses the idle clip, so the tilt ramp lasts exactly one idle clip.
	/// </summary>
	private void toStateCheckBodyAngleX()
	{
		currentState = STATE_CHECK_BODY_ANGLE_X;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed", currentActionSpeed);
	}


	private void toAttack2()
	{
		// Random.Range with ints excludes the upper bound, so the index runs from 0 to Count−1
		// over the bullets loaded for attack 2.
		int randomIndex = Random.Range(0, ownBulletIndexList2.Count);
		bulletCreater2 = EnemyBulletCreator.Static.toCreateBullet(this.gameObject, bulletCreateVec2, ownBulletIndexList2[randomIndex], attackValue2, 5);
	}
	
	private void toAttack1()
	{
		int randomIndex = Random.Range(0, ownBulletIndexList1.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(this.gameObject, bulletCreateVec1, ownBulletIndexList1[randomIndex], attackValue1, 5);
	}

	/// <summary>
	/// The effects spawn at the colliding bullet's position, not at the boss's.
	/// </summary>
	private void toCreaterEffectHit(Collider other)
	{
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
	
	/// <summary>
	/// Follows the same tier and death rules as OnTriggerEnter, but applies the damage itself
	/// through toHurt and spawns no hit effects.
	/// </summary>
	public void toBigSkillHurt(float valueP)
	{
		if(isDead)
		{
			return;
		}
		
		toHurt(valueP);
		
		if(currentHp > 0)
		{
			if(!isBeAttack)
			{
				isBeAttack = true;
				Transform body = this.transform.GetChild(0);
				body.GetComponent<Renderer>().material.color = material_beAttack_Color;
				body.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				// changeShader is called by name after 0.05 s, which restores the material and
				// allows the next flash.
				this.Invoke("changeShader", 0.05f);
			}
			
			if(hpState == HP_STATE_NORMAL)
			{
				// Example: totalHp 1000. A drop to 499 enters LOW at 1.0×rate. Only a later hit
				// below 200 enters DANGE, so one hit from 600 to 100 advances just one tier.
				if(currentHp < totalHp * 0.5f)
				{
					hpState = HP_STATE_LOW;
					currentActionSpeed = 1.0f * actionSpeedRate;
					toStateInjured();
				}
			}
			else if (hpState == HP_STATE_LOW)
			{
				if(currentHp < totalHp * 0.2f)
				{
					hpState = HP_STATE_DANGE;
					currentActionSpeed = 1.1f * actionSpeedRate;
					toStateInjured();
				}
			}
		}
		else
		{
			// The flash still starts on the killing hit, without the isBeAttack guard, before the
			// dead state begins.
			Transform body = this.transform.GetChild(0);
			body.GetComponent<Renderer>().material.color = material_beAttack_Color;
			body.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
			this.Invoke("changeShader", 0.05f);
			toStateDead();
		}
	}

	public void toHurt(float valueP)
	{
		// There is no isDead check here. At zero or below the boss bar is hidden, otherwise it
		// shows currentHp/totalHp, for example 250/1000 as 0.25.
		currentHp -= valueP;
		if(currentHp <= 0)
		{
			//BossHp Gui
			bossHp.SendMessage("setIsBossShow", false);
		}
		else
		{
			//BossHp Gui
			bossHp.SendMessage("setBossPercent", currentHp/totalHp);
		}
	}

	
	public void setHeroId(int valueP)
	{
		this.heroId = valueP;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(isDead)
		{
			return;
		}
		
		// Contains matches any tag that includes the substring. currentHp is read after
		// toHandleBossCollider runs, so the checks below see whatever that call changed.
		if(other.tag.Contains("playerBullet"))
		{
			PlayerBulletColliderManager.Static.toHandleBossCollider(other, this.gameObject);
			if(currentHp > 0)
			{
				if(!isBeAttack)
				{
					isBeAttack = true;
					Transform body = this.transform.GetChild(0);
					body.GetComponent<Renderer>().material.color = material_beAttack_Color;
					body.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
					this.Invoke("changeShader", 0.05f);
				}
				
				if(hpState == HP_STATE_NORMAL)
				{
					if(currentHp < totalHp * 0.5f)
					{
						hpState = HP_STATE_LOW;
						currentActionSpeed = 1.0f * actionSpeedRate;
						toStateInjured();
						
						toCreaterEffectSmite(other);
					}
					else
					{
						toCreaterEffectHit(other);
					}
				}
				else if (hpState == HP_STATE_LOW)
				{
					if(currentHp < totalHp * 0.2f)
					{
						hpState = HP_STATE_DANGE;
						currentActionSpeed = 1.1f * actionSpeedRate;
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

	
	private void toStateDead()
	{
		// Both hit paths and toForceDead can reach this, and the guard keeps the kill messages to
		// one per boss.
		if(isDead)
		{
			return;
		}
		
		playerManagerScript.Static.receiveMessagePlayerKillBigBoss(heroId);
		// Live bullets spawned by this boss receive toStateDead, but only if they are still
		// active.
		if(bulletCreater1 != null)
		{
			if(bulletCreater1.activeSelf)
			{
				bulletCreater1.SendMessage("toStateDead");
			}
		}
		if(bulletCreater2 != null)
		{
			if(bulletCreater2.activeSelf)
			{
				bulletCreater2.SendMessage("toStateDead");
			}
		}
		
		isDead = true;
		currentState = STATE_DEAD;
		// The pitch and roll are cleared so the dead clip plays upright, keeping only the current
		// yaw.
		this.transform.rotation = Quaternion.Euler(new Vector3(0, this.transform.rotation.eulerAngles.y, 0));
		animator.Play(ani_deadState);
		
		// The boss is detached so it no longer follows its former parent while the dead clip
		// plays.
		this.transform.parent = null;
		GamePassManager.Static.toKillBigBoss();
	}
	
	private void changeShader()
	{
		isBeAttack = false;
		Transform body = this.transform.GetChild(0);
		body.GetComponent<Renderer>().material.color = material_normal_Color;
		body.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", this.material_normal_Brigness);
	}
	
	public void toForceDead()
	{
		if(!isDead)
		{
			// Subtracting the full totalHp takes the HP-bar path that hides the bar before the
			// dead state begins.
			toHurt(totalHp);
			toStateDead();
		}
	}

	public void setBossHp(GameObject obj)
	{
		this.bossHp = obj;
	}

	// 读取ini
	public void loadLevelIni(int level)
	{
		// Example: bullet totals 2 and 1 put the attack-1 names at positions 14 and 15 and the
		// attack-2 name at 16. The counts are parsed with int.Parse without a culture.
		string[] strAry = GameEnemyIniManager.Static.getLevelEnemy("b140", level).Split(',');
		totalHp = float.Parse(strAry[INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;
		
		attackValue1 = float.Parse(strAry[INI_ATTACK_1], CultureInfo.InvariantCulture);
		attackValue2 = float.Parse(strAry[INI_ATTACK_2], CultureInfo.InvariantCulture);

		bodyAngleX = float.Parse(strAry[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse(strAry[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		actionSpeedRate = float.Parse(strAry[INI_ACTION_RATE], CultureInfo.InvariantCulture);
		currentActionSpeed = 0.8f * actionSpeedRate;

		float bullet_1_p_x = float.Parse(strAry[INI_BULLET_1_P_X], CultureInfo.InvariantCulture);
		float bullet_1_p_y = float.Parse(strAry[INI_BULLET_1_P_Y], CultureInfo.InvariantCulture);
		float bullet_1_p_z = float.Parse(strAry[INI_BULLET_1_P_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1 = new Vector3(bullet_1_p_x, bullet_1_p_y, bullet_1_p_z);

		float bullet_2_p_x = float.Parse(strAry[INI_BULLET_2_P_X], CultureInfo.InvariantCulture);
		float bullet_2_p_y = float.Parse(strAry[INI_BULLET_2_P_Y], CultureInfo.InvariantCulture);
		float bullet_2_p_z = float.Parse(strAry[INI_BULLET_2_P_Z], CultureInfo.InvariantCulture);
		bulletCreateVec2 = new Vector3(bullet_2_p_x, bullet_2_p_y, bullet_2_p_z);

		int totalBulletCount1 = int.Parse(strAry[INI_BULLET_1_TOTAL]);
		int totalBulletCount2 = int.Parse(strAry[INI_BULLET_2_TOTAL]);

		ownBulletIndexList1 = new List<int>();
		
		for(int i=0; i<totalBulletCount1; i++)
		{
			// Each name is turned into an index through GameBulletManager, and toAttack1 picks
			// randomly from these.
			ownBulletIndexList1.Add(GameBulletManager.Static.getBulletIndex(strAry[14 + i]));
		}
		
		ownBulletIndexList2 = new List<int>();
		
		for(int i=0; i<totalBulletCount2; i++)
		{
			ownBulletIndexList2.Add(GameBulletManager.Static.getBulletIndex(strAry[14 + totalBulletCount1 + i]));
		}
		
	}		
}
