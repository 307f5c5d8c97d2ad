/*
 * An enemy component driven by a per-frame state machine. loadLevelIni fills its stats from a
 * comma-separated level entry. Start plays the debut animation, and Update advances the current
 * state only while the game is playing, then clamps x to the road range. Most states move on when
 * their animation's normalizedTime reaches 1: debut, then a body-tilt phase, then attack, stand
 * still, a random left or right move, and back to attack. Player bullets and big-skill hits flash
 * the child renderer for 0.05 s. At zero hp they switch to the dead state, which destroys the
 * object when the dead clip ends.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;


public class enemy080LogicB : MonoBehaviour
{
	
	/// <summary>
	/// Passed as the last argument to the bullet spawned in toAttack2.
	/// </summary>
	public const int ownFiveElement = 4;
	
	
	
	
	/// <summary>
	/// runGameLogic switches on these codes. WAIT_FOR and RECYCLE have no per-frame logic, and
	/// CHECK_BODY_ANGLE_X is the phase entered after the debut.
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
	/// Field positions in the comma-separated level string. Bullet type names follow the count at
	/// position 11, starting at 12, so a count of 2 reads fields 12 and 13 and needs at least 14
	/// fields.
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


	/// <summary>
	/// The move states only shift the position while the move clip's normalizedTime lies in this
	/// window, so the enemy travels during the first 80% of a cycle and holds still for the rest.
	/// </summary>
	private float moveAniEffectMin = 0.0f;
	private float moveAniEffectMax = 0.8f;
	private int currentState;
	private float currentHp;
	private float totalHp;
    private Animator animator;
	public float restRotateSpeed;
	public float bodyAngleX;
	private float moveSpeed;
	private float aniMoveSpeed;
	private float roadDis;
	private float hpRate ;
	private float standStillSpeed ;
	/// <summary>
	/// Set while the hit flash is showing, so repeated hits do not restart the flash or queue more
	/// changeShader calls until it clears.
	/// </summary>
	private bool isBeAttack = false;
	/// <summary>
	/// Guards toStateDead so the kill is reported once and later hits are ignored.
	/// </summary>
	private bool isDead=false;
	
	public Vector3 bulletCreateVec1;
	private List<int> ownBulletIndexList;
	
	/// <summary>
	/// Compared with shortNameHash before reading normalizedTime. Right after Play, the animator
	/// may still report the previous state, whose time could already be 1.
	/// </summary>
	private int ani_debutState = Animator.StringToHash("debut");
	private int ani_waitForState = Animator.StringToHash("waitFor");
	private int ani_idleState = Animator.StringToHash("idle");
	private int ani_moveState = Animator.StringToHash("move");
	private int ani_attackState = Animator.StringToHash("attack2");
	private int ani_deadState = Animator.StringToHash("dead");
	
	
	
	
	
	
	/// <summary>
	/// Holds the last bullet from toAttack2; it is told toStateDead when this enemy dies while the
	/// bullet is still active.
	/// </summary>
	private GameObject bulletCreater1;
	
	
	private float attackValue1;
	
	 /// <summary>
	 /// The normal values are captured in initOwnShader and restored by changeShader. The hit color
	 /// equals the normal color, so a flash only raises the intensity to 4.
	 /// </summary>
	 float material_normal_Brigness;
	 Color material_normal_Color;
	 float material_beAttack_Brigness;
	 Color material_beAttack_Color ;
	int heroId;

	GameObject bossHp;

	
	void  Start (){
		
		isBeAttack = false;
		isDead = false;
		animator=gameObject.GetComponent<Animator> ();
		toStateDebut();
		// Reads the material of child 0, so the first child must carry a Renderer. The same child
		// is used by every flash and restore.
		initOwnShader();
	}
	void initOwnShader()
	{
		Transform childTransform = this.transform.GetChild(0);
		material_normal_Color = childTransform.GetComponent<Renderer>().material.color;
		material_normal_Brigness = childTransform.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		material_beAttack_Color =  material_normal_Color;
		material_beAttack_Brigness = 4;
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
	void  Update (){

		// While the game is not playing, neither the state logic nor the clamping runs.
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}
		runGameLogic(Time.deltaTime);
		
		// Clamps x to the full road range each frame. The move states clamp more tightly, by
		// roadDis.
		if(transform.position.x < playerManagerScript.getRoadScopeMin()){
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
		if(transform.position.x > playerManagerScript.getRoadScopeMax()){
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
	}
	void runGameLogic(float timePassed)
	{
		
		// With a zero delta nothing advances. This also keeps the turn fractions below from
		// becoming 0/0.
		if(timePassed == 0){return;}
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
	void deadLogic(float timePassed){
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState){
			
			// Destroys the object once the dead clip has played through one full time.
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				Destroy(gameObject);
			}
		}
	}
	void attackLogic(float timePassed){
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState){
			
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				toStateStandStill();
			}
		}
	}
	void checkBodyAngleXLogic(float timePassed){
		
		// The x tilt grows from 0 to bodyAngleX as the idle clip plays. With bodyAngleX 20 and
		// normalizedTime 0.5, x is 10.
		float dstX  = bodyAngleX * ( animator.GetCurrentAnimatorStateInfo(0).normalizedTime);
		transform.rotation = Quaternion.Euler(new Vector3(dstX,transform.eulerAngles.y,transform.eulerAngles.z));
		
		Vector3 target = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion look_rotation_quaternion = DalmebexMathTools.Static.getQuaternion(target - transform.position);
		
		float dstY = look_rotation_quaternion.eulerAngles.y ;
		// The turn time is the y gap divided by restRotateSpeed, scaled by standStillSpeed. A 90
		// degree gap, restRotateSpeed 180 and standStillSpeed 1 give 0.5 s, so a 0.02 s frame
		// lerps 4% of the way. A zero gap makes the fraction infinite, and Lerp clamps that to 1.
		float timePassedRotation = Mathf.Abs(dstY - transform.rotation.eulerAngles.y) / restRotateSpeed * standStillSpeed;
		transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x,dstY,0)),timePassed / timePassedRotation );
		
		// After one pass of the idle clip the tilt phase ends and the first attack starts.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState){
			
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				toStateAttack();
			}
		}
	}
	
	void moveLeftLogic(float timePassed){
		
		Vector3 target = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion look_rotation_quaternion = DalmebexMathTools.Static.getQuaternion(target - transform.position);
		
		float dstY = look_rotation_quaternion.eulerAngles.y ;
		// Same turn rule without the standStillSpeed factor, while holding the x tilt at
		// bodyAngleX.
		float timePassedRotation = Mathf.Abs(dstY - transform.rotation.eulerAngles.y) / restRotateSpeed ;
		transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,dstY,0)),timePassed / timePassedRotation );
		
		Vector3 dirP = new Vector3(-1,0,0) * moveSpeed * timePassed;
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState){
			float ctime = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			// A move lasts one full move clip, whose speed toRandomMove sets through aniMoveSpeed.
			// Then the enemy attacks.
			if(ctime >= 1 ){
				toStateAttack();
			}else if(ctime >= moveAniEffectMin && ctime <= moveAniEffectMax){
				transform.position += dirP;
			}
		}
		
		// Keeps the enemy roadDis inside the left edge. With a road minimum of -5 and roadDis 1, x
		// stops at -4.
		if(transform.position.x < playerManagerScript.getRoadScopeMin() + roadDis){
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin()+roadDis,transform.position.y,transform.position.z);
		}
	}
	
	void moveRightLogic(float timePassed){
		
		Vector3 target = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion look_rotation_quaternion = DalmebexMathTools.Static.getQuaternion(target - transform.position);
		
		float dstY = look_rotation_quaternion.eulerAngles.y ;
		float timePassedRotation = Mathf.Abs(dstY - transform.rotation.eulerAngles.y) / restRotateSpeed ;
		transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,dstY,0)),timePassed / timePassedRotation );
		
		Vector3 dirP = new Vector3(1,0,0) * moveSpeed * timePassed;
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState){
			float ctime = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			
			if(ctime >= 1){
				toStateAttack();
			}else if( ctime >= moveAniEffectMin && ctime <= moveAniEffectMax){
				transform.position += dirP;
			}
		}
		
		// Mirror of the left-edge clamp. With a road maximum of 5 and roadDis 1, x stops at 4.
		if(transform.position.x > playerManagerScript.getRoadScopeMax() - roadDis){
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax()-roadDis,transform.position.y,transform.position.z);
		}
	}
	/// <summary>
	/// attackLogic returns to stand still after one pass of this clip.
	/// </summary>
	void toStateAttack()
	{
		currentState =  STATE_ATTACK;
		animator.Play(ani_attackState);
	}
	void debutLogic(float timePassed){
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_debutState){
			
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				toStateCheckBodyAngleX();
			}
		}
	}
	void toStateStandStill()
	{
		currentState =  STATE_STAND_STILL;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",standStillSpeed);
	}
	/// <summary>
	/// Shares the idle clip and speed with stand still; only currentState tells the two apart.
	/// </summary>
	void toStateCheckBodyAngleX()
	{
		currentState =  STATE_CHECK_BODY_ANGLE_X;
		animator.Play(ani_idleState);
		animator.SetFloat("idleSpeed",standStillSpeed);
	}
	void standStillLogic(float timePassed){
		
		Vector3 target = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion look_rotation_quaternion = DalmebexMathTools.Static.getQuaternion(target - transform.position);
		
		float dstY = look_rotation_quaternion.eulerAngles.y ;
		float timePassedRotation = Mathf.Abs(dstY - transform.rotation.eulerAngles.y) / restRotateSpeed ;
		transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(new Vector3(bodyAngleX,dstY,0)),timePassed / timePassedRotation );
		
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState){
			
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1){
				// Each finished idle pass leads to a random move.
				toRandomMove();
			}
		}
	}
	void toRandomMove()
	{
		
		// The animator's moveSpeed parameter is set before either move state starts the move clip.
		animator.SetFloat("moveSpeed",aniMoveSpeed);
		
		// A draw in [0, 100) below 50 goes right, otherwise left, giving even odds.
		float rand = UnityEngine.Random.Range(0.0f,100.0f);
		if(rand < 50){
			toStateMoveRight();
		}else{
			toStateMoveLeft();
		}
	}
	void toStateMoveRight()
	{
		currentState =  STATE_MOVE_RIGHT;
		animator.Play(ani_moveState);
	}
	void toStateMoveLeft()
	{
		currentState =  STATE_MOVE_LEFT;
		animator.Play(ani_moveState);
	}
	
	
	/// <summary>
	/// Reports the kill with heroId and stops the live bullet before setting isDead. It flattens x
	/// and z rotation and detaches from the parent, which keeps the world position. Then it counts
	/// the kill.
	/// </summary>
	void toStateDead()
	{
		if(isDead){
			return;
		}
		playerManagerScript.Static.receiveMessagePlayerKillSmallBoss(heroId);
		if(bulletCreater1 != null && bulletCreater1.activeSelf){
			bulletCreater1.SendMessage("toStateDead");
		}
		isDead = true;
		currentState =  STATE_DEAD;
		transform.rotation = Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));
		animator.Play(ani_deadState);
		transform.parent = null;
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
	/// Same damage path as a bullet hit, but without the debut grace window or hit effects. isDead
	/// blocks it after death.
	/// </summary>
	public void toBigSkillHurt(float valueP)
	{
		

		if(isDead){return;}
		
		toHurt(valueP);
		// A living enemy only starts a flash when none is showing. A killing hit always flashes
		// before dying.
		if(currentHp > 0)
		{
			
			if(!isBeAttack){
				
				isBeAttack = true;
				Transform childTransform = this.transform.GetChild(0);
				childTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
				childTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
				
			}
			
		}
		else
		{
			Transform childTransform = this.transform.GetChild(0);
			childTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
			childTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			Invoke("changeShader",0.05f);
			toStateDead();
		}
		
	}
	
	/// <summary>
	/// Hp may go below zero. A hit of 30 leaving 30 of 120 sends 0.25 to the boss bar, and zero or
	/// less hides it. setBossHp must be called before any damage.
	/// </summary>
	public void toHurt(float valueP)
	{
		currentHp -= valueP ;
		if(currentHp <= 0 ){
			this.bossHp.SendMessage("setIsBossShow",false);
		}else{
			this.bossHp.SendMessage("setBossPercent",currentHp/totalHp);
		}
	}


	public void setHeroId(int valueP)
	{
		heroId = valueP;
	}
	
	
	void OnTriggerEnter(Collider other) {


		if(isDead){return;}

		// Hits during the first 12% of the debut clip are ignored.
		if(currentState == STATE_DEBUT){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.12f){
				return;
			}
		}
		
		// Matches any tag containing the text. currentHp is read after toHandleCollider, so the
		// branch sees whatever that call changed.
		if(other.tag.Contains("playerBullet")){
			PlayerBulletColliderManager.Static.toHandleCollider(other,gameObject);
			if(currentHp > 0)
			{
				toCreaterEffectHit(other);
				if(!isBeAttack){
					
					isBeAttack = true;
					Transform childTransform = this.transform.GetChild(0);
					childTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
					childTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					Invoke("changeShader",0.05f);
				}
			}
			else
			{
				Transform childTransform = this.transform.GetChild(0);
				childTransform.GetComponent<Renderer>().material.color = material_beAttack_Color;
				childTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			Invoke("changeShader",0.05f);
				toCreaterEffectDead(other);
			  toStateDead();
			}
		}
		
		
		
	}
	/// <summary>
	/// Runs 0.05 s after a hit through Invoke. It restores the normal look and allows the next
	/// flash.
	/// </summary>
	void changeShader()
	{
		isBeAttack = false;
		Transform childTransform = this.transform.GetChild(0);
		childTransform.GetComponent<Renderer>().material.color = material_normal_Color;
		childTransform.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}
	
	
	void toAttack2()
	{
		
		
		// The int overload of Random.Range excludes the upper bound, so any list index can be
		// picked. The list must hold at least one entry.
		int rand2 = UnityEngine.Random.Range(0,ownBulletIndexList.Count);
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(gameObject,bulletCreateVec1,ownBulletIndexList[rand2],attackValue1,ownFiveElement);
	}
	
	public void toForceDead()
	{
		if(!isDead)
		{
			// Taking totalHp from hp that never exceeds it leaves hp at zero or below and hides
			// the boss bar, with no flash or effects.
			toHurt(totalHp);
			toStateDead();
		}
	}
	
	
	
	public void loadLevelIni(int  level)
	{
		// Values are parsed with the invariant culture, so decimals use a dot whatever the device
		// locale.
		String[] iniStrArray = GameEnemyIniManager.Static.getLevelEnemy("s080",level).Split(',');
		totalHp = float.Parse(iniStrArray[INI_HP], CultureInfo.InvariantCulture);
		// Each load refills hp to the new total and rebuilds the bullet list.
		currentHp = totalHp;
		attackValue1 = float.Parse(iniStrArray[INI_ATTACK], CultureInfo.InvariantCulture);
		standStillSpeed = float.Parse(iniStrArray[INI_STAND_STILL_SPEED], CultureInfo.InvariantCulture);
		restRotateSpeed = float.Parse(iniStrArray[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		bodyAngleX = float.Parse(iniStrArray[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		moveSpeed = float.Parse(iniStrArray[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		aniMoveSpeed = float.Parse(iniStrArray[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		roadDis= float.Parse(iniStrArray[INI_ROAD_DIS], CultureInfo.InvariantCulture);
		float bx = float.Parse(iniStrArray[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float by = float.Parse(iniStrArray[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float bz = float.Parse(iniStrArray[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1 = new Vector3(bx,by,bz);
		int bulletTypeCount = int.Parse(iniStrArray[INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList = new List<int>();
		for (int i = 0; i < bulletTypeCount; i++)
		{
			
			// Each bullet type name is turned into an index by GameBulletManager.
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(iniStrArray[12 + i] ));
		}
	}

	/// <summary>
	/// Stores the object that toHurt messages with setBossPercent or setIsBossShow.
	/// </summary>
	public void setBossHp(GameObject obj)
	{
		bossHp = obj;
	}
}
