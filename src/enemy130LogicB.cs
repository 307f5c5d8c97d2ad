/*
 * A Unity enemy controller that runs a state machine paced by animation progress. It plays a debut
 * clip, then an idle phase that tilts its body and turns toward the middle player, then attacks,
 * idles, and walks left or right at random before attacking again. Update advances the current
 * state each frame, but only while the game is playing, and then clamps x to the road range. Hits
 * from player bullets or big skills lower HP, send the remaining fraction to the assigned boss HP
 * object and briefly flash the first child's material. At zero HP the enemy enters a dead state
 * that destroys it once the clip ends.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
public class enemy130LogicB : MonoBehaviour
{
	/// <summary>
	/// Passed as the last argument to EnemyBulletCreator.toCreateBullet in toAttack2.
	/// </summary>
	public const int ownFiveElement = 2;
	/// <summary>
	/// State codes stored in currentState; runGameLogic switches on the literal values, so
	/// renumbering one means editing that switch too.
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
	/// Positions of fields in the comma-separated level string; loadLevelIni reads them by literal
	/// index, and bullet names follow at index 12 onward.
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
	private float hpRate;
	private float standStillSpeed;
	private bool isBeAttack;
	private bool isDead;
	public Vector3 bulletCreateVec1;
	private List<int> ownBulletIndexList;
	private GameObject bulletCreater1;
	private float attackValue1;
	private float material_normal_Brigness;
	private Color material_normal_Color;
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color;
	/// <summary>
	/// Window of the move clip's normalized time in which the body actually slides, so movement
	/// only happens mid-stride.
	/// </summary>
	private float moveAniEffectMin = 0.23f;
	private float moveAniEffectMax = 0.79f;
	private int heroId;
	private GameObject bossHp;
	/// <summary>
	/// Hashes are computed once and compared against shortNameHash in the state logic methods.
	/// </summary>
	private int ani_debutState = Animator.StringToHash("debut");
	private int ani_waitForState = Animator.StringToHash("waitFor");
	private int ani_idleState = Animator.StringToHash("idle");
	private int ani_moveState = Animator.StringToHash("move");
	private int ani_attackState = Animator.StringToHash("attack2");
	private int ani_deadState = Animator.StringToHash("dead");
	private void Start()
	{
		this.isBeAttack = false;
		this.isDead = false;
		this.animator = base.gameObject.GetComponent<Animator>();
		this.toStateDebut();
		this.initOwnShader();
	}
	/// <summary>
	/// Caches the normal colour and intensity of the first child's renderer so changeShader can
	/// restore them; the hit colour equals the normal colour, so a flash only raises intensity to
	/// 4.
	/// </summary>
	private void initOwnShader()
	{
		Transform child = base.transform.GetChild(0);
		this.material_normal_Color = child.GetComponent<Renderer>().material.color;
		this.material_normal_Brigness = child.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		this.material_beAttack_Color = this.material_normal_Color;
		this.material_beAttack_Brigness = 4f;
	}
	private void toStateWaitFor()
	{
		this.currentState = 0;
		this.animator.Play(this.ani_waitForState);
	}
	private void toStateDebut()
	{
		this.currentState = 1;
		this.animator.Play(this.ani_debutState);
	}
	/// <summary>
	/// The road clamp runs after the state logic, so it also corrects any position change made this
	/// frame.
	/// </summary>
	private void Update()
	{
		if (!GameStateManager.Static.getIsGamePlaying())
		{
			return;
		}
		this.runGameLogic(Time.deltaTime);
		if (base.transform.position.x < playerManagerScript.getRoadScopeMin())
		{
			base.transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), base.transform.position.y, base.transform.position.z);
		}
		if (base.transform.position.x > playerManagerScript.getRoadScopeMax())
		{
			base.transform.position = new Vector3(playerManagerScript.getRoadScopeMax(), base.transform.position.y, base.transform.position.z);
		}
	}
	private void runGameLogic(float timePassed)
	{
		// Skips the step when no time passed, for example when the time scale is zero.
		if (timePassed == 0f)
		{
			return;
		}
		switch (this.currentState)
		{
		case 0:
			break;
		case 1:
			this.debutLogic(timePassed);
			break;
		case 60:
			this.checkBodyAngleXLogic(timePassed);
			break;
		case 2:
			this.attackLogic(timePassed);
			break;
		case 3:
			this.moveLeftLogic(timePassed);
			break;
		case 4:
			this.moveRightLogic(timePassed);
			break;
		case 5:
			this.standStillLogic(timePassed);
			break;
		case 20:
			this.deadLogic(timePassed);
			break;
		case 30:
			break;
		}
	}
	private void deadLogic(float timePassed)
	{
		// Destroys the object only after the dead clip has played through once (normalizedTime of
		// 1 or more).
		if (this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_deadState && this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
	private void attackLogic(float timePassed)
	{
		if (this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_attackState && this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
		{
			this.toStateStandStill();
		}
	}
	private void checkBodyAngleXLogic(float timePassed)
	{
		// Tilt eases in with idle progress: with bodyAngleX 20 and normalizedTime 0.5 the x angle
		// is 10 degrees.
		float x = this.bodyAngleX * this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		base.transform.rotation = Quaternion.Euler(new Vector3(x, base.transform.eulerAngles.y, base.transform.eulerAngles.z));
		Vector3 middlePlayerCurrentPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion quaternion = DalmebexMathTools.Static.getQuaternion(middlePlayerCurrentPosition - base.transform.position);
		float y = quaternion.eulerAngles.y;
		// num is the turn time, the yaw gap divided by restRotateSpeed and scaled by
		// standStillSpeed. A gap of 90, restRotateSpeed 180 and standStillSpeed 1 give num 0.5, so
		// a 0.02 s frame lerps 4% of the way. A zero gap makes the fraction infinite, which
		// Quaternion.Lerp clamps to 1.
		float num = Mathf.Abs(y - base.transform.rotation.eulerAngles.y) / this.restRotateSpeed * this.standStillSpeed;
		base.transform.rotation = Quaternion.Lerp(base.transform.rotation, Quaternion.Euler(new Vector3(base.transform.rotation.eulerAngles.x, y, 0f)), timePassed / num);
		if (this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_idleState && this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
		{
			this.toStateAttack();
		}
	}
	/// <summary>
	/// Turns toward the middle player while stepping in negative x; the move clip's end triggers an
	/// attack.
	/// </summary>
	private void moveLeftLogic(float timePassed)
	{
		Vector3 middlePlayerCurrentPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion quaternion = DalmebexMathTools.Static.getQuaternion(middlePlayerCurrentPosition - base.transform.position);
		float y = quaternion.eulerAngles.y;
		float num = Mathf.Abs(y - base.transform.rotation.eulerAngles.y) / this.restRotateSpeed;
		base.transform.rotation = Quaternion.Lerp(base.transform.rotation, Quaternion.Euler(new Vector3(this.bodyAngleX, y, 0f)), timePassed / num);
		Vector3 b = new Vector3(-1f, 0f, 0f) * this.moveSpeed * timePassed;
		// Position advances only while the move clip is playing and within the effect window; at
		// the clip's end the state switches to attack instead.
		if (this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_moveState)
		{
			float normalizedTime = this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if (normalizedTime >= 1f)
			{
				this.toStateAttack();
			}
			else if (normalizedTime >= this.moveAniEffectMin && normalizedTime <= this.moveAniEffectMax)
			{
				base.transform.position += b;
			}
		}
		// Keeps the enemy at least roadDis inside the left road edge, a tighter bound than the
		// clamp in Update.
		if (base.transform.position.x < playerManagerScript.getRoadScopeMin() + this.roadDis)
		{
			base.transform.position = new Vector3(playerManagerScript.getRoadScopeMin() + this.roadDis, base.transform.position.y, base.transform.position.z);
		}
	}
	private void moveRightLogic(float timePassed)
	{
		Vector3 middlePlayerCurrentPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion quaternion = DalmebexMathTools.Static.getQuaternion(middlePlayerCurrentPosition - base.transform.position);
		float y = quaternion.eulerAngles.y;
		float num = Mathf.Abs(y - base.transform.rotation.eulerAngles.y) / this.restRotateSpeed;
		base.transform.rotation = Quaternion.Lerp(base.transform.rotation, Quaternion.Euler(new Vector3(this.bodyAngleX, y, 0f)), timePassed / num);
		Vector3 b = new Vector3(1f, 0f, 0f) * this.moveSpeed * timePassed;
		if (this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_moveState)
		{
			float normalizedTime = this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if (normalizedTime >= 1f)
			{
				this.toStateAttack();
			}
			else if (normalizedTime >= this.moveAniEffectMin && normalizedTime <= this.moveAniEffectMax)
			{
				base.transform.position += b;
			}
		}
		// Mirror of the left-side bound: stays roadDis inside the right road edge.
		if (base.transform.position.x > playerManagerScript.getRoadScopeMax() - this.roadDis)
		{
			base.transform.position = new Vector3(playerManagerScript.getRoadScopeMax() - this.roadDis, base.transform.position.y, base.transform.position.z);
		}
	}
	private void toStateAttack()
	{
		this.currentState = 2;
		this.animator.Play(this.ani_attackState);
	}
	private void debutLogic(float timePassed)
	{
		if (this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_debutState && this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
		{
			this.toStateCheckBodyAngleX();
		}
	}
	private void toStateStandStill()
	{
		this.currentState = 5;
		this.animator.Play(this.ani_idleState);
		// idleSpeed scales the idle clip, so standStillSpeed sets how long this state lasts before
		// a move begins.
		this.animator.SetFloat("idleSpeed", this.standStillSpeed);
	}
	private void toStateCheckBodyAngleX()
	{
		// The body-angle check reuses the idle clip; its end leads to the first attack instead of
		// a move.
		this.currentState = 60;
		this.animator.Play(this.ani_idleState);
		this.animator.SetFloat("idleSpeed", this.standStillSpeed);
	}
	private void standStillLogic(float timePassed)
	{
		Vector3 middlePlayerCurrentPosition = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion quaternion = DalmebexMathTools.Static.getQuaternion(middlePlayerCurrentPosition - base.transform.position);
		float y = quaternion.eulerAngles.y;
		float num = Mathf.Abs(y - base.transform.rotation.eulerAngles.y) / this.restRotateSpeed;
		base.transform.rotation = Quaternion.Lerp(base.transform.rotation, Quaternion.Euler(new Vector3(this.bodyAngleX, y, 0f)), timePassed / num);
		// After one full idle cycle the enemy picks a direction and moves.
		if (this.animator.GetCurrentAnimatorStateInfo(0).shortNameHash == this.ani_idleState && this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
		{
			this.toRandomMove();
		}
	}
	private void toRandomMove()
	{
		this.animator.SetFloat("moveSpeed", this.aniMoveSpeed);
		// A float in 0 to 100, so values below 50 go right and the rest go left, roughly even
		// odds.
		float num = UnityEngine.Random.Range(0f, 100f);
		if (num < 50f)
		{
			this.toStateMoveRight();
		}
		else
		{
			this.toStateMoveLeft();
		}
	}
	private void toStateMoveRight()
	{
		this.currentState = 4;
		this.animator.Play(this.ani_moveState);
	}
	private void toStateMoveLeft()
	{
		this.currentState = 3;
		this.animator.Play(this.ani_moveState);
	}
	/// <summary>
	/// The isDead guard makes the death sequence run at most once, even though several hit paths
	/// call it.
	/// </summary>
	private void toStateDead()
	{
		if (this.isDead)
		{
			return;
		}
		playerManagerScript.Static.receiveMessagePlayerKillSmallBoss(this.heroId);
		// Tells an active bullet creator spawned by toAttack2 to enter its own dead state.
		if (this.bulletCreater1 != null && this.bulletCreater1.activeSelf)
		{
			this.bulletCreater1.SendMessage("toStateDead");
		}
		this.isDead = true;
		this.currentState = 20;
		// Drops the x tilt and keeps only yaw so the death clip plays upright.
		base.transform.rotation = Quaternion.Euler(new Vector3(0f, base.transform.rotation.eulerAngles.y, 0f));
		this.animator.Play(this.ani_deadState);
		// Detaching from the parent means later parent movement no longer carries the corpse.
		base.transform.parent = null;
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
	/// <summary>
	/// Applies skill damage. A surviving enemy flashes only if no flash is running, because
	/// isBeAttack stays set until changeShader clears it 0.05 s later. A lethal hit always flashes,
	/// then dies.
	/// </summary>
	public void toBigSkillHurt(float valueP)
	{
		if (this.isDead)
		{
			return;
		}
		this.toHurt(valueP);
		if (this.currentHp > 0f)
		{
			if (!this.isBeAttack)
			{
				this.isBeAttack = true;
				Transform child = base.transform.GetChild(0);
				child.GetComponent<Renderer>().material.color = this.material_beAttack_Color;
				child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", this.material_beAttack_Brigness);
				base.Invoke("changeShader", 0.05f);
			}
		}
		else
		{
			Transform child2 = base.transform.GetChild(0);
			child2.GetComponent<Renderer>().material.color = this.material_beAttack_Color;
			child2.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", this.material_beAttack_Brigness);
			base.Invoke("changeShader", 0.05f);
			this.toStateDead();
		}
	}
	/// <summary>
	/// Does not check isDead, so HP can go below zero. At zero or below the boss bar is hidden;
	/// otherwise it gets the remaining fraction, for example 250 of 1000 sends 0.25. bossHp must be
	/// set via setBossHp first.
	/// </summary>
	public void toHurt(float valueP)
	{
		this.currentHp -= valueP;
		if (this.currentHp <= 0f)
		{
			this.bossHp.SendMessage("setIsBossShow", false);
		}
		else
		{
			this.bossHp.SendMessage("setBossPercent", this.currentHp / this.totalHp);
		}
	}
	public void setHeroId(int valueP)
	{
		this.heroId = valueP;
	}
	private void OnTriggerEnter(Collider other)
	{
		if (this.isDead)
		{
			return;
		}
		// During roughly the first 29% of the debut clip, triggers are ignored.
		if (this.currentState == 1 && this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.29f)
		{
			return;
		}
		if (other.tag.Contains("playerBullet"))
		{
			// The HP test below runs after this call, so any damage applied here decides between
			// the hit and the death branch.
			PlayerBulletColliderManager.Static.toHandleCollider(other, base.gameObject);
			if (this.currentHp > 0f)
			{
				this.toCreaterEffectHit(other);
				if (!this.isBeAttack)
				{
					this.isBeAttack = true;
					Transform child = base.transform.GetChild(0);
					child.GetComponent<Renderer>().material.color = this.material_beAttack_Color;
					child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", this.material_beAttack_Brigness);
					base.Invoke("changeShader", 0.05f);
				}
			}
			else
			{
				// The death branch flashes unconditionally, unlike the hit branch, and then spawns
				// the death effect before entering the dead state.
				Transform child2 = base.transform.GetChild(0);
				child2.GetComponent<Renderer>().material.color = this.material_beAttack_Color;
				child2.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", this.material_beAttack_Brigness);
				base.Invoke("changeShader", 0.05f);
				this.toCreaterEffectDead(other);
				this.toStateDead();
			}
		}
	}
	/// <summary>
	/// Invoked 0.05 s after a flash; restores the cached material values and allows the next flash.
	/// </summary>
	private void changeShader()
	{
		this.isBeAttack = false;
		Transform child = base.transform.GetChild(0);
		child.GetComponent<Renderer>().material.color = this.material_normal_Color;
		child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", this.material_normal_Brigness);
	}
	private void toAttack2()
	{
		// The int overload of Random.Range excludes the maximum, so every list entry can be
		// picked. An empty list makes the indexer throw.
		int index = UnityEngine.Random.Range(0, this.ownBulletIndexList.Count);
		this.bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(base.gameObject, this.bulletCreateVec1, this.ownBulletIndexList[index], this.attackValue1, 2);
	}
	/// <summary>
	/// Deals the full total HP, enough to hide the boss bar whatever HP remains, then enters the
	/// dead state; it does nothing if the enemy is already dead.
	/// </summary>
	public void toForceDead()
	{
		if (!this.isDead)
		{
			this.toHurt(this.totalHp);
			this.toStateDead();
		}
	}
	/// <summary>
	/// Fills stats from the level string for key "s130". For example,
	/// "1000,5,1,180,20,3,1,2,0,1,2,1,name" gives 1000 HP, one bullet name, and a bullet offset of
	/// (0,1,2).
	/// </summary>
	public void loadLevelIni(int level)
	{
		string[] array = GameEnemyIniManager.Static.getLevelEnemy("s130", level).Split(new char[]
		{
			','
		});
		this.totalHp = float.Parse(array[0], CultureInfo.InvariantCulture);
		// HP starts full on each load, so reloading also resets damage taken.
		this.currentHp = this.totalHp;
		this.attackValue1 = float.Parse(array[1], CultureInfo.InvariantCulture);
		this.standStillSpeed = float.Parse(array[2], CultureInfo.InvariantCulture);
		this.restRotateSpeed = float.Parse(array[3], CultureInfo.InvariantCulture);
		this.bodyAngleX = float.Parse(array[4], CultureInfo.InvariantCulture);
		this.moveSpeed = float.Parse(array[5], CultureInfo.InvariantCulture);
		this.aniMoveSpeed = float.Parse(array[6], CultureInfo.InvariantCulture);
		this.roadDis = float.Parse(array[7], CultureInfo.InvariantCulture);
		float x = float.Parse(array[8], CultureInfo.InvariantCulture);
		float y = float.Parse(array[9], CultureInfo.InvariantCulture);
		float z = float.Parse(array[10], CultureInfo.InvariantCulture);
		this.bulletCreateVec1 = new Vector3(x, y, z);
		// Entry 11 is the bullet count; with a count of 2, names are read from entries 12 and 13,
		// so the string must hold at least 12 plus count entries.
		int num = int.Parse(array[11]);
		this.ownBulletIndexList = new List<int>();
		for (int index = 0; index < num; index++)
		{
			this.ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(array[12 + index]));
		}
	}
	public void setBossHp(GameObject obj)
	{
		this.bossHp = obj;
	}
}
