/*
 * Drives a boss enemy through a timed loop of animations and attacks. It faces the middle player,
 * reacts to hits and to heavy damage, and dies when its health runs out. `loadLevelIni` must run
 * before play, because it fills in health, attack values, turn speed, bullet spawn offsets and the
 * bullet lists; `setBossHp` must supply the health bar before any damage. Each frame, `Update`
 * sends the current state to a per-state method, which moves to the next state once the current
 * clip has played through. Hits from bullets or skills lower health, flash the model's material,
 * and at 50% and 20% health raise the action speed and play an injured clip.
 */
using UnityEngine;
using VacuumShaders.CurvedWorld;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Attack order after the debut: `attack1`, then an idle turn to a fixed 180° yaw, then `attack2`,
/// then an idle turn toward the player, then `attack1` again.
/// </summary>
public class enemy080LogicC : MonoBehaviour
{
	/// <summary>
	/// Passed as the last argument of every `toCreateBullet` call made here.
	/// </summary>
	public const int ownFiveElement = 4;
	
	/// <summary>
	/// Values stored in `currentState`; `runGameLogic` has no case for `STATE_WAIT_FOR` or
	/// `STATE_RECYCLE`, so in those states nothing happens each frame.
	/// </summary>
	private const int	STATE_WAIT_FOR	 					= 0;
	private const int	STATE_DEBUT	 						= 1;
	private const int	STATE_ATTACK_1	 					= 2;
	private const int	STATE_ATTACK_2	 					= 3;
	private const int	STATE_STAND_STILL	 				= 5;
	private const int	STATE_STAND_STILL_2	 				= 6;
	private const int	STATE_DEAD	 						= 20;
	private const int	STATE_RECYCLE	 					= 30;
	private const int	STATE_INJURED	 					= 40;
	private const int	STATE_CHECK_BODY_ANGLE_X			= 60;
	
	private int				currentState;
	
	/// <summary>
	/// `hpState` only moves forward, from NORMAL to LOW to DANGE, and each move happens once.
	/// </summary>
	private int hpState;
	private int HP_STATE_NORMAL = 1;
	private int HP_STATE_LOW 	= 2;
	private int HP_STATE_DANGE 	= 3;
	
	/// <summary>
	/// Column positions in the comma-separated level line read by `loadLevelIni`; bullet names
	/// start at column 14, after these columns.
	/// </summary>
	private const int INI_HP 				= 0;
	private const int INI_ATTACK_1 			= 1;
	private const int INI_ATTACK_2 			= 2;
	
	private const int INI_BODY_ANGLE_X		= 3;
	private const int INI_REST_ROTATE_SPEED	= 4;
	private const int INI_ACTION_RATE		= 5;
	
	private float currentHp;
	private float totalHp;
	
	private const int INI_BULLET_1_P_X 		= 6;
	private const int INI_BULLET_1_P_Y 		= 7;
	private const int INI_BULLET_1_P_Z 		= 8;
	
	private const int INI_BULLET_2_P_X 		= 9;
	private const int INI_BULLET_2_P_Y 		= 10;
	private const int INI_BULLET_2_P_Z 		= 11;
	
	private const int INI_BULLET_1_TOTAL	= 12;
	private const int INI_BULLET_2_TOTAL	= 13;
	
	
	private Animator	animator;
	/// <summary>
	/// Speed passed to the animator's speed parameters, and used as a divisor factor in the turning
	/// code; it starts at 0.8, then 1.0, then 1.1 times `actionSpeedRate` as health drops.
	/// </summary>
	public float currentActionSpeed;
	public float actionSpeedRate;
	
	/// <summary>
	/// Hashes compared against `shortNameHash` to see which clip the animator is playing now.
	/// </summary>
	private int		ani_debutState		= Animator.StringToHash("debut");
	private int		ani_idleState		= Animator.StringToHash("idle");
	private int		ani_attackState1	= Animator.StringToHash("attack1");
	private int		ani_attackState2	= Animator.StringToHash("attack2");
	
	private int		ani_deadState		= Animator.StringToHash("dead");
	private int		ani_injuredState	= Animator.StringToHash("injured");
	
