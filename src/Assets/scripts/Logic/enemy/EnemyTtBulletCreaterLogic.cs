/*
 * Fires one bullet per list entry, each on that entry's delayTime timer, using entries in firing
 * order, and deactivates after the last. Each bullet starts at ground level below the enemy's fire
 * point. It moves horizontally at moveSpeed along the enemy's yaw plus a random angle. Its upward
 * start speed comes from the entry's gravity and cycle time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/*
 * 敌机t型子弹
 * */
public class EnemyTtBulletCreaterLogic : MonoBehaviour {

	
	private GameBulletManager.EnemyBulletTtManager ttManager = null;

	private GameObject enemy;
	private Vector3 firePosition;
	private int currentIndex;
	private float attackValue;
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
	public void toAnalysis(GameBulletManager.EnemyBulletFather manger){
		currentIndex = 0 ;
		ttManager = (GameBulletManager.EnemyBulletTtManager)manger;
		List<GameBulletManager.EnemyBulletTt> listTemp = ttManager.bulletList;
		foreach(GameBulletManager.EnemyBulletTt tt in listTemp){
			// All timers are scheduled by method name at once. An empty list schedules none.
			Invoke("toCreateBullet",tt.delayTime);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void toCreateBullet(){
		if(!gameObject.activeSelf){
			return ;	
		}
		GameBulletManager.EnemyBulletTt script = ttManager.bulletList[currentIndex];
		// The index advances before the enemy and camera check, so a skipped shot still consumes
		// its entry.
		currentIndex++;
		
		if(enemy != null && camerFollowScript.Static.isCanCreateBullet()){
			GameObject bulletPrefab =EnemyBulletCreator.Static.getBulletPoolObject(script.bulletMouldIndex);
			bulletPrefab.AddComponent<mapMoveScript>();
			bulletPrefab.AddComponent<EnemyTtBulletPathLogic>();
			Vector3 p1 = enemy.transform.position + DalmebexMathTools.Static.getPositionOffset(firePosition,enemy.transform.rotation);
			// Height is forced to 0, and only the fire point's x and z are kept.
			bulletPrefab.gameObject.transform.position = new Vector3(p1.x,0,p1.z);
			// The heading is a random angle in [angleMin, angleMax] added to the enemy's yaw.
			float rndAngle = UnityEngine.Random.Range(script.angleMin, script.angleMax) + enemy.transform.rotation.eulerAngles.y ;
			Vector3 dir = DalmebexMathTools.Static.getVector3(Quaternion.Euler(new Vector3(0,rndAngle,0)));
			// The direction's x and z parts are scaled by moveSpeed. For example, speed 5 with
			// dir.x 0.6 and dir.z 0.8 gives 3 and 4.
			float speedX = dir.x * script.moveSpeed ;
			float speedZ = dir.z * script.moveSpeed ;
			// The upward speed is g·t/2. For example, accOfGravity 20 and oneCycleTime 0.8 give 8.
			// The same value is stored as bulletSpeedY.
			float speedY = 0.5f * script.accOfGravity * script.oneCycleTime ;
			EnemyTtBulletPathLogic[] scriptArray = bulletPrefab.GetComponents<EnemyTtBulletPathLogic>();
			EnemyTtBulletPathLogic script1 = scriptArray[scriptArray.Length-1];
			script1.currentSpeedX = speedX ;
			script1.currentSpeedY = speedY ;
			script1.currentSpeedZ = speedZ ;
			script1.accOfGravity = script.accOfGravity ;
			script1.bulletSpeedY = speedY ;
			
			EnemyBulletInfo information = bulletPrefab.GetComponent<EnemyBulletInfo>();
			information.power = attackValue ;
			information.elementValue = fiveElement ;
		}
		
		// The creator deactivates once the last entry has been consumed.
		if(currentIndex >= ttManager.bulletList.Count){
			gameObject.SetActive(false);	
		}
		
	}
	

	public void toStateDead(){
		gameObject.SetActive(false);	
	}
}
