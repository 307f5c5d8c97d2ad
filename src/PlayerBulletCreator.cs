/*
 * Keeps fixed pools of pre-instantiated player bullets, one pool per hero bullet kind, and hands
 * them out round-robin. Start publishes the component as Static and fills each pool with inactive
 * children of this object, so the create methods work only after Start has run. Each create method
 * returns at once when isOpenPlayerBullet is false. Otherwise it advances that pool's index with
 * wraparound, activates the chosen bullet, places and rotates it, sets its unit direction and
 * speed, and writes damage, element and crit data to its PlayerBulletInfo. Pools never grow, so a
 * burst larger than a pool takes over bullets still in flight.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerBulletCreator : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, so it is null for anything that reads it earlier.
    /// </summary>
    public static PlayerBulletCreator Static;

    /// <summary>
    /// Master switch checked first by every create method; when false nothing is taken from any
    /// pool.
    /// </summary>
    public bool isOpenPlayerBullet;

    //英雄01的子弹
    public GameObject bulletHero01;
    /// <summary>
    /// Ring index into the pool below; create methods increment it before reading, so the first
    /// bullet handed out is element 1 and element 0 comes after the last.
    /// </summary>
    private int bulletHero01_index = 0;
    public List<GameObject> bulletHero01_List;

    //英雄02的子弹
    public GameObject bulletHero02;
    private int bulletHero02_index = 0;
    public List<GameObject> bulletHero02_List;

    //英雄05的子弹
    public GameObject bulletHero05;
    private int bulletHero05_index = 0;
    public List<GameObject> bulletHero05_List;

    //英雄01 必杀技
    public GameObject bulletHero01Sp;
    private int bulletHero01Sp_index = 0;
    public List<GameObject> bulletHero01Sp_List;

    //英雄02 必杀技
    public GameObject bulletHero02Sp;
    public int bulletHero02Sp_index = 0;
    public List<GameObject> bulletHero02Sp_List;

    //英雄05 必杀技
    public GameObject bulletHero05Sp;
    public int bulletHero05Sp_index = 0;
    public List<GameObject> bulletHero05Sp_List;

    //特殊的子弹
    public List<GameObject> parabolaBulletList = new List<GameObject>();


    void Start()
    {
        PlayerBulletCreator.Static = this;

        // Start sets the flag to true even though its field initializer already does.
        isStopCreatePlayerBullet = true;

        //实例化英雄1的子弹
        bulletHero01_List = new List<GameObject>();
        // Pool sizes are fixed here: 10 for each normal bullet kind, 16 for the hero 1 and hero 2
        // specials, and 4 for the hero 5 special.
        int instantiateCount = 10;
        bulletHero01_index = 0;
        for (int i = 0; i < instantiateCount; i++)
        {
            // Each instance is parented under this object and deactivated at once, so it stays
            // hidden until a create method activates it.
            GameObject obj = (GameObject)GameObject.Instantiate(bulletHero01);
            obj.transform.parent = this.gameObject.transform;
            bulletHero01_List.Add(obj);
            obj.SetActive(false);
        }

        //实例化英雄2的子弹
        bulletHero02_List = new List<GameObject>();
        instantiateCount = 10;
        bulletHero02_index = 0;
        for (int i = 0; i < instantiateCount; i++)
        {
            GameObject obj = (GameObject)GameObject.Instantiate(bulletHero02);
            obj.transform.parent = this.gameObject.transform;
            bulletHero02_List.Add(obj);
            obj.SetActive(false);
        }

        //实例化英雄5的子弹
        bulletHero05_List = new List<GameObject>();
        instantiateCount = 10;
        bulletHero05_index = 0;
        for (int i = 0; i < instantiateCount; i++)
        {
            GameObject obj = (GameObject)GameObject.Instantiate(bulletHero05);
            obj.transform.parent = this.gameObject.transform;
            bulletHero05_List.Add(obj);
            obj.SetActive(false);
        }

        //实例化英雄1的必杀子弹
        bulletHero01Sp_List = new List<GameObject>();
        instantiateCount = 16;
        bulletHero01Sp_index = 0;
        for (int i = 0; i < instantiateCount; i++)
        {
            GameObject obj = (GameObject)GameObject.Instantiate(bulletHero01Sp);
            obj.transform.parent = this.gameObject.transform;
            bulletHero01Sp_List.Add(obj);
            obj.SetActive(false);
        }

        //实例化英雄2的必杀子弹
        bulletHero02Sp_List = new List<GameObject>();
        instantiateCount = 16;
        bulletHero02Sp_index = 0;
        for (int i = 0; i < instantiateCount; i++)
        {
            GameObject obj = (GameObject)GameObject.Instantiate(bulletHero02Sp);
            obj.transform.parent = this.gameObject.transform;
            bulletHero02Sp_List.Add(obj);
            obj.SetActive(false);
        }

        //实例化英雄5的必杀子弹
        bulletHero05Sp_List = new List<GameObject>();
        // With only four, a fifth hero 5 special fired while four are active takes over the one
        // handed out earliest.
        instantiateCount = 4;
        bulletHero05Sp_index = 0;
        for (int i = 0; i < instantiateCount; i++)
        {
            GameObject obj = (GameObject)GameObject.Instantiate(bulletHero05Sp);
            obj.transform.parent = this.gameObject.transform;
            bulletHero05Sp_List.Add(obj);
            obj.SetActive(false);
        }
    }

    #region 子弹属性
    /// <summary>
    /// Only read through the getter below; nothing else in this class uses it.
    /// </summary>
    private float playerBulletMaxEffectLength = 19;

    public float getPlayerBulletMaxEffectLength()
    {
        return playerBulletMaxEffectLength;
    }
    #endregion
    #region Old_Method


    //-----------------------------
    //生成英雄1必杀子弹
    public void toCreateBulletHero01SpL(Vector3 beginPosition, Vector3 targetPosition, float angle,float power,int fiveElement)
    {
        // Checked before touching the index, so a disabled call leaves the ring position
        // unchanged.
        if (!isOpenPlayerBullet) { return; }

        bulletHero01Sp_index++;
        // Wraps the incremented index; with 16 bullets, index 15 becomes 16 and is reset to 0.
        if (bulletHero01Sp_index >= bulletHero01Sp_List.Count)
        {
            bulletHero01Sp_index = 0;
        }
        GameObject obj = bulletHero01Sp_List[bulletHero01Sp_index];
        obj.SetActive(true);

        //获取组件
        obj.transform.position = beginPosition;
        // The z rotation comes straight from the caller's angle.
        obj.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
        pkhero01SpBulletLogic hero01Sp = obj.GetComponent<pkhero01SpBulletLogic>();
        // normalized gives a unit direction so moveSpeed alone sets the pace; if begin and target
        // coincide, Unity returns a zero vector.
        hero01Sp.dir = (targetPosition - beginPosition).normalized;

        hero01Sp.moveSpeed = 20f;
        hero01Sp.rotateSpeed = 720;

        PlayerBulletInfo info = obj.GetComponent<PlayerBulletInfo>();
        // Each special shot carries an eighth of the given power, e.g. 80 becomes 10.
        info.power = power/8;

        info.elementValue = fiveElement;
        info.heroId = 1;
        info.isCrit = false;
    }

    /// <summary>
    /// Same steps and values as the left variant, drawing from the same hero 1 special pool and
    /// ring index.
    /// </summary>
    public void toCreateBulletHero01SpR(Vector3 beginPosition, Vector3 targetPosition, float angle, float power, int fiveElement)
    {
        if (!isOpenPlayerBullet) { return; }

        bulletHero01Sp_index++;
        if (bulletHero01Sp_index >= bulletHero01Sp_List.Count)
        {
            bulletHero01Sp_index = 0;
        }
        GameObject obj = bulletHero01Sp_List[bulletHero01Sp_index];
        obj.SetActive(true);

        //获取组件
        obj.transform.position = beginPosition;
        obj.transform.rotation = Quaternion.Euler(new Vector3(0,0,angle));
        pkhero01SpBulletLogic hero01Sp = obj.GetComponent<pkhero01SpBulletLogic>();
        hero01Sp.dir = (targetPosition - beginPosition).normalized;

        hero01Sp.moveSpeed = 20f;
        hero01Sp.rotateSpeed = 720;

        PlayerBulletInfo info = obj.GetComponent<PlayerBulletInfo>();
        info.power = power / 8;

        info.elementValue = fiveElement;
        info.heroId = 1;
        info.isCrit = false;
    }

    //------------------
    //生成英雄2必杀子弹
    public void toCreateBulletHero02Sp(Vector3 beginPosition, Vector3 targetPosition, float angle, float power, int fiveElement)
    {
        // Hero 2 specials use the pkhero02SpBulletLogic2 movement component with speed 6 and no
        // spin; heroId is not written, so it keeps the pooled object's value.
        if (!isOpenPlayerBullet) { return; }

        bulletHero02Sp_index++;
        if (bulletHero02Sp_index >= bulletHero02Sp_List.Count)
        {
            bulletHero02Sp_index = 0;
        }
        GameObject obj = bulletHero02Sp_List[bulletHero02Sp_index];
        obj.SetActive(true);

        //获取组件
        obj.transform.position = beginPosition;
        obj.transform.rotation = Quaternion.Euler(new Vector3(0,0,angle));
        pkhero02SpBulletLogic2 hero02Sp = obj.GetComponent<pkhero02SpBulletLogic2>();
        hero02Sp.dir = (targetPosition - beginPosition).normalized;

        hero02Sp.moveSpeed = 6;
        hero02Sp.rotateSpeed = 0;

        PlayerBulletInfo info = obj.GetComponent<PlayerBulletInfo>();
        info.power = power;
        info.elementValue = fiveElement;
        info.isCrit = false;
    }

    //--------
    //生成英雄1的子弹
    public void toCreateBulletHero01Left(Vector3 beginPosition, Vector3 targetPosition,float power,int fiveElement,bool isCrit)
    {
        if (!isOpenPlayerBullet) { return; }

        bulletHero01_index++;
        if (bulletHero01_index >= bulletHero01_List.Count)
        {
            bulletHero01_index = 0;
        }
        GameObject obj = bulletHero01_List[bulletHero01_index];
        obj.SetActive(true);
        //获取组件
        obj.transform.position = beginPosition;
        // Random.Range with int arguments excludes the upper bound, so the tilt is a whole number
        // of degrees from 0 to 39; the right variant uses -40 to -1.
        obj.transform.rotation = Quaternion.Euler(new Vector3(0,0,Random.Range(0,40)));
        pkhero01SpBulletLogic hero01 = obj.GetComponent<pkhero01SpBulletLogic>();
        hero01.dir = (targetPosition - beginPosition).normalized;
        hero01.moveSpeed = 20f;
        PlayerBulletInfo info = obj.GetComponent<PlayerBulletInfo>();
        info.power = power;
        // A crit multiplies power by 1.5, e.g. 40 becomes 60, and sets the flag; otherwise the
        // flag is cleared so a reused bullet does not keep an earlier crit.
        if (isCrit)
        {
            info.power *= 1.5f;
            info.isCrit = true;
        }
        else
        {
            info.isCrit = false;
        }
        info.elementValue = fiveElement;
        info.heroId = 1;
    }

    /// <summary>
    /// Mirrors the left variant with a negative tilt; both share one pool and index, so left and
    /// right shots cycle through the same ten bullets.
    /// </summary>
    public void toCreateBulletHero01Right(Vector3 beginPosition, Vector3 targetPosition,float power,int fiveElement,bool isCrit)
    {
        if (!isOpenPlayerBullet) { return; }

        bulletHero01_index++;
        if (bulletHero01_index >= bulletHero01_List.Count)
        {
            bulletHero01_index = 0;
        }
        GameObject obj = bulletHero01_List[bulletHero01_index];
        obj.SetActive(true);
        //获取组件
        obj.transform.position = beginPosition;
        obj.transform.rotation = Quaternion.Euler(new Vector3(0, 0, Random.Range(-40, 0)));
        pkhero01SpBulletLogic hero01 = obj.GetComponent<pkhero01SpBulletLogic>();
        hero01.dir = (targetPosition - beginPosition).normalized;

        hero01.moveSpeed = 20f;

        PlayerBulletInfo info = obj.GetComponent<PlayerBulletInfo>();
        info.power = power;
        if (isCrit)
        {
            info.power *= 1.5f;
            info.isCrit = true;
        }
        else
        {
            info.isCrit = false;
        }

        info.elementValue = fiveElement;
        info.heroId = 1;
    }

    //-------
    //生成英雄5的子弹
    public void toCreateBulletHero05Left(Vector3 beginPosition, Vector3 targetPosition, float power, int fiveElement, bool isCrit)
    {
        if (!isOpenPlayerBullet) { return; }

        bulletHero05_index++;
        if (bulletHero05_index >= bulletHero05_List.Count)
        {
            bulletHero05_index = 0;
        }
        GameObject obj = bulletHero05_List[bulletHero05_index];
        obj.SetActive(true);
        //获取组件
        obj.transform.position = beginPosition;
        // Random.Range(0, 0) with ints returns 0, so hero 5 normal bullets are never tilted.
        obj.transform.rotation = Quaternion.Euler(new Vector3(0, 0, Random.Range(0, 0)));
        pkhero01SpBulletLogic hero05 = obj.GetComponent<pkhero01SpBulletLogic>();
        hero05.dir = (targetPosition - beginPosition).normalized;
        hero05.moveSpeed = 20f;
        PlayerBulletInfo info = obj.GetComponent<PlayerBulletInfo>();
        info.power = power;
        if (isCrit)
        {
            info.power *= 1.5f;
            info.isCrit = true;
        }
        else
        {
            info.isCrit = false;
        }
        // Unlike hero 1 bullets, heroId is not written here, so it keeps whatever value the pooled
        // object already holds.
        info.elementValue = fiveElement;
    }

    /// <summary>
    /// Same steps and values as the hero 5 left variant, sharing its pool and index.
    /// </summary>
    public void toCreateBulletHero05Right(Vector3 beginPosition, Vector3 targetPosition, float power, int fiveElement, bool isCrit)
    {
        if (!isOpenPlayerBullet) { return; }

        bulletHero05_index++;
        if (bulletHero05_index >= bulletHero05_List.Count)
        {
            bulletHero05_index = 0;
        }
        GameObject obj = bulletHero05_List[bulletHero05_index];
        obj.SetActive(true);
        //获取组件
        obj.transform.position = beginPosition;
        obj.transform.rotation = Quaternion.Euler(new Vector3(0, 0, Random.Range(0, 0)));
        pkhero01SpBulletLogic hero05 = obj.GetComponent<pkhero01SpBulletLogic>();
        hero05.dir = (targetPosition - beginPosition).normalized;

        hero05.moveSpeed = 20f;

        PlayerBulletInfo info = obj.GetComponent<PlayerBulletInfo>();
        info.power = power;
        if (isCrit)
        {
            info.power *= 1.5f;
            info.isCrit = true;
        }
        else
        {
            info.isCrit = false;
        }

        info.elementValue = fiveElement;
    }

    public void toCreateBulletHero05Sp(Vector3 beginPosition, Vector3 targetPosition, float angle, float power, int fiveElement)
    {
        if (!isOpenPlayerBullet) { return; }

        bulletHero05Sp_index++;
        if (bulletHero05Sp_index >= bulletHero05Sp_List.Count)
        {
            bulletHero05Sp_index = 0;
        }
        GameObject obj = bulletHero05Sp_List[bulletHero05Sp_index];
        obj.SetActive(true);

        //获取组件
        beginPosition.y = 0;
        targetPosition.y = 0;
        obj.transform.position = beginPosition;

        obj.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
        pkhero01SpBulletLogic hero05Sp = obj.GetComponent<pkhero01SpBulletLogic>();
        hero05Sp.dir = (targetPosition - beginPosition).normalized;

        hero05Sp.moveSpeed = 4;
        hero05Sp.rotateSpeed = 0;

        PlayerBulletInfo info = obj.GetComponent<PlayerBulletInfo>();
        info.power = power;
        // hitCount is written only by this method; the other create methods leave it as the pooled
        // object already holds it.
        info.hitCount = 99;
        info.elementValue = fiveElement;
        info.isCrit = false;
    }

    //----------
    //生成英雄2的子弹
    public void toCreateBulletHero02Left(Vector3 beginPosition, Vector3 targetPosition, float power, int fiveElement, bool isCrit)
    {
        if (!isOpenPlayerBullet) { return; }

        bulletHero02_index++;
        if (bulletHero02_index >= bulletHero02_List.Count)
        {
            bulletHero02_index = 0;
        }
        GameObject obj = bulletHero02_List[bulletHero02_index];
        obj.SetActive(true);
        //获取组件
        obj.transform.position = beginPosition;
        obj.transform.rotation = Quaternion.Euler(new Vector3(0, 0, Random.Range(0, 0)));
        pkhero01SpBulletLogic hero02 = obj.GetComponent<pkhero01SpBulletLogic>();
        hero02.dir = (targetPosition - beginPosition).normalized;
        // Left and right hero 2 shots differ only in speed: 16 here, 22 on the right.
        hero02.moveSpeed = 16f;
        PlayerBulletInfo info = obj.GetComponent<PlayerBulletInfo>();
        info.power = power;
        if (isCrit)
        {
            info.power *= 1.5f;
            info.isCrit = true;
        }
        else
        {
            info.isCrit = false;
        }
        info.elementValue = fiveElement;
    }

    public void toCreateBulletHero02Right(Vector3 beginPosition, Vector3 targetPosition, float power, int fiveElement, bool isCrit)
    {
        if (!isOpenPlayerBullet) { return; }

        bulletHero02_index++;
        if (bulletHero02_index >= bulletHero02_List.Count)
        {
            bulletHero02_index = 0;
        }
        GameObject obj = bulletHero02_List[bulletHero02_index];
        obj.SetActive(true);
        //获取组件
        obj.transform.position = beginPosition;
        obj.transform.rotation = Quaternion.Euler(new Vector3(0, 0, Random.Range(0, 0)));
        pkhero01SpBulletLogic hero02 = obj.GetComponent<pkhero01SpBulletLogic>();
        hero02.dir = (targetPosition - beginPosition).normalized;

        hero02.moveSpeed = 22f;

        PlayerBulletInfo info = obj.GetComponent<PlayerBulletInfo>();
        info.power = power;
        if (isCrit)
        {
            info.power *= 1.5f;
            info.isCrit = true;
        }
        else
        {
            info.isCrit = false;
        }

        info.elementValue = fiveElement;
    }
    #endregion

    #region 是否停止创建子弹

    /// <summary>
    /// Only stored and exposed through the setter and getter; no create method in this class reads
    /// it, so it does not affect them.
    /// </summary>
    public bool isStopCreatePlayerBullet = true;

    /// <summary>
    /// 设置是否需要创建子弹
    /// </summary>
    public void setIsStopCreatePlayerBullet(bool isP)
    {
        this.isStopCreatePlayerBullet = isP;
    }

    /// <summary>
    /// 获取是否需要创建子弹
    /// </summary>
    public bool getIsStopCreatePlayerBullet()
    {
        return isStopCreatePlayerBullet;
    }
    #endregion
}
