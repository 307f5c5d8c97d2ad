/*
 * A Unity enemy component driven by an integer state machine. Update passes the frame time to
 * runGameLogic, which dispatches on currentState. Each state waits for its animator clip to finish
 * (normalizedTime >= 1) and then calls a toState method, which sets currentState and plays the
 * next clip. After the entrance the cycle runs debut, body-angle check, attack, stand still, a
 * random left or right move, then attack again, with the body turning toward the middle player
 * while it waits or moves. Hits flash the body material, and once hp reaches zero toStateDead
 * reports the kill and destroys the object when the dead clip ends.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

public class enemy150LogicB : MonoBehaviour
{
	public const int ownFiveElement = 1;
	/// <summary>
	/// These values are only switch labels in runGameLogic, so gaps in the numbering are harmless;
	/// the wait-for and recycle states do nothing there.
	/// </summary>
	const int STATE_WAIT_FOR        = 0;
	const int STATE_DEBUT           = 1;
	const int STATE_ATTACK          = 2;
	const int STATE_MOVE_LEFT       = 3;
	const int STATE_MOVE_RIGHT      = 4;
	const int STATE_STAND_STILL     = 5;
	const int STATE_DEAD            = 20;
	const int STATE_RECYCLE         = 30;
	const int STATE_CHECK_BODY_ANGLE_X = 60;
	
	int currentState;
	float currentHp;
	float totalHp;
	Animator animator;
	
	public float restRotateSpeed;
	public float bodyAngleX;
	float moveSpeed;
	float aniMoveSpeed;
	
	float roadDis;
	
	/// <summary>
	/// A move clip only shifts the body while its normalizedTime lies in this window, so each step
	/// covers roughly moveSpeed times the real time spent between 22% and 85% of the clip.
	/// </summary>
	float moveAniEffectMin = 0.22f;
	float moveAniEffectMax = 0.85f;
	
	float hpRate;
	
	float standStillSpeed;
	
	/// <summary>
	/// Hashes are computed once per instance and compared against shortNameHash, which checks which
	/// clip is actually playing.
	/// </summary>
	int ani_debutState     = Animator.StringToHash("debut");
	int ani_waitForState   = Animator.StringToHash("waitFor");
	int ani_idleState      = Animator.StringToHash("idle");
	int ani_moveState      = Animator.StringToHash("move");
	int ani_attackState    = Animator.StringToHash("attack2");
	int ani_deadState      = Animator.StringToHash("dead");
	
	/// <summary>
	/// Positions in the comma-separated level record. The bullet type names follow the count at
	/// index 11, starting at 12; a count of 2 reads fields 12 and 13.
	/// </summary>
	private const int INI_HP				   = 0;
	private const int INI_ATTACK			   = 1;
	private const int INI_STAND_STILL_SPEED    = 2;
	private const int INI_REST_ROTATE_SPEED    = 3;
	private const int INI_BODY_ANGLE_X         = 4;
	private const int INI_MOVE_SPEED           = 5;
	private const int INI_ANI_MOVE_SPEED       = 6;
	private const int INI_ROAD_DIS             = 7;
	private const int INI_BULLET_POSITION_X    = 8;
	private const int INI_BULLET_POSITION_Y    = 9;
	private const int INI_BULLET_POSITION_Z    = 10;
	private const int INI_BULLET_TYPE_COUNT    = 11;
	
	/// <summary>
	/// The animator must be fetched before toStateDebut, because that method calls Play on it.
	/// </summary>
	void Start()
	{	
		isBeAttack = false;
		isDead     = false;
		animator   = this.gameObject.GetComponent<Animator>();
		toStateDebut();
		initOwnShader();
	}
	
	bool isBeAttack;
	bool isDead;
	/// <summary>
	/// Caches the first child's normal colour and intensity so changeShader can restore them.
	/// Renderer.material gives this renderer its own material instance, so a flash changes only
	/// this enemy. The hit colour equals the normal colour, so only the intensity changes, to 4.
	/// </summary>
	void initOwnShader()
	{
		Transform bodyT = this.transform.GetChild(0);
		material_normal_Color     = bodyT.GetComponent<Renderer>().material.color;
		material_normal_Brigness  = bodyT.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		
		material_beAttack_Color   = material_normal_Color;
		material_beAttack_Brigness = 4.0f;
	}
	
	void toStateWaitFor()
	{
		currentState = STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}
	
	void toStateDebut()
	{
		currentState = STATE_DEBUT;
		animator.Play(ani_debutState);	
	}
	
	void Update () 
	{
		// While the game is not playing, neither the state logic nor the road clamp runs.
		if(!GameStateManager.Static.getIsGamePlaying())
			return;
		
		runGameLogic(Time.deltaTime);
		
		// The clamp runs after the state logic, so whatever a state did this frame, x ends inside
		// the road scope's min..max.
		if(this.transform.position.x < playerManagerScript.getRoadScopeMin())
		{
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), this.transform.position.y, this.transform.position.z);
		}
		
		if(this.transform.position.x > playerManagerScript.getRoadScopeMax())
		{
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), this.transform.position.y, this.transform.position.z);
		}
	}
	
	void runGameLogic(float timePassed)
	{
		// A frame with zero delta leaves every state untouched.
		if(timePassed == 0)
			return;
		
		switch(currentState)
		{
			case STATE_WAIT_FOR:
				break;
			case STATE_DEBUT:
				debutLogic(timePassed);
				break;
			case STATE_CHECK_BODY_ANGLE_X:
				checkBodyAngleXLogic(timePassed);
				break;
			case STATE_ATTACK:
				attackLogic(timePassed);
				break;
			case STATE_MOVE_LEFT:
				moveLeftLogic(timePassed);
				break;
			case STATE_MOVE_RIGHT:
				moveRightLogic(timePassed);
				break;
			case STATE_STAND_STILL:
				standStillLogic(timePassed);
				break;
			case STATE_DEAD:
				deadLogic(timePassed);
				break;
			case STATE_RECYCLE:
				break;
		}
	}
	
	void deadLogic(float timePassed)
	{
		// The clip hash is checked first so that the previous clip's normalizedTime cannot trigger
		// the transition before the new clip is reported.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
			{
				Destroy(this.gameObject);
			}
		}
	}
	
	void attackLogic(float timePassed)
	{
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
			{
				toStateStandStill();
			}
		}
	}
	
	void checkBodyAngleXLogic(float timePassed)
	{
		// Pitch grows with idle clip progress; bodyAngleX 20 at normalizedTime 0.5 gives 10
		// degrees.
		float bodyAngleX_Temp = bodyAngleX * animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		
		this.transform.rotation = Quaternion.Euler(new Vector3(bodyAngleX_Temp, this.transform.eulerAngles.y, this.transform.eulerAngles.z));
		
		Vector3 currentMiddleHeroPos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion targetRotateSave = DalmebexMathTools.Static.getQuaternion(currentMiddleHeroPos - this.transform.position);
		float tarRotation_Y = targetRotateSave.eulerAngles.y;
		
		// The turn duration is the yaw gap divided by restRotateSpeed, scaled by standStillSpeed.
		// A gap of 90, speed 180 and factor 1 give 0.5 s, so a 0.02 s frame lerps 4% of the way. A
		// zero gap gives an infinite factor, which Quaternion.Lerp clamps to 1.
		float aniLength = Mathf.Abs(tarRotation_Y - this.transform.rotation.eulerAngles.y) / restRotateSpeed * standStillSpeed;
		
		// The target keeps the pitch just set above and zeroes roll, so only yaw is eased.
		this.transform.rotation = Quaternion.Lerp(
											this.transform.rotation,
											Quaternion.Euler(new Vector3(this.transform.rotation.eulerAngles.x, tarRotation_Y, 0 )),
											timePassed/aniLength
									);	
		
		// When the idle clip ends in this state, the enemy attacks, unlike stand still, which
		// moves.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
			{
				toStateAttack();
			}
		}
	}
	
	void moveLeftLogic(float timePassed)
	{
		Vector3 currentMiddleHeroPos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion targetRotateSave = DalmebexMathTools.Static.getQuaternion(currentMiddleHeroPos - this.transform.position);
		float tarRotation_Y = targetRotateSave.eulerAngles.y;
		// Same turn-duration formula as the body-angle check, without the standStillSpeed factor.
		float aniLength = Mathf.Abs(tarRotation_Y - this.transform.rotation.eulerAngles.y) / restRotateSpeed;
		
		// Here the target pitch is the full bodyAngleX rather than the clip-scaled value.
		this.transform.rotation = Quaternion.Lerp(
											this.transform.rotation,
											Quaternion.Euler(new Vector3(bodyAngleX, tarRotation_Y, 0 )),
											timePassed/aniLength
									);
									
		Vector3 moveVec = new Vector3(-1.0f, 0.0f, 0.0f) * moveSpeed * timePassed;
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
		{
			float normalizedTime = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(normalizedTime >= 1.0f)
			{
				toStateAttack();
			}
			else if(normalizedTime >= moveAniEffectMin && normalizedTime <= moveAniEffectMax)
			{
				this.transform.position += moveVec;
			}
		}
		
		// This bound is tighter than the one in Update and keeps roadDis from the left edge; with
		// min -5 and roadDis 1, x stops at -4.
		if(this.transform.position.x < playerManagerScript.getRoadScopeMin() + roadDis)
		{
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMin() + roadDis, this.transform.position.y, this.transform.position.z);
		}
	}
	
	void moveRightLogic(float timePassed)
	{
		Vector3 currentMiddleHeroPos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion targetRotateSave = DalmebexMathTools.Static.getQuaternion(currentMiddleHeroPos - this.transform.position);
		float tarRotation_Y = targetRotateSave.eulerAngles.y;
		
		float aniLength = Mathf.Abs(tarRotation_Y - this.transform.rotation.eulerAngles.y) / restRotateSpeed;
		
		this.transform.rotation = Quaternion.Lerp(
											this.transform.rotation,
											Quaternion.Euler(new Vector3(bodyAngleX, tarRotation_Y, 0 )),
											timePassed/aniLength
									);
									
		Vector3 moveVec = new Vector3(1.0f, 0.0f, 0.0f) * moveSpeed * timePassed;
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
		{
			float normalizedTime = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(normalizedTime >= 1.0f)
			{
				toStateAttack();
			}
			else if(normalizedTime >= moveAniEffectMin && normalizedTime <= moveAniEffectMax)
			{
				this.transform.position += moveVec;
			}
		}
		
		// Mirror of the left move: x stays at least roadDis inside the right edge.
		if(this.transform.position.x > playerManagerScript.getRoadScopeMax() - roadDis)
		{
			this.transform.position = new Vector3(playerManagerScript.getRoadScopeMax() - roadDis, this.transform.position.y, this.transform.position.z);
		}
	}
	
	/// <summary>
	/// Holds the last bullet object toAttack2 created, so toStateDead can tell it to die.
	/// </summary>
	GameObject bulletCreater1;
	float attackValue1;
	void toStateAttack()
	{
		currentState = STATE_ATTACK;
		animator.Play(ani_attackState);
	}
	
	void debutLogic(float timePassed)
	{
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_debutState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
			{
				toStateCheckBodyAngleX();
			}
		}
	}
	/// <summary>
	/// Stand still and the body-angle check play the same idle clip at the same speed. Only
	/// currentState differs, and it decides whether the end of the clip leads to a move or an
	/// attack.
	/// </summary>
	void toStateStandStill()
	{
		currentState = STATE_STAND_STILL;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed", standStillSpeed);
	}
	/// <summary>
	/// Entered after the debut; its logic tilts the body to bodyAngleX over the idle clip.
	/// </summary>
	void toStateCheckBodyAngleX()
	{
		currentState = STATE_CHECK_BODY_ANGLE_X;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed", standStillSpeed);
	}
	
	void standStillLogic(float timePassed)
	{
		Vector3 currentMiddleHeroPos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion targetRotateSave = DalmebexMathTools.Static.getQuaternion(currentMiddleHeroPos - this.transform.position);
		float tarRotation_Y = targetRotateSave.eulerAngles.y;
		
		float aniLength = Mathf.Abs(tarRotation_Y - this.transform.rotation.eulerAngles.y) / restRotateSpeed;
		
		this.transform.rotation = Quaternion.Lerp(
											this.transform.rotation,
											Quaternion.Euler(new Vector3(bodyAngleX, tarRotation_Y, 0 )),
											timePassed/aniLength
									);	
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
			{
				toRandomMove();
			}
		}
	}
	
	/// <summary>
	/// The animator's moveSpeed parameter is set before either move state plays its clip. A draw in
	/// 0..100 below 50 goes right, otherwise left, giving about even odds.
	/// </summary>
	void toRandomMove()
	{
		animator.SetFloat("moveSpeed", aniMoveSpeed);
		float randomF = Random.Range(0.0f, 100.0f);
		if(randomF < 50.0f)
			toStateMoveRight();
		else
			toStateMoveLeft();
	}
	
	void toStateMoveRight()
	{
		currentState = STATE_MOVE_RIGHT;
		animator.Play(ani_moveState);
	}
	
	void toStateMoveLeft()
	{
		currentState = STATE_MOVE_LEFT;
		animator.Play(ani_moveState);
	}
	
	void toStateDead()
	{
		// The isDead guard turns repeat calls into no-ops, so the kill is reported and counted
		// once.
		if(this.isDead)
			return;
		
		playerManagerScript.Static.receiveMessagePlayerKillSmallBoss(heroId);
		
		if(this.bulletCreater1 != null)
		if(bulletCreater1.activeSelf)
		{
			bulletCreater1.SendMessage("toStateDead");
		}
		this.isDead = true;
		currentState = STATE_DEAD;
		
		// Pitch and roll are cleared so the dead clip plays upright, keeping only the facing yaw.
		this.transform.rotation = Quaternion.Euler(new Vector3(0 , this.transform.rotation.eulerAngles.y, 0 ));
		animator.Play(ani_deadState);
		
		// Detaching from the parent leaves the body in world space until deadLogic destroys it.
		this.transform.parent = null;
		
		GamePassManager.Static.toKillOneEnemy();
	}
	
	void toCreaterEffectHit(Collider other)
	{
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	
	void toCreaterEffectDead(Collider other)
	{
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}
	
	/// <summary>
	/// Damage applied outside trigger contact. A surviving hit flashes only if no flash is pending;
	/// a lethal hit always flashes and then dies.
	/// </summary>
	public void toBigSkillHurt(float valueP)
	{
		if(this.isDead)
			return;
		
		toHurt(valueP);
		
		if(currentHp > 0)
		{
			if(!isBeAttack)
			{
				isBeAttack = true;
				Transform bodyT = this.transform.GetChild(0);
				bodyT.GetComponent<Renderer>().material.color  = material_beAttack_Color;
				bodyT.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				Invoke("changeShader", 0.05f);
			}
		}
		else
		{
			Transform bodyT = this.transform.GetChild(0);
			bodyT.GetComponent<Renderer>().material.color  = material_beAttack_Color;
			bodyT.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
			Invoke("changeShader", 0.05f);
			toStateDead();
		}
	}
	
	public void toHurt(float valueP)
	{
		// There is no dead check here, so hp can go further below zero.
		currentHp -= valueP;
		
		if(currentHp <= 0)
		{
			//开始死亡时隐藏 boss简易血条
			this.bossHp.SendMessage("setIsBossShow", false);
		}
		else if( currentHp > 0)
		{
			// The bar gets the remaining fraction; 300 of 1000 hp sends 0.3.
			this.bossHp.SendMessage("setBossPercent", currentHp/totalHp);
		}
	}
	
	int heroId;
	public void setHeroId(int valueP)
	{
		heroId = valueP;
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Once dead, later bullet contacts are ignored.
		if(this.isDead)
			return;
		
		if(currentState == STATE_DEBUT)
		{
			// During the first 15% of the debut clip the enemy cannot be hit.
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.15f)
				return;
		}
		// Any tag containing this text counts as a player bullet.
		if(other.tag.Contains("playerBullet"))
		{
			PlayerBulletColliderManager.Static.toHandleCollider(other, this.gameObject);
			// currentHp is read after toHandleCollider returns, so any damage that call applies
			// decides between the hit and the death branch.
			if(currentHp > 0)
			{
				toCreaterEffectHit(other);
				
				if(!isBeAttack)
				{
					isBeAttack = true;
					Transform bodyT = this.transform.GetChild(0);
					bodyT.GetComponent<Renderer>().material.color  = material_beAttack_Color;
					bodyT.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
					Invoke("changeShader", 0.05f);
				}
			}
			else
			{
				Transform bodyT = this.transform.GetChild(0);
				bodyT.GetComponent<Renderer>().material.color  = material_beAttack_Color;
				bodyT.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				Invoke("changeShader", 0.05f);
				toCreaterEffectDead(other);
				toStateDead();
			}
		}
	}
	
	float material_normal_Brigness;
	Color material_normal_Color;
	float material_beAttack_Brigness;
	Color material_beAttack_Color;
	/// <summary>
	/// Invoked 0.05 s after a flash; clearing isBeAttack lets the next hit flash again.
	/// </summary>
	void changeShader()
	{
		isBeAttack = false;
		Transform bodyT = this.transform.GetChild(0);
		bodyT.GetComponent<Renderer>().material.color     = material_normal_Color;
		bodyT.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_normal_Brigness);
	}
	
	/// <summary>
	/// Bullet indices resolved from the level record by loadLevelIni.
	/// </summary>
	List<int> ownBulletIndexList;
	void toAttack2()
	{
		// The integer Random.Range excludes its maximum, so the index runs from 0 to Count-1.
		int randomIndex = UnityEngine.Random.Range(0, ownBulletIndexList.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(this.gameObject, this.bulletCreateVec1, ownBulletIndexList[randomIndex], attackValue1, 1);
	}
	
	public Vector3 bulletCreateVec1;
	
	/// <summary>
	/// Hp never rises above totalHp, so hurting by totalHp drives it to zero or below, which hides
	/// the bar before the state changes.
	/// </summary>
	public void toForceDead()
	{
		if(!this.isDead)
		{
			toHurt(totalHp);
			toStateDead();
		}
	}
	
	GameObject bossHp;
	public void loadLevelIni( int level )
	{
		// Reads the "s150" record for this level. hp, speeds, bullet offset and bullet list are
		// all set here, and the state logic uses them.
		string[] ini = GameEnemyIniManager.Static.getLevelEnemy("s150", level).Split(',');
		
		// Invariant culture makes '.' the decimal separator on every device locale.
		totalHp = float.Parse(ini[INI_HP], CultureInfo.InvariantCulture);
		// Hp starts full at each load.
		currentHp = totalHp;
		attackValue1 = float.Parse(ini[INI_ATTACK], CultureInfo.InvariantCulture);
		
		standStillSpeed = float.Parse(ini[INI_STAND_STILL_SPEED], CultureInfo.InvariantCulture);
		
		restRotateSpeed = float.Parse(ini[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		bodyAngleX = float.Parse(ini[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		moveSpeed = float.Parse(ini[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		aniMoveSpeed = float.Parse(ini[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		
		roadDis = float.Parse(ini[INI_ROAD_DIS], CultureInfo.InvariantCulture);
		
		float bulletPosX = float.Parse(ini[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float bulletPosY = float.Parse(ini[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float bulletPosZ = float.Parse(ini[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1 = new Vector3(bulletPosX, bulletPosY, bulletPosZ);
		
		int bulletTypeCount = int.Parse(ini[INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList = new List<int>();
		// One bullet index is looked up per name field, in record order.
		for(int i=0; i<bulletTypeCount; i++)
		{
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(ini[12 + i]));
		}
	}
	
	/// <summary>
	/// toHurt messages this object, so it must be set before any damage lands.
	/// </summary>
	public void setBossHp(GameObject obj)
	{
		this.bossHp = obj;
	}
}
