/*
 * Manages the bag screen that lists smeltable equipment and melts it into strengthening stones.
 * initItem rebuilds the grid from the saved equipment list each time the bag opens, after a smelt
 * and when the smelt panel closes. Each cell shows the item's icon, name, target hero, stat, stars
 * and star-based frame. Smelting sells the saved selection and plays a two-stage timed effect that
 * shows the stone count. Bag expansion trades 10 diamonds for 10 more slots.
 */
using UnityEngine;
using System.Collections.Generic;

public class beibaoRonglianPannel : MonoBehaviour {

    public UIPanel gameMain_Panel;
    public UIPanel beibaoPannel;
    public UIScrollView beibaoScrollView;
    /// <summary>
    /// Every child of this grid is destroyed and recreated on each initItem call. Anything attached
    /// to the cells by hand is lost on the next rebuild.
    /// </summary>
    public UIGrid ngui_grid;  //背包 ui格子

    public UIPanel YJRL_pannel;
    public UIButton bt_PiLiangRonglian;
    public UIButton bt_YiJianRonglian;
    public UIButton bt_QueRenXuanZe;

    public UIButton bt_Cancel;
    public UIButton bt_Sure;
    public List<UISprite> duihaoImg_list; //勾选框

    //- ronglian_Panel
    public UIButton bt_ronglian;  //熔炼
    public UIButton bt_zb_ronglian;  //锻造
    public UIPanel ronglian_Panel;
    /// <summary>
    /// Stone count returned by the last smelt. showRonglianTexiao displays it truncated to an
    /// integer.
    /// </summary>
    public float getQianghushiNum; // 获得强化石数量

    public UIPanel blackLayer;
    public UIPanel rongliantexiaoPanel;
    public UILabel getQHSlabel;
    public GameObject texiaoObj2;
    //kuochongBeiBaoPanel
    public UIPanel kuochongBeiBaoPanel;
    public UILabel kuoChongShuMuLabel;
    // Use this for initialization
    void Start() {
        NGUITools.SetActive(beibaoPannel.gameObject, false);
        NGUITools.SetActive(ronglian_Panel.gameObject, false); 
        NGUITools.SetActive(kuochongBeiBaoPanel.gameObject, false);
    }
    
    public void doinitItem()
    {
        bt_showPanel();
    }
    // Update is called once per frame
    void Update() {

    }
    /// <summary>
    /// Clears the main panel's isShowRonglian flag before hiding the bag, so the main panel treats
    /// the bag as closed.
    /// </summary>
    public void bt_closePanel()
    {
        musicManager.Static.playPannelExitEffect();
        GamePanelMain pMain = this.gameMain_Panel.gameObject.GetComponent<GamePanelMain>();
        pMain.isShowRonglian = false;
        NGUITools.SetActive(beibaoPannel.gameObject, false);

        gamePayManager.showAndroidChaPing(1);
    }

    public void bt_showPanel()
    {
        //打开界面 熔炼界面
        initItem(false);
        NGUITools.SetActive(beibaoPannel.gameObject, true);
    }


    //物品对应的适用角色获取
    public string getHeroNameByID(int heroID)
    {
        string returnName = "猪猪侠";
        if (heroID == 1)
        {
            returnName = "猪猪侠";
        }
        else if (heroID == 2)
        {
            returnName = "菲菲";
        }
        else if (heroID == 5)
        {
            returnName = "小呆呆";
        }
        else if (heroID == 11)
        {
            returnName = "铁拳虎";
        }
        else if (heroID == 15)
        {
            returnName = "冰封鹿";
        }
        else if (heroID == 12)
        {
            returnName = "火焰鹤";
        }
        return returnName;
    }

    //根据type 获取描述 攻击上升
    public string getWeponDesByID(int type)
    {
        string returnName = "攻击";
        if (type == 1)
        {
            returnName = "攻击";
        }
        else if (type == 2)
        {
            returnName = "血量";
        }
        else if (type == 3)
        {
            returnName = "攻速";
        }
        else if (type == 4)
        {
            returnName = "暴击";
        }
        return returnName;
    }

