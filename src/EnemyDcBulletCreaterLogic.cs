/*
 * Fires one dc bullet stream in a fixed direction from an enemy. setEnemyAndFirePosition must come
 * first, because toAnalysis reads the enemy's forward vector to pick a direction. toAnalysis then
 * starts an Invoke chain that places one pooled bullet per step along that direction. The object
 * destroys itself after createTotal steps.
 */
using UnityEngine;

//多重子弹生成器脚本
public class EnemyDcBulletCreaterLogic : MonoBehaviour
{
    private GameBulletManager.EnemyBulletDc dcManager;

    private int bulletMouldIndex;
    private Vector3 bulletDir;
    private float createLength;
    private float createTime;
    private int createTotal;
    private int currentIndex;

    private float firstBulletCreateLength;
    private float firstBulletCreateDelayTime;

    private GameObject enemy;
    private Vector3 firePosition;

    private float attackValue;
    private int fiveElement;

    public void setEnemyAndFirePosition(GameObject obj, Vector3 p)
    {
        enemy = obj;
        firePosition = p;
        // The fire offset is turned by the enemy's rotation and added to its position, then height
        // is flattened to 0 on the next line.
        gameObject.transform.position = enemy.transform.position + DalmebexMathTools.Static.getPositionOffset(firePosition, enemy.transform.rotation);
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, 0, gameObject.transform.position.z);
    }

    public void setAttackValue(float valueP)
    {
        attackValue = valueP;
    }

    public void setFiveElement(int valueP)
    {
        fiveElement = valueP;
    }

    // Use this for initialization
    private void Start()
    {
    }

    private void toCreateBullet()
    {
        // If the creator was deactivated, the early return also ends the Invoke chain and the
        // object is left in place.
        if (!gameObject.activeSelf) return;

        // The nth bullet lands firstBulletCreateLength + n*createLength along bulletDir; first
        // length 2 and step 1.5 put n=3 at 6.5.
        var posTemp = transform.position + bulletDir * createLength * currentIndex + bulletDir * firstBulletCreateLength;
        posTemp.y = 0;

        if (camerFollowScript.Static.isCanCreateBullet())
        {
            var bulletTemp = EnemyBulletCreator.Static.getBulletPoolObject(bulletMouldIndex);
            // Bullets go under this creator's parent so they outlive this object's destruction.
            bulletTemp.transform.parent = gameObject.transform.parent;
            bulletTemp.transform.position = posTemp;
            bulletTemp.AddComponent<mapMoveScript>();
            bulletTemp.AddComponent<EnemyDcBulletPathLogic>();
            var info = bulletTemp.GetComponent<EnemyBulletInfo>();
            info.power = attackValue;
            info.elementValue = fiveElement;
        }

        // A step skipped by the camera check still counts toward createTotal.
        ++currentIndex;
        if (currentIndex >= createTotal) Destroy(this.gameObject);
        else Invoke("toCreateBullet", createTime);
    }

    public void toAnalysis(GameBulletManager.EnemyBulletDc manger)
    {
        currentIndex = 0;
        dcManager = manger;
        bulletMouldIndex = dcManager.bulletMouldIndex;
        createTotal = dcManager.totalSize;
        // Direction is fixed once per stream from the enemy's forward and a random angle between
        // angleMin and angleMax.
        bulletDir = DalmebexMathTools.Static.getVector3OffsetY(enemy.transform.forward, Random.Range(dcManager.angleMin, dcManager.angleMax));
        createTime = dcManager.offsetTime;
        createLength = dcManager.offsetLength;
        firstBulletCreateLength = dcManager.firstCreateLength;
        firstBulletCreateDelayTime = dcManager.firstCreateDelayTime;
        // The first bullet waits firstBulletCreateDelayTime; later ones follow every createTime.
        Invoke("toCreateBullet", firstBulletCreateDelayTime);
    }

    //蓄力阶段死亡
    public void toStateDead()
    {
        Destroy(this.gameObject);
    }
}
