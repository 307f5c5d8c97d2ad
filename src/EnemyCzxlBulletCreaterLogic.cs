/*
 * Sets up a set of falling czxl bullets from a pattern description. toAnalysis takes a bullet and
 * an aim marker from the EnemyBulletCreator pools for each entry. It parks both out of view,
 * attaches movement and path scripts and configures them from the entry. It stamps attack and
 * element data onto the bullet, then deactivates this shared creator so it can take the next
 * request.
 */
using UnityEngine;

//持续性旋流子弹生成器脚本
public class EnemyCzxlBulletCreaterLogic : MonoBehaviour
{
    private GameBulletManager.EnemyBulletCzxlManager czxlManager;

    private float attackValue;
    private int fiveElement;

    /// <summary>
    /// Empty: placement comes entirely from each entry's scope values, not from the enemy.
    /// </summary>
    public void setEnemyAndFirePosition(GameObject obj, Vector3 p)
    {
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

    // Update is called once per frame
    private void Update()
    {
    }

    public void toAnalysis(GameBulletManager.EnemyBulletFather manger)
    {
        czxlManager = (GameBulletManager.EnemyBulletCzxlManager)manger;
        var list = czxlManager.bulletList;

        foreach (var info in list)
        {
            var bullet = EnemyBulletCreator.Static.getBulletPoolObject(info.bulletMouldIndex);
            var bulletAim = EnemyBulletCreator.Static.getBulletPoolObject(info.aimMouldIndex);
            // The marker is sent toBegin before being deactivated below.
            bulletAim.SendMessage("toBegin");

            // Both objects start at y -100, out of play, until the path logic moves them.
            bullet.transform.position = new Vector3(0, -100, 0);
            bullet.transform.rotation = Quaternion.Euler(90, 0, 0);

            bulletAim.transform.position = new Vector3(0, -100, 0);
            bulletAim.SetActive(false);
            bullet.AddComponent<mapMoveScript>();
            bullet.AddComponent<EnemyCzxlBulletPathLogic>();
            EnemyCzxlBulletPathLogic[] logicArray = bullet.GetComponents<EnemyCzxlBulletPathLogic>();
            // The last EnemyCzxlBulletPathLogic is the one just added; a copy stripped by the pool
            // may still exist until its deferred destroy completes.
            EnemyCzxlBulletPathLogic logic = logicArray[logicArray.Length - 1];

            logic.aimObj = bulletAim;

            logic.setGravity(info.accOfGravity);
            logic.setDropTime(info.dropTime);
            logic.toStateWait(info.waitDelayTime);
            logic.bigBangIndex = info.effectMouldIndex;
            logic.setScopeX(info.minX, info.maxX);
            logic.setScopeZ(info.minZ, info.maxZ);

            var bulletInfo = bullet.GetComponent<EnemyBulletInfo>();
            bulletInfo.power = attackValue;
            bulletInfo.elementValue = fiveElement;
            // A hit count of 99 is written for every bullet this creator sets up.
            bulletInfo.hitCount = 99;
        }
        // Deactivating marks the shared creator idle, which lets EnemyBulletCreator accept the
        // next czxl request.
        gameObject.SetActive(false);
    }

    //蓄力阶段死亡
    public void toStateDead()
    {
        gameObject.SetActive(false);
    }
}
