/*
 * Pools the hero bullets and effects used in battle: Start pre-instantiates fixed-size inactive
 * lists for the normal shots of heroes 1, 2 and 5, their skill shots and hero 5's fire effect, all
 * parented to this object. Each create method, when isOpenPlayerBullet is true, advances its
 * pool's index round-robin, activates the chosen object, places and turns it, configures its
 * movement component and fills its PlayerBulletInfo with power, element and crit flag. Normal
 * shots also take a team tag from PkCalculateTools.Static, so that instance must exist before they
 * are called.
 */
using System.Collections.Generic;
using UnityEngine;

//我方子弹  攻击1/ 攻击2 / 技能1 / 技能2 /
public class pkPlayerBulletCreator : MonoBehaviour
{
    public static pkPlayerBulletCreator Static;
    /// <summary>
    /// Master switch read first by every create method here; when false they return before touching
    /// any pool index.
    /// </summary>
    [SerializeField]
    private bool isOpenPlayerBullet;

    //英雄1 普通攻击 左弹
    public GameObject bulletHero01;
    /// <summary>
    /// Holds the last entry handed out; it is advanced before use, so the first hero-1 shot takes
    /// entry 1 and entry 0 is used last in each cycle.
    /// </summary>
    int bulletHero01_index = 0;
    public List<GameObject> bulletHero01_List;
    //英雄2 普通攻击 左弹
    public GameObject bulletHero02;
    int bulletHero02_index = 0;
    public List<GameObject> bulletHero02_List;

    //英雄5 普通攻击 左弹
    public GameObject bulletHero05;
    int bulletHero05_index = 0;
    public List<GameObject> bulletHero05_List;

    //英雄1 技能 技能弹
    public GameObject bulletHero01Sp;
    int bulletHero01Sp_index = 0;
    public List<GameObject> bulletHero01Sp_List;
    //英雄2 技能 技能弹
    public GameObject bulletHero02Sp;
    public int bulletHero02Sp_index = 0;
    public List<GameObject> bulletHero02Sp_List;
    //英雄5 技能 技能弹
    public GameObject bulletHero05Sp;
    public int bulletHero05Sp_index = 0;
    public List<GameObject> bulletHero05Sp_List;

    public GameObject hero05FireEffect;
    public int effectHero05Fire_index = 0;
    public List<GameObject> effectHero05Fire_List;

    public List<GameObject> parabolaBulletList = new List<GameObject>();

    /// <summary>
    /// Only stored and returned in this class; the create methods gate on isOpenPlayerBullet, not
    /// on this flag.
    /// </summary>
    public bool isStopCreatePlayerBullet = true;//true - 无法生成子弹 不意味着不能移动

    //弹幕产生 距离中线产生时间
    private float playerBulletMaxEffectLength = 19;

