/*
 * Drives one enemy through an animation-timed state machine, from its entrance to its death.
 * Update runs runGameLogic each frame while the game is playing. The flow is debut, then the idle
 * turn-and-tilt step, then attack, then stand still, then a random move left or right, and back to
 * attack. loadLevelIni must fill the level parameters and setBossHp must supply the HP bar before
 * the first hit lands. Hits flash the first child's material for 0.05 s. When HP reaches zero,
 * toStateDead plays the dead clip, and deadLogic destroys the object once that clip finishes.
 */
using UnityEngine;
using System.Collections.Generic;//使用泛型，用于加载关卡ini
using System.Globalization;

public class enemy160LogicB : MonoBehaviour {
	public const int ownFiveElement=3;
	//开放给子类使用的常量
	//逻辑状态常量
	private const int STATE_WAIT_FOR = 0;//等待
	/// <summary>
	/// The values only need to be distinct; runGameLogic switches on them, and
	/// STATE_CHECK_BODY_ANGLE_X runs between debut and the first attack.
	/// </summary>
	private const int STATE_DEBUT = 1;//出场
	private const int STATE_ATTACK = 2;//进攻
	private const int STATE_MOVE_LEFT = 3;//左移
	private const int STATE_MOVE_RIGHT = 4;//右移
	private const int STATE_STAND_STILL=5;//站立不动
	private const int STATE_DEAD = 20;
	private const int STATE_RECYCLE = 30;//回收
	private const int STATE_CHECK_BODY_ANGLE_X=60;//出场后矫正身体X角度

	//子类特殊需求可以重新进行赋值操作
	//可重写状态常量定义区----------------------
	//可重写状态常量定义区----------------------

	//牢记ini文件不要有重复

	private const int INI_HP=0;
	/// <summary>
	/// Column indexes into the comma-separated level row read by loadLevelIni; the bullet keys
	/// start at column 12, right after INI_BULLET_TYPE_COUNT.
	/// </summary>
	private const int INI_ATTACK=1;
	private const int INI_STAND_STILL_SPEED=2;
	private const int INI_REST_ROTATE_SPEED=3;
	private const int INI_BODY_ANGLE_X=4;
	private const int INI_MOVE_SPEED=5;
	private const int INI_ANI_MOVE_SPEED=6;
	private const int INI_ROAD_DIS=7;
	private const int INI_BULLET_POSITION_X=8;
	private const int INI_BULLET_POSITION_Y=9;
	private const int INI_BULLET_POSITION_Z=10;
	private const int INI_BULLET_TYPE_COUNT=11;
	//可调整关卡配置Data常量----------------------
	//可调整关卡配置Data常量----------------------

	//子类特殊需求可以重新进行赋值操作
	//可重写动画名称常量---------------------------
	private int ani_debutState= Animator.StringToHash("debut");
	/// <summary>
	/// Animator state hashes are computed once. They are used both to Play a state and to check
	/// shortNameHash, so they must match the Animator's state names.
	/// </summary>
	private int ani_waitForState=Animator.StringToHash("waitFor");
	private int ani_idleState=Animator.StringToHash("idle");
	private int ani_moveState=Animator.StringToHash("move");
	private int ani_attackState=Animator.StringToHash("attack2");
	private int ani_deadState=Animator.StringToHash("dead");
	//可重写动画名称常量---------------------------

	//子类特殊需求可以重新进行赋值操作
	//动画节点可重写-------------------
	public float restRotateSpeed;//恢复原定朝向默认速度3
	public float bodyAngleX;//身体前倾角度35
	//动画节点可重写-------------------

	//子类特殊需求可以重新进行赋值操作

	//移动参数可重写---------------------------
	private float moveSpeed;//移动速度5
	private float aniMoveSpeed;//动画的速度22
	/*在其生存时间内，动画播放至0.16部分才开始移动，0.73处停止移动*/
	private float roadDis;//距离路口的距离7
	//移动参数可重写---------------------------
	