	/// <summary>
	/// True while the hit flash is showing, so a second hit within 0.05 s does not schedule another
	/// restore.
	/// </summary>
	private bool isBeAttack;
	private bool isDead;
	
	public float restRotateSpeed;
	public float bodyAngleX;
	
	private float hpRate;

	
	public Vector3 bulletCreateVec1;
	private int	ownBulletIndex1;
	/// <summary>
	/// Bullet-type indices from `GameBulletManager`; `toAttack1` picks one of them at random.
	/// </summary>
	private List<int> ownBulletIndexList1;
	
	/// <summary>
	/// Last object returned by `toCreateBullet` for this attack; `toStateDead` tells it to die if
	/// it is still active.
	/// </summary>
	private GameObject bulletCreater1;
	private float attackValue1;
	
	public Vector3 bulletCreateVec2;
	private int	ownBulletIndex2;
	private List<int> ownBulletIndexList2;
	
	private GameObject bulletCreater2;
	private float attackValue2;
	
	private float	material_normal_Brigness;	
	private Color   material_normal_Color;
	
	private float	material_beAttack_Brigness;
	private Color 	material_beAttack_Color;
	
	private int heroId;
	
	/// <summary>
	/// Health bar object updated through `SendMessage` in `toHurt`.
	/// </summary>
	private GameObject bossHp;
	
	void Start ()
	{
		hpState = HP_STATE_NORMAL;
		
		isBeAttack	= false;
		isDead		= false;
		animator 	= gameObject.GetComponent<Animator>();
		
		// Must run before any hit, because the flash restore in `changeShader` brings back the
		// values stored here.
		initOwnShader();
		toStateDebut();
	}
	
	private void toStateInjured()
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
	
	/// <summary>
	/// Both `Renderer.material` accesses give this renderer its own material instance, so the flash
	/// does not change other objects that share the asset. The hit colour equals the normal colour,
	/// so only the IBL intensity changes, to 4.
	/// </summary>
	private void initOwnShader()
	{
		Transform t = transform.GetChild(0);
		
		material_normal_Color 			= t.GetComponent<Renderer>().material.color;
		material_normal_Brigness		= t.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		
		material_beAttack_Color			= material_normal_Color;
		material_beAttack_Brigness		= 4f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Time also stops `runGameLogic` when no game is playing, so animations may go on but no
		// state changes happen.
		if(!GameStateManager.Static.getIsGamePlaying())return;
		
		runGameLogic(Time.deltaTime);
		
		// After the state logic runs, the x position is clamped to the road range reported by
		// `playerManagerScript`.
		if(transform.position.x < playerManagerScript.getRoadScopeMin())
		{
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin(),
											 transform.position.y,
											 transform.position.z);
		}
		