    //物品初始化
    //bool isShowSlect 是否显示勾选框
    public void initItem(bool isShowSlect)
    {
        // Resets the scroll view's position and clip offset so a rebuilt list starts at the top.
        beibaoScrollView.transform.localPosition = new Vector3(0,-18,0);
        UIPanel pPanel = beibaoScrollView.transform.GetComponent<UIPanel>();
        pPanel.clipOffset = new Vector3(0,0,0);
        UIGrid ngui_grid_temp = this.ngui_grid.gameObject.GetComponent<UIGrid>();
        print("initItem initItem childCount gggggggggggg  " + ngui_grid.transform.childCount);
        // Children are removed back to front. Destroy is deferred to the end of the frame, so the
        // child count logged after the loop still includes them.
        for (int i = ngui_grid.transform.childCount - 1; i >= 0; i--)
        {
            GameObject go = ngui_grid.transform.GetChild(i).gameObject;
           
            Destroy(go);
            go = null;
            ngui_grid_temp.Reposition();
            ngui_grid_temp.repositionNow = true;
        }
        print("childCount childCount childCount AAAAAAAAAAAAAAAAAAAAAAA  " + ngui_grid.transform.childCount);
        List<GameSmeltEquip> curSmeltEquip = UiSaveDateManager.Static.getSmeltEquipList();
        int curCount = curSmeltEquip.Count;
		// Shows used against total slots; for example, 12 items in a 30-slot bag display "12/30".
		kuoChongShuMuLabel.text = curCount +"/"+ UiSaveDateManager.Static.getBagTotal();
        print("curSmeltEquip AAAAAAAAAAAAAAAAAAAAAAAssssssssssssss  " + curCount);
        

        for (int i = 0; i < curCount; i++)
        {
            GameSmeltEquip curItemSmeltEquip = curSmeltEquip[i];
            GameObject GridItemPrefab = NGUITools.AddChild(ngui_grid.gameObject, (GameObject)Resources.Load("GameUiPanelLogic/UIprafabs/beibaoItem"));
            print("initItem GridItemPrefab " + GridItemPrefab);
            GridItemPrefab.name = "Item" + i;
            GridItemPrefab.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            int itemType = curItemSmeltEquip.type;

            UISprite itemImg = GridItemPrefab.transform.Find("itemImg").GetComponent<UISprite>();//icon
            itemImg.spriteName = curItemSmeltEquip.iconName;


            UISprite gouxuanBGimg = GridItemPrefab.transform.Find("gouxuanBGimg").GetComponent<UISprite>();
            UILabel nameLabel = GridItemPrefab.transform.Find("nameLabel").GetComponent<UILabel>();
            nameLabel.text = curItemSmeltEquip.chineseName;

            UILabel heroNameLabel = GridItemPrefab.transform.Find("heroNameLabel").GetComponent<UILabel>();
            heroNameLabel.text = getHeroNameByID(curItemSmeltEquip.heroId);

            UILabel UIsgLabel = GridItemPrefab.transform.Find("Label").GetComponent<UILabel>();
            UIsgLabel.text = "适用";

            UILabel desNumLabel = GridItemPrefab.transform.Find("desNumLabel").GetComponent<UILabel>();
            desNumLabel.text = ""+(int)curItemSmeltEquip.value;

            UILabel desLabel = GridItemPrefab.transform.Find("desLabel").GetComponent<UILabel>();
            desLabel.text =getWeponDesByID(itemType);

            int starLevel = curItemSmeltEquip.star;
            nameLabel.gradientTop = GameEquipIconShowTools.Static.getLabelColorByLevel(starLevel);
            nameLabel.gradientBottom = nameLabel.gradientTop;
            int starAllNum = GameEquipIconShowTools.Static.getStarNumberByLevel(starLevel);
            print("startAllNun " + starLevel + "  " + starAllNum);
            //初始化星级
            UIWidget startContainer = GridItemPrefab.transform.Find("startContainer").GetComponent<UIWidget>();
            // Each cell has star sprites startImg0 to startImg4. Sprites below the level's star
            // count are enabled with the level's star image, and the rest are hidden.
            for (int k = 0; k < 5; k++)
            {
                string startName = "startImg" + k;
                UISprite startSprite = startContainer.transform.Find(startName).GetComponent<UISprite>();
                if (starAllNum > k)
                {
                    startSprite.spriteName = GameDateShare.getStarImgName(starLevel);
                    startSprite.enabled = true;
                }
                else
                {
                    startSprite.enabled = false;
                }
            }
            UISprite liziSprite = GridItemPrefab.transform.Find("liziSprite").GetComponent<UISprite>();
            //- 设置粒子特效
            bool isHaveEff = GameEquipIconShowTools.Static.getIsHaveEffectByLevel(starLevel);
            NGUITools.SetActive(liziSprite.gameObject, isHaveEff);

            //- 设置底图背景
            UISprite itemKuang = GridItemPrefab.transform.Find("itemKuang").GetComponent<UISprite>();
            itemKuang.spriteName = this.getZhuangBeiBGimg(starLevel);
            UISprite pjSprite = itemKuang.transform.Find("pjSprite").GetComponent<UISprite>();
            pjSprite.spriteName = this.getZhuangBeiKuangimg(starLevel);

            // The checkbox shows only when isShowSlect is true. Its tick always starts hidden, so
            // selections are not restored on rebuild.
            UIButton itemKuangElem = GridItemPrefab.transform.Find("gouxuanBGimg").GetComponent<UIButton>();
            NGUITools.SetActive(itemKuangElem.gameObject, isShowSlect);
            UISprite duihaoElem = itemKuangElem.transform.Find("duihaoImg").GetComponent<UISprite>();
            NGUITools.SetActive(duihaoElem.gameObject, false);

            ngui_grid_temp.Reposition();
            ngui_grid_temp.repositionNow = true;
        }
 
        // Pads the grid to at least five cells with blank prefabs. Two items, for example, add
        // three blanks, and five or more add none.
        if (curCount < 5)
        {
            for (int i = 0; i < 5-curCount; i++)
            {
                //初始化空白格子
                GameObject GridNullPrefab = NGUITools.AddChild(ngui_grid.gameObject, (GameObject)Resources.Load("GameUiPanelLogic/UIprafabs/beibaoItemnull"));
                print("initItem GridItemPrefab " + GridNullPrefab);
                GridNullPrefab.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                
            }
        }


        
    }
    public void do_selecItemClick(GameObject buttonTemp)
    {

        print("do_selecItemClick  do_selecItemClick do_selecItemClick do_selecItemClick");
    }
    public void do_YJRL_click()
    {
        NGUITools.SetActive(YJRL_pannel.gameObject, true);
    }
    /// <summary>
    /// Switches to batch select mode by rebuilding the grid with checkboxes visible. It also
    /// replaces the batch and one-click buttons with the confirm button.
    /// </summary>
    public void do_PLRL_click()
    {
        initItem(true);
        NGUITools.SetActive(bt_PiLiangRonglian.gameObject, false);
        NGUITools.SetActive(bt_YiJianRonglian.gameObject, false);
        NGUITools.SetActive(bt_QueRenXuanZe.gameObject, true);
    }
    public void do_QRXZ_click()
    {
        NGUITools.SetActive(YJRL_pannel.gameObject, true);
    }

