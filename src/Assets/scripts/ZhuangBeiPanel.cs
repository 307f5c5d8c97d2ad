/*
 * Shows the equipment bundle a hero can buy next, drawing rows from the equipment shop table and
 * prices from the price table, and sells it for diamonds. InitDate drives it: it reads the hero's
 * level, picks a row with GetShowIconID, then fills the slots, the frames and the price text. All
 * later lookups use the row id kept in _wuqiTableID. A purchase grants each listed equipment at
 * the row's star level and records the row as bought for the hero. The next opening then offers
 * only rows with a higher stage value than the bought one.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Awake calls Init, so every child must exist at the paths used there. A missing child makes Find
/// return null and throws before any handler is registered.
/// </summary>
public class ZhuangBeiPanel : MonoBehaviour {

    private UIButton btnOk;
    private UIButton _btnWuqiYiGouMaiBtn;
    private UISprite _MessageImg;
    private UISprite _Icon;
    private UILabel _priceLabel;
    private UILabel _fullpriceLabel;

    /// <summary>
    /// Hero whose bundle is shown. InitDate overwrites the default before any row lookup.
    /// </summary>
    private int _heroID = 1;
    private int _heroLevel;

    private List<UISprite> _kuangImg = new List<UISprite>();  //品质图标
    private List<UISprite> _ItemBg = new List<UISprite>();  //装备底图
    private List<UISprite> _wuqiItemImg = new List<UISprite>(); //物体
    private List<GameObject> _effect = new List<GameObject>(); //特效 

    private string path = "shop_equip.json";

    /// <summary>
    /// Row id chosen by GetShowIconID. It stays valid only after InitDate has run, and every later
    /// table read depends on it.
    /// </summary>
    private int _wuqiTableID;

    /// <summary>
    /// Payment id read from the row's Paynum02 column. It selects both the diamond cost and the
    /// message sprite.
    /// </summary>
    public int curpayID = 201;

    void Awake()
    {
        Init();
    }

    void Init(){
        btnOk = transform.Find("widget/btnOk").GetComponent<UIButton>();
        _btnWuqiYiGouMaiBtn = transform.Find("widget/btnYiGouMai").GetComponent<UIButton>();
        var btnClose = transform.Find("widget/brnClose").GetComponent<UIButton>();

        EventDelegate ed = new EventDelegate(
          () =>
          {
              do_buy();
          }
          );
        btnOk.GetComponent<UIButton>().onClick.Add(ed);

        EventDelegate ed2 = new EventDelegate(
            () => 
            {
                Do_Close_Panel();
            }
            );
        btnClose.GetComponent<UIButton>().onClick.Add(ed2);


        _priceLabel = transform.Find("widget/priceLabel").GetComponent<UILabel>();
        NGUITools.SetActive(_priceLabel.gameObject, false);
        _fullpriceLabel = transform.Find("widget/fullMoneyLabel").GetComponent<UILabel>();

        _MessageImg = transform.Find("widget/wuqiWidget/message").GetComponent<UISprite>();
        _Icon = transform.Find("widget/wuqiWidget/icon").GetComponent<UISprite>();

        var zhekou = transform.Find("widget/zhekou").GetComponent<UISprite>();
        NGUITools.SetActive(zhekou.gameObject, false);
        var line = transform.Find("widget/line").GetComponent<UISprite>();
        NGUITools.SetActive(line.gameObject, false);

        // Slots are numbered 1 to 4 in the hierarchy but stored at indexes 0 to 3. The four lists
        // stay parallel, so index i in each list refers to the same slot.
        for (int i = 1; i <= 4; i++)
        {
            _ItemBg.Add(transform.Find("widget/wuqiWidget/ItemBG" + i + "").GetComponent<UISprite>());
            _wuqiItemImg.Add(_ItemBg[i - 1].gameObject.transform.Find("Sprite").GetComponent<UISprite>());
            _kuangImg.Add(_ItemBg[i - 1].gameObject.transform.Find("kuang").GetComponent<UISprite>());
            _effect.Add(transform.Find("widget/wuqiWidget/ItemEffect" + i).gameObject);
        }
    }

    /// <summary>
    /// The order matters here. GetShowIcon must set _wuqiTableID before UpDateKuangIcon and
    /// initPrice read it. initPrice runs last, so its message sprite replaces the one
    /// UpDateKuangIcon set.
    /// </summary>
    public void InitDate(int heroId)
    {
        print("神奇");
        _heroID = heroId;
        _heroLevel = UiSaveDateManager.Static.getGamePlayer(_heroID).heroLevel;
        GetShowIcon();
        UpDateKuangIcon();
        initPrice();
    }

    public void initPrice(){

        curpayID = int.Parse(dateTableManger.Static.getValueByIDandItem(path, _wuqiTableID, "Paynum02"));
        Debug.LogError("神奇的 id " + curpayID);
        // The price comes from the price table row named by curpayID. The full price is shown as
        // double that, so a price of 6 displays 6 and 12.
        int price = int.Parse(dateTableManger.Static.getValueByIDandItem("shop_price.json", curpayID, "price"));
        _priceLabel.text = price + "元";
        _fullpriceLabel.text = (2 * price) + "元";

        UILabel btnLable = transform.Find("widget/btnOk/Label").GetComponent<UILabel>();
        // Button text: id 201 shows 600 and id 202 shows 900. Any other id keeps the default of
        // 600.
        int num = 600;
        if (curpayID == 201)
        {
            num = 600;
        }
        else if (curpayID == 202)
        {
            num = 900;
        }
        btnLable.text = num + "钻石";

        UILabel payLabel = transform.Find("widget/payLabel").GetComponent<UILabel>();
        if (GameDateShare.checkIsCurChanel(GameDateShare.CHANEL_MM))
        {
            payLabel.text = "点击按钮您将通过短信支付" + price + ".00元";
        }
        else
        {
            NGUITools.SetActive(payLabel.gameObject, false);
        }
        NGUITools.SetActive(payLabel.gameObject, false);
        // Only the two sprite-swap pay ids replace the message image. Other ids keep the "o4"
        // sprite set in UpDateKuangIcon.
        if(curpayID == gamePayManager.PAYID_ShengZhuang_ZI){
            _MessageImg.spriteName = "jipinImg";
        }else if(curpayID == gamePayManager.PAYID_ShengZhuang_CHENG){
            _MessageImg.spriteName = "zhizunImg";
        }
    }

    /// <summary>
    /// Hides every effect child first, so only the child named "o3" is shown in each slot. All four
    /// slots get the same background and frame, since the star level belongs to the whole row.
    /// </summary>
    void UpDateKuangIcon()
    {
        //关整体特效
        SetAllEffect();
        _MessageImg.spriteName = GetSpriteKuangStr(4);
        _Icon.spriteName = "headImage_" + _heroID;
        for (int i = 0; i < 4; i++)
        {
            _ItemBg[i].spriteName = GetSpriteKuangStr(1);
            _kuangImg[i].spriteName = GetSpriteKuangStr(2);
            GameObject pEffect = _effect[i].transform.Find(GetSpriteKuangStr(3)).gameObject;
            Renderer render = pEffect.GetComponent<Renderer>();
            Material material = new Material(render.sharedMaterial);
            material.renderQueue = 8000;
            pEffect.SetActive(true);
        }
    }

    void SetAllEffect()
    {
        for (int i = 0; i < 4; i++)
        {
            int ZIpcount = _effect[i].transform.childCount;
            for (int k = 0; k < ZIpcount; k++)
            {
                GameObject pEffect = _effect[i].transform.GetChild(k).gameObject;
                pEffect.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Maps a slot part to a sprite name using the row's star column. Any value above 2 becomes "o"
    /// plus the number, so 3 gives "o3" and 4 gives "o4". A value of 1 gives the background name,
    /// and every other value gives the frame name.
    /// </summary>
    string GetSpriteKuangStr(int num)
    {
        int starIndex = int.Parse(dateTableManger.Static.getValueByIDandItem(path, _wuqiTableID, "star"));
        if(num > 2){
            string index = "o";
            return index + num.ToString();
        }
        else if(num==1)
          return GameEquipIconShowTools.Static.getBottomNameByLevel(starIndex);
        else
          return GameEquipIconShowTools.Static.getFrameNameByLevel(starIndex);
    }

    void GetShowIcon()
    {
        _wuqiTableID = GetShowIconID();
        Debug.LogError("神器 GetShowIcon " + _wuqiTableID);
        // When GetShowIconID falls back to the bought row, the ids match. The buy button then
        // hides and the already-bought button shows instead.
        btnOk.gameObject.SetActive(_wuqiTableID != GameDateShare.GetIsBuyHeroZhuangbei(_heroID));
        _btnWuqiYiGouMaiBtn.gameObject.SetActive(_wuqiTableID == GameDateShare.GetIsBuyHeroZhuangbei(_heroID));
        string[] equipIdStrs = GameDateShare.GetArrayByString(dateTableManger.Static.getValueByIDandItem(path, _wuqiTableID, "equipmentid"),',');
        int starIndex = int.Parse(dateTableManger.Static.getValueByIDandItem(path,_wuqiTableID,"star"));
        Debug.LogError("神器 GetShowIcon starLevel " + starIndex);

        string pstr;

        // The equipmentid column is comma-separated and indexes the four image slots. A row
        // listing more than four ids would run past the slot list.
        for (int i = 0, length = equipIdStrs.Length; i < length; i++)
        {
            //初始化模型
            _wuqiItemImg[i].spriteName =  UiSaveDateManager.Static.getEquipDropById(int.Parse(equipIdStrs[i])).iconName;
            //初始化星级和背景
            int starNum = GameEquipIconShowTools.Static.getStarNumberByLevel(starIndex);
            // Each slot has star1 to star5. The first starNum are enabled with the level's star
            // sprite; for example, starNum 3 shows star1 to star3 and hides the rest.
            for (int k = 0; k < 5; k++)
            {
                pstr = "star" + (k + 1);
                UISprite star = _wuqiItemImg[i].transform.Find(pstr).GetComponent<UISprite>();
                if (starNum > k)
                {
                    star.spriteName = GameDateShare.getStarImgName(starIndex);
                    star.enabled = true;
                }
                else
                {
                    star.enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Rows for a hero are numbered hero*1000+1 onward, so hero 2 scans 2001, 2002 and so on. The
    /// scan stops at the first row with an empty stage value. Rows at or below the bought row's
    /// stage are skipped. Among the rest, it picks the highest stage below the hero level. For
    /// example, with level 25 and stages 10, 20 and 30, it picks the row with stage 20.
    /// </summary>
    int GetShowIconID()
    {
        int maxLevel = -1;
        int ShowId = 0;
        // -1 means nothing bought yet, so no row is skipped.
        int buyLevel = -1;
		Debug.LogError ("神器 GetShowIconID mmmmm "+buyLevel);
        if (GameDateShare.GetIsBuyHeroZhuangbei(_heroID) != 0)
        {
			Debug.LogError ("神器 GetShowIconID ssss " + buyLevel + "   " + GameDateShare.GetIsBuyHeroZhuangbei (_heroID) + "  " + _heroID);
            buyLevel = int.Parse(dateTableManger.Static.getValueByIDandItem(path, GameDateShare.GetIsBuyHeroZhuangbei(_heroID),"guanka"));
        }
		Debug.LogError ("神器 GetShowIconID buyLevel " + buyLevel);
        List<int> buyIDList = new List<int>();
        int totle = dateTableManger.Static.getTabelCount(path);
        for (int i = 0; i < totle; i++)
        {
            int ZhuangBeiIndex = _heroID * 1000 + 1 + i;
            string starString = dateTableManger.Static.getValueByIDandItem(path, ZhuangBeiIndex, "guanka");
            if (starString == string.Empty)
                break;
            int starIndex = int.Parse(starString);
            if (buyLevel >= starIndex)
            {
                continue;
            }
            else{
                buyIDList.Add(ZhuangBeiIndex);
                if (_heroLevel > starIndex && maxLevel < starIndex)
                {
                    maxLevel = starIndex;
                    ShowId = ZhuangBeiIndex;
                } 
            }
        }
        // No remaining row is below the hero level, so the lowest remaining stage is used instead.
        // With level 5 and stages 10, 20 and 30, that is the row with stage 10. If every row is
        // already covered by the purchase, the bought id is returned. That id is 0 when nothing
        // was bought.
        if (ShowId == 0)
        {
            int count = buyIDList.Count;
            if (count == 0){
                return GameDateShare.GetIsBuyHeroZhuangbei(_heroID);
            }
            maxLevel = int.Parse(dateTableManger.Static.getValueByIDandItem(path, buyIDList[0], "guanka"));
            ShowId = buyIDList[0];
            for (int i = 1; i < count; i++)
            {
                int curLevel = int.Parse(dateTableManger.Static.getValueByIDandItem(path, buyIDList[i], "guanka"));
                if (curLevel < maxLevel)
                {
                    maxLevel = curLevel;
                    ShowId = buyIDList[i];
                }
            }
        }
        return ShowId;
    }

    public void do_buy()
    {
        int num = 0;
        if (curpayID == 201)
        {
             num = 600;
        }
        else if (curpayID == 202)
        {
            num = 900;
        }
        Debug.LogError("神器购买钻石数 " + num);
        float nowDiamonNum = UiSaveDateManager.Static.getTotalDiamond();
        // On success, items are granted and the panel closes inside Do_Buy_Ok before the diamonds
        // are deducted. On failure, the panel closes and a diamond gift pack is offered, except on
        // the UNICOM channel.
        if (num <= nowDiamonNum)
        {
            //购买成功
            Do_Buy_Ok();
            UiSaveDateManager.Static.setTotalDiamond(nowDiamonNum - num);
            string tishiStr = "购买成功！";
            GamePanelMain.Static.showLessResTishi(tishiStr);
        }
        else
        {
            //购买失败
            string tishiStr = "钻石不足！";
            GamePanelMain.Static.showLessResTishi(tishiStr);

            if (GameDateShare.checkIsCurChanel(GameDateShare.CHANEL_UNICOM))
            {
            }
            else
            {
                GameLiBaoPanel.Static.showPanel(gamePayManager.PAYID_libao_zuanshi);
            }
            this.gameObject.SetActive(false);
            ShareUIpannel.Static.closePanel();

        }
    }

    /// <summary>
    /// The reward popup must be reset with toInitReward, then filled, then started, in that order.
    /// Saving the bought row last makes the next InitDate skip this row and every row at or below
    /// its stage.
    /// </summary>
    public void Do_Buy_Ok()
    {
        print("神器哈哈哈哈哈");
        string[] equipIdStrs = GameDateShare.GetArrayByString(dateTableManger.Static.getValueByIDandItem(path, _wuqiTableID, "equipmentid"), ',');
        int star = int.Parse(dateTableManger.Static.getValueByIDandItem(path, _wuqiTableID, "star"));
        for (int i = 0, length = equipIdStrs.Length; i < length; i++)
        {
            UiSaveDateManager.Static.toBuyEquipById(int.Parse(equipIdStrs[i]),star);      
        }

        //道具奖励
        RewardPanel.Static.toInitReward();
        for (int i = 0, length = equipIdStrs.Length; i < length; i++)
        {
            int equipId = int.Parse(equipIdStrs[i]);
            int starId = star;

            EquipDropManager.EquipDrop pdrop =
            EquipDropManager.Static.getEquipDropById(equipId);
            RewardPanel.Static.toAddZhuangBei(
                pdrop.iconName,
                starId,
                pdrop.name
                );
        }
        RewardPanel.Static.toBeginShowReward();

        GameDateShare.SetIsBuyHeroZhuangbei(_heroID, _wuqiTableID);
        Do_Close_Panel();
    }


    /// <summary>
    /// Used both after a purchase and by the close button. Each of these paths also closes the
    /// shared UI panel and requests an interstitial with argument 1.
    /// </summary>
    public void Do_Close_Panel()
    {
        this.gameObject.SetActive(false);
        ShareUIpannel.Static.closePanel();
        gamePayManager.showAndroidChaPing(1);
    }

}
