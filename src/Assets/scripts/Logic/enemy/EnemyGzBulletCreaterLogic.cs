/*
 * Fires a stream of totalSize bullets from an enemy, one every bulletOffsetTime seconds, then
 * deactivates itself. toAnalysis copies the manager's settings into the public fields and fires
 * the first bullet at once. Each later bullet comes from toCreateBullet rescheduling itself
 * through Invoke. The setters must run before toAnalysis, since every shot reads the enemy, fire
 * offset, attack value and element.
 */
using UnityEngine;
using System;

/*
 * 敌机公转子弹
 * */
public class EnemyGzBulletCreaterLogic : MonoBehaviour {

	private GameBulletManager.EnemyBulletGzManager gzManager = null;
	
	private GameObject enemy;
	private Vector3 firePosition;
	private int currentIndex;
	private float attackValue;
	
	public int totalSize;
	public int bulletMouldIndex;
	public float bulletOffsetTime;
	public float angleMin;
	public float angleMax;
	public float moveSpeed;
	public float angleSpeed;
	public float beginFollowDis;
	private int bulletNumCount;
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
		// The counter is reset here, so a reused creator starts a fresh stream.
		bulletNumCount = 0;
		gzManager = (GameBulletManager.EnemyBulletGzManager)manger;
		totalSize = gzManager.totalSize;
		bulletMouldIndex = gzManager.bulletMouldIndex;
		bulletOffsetTime = gzManager.bulletOffsetTime;
		angleMin = gzManager.angleMin;
		angleMax = gzManager.angleMax;
		moveSpeed = gzManager.moveSpeed;
		angleSpeed = gzManager.angleSpeed;
		beginFollowDis = gzManager.beginFollowDis;
		
		toCreateBullet();
	}
	// Update is called once per frame
	void Update () {
		
	}
	public void toCreateBullet(){
		// A missing enemy ends the stream: the creator deactivates and does not reschedule.
		if(enemy == null){
			gameObject.SetActive(false);
			return ;
		}
		// An inactive creator returns before rescheduling, which also ends the stream.
		if(!gameObject.activeSelf){
			return ;	
		}
		// When bullet creation is blocked, the shot is skipped but still counted below, so the
		// stream keeps its length in time.
		if(camerFollowScript.Static.isCanCreateBullet()){
			GameObject bulletPrefab =EnemyBulletCreator.Static.getBulletPoolObject(bulletMouldIndex);
			bulletPrefab.SetActive(true);
			Vector3 p1 = enemy.transform.position + DalmebexMathTools.Static.getPositionOffset(firePosition,enemy.transform.rotation);
			bulletPrefab.transform.position = p1;
			bulletPrefab.AddComponent<mapMoveScript>();
			bulletPrefab.AddComponent<EnemyGzBulletPathLogic>();
			// The heading is the enemy's yaw plus a random offset in [angleMin, angleMax]. For
			// example, yaw 180 plus offset 20 gives 200 degrees.
			float tempAngle = UnityEngine.Random.Range(angleMin, angleMax);
			float bulletAngleY = enemy.transform.rotation.eulerAngles.y + tempAngle ;
			bulletPrefab.transform.rotation = Quaternion.Euler (new Vector3(0,bulletAngleY,0));
			EnemyGzBulletPathLogic[] scriptArray = bulletPrefab.GetComponents<EnemyGzBulletPathLogic>();
			EnemyGzBulletPathLogic script = scriptArray[scriptArray.Length-1];
			script.moveSpeed = moveSpeed ;
			script.angleSpeed = angleSpeed ;
			script.followDis = beginFollowDis ;
			
			//根据子弹的位置校正公转移动的方向和角度
			script.toCheckSpeedY(bulletPrefab.transform.position,moveSpeed);
			EnemyBulletInfo information = bulletPrefab.GetComponent<EnemyBulletInfo>();
			information.power = attackValue ;
			information.elementValue = fiveElement ;
		}
		
		bulletNumCount ++ ;
		// A totalSize of 1 or less stops after the immediate first shot. For example, totalSize 3
		// with offset 0.2 fires at 0, 0.2 and 0.4 seconds.
		if(bulletNumCount >= totalSize){
			gameObject.SetActive(false);
			return ;	
		}
		// Invoke looks the method up by its name string, so renaming toCreateBullet silently
		// breaks the repeat.
		Invoke("toCreateBullet",bulletOffsetTime);
	}
	

	public void toStateDead(){
		gameObject.SetActive(false);
	}

}