    public void do_bt_Cancel_click()
    {
        musicManager.Static.playButtonEffect();
        NGUITools.SetActive(YJRL_pannel.gameObject, false);
    }
    public void do_bt_Sure_click()
    {
        musicManager.Static.playButtonEffect();
        NGUITools.SetActive(YJRL_pannel.gameObject, false);
    }
    /// <summary>
    /// Each levelList handler toggles the tick at its own index, from 0 to 5. duihaoImg_list must
    /// therefore hold at least six entries.
    /// </summary>
    public void do_bt_levelList1_click()
    {
        bool duihaoFlag = !(NGUITools.GetActive(duihaoImg_list[0].gameObject));
        NGUITools.SetActive(duihaoImg_list[0].gameObject, duihaoFlag);
    }
    public void do_bt_levelList2_click()
    {
        bool duihaoFlag = !(NGUITools.GetActive(duihaoImg_list[1].gameObject));
        NGUITools.SetActive(duihaoImg_list[1].gameObject, duihaoFlag);
    }
    public void do_bt_levelList3_click()
    {
        bool duihaoFlag = !(NGUITools.GetActive(duihaoImg_list[2].gameObject));
        NGUITools.SetActive(duihaoImg_list[2].gameObject, duihaoFlag);
    }
    public void do_bt_levelList4_click()
    {
        bool duihaoFlag = !(NGUITools.GetActive(duihaoImg_list[3].gameObject));
        NGUITools.SetActive(duihaoImg_list[3].gameObject, duihaoFlag);
    }
    public void do_bt_levelList5_click()
    {
        bool duihaoFlag = !(NGUITools.GetActive(duihaoImg_list[4].gameObject));
        NGUITools.SetActive(duihaoImg_list[4].gameObject, duihaoFlag);
    }
    public void do_bt_levelList6_click()
    {
        bool duihaoFlag = !(NGUITools.GetActive(duihaoImg_list[5].gameObject));
        NGUITools.SetActive(duihaoImg_list[5].gameObject, duihaoFlag);
    }

