/*
 * Fires totalSize bullets in a sweep. Each bullet follows a ballistic path to a ground point whose
 * x steps sideways across the road. toAnalysis loads the manager's settings, picks a random
 * starting side, aims at the middle player's x and fires at once. Each shot then calls
 * toReadyCreateNextBullet, which moves the aim and schedules the next shot after
 * nextBulletDelayTime. Every cycleNum shots, the aim snaps back to the middle player's current x.
 * For each bullet, a marker from aimMouldIndex is placed on the ground under the fire point.
 */
using UnityEngine;
using System;

/*
 * 敌机摆尾A子弹
 * */
public class EnemyPwxABulletCreaterLogic : MonoBehaviour {
	
	/// <summary>
	/// These are the values of currentDir: -1 sweeps toward smaller x, and 1 toward larger x.
	/// </summary>
	private const int DIR_LEFT = -1;
	private const int DIR_RIGHT = 1;
	
	
	private GameObject enemy;
	private Vector3 firePosition;
	private float attackValue;

	private GameBulletManager.EnemyBulletPwxAManager pwxAManager = null;

	public int totalSize;
	public int bulletMouldIndex;
	public int aimMouldIndex;
	public int effectMouldIndex;
	public int cycleNum;
	public float offsetMin;
	public float offsetMax;
	public float accOfGravity;
	public float bulletAliveTime;
	public float nextBulletDelayTime;
	private int currentDir;
	private int bulletNumCount;
	private int cycleNumCount;
	private float currentAimPositionX;
	private int fiveElement;
	
	public void setEnemyAndFirePosition(GameObject obj, Vector3 p){
		enemy = obj;
		firePosition = p;
	}
	public void setAttackValue(float valueP){
		attackValue = valueP;	
	}
	public void setFiveElement(int valueP){
		fiveElement = valueP;	
	}
	// Use this for initialization
	void Start () {
		
	}

	
	// Update is called once per frame
	void Update () {
		
	}