		if(transform.position.x > playerManagerScript.getRoadScopeMax())
		{
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(),
											 transform.position.y,
											 transform.position.z);
		}
	}
	
	private void runGameLogic(float timePassed)
	{
		// Skips frames with zero delta time, for example when time scale is 0, so no state moves
		// on and no zero-step turn is computed.
		if(timePassed == 0)return;
		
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
		// The hash check makes sure `normalizedTime` belongs to the injured clip rather than to
		// the clip that was playing before `Play` took effect; 1 means one full play-through.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_injuredState) 
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
			{
				toStateStandStill();
			}
		}
	}
	
	private void deadLogic(float timePassed)
	{
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState) 
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
			{
				// Health and state are already final, so the object is simply destroyed once the
				// dead clip ends.
				Destroy(gameObject);
			}
		}
	}
	
	private void debutLogic(float timePassed)
	{
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_debutState) 
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
			{
				// The debut is followed by the pitch-adjusting idle, not by an attack.
				toStateCheckBodyAngleX();
			}
		}
	}
	
	private void attack1Logic(float timePassed)
	{
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState1) 
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
			{
				// After `attack1`, the boss turns to the fixed 180° yaw before `attack2`.
				toStateStandStill2();
			}
		}
	}
	
	private void attack2Logic(float timePassed)
	{
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState2) 
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
			{
				// After `attack2`, the boss turns back toward the player before the next
				// `attack1`.
				toStateStandStill();
			}
		}
	}
	
	private void standStillLogic(float timePassed)
	{
		// Turns smoothly toward the middle player's yaw while keeping the pitch at `bodyAngleX`.
		Vector3 pointTo = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		
		Quaternion	rotateTo		= DalmebexMathTools.Static.getQuaternion(pointTo - transform.position);
		float		rotateToAngle	= rotateTo.eulerAngles.y;	
		
		// This is the lerp divisor, not an angle. Example: a 90° gap, `restRotateSpeed` 45 and
		// `currentActionSpeed` 0.8 give 90/45*0.8 = 1.6, so at 0.016 s per frame the lerp factor
		// is 0.01. A higher action speed makes the step smaller. A zero gap makes the factor
		// infinite, which `Lerp` clamps to 1.
		float needRotateYWorld = Mathf.Abs(rotateToAngle - transform.rotation.eulerAngles.y)/restRotateSpeed * currentActionSpeed;
		
		
		transform.rotation = Quaternion.Lerp(transform.rotation, 
											 Quaternion.Euler(new Vector3(bodyAngleX, rotateToAngle,0f)), 
											 timePassed/needRotateYWorld);
		
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState) 
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
			{
				toStateAttack1();
			}
		}
	}
	
	private void standStill2Logic(float timePassed)
	{
		
		// Fixed world yaw of 180° instead of tracking the player; the turn step is computed the
		// same way as in `standStillLogic`.
		float rotateToAngle	= 180f;	
		
		float needRotateYWorld = Mathf.Abs(rotateToAngle - transform.rotation.eulerAngles.y)/restRotateSpeed * currentActionSpeed;
		
		
		transform.rotation = Quaternion.Lerp(transform.rotation, 
											 Quaternion.Euler(new Vector3(bodyAngleX, rotateToAngle,0f)), 
											 timePassed/needRotateYWorld);
		
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState) 
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
			{
				toStateAttack2();
			}
		}
	}
	
	
	/// <summary>
	/// Pitch grows in step with the idle clip's progress. Example: with `bodyAngleX` 20 and
	/// `normalizedTime` 0.5, the pitch is set to 10. At the same time the yaw turns toward the
	/// player, and the current pitch is kept in the lerp target.
	/// </summary>
	private void checkBodyAngleXLogic(float timePassed)
	{
		float newAngleX = bodyAngleX * animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		
		transform.rotation = Quaternion.Euler(new Vector3(newAngleX, transform.eulerAngles.y,transform.eulerAngles.z));
		
		
		
		Vector3 pointTo = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		
		Quaternion	rotateTo		= DalmebexMathTools.Static.getQuaternion(pointTo - transform.position);
		float		rotateToAngle	= rotateTo.eulerAngles.y;	
		
		float needRotateYWorld = Mathf.Abs(rotateToAngle - transform.rotation.eulerAngles.y)/restRotateSpeed * currentActionSpeed;
		
		
		transform.rotation = Quaternion.Lerp(transform.rotation, 
											 Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, rotateToAngle,0f)), 
											 timePassed/needRotateYWorld);
		
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState) 
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
			{
				// The first attack after the debut is `attack1`.
				toStateAttack1();
			}
		}
	}
	
	private void toStateAttack1()
	{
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
	
	private void toStateCheckBodyAngleX()
	{
		currentState = STATE_CHECK_BODY_ANGLE_X;
		
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed", currentActionSpeed);
	}
	/// <summary>
	/// Spawns one bullet at the local offset `bulletCreateVec2` using a random type from list 2.
	/// `Random.Range` with int arguments leaves out the upper bound, so the list must not be empty.
	/// </summary>
	private void toAttack2()
	{
		int index = Random.Range(0, ownBulletIndexList2.Count);
		
		bulletCreater2 = EnemyBulletCreator.Static.toCreateBullet(gameObject,
										   						  bulletCreateVec2, 
										    					  ownBulletIndexList2[index], 
										    					  attackValue2,
																  ownFiveElement);
	}
	
	/// <summary>
	/// Same as `toAttack2`, but uses the first offset, list and attack value.
	/// </summary>
	private void toAttack1()
	{	
		int index = Random.Range(0, ownBulletIndexList1.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(gameObject,
										   						  bulletCreateVec1, 
										    					  ownBulletIndexList1[index], 
										    					  attackValue1,
																  ownFiveElement);
	}
	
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
	/// Applies skill damage directly, then runs the same flash, threshold and death handling as a
	/// bullet hit, but creates no hit effects.
	/// </summary>
	public void toBigSkillHurt(float valueP)
	{
		if(isDead)return;
		
		toHurt(valueP);
		
		// At most one threshold is crossed per hit, because of the else-if. A hit that takes
		// health from 60% to 10% moves only to LOW, and a later hit moves to DANGE.
		if(currentHp > 0)
		{
			if(!isBeAttack)
			{
				isBeAttack = true;
				
				Transform t = transform.GetChild(0);
				
				t.GetComponent<Renderer>().material.color 				= material_beAttack_Color;
				t.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				
				Invoke("changeShader", 0.05f);
			}
			
			if(hpState == HP_STATE_NORMAL)
			{
				// Example: with `totalHp` 1000, falling below 500 moves to LOW and sets the action
				// speed to 1.0×rate.
				if(currentHp < totalHp * 0.5f)
				{
					hpState = HP_STATE_LOW;
					
					currentActionSpeed = 1f * actionSpeedRate;
					
					toStateInjured();
				}
			}
			else if(hpState == HP_STATE_LOW)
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
			Transform t = transform.GetChild(0);
				
			t.GetComponent<Renderer>().material.color 				= material_beAttack_Color;
			t.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			
			Invoke("changeShader", 0.05f);
			
			// `toStateDead` checks `isDead` itself, so calling it again does nothing.
			toStateDead();
		}
	}
	
	/// <summary>
	/// Damage is not clamped, so `currentHp` can become negative. At zero or below, the boss bar is
	/// hidden; otherwise it receives the remaining fraction, for example 300/1000 = 0.3.
	/// </summary>
	public void toHurt(float valueP)
	{	
		currentHp = currentHp - valueP;
		if(currentHp <=0)
		{
			bossHp.SendMessage("setIsBossShow", false);
		}
		else
		{
			bossHp.SendMessage("setBossPercent", currentHp / totalHp);
		}
	}
	
	public void setHeroId(int valueP)
	{
		heroId = valueP;
	}
	
	
	void OnTriggerEnter(Collider other)
	{
		// Hits are ignored once `toStateDead` has run.
		if(isDead)return;
		
		if (other.tag.Contains("playerBullet"))
		{
			// The health checks below read `currentHp` after the collider manager has handled this
			// bullet.
			PlayerBulletColliderManager.Static.toHandleBossCollider(other, gameObject);
			
			if(currentHp > 0)
			{
				if(!isBeAttack)
				{
					isBeAttack = true;
					
					Transform t = transform.GetChild(0);
					
					t.GetComponent<Renderer>().material.color 				= material_beAttack_Color;
					t.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					
					Invoke("changeShader", 0.05f);
				}
				
				// Same thresholds as `toBigSkillHurt`. A threshold crossing creates the smite
				// effect; every other surviving hit creates the normal hit effect.
				if(hpState == HP_STATE_NORMAL)
				{
					if(currentHp < totalHp * 0.5f)
					{
						hpState = HP_STATE_LOW;
						
						currentActionSpeed = 1f * actionSpeedRate;
						
						toStateInjured();
						
						toCreaterEffectSmite(other);
					}
					else
					{
						toCreaterEffectHit(other);
					}
				}
				else if(hpState == HP_STATE_LOW)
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
		if(isDead)return;
		
		// Notifications and bullet clean-up happen before `isDead` is set, but the guard above
		// already stops a second call, so they run at most once.
		playerManagerScript.Static.receiveMessagePlayerKillBigBoss(heroId);
		
		if(bulletCreater1 != null && bulletCreater1.activeSelf)
		{
			bulletCreater1.SendMessage("toStateDead");
		}
		
		if(bulletCreater2 != null && bulletCreater2.activeSelf)
		{
			bulletCreater2.SendMessage("toStateDead");
		}
		
		isDead = true;
		
		currentState = STATE_DEAD;
		
		// Pitch and roll are reset to zero so the dead clip plays upright.
		transform.rotation = Quaternion.Euler(new Vector3(0f, transform.rotation.eulerAngles.y,0f));
		
		animator.Play(ani_deadState);
		
		
		// Detaching from the parent means later parent moves no longer carry the boss while the
		// dead clip plays.
		transform.parent = null;
		
		GamePassManager.Static.toKillBigBoss();
	}
	
	/// <summary>
	/// Scheduled with `Invoke` 0.05 s after a hit. It restores the colour and intensity saved by
	/// `initOwnShader` and allows the next flash.
	/// </summary>
	private void changeShader()
	{
		isBeAttack = false;
		
		Transform t = transform.GetChild(0);
				
		t.GetComponent<Renderer>().material.color 				= material_normal_Color;			
		t.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);		
	}
	
	public void toForceDead()
	{
		if(!isDead)
		{
			// `currentHp` never goes above `totalHp`, so this damage always reaches zero or below
			// and hides the boss bar before death.
			toHurt(totalHp);
			
			toStateDead();
		}
	}
	
	public void setBossHp(GameObject obj)
	{
		this.bossHp = obj;
	}
	
	/// <summary>
	/// Numbers use the invariant culture, so a dot is the decimal separator. Example: with 2 names
	/// in list 1 and 1 in list 2, the names are in columns 14, 15 and 16.
	/// </summary>
	public void loadLevelIni(int level)
	{
		string iniInfo		= GameEnemyIniManager.Static.getLevelEnemy("b080",level);
		
		string[] iniInfoList = iniInfo.Split(',');
	
		
		totalHp 		= float.Parse(iniInfoList[INI_HP], CultureInfo.InvariantCulture);
		currentHp 		= totalHp;
		
		attackValue1	= float.Parse(iniInfoList[INI_ATTACK_1], CultureInfo.InvariantCulture);
		attackValue2	= float.Parse(iniInfoList[INI_ATTACK_2], CultureInfo.InvariantCulture);
		
		bodyAngleX		= float.Parse(iniInfoList[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		restRotateSpeed	= float.Parse(iniInfoList[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		actionSpeedRate	= float.Parse(iniInfoList[INI_ACTION_RATE], CultureInfo.InvariantCulture);
		// The starting action speed is 0.8×rate; it rises to 1.0 and 1.1×rate at the health
		// thresholds.
		currentActionSpeed = 0.8f * actionSpeedRate;
		
		//bullet_1
		float p1_x		= float.Parse(iniInfoList[INI_BULLET_1_P_X], CultureInfo.InvariantCulture);
		float p1_y		= float.Parse(iniInfoList[INI_BULLET_1_P_Y], CultureInfo.InvariantCulture);
		float p1_z		= float.Parse(iniInfoList[INI_BULLET_1_P_Z], CultureInfo.InvariantCulture);
		
		bulletCreateVec1 = new Vector3(p1_x,p1_y,p1_z);
		
		//bullet_2
		float p2_x		= float.Parse(iniInfoList[INI_BULLET_2_P_X], CultureInfo.InvariantCulture);
		float p2_y		= float.Parse(iniInfoList[INI_BULLET_2_P_Y], CultureInfo.InvariantCulture);
		float p2_z		= float.Parse(iniInfoList[INI_BULLET_2_P_Z], CultureInfo.InvariantCulture);
		
		bulletCreateVec2 = new Vector3(p2_x,p2_y,p2_z);
		
		int bulletTotalNumber1	= int.Parse(iniInfoList[INI_BULLET_1_TOTAL]);
		int bulletTotalNumber2	= int.Parse(iniInfoList[INI_BULLET_2_TOTAL]);
		
		// Lists are rebuilt on each call, so loading a new level replaces the old bullet types.
		ownBulletIndexList1 = new List<int>();
		for(int i = 0; i < bulletTotalNumber1; i++)
		{
			string name	= iniInfoList[14 + i];
			
			ownBulletIndexList1.Add(GameBulletManager.Static.getBulletIndex(name));
		}
		
		ownBulletIndexList2 = new List<int>();
		for(int i = 0; i < bulletTotalNumber2; i++)
		{
			string name	= iniInfoList[14 + bulletTotalNumber1 + i];
			
			ownBulletIndexList2.Add(GameBulletManager.Static.getBulletIndex(name));
		}
		
	}
}
