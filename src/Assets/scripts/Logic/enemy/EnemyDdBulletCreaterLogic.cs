/*
 * Spawns every bullet listed in a manager's bulletList in one pass, then destroys its own
 * GameObject. Callers must use the three setters before toAnalysis, because toCreateBullet reads
 * the enemy, fire offset, attack value and element for each bullet. Each pooled bullet gets a
 * fresh path component, and its speeds and timings are copied from its list entry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/*
 * 敌机圆形产生位置的子弹
 * */
public class EnemyDdBulletCreaterLogic : MonoBehaviour {

	private GameBulletManager.EnemyBulletDdManager ddManager = null;

	private GameObject enemy;
	private Vector3 firePosition;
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

	/// <summary>
	/// The cast throws InvalidCastException if the manager is not the Dd subtype. The creator is
	/// destroyed once the loop ends, so each instance fires one volley.
	/// </summary>
	public void toAnalysis(GameBulletManager.EnemyBulletFather manger){
		ddManager = (GameBulletManager.EnemyBulletDdManager)manger;
		List<GameBulletManager.EnemyBulletDd> listTemp = ddManager.bulletList;
		foreach(GameBulletManager.EnemyBulletDd dd in listTemp){
			toCreateBullet(dd);
		}
		GameObject.Destroy (gameObject);
	}

	
	// Update is called once per frame
	void Update () {
	
	}

	
	public void toCreateBullet(GameBulletManager.EnemyBulletDd dd){
		
		// A blocked or inactive state skips this entry silently, and it is never retried.
		if(!camerFollowScript.Static.isCanCreateBullet()){
			return ;
		}
		if(!gameObject.activeSelf){
			return ;	
		}
		GameObject bulletPrefab =EnemyBulletCreator.Static.getBulletPoolObject(dd.bulletMouldIndex1);
		bulletPrefab.transform.parent = gameObject.transform.parent ;
		bulletPrefab.AddComponent<mapMoveScript>();
		bulletPrefab.AddComponent<EnemyDdBulletPathLogic>();
		// The fire offset is rotated by the enemy's rotation, so the muzzle point turns with the
		// enemy's heading.
		Vector3 p1 = enemy.transform.position + DalmebexMathTools.Static.getPositionOffset(firePosition,enemy.transform.rotation);
		bulletPrefab.transform.position = p1 ;
		
		EnemyBulletInfo information = bulletPrefab.GetComponent<EnemyBulletInfo>();
		information.power = attackValue ;
		information.elementValue = fiveElement ;
		bulletPrefab.transform.rotation = Quaternion.Euler (new Vector3 (0,180,0));

		EnemyDdBulletPathLogic[] scriptArray = bulletPrefab.GetComponents<EnemyDdBulletPathLogic>();
		// Takes the last path component, which is the one just added, in case the pooled object
		// still carries earlier ones.
		EnemyDdBulletPathLogic script = scriptArray[scriptArray.Length-1];
		float goToStopPointTime = dd.reachStopPointNeedTime ;
		// Each axis speed is the entry's create-position offset divided by reachStopPointNeedTime,
		// so the offset is covered in exactly that time. For example, createPositionX 2 over 0.5 s
		// gives 4 units per second. A time of zero gives infinite or NaN speeds.
		script.currentSpeedX = dd.createPositionX / goToStopPointTime ;
		script.currentSpeedY = dd.createPositionY / goToStopPointTime ;
		script.currentSpeedZ = dd.createPositionZ / goToStopPointTime ;
		script.goToStopPositionNeedTime = goToStopPointTime ;
		// The float overload of Random.Range picks a stop time between min and max, with both ends
		// included.
		script.stopTime = UnityEngine.Random.Range(dd.stopTimeMin, dd.stopTimeMax );
		
		
		script.bulletMouldIndex2 = dd.bulletMouldIndex2 ;
		script.moveSpeed = dd.moveSpeed ;
		script.angleSpeed = dd.angleSpeed ;		
		script.beginFollowDis = dd.beginFollowDis ;
		script.fiveElement = this.fiveElement ;
		script.power = this.attackValue ;
	}

	public void toStateDead(){
		GameObject.Destroy (gameObject);
	}

}