	//子类特殊需求可以重新进行赋值操作

	//可重写动画逻辑参数------------
	private float hpRate;//生命值比，buff
	private float standStillSpeed;//idle动画会停留在0.5，然后从idle跳回move，默认3.58
	//可重写动画逻辑参数------------

	//自身其他参数
	private float moveAniEffectMin=0.16f;//移动动画播放比范围-当前默认值
	/// <summary>
	/// Window of the move clip's normalized time in which the body actually slides; outside 0.16 to
	/// 0.73 the clip plays but the position does not change.
	/// </summary>
	private float moveAniEffectMax=0.73f;
	/// <summary>
	/// Set while the hit flash is showing, so repeated hits within 0.05 s do not queue extra
	/// changeShader calls.
	/// </summary>
	private bool isBeAttack;

	//生存状态控制参数
	private bool isDead;

	//子弹攻击参数
	public Vector3 bulletCreateVec1;
	private List<int> ownBulletIndexList;
	/// <summary>
	/// Last bullet object made by toAttack2. toStateDead tells it to die if it is still active.
	/// </summary>
	private GameObject bulletCreater1;
	private float attackValue1;

	/// <summary>
	/// Passed to the player manager when this enemy dies.
	/// </summary>
	private int heroId;


	//自身逻辑参数
	private int currentState;
	private float currentHp;
	private float totalHp;
	private Animator animator;

