/*
 * Runs one enemy as a state machine driven by its Animator clips: debut, then an idle pass that
 * tilts and turns it toward the player group, then an attack, then idle and a random sideways
 * move, then another attack, and so on. Each state's logic waits for its clip's normalizedTime to
 * reach 1 before moving on. Player bullets (trigger hits) and big skills lower the HP, briefly
 * flash the material, update the boss bar, and start the dead state. loadLevelIni and setBossHp
 * supply the tuning values and the HP bar, and both must run before the enemy takes damage or
 * leaves its debut.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Globalization;

public class enemy020LogicB : MonoBehaviour
{
	//-------------------------------------------
	public const int ownFiveElement=1;
	//-------------------------------------------
	private const int STATE_WAIT_FOR=0;
	private const int STATE_DEBUT=1;
	private const int STATE_ATTACK=2;
	private const int STATE_MOVE_LEFT=3;
	private const int STATE_MOVE_RIGHT=4;
	private const int STATE_STAND_STILL=5;
	private const int STATE_DEAD=20;
	private const int STATE_RECYCLE=30;
	private const int STATE_CHECK_BODY_ANGLE_X=60;
	//---------------------------------------
	private const int INI_HP=0;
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
	
	//---------------------------------------
	private int currentState;
	private float currentHp;
	private float totalHp;

	/// <summary>
	/// Window of the move clip's normalized time in which the body actually travels, so sliding
	/// only happens during the stepping part of the clip.
	/// </summary>
	private float moveAniEffectMin=0.16f;
	private float moveAniEffectMax=0.74f;

	private int ani_debutState=Animator.StringToHash("debut");
	private int ani_waitForState=Animator.StringToHash("waitFor");
	private int ani_idleState=Animator.StringToHash("idle");
	private int ani_moveState=Animator.StringToHash("move");
	private int ani_attackState=Animator.StringToHash("attack2");
	private int ani_deadState=Animator.StringToHash("dead");
	//------------------------------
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
	//-----------------------------
	private List<int> ownBulletIndexList;
	private GameObject bulletCreater1;
	private float attackValue1;
	//-------------------------------------------------
	private float material_normal_Brigness;
	private Color material_normal_Color;
	
	private float material_beAttack_Brigness;
	private Color material_beAttack_Color;

	private int heroId;
	
	void Start ()
	{
		isBeAttack=false;
		isDead=false;
		animator=gameObject.GetComponent<Animator>();
		toStateDebut();
		initOwnShader();
	}
	
	private void initOwnShader(){
		Transform child=transform.GetChild(0);
		
		material_normal_Color=child.GetComponent<Renderer>().material.color;
		
		material_normal_Brigness=child.GetComponent<Renderer>().material.GetFloat("_V_CW_IBL_Intensity");

		material_beAttack_Color=material_normal_Color;
		
		// Light intensity used for the hit flash; changeShader puts back the value read here.
		material_beAttack_Brigness=4;
	}
	
	private void toStateWaitFor(){
		currentState=STATE_WAIT_FOR;
		
		animator.Play(ani_waitForState);
	}
	
	private void toStateDebut(){
		currentState=STATE_DEBUT;

		animator.Play(ani_debutState);
	}
	
	void Update(){
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}
		// The logic runs before the clamp, so a move made this frame is still pulled back inside
		// the road's full x range.
		runGameLogic(Time.deltaTime);
		//move boss position
		if(transform.position.x<playerManagerScript.getRoadScopeMin()){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMin(),transform.position.y,transform.position.z);
		}
		
		if(transform.position.x>playerManagerScript.getRoadScopeMax()){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMax(),transform.position.y,transform.position.z);
		}
	}
	
	void runGameLogic(float timePassed){
		
		// A zero step, as when time is scaled to 0, changes nothing: no state moves on, and the
		// timePassed/newspeed divisions below never get 0/0.
		if(timePassed==0){
			return;
		}
		
		switch(currentState){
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
		
		// Checking the clip hash first makes sure the destroy waits for the dead clip itself, not
		// for a clip still playing before Play took effect.
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_deadState){
			
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1.0f){
				Destroy(gameObject);
			}
		}
	}
	
	private void attackLogic(float timePassed){
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_attackState){
			
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1.0f){
				toStateStandStill();
			}
		}
	}
	
	private void checkBodyAngleXLogic(float timePassed){
		
		// Tilts the body in step with the idle clip. For example, with bodyAngleX 20 and the clip
		// half played, the tilt is 10; it reaches the full angle when the clip ends.
		float newAngleX=bodyAngleX*animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		
		transform.rotation=Quaternion.Euler(new Vector3(newAngleX,transform.eulerAngles.y,transform.eulerAngles.z));
		
		Vector3 centerPlayerPos=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		
		Quaternion newQua=DalmebexMathTools.Static.getQuaternion(centerPlayerPos-transform.position);
		
		float newYAxisAngle=newQua.eulerAngles.y;
		
		// Same turn rate as standStillLogic, but scaled by standStillSpeed, so a faster idle clip
		// turns the body more slowly here.
		float newspeed=Mathf.Abs(newYAxisAngle-transform.rotation.eulerAngles.y)/restRotateSpeed*standStillSpeed;
		
		transform.rotation=Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x,newYAxisAngle,0)), timePassed/newspeed);
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1.0f){
				toStateAttack();
			}
		}
	}
	
	private void moveLeftLogic(float timePassed){
		Vector3 centerPlayerPos=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		
		Quaternion newQua=DalmebexMathTools.Static.getQuaternion(centerPlayerPos-transform.position);
		
		float newYAxisAngle=newQua.eulerAngles.y;
		
		// Lerp factor is timePassed/newspeed. With a 90 degree gap and restRotateSpeed 180,
		// newspeed is 0.5, so a 0.02 s frame gives 0.04. With no gap the factor is infinite,
		// Quaternion.Lerp clamps it to 1, and the body snaps to the target.
		float newspeed=Mathf.Abs(newYAxisAngle-transform.rotation.eulerAngles.y)/restRotateSpeed;
		
		transform.rotation=Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX,newYAxisAngle,0)), timePassed/newspeed);
		
		// Movement is computed every frame but applied only inside the clip's effect window.
		Vector3 moveVec=new Vector3(-1,0,0)*moveSpeed*timePassed;
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			float ciurrentRate=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			
			if(ciurrentRate>=1.0f){
				toStateAttack();
			}else if(ciurrentRate>=moveAniEffectMin&&ciurrentRate<=moveAniEffectMax){
				transform.position+=moveVec;
			}
		}
		
		// Keeps roadDis clear of the left edge. For example, with the road starting at -5 and
		// roadDis 1, the body never goes left of -4.
		if(transform.position.x<playerManagerScript.getRoadScopeMin()+roadDis){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMin()+roadDis,transform.position.y,transform.position.z);
		}
	}
	
	private void moveRightLogic(float timePassed){
		Vector3 centerPlayerPos=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		
		Quaternion newQua=DalmebexMathTools.Static.getQuaternion(centerPlayerPos-transform.position);
		
		float newYAxisAngle=newQua.eulerAngles.y;
		
		float newspeed=Mathf.Abs(newYAxisAngle-transform.rotation.eulerAngles.y)/restRotateSpeed;
		
		transform.rotation=Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX,newYAxisAngle,0)), timePassed/newspeed);
		
		Vector3 moveVec=new Vector3(1,0,0)*moveSpeed*timePassed;
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_moveState){
			
			float ciurrentRate=animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			
			if(ciurrentRate>=1.0f){
				toStateAttack();
			}else if(ciurrentRate>=moveAniEffectMin&&ciurrentRate<=moveAniEffectMax){
				transform.position+=moveVec;
			}
		}
		
		// Mirror of the left-hand limit: the body stays roadDis inside the right edge.
		if(transform.position.x>playerManagerScript.getRoadScopeMax()-roadDis){
			transform.position=new Vector3(playerManagerScript.getRoadScopeMax()-roadDis,transform.position.y,transform.position.z);
		}
	}
	
	private void toStateAttack(){
		currentState=STATE_ATTACK;
		
		animator.Play(ani_attackState);
	}
	
	private void debutLogic(float timePassed){
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_debutState){
			
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1.0f){
				toStateCheckBodyAngleX();
			}
		}
	}
	
	private void toStateStandStill(){
		
		currentState=STATE_STAND_STILL;
		
		animator.Play(ani_idleState);
		
		// The idle clip speed comes from the level data, so standStillSpeed also sets how long the
		// stand-still pause lasts.
		animator.SetFloat("idleSpeed",standStillSpeed);
	}
	
	private void toStateCheckBodyAngleX(){
		
		currentState=STATE_CHECK_BODY_ANGLE_X;
		
		animator.Play(ani_idleState);
		
		animator.SetFloat("idleSpeed",standStillSpeed);
	}
	
	private void standStillLogic(float timePassed){
		
		Vector3 centerPlayerPos=DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition();
		
		Quaternion newQua=DalmebexMathTools.Static.getQuaternion(centerPlayerPos-transform.position);
		
		float newYAxisAngle=newQua.eulerAngles.y;
		
		float newspeed=Mathf.Abs(newYAxisAngle-transform.rotation.eulerAngles.y)/restRotateSpeed;
		
		transform.rotation=Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(bodyAngleX,newYAxisAngle,0)), timePassed/newspeed);
		
		if(animator.GetCurrentAnimatorStateInfo(0).shortNameHash==ani_idleState){
			
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1.0f){
				toRandomMove();
			}
		}
	}
	
	private void toRandomMove(){
		// The move clip speed must be set before either move state starts, because that speed sets
		// how long the move lasts and how far the body travels.
		animator.SetFloat("moveSpeed",aniMoveSpeed);

		// An even split: a draw below 50 moves right, and anything else moves left.
		float randomCount=UnityEngine.Random.Range(0,100.0f);

		if(randomCount<50.0f){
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

	private void toStateDead(){
		// The guard makes sure the kill message and the kill count run once, even if death is
		// triggered several times.
		if(isDead){
			return;
		}
		playerManagerScript.Static.receiveMessagePlayerKillSmallBoss(heroId);
		if(bulletCreater1!=null&&bulletCreater1.activeSelf){
			bulletCreater1.SendMessage("toStateDead");
		}
		isDead=true;
		// 20 is STATE_DEAD, so deadLogic takes over on the next frame.
		currentState=20;

		transform.rotation=Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));//修正X,Z轴两个方向的旋转
		
		animator.Play(ani_deadState);
		
		// Setting parent to null keeps the world position, so the dying body stays put even when
		// its old parent moves.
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
	/// Deals damage without a bullet collider. A surviving enemy flashes only when it is not
	/// already flashing, but a killing blow always flashes and then dies.
	/// </summary>
	public void toBigSkillHurt(float valueP){
		if(isDead){
			return;
		}
		toHurt(valueP);
		if(currentHp>0){
			if(!isBeAttack){
				isBeAttack=true;
				//change shader
				Transform child=transform.GetChild(0);
				child.GetComponent<Renderer>().material.color=material_beAttack_Color;
				child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				// Restores the normal material after 0.05 s; isBeAttack blocks overlapping flashes
				// until then.
				Invoke("changeShader",0.05f);
			}
		}else{
			//change shader
			Transform child=transform.GetChild(0);
			child.GetComponent<Renderer>().material.color=material_beAttack_Color;
			child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
			Invoke("changeShader",0.05f);
			toStateDead();
		}
	}

	/// <summary>
	/// Does not check isDead. It hides the bar at 0 or below; otherwise it sends the fraction left,
	/// for example 300 of 1200 gives 0.25.
	/// </summary>
	public void toHurt(float valueP){
		currentHp-=valueP;

		if(currentHp<=0){
			bossHp.SendMessage("setIsBossShow",false);
		}else{
			bossHp.SendMessage("setBossPercent",currentHp/totalHp);
		}
	}

	public void setHeroId(int valueP){
		this.heroId=valueP;
	}

	void OnTriggerEnter(Collider other){
		if(isDead){
			return;
		}
		// During the debut, hits are ignored until the clip is 64% done.
		if(currentState==STATE_DEBUT){
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime<0.64f){
				return;
			}
		}
		if(other.tag.Contains("playerBullet")){
			// currentHp is read only after this handler call returns, so the branch below sees
			// whatever that call changed.
			PlayerBulletColliderManager.Static.toHandleCollider(other,gameObject);
			if(currentHp>0){
				toCreaterEffectHit(other);
				if(!isBeAttack){
					isBeAttack=true;
					//change shader
					Transform child=transform.GetChild(0);
					child.GetComponent<Renderer>().material.color=material_beAttack_Color;
					child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
					Invoke("changeShader",0.05f);
				}
			}else{
				//change shader
				Transform child=transform.GetChild(0);
				child.GetComponent<Renderer>().material.color=material_beAttack_Color;
				child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_beAttack_Brigness);
				Invoke("changeShader",0.05f);
				toCreaterEffectDead(other);
				toStateDead();
			}
		}
	}

	private void changeShader(){
		isBeAttack=false;
		//change shader
		Transform child=transform.GetChild(0);
		child.GetComponent<Renderer>().material.color=material_normal_Color;
		child.GetComponent<Renderer>().material.SetFloat("_V_CW_IBL_Intensity",material_normal_Brigness);
	}

	private void toAttack2(){
		// Picks one of the bullet types loaded by loadLevelIni at random; the list must not be
		// empty here.
		int rankNum=UnityEngine.Random.Range(0,ownBulletIndexList.Count);

		// Keeps the created bullet object so toStateDead can tell it to die too while it is still
		// active.
		bulletCreater1=EnemyBulletCreator.Static.toCreateBullet(gameObject,bulletCreateVec1,ownBulletIndexList[rankNum],attackValue1,ownFiveElement);
	}

	public void toForceDead(){
		if(!isDead){
			// Dealing the full totalHp drives any positive HP to 0 or below, which hides the boss
			// bar before the enemy dies.
			toHurt(totalHp);
			toStateDead();
		}
	}

	public void loadLevelIni(int level){
		// Expects twelve fixed comma-separated fields followed by bulletTypeCount bullet names.
		// For example, a count of 2 reads the names from entries 12 and 13.
		string[] ss=GameEnemyIniManager.Static.getLevelEnemy("s020",level).Split(new char[]{','});

		totalHp=float.Parse(ss[INI_HP],CultureInfo.InvariantCulture);
		
		// Reloading a level also refills HP.
		currentHp=totalHp;
		
		attackValue1=float.Parse(ss[INI_ATTACK],CultureInfo.InvariantCulture);

		standStillSpeed=float.Parse(ss[INI_STAND_STILL_SPEED],CultureInfo.InvariantCulture);
		
		restRotateSpeed=float.Parse(ss[INI_REST_ROTATE_SPEED],CultureInfo.InvariantCulture);

		bodyAngleX=float.Parse(ss[INI_BODY_ANGLE_X],CultureInfo.InvariantCulture);

		moveSpeed=float.Parse(ss[INI_MOVE_SPEED],CultureInfo.InvariantCulture);

		aniMoveSpeed=float.Parse(ss[INI_ANI_MOVE_SPEED],CultureInfo.InvariantCulture);

		roadDis=float.Parse(ss[INI_ROAD_DIS],CultureInfo.InvariantCulture);

		float temp1=float.Parse(ss[INI_BULLET_POSITION_X],CultureInfo.InvariantCulture);

		float temp2=float.Parse(ss[INI_BULLET_POSITION_Y],CultureInfo.InvariantCulture);

		float temp3=float.Parse(ss[INI_BULLET_POSITION_Z],CultureInfo.InvariantCulture);

		bulletCreateVec1=new Vector3(temp1,temp2,temp3);
		// Parsed with the current culture, unlike the float fields above.
		int bulletTypeCount=int.Parse(ss[INI_BULLET_TYPE_COUNT]);
		
		ownBulletIndexList=new List<int>();
		
		for(int i=0;i<bulletTypeCount;i++){
			ownBulletIndexList.Add(GameBulletManager.Static.getBulletIndex(ss[12+i]));
		}
	}

	private GameObject bossHp;
	/// <summary>
	/// Must be set before the first hit, because toHurt sends its messages to this object.
	/// </summary>
	public void setBossHp(GameObject obj){
		this.bossHp=obj;
	}
}