	public void toAnalysis(GameBulletManager.EnemyBulletFather manger){
		bulletNumCount = 0;
		cycleNumCount = 0;
		pwxAManager = (GameBulletManager.EnemyBulletPwxAManager)manger;
		totalSize = pwxAManager.totalSize;
		bulletMouldIndex = pwxAManager.bulletMouldIndex;
		aimMouldIndex = pwxAManager.aimMouldIndex;

		effectMouldIndex = pwxAManager.effectMouldIndex;
		cycleNum = pwxAManager.cycleNum;
		offsetMin = pwxAManager.offsetMin;
		offsetMax = pwxAManager.offsetMax;
		accOfGravity = pwxAManager.accOfGravity;
		bulletAliveTime = pwxAManager.bulletAliveTime;
		nextBulletDelayTime = pwxAManager.nextBulletDelayTime ;
		
		// With int arguments, Random.Range returns 0 to 99, so the test below splits evenly
		// between the two sides.
		float temp = UnityEngine.Random.Range(0,100);
		if(temp < 50){
			currentDir = DIR_LEFT ;
		}else{
			currentDir = DIR_RIGHT ;
		}
		currentAimPositionX = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().x ; 
		toCreateBullet();
	}
	private void toCreateBullet(){
		// A missing enemy ends the sweep, and no further shot is scheduled.
		if(enemy == null){
			gameObject.SetActive(false);
			return ;
		}
		// A blocked shot is skipped but still counted below, so the sweep keeps its timing and
		// length.
		if(camerFollowScript.Static.isCanCreateBullet()){
			GameObject bulletPrefab =EnemyBulletCreator.Static.getBulletPoolObject(bulletMouldIndex);
			Vector3 p1 = enemy.transform.position + DalmebexMathTools.Static.getPositionOffset(firePosition,enemy.transform.rotation);
			bulletPrefab.transform.position = p1;
			bulletPrefab.AddComponent<mapMoveScript>();
			bulletPrefab.AddComponent<EnemyPwxBulletPathLogic>();
			EnemyPwxBulletPathLogic[] scriptArray = bulletPrefab.GetComponents<EnemyPwxBulletPathLogic>();
			EnemyPwxBulletPathLogic script = scriptArray[scriptArray.Length-1];
			GameObject aimObj =EnemyBulletCreator.Static.getBulletPoolObject(aimMouldIndex);
			// The marker sits just above the ground, at y 0.01, directly under the launch point.
			aimObj.transform.position = new Vector3(p1.x,0.01f,p1.z);
			script.aimObj = aimObj;
			script.accOfGravity = accOfGravity;
			script.bigBangIndex = effectMouldIndex;
			// The target x is the current aim, y is 0, and z is map speed × 0.95 × bulletAliveTime
			// + 3.4, jittered by ±0.3. For example, speed 2 and time 1 give z 5.3 ± 0.3.
			Vector3 p2 = new Vector3(currentAimPositionX,0,MapMoveManager.Static.getMapMoveSpeed()*0.95f * bulletAliveTime + 3.4f + 
				UnityEngine.Random.Range(-0.3f,0.3f));
			// The horizontal speeds cover the gap from the launch point to p2 in exactly
			// bulletAliveTime.
			script.speedX = (p2.x - p1.x ) / bulletAliveTime;
			script.speedZ = (p2.z - p1.z ) / bulletAliveTime ;
			// Under constant acceleration accOfGravity, an upward start speed of g·t/2 gives zero
			// net vertical displacement after bulletAliveTime. For example, g 10 and t 1 give 5.
			script.speedY = accOfGravity * 0.5f * bulletAliveTime;
			EnemyBulletInfo information = bulletPrefab.GetComponent<EnemyBulletInfo>();
			information.power = attackValue ;
			information.elementValue = fiveElement ;
			information.hitCount = 99 ;
		}
		
		bulletNumCount ++ ;
		cycleNumCount ++ ;
		toReadyCreateNextBullet();
		
	}
	void toReadyCreateNextBullet(){
		// Once totalSize shots are done, the creator deactivates instead of scheduling again.
		if(bulletNumCount >= totalSize){
			gameObject.SetActive(false);
			return ;	
		}
		// After cycleNum shots, the counter restarts and the aim re-centres on the middle player,
		// without a sideways step.
		if(cycleNumCount >= cycleNum){
			cycleNumCount = 0 ;
			currentAimPositionX = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().x ;
		}else if(currentDir == DIR_LEFT){
			// The step is a random fraction of the road width. For example, offsets 0.1 to 0.2 on
			// a road from -3 to 3 (width 6) give a step of 0.6 to 1.2 units.
			float temp = UnityEngine.Random.Range(offsetMin,offsetMax) * 
				(playerManagerScript.getRoadScopeMax() - playerManagerScript.getRoadScopeMin());
			float positionX = currentAimPositionX - temp ;
			// If the step would pass the road minimum, the sweep turns right and moves the same
			// step the other way instead.
			if(positionX < playerManagerScript.getRoadScopeMin()){
				currentDir = DIR_RIGHT;
				currentAimPositionX += temp ;
			}else{
				currentAimPositionX = positionX ;	
			}
			
		}else if(currentDir == DIR_RIGHT){
			float temp = UnityEngine.Random.Range(offsetMin,offsetMax) * 
				(playerManagerScript.getRoadScopeMax() - playerManagerScript.getRoadScopeMin());
			float positionX = currentAimPositionX + temp ;
			// This mirrors the left case: passing the road maximum flips the sweep left and steps
			// back by the same amount.
			if(positionX > playerManagerScript.getRoadScopeMax()){
				currentDir = DIR_LEFT ;
				currentAimPositionX -= temp ;	
			}else{
				currentAimPositionX = positionX ;	
			}
		}
		
		
		// Every path that does not end the sweep reaches this line, including the re-centring one,
		// so the spacing between shots stays the same.
		Invoke("toCreateBullet",nextBulletDelayTime);
	}
	
	public void toStateDead(){
		gameObject.SetActive(false);	
	}
}
