/*
 * Shows a free gift pack and grants it when the button is pressed. showFreeLibao fixes the amounts
 * of diamonds, coins, strengthening stones and skill stones, then opens the panel. bt_get adds
 * those amounts to the saved totals and lists them in the shared reward popup. Awake publishes the
 * instance through Static, and Start hides the panel until it is shown.
 */
using UnityEngine;

public class freeLibaoPannel : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so other scripts can call showFreeLibao before this panel's Start runs.
    /// </summary>
    public static freeLibaoPannel Static;
    public int zsNum = 1;
    public int jbNum = 1;
    public int qhsNum = 1;
    public int jnsNum = 1;
    // Use this for initialization
    void Start () {
        NGUITools.SetActive(this.gameObject, false);
	}
    void Awake()
    {
        Static = this;
    }
    // Update is called once per frame
    void Update () {
	
	}

    public void showFreeLibao()
    {
        // The background follows the stage number. Stages 2, 5 and 8 give index%3 == 1 and use the
        // second sprite, and every other stage uses the first.
        int index = UiSaveDateManager.Static.getStageIndex() - 1;

        int temp = index % 3;
        UIWidget curLibaoWidget = this.transform.Find("widget1").GetComponent<UIWidget>();
        UISprite BGSprite = curLibaoWidget.gameObject.transform.Find("BG").GetComponent<UISprite>();
        if (temp == 1)
        {
            BGSprite.spriteName = "FreeLIbao2";
        }
        else 
        {
            BGSprite.spriteName = "freeLibao1";
        }
        UILabel curLabel1 = curLibaoWidget.gameObject.transform.Find("Label1").GetComponent<UILabel>();
        // The amounts are fixed here and overwrite the field values. A bt_get call that happens
        // before any showFreeLibao grants the field values instead.
        zsNum = 2;
        curLabel1.text = "钻石x" + zsNum;
        UILabel curLabel2 = curLibaoWidget.gameObject.transform.Find("Label2").GetComponent<UILabel>();
        jbNum = 10000;
        curLabel2.text = "金币x" + jbNum;
        UILabel curLabel3 = curLibaoWidget.gameObject.transform.Find("Label3").GetComponent<UILabel>();
        qhsNum = 5;
        curLabel3.text = "强化石x" + qhsNum;
        UILabel curLabel4 = curLibaoWidget.gameObject.transform.Find("Label4").GetComponent<UILabel>();
        jnsNum = 1;
        curLabel4.text = "技能石x" + jnsNum;

        NGUITools.SetActive(this.gameObject, true);
        RewardPanel.Static.hiddenRewordPannel();

    }

    /// <summary>
    /// Each total is read, raised and written back. The skill-stone total is cast to int after
    /// adding, while the others are written as float.
    /// </summary>
    public void bt_get()
    {
        Debug.LogError("免费礼包领取 ");
        float curValue = UiSaveDateManager.Static.getTotalDiamond();
        UiSaveDateManager.Static.setTotalDiamond(curValue + zsNum);
        curValue = UiSaveDateManager.Static.getTotalCoin();
        UiSaveDateManager.Static.setTotalCoin(curValue + jbNum);
        curValue = UiSaveDateManager.Static.getTotalStrengthenStone();
        UiSaveDateManager.Static.setTotalStrengthenStone(curValue + qhsNum);
        curValue = UiSaveDateManager.Static.getTotalSkillStone();
        UiSaveDateManager.Static.setTotalSkillStone((int)(curValue + jnsNum));
        //提示道具获得
        RewardPanel.Static.toInitReward();
        RewardPanel.Static.toAddZuanShi(zsNum);
        RewardPanel.Static.toAddJinBi(jbNum);
        RewardPanel.Static.toAddQiangHuaShi(qhsNum);
        RewardPanel.Static.toAddJiNengShi(jnsNum);

        RewardPanel.Static.toBeginShowReward();
        NGUITools.SetActive(this.gameObject, false);

    }
}
