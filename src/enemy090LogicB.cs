/*
 * A single enemy runs on an integer state machine that Update advances each frame while the game
 * is playing. It plays a debut clip, then tilts and turns toward the middle player during an idle
 * clip, then attacks. After that it loops through stand still, a random move left or right, and
 * attack again, and each state ends when its animator clip reaches normalized time 1. Player
 * bullet triggers or toBigSkillHurt lower its health, flash its body material briefly and, at zero
 * health, send it into death, where it is destroyed after the dead clip. loadLevelIni and
 * setBossHp must be called before play, because the stats and the boss bar they set are read by
 * the logic and by damage.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using Assets.Script.Common;

public class enemy090LogicB : MonoBehaviour {

	public const int ownFiveElement = 1;

	/// <summary>
	/// Window of the move clip's normalized time, 0.29 to 0.7, in which the position actually
	/// advances; outside it the enemy only turns.
	/// </summary>
	private float moveAniEffectMin = 0.29f;
	private float moveAniEffectMax = 0.7f;

	/// <summary>
	/// Codes stored in currentState and dispatched in runGameLogic; they are not contiguous, so
	/// only the listed values have a case.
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
	/// Column indexes into the comma-separated level row read in loadLevelIni; bullet type names
	/// follow at column 12 onward, one for each type counted in column 11.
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

	//动画hash
	private int ani_debutState=Animator.StringToHash ("debut");
	private int ani_waitForState=Animator.StringToHash ("waitFor");
	private int ani_idleState=Animator.StringToHash ("idle");
	private int ani_moveState=Animator.StringToHash ("move");
	private int ani_attackState=Animator.StringToHash ("attack2");
	private int ani_deadState=Animator.StringToHash ("dead");

	public float restRotateSpeed;
	public float bodyAngleX;
	private float moveSpeed;
	private float aniMoveSpeed;
	private float roadDis;

	private float hpRate;

	/// <summary>
	/// Written to the animator's idleSpeed parameter, so it sets how long the idle clip lasts
	/// before the next move or attack.
	/// </summary>
	private float standStillSpeed;

	/// <summary>
	/// While true, a flash is already pending, so hits on a live enemy do not queue another
	/// changeShader.
	/// </summary>
	private bool isBeAttack;
	private bool isDead;

	//子弹起始位置
	public Vector3 bulletCreateVec1;
	//拥有的子弹列表,
	private List<int> ownBulletIndexList;

	/// <summary>
	/// Holds only the bullet from the most recent toAttack2 call; it is told to die together with
	/// this enemy.
	/// </summary>
	private GameObject bulletCreater1;

	private float attackValue1;

	/// <summary>
	/// Values read at Start and restored by changeShader after each flash.
	/// </summary>
	private float material_normal_Brigness;
	private Color material_normal_Color;
	
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color;

	/// <summary>
	/// Passed on in the kill message when this enemy dies.
	/// </summary>
	private int heroId;

	/// <summary>
	/// Receives the health bar messages from toHurt, so it must be set before any damage arrives.
	/// </summary>
	private GameObject bossHp;


	// Use this for initialization
	void Start () {
		isBeAttack=false;
		isDead=false;
		animator=gameObject.GetComponent <Animator>();
		toStateDebut();
		initOwnShader();
	}

	/// <summary>
	/// Needs a Renderer on child 0; the flash keeps the normal color and only raises the intensity
	/// property to 4.
	/// </summary>
	private void initOwnShader(){
		Transform body=transform.GetChild(0);
		material_normal_Color=body.GetComponent <Renderer>().material.color;
		material_normal_Brigness=body.GetComponent <Renderer>().material.GetFloat("_V_CW_IBL_Intensity");

		material_beAttack_Color=material_normal_Color;
		material_beAttack_Brigness=4.0f;
	}

	private void toStateWaitFor(){
		currentState=STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}

	private void toStateDebut(){
		currentState=STATE_DEBUT;
		animator.Play(ani_debutState);
	}

	// Update is called once per frame
	void Update () {
		// While the game is not playing, neither the state logic nor the road clamp runs, so the
		// enemy freezes where it is.
		if(GameStateManager.Static.getIsGamePlaying ()==false) {
			return;
		}
		runGameLogic(Time.deltaTime);
		//限制移动边界
		if (transform.position.x < playerManagerScript.getRoadScopeMin ()) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin(), transform.position.y, transform.position.z);
		}
		if (transform.position.x > playerManagerScript.getRoadScopeMax ()) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax (), transform.position.y, transform.position.z);
		}
	}

	private void runGameLogic(float timePassed){
		// A zero frame time skips the whole state step, and with it the divisions by timePassed.
		if (timePassed == 0)
		{
			return;
		}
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

	private void deadLogic(float timePassed){
		// The hash check waits until the animator really reports the dead clip, because a state
		// requested with Play may not show up in the same frame.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_deadState) {
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				Destroy(this.gameObject);
			}
		}
	}

	private void attackLogic(float timePassed){
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState) {
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				toStateStandStill();
			}
		}
	}

	private void checkBodyAngleXLogic(float timePassed){

		// The tilt ramps with the idle clip; with bodyAngleX 20 and normalized time 0.5, the X
		// angle is 10 degrees.
		float change=bodyAngleX*animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		transform.rotation = Quaternion.Euler (new Vector3(change, transform.eulerAngles.y, transform.eulerAngles.z));

		Vector3 toPoint=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion d=DalmebexMathTools.Static.getQuaternion(toPoint-transform.position);
		float targetEularAngleY=d.eulerAngles.y;
		// Evaluated left to right as |dy| / restRotateSpeed * standStillSpeed; with dy 90,
		// restRotateSpeed 180 and standStillSpeed 2, this gives 1 second. dy is a raw difference
		// of Euler angles with no wrapping.
		float rotateTImeNeed = Mathf.Abs(targetEularAngleY - transform.rotation.eulerAngles.y) / restRotateSpeed*standStillSpeed;
		// Each frame covers the fraction timePassed/rotateTImeNeed of the remaining gap, so the
		// turn slows as it closes; Quaternion.Lerp clamps t at 1.
		transform.rotation = Quaternion.Lerp(transform.rotation, 
		                                     Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, 
		                                                                  targetEularAngleY, 0)), 
		                                     timePassed / rotateTImeNeed);

		// The end of the idle clip leads into the first attack.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState) {
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				toStateAttack();
			}
		}
	}

	/// <summary>
	/// Turns the same way as standStillLogic, with the X angle held at bodyAngleX, while stepping
	/// toward negative X.
	/// </summary>
	private void moveLeftLogic(float timePassed){
		//朝向转向
		Vector3 toPoint=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion d=DalmebexMathTools.Static.getQuaternion(toPoint-transform.position);
		float targetEularAngleY=d.eulerAngles.y;
		float rotateTImeNeed = Mathf.Abs(targetEularAngleY - transform.rotation.eulerAngles.y) / restRotateSpeed;
		transform.rotation = Quaternion.Lerp(transform.rotation, 
		                                     Quaternion.Euler(new Vector3(bodyAngleX,targetEularAngleY, 0)), 
		                                     timePassed / rotateTImeNeed);
		Vector3 posChange =new Vector3 (-1, 0, 0) * moveSpeed * timePassed;

		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState) {
			float aniNormalTime=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(aniNormalTime >= 1.0f){
				// The end of the move clip leads to an attack, not back to idle.
				toStateAttack();
			}else if(aniNormalTime >=moveAniEffectMin && aniNormalTime <=moveAniEffectMax){
				transform.position += posChange;		
			}
		}

		// Keeps the enemy roadDis inside the left edge, which is tighter than the clamp in Update.
		if (transform.position.x < playerManagerScript.getRoadScopeMin () + roadDis) {
			transform.position = new Vector3 (playerManagerScript.getRoadScopeMin () + roadDis, transform.position.y, transform.position.z);
		}
	}

	/// <summary>
	/// Mirror of moveLeftLogic: steps toward positive X and is held roadDis inside the right edge.
	/// </summary>
	private void moveRightLogic(float timePassed){
		//朝向转向
		Vector3 toPoint=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion d=DalmebexMathTools.Static.getQuaternion(toPoint-transform.position);
		float targetEularAngleY=d.eulerAngles.y;
		float rotateTImeNeed = Mathf.Abs(targetEularAngleY - transform.rotation.eulerAngles.y) / restRotateSpeed;
		transform.rotation = Quaternion.Lerp(transform.rotation, 
		                                     Quaternion.Euler(new Vector3(bodyAngleX,targetEularAngleY, 0)), 
		                                     timePassed / rotateTImeNeed);
		Vector3 posChange =new Vector3 (1, 0, 0) * moveSpeed * timePassed;
		
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_moveState) {
			float aniNormalTime=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(aniNormalTime >= 1.0f){
				toStateAttack();
			}else if(aniNormalTime >=moveAniEffectMin && aniNormalTime <=moveAniEffectMax){
				transform.position += posChange;
			}
		}
		
		// Right-edge counterpart of the left margin clamp.
		if (transform.position.x > playerManagerScript.getRoadScopeMax ()-roadDis) {
			transform.position = new Vector3 (playerManagerScript.getRoadScopeMax () - roadDis, transform.position.y, transform.position.z);
		}
	}

	private void toStateAttack(){
		currentState=STATE_ATTACK;
		animator.Play (ani_attackState);
	}

	/// <summary>
	/// Leaving debut starts the idle clip in the tilt-and-turn state.
	/// </summary>
	private void debutLogic(float timePassed){
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_debutState) {
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				toStateCheckBodyAngleX();
			}
		}
	}

	/// <summary>
	/// Plays the same idle clip and speed as toStateCheckBodyAngleX; only the per-frame logic that
	/// follows differs.
	/// </summary>
	private void toStateStandStill(){
		currentState=STATE_STAND_STILL;
		animator.Play(ani_idleState);
		animator.SetFloat ("idleSpeed",standStillSpeed);
	}

	private void toStateCheckBodyAngleX(){
		currentState=STATE_CHECK_BODY_ANGLE_X;
		animator.Play(ani_idleState);
		animator.SetFloat ("idleSpeed",standStillSpeed);
	}

	private void standStillLogic(float timePassed){
		//朝向转向
		Vector3 toPoint=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion d=DalmebexMathTools.Static.getQuaternion(toPoint-transform.position);
		float targetEularAngleY=d.eulerAngles.y;
		float rotateTImeNeed = Mathf.Abs(targetEularAngleY - transform.rotation.eulerAngles.y) / restRotateSpeed;
		transform.rotation = Quaternion.Lerp(transform.rotation, 
		                                     Quaternion.Euler(new Vector3(bodyAngleX,targetEularAngleY, 0)), 
		                                     timePassed / rotateTImeNeed);

		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_idleState) {
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f){
				// The end of the idle clip picks a random direction.
				toRandomMove();
			}
		}
	}

	private void toRandomMove(){
		// Sets the move clip speed before either move state plays it.
		animator.SetFloat ("moveSpeed",aniMoveSpeed);
		// Float range 0 to 100; below 50 moves right and otherwise left, so the odds are about
		// even.
		float randomValue=Random.Range(0f, 100f);
		if(randomValue<50.0f){
			toStateMoveRight();
		}else{
			toStateMoveLeft();
		}
	}

	private void toStateMoveRight(){
		currentState=STATE_MOVE_RIGHT;
		animator.Play(ani_moveState);
	}

	private void toStateMoveLeft(){
		currentState=STATE_MOVE_LEFT;
		animator.Play(ani_moveState);
	}


	/// <summary>
	/// The isDead guard makes repeated bullet hits, skill hits or a forced death count only one
	/// kill.
	/// </summary>
	private void toStateDead(){
		if (isDead) {
			return;
		}
		playerManagerScript.Static.receiveMessagePlayerKillSmallBoss(heroId);

		// SendMessage goes only to a bullet that still exists and is active.
		if (bulletCreater1!=null&&bulletCreater1.activeSelf==true) {
			bulletCreater1.SendMessage("toStateDead");
		}
		isDead = true;
		currentState = STATE_DEAD;
		// Drops the X tilt so the death clip plays level, and keeps the Y facing.
		transform.rotation=Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));
		animator.Play(ani_deadState);
		// Detaching keeps the world position, so the corpse no longer follows its former parent.
		transform.parent=null;
		GamePassManager.Static.toKillOneEnemy();
	}
	
	private void toCreaterEffectHit(Collider other){
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}
	
	private void toCreaterEffectDead(Collider other){
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}

	/// <summary>
	/// Skill damage with no collider; while alive it flashes only if no flash is pending, and at
	/// death it always flashes before entering the dead state.
	/// </summary>
	public void toBigSkillHurt(float valueP){
		if (isDead) {
			return;
		}
		toHurt (valueP);
		if (currentHp > 0) {
			if(!isBeAttack){
				isBeAttack=true;
				Transform body=transform.GetChild(0);
				body.GetComponent <Renderer>().material.color=material_beAttack_Color;
				body.GetComponent <Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				
				Invoke("changeShader",0.05f);
			}
		}else{
			Transform body=transform.GetChild(0);
			body.GetComponent <Renderer>().material.color=material_beAttack_Color;
			body.GetComponent <Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			
			Invoke("changeShader",0.05f);
			
			toStateDead();
		}
	}

	/// <summary>
	/// Health at or below zero hides the boss bar; otherwise the bar gets the fraction left, for
	/// example 300/1200 = 0.25. Callers check isDead themselves.
	/// </summary>
	public void toHurt(float valueP){
		currentHp -= valueP;
		if (currentHp <= 0) {
			bossHp.SendMessage ("setIsBossShow",false);
		}else{
			bossHp.SendMessage ("setBossPercent",currentHp/totalHp);
		}

	}

	public void setHeroId(int valueP){
		heroId=valueP;
	}
	
	/// <summary>
	/// Hits during the first 70% of the debut clip are ignored entirely.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (isDead) {
			return;
		}

		if (currentState==STATE_DEBUT) {
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime<0.7f){
				return;
			}
		}

		// Tag matching is by substring, so any tag containing playerBullet counts.
		if(other.tag.Contains("playerBullet")){

			PlayerBulletColliderManager.Static.toHandleCollider(other,this.gameObject);

			// currentHp is read after the bullet handler runs, so any damage it applies decides
			// between the hit branch and the death branch.
			if(currentHp>0){

				toCreaterEffectHit(other);

				if(!isBeAttack){
					isBeAttack=true;
					Transform body=transform.GetChild(0);
					body.GetComponent <Renderer>().material.color=material_beAttack_Color;
					body.GetComponent <Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);

					Invoke("changeShader",0.05f);
				}
			}else{
				Transform body=transform.GetChild(0);
				body.GetComponent <Renderer>().material.color=material_beAttack_Color;
				body.GetComponent <Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				
				Invoke("changeShader",0.05f);

				toCreaterEffectDead(other);
				toStateDead();
			}
		}
	}

	/// <summary>
	/// Runs 0.05 s after a flash; clearing isBeAttack lets the next hit flash again.
	/// </summary>
	private void changeShader(){
		isBeAttack=false;
		Transform body=transform.GetChild(0);
		body.GetComponent <Renderer>().material.color=material_normal_Color;
		body.GetComponent <Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}

	/// <summary>
	/// The int Random.Range excludes its upper bound, so a count of 3 gives 0 to 2; with an empty
	/// list the index is 0 and the indexer throws.
	/// </summary>
	private void toAttack2 () {
		//随机选择一个子弹
		int index = Random.Range (0, ownBulletIndexList.Count);

		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet (this.gameObject, bulletCreateVec1, ownBulletIndexList [index], attackValue1, 1);
	}

	/// <summary>
	/// Subtracting the full total drives health to zero or below, so toHurt hides the boss bar;
	/// death then follows with no flash or effect.
	/// </summary>
	public void toForceDead () {
		if (!isDead) {
			toHurt (totalHp);
			toStateDead ();
		}
		
	}

	//load data from xml
	public void loadLevelIni (int level) {
		// Floats are parsed with the invariant culture, so the row must use '.' as its decimal
		// point.
		string part = GameEnemyIniManager.Static.getLevelEnemy("s090", level);
		string[] ini=part.Split(',');
		totalHp=float.Parse(ini[INI_HP], CultureInfo.InvariantCulture);
		currentHp=totalHp;
		attackValue1=float.Parse(ini[INI_ATTACK], CultureInfo.InvariantCulture);
		standStillSpeed=float.Parse(ini[INI_STAND_STILL_SPEED], CultureInfo.InvariantCulture);
		restRotateSpeed=float.Parse(ini[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		bodyAngleX=float.Parse(ini[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);
		moveSpeed=float.Parse(ini[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		aniMoveSpeed=float.Parse(ini[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		roadDis=float.Parse(ini[INI_ROAD_DIS], CultureInfo.InvariantCulture);
		float bulletPositionX2=float.Parse(ini[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float bulletPositionY2=float.Parse(ini[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float bulletPositionZ2=float.Parse(ini[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1 = new Vector3 (bulletPositionX2, bulletPositionY2, bulletPositionZ2);

		// With a count of 2, the names come from ini[12] and ini[13], so the row needs at least 14
		// fields.
		int bulletTypeCount=int.Parse(ini[INI_BULLET_TYPE_COUNT]);


		// A new list replaces any earlier one, so reloading does not stack bullet types.
		ownBulletIndexList=new List<int>();
		for(int i=0;i<bulletTypeCount;i++){
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(ini[INI_BULLET_TYPE_COUNT+1+i]));
		}
	}

	public void setBossHp(GameObject obj){
		bossHp = obj;
	}
}
