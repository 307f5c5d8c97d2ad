/*
 * Central factory for enemy bullets. Prefabs are registered by resource name through
 * addBulletPerfabAndGetBulletIndex, which returns one index shared by bulletStrList, bulletList
 * and poolList. Pattern creators later pull pooled bullets by that index through
 * getBulletPoolObject. toCreateBullet looks up a bullet description in GameBulletManager and
 * dispatches on its type string. Some patterns reuse a single shared creator from GameBulletMould
 * that refuses a new pattern while active; others instantiate a fresh creator under this object.
 * Both clear methods act on this object's children, which hold the pooled bullets and the
 * instantiated creators.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyBulletCreator : MonoBehaviour
{
    public static EnemyBulletCreator Static;

    //子弹预制类名列表
    public List<string> bulletStrList;

    //子弹预制体列表
    public List<GameObject> bulletList;

    //预制体对象池列表
    public List<GameObjectPoolManager> poolList;

    //直形激光子弹生成器
    public GameObject enemyZxBulletCreaterMould;

    //多重子弹生成器
    public GameObject enemyDcBulletCreaterMould;

    //瞄准弯曲激光A子弹生成器
    public GameObject enemyPwxABulletCreaterMould;

    //天降子弹生成器
    public GameObject enemyTtBulletCreaterMould;

    //格子子弹生成器
    public GameObject enemyGzBulletCreaterMould;

    //持续性旋流子弹生成器
    public GameObject enemyCzxlBulletCreaterMould;

    //环形波子弹生成器
    public GameObject enemyHxbBulletCreaterMould;

    //瞄准弯曲激光B子弹生成器
    public GameObject enemyPwxBBulletCreaterMould;

    //散射子弹生成器
    public GameObject enemySxBulletCreaterMould;

    //直线子弹生成器
    public GameObject enemyDdBulletCreaterMould;

    /// <summary>
    /// index must come from addBulletPerfabAndGetBulletIndex since the last toClearAllBulletList;
    /// otherwise poolList throws.
    /// </summary>
    public GameObject getBulletPoolObject(int index)
    {
        return poolList[index].getCanUseGameObject();
    }

    private void Start()
    {
        // Lists are created here, so registering bullets before this Start runs would hit null
        // lists.
        Static = this;
        bulletStrList = new List<string>();
        bulletList = new List<GameObject>();
        poolList = new List<GameObjectPoolManager>();
        // The delay lets GameBulletMould be ready before the shared creators are handed to it; the
        // dc, dd and hxb moulds are instantiated per use instead.
        Invoke("initBulletMould", 0.5F);
    }

    private void initBulletMould()
    {
        GameBulletMould.Static.toInitSx(enemySxBulletCreaterMould);
        GameBulletMould.Static.toInitCzxl(enemyCzxlBulletCreaterMould);
        GameBulletMould.Static.toInitGz(enemyGzBulletCreaterMould);
        GameBulletMould.Static.toInitZx(enemyZxBulletCreaterMould);
        GameBulletMould.Static.toInitTt(enemyTtBulletCreaterMould);
        GameBulletMould.Static.toInitPwxA(enemyPwxABulletCreaterMould);
        GameBulletMould.Static.toInitPwxB(enemyPwxBBulletCreaterMould);
    }

    //通过文件名来添加子弹到子弹列表中，并生成对应的pool，返回一个index下标
    public int addBulletPerfabAndGetBulletIndex(string fileName)
    {
        // Linear search gives each file name one slot; a repeated name returns its existing index
        // without loading again.
        int indexTemp = 0;
        foreach (var fileStr in bulletStrList)
        {
            if (fileStr.CompareTo(fileName) == 0)
            {
                return indexTemp;
            }
            ++indexTemp;
        }
        bulletStrList.Add(fileName);

        var newBullet = Resources.Load("enemyBullet/" + fileName, typeof(GameObject)) as GameObject;
        bulletList.Add(newBullet);
        // Sixteen instances are made per prefab and parented to this object, so at most sixteen of
        // one bullet type are distinct at once.
        var pool = new GameObjectPoolManager(newBullet, 16, this.gameObject);
        poolList.Add(pool);

        // The new entry is last in all three lists, so its index is Count-1.
        return bulletStrList.Count - 1;
    }

    //生成子弹
    public GameObject toCreateBullet(GameObject enemy, Vector3 firePosition, int bulletIndex, float attackValue, int fiveElement)
    {
        // The camera check can veto every type before any work is done.
        if (!camerFollowScript.Static.isCanCreateBullet()) return null;

        var info = GameBulletManager.Static.getBulletInfo(bulletIndex);

        //直形射线
        if (info.type.CompareTo("zx") == 0)
        {
            var bulletZx = GameBulletMould.Static.getZxObject();
            // The shared zx creator runs one pattern at a time; while it is still active the
            // request is dropped and null returned.
            if (bulletZx.activeSelf) return null;

            bulletZx.SetActive(true);
            var logic = bulletZx.GetComponent<EnemyZxBulletCreaterLogic>();
            logic.setEnemyAndFirePosition(enemy, firePosition);
            logic.setAttackValue(attackValue);
            logic.setFiveElement(fiveElement);
            logic.toAnalysis(info.father);
            return bulletZx;
        }

        //多重子弹
        if (info.type.CompareTo("dc") == 0)
        {
            // dc is the only type that spawns several creators, one per entry of its list, each
            // running its own timed chain; nothing is returned.
            var bulletDc = (GameBulletManager.EnemyBulletDcManager)info.father;
            var list = bulletDc.bulletList;
            foreach (var temp in list)
            {
                GameObject creater = Instantiate(enemyDcBulletCreaterMould);
                creater.transform.parent = this.gameObject.transform;
                var logic = creater.GetComponent<EnemyDcBulletCreaterLogic>();
                logic.setEnemyAndFirePosition(enemy, firePosition);
                logic.setAttackValue(attackValue);
                logic.setFiveElement(fiveElement);
                logic.toAnalysis(temp);
            }
            return null;
        }

        //瞄准弯曲激光A
        if (info.type.CompareTo("pwxA") == 0)
        {
            var bulletPwxA = GameBulletMould.Static.getPwxAObject();
            if (bulletPwxA.activeSelf) return null;

            bulletPwxA.SetActive(true);
            var logic = bulletPwxA.GetComponent<EnemyPwxABulletCreaterLogic>();
            logic.setEnemyAndFirePosition(enemy, firePosition);
            logic.setAttackValue(attackValue);
            logic.setFiveElement(fiveElement);
            logic.toAnalysis(info.father);
            return null;
        }

        //直线子弹
        if (info.type.CompareTo("dd") == 0)
        {
            // dd and hxb creators are fresh copies parented here, so toClearAllBulletList destroys
            // them and toClearAllBullet deactivates them.
            GameObject dd = Instantiate(enemyDdBulletCreaterMould);
            dd.transform.parent = this.gameObject.transform;
            var logic = dd.GetComponent<EnemyDdBulletCreaterLogic>();
            logic.setEnemyAndFirePosition(enemy, firePosition);
            logic.setAttackValue(attackValue);
            logic.setFiveElement(fiveElement);
            logic.toAnalysis(info.father);
            return null;
        }

        //天降
        if (info.type.CompareTo("tt") == 0)
        {
            var bulletTt = GameBulletMould.Static.getTtObject();
            if (bulletTt.activeSelf) return null;

            bulletTt.SetActive(true);
            var logic = bulletTt.GetComponent<EnemyTtBulletCreaterLogic>();
            logic.setEnemyAndFirePosition(enemy, firePosition);
            logic.setAttackValue(attackValue);
            logic.setFiveElement(fiveElement);
            logic.toAnalysis(info.father);
            // Only zx, tt, gz and sx return their creator; every other branch, and an unknown
            // type, returns null.
            return bulletTt;
        }

        //格子
        if (info.type.CompareTo("gz") == 0)
        {
            var bulletGz = GameBulletMould.Static.getGzObject();
            if (bulletGz.activeSelf) return null;

            bulletGz.SetActive(true);
            var logic = bulletGz.GetComponent<EnemyGzBulletCreaterLogic>();
            logic.setEnemyAndFirePosition(enemy, firePosition);
            logic.setAttackValue(attackValue);
            logic.setFiveElement(fiveElement);
            logic.toAnalysis(info.father);
            return bulletGz;
        }

        //持续旋流
        if (info.type.CompareTo("czxl") == 0)
        {
            var bulletCzxl = GameBulletMould.Static.getCzxlObject();
            if (bulletCzxl.activeSelf) return null;

            bulletCzxl.SetActive(true);
            var logic = bulletCzxl.GetComponent<EnemyCzxlBulletCreaterLogic>();
            logic.setEnemyAndFirePosition(enemy, firePosition);
            logic.setAttackValue(attackValue);
            logic.setFiveElement(fiveElement);
            logic.toAnalysis(info.father);
            // The czxl creator deactivates itself at the end of toAnalysis, so it is free again
            // immediately.
            return null;
        }

        //环形波
        if (info.type.CompareTo("hxb") == 0)
        {
            GameObject hxb = Instantiate(enemyHxbBulletCreaterMould);
            hxb.transform.parent = this.gameObject.transform;
            var logic = hxb.GetComponent<EnemyHxbBulletCreaterLogic>();
            logic.setEnemyAndFirePosition(enemy, firePosition);
            logic.setAttackValue(attackValue);
            logic.setFiveElement(fiveElement);
            logic.toAnalysis(info.father);
            return null;
        }

        //瞄准弯曲激光
        if (info.type.CompareTo("pwxB") == 0)
        {
            var bulletPwxB = GameBulletMould.Static.getPwxBObject();
            if (bulletPwxB.activeSelf) return null;

            bulletPwxB.SetActive(true);
            var logic = bulletPwxB.GetComponent<EnemyPwxBBulletCreaterLogic>();
            logic.setEnemyAndFirePosition(enemy, firePosition);
            logic.setAttackValue(attackValue);
            logic.setFiveElement(fiveElement);
            logic.toAnalysis(info.father);
            return null;
        }

        //散射
        if (info.type.CompareTo("sx") == 0)
        {
            var bulletSx = GameBulletMould.Static.getSxObject();
            if (bulletSx.activeSelf) return null;

            bulletSx.SetActive(true);
            var logic = bulletSx.GetComponent<EnemySxBulletCreaterLogic>();
            logic.setEnemyAndFirePosition(enemy, firePosition);
            logic.setAttackValue(attackValue);
            logic.setFiveElement(fiveElement);
            logic.toAnalysis(info.father);
            return bulletSx;
        }
        return null;
    }

    public void toClearAllBulletList()
    {
        // Every index handed out before this call becomes invalid because the pools are dropped
        // with the lists.
        bulletStrList.Clear();
        bulletList.Clear();
        poolList.Clear();

        int childCount = this.gameObject.transform.childCount;
        // Walking children from last to first keeps GetChild indexes valid while the loop runs.
        for (int i = childCount - 1; i >= 0; --i)
        {
            Destroy(this.gameObject.transform.GetChild(i).gameObject);
        }
    }

    public void toClearAllBullet()
    {
        int childCount = this.gameObject.transform.childCount;
        for (int i = childCount - 1; i >= 0; --i)
        {
            // Only deactivates children; pools and indexes stay usable, and active checks in
            // creators stop their chains.
            this.gameObject.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    //预制体对象池
    public class GameObjectPoolManager
    {
        private int currentIndex;
        private List<GameObject> objList;

        public GameObjectPoolManager(GameObject resObj, int poolSize, GameObject fatherObj)
        {
            currentIndex = 0;
            objList = new List<GameObject>();

            for (int i = 0; i < poolSize; ++i)
            {
                GameObject obj = Instantiate(resObj);
                obj.transform.parent = fatherObj.transform;
                obj.SetActive(false);
                objList.Add(obj);
            }
        }

        public GameObject getCanUseGameObject()
        {
            // Round-robin from a start of 0 with pre-increment: with 16 objects the first calls
            // return 1, 2, … 15, then 0. The slot is reused even if its bullet is still in flight.
            ++currentIndex;
            if (currentIndex >= objList.Count) currentIndex = 0;
            var objTemp = objList[currentIndex];
            objTemp.SetActive(true);
            // Strips movement and path scripts from the previous use so callers can add fresh
            // ones. Destroy is deferred to the end of the frame, so a stale copy can still be
            // present for the rest of the frame.
            DestroyObject(objTemp.GetComponent<mapMoveScript>());
            DestroyObject(objTemp.GetComponent<EnemyZxBulletPathLogic>());
            DestroyObject(objTemp.GetComponent<EnemyDcBulletPathLogic>());
            DestroyObject(objTemp.GetComponent<EnemyTtBulletPathLogic>());
            DestroyObject(objTemp.GetComponent<EnemyGzBulletPathLogic>());
            DestroyObject(objTemp.GetComponent<EnemyPwxBulletPathLogic>());
            DestroyObject(objTemp.GetComponent<EnemyCzxlBulletPathLogic>());
            DestroyObject(objTemp.GetComponent<EnemySxBulletPathLogic>());
            DestroyObject(objTemp.GetComponent<EnemyHxbBulletPathLogic>());
            DestroyObject(objTemp.GetComponent<EnemyDdBulletPathLogic>());
            return objTemp;
        }
    }
}
