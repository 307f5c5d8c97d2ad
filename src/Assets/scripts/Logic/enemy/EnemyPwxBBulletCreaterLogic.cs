/*
 * Fires one bullet per manager list entry, each on its own timer from getDelayTime, and
 * deactivates after the last. Each bullet follows a ballistic path to a ground point found by
 * turning the enemy's forward vector by a random angle. A marker object is placed below the fire
 * point. Entries are used in order through currentBulletIndex, so the n-th timer to fire uses
 * entry n, whatever delay was scheduled for it.
 */
using UnityEngine;
using System;

/*
 * 摆尾B型
 * */
public class EnemyPwxBBulletCreaterLogic : MonoBehaviour {
	
	
	private GameBulletManager.EnemyBulletPwxBManager pwxBManager = null;
	private GameObject enemy;
	private Vector3 firePosition;
	private float attackValue;
	private int fiveElement;
	
	private int totalSize;
	private int bulletMouldIndex;
	private int aimMouldIndex;
	private int effectMouldIndex;
	private float minAngle;
	private float maxAngle;
	private float accOfGravity;
	private float bulletAliveTime;
	private int currentBulletIndex;
	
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
	
	public void toAnalysis(GameBulletManager.EnemyBulletFather manger){
		pwxBManager = (GameBulletManager.EnemyBulletPwxBManager)manger;
		totalSize = pwxBManager.bulletList.Count;
		currentBulletIndex = 0 ;
		// All timers are queued at once. An empty list queues none, and the creator stays active.
		for(int i=0 ;i < totalSize ;i++){
			Invoke("toCreateBullet",pwxBManager.getDelayTime(i));
		}
	}
	
	// Use this for initialization
	void Start () {
		
	}
	

	private void toCreateBullet(){
		// A missing enemy deactivates the creator without advancing the index.
		if(enemy == null){
			gameObject.SetActive(false);
			return ;
		}
		toCreateBullet(currentBulletIndex);
		// The index advances even when toCreateBullet(int) skips the shot, so entries stay aligned
		// with the timers.
		currentBulletIndex++;
		if(currentBulletIndex >= totalSize){
			gameObject.SetActive(false);
		}
	}
	private void toCreateBullet(int index){
		if(!camerFollowScript.Static.isCanCreateBullet()){
			return ;
		}
		
		
		if(!gameObject.activeSelf){
			return ;	
		}
		GameBulletManager.EnemyBulletPwxB script = pwxBManager.bulletList[index];
		// The entry's settings are copied into fields before they are used for this bullet.
		bulletMouldIndex = script.bulletMouldIndex;
		aimMouldIndex = script.aimMouldIndex ;
		effectMouldIndex = script.effectMouldIndex;
		minAngle =  script.minAngle; 
		maxAngle =  script.maxAngle; 
		accOfGravity = script.accOfGravity ;
		bulletAliveTime = script.bulletAliveTime ;
		
		
		GameObject bullet =EnemyBulletCreator.Static.getBulletPoolObject(bulletMouldIndex);
		Vector3 p1 = enemy.transform.position + DalmebexMathTools.Static.getPositionOffset(firePosition,enemy.transform.rotation);
		bullet.transform.position = p1;
		bullet.AddComponent<mapMoveScript>();
		bullet.AddComponent<EnemyPwxBulletPathLogic>();
		EnemyPwxBulletPathLogic[] scriptArray = bullet.GetComponents<EnemyPwxBulletPathLogic>();
		EnemyPwxBulletPathLogic script1 = scriptArray[scriptArray.Length-1];
		GameObject aimObj =EnemyBulletCreator.Static.getBulletPoolObject(aimMouldIndex);
		// The marker is placed just above the ground, at y 0.03, under the launch point.
		aimObj.transform.position = new Vector3(p1.x,0.03f,p1.z);
		script1.aimObj = aimObj;
		script1.accOfGravity = accOfGravity;
		script1.bigBangIndex = effectMouldIndex;
		// A random yaw in [minAngle, maxAngle] turns the enemy's forward vector. getPositionX then
		// derives the target x from the enemy position, that direction and 3.0.
		Vector3 dir = DalmebexMathTools.Static.getVector3OffsetY(enemy.transform.forward, UnityEngine.Random.Range(minAngle, maxAngle));
		float positionX = DalmebexMathTools.Static.getPositionX(enemy.transform.position, dir, 3.0f);
		// The target z is map speed × 0.3 × bulletAliveTime + 3.6, jittered by ±0.3. For example,
		// speed 2 and time 1.5 give 4.5 ± 0.3.
		Vector3 p2 = new Vector3(positionX,0,MapMoveManager.Static.getMapMoveSpeed()*0.3f * bulletAliveTime + 3.6f + 
			UnityEngine.Random.Range(-0.3f,0.3f));
		script1.speedX = (p2.x - p1.x ) / bulletAliveTime;
		script1.speedZ = (p2.z - p1.z ) / bulletAliveTime ;
		// The upward start speed is g·t/2, which gives zero net vertical displacement after
		// bulletAliveTime under constant accOfGravity.
		script1.speedY = accOfGravity * 0.5f * bulletAliveTime;
		EnemyBulletInfo information = bullet.GetComponent<EnemyBulletInfo>();
		information.power = attackValue ;
		information.elementValue = fiveElement ;
		information.hitCount = 99 ;
		
	}
	
	public void toStateDead(){
		gameObject.SetActive(false);	
	}
}