    public void setIsOpenPlayerBullet(bool isP)
    {
        isOpenPlayerBullet = isP;
    }
    public void setIsStopCreatePlayerBullet(bool isP)
    {
        isStopCreatePlayerBullet = isP;
    }
    public bool getIsStopCreatePlayerBullet()
    {
        return isStopCreatePlayerBullet;
    }
    // Use this for initialization
    void Start()
    {
        // Static is set in Start, not Awake, so a script reading pkPlayerBulletCreator.Static
        // before this Start has run gets null.
        Static = this;

        isStopCreatePlayerBullet = true;//一开始不能产生我方弹幕
        //英雄1 普通攻击 左弹
        bulletHero01_List = new List<GameObject>();
        // Pool size caps how many of a kind can be live at once: the 31st hero-1 shot reuses the
        // first object handed out, wherever it is.
        int numBulletP = 30;
        bulletHero01_index = 0;
        for (int i = 0; i < numBulletP; i++)
        {
            GameObject go = (GameObject)GameObject.Instantiate(bulletHero01);
            go.transform.parent = this.gameObject.transform;
            bulletHero01_List.Add(go);
            go.SetActive(false);
        }

        //英雄2 普通攻击 左弹
        bulletHero02_List = new List<GameObject>();
        // Hero 2's normal pool holds 20, fewer than the 30 for heroes 1 and 5.
        numBulletP = 20;
        bulletHero02_index = 0;
        for (int i = 0; i < numBulletP; i++)
        {
            GameObject go = (GameObject)GameObject.Instantiate(bulletHero02);
            go.transform.parent = this.gameObject.transform;
            bulletHero02_List.Add(go);
            go.SetActive(false);
        }

        //英雄5 普通攻击 左弹
        bulletHero05_List = new List<GameObject>();
        numBulletP = 30;
        bulletHero05_index = 0;
        for (int i = 0; i < numBulletP; i++)
        {
            GameObject go = (GameObject)GameObject.Instantiate(bulletHero05);
            go.transform.parent = this.gameObject.transform;
            bulletHero05_List.Add(go);
            go.SetActive(false);
        }

        //英雄1 技能 技能弹
        bulletHero01Sp_List = new List<GameObject>();
        // Both the left and right skill-1 calls draw from these 16 objects.
        numBulletP = 16;
        bulletHero01Sp_index = 0;
        for (int i = 0; i < numBulletP; i++)
        {
            GameObject go = (GameObject)GameObject.Instantiate(bulletHero01Sp);
            go.transform.parent = this.gameObject.transform;
            bulletHero01Sp_List.Add(go);
            go.SetActive(false);
        }

        //英雄2 技能 技能弹
        bulletHero02Sp_List = new List<GameObject>();
        numBulletP = 16;
        bulletHero02Sp_index = 0;
        for (int i = 0; i < numBulletP; i++)
        {
            GameObject go = (GameObject)GameObject.Instantiate(bulletHero02Sp);
            go.transform.parent = this.gameObject.transform;
            bulletHero02Sp_List.Add(go);
            go.SetActive(false);
        }

        //英雄5 技能 技能弹
        bulletHero05Sp_List = new List<GameObject>();
        // Hero 5's skill pool holds only 4, so a fifth skill shot reuses the first one while it
        // may still be travelling.
        numBulletP = 4;
        bulletHero05Sp_index = 0;
        for (int i = 0; i < numBulletP; i++)
        {
            GameObject go = (GameObject)GameObject.Instantiate(bulletHero05Sp);
            go.transform.parent = this.gameObject.transform;
            bulletHero05Sp_List.Add(go);
            go.SetActive(false);
        }

        //英雄5 气场特效
        effectHero05Fire_List = new List<GameObject>();
        numBulletP = 20;
        effectHero05Fire_index = 0;
        for (int i = 0; i < numBulletP; i++)
        {
            GameObject go = (GameObject)GameObject.Instantiate(hero05FireEffect);
            go.transform.parent = this.gameObject.transform;
            effectHero05Fire_List.Add(go);
            // Every particle system under each fire effect plays at 1.6 speed, faster than the 1.2
            // used for hit effects in pkEffectCreator.
            ParticleSystem[] pss = go.GetComponentsInChildren<ParticleSystem>();
            for (int j = 0; j < pss.Length; j++)
            {
                pss[j].playbackSpeed = 1.6f;
            }
            // Pooled objects start hidden; the create methods switch them on with SetActive(true).
            go.SetActive(false);
        }
    }
    /// <summary>
    /// Returns the 19 set at the field; nothing in this class changes it.
    /// </summary>
    public float getPlayerBulletMaxEffectLength()
    {
        return playerBulletMaxEffectLength;
    }
    //技能1 创建子弹 左侧
    public void toCreateBulletHero01SpL(Vector3 beginPosition, Vector3 targetPosition, float angle, float power, int fiveElement)
    {
        if (isOpenPlayerBullet == false)
        {
            return;
        }
        //技能1 创建子弹
        bulletHero01Sp_index++;
        // The index is shared with toCreateBulletHero01SpR, so alternating left and right calls
        // walk the 16-entry pool in order, wrapping from 15 to 0.
        if (bulletHero01Sp_index >= bulletHero01Sp_List.Count)
        {
            bulletHero01Sp_index = 0;
        }
        //技能1 创建子弹
        GameObject bullet1 = bulletHero01Sp_List[bulletHero01Sp_index];
        bullet1.SetActive(true);
        bullet1.transform.position = beginPosition;
        // The z roll only orients the model; the travel direction is dir below, the unit vector
        // from begin to target, which Unity's normalized makes zero if the two points coincide.
        bullet1.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));

        pkhero01SpBulletLogic pkhero01SpBulletLogic1 = bullet1.GetComponent<pkhero01SpBulletLogic>();
        pkhero01SpBulletLogic1.dir = (targetPosition - beginPosition).normalized;
        pkhero01SpBulletLogic1.moveSpeed = 20;
        pkhero01SpBulletLogic1.rotateSpeed = 720;
        PlayerBulletInfo playerBulletInfo1 = bullet1.GetComponent<PlayerBulletInfo>();
        // Each skill-1 bullet carries an eighth of the given power, e.g. 800 becomes 100, and
        // never counts as a crit.
        playerBulletInfo1.power = power / 8;
        playerBulletInfo1.elementValue = fiveElement;
        playerBulletInfo1.heroId = 1;
        playerBulletInfo1.isCrit = false;
    }

    //技能1 创建子弹 右侧
    public void toCreateBulletHero01SpR(Vector3 beginPosition, Vector3 targetPosition, float angle, float power, int fiveElement)
    {
        if (isOpenPlayerBullet == false)
        {
            return;
        }
        //技能1 创建子弹
        bulletHero01Sp_index++;
        if (bulletHero01Sp_index >= bulletHero01Sp_List.Count)
        {
            bulletHero01Sp_index = 0;
        }
        // Same steps as the left version; which side a bullet appears on comes from the caller's
        // beginPosition and angle.
        GameObject bullet2 = bulletHero01Sp_List[bulletHero01Sp_index];
        bullet2.SetActive(true);
        bullet2.transform.position = beginPosition;
        bullet2.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));

        pkhero01SpBulletLogic pkhero01SpBulletLogic2 = bullet2.GetComponent<pkhero01SpBulletLogic>();
        pkhero01SpBulletLogic2.dir = (targetPosition - beginPosition).normalized;
        pkhero01SpBulletLogic2.moveSpeed = 20;
        pkhero01SpBulletLogic2.rotateSpeed = 720;
        PlayerBulletInfo playerBulletInfo2 = bullet2.GetComponent<PlayerBulletInfo>();
        playerBulletInfo2.power = power / 8;
        playerBulletInfo2.elementValue = fiveElement;
        playerBulletInfo2.heroId = 1;
        playerBulletInfo2.isCrit = false;
    }


    //英雄2 技能 创建子弹 
    public void toCreateBulletHero02Sp(Vector3 beginPosition, Vector3 targetPosition, float angle, float power, int fiveElement)
    {
        if (isOpenPlayerBullet == false)
        {
            return;
        }
        //技能2 创建子弹
        bulletHero02Sp_index++;
        if (bulletHero02Sp_index >= bulletHero02Sp_List.Count)
        {
            bulletHero02Sp_index = 0;
        }
        //技能2 创建子弹
        GameObject bullet2p2 = bulletHero02Sp_List[bulletHero02Sp_index];
        bullet2p2.SetActive(true);
        bullet2p2.transform.position = beginPosition;
        bullet2p2.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));

        // Hero 2's skill bullet uses its own logic component, moving at 6 with no spin, and keeps
        // the full power.
        pkhero02SpBulletLogic2 pkhero02SpBulletLogic2p2 = bullet2p2.GetComponent<pkhero02SpBulletLogic2>();
        pkhero02SpBulletLogic2p2.dir = (targetPosition - beginPosition).normalized;
        pkhero02SpBulletLogic2p2.moveSpeed = 6;
        pkhero02SpBulletLogic2p2.rotateSpeed = 0;
        PlayerBulletInfo playerBulletInfo2p2 = bullet2p2.GetComponent<PlayerBulletInfo>();
        playerBulletInfo2p2.power = power;
        playerBulletInfo2p2.elementValue = fiveElement;
        // heroId is not written here, so the pooled object keeps whatever value it already holds.
        playerBulletInfo2p2.isCrit = false;
    }

    //英雄1 创建子弹 左侧
    public void toCreateBulletHero01Left(Vector3 beginPosition, Vector3 targetPosition, float power, int fiveElement, bool isCrit, PkCalculateTools.PkTeam pkTeam)
    {
        if (isOpenPlayerBullet == false)
        {
            return;
        }
        bulletHero01_index++;
        if (bulletHero01_index >= bulletHero01_List.Count)
        {
            bulletHero01_index = 0;
        }
        GameObject bullet1 = bulletHero01_List[bulletHero01_index];
        bullet1.SetActive(true);
        // The tag comes from PkCalculateTools.Static for the given team, so a pooled bullet's tag
        // follows each call's team.
        bullet1.tag = PkCalculateTools.Static.getBulletTag(pkTeam);
        bullet1.transform.position = beginPosition;
        // Facing depends only on z: a target at greater z keeps yaw 0 with a random 0..39 degree
        // roll, otherwise yaw 180 turns it round; toCreateBulletHero01Right rolls -40..-1 instead.
        if (targetPosition.z > beginPosition.z)
        {
            bullet1.transform.rotation = Quaternion.Euler(new Vector3(0, 0, Random.Range(0, 40)));
        }
        else
        {
            bullet1.transform.rotation = Quaternion.Euler(new Vector3(0, 180, Random.Range(0, 40)));
        }

        pkHeroBulletLogic pkHeroBulletLogic1 = bullet1.GetComponent<pkHeroBulletLogic>();
        pkHeroBulletLogic1.dir = (targetPosition - beginPosition).normalized;
        pkHeroBulletLogic1.moveSpeed = 20;
        // activeFalseTime is set before toInit, which then receives the same begin point, dir and
        // speed just written to the fields.
        pkHeroBulletLogic1.activeFalseTime = 2;
        pkHeroBulletLogic1.toInit(beginPosition, pkHeroBulletLogic1.dir, pkHeroBulletLogic1.moveSpeed);
        PlayerBulletInfo playerBulletInfo1 = bullet1.GetComponent<PlayerBulletInfo>();
        playerBulletInfo1.power = power;
        // A crit multiplies power by 1.5, e.g. 40 becomes 60; isCrit is set either way because the
        // pooled object keeps the flag from its previous shot.
        if (isCrit == true)
        {
            playerBulletInfo1.power *= 1.5f;
            playerBulletInfo1.isCrit = true;
        }
        else { playerBulletInfo1.isCrit = false; }
        playerBulletInfo1.elementValue = fiveElement;
        playerBulletInfo1.heroId = 1;
    }

    //英雄1 创建子弹 右侧
    public void toCreateBulletHero01Right(Vector3 beginPosition, Vector3 targetPosition, float power, int fiveElement, bool isCrit, PkCalculateTools.PkTeam pkTeam)
    {
        if (isOpenPlayerBullet == false)
        {
            return;
        }
        bulletHero01_index++;
        if (bulletHero01_index >= bulletHero01_List.Count)
        {
            bulletHero01_index = 0;
        }
        // Shares bulletHero01_index with the left version, so left and right hero-1 shots together
        // cycle through one 30-object pool.
        GameObject bullet2 = bulletHero01_List[bulletHero01_index];
        bullet2.SetActive(true);
        bullet2.tag = PkCalculateTools.Static.getBulletTag(pkTeam);
        bullet2.transform.position = beginPosition;
        if (targetPosition.z > beginPosition.z)
        {
            bullet2.transform.rotation = Quaternion.Euler(new Vector3(0, 0, Random.Range(-40, 0)));
        }
        else
        {
            bullet2.transform.rotation = Quaternion.Euler(new Vector3(0, 180, Random.Range(-40, 0)));
        }

        pkHeroBulletLogic pkHeroBulletLogic2 = bullet2.GetComponent<pkHeroBulletLogic>();
        pkHeroBulletLogic2.dir = (targetPosition - beginPosition).normalized;
        pkHeroBulletLogic2.moveSpeed = 20;
        pkHeroBulletLogic2.activeFalseTime = 2;
        pkHeroBulletLogic2.toInit(beginPosition, pkHeroBulletLogic2.dir, pkHeroBulletLogic2.moveSpeed);
        PlayerBulletInfo playerBulletInfo2 = bullet2.GetComponent<PlayerBulletInfo>();
        playerBulletInfo2.power = power;
        if (isCrit == true)
        {
            playerBulletInfo2.power *= 1.5f;
            playerBulletInfo2.isCrit = true;
        }
        else { playerBulletInfo2.isCrit = false; }
        playerBulletInfo2.elementValue = fiveElement;
        playerBulletInfo2.heroId = 1;
    }


    //英雄5 创建子弹 左侧
    public void toCreateBulletHero05Left(Vector3 beginPosition, Vector3 targetPosition, float power, int fiveElement, bool isCrit, PkCalculateTools.PkTeam pkTeam)
    {
        if (isOpenPlayerBullet == false)
        {
            return;
        }
        bulletHero05_index++;
        if (bulletHero05_index >= bulletHero05_List.Count)
        {
            bulletHero05_index = 0;
        }
        GameObject bullet2 = bulletHero05_List[bulletHero05_index];
        bullet2.SetActive(true);
        bullet2.tag = PkCalculateTools.Static.getBulletTag(pkTeam);
        // Hero 5's normal shots get no random roll, only the yaw flip by direction of travel along
        // z.
        if (targetPosition.z > beginPosition.z)
        {
            bullet2.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else
        {
            bullet2.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }
        bullet2.transform.position = beginPosition;

        pkHeroBulletLogic pkHeroBulletLogic2 = bullet2.GetComponent<pkHeroBulletLogic>();
        pkHeroBulletLogic2.dir = (targetPosition - beginPosition).normalized;
        pkHeroBulletLogic2.moveSpeed = 20;
        pkHeroBulletLogic2.activeFalseTime = 2;
        pkHeroBulletLogic2.toInit(beginPosition, pkHeroBulletLogic2.dir, pkHeroBulletLogic2.moveSpeed);
        PlayerBulletInfo playerBulletInfo2 = bullet2.GetComponent<PlayerBulletInfo>();
        playerBulletInfo2.power = power;
        if (isCrit == true)
        {
            playerBulletInfo2.power *= 1.5f;
            playerBulletInfo2.isCrit = true;
        }
        else { playerBulletInfo2.isCrit = false; }
        // Unlike hero 1's shots, heroId is left untouched here.
        playerBulletInfo2.elementValue = fiveElement;
    }

    //英雄5 创建子弹 右侧
    public void toCreateBulletHero05Right(Vector3 beginPosition, Vector3 targetPosition, float power, int fiveElement, bool isCrit, PkCalculateTools.PkTeam pkTeam)
    {
        // Same as toCreateBulletHero05Left step for step, drawing on the same 30-object pool.
        if (isOpenPlayerBullet == false)
        {
            return;
        }
        bulletHero05_index++;
        if (bulletHero05_index >= bulletHero05_List.Count)
        {
            bulletHero05_index = 0;
        }
        GameObject bullet2 = bulletHero05_List[bulletHero05_index];
        bullet2.SetActive(true);
        bullet2.tag = PkCalculateTools.Static.getBulletTag(pkTeam);
        if (targetPosition.z > beginPosition.z)
        {
            bullet2.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else
        {
            bullet2.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }
        bullet2.transform.position = beginPosition;

        pkHeroBulletLogic pkHeroBulletLogic2 = bullet2.GetComponent<pkHeroBulletLogic>();
        pkHeroBulletLogic2.dir = (targetPosition - beginPosition).normalized;
        pkHeroBulletLogic2.moveSpeed = 20;
        pkHeroBulletLogic2.activeFalseTime = 2;
        pkHeroBulletLogic2.toInit(beginPosition, pkHeroBulletLogic2.dir, pkHeroBulletLogic2.moveSpeed);
        PlayerBulletInfo playerBulletInfo2 = bullet2.GetComponent<PlayerBulletInfo>();
        playerBulletInfo2.power = power;
        if (isCrit == true)
        {
            playerBulletInfo2.power *= 1.5f;
            playerBulletInfo2.isCrit = true;
        }
        else { playerBulletInfo2.isCrit = false; }
        playerBulletInfo2.elementValue = fiveElement;
    }
    //英雄5 创建子弹 技能
    public void toCreateBulletHero05Sp(Vector3 beginPosition, Vector3 targetPosition, float angle, float power, int fiveElement)
    {
        if (isOpenPlayerBullet == false)
        {
            return;
        }
        bulletHero05Sp_index++;
        if (bulletHero05Sp_index >= bulletHero05Sp_List.Count)
        {
            bulletHero05Sp_index = 0;
        }
        GameObject bullet2 = bulletHero05Sp_List[bulletHero05Sp_index];
        bullet2.SetActive(true);
        // Both points are flattened to y = 0 before dir is computed, so the skill shot starts and
        // travels at height 0 whatever the caster's and target's heights.
        beginPosition.y = 0;
        targetPosition.y = 0;
        bullet2.transform.position = beginPosition;
        bullet2.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));

        pkHeroBulletLogic pkHeroBulletLogic2 = bullet2.GetComponent<pkHeroBulletLogic>();
        pkHeroBulletLogic2.dir = (targetPosition - beginPosition).normalized;
        // Only dir and moveSpeed are written; activeFalseTime is not set and toInit is not called,
        // unlike the normal shots.
        pkHeroBulletLogic2.moveSpeed = 4;
        PlayerBulletInfo playerBulletInfo2 = bullet2.GetComponent<PlayerBulletInfo>();
        playerBulletInfo2.power = power;
        // hitCount is written only here (99) and in toCreateBulletHero02Right (1); the other
        // create methods leave it as the pooled object holds it.
        playerBulletInfo2.hitCount = 99;
        playerBulletInfo2.elementValue = fiveElement;
        playerBulletInfo2.isCrit = false;

    }
    //英雄2 创建子弹 右侧
    public void toCreateBulletHero02Right(Vector3 beginPosition, Vector3 targetPosition, float power, int fiveElement, bool isCrit, PkCalculateTools.PkTeam pkTeam)
    {
        if (isOpenPlayerBullet == false)
        {
            return;
        }
        bulletHero02_index++;
        if (bulletHero02_index >= bulletHero02_List.Count)
        {
            bulletHero02_index = 0;
        }
        GameObject bullet2 = bulletHero02_List[bulletHero02_index];
        bullet2.SetActive(true);
        bullet2.tag = PkCalculateTools.Static.getBulletTag(pkTeam);
        bullet2.transform.position = beginPosition;
        if (targetPosition.z > beginPosition.z)
        {
            bullet2.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else
        {
            bullet2.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }
        bullet2.transform.position = beginPosition;

        pkHeroBulletLogic pkHeroBulletLogic2 = bullet2.GetComponent<pkHeroBulletLogic>();
        pkHeroBulletLogic2.dir = (targetPosition - beginPosition).normalized;
        // Hero 2's normal shot moves at 22, slightly faster than the 20 used for heroes 1 and 5.
        pkHeroBulletLogic2.moveSpeed = 22;
        pkHeroBulletLogic2.activeFalseTime = 2;
        pkHeroBulletLogic2.toInit(beginPosition, pkHeroBulletLogic2.dir, pkHeroBulletLogic2.moveSpeed);
        PlayerBulletInfo playerBulletInfo2 = bullet2.GetComponent<PlayerBulletInfo>();
        playerBulletInfo2.power = power;
        if (isCrit == true)
        {
            playerBulletInfo2.power *= 1.5f;
            playerBulletInfo2.isCrit = true;
        }
        else { playerBulletInfo2.isCrit = false; }
        playerBulletInfo2.hitCount = 1;
        playerBulletInfo2.elementValue = fiveElement;
    }

    //创建英雄5 协助者气场特效
    public void toCreateEffectHero05FireLeft(Transform follow, Vector3 offset, Quaternion qua)
    {
        // Both sides run the same code and share one 20-entry pool.
        toCreateEffectHero05FireRight(follow, offset, qua);
    }
    public void toCreateEffectHero05FireRight(Transform follow, Vector3 offset, Quaternion qua)
    {
        // The bullet switch also gates this effect, so with isOpenPlayerBullet false no fire
        // effect appears.
        if (isOpenPlayerBullet == false)
        {
            return;
        }
        effectHero05Fire_index++;
        if (effectHero05Fire_index >= effectHero05Fire_List.Count)
        {
            effectHero05Fire_index = 0;
        }
        GameObject effectHero05Fire = effectHero05Fire_List[effectHero05Fire_index];
        effectHero05Fire.SetActive(true);
        // The effect receives the transform to follow, an offset and a rotation; how it tracks
        // them is up to pkEffectHero05FireLogic.
        pkEffectHero05FireLogic pkEffectHero05FireLogic = effectHero05Fire.GetComponent<pkEffectHero05FireLogic>();
        pkEffectHero05FireLogic.toInit(follow, offset, qua);

    }
}
