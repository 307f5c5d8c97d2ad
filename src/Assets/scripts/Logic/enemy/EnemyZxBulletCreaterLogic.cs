/*
 * Fires one bullet per list entry, each on that entry's delayTime timer, using entries in firing
 * order, and deactivates after the last. Each bullet starts at the enemy's fire point, faces the
 * enemy's yaw plus a random angle, and moves at the entry's moveSpeed. Its path script is then
 * given the start point and speed through toCheckSpeedY.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/*
 * 敌机直线型子弹
 * */
public class EnemyZxBulletCreaterLogic : MonoBehaviour {

	
	private GameBulletManager.EnemyBulletZxManager zxManager = null;
	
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
		zxManager = (GameBulletManager.EnemyBulletZxManager)manger;
		List<GameBulletManager.EnemyBulletZx> listTemp = zxManager.bulletList;
		foreach(GameBulletManager.EnemyBulletZx zx in listTemp){
			// Every timer is queued up front. The timers fire in delay order, while entries are
			// taken in list order.
			Invoke("toCreateBullet",zx.delayTime);
		}
	}
	
	// Update is called once per frame 
	void Update () {
		
	} 
	public void toCreateBullet(){
		if(!gameObject.activeSelf){
			return ;	
		}
		GameBulletManager.EnemyBulletZx script = zxManager.bulletList[currentIndex];
		// The index advances before the enemy and camera check, so a skipped shot still uses up
		// its entry.
		currentIndex++;
		
		if(enemy != null && camerFollowScript.Static.isCanCreateBullet()){
			GameObject bulletPrefab =EnemyBulletCreator.Static.getBulletPoolObject(script.bulletMouldIndex);
			// The pooled bullet is activated explicitly before components are added to it.
			bulletPrefab.SetActive (true) ;
			bulletPrefab.AddComponent<mapMoveScript>();
			bulletPrefab.AddComponent<EnemyZxBulletPathLogic>();
			Vector3 p1 = enemy.transform.position + DalmebexMathTools.Static.getPositionOffset(firePosition,enemy.transform.rotation);
			bulletPrefab.transform.position = p1;
			
			
			float rndAngle = UnityEngine.Random.Range(script.angleMin, script.angleMax);
			float bulletSpeed = script.moveSpeed ;
			EnemyZxBulletPathLogic[] scriptArray = bulletPrefab.GetComponents<EnemyZxBulletPathLogic>();
			EnemyZxBulletPathLogic script1 = scriptArray[scriptArray.Length-1];
			script1.moveSpeed = bulletSpeed ;
			// The yaw is the enemy's yaw plus a random value in [angleMin, angleMax]. The same
			// rotation sets both the transform and dir.
			Vector3 p = new Vector3(0,enemy.transform.eulerAngles.y+rndAngle,0);
			bulletPrefab.transform.rotation = Quaternion.Euler(p);
			script1.dir = DalmebexMathTools.Static.getVector3(Quaternion.Euler(p));
			script1.toCheckSpeedY(p1,bulletSpeed);
			
			EnemyBulletInfo information = bulletPrefab.GetComponent<EnemyBulletInfo>();
			information.power = attackValue ;
			information.elementValue = fiveElement ;
		}
		
		// The creator deactivates once every entry has been consumed.
		if(currentIndex >= zxManager.bulletList.Count){
			gameObject.SetActive(false);	
		}
		
	}
	
	
	public void toStateDead(){
		gameObject.SetActive(false);	
	}
}
