/*
 * Builds and shows a popup of reward entries, each a RewardItem cloned from the oneRewardItem
 * template under rewardItemsObj. A caller first resets the panel with toInitReward, then adds
 * entries with the toAdd methods, each of which files its item in one of ten category lists. It
 * then calls toBeginShowReward, which picks a one-, four- or eight-slot layout from the total
 * count, gives items the anchor positions captured in Awake in a fixed category order, starts tpA
 * and activates the panel. toTouchAnywhere closes it after one second of active time and
 * hiddenRewordPannel closes it at once; both then call uiGuaJiManager.Static.setIsNotShow(false).
 */
using UnityEngine;
using System.Collections.Generic;

public class RewardPanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the instance that woke most recently. ShiBaiUi reaches the panel only
    /// through this field, so the field is usable only once Awake has run.
    /// </summary>
    public static RewardPanel Static;

    /// <summary>
    /// Category lists. Which toAdd method is called decides an item's slot, because
    /// toBeginShowReward places whole lists in its own fixed order, not in the order of the add
    /// calls.
    /// </summary>
    private List<RewardItem> equipList;
    private List<RewardItem> zuanShiList;
    private List<RewardItem> qiangHuaShiList;
    private List<RewardItem> jinBiList;
    private List<RewardItem> jiNengShiList;
    private List<RewardItem> jieSuoJueSeList;
    private List<RewardItem> xiaoDuiShengJiList;
    private List<RewardItem> jueSeShengJiList;
    private List<RewardItem> zhuangBeiShengJiList;
    private List<RewardItem> expList;

    /// <summary>
    /// Holds the layout markers: child 0 for one item, children 1 to 4 for four and children 5 to
    /// 12 for eight. Awake reads each marker's position through its UISprite, so every child in
    /// that range needs one.
    /// </summary>
    public GameObject anchorObj;
    /// <summary>
    /// Parent of every spawned reward item; toClearRewardItems destroys all of its children,
    /// whatever created them.
    /// </summary>
    public GameObject rewardItemsObj;

    /// <summary>
    /// Cloned once per toAdd call; the clone must carry a RewardItem, which the add methods fetch
    /// and configure.
    /// </summary>
    public GameObject oneRewardItem;

    public List<Vector3> anchorVectorList1;
    public List<Vector3> anchorVectorList4;
    public List<Vector3> anchorVectorList8;

    /// <summary>
    /// Set by toBeginShowReward before any placement and read by getLockPosition on every slot
    /// lookup.
    /// </summary>
    private ANCHOR_TYPE currentAnchorType;

    /// <summary>
    /// ANCHOR_TYPE_UNKNOW stands for a total of zero or more than eight items; getLockPosition has
    /// no list for it.
    /// </summary>
    private enum ANCHOR_TYPE
    {
        ANCHOR_TYPE_1,
        ANCHOR_TYPE_4,
        ANCHOR_TYPE_8,
        ANCHOR_TYPE_UNKNOW,
    }

    /// <summary>
    /// Three scale tweens on this object, taken in the order GetComponents returns them. Awake
    /// needs at least three, or the array index fails.
    /// </summary>
    private TweenScale tpA;
    private TweenScale tpB;
    private TweenScale tpC;

    /// <summary>
    /// Next free slot while toBeginShowReward places items. It is reset to 0 there and advanced
    /// once per item by toInitLocalPosition.
    /// </summary>
    private int itemCount;

	// Use this for initialization
	void Awake () 
    {
        Static = this;

        equipList = new List<RewardItem>();
        zuanShiList = new List<RewardItem>();
        qiangHuaShiList = new List<RewardItem>();
        jinBiList = new List<RewardItem>();
        jiNengShiList = new List<RewardItem>();
        jieSuoJueSeList = new List<RewardItem>();
        xiaoDuiShengJiList = new List<RewardItem>();
        jueSeShengJiList = new List<RewardItem>();
        zhuangBeiShengJiList = new List<RewardItem>();
        expList = new List<RewardItem>();

        // The public lists are replaced here, so only the marker positions read below are ever
        // used.
        anchorVectorList1 = new List<Vector3>();
        anchorVectorList4 = new List<Vector3>();
        anchorVectorList8 = new List<Vector3>();

        anchorVectorList1.Add(anchorObj.transform.GetChild(0).GetComponent<UISprite>().transform.localPosition);

        anchorVectorList4.Add(anchorObj.transform.GetChild(1).GetComponent<UISprite>().transform.localPosition);
        anchorVectorList4.Add(anchorObj.transform.GetChild(2).GetComponent<UISprite>().transform.localPosition);
        anchorVectorList4.Add(anchorObj.transform.GetChild(3).GetComponent<UISprite>().transform.localPosition);
        anchorVectorList4.Add(anchorObj.transform.GetChild(4).GetComponent<UISprite>().transform.localPosition);

        anchorVectorList8.Add(anchorObj.transform.GetChild(5).GetComponent<UISprite>().transform.localPosition);
        anchorVectorList8.Add(anchorObj.transform.GetChild(6).GetComponent<UISprite>().transform.localPosition);
        anchorVectorList8.Add(anchorObj.transform.GetChild(7).GetComponent<UISprite>().transform.localPosition);
        anchorVectorList8.Add(anchorObj.transform.GetChild(8).GetComponent<UISprite>().transform.localPosition);
        anchorVectorList8.Add(anchorObj.transform.GetChild(9).GetComponent<UISprite>().transform.localPosition);
        anchorVectorList8.Add(anchorObj.transform.GetChild(10).GetComponent<UISprite>().transform.localPosition);
        anchorVectorList8.Add(anchorObj.transform.GetChild(11).GetComponent<UISprite>().transform.localPosition);
        anchorVectorList8.Add(anchorObj.transform.GetChild(12).GetComponent<UISprite>().transform.localPosition);

        // Only the markers' positions are needed, so the container is hidden once they have been
        // read.
        anchorObj.SetActive(false);

        TweenScale[] arr = gameObject.GetComponents<TweenScale>();
        tpA = arr[0];
        tpB = arr[1];
        tpC = arr[2];

        gameObject.SetActive(false);
	}

    /// <summary>
    /// Restarts tpB from its start. Together with tweenScaleEndB, which does the same for tpC,
    /// calling these at each tween's end steps the panel through tpA, tpB and tpC in turn.
    /// </summary>
    public void tweenScaleEndA()
    {
        tpB.ResetToBeginning();
        tpB.Play(true);
    }

    public void tweenScaleEndB()
    {
        tpC.ResetToBeginning();
        tpC.Play(true);
    }

    public void tweenScaleEndC()
    {
        
    }
    /// <summary>
    /// Drops the references only; toClearRewardItems destroys the item objects themselves.
    /// </summary>
    private void toClearAllList()
    {
        equipList.Clear();
        zuanShiList.Clear();
        qiangHuaShiList.Clear();
        jinBiList.Clear();
        jiNengShiList.Clear();
        jieSuoJueSeList.Clear();
        xiaoDuiShengJiList.Clear();
        jueSeShengJiList.Clear();
        zhuangBeiShengJiList.Clear();
        expList.Clear();
    }

    private void toClearRewardItems()
    {
        int childCount = rewardItemsObj.transform.childCount;
        // Object.Destroy takes effect after the current frame's update. The children therefore
        // stay in place and childCount stays valid through the whole loop, and items added in the
        // same frame sit beside the old ones until then.
        for (int i = childCount-1; i >= 0; i--)
        {
            Object.Destroy(rewardItemsObj.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Seconds accumulated by Update since toInitReward. Unity skips Update on an inactive object,
    /// so when the reset happens while the panel is hidden, counting starts when the panel is
    /// shown.
    /// </summary>
    float timeCount;
    void Update()
    {
        timeCount += Time.deltaTime;    
    }

    /// <summary>
    /// Must precede the toAdd calls for a new popup. Without it, entries from the previous popup
    /// stay in the lists and are counted and placed again.
    /// </summary>
    public void toInitReward()
    {
        timeCount = 0;
        toClearAllList();
        toClearRewardItems();
    }

    public void toAddZhuangBei(string iconName, int star, string equipName)
    {
        GameObject one = (GameObject)GameObject.Instantiate(oneRewardItem);
        // Setting transform.parent keeps the clone's world scale, which changes its local scale
        // under a scaled parent, so the next line resets it to 1. The other toAdd methods repeat
        // these steps and differ only in the RewardItem initializer and the list used.
        one.transform.parent = rewardItemsObj.transform;
        one.transform.localScale = new Vector3(1, 1f, 1);
        RewardItem rewardItem = one.GetComponent<RewardItem>();
        rewardItem.toInitZhuangBei(iconName, star, equipName);

        equipList.Add(rewardItem);
    }

    public void toAddZuanShi(float valueP)
    {
        GameObject one = (GameObject)GameObject.Instantiate(oneRewardItem);
        one.transform.parent = rewardItemsObj.transform;
        one.transform.localScale = new Vector3(1, 1f, 1);
        RewardItem rewardItem = one.GetComponent<RewardItem>();
        rewardItem.toInitZuanShi(valueP);

        zuanShiList.Add(rewardItem);
    }

    public void toAddQiangHuaShi(float valueP)
    {
        GameObject one = (GameObject)GameObject.Instantiate(oneRewardItem);
        one.transform.parent = rewardItemsObj.transform;
        one.transform.localScale = new Vector3(1, 1f, 1);
        RewardItem rewardItem = one.GetComponent<RewardItem>();
        rewardItem.toInitQiangHuaShi(valueP);

        qiangHuaShiList.Add(rewardItem);
    }

    public void toAddJinBi(float valueP)
    {
        GameObject one = (GameObject)GameObject.Instantiate(oneRewardItem);
        one.transform.parent = rewardItemsObj.transform;
        one.transform.localScale = new Vector3(1, 1f, 1);
        RewardItem rewardItem = one.GetComponent<RewardItem>();
        rewardItem.toInitJinBi(valueP);

        jinBiList.Add(rewardItem);
    }

    public void toAddJiNengShi(float valueP)
    {
        GameObject one = (GameObject)GameObject.Instantiate(oneRewardItem);
        one.transform.parent = rewardItemsObj.transform;
        one.transform.localScale = new Vector3(1, 1f, 1);
        RewardItem rewardItem = one.GetComponent<RewardItem>();
        rewardItem.toInitJiNengShi(valueP);

        jiNengShiList.Add(rewardItem);
    }

    public void toAddJieSuo(int heroId)
    {
        GameObject one = (GameObject)GameObject.Instantiate(oneRewardItem);
        one.transform.parent = rewardItemsObj.transform;
        one.transform.localScale = new Vector3(1, 1f, 1);
        RewardItem rewardItem = one.GetComponent<RewardItem>();
        rewardItem.toInitJieSuo(heroId);

        jieSuoJueSeList.Add(rewardItem);
    }

    public void toAddExp(float valueP)
    {
        GameObject one = (GameObject)GameObject.Instantiate(oneRewardItem);
        one.transform.parent = rewardItemsObj.transform;
        one.transform.localScale = new Vector3(1, 1f, 1);
        RewardItem rewardItem = one.GetComponent<RewardItem>();
        rewardItem.toInitExp(valueP);

        expList.Add(rewardItem);
    }

    public void toAddPlayerLevelUp(int heroId, int levelUp)
    {
        GameObject one = (GameObject)GameObject.Instantiate(oneRewardItem);
        one.transform.parent = rewardItemsObj.transform;
        one.transform.localScale = new Vector3(1, 1f, 1);
        RewardItem rewardItem = one.GetComponent<RewardItem>();
        rewardItem.toInitPlayerLevelUp(heroId, levelUp);

        jueSeShengJiList.Add(rewardItem);
    }

    public void toAddEquipLevelUp(int heroId, int levelUp)
    {
        GameObject one = (GameObject)GameObject.Instantiate(oneRewardItem);
        one.transform.parent = rewardItemsObj.transform;
        one.transform.localScale = new Vector3(1, 1f, 1);
        RewardItem rewardItem = one.GetComponent<RewardItem>();
        rewardItem.toInitEquipLevelUp(heroId, levelUp);

        zhuangBeiShengJiList.Add(rewardItem);
    }

    public void toAddSmallTeamLevelUp(int levelUp)
    {
        GameObject one = (GameObject)GameObject.Instantiate(oneRewardItem);
        one.transform.parent = rewardItemsObj.transform;
        one.transform.localScale = new Vector3(1, 1f, 1);
        RewardItem rewardItem = one.GetComponent<RewardItem>();
        rewardItem.toInitSmallTeamLevelUp(levelUp);

        xiaoDuiShengJiList.Add(rewardItem);
    }

    public void toBeginShowReward()
    {
        // Layout follows the total: 1 item uses ANCHOR_TYPE_1, 2 to 4 use ANCHOR_TYPE_4 (3 items
        // fill slots 0 to 2), and 5 to 8 use ANCHOR_TYPE_8. Zero or more than eight logs an error,
        // hides the panel and returns with nothing placed or played.
        int itemTotalCount = getTotalItemsCount();
        if (itemTotalCount == 1)
        {
            currentAnchorType = ANCHOR_TYPE.ANCHOR_TYPE_1;
        }
        else if (itemTotalCount > 1 && itemTotalCount <= 4)
        {
            currentAnchorType = ANCHOR_TYPE.ANCHOR_TYPE_4;
        }
        else if (itemTotalCount > 4 && itemTotalCount <= 8)
        {
            currentAnchorType = ANCHOR_TYPE.ANCHOR_TYPE_8;
        }
        else
        {
            currentAnchorType = ANCHOR_TYPE.ANCHOR_TYPE_UNKNOW;
            Debug.LogError("RewardPanel toBeginShow wrong!" + itemTotalCount);
            gameObject.SetActive(false);
            return;
        }

        itemCount = 0;

        // Placement order is jieSuoJueSe, xiaoDuiShengJi, jueSeShengJi, zhuangBeiShengJi, exp,
        // equip, zuanShi, qiangHuaShi, jinBi, jiNengShi. For example, one jieSuo item and two
        // jinBi items give the jieSuo item anchorVectorList4[0] and the jinBi items [1] and [2].
        foreach (RewardItem rewardItem in jieSuoJueSeList)
        {
            toInitLocalPosition(rewardItem);
        }

        foreach (RewardItem rewardItem in xiaoDuiShengJiList)
        {
            toInitLocalPosition(rewardItem);
        }

        foreach (RewardItem rewardItem in jueSeShengJiList)
        {
            toInitLocalPosition(rewardItem);
        }

        foreach (RewardItem rewardItem in zhuangBeiShengJiList)
        {
            toInitLocalPosition(rewardItem);
        }

        foreach (RewardItem rewardItem in expList)
        {
            toInitLocalPosition(rewardItem);
        }

        foreach (RewardItem rewardItem in equipList)
        {
            toInitLocalPosition(rewardItem);
        }

        foreach (RewardItem rewardItem in zuanShiList)
        {
            toInitLocalPosition(rewardItem);
        }

        foreach (RewardItem rewardItem in qiangHuaShiList)
        {
            toInitLocalPosition(rewardItem);
        }

        foreach (RewardItem rewardItem in jinBiList)
        {
            toInitLocalPosition(rewardItem);
        }

        foreach (RewardItem rewardItem in jiNengShiList)
        {
            toInitLocalPosition(rewardItem);
        }

        // tpA is reset and started before the object is activated; it then advances from its
        // beginning once the panel is active.
        tpA.ResetToBeginning();
        tpA.Play(true);

        gameObject.SetActive(true);
    }

    private void toInitLocalPosition(RewardItem rewardItemP)
    {
        // Uses itemCount as the slot index before incrementing it, so consecutive calls take slots
        // 0, 1, 2 and so on.
        rewardItemP.setLocalPosition(getLockPosition(itemCount));
        itemCount++;
    }

    private int getTotalItemsCount()
    {
        int itemTotalCount =
            equipList.Count +
            zuanShiList.Count +
            qiangHuaShiList.Count +
            jinBiList.Count +
            jiNengShiList.Count +
            jieSuoJueSeList.Count +
            xiaoDuiShengJiList.Count +
            jueSeShengJiList.Count +
            zhuangBeiShengJiList.Count +
            expList.Count;
        return itemTotalCount;
    }

    private Vector3 getLockPosition(int index)
    {
        // Each range in toBeginShowReward tops out at its list size (1, 4 or 8), and indices run
        // from 0 to the total minus one, so the index checks pass in normal use.
        // ANCHOR_TYPE_UNKNOW, or a larger index, falls through to Vector3.zero.
        if (currentAnchorType == ANCHOR_TYPE.ANCHOR_TYPE_1)
        {
            if (index < anchorVectorList1.Count)
            {
                return anchorVectorList1[index];
            }
        }
        else if (currentAnchorType == ANCHOR_TYPE.ANCHOR_TYPE_4)
        {
            if (index < anchorVectorList4.Count)
            {
                return anchorVectorList4[index];
            }
        }
        else if (currentAnchorType == ANCHOR_TYPE.ANCHOR_TYPE_8)
        {
            if (index < anchorVectorList8.Count)
            {
                return anchorVectorList8[index];
            }
        }

        return Vector3.zero;
    }

    public void toTouchAnywhere()
    {
        // Touches are ignored until timeCount reaches one second, so a tap during the first second
        // of display leaves the panel open.
        if (timeCount < 1.0f)
        {
            return;
        }

        gameObject.SetActive(false);

        uiGuaJiManager.Static.setIsNotShow(false);
    }

    public void hiddenRewordPannel()
    {
        gameObject.SetActive(false);

        uiGuaJiManager.Static.setIsNotShow(false);
    }
}