    //- 点击熔炼按钮
    public void bt_ronglian_click()
    {
        musicManager.Static.playButtonEffect();

        // Smelts the selection kept by the save manager, not the visible ticks. An empty selection
        // only shows a message and plays the error sound.
        List<GameSmeltEquip> curSmeltEquip = UiSaveDateManager.Static.getSmeltEquipSelect();
        GamePanelMain pMain = this.gameMain_Panel.gameObject.GetComponent<GamePanelMain>();
        string tishiStr = string.Empty ;
        if(curSmeltEquip.Count == 0)
        {
            tishiStr = "暂时没有装备可熔炼！";
            pMain.showLessResTishi(tishiStr);
            musicManager.Static.playErrorEffect();
        }
        else
        {
            //播放熔炼特效
            getQianghushiNum = UiSaveDateManager.Static.toSellGameSmeltEquipList(curSmeltEquip);
            //更新列表
            this.showRonglianTexiao();
            initItem(false);
        }
        Debug.LogError("显示熔炼面板 " + curSmeltEquip.Count);
    }

    //“锻造”点击
    public void bt_zb_ronglian_click()
    {

    }

    //关闭按钮  
    public void bt_close_click()
    {
        // Rebuilds the grid without checkboxes before hiding, so the next opening starts outside
        // select mode.
        musicManager.Static.playPannelExitEffect();
        initItem(false);
        NGUITools.SetActive(ronglian_Panel.gameObject, false);
        gamePayManager.showAndroidChaPing(1);
    }

    //播放熔炼特效
    public void showRonglianTexiao()
    {
        getQHSlabel.text = "" + (int)getQianghushiNum;
        NGUITools.SetActive(blackLayer.gameObject, true);
        NGUITools.SetActive(rongliantexiaoPanel.gameObject, true);

        this.Invoke("showNextTexiao", 0.8f);
        musicManager.Static.playBeiBaoEffect();
    }
    public void showNextTexiao()
    {
        //粒子
        NGUITools.SetActive(texiaoObj2.gameObject, true);
        this.Invoke("hiddenRonglianTexiao", 1.1f);
        
    }

    //关闭熔炼特效
    public void hiddenRonglianTexiao()
    {
        NGUITools.SetActive(blackLayer.gameObject, false);
        NGUITools.SetActive(texiaoObj2.gameObject, false);
        NGUITools.SetActive(rongliantexiaoPanel.gameObject, false);
    }

    //kuochongBeiBaoPanel
    public void bt_kuochongBeiBao_sure_click()
    {
        musicManager.Static.playButtonEffect();
        GamePanelMain pMain = this.gameMain_Panel.gameObject.GetComponent<GamePanelMain>();
        string tishiStr = "扩充成功！";
        // The diamond total is truncated to an int before the check and the deduction. At least 10
        // is required.
        int totalDia = (int)UiSaveDateManager.Static.getTotalDiamond();
        if(totalDia < 10)
        {
            tishiStr = "钻石不足！";
        }
        else
        {
            // Adds 10 slots for 10 diamonds; for example, 30 slots and 25 diamonds become 40 and
            // 15. The panel closes only on success, and the message shows in both cases.
            int totol = UiSaveDateManager.Static.getBagTotal() + 10;
            NGUITools.SetActive(kuochongBeiBaoPanel.gameObject, false);
            UiSaveDateManager.Static.setBagTotal(totol);
            UiSaveDateManager.Static.setTotalDiamond(totalDia - 10);
            kuoChongShuMuLabel.text = UiSaveDateManager.Static.getSmeltEquipList().Count + "/" + totol;
        }
        pMain.showLessResTishi(tishiStr);
    }

    public void bt_kuochongBeiBao_cancle_click()
    {
        musicManager.Static.playButtonEffect();
        NGUITools.SetActive(kuochongBeiBaoPanel.gameObject, false);
    }

    //扩充背包界面打开
    public void bt_addItem_click()
    {
        musicManager.Static.playButtonEffect();
        NGUITools.SetActive(kuochongBeiBaoPanel.gameObject,true);
    }

    public string getZhuangBeiBGimg(int starnum)
    {
        return GameEquipIconShowTools.Static.getBottomNameByLevel(starnum);
    }
    public string getZhuangBeiKuangimg(int starnum)
    {
        return GameEquipIconShowTools.Static.getFrameNameByLevel(starnum);
    }
}