	//特效控制参数
	private GameObject bossHp;
	private float material_normal_Brigness;
	private Color material_normal_Color;
	private float material_beAttack_Brigness;
	/// <summary>
	/// The hit flash keeps the normal colour and raises only the shader brightness, to 4.
	/// </summary>
	private Color material_beAttack_Color;
	// Use this for initialization
	void Start () 
	{
		isBeAttack = false;
		isDead=false;
		animator=gameObject.GetComponent<Animator>();

		// Entering the debut state plays the debut clip at once. initOwnShader then records the
		// normal material values that changeShader later restores.
		toStateDebut();
		initOwnShader();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}
		// The x clamp below runs after the state logic, so any movement in a frame ends inside the
		// road scope.
		runGameLogic(Time.deltaTime);
		//解决振幅浮动带来的BUG
		if(transform.position.x<playerManagerScript.getRoadScopeMin()){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMin(), transform.position.y, transform.position.z);
		}
		if(transform.position.x>playerManagerScript.getRoadScopeMax()){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMax(), transform.position.y, transform.position.z);
		}
	}

	//子类特殊需求可以通过重写方法进行新逻辑添加
	private void initOwnShader(){
		//assign normal color to material 
		Transform currentTrans=transform.GetChild(0);
		// Reading Renderer.material gives this renderer its own material instance, so the flash
		// changes only this enemy.
		material_normal_Brigness=currentTrans.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");
		material_normal_Color = currentTrans.GetComponent<Renderer>().material.color;
		material_beAttack_Brigness=4f;
		material_beAttack_Color = material_normal_Color;
	}
	private void toStateWaitFor(){
		currentState=STATE_WAIT_FOR;
		animator.Play(ani_waitForState);
	}
	private void toStateDebut(){
		currentState=STATE_DEBUT;
		animator.Play(ani_debutState);
	}
	//----基本内置方法----------
	private void runGameLogic(float timePassed){
		//时间静止不动的时候跳出
		if(timePassed==0){
			// A zero delta, as with a timeScale of 0, skips all state logic, and the rotation math
			// is never evaluated.
			return;
		}
		switch(currentState){
		case STATE_WAIT_FOR:
			// WAIT_FOR and RECYCLE have no per-frame work.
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
	//统一处理死亡逻辑---开放接口接受STATE_DEAD时机判断
	private void deadLogic(float timePassed){
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_deadState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				// Destroys the object only once the dead clip is the current state and has played
				// through at least once.
				Destroy(gameObject);
			}
		}
	}
	//统一处理进攻逻辑---开放接口接受STATE_ATTACK时机判断
	private void attackLogic(float timePassed){
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_attackState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				// A finished attack clip always leads to standing still, which in turn picks the
				// next random move.
				toStateStandStill();
			}
		}
	}
	//统一处理身体角度检查---开放接口接受STATE_CHECK_BODY_ANGLE_X时机判断
	private void checkBodyAngleXLogic(float timePassed){
		//处理身体角度
		float currBodyAngleX=bodyAngleX*animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		transform.rotation=Quaternion.Euler(new Vector3(currBodyAngleX,transform.eulerAngles.y,transform.eulerAngles.z));

		//处理方向
		Vector3 middlePlayerPosition=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion targetOtherRatation = DalmebexMathTools.Static.getQuaternion(middlePlayerPosition-transform.position);
		float targetOtherRatationY=targetOtherRatation.eulerAngles.y;
		//临时参数类型，朝向转动时间
		float tempType;
		// The lerp fraction is timePassed over an angle-based time. With a 30 degree gap,
		// restRotateSpeed 3 and standStillSpeed 3.58, tempType is 35.8, so a 0.02 s frame moves
		// about 0.06 percent toward the target. Multiplying by standStillSpeed makes this turn
		// slower than the turns in the move and stand states.
		tempType=Mathf.Abs(targetOtherRatationY-transform.rotation.eulerAngles.y)/restRotateSpeed*standStillSpeed;
		// Keeps the x tilt just set and zeroes z while turning toward the middle player.
		transform.rotation=Quaternion.Lerp(transform.rotation , Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, targetOtherRatationY, 0)) , timePassed/tempType);

		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				// The debut only hands over to attacking once the idle clip has completed.
				toStateAttack();
			}
		}
	}
	//利用参数3判断安全范围之后确定是否可以左移
	private void moveLeftLogic(float timePassed){
		//处理方向
		Vector3 middlePlayerPosition=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion targetOtherRatation = DalmebexMathTools.Static.getQuaternion(middlePlayerPosition-transform.position);
		float targetOtherRatationY=targetOtherRatation.eulerAngles.y;
		//临时参数类型，朝向转动时间
		float tempType;
		// The same angle-over-speed time as in standStillLogic, but without the standStillSpeed
		// factor, and it targets the full bodyAngleX tilt.
		tempType=Mathf.Abs(targetOtherRatationY-transform.rotation.eulerAngles.y)/restRotateSpeed;
		transform.rotation=Quaternion.Lerp(transform.rotation , Quaternion.Euler(new Vector3(bodyAngleX, targetOtherRatationY, 0)) , timePassed/tempType);
		// One frame's step. At moveSpeed 5 and a 0.02 s frame, that is 0.1 units to the left.
		Vector3 moveVec=new Vector3(-1,0,0)*moveSpeed*timePassed;
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			float aniNtime=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(aniNtime>=1){
				// The end of the move clip triggers an attack, whether or not the enemy reached
				// the edge limit.
				toStateAttack();
			}else if(aniNtime>=moveAniEffectMin&&aniNtime<=moveAniEffectMax){
				transform.position+=moveVec;
			}
		}
		
		// Keeps the enemy roadDis inside the left road limit. With a minimum of -10 and roadDis 7,
		// x never drops below -3.
		if(transform.position.x<playerManagerScript.getRoadScopeMin()+roadDis){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMin()+roadDis, transform.position.y, transform.position.z);
		}
	}
	//利用参数4判断安全范围之后确定是否可以右移
	private void moveRightLogic(float timePassed){
		//处理方向
		Vector3 middlePlayerPosition=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion targetOtherRatation = DalmebexMathTools.Static.getQuaternion(middlePlayerPosition-transform.position);
		float targetOtherRatationY=targetOtherRatation.eulerAngles.y;
		//临时参数类型，朝向转动时间
		float tempType;
		tempType=Mathf.Abs(targetOtherRatationY-transform.rotation.eulerAngles.y)/restRotateSpeed;
		transform.rotation=Quaternion.Lerp(transform.rotation , Quaternion.Euler(new Vector3(bodyAngleX, targetOtherRatationY, 0)) , timePassed/tempType);
		
		Vector3 moveVec=new Vector3(1,0,0)*moveSpeed*timePassed;
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			float aniNtime=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if(aniNtime>=1){
				toStateAttack();
			}else if(aniNtime>=moveAniEffectMin&&aniNtime<=moveAniEffectMax){
				transform.position+=moveVec;
			}
		}
		
		// Mirror of the left limit. With a maximum of 10 and roadDis 7, x stays at or below 3.
		if(transform.position.x>playerManagerScript.getRoadScopeMax()-roadDis){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMax()-roadDis, transform.position.y, transform.position.z);
		}
	}
	private void toStateAttack(){
		currentState=STATE_ATTACK;
		animator.Play(ani_attackState);
	}
	//统一处理出场逻辑---开放接口接受STATE_DEBUT时机判断
	private void debutLogic(float timePassed){
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_debutState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				// Entering the check state also starts the idle clip, whose completion that state
				// waits for.
				toStateCheckBodyAngleX();
			}
		}
	}
	//统一处理站立不动逻辑---开放接口接受STATE_STAND_STILL时机判断，加入空闲时间
	//参数3：动画跳入idle时那个瞬间的idle播放速度值

	//子类特殊需求可以通过重写方法进行新逻辑添加
	private void toStateStandStill(){
		currentState=STATE_STAND_STILL;
		animator.Play(ani_idleState);
		//身体摆动要慢，换用随机数播放速度改变，怪物从静坐到移动动画的时间
		animator.SetFloat("idleSpeed", standStillSpeed);
	}
	//统一处理身体角度检查OK初始化
	//子类特殊需求可以通过重写方法进行新逻辑添加
	private void toStateCheckBodyAngleX(){
		currentState=STATE_CHECK_BODY_ANGLE_X;
		animator.Play(ani_idleState);
		//身体摆动要慢，换用随机数播放速度改变，怪物从静坐到移动动画的时间
		animator.SetFloat("idleSpeed", standStillSpeed);
	}
	//处理方向
	//看方向的旋转变换降低，相当于比move要快0.5秒判断方向转向
	private void standStillLogic(float timePassed){
		Vector3 middlePlayerPosition=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		Quaternion targetOtherRatation = DalmebexMathTools.Static.getQuaternion(middlePlayerPosition-transform.position);
		float targetOtherRatationY=targetOtherRatation.eulerAngles.y;
		//临时参数类型，朝向转动时间
		float tempType;
		tempType=Mathf.Abs(targetOtherRatationY-transform.rotation.eulerAngles.y)/restRotateSpeed;
		transform.rotation=Quaternion.Lerp(transform.rotation , Quaternion.Euler(new Vector3(bodyAngleX, targetOtherRatationY, 0)) , timePassed/tempType);
		//下列过程当转向方差距离合适的时候就立即可以切换动画，没有后面一大个动画强制执行的情况
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
				// Leaves the stand state only at the end of the idle clip, and it always goes to a
				// random move.
				toRandomMove();
			}
		}
	}
	//随机移动判断是否可行
	private void toRandomMove(){
		//给与血值恢复移动速度
		animator.SetFloat("moveSpeed", aniMoveSpeed);
		//动画片，俩个方向上走出距离，最后再攻击
		//随机移动方向，参考方向移动的时候控制中间位置是不是无限左移
		float randomValue=UnityEngine.Random.Range(0f, 100f);//50%-50%概率---动画限制
		// A float drawn from 0 to 100 splits about evenly: below 50 goes right, otherwise left.
		if(randomValue<50){
			toStateMoveRight();//瞬间转向，移动动画
		}else{
			toStateMoveLeft();
		}
	}
	private void toStateMoveRight(){
		currentState=STATE_MOVE_RIGHT;
		animator.Play(ani_moveState);
	}
	//靠近靠远没有必要了，就算是靠近，到了另外的Z坐标区间，那个时候也是退出逻辑往回走的时候，所以你这里用不到Z坐标
	private void toStateMoveLeft(){
		currentState=STATE_MOVE_LEFT;
		animator.Play(ani_moveState);
	}
	//统一处理死亡逻辑
	private void toStateDead(){
		//防止连续调用
		if(isDead){
			// Hits, the big skill and a forced death can all arrive after death, and this guard
			// keeps the kill from being reported twice.
			return;
		}

		playerManagerScript.Static.receiveMessagePlayerKillSmallBoss(heroId);

		if((bulletCreater1!=null)&&bulletCreater1.activeSelf==true){
			bulletCreater1.SendMessage("toStateDead");
		}

		isDead=true;
		currentState=STATE_DEAD;
		// Clears the x tilt and z roll and keeps only the facing, so the dead clip plays upright.
		transform.rotation=Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));
		animator.Play(ani_deadState);

		//然后制作器将其摘取下来，会自动召回到池子里面
		transform.parent=null;
		// Adds this death to the level's kill count.
		GamePassManager.Static.toKillOneEnemy();
	}

	//待模块确定后转移至子类
	private void toCreaterEffectHit(Collider other){
		GameEffectCreator.Static.toCreateEffectHit(other.transform.position);
	}

	//待模块确定后转移至子类
	private void toCreaterEffectDead(Collider other){
		GameEffectCreator.Static.toCreateEffectSmite(other.transform.position);
	}

	public void toBigSkillHurt(float valueP){
		if(isDead){
			return;
		}
		// HP is lowered and the boss bar updated before the branch below reads currentHp.
		toHurt(valueP);

		if(currentHp>0){
			if(!isBeAttack){
				isBeAttack=true;
				Transform trans;
				trans=gameObject.transform.GetChild(0);
				trans.GetComponent<Renderer>().material.color = material_beAttack_Color;
				trans.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				// Restores the normal material after 0.05 s, and isBeAttack blocks re-flashing
				// until then.
				Invoke("changeShader",0.05f);
			}
		}else{
			Transform trans;
			trans=gameObject.transform.GetChild(0);
			trans.GetComponent<Renderer>().material.color = material_beAttack_Color;
			trans.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
			// On the killing blow the flash runs without the isBeAttack check before death starts.
			Invoke("changeShader",0.05f);
			toStateDead();
		}
	}

	public void toHurt(float valueP){
		currentHp-=valueP;
		if(currentHp<=0){
			// At zero HP or below, the bar is hidden. Otherwise it shows the remaining fraction,
			// for example 300 of 1200 gives 0.25. bossHp must already be set through setBossHp.
			bossHp.SendMessage("setIsBossShow", false);
		}else{
			bossHp.SendMessage("setBossPercent", currentHp/totalHp);
		}
	}

	public void setHeroId(int valueP){
		heroId=valueP;
	}
	//子类需要复写的方法
	private void OnTriggerEnter(Collider other) {
		if(isDead){
			return;
		}

		if(currentState==STATE_DEBUT){
			// Hits are ignored during the first 14 percent of the debut clip.
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime<0.14f){
				return;
			}
		}

		// Any tag containing that text counts as a player bullet.
		if(other.tag.Contains("playerBullet")){
			//这里也需要回收子弹，和其他地方一样，统一回收接口接很方便，先回收了再统一操作
			PlayerBulletColliderManager.Static.toHandleCollider(other,gameObject);
			// Reads currentHp as it stands after the bullet handler returns; zero or less takes
			// the death branch.
			if(currentHp>0){
				toCreaterEffectHit(other);
				if(!isBeAttack){
					isBeAttack=true;
					Transform trans;
					trans=gameObject.transform.GetChild(0);
					trans.GetComponent<Renderer>().material.color = material_beAttack_Color;
					trans.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
					Invoke("changeShader",0.05f);
				}
			}else{
				Transform trans;
				trans=gameObject.transform.GetChild(0);
				trans.GetComponent<Renderer>().material.color = material_beAttack_Color;
				trans.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
				// The kill effect spawns at the bullet's position, not at the enemy's.
				toCreaterEffectDead(other);

				toStateDead();
			}
		}
	}
	private void changeShader(){
		// Clearing the flag lets the next hit flash again.
		isBeAttack=false;
		Transform trans;
		trans=gameObject.transform.GetChild(0);
		trans.GetComponent<Renderer>().material.color = material_normal_Color;
		trans.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity", material_normal_Brigness);
	}
	
	private void toAttack2(){
		// Picks one of the bullet types from the level row at random; the integer range excludes
		// its upper bound, so the index stays within the list.
		int temp=UnityEngine.Random.Range(0, ownBulletIndexList.Count);
		bulletCreater1=EnemyBulletCreator.Static.toCreateBullet(gameObject, bulletCreateVec1, ownBulletIndexList[temp], attackValue1, 3);
	}

	//强行消灭自身(如因为系统降级，全部消灭所有敌怪的时候会用到)
	public void toForceDead(){
		if(!isDead){
			// Damage equal to the full HP drives currentHp to zero or below, which hides the boss
			// bar before death starts.
			toHurt(totalHp);
			toStateDead();
		}
	}

	public void loadLevelIni(int level){
		string[] enemyIni;
		// The row for this enemy and level is split on commas into fixed columns. Parsing with the
		// invariant culture reads a value like "3.5" the same way on any device locale.
		enemyIni=GameEnemyIniManager.Static.getLevelEnemy("s160", level).Split(',');
		totalHp=float.Parse(enemyIni[INI_HP], CultureInfo.InvariantCulture);
		// Each level load restores full HP.
		currentHp=totalHp;
		attackValue1=float.Parse(enemyIni[INI_ATTACK], CultureInfo.InvariantCulture);
		standStillSpeed=float.Parse(enemyIni[INI_STAND_STILL_SPEED], CultureInfo.InvariantCulture);
		restRotateSpeed=float.Parse(enemyIni[INI_REST_ROTATE_SPEED], CultureInfo.InvariantCulture);
		bodyAngleX=float.Parse(enemyIni[INI_BODY_ANGLE_X], CultureInfo.InvariantCulture);

		moveSpeed=float.Parse(enemyIni[INI_MOVE_SPEED], CultureInfo.InvariantCulture);

		aniMoveSpeed=float.Parse(enemyIni[INI_ANI_MOVE_SPEED], CultureInfo.InvariantCulture);

		roadDis=float.Parse(enemyIni[INI_ROAD_DIS], CultureInfo.InvariantCulture);

		float bulletPositionX=float.Parse(enemyIni[INI_BULLET_POSITION_X], CultureInfo.InvariantCulture);
		float bulletPositionY=float.Parse(enemyIni[INI_BULLET_POSITION_Y], CultureInfo.InvariantCulture);
		float bulletPositionZ=float.Parse(enemyIni[INI_BULLET_POSITION_Z], CultureInfo.InvariantCulture);
		bulletCreateVec1=new Vector3(bulletPositionX, bulletPositionY, bulletPositionZ);

		//加载子弹key，类型为动态
		int bulletTypeCount=int.Parse(enemyIni[INI_BULLET_TYPE_COUNT]);
		ownBulletIndexList=new List<int>();
		for(int i=0;i<bulletTypeCount;i++){
			// Bullet keys follow column 11. A count of 2 reads columns 12 and 13 and converts each
			// key to a bullet index.
			string tempTypeValue=enemyIni[12+i];
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(tempTypeValue));
		}
	}
	public void setBossHp(GameObject obj){
		bossHp=obj;
	}
}
