/*
 * Drives one enemy through a frame-by-frame state machine. It waits until its z drops below
 * waitForLength, then idles and picks an action: turn toward the middle player and attack, or turn
 * to a random yaw and walk left or right. After acting it rests while easing to face the player.
 * Player bullet triggers and big-skill hits lower its HP, report the ratio to the bound HP object,
 * and briefly brighten its material. At zero HP it hands out rewards and notifies the game
 * managers, then either swaps itself for a death effect or plays its dead animation and sinks out
 * of sight. The spawner is expected to call loadLevelIni, setGuanKaScale and then setHpObject,
 * because damage and the HP-bar offset depend on those values.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy160LogicA : MonoBehaviour
{
	//my own five element; gold = 0; wood = 1; water = 2; fire = 3; earth = 4;
	public const int ownFiveElement = 3;
	
	/// <summary>
	/// Holds one of the STATE_ constants. It is changed only by the toState methods, and
	/// runGameLogic reads it each frame to pick the logic to run.
	/// </summary>
	private int currentState;
	private const int STATE_WAIT_FOR = 1;
	private const int STATE_IDLE = 2;
	private const int STATE_GO_LEFT = 3;
	private const int STATE_GO_RIGHT = 4;
	private const int STATE_ATTACK = 5;
	private const int STATE_REST = 6;
	private const int STATE_READY_GO_LEFT = 7;
	private const int STATE_READY_GO_RIGHT = 8;
	private const int STATE_READY_ATTACK = 9;
	private const int STATE_DEAD = 20;
	private const int STATE_RECYCLE = 30;
	
	//animator;
	private Animator animator;
	
	//move speed;
	public float moveSpeed;
	
	//rotate speed;
	private float rotateTimeCount;
	/// <summary>
	/// Set on entry to a ready state to the angle to cover divided by rotateSpeed. Example: turning
	/// from yaw 180 to 210 at rotateSpeed 60 gives 0.5 seconds.
	/// </summary>
	private float rotateNeedTime;
	public float rotateSpeed;
	
	/// <summary>
	/// Both ends of the ready turn are fixed on entry, so the Lerp runs between constant rotations
	/// rather than from the current one.
	/// </summary>
	private Quaternion beginQuaternion;
	private Quaternion targetQuaternion;
	
	//wait for length;
	public float waitForLength;
	
	//force turn distance;
	public float forceTurnDis;
	
	//rest time;
	private float restTimeCount;
	public float restRotateSpeed;
	
	//attack random;
	public float attackRandom;
	
	//my own move angle scope min and max;
	public float moveAngleScopeMin;
	/// <summary>
	/// Random yaw offset from 180 degrees for a move. Going left adds it and going right subtracts
	/// it.
	/// </summary>
	public float moveAngleScopeMax;
	
	//my own body angle x;
	public float bodyAngleX;
	
	//rest time count;
	public float restTime;
	
	//ani move speed;
	public float ani_moveSpeed;
	/// <summary>
	/// The body moves only while the move animation's normalized time is between these two values.
	/// Outside that window the clip still plays but the enemy stands still.
	/// </summary>
	private float moveAniEffectMin = 0.16f;
	private float moveAniEffectMax = 0.73f;
	
	//ani attack speed;
	public float ani_attackSpeed;
	
	//ani idle speed;
	public float ani_idleSpeed;
	
	//my own animation;
	private int ani_waitForState = Animator.StringToHash("waitFor");
	/// <summary>
	/// Compared with shortNameHash to check which animator state is really current before its
	/// normalizedTime is trusted.
	/// </summary>
	private int ani_idleState = Animator.StringToHash("idle");
	private int ani_moveState = Animator.StringToHash("move");
	private int ani_attackState = Animator.StringToHash("attack1");
	private int ani_deadState = Animator.StringToHash("dead");
	
	//my own hp;
	private float currentHp;
	/// <summary>
	/// currentHp divided by totalHp is the fraction sent to the HP object.
	/// </summary>
	private float totalHp;
	
	//my own attack;
	private float attackValue;
	
	//is be attack;
	private bool isBeAttack;

	//is being dead;
	private bool isDead;
	
	//bullet position;
	public Vector3 bulletCreateVec1;
	/// <summary>
	/// Filled by loadLevelIni; toAttack1 picks one entry at random.
	/// </summary>
	private List<int> ownBulletIndexList;
	
	//bullet creater 1;
	private GameObject bulletCreater1;
	
	//enemy hp object;
	private GameObject enemyHpObject;
	
	//other
	private Material ownTextureMaterial;
	/// <summary>
	/// Read once in initOwnShader and restored by changeShader after each hit flash.
	/// </summary>
	private float material_normal_Brigness;
	private Color material_normal_Color;
	
	//maerial be attack;
	private float material_beAttack_Brigness;
	/// <summary>
	/// The hit colour is the same as the normal colour, so the flash changes only the brightness.
	/// </summary>
	private Color material_beAttack_Color;
	
	//own hero id;
	private int heroId;
	
	//attack point 1;
	private Transform attackPoint1;
	
	//own level;
	private int ownLevel;
	
	//guanka Scale
	private float guanKaScale;

	//initial index in indate file;
	private const int INI_HP = 0;
	/// <summary>
	/// Positions of comma-separated fields in the level data string. The field at
	/// INI_BULLET_TYPE_COUNT gives N, and the N fields from index 19 on are bullet names.
	/// </summary>
	private const int INI_ATTACK = 1;
	private const int INI_ATTACK_RANDOM = 2;
	private const int INI_WAIT_FOR_LENGTH = 3;
	private const int INI_ANGLE_X = 4;
	private const int INI_REST_TIME = 5;
	private const int INI_MOVE_SPEED = 6;
	private const int INI_ROTATE_SPEED = 7;
	private const int INI_REST_ROTATE_SPEED = 8;
	private const int INI_FORCE_TURN_DIS = 9;
	private const int INI_MOVE_ANGLE_MIN = 10;
	private const int INI_MOVE_ANGLE_MAX = 11;
	private const int INI_ANI_MOVE_SPEED = 12;
	private const int INI_ANI_IDLE_SPEED = 13;
	private const int INI_ANI_ATTACK_SPEED = 14;
	private const int INI_BULLET_POSITION_X = 15;
	private const int INI_BULLET_POSITION_Y = 16;
	private const int INI_BULLET_POSITION_Z = 17;
	private const int INI_BULLET_TYPE_COUNT = 18;

	/// <summary>
	/// Entered after the dead animation finishes; disappearLogic then sinks the body and destroys
	/// it.
	/// </summary>
	const int STATE_DISAPPEAR = 40;
	
	/// <summary>
	/// Needs an Animator on this object and a Renderer on the first child.
	/// </summary>
	void Start ()
	{
		isBeAttack = false;
		isDead = false;
		
		animator = gameObject.GetComponent<Animator>();
		toStateWaitFor();
		initOwnShader();
	}
	
	private void initOwnShader()
	{
		Transform tempTrans = transform.GetChild(0);
		// In Unity, Renderer.material gives this renderer its own material instance, so the hit
		// flash affects only this enemy.
		ownTextureMaterial = tempTrans.GetComponent<Renderer>().material;
		
		//normal color and brigness;
		material_normal_Color = (tempTrans.GetComponent<Renderer>().material.color);
		// The shader float _V_CW_IBL_Intensity serves as brightness; its normal value is kept so
		// it can be restored.
		material_normal_Brigness =  tempTrans.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		
		//be attack color and brigness;
		material_beAttack_Color = material_normal_Color;
		material_beAttack_Brigness = 4.0f;
	}
	
	private void toStateWaitFor()
	{
		currentState = STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}
	
	/// <summary>
	/// Does nothing while the game is not playing. Otherwise it runs the state logic, clamps x to
	/// the road range, and destroys the enemy once z falls below 0, whatever its state.
	/// </summary>
	void Update ()
	{
		if(!GameStateManager.Static.getIsGamePlaying())
		{
			return;
		}
		
		float timePassed = Time.deltaTime;
		runGameLogic( timePassed );
		
		if(transform.position.x < playerManagerScript.getRoadScopeMin())
		{
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
		
		if(transform.position.x > playerManagerScript.getRoadScopeMax())
		{
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
		
		if(transform.position.z < 0)
		{
			Destroy(this.gameObject);
		}
	}
	
	private void runGameLogic( float timePassed )
	{
		// A frame with zero delta, as when time is paused, changes nothing.
		if( timePassed==0f )
		{
			return;
		}
		
		switch( currentState )
		{
		case STATE_WAIT_FOR:	
				waitForLogic(timePassed);	
		break;
		
		case STATE_IDLE:		
				idleLogic(timePassed);		
		break;
		
		case STATE_ATTACK:	
				attackLogic(timePassed);	
		break;
		
		case STATE_GO_LEFT:	
				goLeftLogic(timePassed);	
		break;
		
		case STATE_GO_RIGHT:	
				goRightLogic(timePassed);	
		break;
		
		case STATE_REST:		
				restLogic(timePassed);		
		break;
		
		case STATE_READY_GO_LEFT:	
				readyGoLeftLogic(timePassed);
		break;

		case STATE_READY_GO_RIGHT:
				readGoRightLogic(timePassed);
		break;
		
		case STATE_READY_ATTACK:
				readyAttackLogic(timePassed);
		break;
		
		case STATE_DEAD:
				deadLogic(timePassed);
		break;
		
		case STATE_DISAPPEAR:
				disappearLogic(timePassed);
		break;
		}
	}
	
	private void deadLogic(float timePassed)
	{
		// Waits until the dead clip is the current state and has played through once
		// (normalizedTime 1 or more), then hands over to the disappear state.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash ==  ani_deadState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1)
			{
				toStateDisappear();
			}
		}
	}
	
	private void waitForLogic(float timePassed)
	{
		// This script never changes z in this state, so the switch to idle depends on something
		// else moving the object.
		if(transform.position.z < waitForLength)
		{
			toStateIdle();
		}
	}
	
	private void toStateIdle()
	{
		currentState = STATE_IDLE;	
		animator.Play(ani_idleState);
	}
	
	private void idleLogic(float timePassed)
	{
		// Decides in a single frame. Near either road edge, within forceTurnDis, it always turns
		// away from that edge. Otherwise it attacks with a chance of attackRandom percent and
		// splits the rest evenly; attackRandom 30 gives 30% attack, 35% right and 35% left.
		if(transform.position.x > playerManagerScript.getRoadScopeMax() - forceTurnDis)
		{
			toStateReadyGoLeft();
		}
		else if(transform.position.x < playerManagerScript.getRoadScopeMin() + forceTurnDis)
		{
			toStateReadyGoRight();
		}
		else
		{
			float random = Random.Range(0.0f,100.0f);
			if(random < attackRandom)
			{
				toStateReadyAttack();
			}
			else
			{
				random = Random.Range(0.0f,100.0f);
				if(random < 50f)
				{
					toStateReadyGoRight();
				}
				else
				{
					toStateReadyGoLeft();
				}
			}
		}
	}

	private void toStateGoLeft()
	{
		currentState = STATE_GO_LEFT;
		animator.Play(ani_moveState);
		animator.SetFloat("moveSpeed",ani_moveSpeed);
	}
	
	private void toStateReadyGoLeft()
	{
		rotateTimeCount = 0;
		float currentAngleY = transform.rotation.eulerAngles.y;
		// With moveAngleScopeMin 20 and moveAngleScopeMax 40, the target yaw falls between 200 and
		// 220. The turn time uses the plain difference of the Euler y values.
		float targetAngleY = 180.0f + Random.Range(moveAngleScopeMin,moveAngleScopeMax);
		
		beginQuaternion = transform.rotation;
		targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX,targetAngleY,0));
		rotateNeedTime = Mathf.Abs( targetAngleY - currentAngleY ) / rotateSpeed; 
		currentState = STATE_READY_GO_LEFT;
	}
	
	private void toStateReadyGoRight()
	{
		rotateTimeCount = 0;
		float currentAngleY = transform.rotation.eulerAngles.y;
		// With the same range, the target yaw falls between 140 and 160.
		float targetAngleY =  180.0f - Random.Range(moveAngleScopeMin,moveAngleScopeMax);
		
		beginQuaternion = transform.rotation;
		targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX,targetAngleY,0));
		rotateNeedTime = Mathf.Abs( targetAngleY - currentAngleY ) / rotateSpeed;
		currentState = STATE_READY_GO_RIGHT;
	}
	
	private void toStateReadyAttack()
	{
		rotateTimeCount = 0;
		float currentAngleY = transform.rotation.eulerAngles.y;
		// Aims at the middle player's position at this moment; the turn does not follow later
		// player movement.
		Vector3 vec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion temp = DalmebexMathTools.Static.getQuaternion(vec - transform.position);
		float targetAngleY = temp.eulerAngles.y;
		
		beginQuaternion = transform.rotation;
		targetQuaternion = Quaternion.Euler(new Vector3(bodyAngleX,targetAngleY,0));
		rotateNeedTime = Mathf.Abs( targetAngleY - currentAngleY ) / rotateSpeed;
		currentState = STATE_READY_ATTACK;
		
		// Only the attack turn switches to the idle clip; the move turns keep whatever clip was
		// already playing.
		animator.Play(ani_idleState);
	}
	
	private void toStateGoRight()
	{
		currentState = STATE_GO_RIGHT;
		animator.Play(ani_moveState);
		animator.SetFloat("moveSpeed",ani_moveSpeed);
	}
	
	private void toStateAttack()
	{
		currentState = STATE_ATTACK;
		animator.Play(ani_attackState);
		// The Animator controller needs an attackSpeed float parameter.
		animator.SetFloat("attackSpeed",ani_attackSpeed);
	}
	
	private void attackLogic(float timePassed)
	{
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash ==  ani_attackState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1)
			{
				// One full play of the attack clip ends the attack and starts the rest.
				toStateRest();
			}
		}
	}
	
	private void goLeftLogic(float timePassed)
	{
		// The step follows the current yaw and is scaled by moveSpeed and the frame time, but it
		// is applied only inside the animation window below.
		Vector3 temp = DalmebexMathTools.Static.getVector3(0,transform.rotation.eulerAngles.y,0) * moveSpeed * timePassed;
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash ==  ani_moveState)
		{
			float tempValue = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(tempValue>=1)
			{
				// A finished move clip ends the walk, so each move is one burst covering the
				// middle part of the clip.
				toStateRest();
			}
			else if(tempValue>=moveAniEffectMin && tempValue<=moveAniEffectMax)
			{
				transform.position += temp;
			}
		}
		
		if(transform.position.x < playerManagerScript.getRoadScopeMin())
		{
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
	}
	
	private void goRightLogic(float timePassed)
	{
		Vector3 temp = DalmebexMathTools.Static.getVector3(0,transform.rotation.eulerAngles.y,0) * moveSpeed * timePassed;
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash ==  ani_moveState)
		{
			float tempValue = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(tempValue>=1)
			{
				toStateRest();
			}
			else if(tempValue>=moveAniEffectMin && tempValue<=moveAniEffectMax)
			{
				transform.position += temp;
			}
		}
		
		if(transform.position.x > playerManagerScript.getRoadScopeMax())
		{
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
	}
	
	private void toStateRest()
	{
		currentState = STATE_REST;
		animator.Play(ani_idleState);
		// The Animator controller needs an idleSpeed float parameter.
		animator.SetFloat("idleSpeed",ani_idleSpeed);
		
		restTimeCount = 0;
	}

	private void restLogic(float timePassed)
	{
		Vector3 targetVec = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion targetQua = DalmebexMathTools.Static.getQuaternion(targetVec - transform.position);
		float targetAngleY = targetQua.eulerAngles.y;
		// Each frame the Lerp fraction is the frame time divided by the remaining angle over
		// restRotateSpeed, so the turn slows as it closes. Example: 30 degrees left at speed 60
		// gives 0.5 s, so a 0.02 s frame uses 0.04. An angle of 0 gives an infinite fraction,
		// which Quaternion.Lerp clamps to the target.
		float tempTime = Mathf.Abs(targetAngleY - transform.rotation.eulerAngles.y)/restRotateSpeed;
		
		transform.rotation  = Quaternion.Lerp(transform.rotation,
			Quaternion.Euler(new Vector3(bodyAngleX,targetAngleY,0)),timePassed/tempTime);
		
		//toggle to idle or attack;
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash ==  ani_idleState)
		{
			// Rest time counts only while the idle clip is current. Once it passes restTime, idle
			// picks the next action on the following frame.
			restTimeCount += timePassed;
			if(restTimeCount>restTime)
			{
				toStateIdle();
			}
		}
	}
	
	private void readyGoLeftLogic(float timePassed)
	{	
		// rotateTimeCount grows from 0 to 1 over rotateNeedTime and doubles as the Lerp fraction.
		// If the target yaw equals the current one, rotateNeedTime is 0 and the division ends the
		// turn in one frame.
		rotateTimeCount += (timePassed/rotateNeedTime);
		Quaternion temp = Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		transform.rotation = temp;
		if(rotateTimeCount>=1)
		{
			toStateGoLeft();
		}
	}
	
	private void readGoRightLogic(float timePassed)
	{
		rotateTimeCount += (timePassed/rotateNeedTime);
		Quaternion temp = Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		transform.rotation = temp;
		if(rotateTimeCount>=1)
		{
			toStateGoRight();
		}
	}
	
	
	private void readyAttackLogic(float timePassed)
	{
		rotateTimeCount += (timePassed/rotateNeedTime);
		Quaternion temp = Quaternion.Lerp(beginQuaternion,targetQuaternion,rotateTimeCount);
		transform.rotation = temp;
		if(rotateTimeCount>=1)
		{
			toStateAttack();
		}
	}
	
	/// <summary>
	/// Spawns the hit effect at the position of the object that collided.
	/// </summary>
	private void toCreaterEffectHit(Collider other)
	{
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	
	private void toCreaterEffectDead(Collider other)
	{
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	
	/// <summary>
	/// if i am being attack by big skill;
	/// </summary>
	public void toBigSkillHurt(float valueP)
	{
		// Damage from this path is ignored once the enemy is dead. While HP stays above 0,
		// isBeAttack allows only one pending changeShader at a time, so repeated hits within 0.05
		// s do not restart the flash.
		if(isDead)
		{
			return;
		}

		toHurt(valueP);
		
		if(currentHp>0)
		{
			if(!isBeAttack)
			{
				isBeAttack = true;
				Transform tempTrans = transform.GetChild(0);
				tempTrans.GetComponent<Renderer>().material.color = material_beAttack_Color;
				tempTrans.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness  );
				Invoke("changeShader",0.05f);
			}
		}
		else
		{
			Transform tempTrans = transform.GetChild(0);
			tempTrans.GetComponent<Renderer>().material.color = material_beAttack_Color;
			tempTrans.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness  );
			Invoke("changeShader",0.05f);
			toStateDead();
		}
	}
	
	/// <summary>
	/// if i am being attack;
	/// </summary>
	public void toHurt(float valueP)
	{
		// There is no dead check or floor, so HP can go below 0. Example: totalHp 200 and a hit of
		// 50 sends 0.75. setHpObject must have been called first.
		currentHp -= valueP;
		enemyHpObject.SendMessage("setValue",currentHp/totalHp);
	}
	
	/// <summary>
	/// to set my own id;
	/// </summary>
	public void setHeroId(int valueP)
	{
		// Passed on in the kill message when this enemy dies.
		heroId = valueP;
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if(isDead)
		{
			return;
		}
		// Any tag that contains the text playerBullet counts. The HP check below reads currentHp
		// after toHandleCollider returns.
		if(other.tag.Contains("playerBullet"))
		{
			PlayerBulletColliderManager.Static.toHandleCollider( other , this.gameObject );
			
			if(currentHp>0)
			{
				toCreaterEffectHit(other);
				
				if(!isBeAttack)
				{
					isBeAttack = true;
					Transform tempTrans = transform.GetChild(0);
					tempTrans.GetComponent<Renderer>().material.color = material_beAttack_Color;
					tempTrans.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness  );
					Invoke("changeShader",0.05f);
				}
			}
			else
			{
				Transform tempTrans = transform.GetChild(0);
				tempTrans.GetComponent<Renderer>().material.color = material_beAttack_Color;
				tempTrans.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness  );
				Invoke("changeShader",0.05f);
				
				toCreaterEffectDead(other);
				toStateDead();
			}
		}
	}
	
	private void toStateDead()
	{
		// Hit triggers, big skills and toForceDead can all reach this method, and this guard makes
		// the rewards and notifications happen only once.
		if(isDead)
		{
			return;
		}
		
		//kill normal enemy;
		playerManagerScript.Static.receiveMessagePlayerKilledNormalEnemy(heroId,transform.position);
		
		// Tells the bullet creator made by toAttack1 to stop, but only if it still exists and is
		// active.
		if(bulletCreater1!=null && bulletCreater1.activeSelf)
		{
			bulletCreater1.SendMessage("toStateDead");
		}
		
		GameGoldCreate.Static.toCreateEnemyGold(transform.position,ownLevel);
		TeamManager.Static.toCreateEnemyExp(ownLevel);
		
		isDead = true;
		currentState = STATE_DEAD;
		// Keeps the yaw but clears the pitch, so the dead animation starts upright.
		transform.rotation = Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));
		animator.Play(ani_deadState);
		
		// Detaching means later moves of the former parent no longer carry the body.
		transform.parent = null;
		
		GamePassManager.Static.toKillOneEnemy();
		
		// When the death effect is allowed, the effect uses the scale and main texture, and this
		// object is destroyed at once. Otherwise the dead and disappear states run.
		if(GameValueTools.Static.getIsCanCreateEnemyDeadAni())
		{
			GameEffectCreator.Static.toCreateEnemyDeadAni(transform.position,guanKaScale,ownTextureMaterial.mainTexture);
			Destroy(this.gameObject);
		}
	}
	
	private void changeShader()
	{
		// Called by name through Invoke 0.05 s after a hit. It clears the flag so the next hit can
		// flash again.
		isBeAttack = false;
		Transform tempTrans = transform.GetChild(0);
		tempTrans.GetComponent<Renderer>().material.color = material_normal_Color;
		tempTrans.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}
	
	private void toAttack1()
	{
		// The integer Random.Range excludes its upper bound, so the index runs from 0 to Count-1.
		// An empty list makes the lookup throw.
		int randomIndex = Random.Range(0,ownBulletIndexList.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(this.gameObject,bulletCreateVec1,ownBulletIndexList[randomIndex],attackValue,3);
	}
	
	/// <summary>
	/// toforce dead from parent
	/// </summary>
	public void toForceDead()
	{
		// Subtracting totalHp shows zero or less on the bar before death. Example: 200 of 200 HP
		// sends 0.
		if(!isDead)
		{
			toHurt(totalHp);
			toStateDead();
		}
	}
	
	public void loadLevelIni( int level )
	{
		ownLevel = level;
		
		string data = GameEnemyIniManager.Static.getLevelEnemy( "e160" , level);
		// Fields are parsed with the invariant culture, so a dot is always the decimal separator
		// whatever the device locale.
		string[] field = data.Split(new char[]{ ',' });
		
		totalHp = float.Parse( field[INI_HP], CultureInfo.InvariantCulture );
		currentHp = totalHp;
		attackValue = float.Parse( field[INI_ATTACK], CultureInfo.InvariantCulture );
		attackRandom = float.Parse( field[INI_ATTACK_RANDOM], CultureInfo.InvariantCulture );
		waitForLength = float.Parse( field[INI_WAIT_FOR_LENGTH], CultureInfo.InvariantCulture );
		bodyAngleX = float.Parse( field[INI_ANGLE_X], CultureInfo.InvariantCulture );
		restTime = float.Parse( field[INI_REST_TIME], CultureInfo.InvariantCulture );
		
		moveSpeed = float.Parse( field[INI_MOVE_SPEED], CultureInfo.InvariantCulture );
		rotateSpeed = float.Parse( field[INI_ROTATE_SPEED], CultureInfo.InvariantCulture );
		restRotateSpeed = float.Parse( field[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture );
		forceTurnDis = float.Parse( field[INI_FORCE_TURN_DIS], CultureInfo.InvariantCulture );
		moveAngleScopeMin = float.Parse( field[INI_MOVE_ANGLE_MIN], CultureInfo.InvariantCulture );
		moveAngleScopeMax = float.Parse( field[INI_MOVE_ANGLE_MAX], CultureInfo.InvariantCulture );
		
		ani_moveSpeed = float.Parse( field[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture );
		ani_idleSpeed = float.Parse( field[INI_ANI_IDLE_SPEED], CultureInfo.InvariantCulture );
		ani_attackSpeed = float.Parse( field[INI_ANI_ATTACK_SPEED], CultureInfo.InvariantCulture );
		
		float bulletPositionX = float.Parse( field[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture );
		float bulletPositionY = float.Parse( field[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture );
		float bulletPositionZ = float.Parse( field[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture );
		bulletCreateVec1 = new Vector3( bulletPositionX , bulletPositionY, bulletPositionZ );
		
		attackPoint1 = transform.GetChild(1);
		// The offset from this object to the second child, with z flipped. Example: an attack
		// point at z 9 on a body at z 10 gives z +1.
		bulletCreateVec1 = new Vector3( (attackPoint1.position.x - transform.position.x) , ( attackPoint1.position.y - transform.position.y ) , ( transform.position.z - attackPoint1.position.z ) );
		
		int bulletTypeCount = int.Parse( field[INI_BULLET_TYPE_COUNT], CultureInfo.InvariantCulture );
		ownBulletIndexList = new List<int>();
		for( int i=0 ; i<bulletTypeCount ; ++i )
		{
			// Maps each bullet name to an index. A count of 2 reads fields 19 and 20.
			ownBulletIndexList.Add( GameBulletManager.Static.getBulletIndex( field[19+i] ) );
		}
	}
	
	/// <summary>
	/// i should be set by my parent;
	/// </summary>
	public void setGuanKaScale( float s)
	{
		guanKaScale = s;
		// Multiplies rather than sets the scale, so two calls with 2 leave the object four times
		// its size.
		transform.localScale *= guanKaScale;
	}
	
	/// <summary>
	/// to bind with hp object;
	/// </summary>
	public void setHpObject( GameObject obj )
	{
		enemyHpObject = obj;
		// The HP bar sits one unit up times guanKaScale. Before setGuanKaScale the scale is 0,
		// which gives an offset of zero.
		enemyHpObject.SendMessage( "setHpPosition" , new Vector3(0,1,0)*guanKaScale);
	}
	
	void toStateDisappear()
	{
		currentState = STATE_DISAPPEAR;
	}
	
	void disappearLogic(float timePassed)
	{
		// Sinks faster for larger objects. The body is destroyed once y falls below minus its
		// world y scale; a scale of 2 means below -2.
		float y = timePassed * EnemyInfoManager.Static.getDisappearMoveSpeed() * transform.lossyScale.y;
		
		Vector3 tempVec = this.gameObject.transform.position;
		tempVec.y -= y;
		this.gameObject.transform.position = tempVec;
		
		if(tempVec.y < (-transform.lossyScale.y))
		{
			Destroy(this.gameObject);
		}
	}
}
