/*
 * Runs an enemy through a frame-driven state machine. It plays a debut animation, then an idle
 * phase that tilts and turns the body toward the middle player, then loops through attack, stand
 * still and a random left or right move. On death it plays a dead animation and then destroys the
 * object. currentState picks which per-frame method runs, and most transitions fire when the
 * current Animator state reaches normalizedTime 1. loadLevelIni fills the stats, speeds and bullet
 * list, and setBossHp supplies the health bar object; damage arrives through OnTriggerEnter,
 * toBigSkillHurt or toForceDead. Damage briefly flashes the first child's material, and reaching
 * zero HP triggers the one-time death notifications.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class enemy010LogicB : MonoBehaviour {

	//占用的五行属性,1代表金
	public const int ownFiveElement = 1;
		
	/// <summary>
	/// Window of normalized move-clip time in which position advances; with 0 to 1 the enemy moves
	/// for the whole clip until it ends.
	/// </summary>
	float moveAniEffectMax = 1f;
	float moveAniEffectMin = 0;

	//逻辑状态值
	//状态：等待进入（动画状态）
	private const int STATE_WAIT_FOR = 0;
	//状态：进入（动画状态）
	private const int STATE_DEBUT = 1;
	//状态，攻击(动画状态)
	private const int STATE_ATTACK = 2;
	//向左移动
	private const int STATE_MOVE_LEFT = 3;
	//向右移动
	private const int STATE_MOVE_RIGHT = 4;
	//状态，站立不动(动画状态)
	private const int STATE_STAND_STILL = 5;
	//被摧毁状态（动画状态）
	private const int STATE_DEAD = 20;
	//状体，被回收（动画状态）
	private const int STATE_RECYCLE = 30;
	//状态，检查身体的倾斜
	private const int STATE_CHECK_BODY_ANGLE_X = 60;

	//动画状态
	int ani_debutState = Animator.StringToHash("debut");
	/// <summary>
	/// These hashes, with the debut hash above, are compared against shortNameHash, so they must
	/// match the Animator state names exactly; the attack state used is "attack2".
	/// </summary>
	int ani_waitForState = Animator.StringToHash("waitFor");
	int ani_idleState = Animator.StringToHash("idle");
	int ani_moveState = Animator.StringToHash("move");
	int ani_attackState = Animator.StringToHash("attack2");
	int ani_deadState = Animator.StringToHash("dead");

	/// <summary>
	/// Field indices into the comma-separated row parsed by loadLevelIni; index 11 holds a bullet
	/// count, and that many bullet names follow from index 12, e.g. a count of 2 reads names at 12
	/// and 13.
	/// </summary>
	private const int INI_HP = 0;
	private const int INI_ATTACK = 1;
	private const int INI_STAND_STILL_SPEED = 2;
	//转身的速度
	private const int INI_REST_ROTATE_SPEED = 3;
	private const int INI_BODY_ANGLE_X = 4;
	private const int INI_MOVE_SPEED = 5;
	private const int INI_ANI_MOVE_SPEED = 6;
	private const int INI_ROAD_DIS = 7;
	private const int INI_BULLET_POSITION_X = 8;
	private const int INI_BULLET_POSITION_Y = 9;
	private const int INI_BULLET_POSITION_Z = 10;
	private const int INI_BULLET_TYPE_COUNT = 11;
	//当前状态值
	private int currentState;
	/// <summary>
	/// currentHp starts equal to totalHp and may go below zero; totalHp is used for the health bar
	/// percentage and by toForceDead.
	/// </summary>
	private float currentHp;
	private float totalHp;
	private Animator animator;

	//转身的速度
	public float restRotateSpeed;

	//身体面向前方的倾斜角度
	public float bodyAngleX;

	//移动速度
	private float moveSpeed;
	/// <summary>
	/// Sent to the Animator "moveSpeed" parameter, so it sets clip playback rate and thus move
	/// duration, while moveSpeed is world units per second along x.
	/// </summary>
	private float aniMoveSpeed;

	//距离马路边界的距离
	private float roadDis;

	//当前血量占的百分比
	private float hpRate;

	//待机速度
	private float standStillSpeed;
	//是否处于受到攻击的状态
	private bool isBeAttack;
	//死亡了
	private bool isDead;

	//-------------------------------------------------------------

	public Vector3 bulletCreateVec1;
	/// <summary>
	/// Filled by loadLevelIni; toAttack2 picks one entry at random for each bullet it creates.
	/// </summary>
	private List<int> ownBulletIndexList;
	/// <summary>
	/// Last bullet creator returned by EnemyBulletCreator, kept so toStateDead can tell it to stop.
	/// </summary>
	private GameObject bulletCreater1;
	private float attackValue1;

	//----------------- 用于改变材质的 -------------------

	private float material_normal_Brigness;
	/// <summary>
	/// Captured in initOwnShader so changeShader can restore the material after a hit flash.
	/// </summary>
	private Color material_normal_Color;

	/// <summary>
	/// The hit color equals the normal color, so the flash only changes the shader float, to 4.
	/// </summary>
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color;

	/// <summary>
	/// Reported to playerManagerScript when this enemy dies.
	/// </summary>
	private int heroId;
	private GameObject bossHp;

	void Start(){

		isBeAttack = false;
		isDead = false;

		// Must be assigned before toStateDebut, which calls animator.Play.
		animator = this.gameObject.GetComponent<Animator>();

		toStateDebut ();
		initOwnShader ();
	}

	//记录材质的原始数值
	private void initOwnShader(){

		// Only child 0's renderer is used; reading Renderer.material gives this renderer its own
		// material instance, so the flash does not affect other enemies.
		Transform Obj = transform.GetChild(0);
		material_normal_Color = Obj.GetComponent<Renderer>().material.color;
		material_normal_Brigness = Obj.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");

		material_beAttack_Color = material_normal_Color;
		material_beAttack_Brigness = 4f;
	}

	//等待进入
	private void toStateWaitFor(){
		currentState = STATE_WAIT_FOR;
		animator.Play (ani_waitForState);
	}

	//进入
	private void toStateDebut(){
		currentState = STATE_DEBUT;
		animator.Play (ani_debutState);
	}

	void Update(){
		
		// While the game is not playing, neither state logic nor the road clamp runs.
		if (GameStateManager.Static.getIsGamePlaying() == false) {
			return;
		}

		// State logic runs before the clamp, so any movement made this frame is clamped in the
		// same frame.
		runGameLogic (Time.deltaTime);

		//限制移动范围
		if (transform.position.x < playerManagerScript.getRoadScopeMin()) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin(),
				transform.position.y,transform.position.z);
		}
		// Keeps x within the road scope; the move states apply a tighter bound shrunk by roadDis.
		if (transform.position.x > playerManagerScript.getRoadScopeMax()) {
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax(),
				transform.position.y,transform.position.z);
		}
	}

	//run the logic by the logic state
	private void runGameLogic(float timePassed){

		// No logic runs on a frame with zero elapsed time, for example when Time.timeScale is 0.
		if (timePassed == 0) {
			return;
		}

		// WAIT_FOR and RECYCLE have no per-frame logic, so an enemy in those states stays still.
		switch (this.currentState) {

		case STATE_WAIT_FOR:
			break;

		//开始状态
		case STATE_DEBUT:
			debutLogic (timePassed);
			break;
		case STATE_CHECK_BODY_ANGLE_X:
			checkBodyAngleXLogic (timePassed);
			break;

		//攻击角色
		case STATE_ATTACK:
			attackLogic (timePassed);
			break;

		//左移
		case STATE_MOVE_LEFT:
			moveLeftLogic (timePassed);
			break;
		//右移
		case STATE_MOVE_RIGHT:
			moveRightLogic (timePassed);
			break;
		
		//待机
		case STATE_STAND_STILL:
			standStillLogic (timePassed);
			break;

		//死亡
		case STATE_DEAD:
			deadLogic (timePassed);
			break;
		
		//close the state
		case STATE_RECYCLE:
			break;

		default:
			break;

		}//end to sitch the current state
	}

	//死亡动画后，被摧毁
	private void deadLogic(float timePassed){

		// The hash check stops the method from reading the previous clip's normalizedTime on the
		// frame the dead clip was requested.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == (ani_deadState)) {

			//这里注意正常化的时间，表示的是但前动画状态播放完毕的时间
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f) {

				// A normalizedTime of 1 means the dead clip has played once through.
				Destroy(this.gameObject);
			}
		}
	}

	//攻击动画结束后，回到待机
	private void attackLogic(float timePassed){
		
		// After one full attack clip, the enemy goes to stand still.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == ani_attackState) {

			//这里注意正常化的时间，表示的是但前动画状态播放完毕的时间
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f) {

				toStateStandStill ();
			}//animation is over
		}
	}
		

	//开始时，可以转身，让身体先转过来
	private void checkBodyAngleXLogic(float timePassed){

		//修改身体的倾斜角度,判断当前动画播放度，角度的插值
		float angle1 = bodyAngleX * animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		// The tilt grows with idle progress: for a bodyAngleX of 20, the tilt is 10 degrees at
		// normalizedTime 0.5 and the full 20 at 1, while y and z are kept.
		transform.rotation = Quaternion.Euler (new Vector3 (angle1,transform.eulerAngles.y,transform.eulerAngles.z));

		//使用设置的数值修改旋转时间
		Vector3 playerCenterPos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();
		Vector3 dir = playerCenterPos - transform.position;
		// The target yaw is taken from the direction toward the middle player's current position.
		Quaternion qu1= DalmebexMathTools.Static.getQuaternion (dir);
		float toAngleY1 = qu1.eulerAngles.y;

		float angleY = Mathf.Abs(toAngleY1 - transform.rotation.eulerAngles.y);

		//旋转的时间。修改值则会修改boss看到玩家的速度
		float timePassed1 = angleY / restRotateSpeed * standStillSpeed;

		// The Lerp factor is frame time over turn time. For angleY 90, restRotateSpeed 180 and
		// standStillSpeed 1, the turn time is 0.5 s, so a 1/60 s frame moves about 3.3% of the
		// remaining rotation. A larger standStillSpeed slows the turn in this state only.
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3 (transform.rotation.eulerAngles.x, toAngleY1, 0f)), timePassed / timePassed1);

		// After one idle clip, this state goes straight to attack rather than to a random move.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == (ani_idleState)) {

			//这里注意正常化的时间，表示的是但前动画状态播放完毕的时间
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f) {

				toStateAttack ();
			}//animation is over
		}//animation
	}

	//向左侧移动
	private void moveLeftLogic(float timePassed){

		//使用设置的数值修改旋转时间
		Vector3 playerCenterPos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();
		Vector3 dir = playerCenterPos - transform.position;
		Quaternion qu1= DalmebexMathTools.Static.getQuaternion (dir);
		float toAngleY1 = qu1.eulerAngles.y;


		// Quaternion.Lerp clamps its factor to 0..1, so a small remaining angle snaps straight to
		// the target yaw.
		float angleY = Mathf.Abs(toAngleY1 - transform.rotation.eulerAngles.y);

		//旋转的时间
		//修改值则会修改boss看到玩家的速度
		float timePassed1 = angleY / restRotateSpeed;

		//原来的旋转角度。新的写法
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3 (bodyAngleX, toAngleY1, 0f)), timePassed / timePassed1);

		//具有移动特性的位置
		Vector3 postion1 = new Vector3 (-1f, 0f, 0f) * moveSpeed * timePassed;

		// Position changes only while the move clip plays, and the clip's end switches to attack.
		// Each move therefore lasts one clip length; for moveSpeed 3 and a 0.02 s frame, the enemy
		// shifts 0.06 units left.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == (ani_moveState)) {

			//这里注意正常化的时间，表示的是但前动画状态播放完毕的时间
			float normalizedTIme1 = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if (normalizedTIme1 >= 1f) {

				toStateAttack ();
			}else if (normalizedTIme1 >= moveAniEffectMin && normalizedTIme1 <= moveAniEffectMax) {

				transform.position += postion1;
			}//animation is over
		}


		//限制移动范围
		if (transform.position.x < playerManagerScript.getRoadScopeMin() + roadDis) {
			// Left bound tightened by roadDis: for a scope minimum of -5 and a roadDis of 1.5, x
			// stops at -3.5.
			transform.position = new Vector3(playerManagerScript.getRoadScopeMin() + roadDis,
				transform.position.y,transform.position.z);
		}
	}//end move left


	//向右侧移动
	private void moveRightLogic(float timePassed){

		//使用设置的数值修改旋转时间
		Vector3 playerCenterPos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();
		Vector3 dir = playerCenterPos - transform.position;
		Quaternion qu1= DalmebexMathTools.Static.getQuaternion (dir);
		float toAngleY1 = qu1.eulerAngles.y;


		float angleY = Mathf.Abs(toAngleY1 - transform.rotation.eulerAngles.y);

		//旋转的时间
		//修改值则会修改boss看到玩家的速度
		float timePassed1 = angleY / restRotateSpeed;

		//原来的旋转角度。新的写法
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3 (bodyAngleX, toAngleY1, 0f)), timePassed / timePassed1);
		//具有移动特性的位置
		Vector3 postion1 = new Vector3 (1f, 0f, 0f) * moveSpeed * timePassed;

		// Mirrors moveLeftLogic: same turning and same clip gating, but moving toward +x.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == (ani_moveState)) {

			//这里注意正常化的时间，表示的是但前动画状态播放完毕的时间
			float normalizedTIme1 = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if (normalizedTIme1 >= 1f) {

				toStateAttack ();
			}else if(normalizedTIme1 >= moveAniEffectMin && normalizedTIme1 <= moveAniEffectMax){

				transform.position += postion1;
			}//animation is over
		}


		//限制移动范围
		if (transform.position.x > playerManagerScript.getRoadScopeMax() - roadDis) {
			// Right bound tightened by roadDis, the mirror of the left clamp.
			transform.position = new Vector3(playerManagerScript.getRoadScopeMax() - roadDis,
				transform.position.y,transform.position.z);
		}
	}//end move right


	/// <summary>
	/// Only sets the state and plays the clip; attackLogic moves to stand still when the clip
	/// finishes.
	/// </summary>
	private void toStateAttack(){

		//修改状态
		currentState = STATE_ATTACK;

		//播放动画
		animator.Play(ani_attackState);
	}

	//debut changed to idle
	private void debutLogic(float timePassed){

		// After the debut clip plays through, control passes to the tilt-and-turn idle phase.
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == (ani_debutState)) {

			//这里注意正常化的时间，表示的是但前动画状态播放完毕的时间
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f) {

				toStateCheckBodyAngleX ();
			}
		}

	}

	/// <summary>
	/// The Animator "idleSpeed" parameter scales idle playback, so a larger standStillSpeed ends
	/// the stand-still phase sooner.
	/// </summary>
	private void toStateStandStill(){
		currentState = STATE_STAND_STILL;

		animator.Play (ani_idleState);
		animator.SetFloat("idleSpeed",standStillSpeed);
	}

	/// <summary>
	/// Plays the same idle clip as stand still, but checkBodyAngleXLogic leads to attack instead of
	/// to a random move.
	/// </summary>
	private void toStateCheckBodyAngleX(){
		this.currentState = STATE_CHECK_BODY_ANGLE_X;
		animator.Play (ani_idleState);
		animator.SetFloat("idleSpeed",standStillSpeed);
	}

	//原来用于动画播放结束后，原地待机逻辑
	private void standStillLogic(float timePassed){


		//使用设置的数值修改旋转时间
		Vector3 playerCenterPos = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition ();
		Vector3 dir = playerCenterPos - transform.position;
		Quaternion qu1= DalmebexMathTools.Static.getQuaternion (dir);
		float toAngleY1 = qu1.eulerAngles.y;


		float angleY = Mathf.Abs(toAngleY1 - transform.rotation.eulerAngles.y);

		//旋转的时间
		//修改值则会修改boss看到玩家的速度
		float timePassed1 = angleY / restRotateSpeed;

		//原来的旋转角度。新的写法
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3 (bodyAngleX, toAngleY1, 0f)), timePassed / timePassed1);

		//播放动画完成后,play animation
		if (animator.GetCurrentAnimatorStateInfo(0).shortNameHash == (ani_idleState)) {

			//这里注意正常化的时间，表示的是但前动画状态播放完毕的时间
			if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f) {

				// Once the idle clip finishes, the enemy sets the move animation speed and picks a
				// direction.
				toRandomMove();
			}//animation is over
		}
	}//end to standStillLogic

	//随机移动
	private void toRandomMove(){

		//1 速度
		animator.SetFloat("moveSpeed",aniMoveSpeed);

		//2 move
		//随机状态
		float ranValue1 = Random.Range (0f, 100f);
		// A float in 0..100 gives an even split: values below 50 go right and the rest go left.
		if (ranValue1 < 50f) {

			toStateMoveRight ();
		} else {
			
			toStateMoveLeft ();
		}//end to sitch the random value
	}//end to toRandomMove

	//向右移动
	private void toStateMoveRight(){

		// Both move states share the move clip; only currentState decides the direction.
		currentState = STATE_MOVE_RIGHT;
		animator.Play (ani_moveState);

	}

	//向左移动
	private void toStateMoveLeft(){

		currentState = STATE_MOVE_LEFT;
		animator.Play (ani_moveState);
	}

	//死亡状态,被摧毁了~
	private void toStateDead(){

		//the boss can killed one time
		if (isDead == true) {
			// Ensures the kill message, bullet-creator shutdown and pass-manager count happen
			// once, even if several hits land at zero HP.
			return;
		}
			
		playerManagerScript.Static.receiveMessagePlayerKillSmallBoss(heroId);

		//子弹的创建者，也需要销毁，避免持续创建子弹在屏幕上
		if (bulletCreater1 != null && bulletCreater1.activeSelf == true) {

			// Tells the active bullet creator to stop so bullets do not keep appearing after
			// death.
			bulletCreater1.SendMessage ("toStateDead");

		}

		//set the boss is dead = true
		isDead = true;

		//change the state
		this.currentState = STATE_DEAD;


		//keep only the rotation of the y axis
		transform.rotation = Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0f));

		//the animation when to dead
		animator.Play (ani_deadState);

		//sperate from the parent transform,otherwise the parent transform control the current transform
		transform.parent = null;

		//combo and pass game logic
		GamePassManager.Static.toKillOneEnemy();

	}//end to state dead


	//create the effect of hit
	private void toCreaterEffectHit(Collider other){

		// The hit effect spawns at the colliding object's position, not at this enemy's position.
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}

	//create the effect of smite
	private void toCreaterEffectDead(Collider other){

		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}

	public void toBigSkillHurt(float valueP){

		// Lets skill damage bypass collisions while still ignoring an enemy that is already dead.
		if (isDead == true) {

			return;
		}//end to if the big boss is dead

		toHurt(valueP);

		//打击效果，可以重写~ 使用“受到攻击状态”来改变悬浮的material
		if (currentHp > 0) {

			// isBeAttack stops flashes from overlapping; further hits within the 0.05 s window
			// skip the flash until changeShader clears the flag.
			if (isBeAttack == false) {

				isBeAttack = true;

				Transform Obj = transform.GetChild(0);
				Obj.GetComponent<Renderer>().material.color = material_beAttack_Color;

				Obj.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);

				Invoke("changeShader",0.05f);
			}
		}//hp sub

		else {

			// The killing hit flashes regardless of isBeAttack before the death state starts.
			Transform Obj = transform.GetChild(0);
			Obj.GetComponent<Renderer>().material.color = material_beAttack_Color;

			Obj.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);

			Invoke ("changeShader", 0.05f);
			//死亡
			toStateDead ();
		}//body no hp


	}//end to is big skill hurt

	//角色打击怪物后，怪物掉血
	public void toHurt(float valueP){

		// Updates the health bar: for 300 of 1000 HP left, 0.3 is sent; at zero or below, the bar
		// is hidden instead.
		currentHp -= valueP;

		if (currentHp <= 0) {
			bossHp.SendMessage ("setIsBossShow",false);
		}else{
			bossHp.SendMessage ("setBossPercent",currentHp/totalHp);

		}


	}//end to the role hurt boss

	public void setHeroId(int valueP){

		heroId = valueP;
	}

	//碰撞掉血，角色的导弹击中怪物
	void OnTriggerEnter(Collider other){

		// Hits on a dead enemy are ignored, including bullets still in flight during the dead
		// clip.
		if (isDead == true) {
			return;
		}

		//出场时，属于无敌状态或尽量不受攻击
		if (this.currentState == STATE_DEBUT) {

			//进场的动画会持续一段时间
			float playTimeAni = animator.GetCurrentAnimatorStateInfo(0).normalizedTime;

			// Bullets are ignored during the first 48% of the debut clip; later in the debut they
			// deal damage.
			if (playTimeAni < 0.48f) {
				//无敌状态
				return;
			}

		}//无敌状态

		// Matches any tag containing the substring, so several bullet tag variants all count as
		// hits.
		if (other.tag.Contains("playerBullet")) {

			//销毁碰撞体
			PlayerBulletColliderManager.Static.toHandleCollider(other,this.gameObject);

			//打击效果，可以重写~ 使用“受到攻击状态”来改变悬浮的material
			if (currentHp > 0) {

				//击中目标，创建击中效果
				toCreaterEffectHit(other);

				// Only starts a flash if none is active; the 0.05 s Invoke ends it.
				if (isBeAttack == false) {
					
					isBeAttack = true;

					Transform Obj = transform.GetChild(0);
					Obj.GetComponent<Renderer>().material.color = material_beAttack_Color;

					Obj.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);

					Invoke("changeShader",0.05f);
				}
			}//hp sub

			else {

				// The killing bullet flashes the material, spawns the smite effect and starts the
				// death state.
				Transform Obj = transform.GetChild(0);
				Obj.GetComponent<Renderer>().material.color = material_beAttack_Color;

				Obj.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);

				Invoke ("changeShader", 0.05f);
				toCreaterEffectDead(other);
				//死亡
				toStateDead ();
			}//body no hp

		}//角色的子弹
	}//角色的子弹销毁我

	//change the shader of the object
	private void changeShader(){
		
		//关闭受到攻击的状态
		isBeAttack = false;

		//process boss gameobject
		Transform Obj = transform.GetChild(0);
		// Restores the values captured by initOwnShader.
		Obj.GetComponent<Renderer>().material.color = material_normal_Color;
		Obj.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}

	//for Delegate for attack on fight.
	private void toAttack2() {

		// The integer form of Random.Range excludes the maximum, so the index runs from 0 to Count
		// minus 1.
		int randIndex1 = Random.Range (0,ownBulletIndexList.Count);

		// Keeps the returned creator so death can shut it down.
		bulletCreater1 = EnemyBulletCreator.Static.toCreateBullet(this.gameObject,
			bulletCreateVec1,ownBulletIndexList [randIndex1],attackValue1,1);


	}//end to attack2

	public void toForceDead(){

		if (isDead == false) {
			// Deals totalHp as damage, which drives HP to zero or below and hides the bar, then
			// dies without hit or smite effects.
			toHurt (totalHp);
			toStateDead();
		}
	}

	//--------------------------load data from ini file----------------------------

	public void loadLevelIni(int level){

		// Fetches the enemy's data row for the given level as one comma-separated string.
		string iniData = GameEnemyIniManager.Static.getLevelEnemy("s010",level);
		string[] temArray = iniData.Split(',');

		// InvariantCulture makes the dot the decimal separator whatever the device locale.
		totalHp = float.Parse(temArray [INI_HP], CultureInfo.InvariantCulture);
		currentHp = totalHp;

		attackValue1 = float.Parse (temArray [INI_ATTACK], CultureInfo.InvariantCulture);
		standStillSpeed = float.Parse (temArray [INI_STAND_STILL_SPEED], CultureInfo.InvariantCulture);

		restRotateSpeed = float.Parse (temArray [INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		bodyAngleX = float.Parse(temArray [INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);

		moveSpeed = float.Parse (temArray[INI_MOVE_SPEED], CultureInfo.InvariantCulture);
		aniMoveSpeed = float.Parse (temArray [INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);
		roadDis = float.Parse (temArray [INI_ROAD_DIS], CultureInfo.InvariantCulture);


		float x1 = float.Parse (temArray [INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float y1 = float.Parse (temArray [INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float z1 = float.Parse (temArray [INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);

		bulletCreateVec1 = new Vector3 (x1, y1, z1);


		int count1 = int.Parse (temArray [INI_BULLET_TYPE_COUNT]);

		ownBulletIndexList = new List<int> ();
		for (int i = 0; i < count1; i++) {

			// Each bullet name from index 12 onward is turned into a bullet index by
			// GameBulletManager.
			ownBulletIndexList.Add (GameBulletManager.Static.getBulletIndex (temArray [12 + i]));
		}//end to for

	}//end to load level data
	
	/// <summary>
	/// The object given here receives the setBossPercent and setIsBossShow messages from toHurt.
	/// </summary>
	public void setBossHp(GameObject obj){
		this.bossHp = obj;
	}

}//end to boss
