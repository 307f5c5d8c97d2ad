/*
 * Fires one bullet per list entry, each on that entry's delayTime timer, using entries in firing
 * order, and deactivates after the last. Each bullet starts at the enemy's fire point and heads
 * along the enemy's yaw plus a random angle. Its path script gets a side vector from the
 * direction, angleChangeSpeed and offsetDis. When the fire point is higher than 0.5, the direction
 * is tilted down toward a point at height 0.5.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/*
 * 敌机三相子弹
 * */
public class EnemySxBulletCreaterLogic : MonoBehaviour {

	
	private GameBulletManager.EnemyBulletSxManager sxManager = null;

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
		sxManager = (GameBulletManager.EnemyBulletSxManager)manger;
		List<GameBulletManager.EnemyBulletSx> listTemp = sxManager.bulletList;
		foreach(GameBulletManager.EnemyBulletSx sx in listTemp){
			// Every timer is queued up front. The list order, not the delay values, decides which
			// entry each timer uses.
			Invoke("toCreateBullet",sx.delayTime);
		}
	}
	public void toCreateBullet(){
		// An inactive creator returns before consuming an entry.
		if(!gameObject.activeSelf){
			return ;	
		}
		GameBulletManager.EnemyBulletSx script = sxManager.bulletList[currentIndex];
		// The index advances before the enemy and camera check, so a skipped shot still uses up
		// its entry.
		currentIndex++;
		
		
		if(enemy != null && camerFollowScript.Static.isCanCreateBullet()){
			GameObject bulletPrefab =EnemyBulletCreator.Static.getBulletPoolObject(script.bulletMouldIndex);
			bulletPrefab.transform.localPosition = new Vector3(0,0,0);
			gameObject.transform.rotation = new Quaternion(0,0,0,0);
			

			bulletPrefab.AddComponent<EnemySxBulletPathLogic>();
			Vector3 p1 = enemy.transform.position + DalmebexMathTools.Static.getPositionOffset(firePosition,enemy.transform.rotation);
			bulletPrefab.transform.position = p1 ;
			float rndAngle = UnityEngine.Random.Range(script.angleMin, script.angleMax);
			float bulletSpeed = script.moveSpeed ;
			EnemySxBulletPathLogic[] scriptArray = bulletPrefab.GetComponents<EnemySxBulletPathLogic>();
			EnemySxBulletPathLogic script1 = scriptArray[scriptArray.Length-1];
			script1.moveSpeed = bulletSpeed ;
			script1.beginX = p1.x ;
			script1.beginY = p1.y ;
			script1.beginZ = p1.z ;
			
			// The bullet's yaw is the enemy's yaw plus the random offset. The same rotation drives
			// both the transform and dir.
			Vector3 p = new Vector3(0,enemy.transform.eulerAngles.y+rndAngle,0);
			bulletPrefab.transform.rotation = Quaternion.Euler(p);
			if(p1.y > 0.5f){
				//子弹发生位置下移
				Vector3 dirTemp = DalmebexMathTools.Static.getVector3(Quaternion.Euler(p));
				// The aim point keeps the bullet's x at height 0.5 and z 4. For example, firing
				// from (1, 2, 8) gives aimPos (0, -1.5, -4). The pitch of that vector is then
				// applied to the flat direction.
				Vector3 aimPos = new Vector3(p1.x,0.5f,4) - p1 ;
				float offsetAngle = DalmebexMathTools.Static.getQuaternion(aimPos).eulerAngles.x;
				script1.dir = DalmebexMathTools.Static.getVector3OffsetX(dirTemp,offsetAngle);
				
			}else{
				script1.dir = DalmebexMathTools.Static.getVector3(Quaternion.Euler(p));
			}
			// The side vector is dir passed through getVector3OffsetY with 90 degrees.
			script1.offsetDir = DalmebexMathTools.Static.getVector3OffsetY(script1.dir,90);
			
			EnemyBulletInfo information = bulletPrefab.GetComponent<EnemyBulletInfo>();
			information.power = attackValue ;
			information.elementValue = fiveElement ;
			// Deg2Rad multiplies by π/180. For example, 90 becomes about 1.571.
			script1.angleChangeSpeed = Mathf.Deg2Rad * script.angleChangeSpeed;
			script1.offsetMaxLength = script.offsetDis ;
		}
		
		// The creator deactivates once every entry has been consumed, whether each was fired or
		// skipped.
		if(currentIndex >= sxManager.bulletList.Count){
			gameObject.SetActive(false);	
		}
		
	}
	

	public void toStateDead(){
		gameObject.SetActive(false);	
	}
}
