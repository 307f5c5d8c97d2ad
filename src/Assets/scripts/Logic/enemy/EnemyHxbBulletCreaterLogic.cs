/*
 * Launches one bullet on an arc from an enemy's fire point toward a spot near the middle player,
 * then destroys the creator. All the work happens in the single call to toAnalysis, so the setters
 * must be called before it. The arc's acceleration and start speed both come from the parabola
 * helper, using the straight distance to the target and the manager's oneCycleTime.
 */
using UnityEngine;
using System;

/*
 * 敌机抛物线子弹HuXingBullet
 * */
public class EnemyHxbBulletCreaterLogic : MonoBehaviour {

	private GameBulletManager.EnemyBulletHxbManager hxbManager = null;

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
	public void toAnalysis(GameBulletManager.EnemyBulletFather manger){
		hxbManager = (GameBulletManager.EnemyBulletHxbManager)manger;
		// The fire point is the enemy position plus the fire offset rotated by the enemy's
		// rotation.
		Vector3 p1 = enemy.transform.position + DalmebexMathTools.Static.getPositionOffset(firePosition,enemy.transform.rotation);
		GameObject bullet = EnemyBulletCreator.Static.getBulletPoolObject(hxbManager.bulletMouldIndex);
		bullet.transform.parent = gameObject.transform.parent ;
		bullet.transform.position = p1 ;
		// Jitter around the middle player: x within ±0.1, y raised by 0.3 to 0.6, and z shifted by
		// 0 to 1 unit toward negative z.
		float rndValueX = UnityEngine.Random.Range(-0.1f,0.1f);
		float rndValueY = UnityEngine.Random.Range(0.3f,0.6f);
		float rndValueZ = UnityEngine.Random.Range(-1f,0f);
		Vector3 lookForward = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition() +
			 new Vector3(rndValueX,rndValueY,rndValueZ);
		
		
		// The same length and oneCycleTime feed both acc and beginSpeed, so the two values
		// describe one consistent flight.
		float length = Vector3.Distance(p1,lookForward);
		float oneCycleTime = hxbManager.oneCycleTime ;
		// Normalised so moveDir carries only the heading, while distance is folded into the
		// acceleration.
		Vector3 tempDir = (lookForward - p1).normalized ;
		float acc = DalmebexParabolaTools.Static.getAccWithLengthAndTime(length, oneCycleTime);
		
		float beginAngle = UnityEngine.Random.Range(hxbManager.beginAngleMin, hxbManager.beginAngleMax);
		
		gameObject.transform.rotation = Quaternion.Euler (new Vector3(0,0,beginAngle)) ;
		bullet.AddComponent<EnemyHxbBulletPathLogic>();
		EnemyHxbBulletPathLogic[] scriptArray = bullet.GetComponents<EnemyHxbBulletPathLogic>();
		// Takes the last component, which is the one just added, in case the pooled bullet already
		// has earlier copies.
		EnemyHxbBulletPathLogic script = scriptArray[scriptArray.Length-1];
		script.beginX = p1.x ;
		script.beginY = p1.y ;
		script.beginZ = p1.z ;
		script.moveDir = tempDir ;
		script.accValue = acc ;
		script.oneCycleTime = oneCycleTime ;
		script.beginSpeed = DalmebexParabolaTools.Static.getBeginSpeed(acc, oneCycleTime) ;
		script.rotateSpeedUp =  hxbManager.rotateSpeedUp;
		script.rotateSpeedDown = hxbManager.rotateSpeedDown ;
		
		EnemyBulletInfo information = bullet.GetComponent<EnemyBulletInfo>();
		information.power = attackValue ;
		information.elementValue = fiveElement ;
		
		// The creator is destroyed right after its single bullet is launched.
		GameObject.Destroy(gameObject);
	}
	// Use this for initialization
	void Start () {
		
	}
	

	public void toStateDead(){
		GameObject.Destroy (gameObject);
	}
}
