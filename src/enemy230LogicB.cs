/*
 * Runs one enemy as a state machine driven each frame by Update through runGameLogic. It plays a
 * debut, tilts and turns to face the middle player, attacks, idles, then steps randomly left or
 * right before attacking again. Most state changes wait for the current Animator clip to reach
 * normalizedTime 1. Player bullets and big-skill damage lower currentHp, flash the model's
 * material briefly, update a separate boss HP bar through SendMessage, and on death play the dead
 * clip before the object is destroyed. loadLevelIni must fill the stats, and setBossHp must supply
 * the bar, before any damage arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class enemy230LogicB : MonoBehaviour
{
	public const int ownFiveElement = 5;
	/// <summary>
	/// State codes for currentState; runGameLogic does nothing in STATE_WAIT_FOR and STATE_RECYCLE,
	/// so the enemy stays frozen in those states.
	/// </summary>
	private const int STATE_WAIT_FOR = 0;
	private const int STATE_DEBUT = 1;
	private const int STATE_ATTACK = 2;
	private const int STATE_MOVE_LEFT = 3;
	private const int STATE_MOVE_RIGHT = 4;
	private const int STATE_STAND_STILL = 5;
	private const int STATE_DEAD = 20;
	private const int STATE_RECYCLE = 30;
	private const int STATE_CHECK_BODY_ANGLE_X = 60;
	/// <summary>
	/// Positions of the fields in the comma-separated row read by loadLevelIni; bullet names follow
	/// from position 12 onward.
	/// </summary>
	private const int INI_HP = 0;
	private const int INI_ATTACK = 1;
	private const int INI_STAND_STILL_SPEED = 2;
	private const int INI_REST_ROTATE_SPEED = 3;
	private const int INI_BODY_ANGLE_X = 4;
	private const int INI_MOVE_SPEED = 5;
	private const int INI_ANI_MOVE_SPEED = 6;
	private const int INI_ROAD_DIS = 7;
	private const int INI_BULLET_POSITION_X = 8;
	private const int INI_BULLET_POSITION_Y = 9;
	private const int INI_BULLET_POSITION_Z = 10;
	private const int INI_BULLET_TYPE_COUNT = 11;
	
	private int currentState;
	private float currentHp;
	private float totalHp;
	private Animator animator;
	public float restRotateSpeed;
	public float bodyAngleX;
	private float moveSpeed;
	private float aniMoveSpeed;
	private float roadDis;
	private float hpRate = 0;
	private float standStillSpeed;
	private bool isBeAttack;
	private bool isDead;
	
	public Vector3 bulletCreateVec1;
	private List<int> ownBulletIndexList;
	private GameObject bulletCreater1;
	private float attackValue1 = 0;
	
	/// <summary>
	/// Fraction of the move clip during which the body actually slides; outside 0.22 to 0.83 the
	/// move states only turn.
	/// </summary>
	private float moveAniEffectMin = 0.22f;
	private float moveAniEffectMax = 0.83f;
	
	/// <summary>
	/// Hashes compared against shortNameHash of animator layer 0 to tell which clip is playing.
	/// </summary>
	private int ani_debutState = Animator.StringToHash("debut");
	private int ani_waitForState = Animator.StringToHash("waitFor");
	private int ani_idleState = Animator.StringToHash("idle");
	private int ani_moveState = Animator.StringToHash("move");
	private int ani_attackState = Animator.StringToHash("attack2");
	private int ani_deadState = Animator.StringToHash("dead");
	
	private float material_normal_Brigness;
	private Color material_normal_Color;
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color;
	private int heroId;
	private GameObject bossHp;
	
	
	
	void Start () 
	{
		isBeAttack = false;
		isDead = false;
		animator = gameObject.GetComponent<Animator>();
		toStateDebut();
		initOwnShader();
	}
	
	private void initOwnShader()
	{
		// Saves the first child's colour and IBL intensity so changeShader can restore them after
		// each hit flash.
		Transform model = transform.GetChild(0);
		material_normal_Color = model.GetComponent<Renderer>().material.color;
		material_normal_Brigness = model.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		material_beAttack_Color = material_normal_Color;
		material_beAttack_Brigness = 4;
	}
	
	
	
	private void toStateWaitFor()
	{
		currentState = STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}
	
	
	
	private void toStateDebut()
	{
		currentState = STATE_DEBUT;
		animator.Play(ani_debutState);
	}
	
	
	
	void Update () 
	{
		if (GameStateManager.Static.getIsGamePlaying() == false)
		{
			return;	
		}	
		runGameLogic(Time.deltaTime);
		
		
		// Clamps x to the full road range every frame after the state logic has run; the move
		// states apply a tighter margin of roadDis themselves.
		if (transform.position.x < playerManagerScript.getRoadScopeMin())
		{
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
		
		if (transform.position.x > playerManagerScript.getRoadScopeMax())
		{
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
	}
	
	private void runGameLogic(float timePassed)
	{
		// A zero delta, such as when time is paused, skips all state logic and also avoids a zero
		// in the rotation ratios.
		if (timePassed == 0)
		{
			return;	
		}
		switch (currentState)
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
	
	
	private void deadLogic(float timePassed)
	{
		// Destroys the object only once the dead clip has finished playing through.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState)
		{	
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				GameObject.Destroy(this.gameObject);	
			}
		}
	}
	
	private void attackLogic(float timePassed)
	{
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState)
		{	
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				toStateStandStill();
			}
		}
	}
	
	private void checkBodyAngleXLogic(float timePassed)
	{
		// Tilts forward in step with the idle clip; with bodyAngleX 20, the tilt is 10 degrees at
		// normalizedTime 0.5 and reaches the full 20 at the end.
		float angleX = bodyAngleX * animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		transform.rotation = Quaternion.Euler(new Vector3(angleX,transform.eulerAngles.y,transform.eulerAngles.z));
		
		
		Vector3 targetPoint = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion targetRotation = DalmebexMathTools.Static.getQuaternion(targetPoint - transform.position);
		float targetAngle = targetRotation.eulerAngles.y;
		// The yaw difference is not wrapped, so 350 against 10 degrees counts as 340 and gives a
		// longer turn.
		var needRotateAngle = Mathf.Abs(targetAngle - transform.rotation.eulerAngles.y);		
		// Gives the seconds the turn should take, here stretched by standStillSpeed; Lerp then
		// moves timePassed/rotateTime of the way each frame, and a zero angle gives an infinite
		// ratio that Lerp clamps to 1.
		var rotateTime = needRotateAngle/restRotateSpeed * standStillSpeed;
		transform.rotation = Quaternion.Lerp(transform.rotation, 
		Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x,targetAngle, 0)), 
											 timePassed / rotateTime);
		
		// The idle clip was started by toStateCheckBodyAngleX; when it finishes, the first attack
		// starts.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
		{	
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				toStateAttack();
			}
		}
	}
	
	private void moveLeftLogic(float timePassed)
	{
		Vector3 targetPoint = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion targetRotation = DalmebexMathTools.Static.getQuaternion(targetPoint - transform.position);
		float targetAngle = targetRotation.eulerAngles.y;
		var needRotateAngle = Mathf.Abs(targetAngle - transform.rotation.eulerAngles.y);		
		// With a 90 degree gap and restRotateSpeed 45, rotateTime is 2, so a 0.02 s frame closes 1
		// percent of the remaining turn.
		var rotateTime = needRotateAngle/restRotateSpeed;
		transform.rotation = Quaternion.Lerp(transform.rotation, 
		Quaternion.Euler(new Vector3(bodyAngleX,targetAngle, 0)), 
											 timePassed / rotateTime);
		
		
		// Per-frame step along -x; with moveSpeed 3 and a 0.02 s frame it moves 0.06 units.
		Vector3 verticalMoveDisEachTime = new Vector3(-1,0,0)*moveSpeed * timePassed; 
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
		{	
			var currenTime = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			// The end of the move clip leads straight into an attack, so each move ends with an
			// attack and then a stand-still.
			if (currenTime >= 1)
			{
				toStateAttack();
			}
			else if (currenTime >= moveAniEffectMin && currenTime <= moveAniEffectMax)
			{
				transform.position += verticalMoveDisEachTime;
			}
		}
		
		// Keeps roadDis of space from the left road edge, a tighter limit than the one Update
		// applies.
		if (transform.position.x < (playerManagerScript.getRoadScopeMin()+roadDis))
		{
			transform.position = new Vector3((playerManagerScript.getRoadScopeMin()+roadDis),
			transform.position.y,transform.position.z);
		}
		
	}
	
	private void moveRightLogic(float timePassed)
	{
		Vector3 targetPoint = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion targetRotation = DalmebexMathTools.Static.getQuaternion(targetPoint - transform.position);
		float targetAngle = targetRotation.eulerAngles.y;
		var needRotateAngle = Mathf.Abs(targetAngle - transform.rotation.eulerAngles.y);		
		var rotateTime = needRotateAngle/restRotateSpeed;
		transform.rotation = Quaternion.Lerp(transform.rotation, 
		Quaternion.Euler(new Vector3(bodyAngleX,targetAngle, 0)), 
											 timePassed / rotateTime);
		
		
		// Per-frame step along +x, applied only inside the move window of the clip.
		Vector3 verticalMoveDisEachTime = new Vector3(1,0,0)*moveSpeed * timePassed; 
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState)
		{	
			var currenTime = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if (currenTime >= 1)
			{
				toStateAttack();
			}
			else if (currenTime >= moveAniEffectMin && currenTime <= moveAniEffectMax)
			{
				transform.position += verticalMoveDisEachTime;
			}
		}
		// Keeps roadDis of space from the right road edge.
		if (transform.position.x > (playerManagerScript.getRoadScopeMax()-roadDis))
		{
			transform.position = new Vector3((playerManagerScript.getRoadScopeMax()-roadDis),
			transform.position.y,transform.position.z);
		}
	}
	
	private void toStateAttack()
	{
		currentState = STATE_ATTACK;
		animator.Play(ani_attackState);
	}
	
	private void debutLogic(float timePassed)
	{
		// Leaves the debut only when the debut clip itself has finished, not while a transition
		// into it is still running.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_debutState)
		{	
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				toStateCheckBodyAngleX();
			}
		}
	}
	
	
	private void toStateStandStill()
	{
		currentState = STATE_STAND_STILL;
		animator.Play(ani_idleState);
		// Both idle states use the same clip and set its playback rate from standStillSpeed, so a
		// larger value makes the pause shorter.
		animator.SetFloat("idleSpeed",standStillSpeed);
	}
	private void toStateCheckBodyAngleX()
	{
		currentState = STATE_CHECK_BODY_ANGLE_X;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",standStillSpeed);
	}
	
	private void standStillLogic(float timePassed)
	{
		Vector3 targetPoint = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion targetRotation = DalmebexMathTools.Static.getQuaternion(targetPoint - transform.position);
		float targetAngle = targetRotation.eulerAngles.y;
		var needRotateAngle = Mathf.Abs(targetAngle - transform.rotation.eulerAngles.y);		
		var rotateTime = needRotateAngle/restRotateSpeed;
		transform.rotation = Quaternion.Lerp(transform.rotation, 
		Quaternion.Euler(new Vector3(bodyAngleX,targetAngle, 0)), 
											 timePassed / rotateTime);
		
		
		
		// When the idle clip ends, the enemy picks a direction and starts moving.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState)
		{	
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				toRandomMove();
			}
		}
	}
	
	private void toRandomMove()
	{
		// Sets the move clip rate from aniMoveSpeed, which also stretches or shrinks the 0.22 to
		// 0.83 window in seconds.
		animator.SetFloat("moveSpeed",aniMoveSpeed);
		var j = UnityEngine.Random.Range(0f, 100f);	
		// An even split: values below 50 go right, and the rest go left.
		if (j < 50f)
		{
			toStateMoveRight();
		}
		else
		{
			toStateMoveLeft();
		}
	}
	
	
	private void toStateMoveRight()
	{
		currentState = STATE_MOVE_RIGHT;
		animator.Play(ani_moveState);
	}
	private void toStateMoveLeft()
	{
		currentState = STATE_MOVE_LEFT;
		animator.Play(ani_moveState);
	}
	
	private void toStateDead()
	{
		// The isDead guard makes sure the kill report, the bullet shutdown and the enemy count run
		// once even if several hits land together.
		if(isDead)
		{
			return;
		}
		
		playerManagerScript.Static.receiveMessagePlayerKillSmallBoss(heroId);
		// Shuts down the last bullet creator spawned by toAttack2, if it still exists and is
		// active.
		if (bulletCreater1 != null && bulletCreater1.activeSelf)
		{
			bulletCreater1.SendMessage("toStateDead");
		}
		isDead = true;
		currentState = STATE_DEAD;
		// Clears the tilt and roll so the death clip plays upright, and detaching from the parent
		// stops the body from following whatever it was attached to.
		transform.rotation = Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));
		animator.Play(ani_deadState);
		transform.parent = null;
		GamePassManager.Static.toKillOneEnemy();
	}
	
	private void toCreaterEffectHit(Collider other)
	{
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	
	private void toCreaterEffectDead(Collider other)
	{
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);	
	}
	public void toBigSkillHurt(float valueP)
	{
		if(isDead)
		{
			return;
		}
		
		toHurt(valueP);
		
		// After toHurt, positive HP flashes the model only if no flash is already running;
		// otherwise the model flashes and the enemy dies.
		if (currentHp > 0)
		{
			if (isBeAttack == false)
			{
				isBeAttack = true;	
				Transform model = transform.GetChild(0);
				model.GetComponent<Renderer>().material.color = material_beAttack_Color;
				model.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				// changeShader is called by name after 0.05 s to restore the saved material values
				// and clear isBeAttack.
				Invoke("changeShader",0.05f);
			}	
		}
		else
		{
			Transform model = transform.GetChild(0);
			model.GetComponent<Renderer>().material.color = material_beAttack_Color;
			model.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
			Invoke("changeShader",0.05f);
			toStateDead();
		}
	}
	
	public void toHurt(float valueP)
	{
		// The remaining fraction goes to the boss bar; for example 300 of 1000 HP sends 0.3, and
		// zero or less hides the bar, so setBossHp must have been called first.
		currentHp -= valueP;
		if (currentHp <= 0)
		{
			this.bossHp.SendMessage("setIsBossShow",false);
		}
		else
		{
			this.bossHp.SendMessage("setBossPercent",currentHp/totalHp);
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
		// Hits in the first 55 percent of the debut clip are ignored.
		if (this.currentState == STATE_DEBUT)
		{
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.55f)
			{
				return;
			}
		}
		if (other.tag.Contains("playerBullet"))
		{
			// currentHp is read after this call, so any damage this call applies decides between a
			// hit effect and death.
			PlayerBulletColliderManager.Static.toHandleCollider(other,this.gameObject);
			
			if (currentHp > 0)
			{
				toCreaterEffectHit(other);
				if (isBeAttack == false)
				{
					isBeAttack = true;	
					Transform model = transform.GetChild(0);
					model.GetComponent<Renderer>().material.color = material_beAttack_Color;
					model.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
					Invoke("changeShader",0.05f);
				}	
			}
			else
			{
				Transform model = transform.GetChild(0);
				model.GetComponent<Renderer>().material.color = material_beAttack_Color;
				model.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
				toCreaterEffectDead(other);
				toStateDead();
			}
		}
	}
	
	private void changeShader()
	{
		isBeAttack = false;
		Transform model = transform.GetChild(0);
		model.GetComponent<Renderer>().material.color = material_normal_Color;
		model.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_normal_Brigness);
	}
	
	
	private void toAttack2()
	{
		// Picks one of the bullet types loaded in loadLevelIni at random; the list needs at least
		// one entry, because Random.Range(0, 0) returns 0 and the list is then indexed.
		var j = UnityEngine.Random.Range(0, ownBulletIndexList.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(this.gameObject,bulletCreateVec1,ownBulletIndexList[j],attackValue1,ownFiveElement);
	}

	public void toForceDead()
	{
		if(!isDead)
		{
			// Applies totalHp as damage so the boss bar gets its update before the death sequence
			// runs.
			toHurt(totalHp);
			toStateDead();
		}
	}
	public void loadLevelIni(int level)
	{
		// Expects one comma-separated row with twelve fixed fields followed by bulletTypeCount
		// bullet names; float fields are parsed with the invariant culture, so a dot is the
		// decimal mark.
		string[] values = GameEnemyIniManager.Static.getLevelEnemy("s230",level).Split(new char[]{','}); 
		totalHp = float.Parse(values[INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;
		attackValue1 = float.Parse(values[INI_ATTACK], CultureInfo.InvariantCulture);
		standStillSpeed = float.Parse(values[INI_STAND_STILL_SPEED], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse(values[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		bodyAngleX = float.Parse(values[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);		
		moveSpeed = float.Parse(values[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		aniMoveSpeed = float.Parse(values[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		roadDis = float.Parse(values[INI_ROAD_DIS], CultureInfo.InvariantCulture);
		
		float pX = float.Parse(values[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float pY = float.Parse(values[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float pZ = float.Parse(values[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1 = new Vector3(pX,pY,pZ);
		
		int bulletTypeCount = int.Parse(values[INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList = new List<int>();
		for (int i = 0; i < bulletTypeCount;i++)
		{
			// Bullet names start at position 12, so a count of 2 reads values[12] and values[13].
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(values[12 + i]));
		}
	}
	public void setBossHp(GameObject obj)
	{
		this.bossHp = obj;
	}
}
