/*
 * Drives the main hero screen as one Unity component. It shows the selected hero's stats, the
 * level-up price, four equipment slots and their red hint dots. It also routes taps to level-up,
 * strengthening, equipment swapping, shops, ads, settings and a four-step guide. Hero data lives
 * in UiSaveDateManager, userDateManger and GameDateShare: handlers write changes there, save, and
 * then call showCurHeroDate, which rebuilds every label and dot from saved state. Update polls for
 * a return from battle, refreshes hints every 60 frames, steps the level-up effect by a frame
 * counter and moves stat labels toward their saved totals. Many steps run through Invoke or NGUI
 * EventDelegate by method name, so those methods must keep their names.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class GamePanelMain : MonoBehaviour
{

    /// <summary>
    /// Set in Start to the running instance, so it is null until the first Start has run and refers
    /// to the latest instance if more than one starts.
    /// </summary>
    public static GamePanelMain Static;
    /// <summary>
    /// The hero GameObject in the middle of the carousel. moveHero, moveToSelectHero and the
    /// return-from-battle path in Update reassign it from listHeroObject, and showCurHeroDate reads
    /// its heroItem for the lock image.
    /// </summary>
    public GameObject curHeroObject;
    /// <summary>
    /// True while a hero switch is in flight; OnMoveFinished clears it at the very end. The tap
    /// handlers return early while it is set, so neither the tweens nor the current role ID change
    /// halfway through a move.
    /// </summary>
    public bool isHeroMoving;
    /// <summary>
    /// Blocks unlock and transform taps from the moment bianshenButtonClick starts until
    /// destoryTestObj clears it 0.8 seconds later.
    /// </summary>
    public bool isChanging;
    /// <summary>
    /// Hero objects in carousel order. addHeadCallFuc reads indices 0, 2 and 4, and
    /// getHeroIndexByHeroID maps hero IDs to indices 0 to 5, so the list needs six entries in the
    /// order those maps expect.
    /// </summary>
    public List<GameObject> listHeroObject = new List<GameObject>();
    /// <summary>
    /// Target local positions keyed by list index as a boxed int. setMoveToPosAndScale fills this
    /// table just before moveHero reads it, and the values are boxed Vector3 that must be cast
    /// back.
    /// </summary>
    Hashtable listHeroPosVector = new Hashtable();
    /// <summary>
    /// Target local scales keyed the same way as listHeroPosVector and filled in the same pass.
    /// </summary>
    Hashtable listHeroScaleVector = new Hashtable();
    /// <summary>
    /// Index in listHeroObject of the hero the arrow buttons treat as centred. It starts at 2,
    /// which getCurHeroIDByIndex maps to hero ID 1, and moveHero wraps it around at both ends of
    /// the list.
    /// </summary>
    public int curHeroIndex = 2;
    public List<UISprite> listLocktSprite = new List<UISprite>();
    public List<UIButton> listHeadBt;
    public UIButton bt_shenqi;
    public UIButton bt_ADshenqi;
    public Vector3 moveLeftPos;
    public Vector3 moveRightPos;
    public Vector3 moveMidPos;
    public GameObject curHeadButton;
    public int heroNum = 3;
    /// <summary>
    /// Next guide step to show, from 1 to 4. checkGuide shows this step and then increments it; a
    /// call made while it is above 4 ends the guide.
    /// </summary>
    public int guideID = 1;
    /// <summary>
    /// Recomputed by initHeroLevelUpBtNum. When false, updateButtonClick shows a hint instead of
    /// spending coins.
    /// </summary>
    bool canUpHero = true;
    public List<UISprite> listStartSprite = new List<UISprite>();
    /// <summary>
    /// Offset from curHeroIndex to the hero that wraps across the carousel when moving right.
    /// showCurHeroDate resets it to 3.
    /// </summary>
    public int rightedgeNum = 3;
    /// <summary>
    /// Index of the hero that crosses from one end of the carousel to the other on the current
    /// move. moveHero places it without a tween when there are more than three heroes.
    /// </summary>
    public int edgeHeroIndex;

    /// <summary>
    /// Numbers currently displayed in the stat labels. While isAddHeroShuxingNumFlash is set,
    /// Update steps each of them toward the saved total for the current hero.
    /// showZhuangbeiAddLabelFlash subtracts them from the saved totals to build the gain text, so
    /// they must lag behind the save until that text is built.
    /// </summary>
    public int ZhandouliLabelNum;
    public int BaojiLabelNum;
    public int ShengmingzhiLabelNum;
    public int GongsuLabelNum;
    public int GongjjiLabelNum;

    public UILabel jinbi_Label;
    public UILabel zuanshi_Label;
    public UILabel crown_Label;
    public UILabel crown_percent_Label;
    public UILabel zhandouli_Label;

    public UILabel LevelWeponLabel;
    public UILabel LevelClothesLabel;
    public UILabel LevelWuLingSuoLabel;
    public UILabel LevelShoesLabel;

    public GameObject zbTexiao1;
    public GameObject zbTexiao2;
    public GameObject zbTexiao3;
    public GameObject zbTexiao4;
    public UISprite zbPingJiBG0;
    public UISprite zbPingJiBG1;
    public UISprite zbPingJiBG2;
    public UISprite zbPingJiBG3;

    public UISprite lockHead11;
    public UISprite lockHead12;
    public UISprite lockHead15;
    public UIPanel zhengxing_Panel;

    public UILabel cur_ZB_desLabel;
    public UILabel next_ZB_desLabel;
    public UILabel cur_ZB_numLabel;
    public UILabel next_ZB_numLabel;
    public UILabel cur_ZB_levelLabel;
    public UILabel cur_ZB_QHS_numLabel;
    public UILabel totle_QHS_numLabel;

    public List<UILabel> listUpdateLabel;
    public UIPanel updateTiShiPanenl;
    /// <summary>
    /// Snapshots of the current hero's saved stats, taken by initStartLabelNum and OnMoveFinished.
    /// showUpDateTexiao subtracts them from the new totals to display the gains after a level-up.
    /// </summary>
    public int curZhandouliNum;
    public int curShengmingzhiNum;
    public int curGongjiliNum;
    public int curBaojiNum;
    public int curGongsuiNum;
    /// <summary>
    /// Hero level read just before updateButtonClick raises it, so showUpDateTexiao can show how
    /// many levels were gained.
    /// </summary>
    public int curUpHeroLevel;
    public UILabel zhandouliUpLabel;
    /// <summary>
    /// While true, Update moves the five stat labels toward their saved values and clears the flag
    /// once all five match.
    /// </summary>
    public bool isAddHeroShuxingNumFlash;
    /// <summary>
    /// Set for the length of a level-up effect and cleared by hidddenupdateTiShiPanenlEnd. While it
    /// is set, initDataLabel leaves zhandouli_Label alone.
    /// </summary>
    public bool isAddZhandouli;
    /// <summary>
    /// Highlight widgets behind the stat rows. addHeroShuxingNumFlash switches them on and
    /// hidddenupdateTiShiPanenlEnd switches them off.
    /// </summary>
    public List<UIWidget> zhuxingTexiaoLiangDiList;
    public List<UIButton> zhuangbeiBT_list;
    public UIPanel shenqiPanel;

    void Start()
    {
        Static = this;

        // Both save managers check their data before any hero value is read. showCurHeroDate and
        // initStartLabelNum are delayed 0.2 seconds through Invoke, so for the first frames
        // isStartGame stays false and the periodic refresh in Update does not run.
        DalmebexGameSaveManager.Static.gameSaveDataJudge();
        DalmebexGameSaveManager2.Static.gameSaveDataJudge();
        curHeroObject = listHeroObject[curHeroIndex];
        Invoke("showCurHeroDate", .2f);
        // Every secondary panel starts hidden. zhenxing_Panel and zhengxing_Panel are separate
        // fields, and both are set inactive here.
        NGUITools.SetActive(roleUpdatePanel.gameObject, false);
        NGUITools.SetActive(libaoPanel.gameObject, false);
        NGUITools.SetActive(tongjiPanel.gameObject, false);
        NGUITools.SetActive(setPanel.gameObject, false);
        NGUITools.SetActive(updateTiShiPanenl.gameObject, false);
        NGUITools.SetActive(rewushuxingPannel.gameObject, false);
        NGUITools.SetActive(heroBlackImg.gameObject, false);
        NGUITools.SetActive(tishiLessPanel.gameObject, false);
        NGUITools.SetActive(zhenxing_Panel.gameObject, false);
        NGUITools.SetActive(shopPanel.gameObject, false);
        NGUITools.SetActive(guidePanel.gameObject, false);
        NGUITools.SetActive(zhengxing_Panel.gameObject, false);
        // Wires the head buttons and records the three carousel positions. It must run before any
        // move, because moveLeftPos, moveRightPos and moveMidPos are only set there.
        addHeadCallFuc();
        guideID = 1;
        Invoke("initStartLabelNum", .2f);
    }


    /// <summary>
    /// Shows or hides the child button at topButtons/bt_moreGame according to
    /// GameDateShare.hasMoreGame. Transform.Find returns null when the path is missing, and the
    /// GetComponent call on it would then throw.
    /// </summary>
    public void showMoreGame()
    {
        bool isShowMoreGame = GameDateShare.hasMoreGame();
        if (isShowMoreGame)
        {
            UIButton bt_moreGame = transform.Find("topButtons/bt_moreGame").GetComponent<UIButton>();
            NGUITools.SetActive(bt_moreGame.gameObject, true);
        }
        else
        {
            UIButton bt_moreGame = transform.Find("topButtons/bt_moreGame").GetComponent<UIButton>();
            NGUITools.SetActive(bt_moreGame.gameObject, false);
        }
    }

    /// <summary>
    /// Reads the current hero's five saved stats once and stores each both as a gain snapshot and
    /// as a displayed number, so no count-up starts. It fills four stat labels and sets
    /// isStartGame, which enables the periodic refresh in Update. zhandouli_Label is filled later
    /// by initDataLabel from ZhandouliLabelNum.
    /// </summary>
    public void initStartLabelNum()
    {
        int curHeroID = GameDateShare.getCurRoleID();
        curZhandouliNum = (int)UiSaveDateManager.Static.getHeroZhanDouLi(curHeroID);               //角色数据战斗力
        curShengmingzhiNum = (int)UiSaveDateManager.Static.getHeroTotalXueLiang(curHeroID);
        curGongjiliNum = (int)UiSaveDateManager.Static.getHeroTotalGongJi(curHeroID);
        curBaojiNum = (int)UiSaveDateManager.Static.getHeroTotalBaoJi(curHeroID);
        curGongsuiNum = (int)UiSaveDateManager.Static.getHeroTotalGongSu(curHeroID);
        ZhandouliLabelNum = curZhandouliNum;
        BaojiLabelNum = curBaojiNum;
        ShengmingzhiLabelNum = curShengmingzhiNum;
        GongsuLabelNum = curGongsuiNum;
        GongjjiLabelNum = curGongjiliNum;
        // Stats are shown through SwitchToWord, the same formatting the count-up in Update uses,
        // so a label does not change format when the count-up takes over.
        lifeLabel.text = GameDateShare.SwitchToWord(curShengmingzhiNum);
        powerLabel.text = GameDateShare.SwitchToWord(curGongjiliNum);
        gongsuLabel.text = GameDateShare.SwitchToWord(curGongsuiNum);
        baojiLabel.text = GameDateShare.SwitchToWord(curBaojiNum);

        isStartGame = true;
    }

    /// <summary>
    /// Frame counter for the periodic hint refresh. Update sets isNeedCheckRedImg on every 60th
    /// call and resets the counter to 0.
    /// </summary>
    public int dtTime = 0;
    /// <summary>
    /// Request flag for a full hint refresh. Many handlers set it so the refresh happens in a later
    /// Update instead of at once. Update clears it only inside the refresh block, which needs
    /// isStartGame and a false isShowRonglian.
    /// </summary>
    public bool isNeedCheckRedImg = false;
    public bool isStartGame = false;
    /// <summary>
    /// Set by bt_beibao_click. While it is true, the periodic hint refresh in Update is skipped.
    /// </summary>
    public bool isShowRonglian = false;
    /// <summary>
    /// Runs in a fixed order each frame: return-from-battle handling, guide label sync, relic
    /// button choice, the 60-frame hint refresh, the stat count-up, the level-up effect timeline
    /// and the jinengWidget tick. All timing here is counted in frames rather than seconds, so the
    /// effect speed follows the frame rate.
    /// </summary>
    void Update()
    {
        // The flag is cleared further down, after all the return work is done, so this block runs
        // once for each return.
        if (GameDateShare.getIsToUIscene())
        {
            //显示插屏广告
            bool isAD = (toUItimes % 2) == 1;
            Debug.LogError("从游戏里 返回到UI 奇数次 " + isAD);
            if (isAD)
            {
                gamePayManager.showAndroidChaPing(3);
            }
            toUItimes++;
            if (!isInmainUI)
            {
                isInmainUI = true;
            }
          

            // A pending request to open the bag on return is consumed here, and its flag is reset
            // so it fires once.
            if (GameDateShare.getIsToUIronglian())
            {
                bt_beibao_click();
                GameDateShare.setIsToUIronglian(false);
            }
            // Background music restarts on every return.
            musicManager.Static.playUpdateBgMusic();
            Debug.LogError("从游戏里 返回到UI " + UiSaveDateManager.Static.hasCheckOutRedImg + " , " + GameDateShare.getCheckOutRedImgHeroID() + " , " + GameDateShare.getCurRoleID());
            // A pending request from battle opens the shop on tab 2; its flag is cleared first so
            // it fires once.
            if (GameDateShare.getIsToUIBuyShenZhuang())
            {
                GameDateShare.setIsToUIBuyShenZhuang(false);
                musicManager.Static.playButtonEffect();
                GameShopPanel shopcom = shopPanel.gameObject.GetComponent<GameShopPanel>();
                shopcom.initData(2);
                NGUITools.SetActive(shopPanel.gameObject, true);
            }
            // When a hero has been marked for attention, the carousel switches to that hero
            // without animation. The target goes to the middle and the old hero to the left, the
            // role ID is changed, and OnMoveFinished is called at once to remove tweens and reload
            // stats.
            if (UiSaveDateManager.Static.hasCheckOutRedImg)
            {
                int foucusHeroID = GameDateShare.getCheckOutRedImgHeroID();
                int curHeroID = GameDateShare.getCurRoleID();
                if (curHeroID != foucusHeroID)
                {
                    isHeroMoving = true;
                    GameObject moveToHero = listHeroObject[getHeroIndexByHeroID(foucusHeroID)];
                    moveToHero.transform.localPosition = moveMidPos;
                    curHeroObject = listHeroObject[getHeroIndexByHeroID(GameDateShare.getCurRoleID())];
                    // This TweenPosition gets no endpoints; the OnMoveFinished call a few lines
                    // below removes it along with every other tween on the hero objects.
                    TweenPosition tp = curHeroObject.AddComponent<TweenPosition>();
                    
                    curHeroObject.transform.localPosition = moveLeftPos;
                    GameDateShare.setCurRoleID(foucusHeroID);
                    curHeroObject = listHeroObject[getHeroIndexByHeroID(GameDateShare.getCurRoleID())];
                    OnMoveFinished();
                    // Shrinks the previous head button to 0.9 and hides its ring, then enlarges
                    // the new hero's head and shows its ring, the same look moveToSelectHero
                    // gives. getHeadButtonByHeroID returns null when no head is named head plus
                    // the ID, and the next line would then throw.
                    if (curHeadButton)
                    {
                        curHeadButton.transform.localScale = new Vector3(.9f, .9f, .9f);
                        UISprite sprite = curHeadButton.transform.Find("selectQuan").GetComponent<UISprite>();
                        NGUITools.SetActive(sprite.gameObject, false);
                    }
                    UIButton newHeadBt = getHeadButtonByHeroID(foucusHeroID);
                    newHeadBt.transform.localScale = new Vector3(1, 1, 1);
                    curHeadButton = newHeadBt.gameObject;
                    UISprite spriteNew = curHeadButton.transform.Find("selectQuan").GetComponent<UISprite>();
                    NGUITools.SetActive(spriteNew.gameObject, true);


                }
            }
            // After the flag is cleared, every dot and label is rebuilt for the possibly new hero,
            // and the guide advances if it is active.
            GameDateShare.setIsToUIscene(false);
            checkCanReplaceEquip();
            checkIsNeedYiJianQH();
            initHeroLevelUpBtNum();
            initDataLabel();
            checkHeroHeadUpRedTishi();
            checkGuide();
        }

        // Runs every frame but only does work while the UI guide is active.
        initGuideUpdateLabel();


        // Rechecked every frame. A test build hides both relic buttons. Otherwise bt_shenqi shows
        // once ad 9 counts as watched, and bt_ADshenqi shows until then.
        if (gamePayManager.IS_TEST_PACK)
        {
            NGUITools.SetActive(bt_shenqi.gameObject, false);
            NGUITools.SetActive(bt_ADshenqi.gameObject, false);
        }
        else
        {
            if (ADmanager.checkADisWatchOver(9))
            {
                NGUITools.SetActive(bt_shenqi.gameObject, true);
                NGUITools.SetActive(bt_ADshenqi.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(bt_ADshenqi.gameObject, true);
                NGUITools.SetActive(bt_shenqi.gameObject, false);
            }
        }

    
        // For example, at 60 frames per second the hints refresh about once a second. Handlers
        // that set isNeedCheckRedImg get an earlier refresh.
        dtTime++;
        if (dtTime == 60)
        {
            isNeedCheckRedImg = true;
            dtTime = 0;
        }

        // The jinengWidget dot is only rechecked here after the first return from battle has set
        // isInmainUI.
        if (isInmainUI)
        {
            if (isNeedCheckRedImg)
            {
                jinengWidget jiNeng = jinengWidget.gameObject.GetComponent<jinengWidget>();
                if (jiNeng.CheckIsCanTouch(GameDateShare.getCurRoleID()))
                {
                    NGUITools.SetActive(btSkillredImg.gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(btSkillredImg.gameObject, false);
                }
            }
        }

        // The flag is consumed only inside this block. Before initStartLabelNum has run, or while
        // isShowRonglian is set, the request stays pending.
        if (isStartGame && isNeedCheckRedImg && !isShowRonglian)
        {
            isNeedCheckRedImg = false;
            checkHeadLocked();
            checkCanReplaceEquip();
            checkIsNeedYiJianQH();
            initHeroLevelUpBtNum();
            initDataLabel();
            checkHeroHeadUpRedTishi();


        }


        // Count-up for the five stat labels. maxNum bounds how far a label may lag: when the gap
        // exceeds 1600, the step is the excess, so the lag drops to 1600 in one frame and steps of
        // 100 close the rest. For example, a gap of 2000 gives a step of 400 and leaves a gap of
        // 1600, then 16 frames of +100 follow. When the gap is no larger than the step, the label
        // snaps to the saved value.
        if (isAddHeroShuxingNumFlash)
        {
            // speed is set to 100 once per frame and only raised by the checks below. An oversized
            // gap in an earlier stat therefore also enlarges the step for the stats after it in
            // the same frame.
            int speed = 100;
            int maxNum = 1600;
            int curChuangID = GameDateShare.getCurRoleID();
            bool isOver = true;

            int nowNum = ShengmingzhiLabelNum;
            int needAddNum = (int)UiSaveDateManager.Static.getHeroTotalXueLiang(curChuangID) - nowNum;
            if (needAddNum > maxNum)
            {
                speed = needAddNum - maxNum;
            }
            else if (needAddNum < -maxNum)
            {
                speed = -needAddNum - maxNum;
            }

            if (needAddNum > 0)
            {
                if (needAddNum > speed)
                {
                    ShengmingzhiLabelNum += speed;
                }
                else
                {
                    ShengmingzhiLabelNum = (int)UiSaveDateManager.Static.getHeroTotalXueLiang(curChuangID);
                }
                isOver = false;
                lifeLabel.text = GameDateShare.SwitchToWord(ShengmingzhiLabelNum);
            }
            else if (needAddNum < 0)
            {
                if (needAddNum < -speed)
                {
                    ShengmingzhiLabelNum += -speed;
                }
                else
                {
                    ShengmingzhiLabelNum = (int)UiSaveDateManager.Static.getHeroTotalXueLiang(curChuangID);
                }
                isOver = false;
                lifeLabel.text = GameDateShare.SwitchToWord(ShengmingzhiLabelNum);
            }


            // The same stepping is applied to the ZhanDouLi total, which drives zhandouli_Label.
            nowNum = ZhandouliLabelNum;
            needAddNum = (int)UiSaveDateManager.Static.getHeroZhanDouLi(curChuangID) - nowNum;
            if (needAddNum > maxNum)
            {
                speed = needAddNum - maxNum;
            }
            else if (needAddNum < -maxNum)
            {
                speed = -needAddNum - maxNum;
            }
            if (needAddNum > 0)
            {
                if (needAddNum > speed)
                {
                    ZhandouliLabelNum += speed;
                }
                else
                {
                    ZhandouliLabelNum = (int)UiSaveDateManager.Static.getHeroZhanDouLi(curChuangID);
                }
                isOver = false;
                zhandouli_Label.text = GameDateShare.SwitchToWord(ZhandouliLabelNum);
            }
            else if (needAddNum < 0)
            {
                if (needAddNum < -speed)
                {
                    ZhandouliLabelNum += -speed;
                }
                else
                {
                    ZhandouliLabelNum = (int)UiSaveDateManager.Static.getHeroZhanDouLi(curChuangID);
                }
                isOver = false;
                zhandouli_Label.text = GameDateShare.SwitchToWord(ZhandouliLabelNum);
            }



            // The same stepping is applied to the GongJi total, shown in powerLabel.
            nowNum = GongjjiLabelNum;
            needAddNum = (int)UiSaveDateManager.Static.getHeroTotalGongJi(curChuangID) - nowNum;
            if (needAddNum > maxNum)
            {
                speed = needAddNum - maxNum;
            }
            else if (needAddNum < -maxNum)
            {
                speed = -needAddNum - maxNum;
            }
            if (needAddNum > 0)
            {
                if (needAddNum > speed)
                {
                    GongjjiLabelNum += speed;
                }
                else
                {
                    GongjjiLabelNum = (int)UiSaveDateManager.Static.getHeroTotalGongJi(curChuangID);
                }
                isOver = false;
                powerLabel.text = GameDateShare.SwitchToWord(GongjjiLabelNum);
            }
            else if (needAddNum < 0)
            {
                if (needAddNum < -speed)
                {
                    GongjjiLabelNum += -speed;
                }
                else
                {
                    GongjjiLabelNum = (int)UiSaveDateManager.Static.getHeroTotalGongJi(curChuangID);
                }
                isOver = false;
                powerLabel.text = GameDateShare.SwitchToWord(GongjjiLabelNum);
            }



            // The same stepping is applied to the BaoJi total, shown in baojiLabel.
            nowNum = BaojiLabelNum;
            needAddNum = (int)UiSaveDateManager.Static.getHeroTotalBaoJi(curChuangID) - nowNum;
            if (needAddNum > maxNum)
            {
                speed = needAddNum - maxNum;
            }
            else if (needAddNum < -maxNum)
            {
                speed = -needAddNum - maxNum;
            }
            if (needAddNum > 0)
            {
                if (needAddNum > speed)
                {
                    BaojiLabelNum += speed;
                }
                else
                {
                    BaojiLabelNum = (int)UiSaveDateManager.Static.getHeroTotalBaoJi(curChuangID);
                }
                isOver = false;
                baojiLabel.text = GameDateShare.SwitchToWord(BaojiLabelNum);
            }
            else if (needAddNum < 0)
            {
                if (needAddNum < -speed)
                {
                    BaojiLabelNum += -speed;
                }
                else
                {
                    BaojiLabelNum = (int)UiSaveDateManager.Static.getHeroTotalBaoJi(curChuangID);
                }
                isOver = false;
                baojiLabel.text = GameDateShare.SwitchToWord(BaojiLabelNum);
            }


            // The same stepping is applied to the GongSu total, shown in gongsuLabel.
            nowNum = GongsuLabelNum;
            needAddNum = (int)UiSaveDateManager.Static.getHeroTotalGongSu(curChuangID) - nowNum;
            if (needAddNum > maxNum)
            {
                speed = needAddNum - maxNum;
            }
            else if (needAddNum < -maxNum)
            {
                speed = -needAddNum - maxNum;
            }
            if (needAddNum > 0)
            {
                if (needAddNum > speed)
                {
                    GongsuLabelNum += speed;
                }
                else
                {
                    GongsuLabelNum = (int)UiSaveDateManager.Static.getHeroTotalGongSu(curChuangID);
                }
                isOver = false;
                gongsuLabel.text = GameDateShare.SwitchToWord(GongsuLabelNum);
            }
            else if (needAddNum < 0)
            {
                if (needAddNum < -speed)
                {
                    GongsuLabelNum += -speed;
                }
                else
                {
                    GongsuLabelNum = (int)UiSaveDateManager.Static.getHeroTotalGongSu(curChuangID);
                }
                isOver = false;
                gongsuLabel.text = GameDateShare.SwitchToWord(GongsuLabelNum);
            }

            // isOver stays true only when all five labels already matched at the start of this
            // frame, so the flag clears one frame after the last snap.
            if (isOver)
            {
                isAddHeroShuxingNumFlash = false;
            }
        }

        // The level-up timeline counts Update calls from 0 after playHeroUpdateAction. At 20 the
        // dim panel fades in, at 40 it fades out, and at 56 (20 × 2.8) the highlights and the
        // count-up start. At 72 (20 × 3.6) the effect ends, the counters reset and the guide
        // advances if active. Each step uses an exact equality test, so it fires on one frame
        // only.
        int showTime = 20;
        if (showUpdateFlash)
        {
            showTexiaoTime++;
            if (showTexiaoTime == showTime)//出现数字背景
            {
                showTiShiPanenl();

            }
            else if (showTexiaoTime == showTime * 2.0)//消除数子背景
            {
                hidddenupdateTiShiPanenl();
            }
            else if (showTexiaoTime == showTime * 2.8)//数字跳动
            {
                addHeroShuxingNumFlash();
            }
            else if (showTexiaoTime == showTime * 3.6)//数字正常
            {
                hidddenupdateTiShiPanenlEnd();
                showUpdateFlash = false;
                showTexiaoTime = 0;
                checkGuide();
            }
        }

        // While the jinengWidget panel is open, its UpdateLvZuan runs every frame.
        if (isShowJiNeng)
        {
            jinengWidget jiNeng = jinengWidget.gameObject.GetComponent<jinengWidget>();
            jiNeng.UpdateLvZuan();
        }
    }

    public UIPanel guidePanel;
    /// <summary>
    /// Number of returns from battle seen by Update; its parity decides whether an interstitial is
    /// shown.
    /// </summary>
    public int toUItimes = 0;
    /// <summary>
    /// Advances the four-step UI guide. Each call shows step guideID, increments it and turns the
    /// touch widget off; the call after step 4 clears the guide flag and hides the panel. Callers
    /// set the pace: the end of the level-up timeline, an Invoke one second after one-tap
    /// strengthening or swapping, a return from battle, and the battle button.
    /// </summary>
    public void checkGuide()
    {
        bool isGuide = GameDateShare.getIsUIGuide();
        if (isGuide == true)
        {
            if (guideID <= 4)
            {
                showGuide(guideID);
                guideID++;
                setGuideTouchEnable(false);
            }
            else
            {
                GameDateShare.setIsUIGuide(false);
                NGUITools.SetActive(guidePanel.gameObject, false);
            }
        }
    }

    /// <summary>
    /// Acts only during the guide. Passing true turns the touch widget on and hides the hand, the
    /// buttons and the background between steps; passing false turns the touch widget off as a step
    /// is shown. Children are found by name under guidePanel, so renaming them in the scene breaks
    /// these lookups.
    /// </summary>
    public void setGuideTouchEnable(bool isAbel)
    {
        bool isGuide = GameDateShare.getIsUIGuide();
        Debug.LogError("setGuideTouchEnable  set 引导 " + isAbel + "  guideID  " + guideID);
        if (isGuide == true)
        {
            UIWidget touchWidget = guidePanel.transform.Find("touchWidget").GetComponent<UIWidget>();
            NGUITools.SetActive(touchWidget.gameObject, isAbel);
            if (isAbel)
            {
                UIWidget handWidget = guidePanel.transform.Find("handWidget").GetComponent<UIWidget>();
                NGUITools.SetActive(handWidget.gameObject, false);
                UIWidget btContainer = guidePanel.transform.Find("btContainer").GetComponent<UIWidget>();
                NGUITools.SetActive(btContainer.gameObject, false);


                UIWidget ContainerBg = guidePanel.transform.Find("ContainerBg").GetComponent<UIWidget>();
                NGUITools.SetActive(ContainerBg.gameObject, false);
            }
        }
    }


    /// <summary>
    /// The guide draws its own level-up button, and this copies the real level-count text and coin
    /// text onto it every frame while the guide is active.
    /// </summary>
    public void initGuideUpdateLabel()
    {
        bool isGuide = GameDateShare.getIsUIGuide();
        if (isGuide == true)
        {
            UIWidget btContainer = guidePanel.transform.Find("btContainer").GetComponent<UIWidget>();
            UIButton btUpdate = btContainer.transform.Find("btUpdate").GetComponent<UIButton>();
            UILabel labelShengJi = btUpdate.transform.Find("labelShengJi").GetComponent<UILabel>();
            labelShengJi.text = updateLevelNumLabel.text;

            UILabel coinLabel = btUpdate.transform.Find("coinLabel").GetComponent<UILabel>();
            coinLabel.text = jinbi_Label.text;
        }
    }
    /// <summary>
    /// Shows exactly one of the four guide buttons per step and moves the animated hand beside it.
    /// The hand animation is stopped first so that each step restarts it. Step 1 also copies the
    /// current level-count and coin text onto the guide's level-up button. An ID outside 1 to 4
    /// only activates the panel and stops the hand.
    /// </summary>
    public void showGuide(int guideID)
    {
        NGUITools.SetActive(guidePanel.gameObject, true);
        UIWidget handWidget = guidePanel.transform.Find("handWidget").GetComponent<UIWidget>();
        UIWidget ContainerBg = guidePanel.transform.Find("ContainerBg").GetComponent<UIWidget>();
        UIWidget btContainer = guidePanel.transform.Find("btContainer").GetComponent<UIWidget>();

        UIButton btYiJianQiangHua = btContainer.transform.Find("btYiJianQiangHua").GetComponent<UIButton>();
        UIButton btYiJianHuanZhuang = btContainer.transform.Find("btYiJianHuanZhuang").GetComponent<UIButton>();
        UIButton btUpdate = btContainer.transform.Find("btUpdate").GetComponent<UIButton>();
        UIButton btZhanDou = btContainer.transform.Find("bt_ZhanDou").GetComponent<UIButton>();
        guideHand ghand = handWidget.gameObject.GetComponent<guideHand>();
        ghand.toStopAnimation();
        if (guideID == 1)
        {
            NGUITools.SetActive(handWidget.gameObject, true);
            NGUITools.SetActive(btYiJianQiangHua.gameObject, false);
            NGUITools.SetActive(btYiJianHuanZhuang.gameObject, false);
            NGUITools.SetActive(btZhanDou.gameObject, false);
            NGUITools.SetActive(btUpdate.gameObject, true);
            UILabel labelShengJi = btUpdate.transform.Find("labelShengJi").GetComponent<UILabel>();
            labelShengJi.text = updateLevelNumLabel.text;
            UILabel coinLabel = btUpdate.transform.Find("coinLabel").GetComponent<UILabel>();
            coinLabel.text = jinbi_Label.text;
            NGUITools.SetActive(handWidget.gameObject, true);
            NGUITools.SetActive(ContainerBg.gameObject, true);
            NGUITools.SetActive(btContainer.gameObject, true);
            ghand.toBeginPlayAnimation();
            // Each step uses a fixed local position for the hand.
            handWidget.transform.localPosition = new Vector3(152, -220, 0);

        }
        else if (guideID == 2)
        {
            NGUITools.SetActive(handWidget.gameObject, true);
            NGUITools.SetActive(btYiJianQiangHua.gameObject, true);
            NGUITools.SetActive(btYiJianHuanZhuang.gameObject, false);
            NGUITools.SetActive(btZhanDou.gameObject, false);
            NGUITools.SetActive(btUpdate.gameObject, false);
            NGUITools.SetActive(handWidget.gameObject, true);
            NGUITools.SetActive(ContainerBg.gameObject, true);
            NGUITools.SetActive(btContainer.gameObject, true);
            ghand.toBeginPlayAnimation();
            handWidget.transform.localPosition = new Vector3(112, -124, 0);
        }
        else if (guideID == 3)
        {
            NGUITools.SetActive(handWidget.gameObject, true);
            NGUITools.SetActive(btYiJianQiangHua.gameObject, false);
            NGUITools.SetActive(btYiJianHuanZhuang.gameObject, true);
            NGUITools.SetActive(btZhanDou.gameObject, false);
            NGUITools.SetActive(btUpdate.gameObject, false);
            NGUITools.SetActive(handWidget.gameObject, true);
            NGUITools.SetActive(ContainerBg.gameObject, true);
            NGUITools.SetActive(btContainer.gameObject, true);
            ghand.toBeginPlayAnimation();
            handWidget.transform.localPosition = new Vector3(-88, -124, 0);
        }
        else if (guideID == 4)
        {
            NGUITools.SetActive(handWidget.gameObject, true);
            NGUITools.SetActive(btYiJianQiangHua.gameObject, false);
            NGUITools.SetActive(btYiJianHuanZhuang.gameObject, false);
            NGUITools.SetActive(btZhanDou.gameObject, true);
            NGUITools.SetActive(btUpdate.gameObject, false);
            NGUITools.SetActive(handWidget.gameObject, true);
            NGUITools.SetActive(ContainerBg.gameObject, true);
            NGUITools.SetActive(btContainer.gameObject, true);
            ghand.toBeginPlayAnimation();
            handWidget.transform.localPosition = new Vector3(2, -333, 0);
        }
    }

    /// <summary>
    /// Refreshes the currency, slot level, stone and team labels from saved data. The team slider
    /// is the numerator divided by the denominator: 30 of 120 gives 0.25, and a denominator of 0
    /// gives a non-finite float. The two crown labels get fixed text.
    /// </summary>
    public void initDataLabel()
    {
        zuanshi_Label.text = "" + (int)UiSaveDateManager.Static.getTotalDiamond();
        // Coins use getCoinLabelString formatting, while diamonds are cast to int and printed as
        // plain digits.
        jinbi_Label.text = GameValueTools.Static.getCoinLabelString(UiSaveDateManager.Static.getTotalCoin());
        crown_Label.text = "50";
        crown_percent_Label.text = "50%";
        int curHeroID = GameDateShare.getCurRoleID();
        // Slot levels are shown with a leading plus sign.
        LevelWeponLabel.text = "+" + UiSaveDateManager.Static.getHeroWeaponLevel(curHeroID);
        LevelClothesLabel.text = "+" + UiSaveDateManager.Static.getHeroClothesLevel(curHeroID);
        LevelWuLingSuoLabel.text = "+" + UiSaveDateManager.Static.getHeroWuLingSuoLevel(curHeroID);
        LevelShoesLabel.text = "+" + UiSaveDateManager.Static.getHeroShoesLevel(curHeroID);


        totle_QHS_numLabel.text = "" + (int)UiSaveDateManager.Static.getTotalStrengthenStone();
        teamLevelLabel.text = "" + UiSaveDateManager.Static.getSmallTeamLevel();
        float fz = UiSaveDateManager.Static.getSmallTeamFenZi();
        float fm = UiSaveDateManager.Static.getSmallTeamFenMu();
        teamFZnumLabel.text = GameValueTools.Static.getCoinLabelString(fz) + "/" + GameValueTools.Static.getCoinLabelString(fm);
        teamNumSlider.value = fz / fm;
        // The power label is left alone during a count-up or a level-up effect, so it keeps
        // animating instead of jumping to the new value.
        if (!isAddHeroShuxingNumFlash && !isAddZhandouli)
        {
            zhandouli_Label.text = GameDateShare.SwitchToWord(ZhandouliLabelNum);
        }
    }



    /// <summary>
    /// Opens setPanel in settings mode over a hidden heroPanel: the music and effect rows are shown
    /// and the info text is hidden. bt_inforClick reuses the same panel in info mode, so each
    /// handler sets every child the other may have changed, including the title.
    /// </summary>
    public void bt_setClick()
    {
        musicManager.Static.playButtonEffect();
        NGUITools.SetActive(heroPanel.gameObject, false);
        NGUITools.SetActive(setPanel.gameObject, true);
        UISprite musicBG = setPanel.transform.Find("musicBG").GetComponent<UISprite>();
        UISprite efectBG = setPanel.transform.Find("efectBG").GetComponent<UISprite>();
        NGUITools.SetActive(musicBG.gameObject, true);
        NGUITools.SetActive(efectBG.gameObject, true);

        UISprite set_topBG = setPanel.transform.Find("set_topBG").GetComponent<UISprite>();
        UILabel Label = set_topBG.transform.Find("Label").GetComponent<UILabel>();
        Label.text = "设置";

        UILabel inforLabel = setPanel.transform.Find("inforLabel").GetComponent<UILabel>();
        NGUITools.SetActive(inforLabel.gameObject, false);
    }
    /// <summary>
    /// Info mode hides the sound rows and fills inforLabel from the text table. The channel that
    /// checkIsCurChanel matches reads the EgameInfor entry instead of gameInfor.
    /// </summary>
    public void bt_inforClick()
    {
        musicManager.Static.playButtonEffect();
        NGUITools.SetActive(heroPanel.gameObject, false);
        NGUITools.SetActive(setPanel.gameObject, true);
        UISprite musicBG = setPanel.transform.Find("musicBG").GetComponent<UISprite>();
        UISprite efectBG = setPanel.transform.Find("efectBG").GetComponent<UISprite>();
        NGUITools.SetActive(musicBG.gameObject, false);
        NGUITools.SetActive(efectBG.gameObject, false);

        UISprite set_topBG = setPanel.transform.Find("set_topBG").GetComponent<UISprite>();
        UILabel Label = set_topBG.transform.Find("Label").GetComponent<UILabel>();
        Label.text = "信息";

        UILabel inforLabel = setPanel.transform.Find("inforLabel").GetComponent<UILabel>();
        NGUITools.SetActive(inforLabel.gameObject, true);

        string txtName = "gameInfor";
        if (GameDateShare.checkIsCurChanel(GameDateShare.CHANEL_EGAME))
        {
            txtName = "EgameInfor";
        }
        inforLabel.text = dateTableManger.Static.getStringFronTXT(txtName);
    }
    /// <summary>
    /// setPannel runs its own exit step before the panel is hidden and heroPanel restored.
    /// </summary>
    public void bt_set_fanhuiClick()
    {
        setPannel setPanelScript = setPanel.gameObject.GetComponent<setPannel>();
        setPanelScript.exitPannel();
        musicManager.Static.playPannelExitEffect();
        NGUITools.SetActive(setPanel.gameObject, false);
        NGUITools.SetActive(heroPanel.gameObject, true);
    }
    /// <summary>
    /// The shop opens on tab 0. bt_jinbiClick uses tab 1, bt_zuanshiClick tab 0, and a return from
    /// battle tab 2. Any running level-up effect is cut off first.
    /// </summary>
    public void bt_shopClick()
    {
        musicManager.Static.playButtonEffect();
        hiddenUpdateTeXiao();
        GameShopPanel shopcom = shopPanel.gameObject.GetComponent<GameShopPanel>();
        shopcom.initData(0);
        NGUITools.SetActive(shopPanel.gameObject, true);
    }
    public void bt_tongjiClick()
    {
        musicManager.Static.playButtonEffect();
        hiddenUpdateTeXiao();
        NGUITools.SetActive(heroPanel.gameObject, false);
        NGUITools.SetActive(tongjiPanel.gameObject, true);


        initTongjiText();
    }

    public List<UILabel> tongjiTextList;
    /// <summary>
    /// Copies the team level and progress text from the main labels that initDataLabel last filled,
    /// so it depends on those being current. It then writes a plus sign and the saved string for
    /// each index into tongjiTextList.
    /// </summary>
    public void initTongjiText()
    {
        UISlider imgBG = tongjiPanel.transform.Find("slider_imgBG").GetComponent<UISlider>();
        UILabel label = tongjiPanel.transform.Find("slider_label").GetComponent<UILabel>();
        label.text = teamFZnumLabel.text;
        imgBG.value = teamNumSlider.value;

        UISprite img_crown = tongjiPanel.transform.Find("img_crown").GetComponent<UISprite>();
        UILabel crown_Label = img_crown.transform.Find("crown_Label").GetComponent<UILabel>();
        crown_Label.text = teamLevelLabel.text;

        for (int i = 0; i < tongjiTextList.Count; i++)
        {
            tongjiTextList[i].text = "+" + UiSaveDateManager.Static.getTongJiStringByIndex(i);
        }

    }

    public void bt_tongji_fanhuiClick()
    {
        musicManager.Static.playPannelExitEffect();
        NGUITools.SetActive(tongjiPanel.gameObject, false);
        NGUITools.SetActive(heroPanel.gameObject, true);
    }
    public void bt_jinbiClick()
    {
        musicManager.Static.playButtonEffect();
        hiddenUpdateTeXiao();
        GameShopPanel shopcom = shopPanel.gameObject.GetComponent<GameShopPanel>();
        shopcom.initData(1);
        NGUITools.SetActive(shopPanel.gameObject, true);
    }
    public void bt_zuanshiClick()
    {
        musicManager.Static.playButtonEffect();
        hiddenUpdateTeXiao();
        GameShopPanel shopcom = shopPanel.gameObject.GetComponent<GameShopPanel>();
        shopcom.initData(0);
        NGUITools.SetActive(shopPanel.gameObject, true);
    }

    /// <summary>
    /// Invoke target used after a refused level-up or strengthening. It opens ShangCheng with tag
    /// 100 and then refreshes and saves.
    /// </summary>
    public void delayShowUpdateSmallLevel()
    {
        showShangchengPanel(100);

    }
    /// <summary>
    /// Reads curADid when it runs, so the ID set before the 0.6-second Invoke must not change
    /// during that delay.
    /// </summary>
    public void delayShowADui()
    {
        ADviewUI.Static.show(curADid);
    }
    /// <summary>
    /// Invoke target for a coin shortage; it opens ShangCheng with the same tag 100.
    /// </summary>
    public void delayShowShop()
    {
        showShangchengPanel(100);
    }

    /// <summary>
    /// Invoke target for a locked hero; it opens ShangCheng with tag 0.
    /// </summary>
    public void delayShowSHangCheng()
    {
        showShangchengPanel(0);
    }

    /// <summary>
    /// Stops the level-up timeline at once, so the frame counter in Update no longer advances, and
    /// hides every part of the effect. Handlers call it before opening another view.
    /// </summary>
    public void hiddenUpdateTeXiao()
    {
        showTexiaoTime = 0;
        showUpdateFlash = false;
        hidddenupdateTiShiPanenlEnd();
    }
    /// <summary>
    /// Levels up the current hero by the amount and cost that initHeroLevelUpBtNum computed. A
    /// locked hero with an ID above 10 gets a hint and ShangCheng. When canUpHero is false, the
    /// team-level limit is checked before the coin shortage; each shows a hint and, after 0.6
    /// seconds, an ad if one may still be shown or ShangCheng otherwise. A hero blocked for any
    /// other reason, with neither flag set, gets no further response.
    /// </summary>
    public void updateButtonClick()
    {
        musicManager.Static.playButtonEffect();
        if (isHeroMoving)
        {
            return;
        }
        int curHeroID = GameDateShare.getCurRoleID();
        // A true result from getHeroHaslockByID means unlocked throughout this class, since the
        // unlock paths set it to true.
        if (curHeroID > 10 && !userDateManger.Static.getHeroHaslockByID(curHeroID))
        {

            string tishistr1 = "先解锁人物";
            showLessResTishi(tishistr1);
            Invoke("delayShowSHangCheng", .6f);


            return;
        }

        if (!canUpHero)
        {
            if (isUpLessSmallLevel)
            {
                musicManager.Static.playErrorEffect();

                string tishistr = "角色等级不能高于小队等级2倍";

                showLessResTishi(tishistr);
                curADid = 2;
                // An ad is offered while it has been shown no more than the required number of
                // times for curADid; otherwise ShangCheng opens after the same delay.
                if (ADmanager.getIsOpenAD() && ADmanager.getShowADtimes(curADid) <= ADmanager.getADneedWatchNum(curADid))
                {
                    Invoke("delayShowADui", .6f);
                    return;
                }
                Invoke("delayShowUpdateSmallLevel", .6f);


            }
            else if (isUpLessMoney)
            {
                musicManager.Static.playMoneyLessEffect();

                string tishistr = "金币不足！";
                showLessResTishi(tishistr);
                curADid = 1;
                if (ADmanager.getIsOpenAD() && ADmanager.getShowADtimes(curADid) <= ADmanager.getADneedWatchNum(curADid))
                {
                    Invoke("delayShowADui", .6f);
                    return;
                }
                Invoke("delayShowShop", .6f);
            }
            return;
        }
        // Spends updateLevelCoinNum and adds updateLevelNum levels as last computed. They are not
        // recomputed here, so they rely on the periodic refresh and showCurHeroDate having run
        // since coins or levels last changed.
        setGuideTouchEnable(true);
        float curMoney = UiSaveDateManager.Static.getTotalCoin();
        curMoney = curMoney - updateLevelCoinNum;
        UiSaveDateManager.Static.setTotalCoin(curMoney);
        // The old level is stored before the new one is written, so showUpDateTexiao can display
        // the difference.
        curUpHeroLevel = UiSaveDateManager.Static.getHeroLevel(GameDateShare.getCurRoleID());              //角色等级
        int curLevel = UiSaveDateManager.Static.getHeroLevel(GameDateShare.getCurRoleID()) + updateLevelNum;              //角色等级
        UiSaveDateManager.Static.setHeroLevel(GameDateShare.getCurRoleID(), curLevel);
        playHeroUpdateAction();
    }

    /// <summary>
    /// Starts the level-up effect. It first fills the gain panel from the new totals minus the
    /// stored snapshots, then restarts the frame timeline in Update and pulses the even-indexed
    /// labels of listUpdateLabel. Finally it refreshes the hero view, saves and plays the sound.
    /// </summary>
    public void playHeroUpdateAction()
    {
        isAddZhandouli = true;
        hidddenupdateTiShiPanenlEnd();
        showUpDateTexiao(0);
        showTexiaoTime = 0;
        showUpdateFlash = true;

        // Only even indices are pulsed; showUpDateTexiao writes the gains into indices 0, 2, 4, 6
        // and 8.
        for (int i = 0; i < listUpdateLabel.Count; i++)
        {
            if (i % 2 == 0)
            {
                runHeroUpdateAction(listUpdateLabel[i].gameObject);
            }
        }
        showCurHeroDate();
        UiSaveDateManager.Static.toSaveGame();
        musicManager.Static.playHeroUpEffect();
    }

    /// <summary>
    /// Ad ID chosen by the last refused action and read later by delayShowADui.
    /// </summary>
    public int curADid = 0;
    /// <summary>
    /// Number of levels one tap buys (at most 5) and their total coin cost. Both are computed by
    /// initHeroLevelUpBtNum and spent by updateButtonClick.
    /// </summary>
    public int updateLevelNum = 0;
    public float updateLevelCoinNum = 0;
    public UILabel updateLevelNumLabel;
    public UILabel updateLevelCoinNumLabel;
    public UIButton updateBt;
    /// <summary>
    /// Reasons the last check refused a level-up. Both can be true at once, and updateButtonClick
    /// reports the team-level limit first.
    /// </summary>
    bool isUpLessMoney = false;//金币不足升级
    bool isUpLessSmallLevel = false;//等级不足升级
    public UISprite updateRedImg;
    /// <summary>
    /// Decides whether the current hero may level up and how many levels one tap buys. The hero is
    /// blocked at level 500 or above, at twice the team level or above, when the next level costs
    /// at least all coins, or while locked. Otherwise up to five levels are bought while the
    /// running cost stays within the coins held and the level stays below the team cap.
    /// </summary>
    public void initHeroLevelUpBtNum()
    {
        float totalNum = UiSaveDateManager.Static.getTotalCoin();
        int curHeroLevel = UiSaveDateManager.Static.getHeroLevel(GameDateShare.getCurRoleID());
        int levelMax = 500;

        float oneUpLevelCoin = GameDateShare.Math_getHeroUpLevelCoinNum(curHeroLevel);
        int smallTeamLevel = UiSaveDateManager.Static.getSmallTeamLevel() * 2;

        canUpHero = true;
        if (curHeroLevel >= levelMax)
        {
            canUpHero = false;
        }
        // For example, team level 10 gives a cap of 20, so a hero at level 20 is blocked and
        // isUpLessSmallLevel is set.
        if (curHeroLevel >= smallTeamLevel)
        {
            canUpHero = false;
            isUpLessSmallLevel = true;
        }
        else
        {
            isUpLessSmallLevel = false;
        }
        // The test uses >=, so holding exactly the price of one level still counts as a shortage.
        if (oneUpLevelCoin >= totalNum)
        {
            canUpHero = false;
            isUpLessMoney = true;
        }
        else
        {
            isUpLessMoney = false;
        }



        if (!userDateManger.Static.getHeroHaslockByID(GameDateShare.getCurRoleID()))
        {
            canUpHero = false;
        }

        if (canUpHero)
        {
            int tempLevel = curHeroLevel;
            updateLevelNum = 0;
            updateLevelCoinNum = 0;

            // Example with 500 coins, costs of 100, 150, 200 and 250 from the current level and a
            // high cap. After 100 the next 150 fits, and after 250 the next 200 fits. After 450
            // the next 250 would pass 500, so the loop stops at 3 levels for 450 coins. The entry
            // checks already proved one level affordable and below the cap, so the count is at
            // least 1.
            for (int i = 0; i < 5; i++)
            {
                updateLevelCoinNum += GameDateShare.Math_getHeroUpLevelCoinNum(tempLevel);
                float nextLevelUpCoin = GameDateShare.Math_getHeroUpLevelCoinNum(tempLevel + 1);
                if (updateLevelCoinNum <= totalNum && smallTeamLevel > tempLevel)
                {
                    updateLevelNum++;
                    tempLevel++;
                    if (updateLevelCoinNum + nextLevelUpCoin > totalNum || smallTeamLevel <= tempLevel)
                    {
                        break;
                    }
                }


            }
            updateLevelNumLabel.text = "升" + updateLevelNum + "级";
            updateLevelCoinNumLabel.text = GameValueTools.Static.getCoinLabelString(updateLevelCoinNum);
            jinbi_Label.text = GameValueTools.Static.getCoinLabelString(UiSaveDateManager.Static.getTotalCoin());
            updateLevelCoinNumLabel.color = new Color(255, 255, 255, 1);
            NGUITools.SetActive(updateRedImg.gameObject, true);
        }
        else
        {
            // A blocked button still names a price. For the team cap, a lock or the level limit it
            // is the one-level cost. For a coin shortage it is the summed cost of five levels: the
            // current level plus the next four.
            updateLevelNumLabel.text = "升1级";
            if (isUpLessSmallLevel)
            {
                updateLevelCoinNumLabel.color = new Color(255, 255, 255, 1);
            }
            else if (isUpLessMoney)
            {
                updateLevelCoinNumLabel.color = new Color(255, 255, 255, 1);
                updateLevelNumLabel.text = "升5级";
                int tempLevel = curHeroLevel;
                for (int i = 0; i < 4; i++)
                {
                    tempLevel++;
                    oneUpLevelCoin += GameDateShare.Math_getHeroUpLevelCoinNum(tempLevel);
                }
            }
            NGUITools.SetActive(updateRedImg.gameObject, false);
            updateLevelCoinNumLabel.text = GameValueTools.Static.getCoinLabelString(oneUpLevelCoin);
        }
    }

    /// <summary>
    /// Opens roleUpdatePanel for the hero at curHeroIndex and hides gamePanelMain. Unlike
    /// updateButtonClick, it first copies the carousel index into the current role ID.
    /// </summary>
    public void updateButtonClick_old()
    {
        if (isHeroMoving)
        {
            return;
        }
        GameDateShare.setCurRoleID(getCurHeroIDByIndex());

        NGUITools.SetActive(roleUpdatePanel.gameObject, true);
        NGUITools.SetActive(gamePanelMain.gameObject, false);
    }
    /// <summary>
    /// Left rotates the carousel so curHeroIndex increases; see moveHero.
    /// </summary>
    public void leftButtonClick()
    {
        if (isHeroMoving)
        {
            return;
        }
        isHeroMoving = true;
        moveHero(0);

    }
    /// <summary>
    /// Right rotates the carousel so curHeroIndex decreases; see moveHero.
    /// </summary>
    public void rightButtonClick()
    {
        if (isHeroMoving)
        {
            return;
        }
        isHeroMoving = true;
        moveHero(1);
    }

    public void heroTouch()
    {
    }
    /// <summary>
    /// One-tap strengthening. The state of the yijianQiangHuaRed dot, set by checkIsNeedYiJianQH,
    /// decides whether anything can be done. With the dot off, the hint is the level limit when all
    /// four slots are at or above the hero level and the stone message otherwise, followed by ad 3
    /// or ShangCheng. With the dot on, it strengthens the lowest slot again and again until a step
    /// fails, then saves and plays the count-up and slot effects.
    /// </summary>
    public void yijianqianghuaButtonClick()
    {
        musicManager.Static.playButtonEffect();
        int curHeroID = GameDateShare.getCurRoleID();
        int heroLevel = UiSaveDateManager.Static.getHeroLevel(curHeroID);
        int wepon = UiSaveDateManager.Static.getHeroWeaponLevel(curHeroID);
        int clothres = UiSaveDateManager.Static.getHeroClothesLevel(curHeroID);
        int wuling = UiSaveDateManager.Static.getHeroWuLingSuoLevel(curHeroID);
        int shoes = UiSaveDateManager.Static.getHeroShoesLevel(curHeroID);

        // The dot's active state stands in for the precondition check, so it must be current.
        // checkIsNeedYiJianQH runs on every hint refresh and every hero change.
        if (!NGUITools.GetActive(yijianQiangHuaRed.gameObject))
        {
            string tishistr = "强化石不足！";
            if (wepon >= heroLevel && clothres >= heroLevel && wuling >= heroLevel && shoes >= heroLevel)
            {
                tishistr = "装备等级不能高于角色等级";
                musicManager.Static.playErrorEffect();
            }
            else
            {
                musicManager.Static.playMoneyLessEffect();
            }

            showLessResTishi(tishistr);
            curADid = 3;
            if (ADmanager.getIsOpenAD() && ADmanager.getShowADtimes(curADid) <= ADmanager.getADneedWatchNum(curADid))
            {
                Invoke("delayShowADui", .6f);
                return;
            }
            Invoke("delayShowUpdateSmallLevel", .6f);
            return;
        }
        hiddenUpdateTeXiao();
        bool isOver = false;
        // Always picking the lowest slot spreads levels across the slots. With hero level 10 and
        // slots 5, 3, 4, 3, clothes (the first 3) rises to 4, then shoes to 4, then clothes to 5
        // and WuLingSuo to 5. The loop ends when the lowest slot reaches the hero level or the
        // save manager leaves its level unchanged.
        while (!isOver)
        {
            wepon = UiSaveDateManager.Static.getHeroWeaponLevel(curHeroID);
            clothres = UiSaveDateManager.Static.getHeroClothesLevel(curHeroID);
            wuling = UiSaveDateManager.Static.getHeroWuLingSuoLevel(curHeroID);
            shoes = UiSaveDateManager.Static.getHeroShoesLevel(curHeroID);
            int[] zhuangbeiArray = new int[] { wepon, clothres, wuling, shoes };
            int whoIsMini = getLowesIndex(zhuangbeiArray);

            bool isNeedLoop = zhuangbeiUpdateOnce(whoIsMini);
            if (!isNeedLoop)
            {
                isOver = true;
                break;
            }
        }

        // The dot is turned off at once; the next hint refresh recomputes it.
        NGUITools.SetActive(yijianQiangHuaRed.gameObject, false);
        UiSaveDateManager.Static.toSaveGame();
        // The count-up flag is set before the effects in the same frame, so
        // showZhuangbeiAddLabelFlash measures gains against label numbers that have not moved yet.
        isAddHeroShuxingNumFlash = true;
        showCurHeroDate();
        showZhuangBeiUpdateTexiao();
        setGuideTouchEnable(true);
        musicManager.Static.playZhuanbeiQHEffect();
        // During the guide, the next step appears one second later.
        if (GameDateShare.getIsUIGuide())
        {
            Invoke("checkGuide", 1);
        }
    }

    /// <summary>
    /// Plays strengthening effects for whichever slots the caller flags, refreshes the view and
    /// starts the count-up.
    /// </summary>
    public void playZhuangbeiUpAction(bool upWepon, bool upClose, bool upWulingsuo, bool upShose)
    {
        musicManager.Static.playZhuanbeiQHEffect();
        isAddHeroShuxingNumFlash = true;
        isWeponUpdate = upWepon;
        isClothesUpdate = upClose;
        isWuLingSuoUpdate = upWulingsuo;
        isShoesUpdate = upShose;
        showCurHeroDate();
        showZhuangBeiUpdateTexiao();
    }


    /// <summary>
    /// Returns the index of the smallest value. Ties keep the earliest index, because only a
    /// strictly smaller value replaces the minimum: {5, 3, 3, 7} gives 1. An empty array throws at
    /// the first read.
    /// </summary>
    public int getLowesIndex(int[] ary_Level)
    {
        int count = ary_Level.Length;
        int tempMin = ary_Level[0];
        int index = 0;
        for (int i = 0; i < count; i++)
        {
            if (tempMin > ary_Level[i])
            {
                tempMin = ary_Level[i];
                index = i;
            }
        }
        return index;
    }
    /// <summary>
    /// Returns the index of the largest value, keeping the earliest on ties: {2, 9, 9} gives 1. An
    /// empty array throws.
    /// </summary>
    public int getMaxIndex(int[] ary_Level)
    {
        int count = ary_Level.Length;
        int tempMin = ary_Level[0];
        int index = 0;
        for (int i = 0; i < count; i++)
        {
            if (tempMin < ary_Level[i])
            {
                tempMin = ary_Level[i];
                index = i;
            }
        }
        return index;
    }
    /// <summary>
    /// Tries one strengthening step on slot 0 to 3, in the order weapon, clothes, WuLingSuo, shoes.
    /// It returns false when the slot is already at or above the hero level, or when the save
    /// manager's level-up call leaves the level unchanged; do_qianghuaBTClick reports that second
    /// case as a stone shortage. On success it flags the slot for showZhuangBeiUpdateTexiao. Any
    /// other index changes nothing and returns true.
    /// </summary>
    public bool zhuangbeiUpdateOnce(int index)
    {
        int curHeroID = GameDateShare.getCurRoleID();
        int heroLevel = UiSaveDateManager.Static.getHeroLevel(curHeroID);
        if (index == 0)
        {
            int wepon = UiSaveDateManager.Static.getHeroWeaponLevel(curHeroID);
            if (heroLevel <= wepon)
            {
                return false;
            }
            UiSaveDateManager.Static.toLevelUpHeroWeapon(curHeroID);
            int wepon2 = UiSaveDateManager.Static.getHeroWeaponLevel(curHeroID);
            if (wepon == wepon2)
            {
                return false;
            }
            isWeponUpdate = true;
        }
        else if (index == 1)
        {
            int clothes = UiSaveDateManager.Static.getHeroClothesLevel(curHeroID);
            if (heroLevel <= clothes)
            {
                return false;
            }
            UiSaveDateManager.Static.toLevelUpHeroClothes(curHeroID);
            int clothes2 = UiSaveDateManager.Static.getHeroClothesLevel(curHeroID);
            if (clothes == clothes2)
            {
                return false;
            }
            isClothesUpdate = true;
        }
        else if (index == 2)
        {
            int wuling = UiSaveDateManager.Static.getHeroWuLingSuoLevel(curHeroID);
            if (heroLevel <= wuling)
            {
                return false;
            }
            UiSaveDateManager.Static.toLevelUpHeroWuLingSuo(curHeroID);
            int wuling2 = UiSaveDateManager.Static.getHeroWuLingSuoLevel(curHeroID);
            if (wuling == wuling2)
            {
                return false;
            }
            isWuLingSuoUpdate = true;
        }
        else if (index == 3)
        {
            int shoes = UiSaveDateManager.Static.getHeroShoesLevel(curHeroID);
            if (heroLevel <= shoes)
            {
                return false;
            }
            UiSaveDateManager.Static.toLevelUpHeroShoes(curHeroID);
            int shoes2 = UiSaveDateManager.Static.getHeroShoesLevel(curHeroID);
            if (shoes == shoes2)
            {
                return false;
            }
            isShoesUpdate = true;
        }

        return true;
    }

    /// <summary>
    /// Turns on the glow panel and gain label for each flagged slot, clears all four flags so the
    /// next call starts fresh, starts the gain-label slide and schedules hiddenZBtexiao half a
    /// second later. Gain labels are indexed 0 weapon, 1 clothes, 2 WuLingSuo, 3 shoes.
    /// </summary>
    public void showZhuangBeiUpdateTexiao()
    {
        if (isWeponUpdate)
        {
            NGUITools.SetActive(weponUpTexiao.gameObject, true);
            NGUITools.SetActive(zhuangbeiAddLabelList[0].gameObject, true);
        }
        if (isClothesUpdate)
        {
            NGUITools.SetActive(clothesUpTexiao.gameObject, true);
            NGUITools.SetActive(zhuangbeiAddLabelList[1].gameObject, true);
        }
        if (isWuLingSuoUpdate)
        {
            NGUITools.SetActive(wulingsuoUpTexiao.gameObject, true);
            NGUITools.SetActive(zhuangbeiAddLabelList[2].gameObject, true);
        }
        if (isShoesUpdate)
        {
            NGUITools.SetActive(shoesUpTexiao.gameObject, true);
            NGUITools.SetActive(zhuangbeiAddLabelList[3].gameObject, true);
        }
        isWeponUpdate = false;
        isClothesUpdate = false;
        isWuLingSuoUpdate = false;
        isShoesUpdate = false;
        showZhuangbeiAddLabelFlash(0, true);
        Invoke("hiddenZBtexiao", .5f);
    }
    /// <summary>
    /// Slots strengthened since the last effect. zhuangbeiUpdateOnce or playZhuangbeiUpAction set
    /// them, and showZhuangBeiUpdateTexiao consumes them.
    /// </summary>
    public bool isWeponUpdate = false;
    public bool isClothesUpdate = false;
    public bool isWuLingSuoUpdate = false;
    public bool isShoesUpdate = false;

    /// <summary>
    /// Swap effect panels for each slot; the four *UpTexiao panels below are the strengthening
    /// effects, and hiddenZBtexiao hides all eight.
    /// </summary>
    public UIPanel weponTexiao;
    public UIPanel clothesTexiao;
    public UIPanel wulingsuoTexiao;
    public UIPanel shoesTexiao;
    public UIPanel weponUpTexiao;
    public UIPanel clothesUpTexiao;
    public UIPanel wulingsuoUpTexiao;
    public UIPanel shoesUpTexiao;
    /// <summary>
    /// Lights the one-tap strengthening dot only when the lowest slot (the earliest on ties) is
    /// below the hero level and the stones cover its next level by GameValueTools' cost. Higher
    /// slots are not tested, which matches yijianqianghuaButtonClick always starting from the
    /// lowest slot.
    /// </summary>
    public void checkIsNeedYiJianQH()
    {
        bool isNeedLoop = false;

        bool canUpWeapon = false;
        bool canUpClothes = false;
        bool canUpWuling = false;
        bool canUpShoes = false;
        int curHeroID = GameDateShare.getCurRoleID();
        bool isOver = false;
        bool hasNeedQh = false;
        int wepon = UiSaveDateManager.Static.getHeroWeaponLevel(curHeroID);
        int clothres = UiSaveDateManager.Static.getHeroClothesLevel(curHeroID);
        int wuling = UiSaveDateManager.Static.getHeroWuLingSuoLevel(curHeroID);
        int shoes = UiSaveDateManager.Static.getHeroShoesLevel(curHeroID);
        int heroLevel = UiSaveDateManager.Static.getHeroLevel(curHeroID);
        int[] zhuangbeiArray = new int[] { wepon, clothres, wuling, shoes };
        int whoIsMini = getLowesIndex(zhuangbeiArray);
        float QHstone = UiSaveDateManager.Static.getTotalStrengthenStone();
        if (whoIsMini == 0)
        {
            int wepon1 = UiSaveDateManager.Static.getHeroWeaponLevel(curHeroID);
            if (wepon < heroLevel && QHstone >= GameValueTools.Static.getHeroWeaponLevelUpNeedStrengthStone(wepon))
            {
                hasNeedQh = true;
            }
        }
        else if (whoIsMini == 1)
        {
            int jia1 = UiSaveDateManager.Static.getHeroClothesLevel(curHeroID);
            if (clothres < heroLevel && QHstone >= GameValueTools.Static.getHeroClothesLevelUpNeedStrengthStone(clothres))
            {
                hasNeedQh = true;
            }
        }
        else if (whoIsMini == 2)
        {
            int ling1 = UiSaveDateManager.Static.getHeroWuLingSuoLevel(curHeroID);
            if (wuling < heroLevel && QHstone >= GameValueTools.Static.getHeroWuLingSuoLevelUpNeedStrengthStone(wuling))
            {
                hasNeedQh = true;
            }
        }
        else if (whoIsMini == 3)
        {
            int xie1 = UiSaveDateManager.Static.getHeroShoesLevel(curHeroID);
            if (shoes < heroLevel && QHstone >= GameValueTools.Static.getHeroShoesLevelUpNeedStrengthStone(shoes))
            {
                hasNeedQh = true;
            }
        }

        if (hasNeedQh)
        {
            NGUITools.SetActive(yijianQiangHuaRed.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(yijianQiangHuaRed.gameObject, false);
        }

    }
    /// <summary>
    /// One-tap swap. For each slot flagged by checkCanReplaceEquip, it equips the second list
    /// entry, shows that slot's swap effect and gain label, and clears the flag. It then saves,
    /// turns every swap dot off, starts the count-up and redraws the slots. During the guide it
    /// runs even with the dot off; with no flags set, no slot changes.
    /// </summary>
    public void yijianhuanzhuangButtonClick()
    {
        musicManager.Static.playButtonEffect();

        bool isUIGuide = GameDateShare.getIsUIGuide();
        if (!isUIGuide && !NGUITools.GetActive(yijianhuanzhuangRed.gameObject))
        {
            string tishistr = "当前装备已是最优！";
            musicManager.Static.playErrorEffect();
            showLessResTishi(tishistr);
            return;
        }
        hiddenUpdateTeXiao();
        int curHeroID = GameDateShare.getCurRoleID();
        // checkCanReplaceEquip sets a flag only when the list has at least two entries, so index 1
        // exists when the flag is freshly computed.
        if (weponNeedEquip)
        {
            List<EquipWeapon> MyWeaponList = UiSaveDateManager.Static.getWeaponList(curHeroID);
            EquipWeapon equipWeaponTemp1 = MyWeaponList[1];
            zhubei0Img.spriteName = equipWeaponTemp1.getIconInfo();
            UiSaveDateManager.Static.setHeroWeaponId(curHeroID, equipWeaponTemp1.getOwnId());
            NGUITools.SetActive(weponTexiao.gameObject, true);
            NGUITools.SetActive(zhuangbeiAddLabelList[0].gameObject, true);
            weponNeedEquip = false;
        }

        if (clothesNeedEquip)
        {
            List<EquipClothes> MyClothesList = UiSaveDateManager.Static.getClothesList(curHeroID);
            EquipClothes equipWeaponTemp1 = MyClothesList[1];
            zhubei1Img.spriteName = equipWeaponTemp1.getIconInfo();
            clothesNeedEquip = false;
            UiSaveDateManager.Static.setHeroClothesId(curHeroID, equipWeaponTemp1.getOwnId());
            NGUITools.SetActive(clothesTexiao.gameObject, true);
            clothesNeedEquip = false;
            NGUITools.SetActive(zhuangbeiAddLabelList[1].gameObject, true);
        }
        if (wuLingSuoNeedEquip)
        {
            List<EquipWuLingSuo> MyWuLingSuoList = UiSaveDateManager.Static.getWuLingSuoList(curHeroID);
            EquipWuLingSuo equipWeaponTemp1 = MyWuLingSuoList[1];
            zhubei2Img.spriteName = equipWeaponTemp1.getIconInfo();
            clothesNeedEquip = false;
            UiSaveDateManager.Static.setHeroWuLingSuoId(curHeroID, equipWeaponTemp1.getOwnId());
            NGUITools.SetActive(wulingsuoTexiao.gameObject, true);
            NGUITools.SetActive(zhuangbeiAddLabelList[2].gameObject, true);
            wuLingSuoNeedEquip = false;
        }
        if (shoesNeedEquip)
        {
            List<EquipShoes> MyShoesList = UiSaveDateManager.Static.getShoesList(curHeroID);
            EquipShoes equipWeaponTemp1 = MyShoesList[1];
            zhubei3Img.spriteName = equipWeaponTemp1.getIconInfo();
            clothesNeedEquip = false;
            UiSaveDateManager.Static.setHeroShoesId(curHeroID, equipWeaponTemp1.getOwnId());
            NGUITools.SetActive(shoesTexiao.gameObject, true);
            NGUITools.SetActive(zhuangbeiAddLabelList[3].gameObject, true);
            shoesNeedEquip = false;
        }
        // hiddenZBtexiao hides the swap panels half a second after they appear.
        Invoke("hiddenZBtexiao", .5f);
        UiSaveDateManager.Static.toSaveGame();
        NGUITools.SetActive(weponRed.gameObject, false);
        NGUITools.SetActive(clothesRed.gameObject, false);
        NGUITools.SetActive(wuLingSuoRed.gameObject, false);
        NGUITools.SetActive(shoesRed.gameObject, false);
        NGUITools.SetActive(yijianhuanzhuangRed.gameObject, false);

        isAddHeroShuxingNumFlash = true;
        showZhuangbeiAddLabelFlash(0, false);
        isNeedCheckRedImg = true;
        setGuideTouchEnable(true);
        if (GameDateShare.getIsUIGuide())
        {
            Invoke("checkGuide", 1);
        }
        showCurZhuangbei();
        musicManager.Static.playHuanzhuangEffect();
    }


    /// <summary>
    /// Invoke target that hides all eight swap and strengthening effect panels.
    /// </summary>
    public void hiddenZBtexiao()
    {
        NGUITools.SetActive(weponTexiao.gameObject, false);
        NGUITools.SetActive(wulingsuoTexiao.gameObject, false);
        NGUITools.SetActive(clothesTexiao.gameObject, false);
        NGUITools.SetActive(shoesTexiao.gameObject, false);
        NGUITools.SetActive(weponUpTexiao.gameObject, false);
        NGUITools.SetActive(wulingsuoUpTexiao.gameObject, false);
        NGUITools.SetActive(clothesUpTexiao.gameObject, false);
        NGUITools.SetActive(shoesUpTexiao.gameObject, false);
    }
    /// <summary>
    /// Per-slot swap dots that checkCanReplaceEquip turns on and off.
    /// </summary>
    public UISprite weponRed;
    public UISprite clothesRed;
    public UISprite wuLingSuoRed;
    public UISprite shoesRed;
    public UISprite weponQHRed;
    public UISprite clothesQHRed;
    public UISprite wuLingSuoQHRed;
    public UISprite shoesQHRed;

    public UISprite yijianhuanzhuangRed;
    public UISprite yijianQiangHuaRed;
    public UISprite btBeiBaoredImg;
    public UISprite btSkillredImg;
    /// <summary>
    /// Refreshes the dot on each head button, the bag dot, and, after the first return from battle,
    /// the jinengWidget dot. Heads in listHeadBt are tied by position to hero IDs 2, 1, 5, 15, 12
    /// and 11. A seventh or later button would keep the last ID, 11, because the variable carries
    /// over between passes.
    /// </summary>
    public void checkHeroHeadUpRedTishi()
    {
        int curHeroID = 1;
        for (int i = 0; i < listHeadBt.Count; i++)
        {
            UISprite img = listHeadBt[i].transform.Find("redSprite").GetComponent<UISprite>();
            if (i == 0)
            {
                curHeroID = 2;
            }
            else if (i == 1)
            {
                curHeroID = 1;
            }
            else if (i == 2)
            {
                curHeroID = 5;
            }
            else if (i == 3)
            {
                curHeroID = 15;
            }
            else if (i == 4)
            {
                curHeroID = 12;
            }
            else if (i == 5)
            {
                curHeroID = 11;
            }
            if (checkHeroCanReplaceByID(curHeroID))
            {
                NGUITools.SetActive(img.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(img.gameObject, false);
            }
        }

        // The bag dot shows whenever getSmeltEquipSelect returns a non-empty list.
        List<GameSmeltEquip> chooseEquip = UiSaveDateManager.Static.getSmeltEquipSelect();
        if (chooseEquip.Count > 0)
        {
            NGUITools.SetActive(btBeiBaoredImg.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(btBeiBaoredImg.gameObject, false);
        }

        if (isInmainUI)
        {
            jinengWidget jiNeng = jinengWidget.gameObject.GetComponent<jinengWidget>();
            if (jiNeng.CheckIsCanTouch(GameDateShare.getCurRoleID()))
            {
                NGUITools.SetActive(btSkillredImg.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(btSkillredImg.gameObject, false);
            }
        }
    }
    /// <summary>
    /// Tells whether a hero has something to act on. It returns false while the hero is locked.
    /// Otherwise it returns true if a level-up is allowed and affordable, if any list's second
    /// entry has a higher raw star value than its first, or if the lowest slot can be strengthened.
    /// Unlike checkCanReplaceEquip, equipment is compared by raw star value, not through
    /// GameValueTools' sort value.
    /// </summary>
    public bool checkHeroCanReplaceByID(int curHeroID)
    {
        if (!userDateManger.Static.getHeroHaslockByID(curHeroID))
        {
            return false;
        }
        float totalNum = UiSaveDateManager.Static.getTotalCoin();
        int curHeroLevel = UiSaveDateManager.Static.getHeroLevel(curHeroID);
        int levelMax = 500;

        float oneUpLevelCoin = GameDateShare.Math_getHeroUpLevelCoinNum(curHeroLevel);
        int smallTeamLevel = UiSaveDateManager.Static.getSmallTeamLevel() * 2;

        // These are the same limits as initHeroLevelUpBtNum: below level 500, below twice the team
        // level, and a next-level cost under the coins held.
        bool isNeedLoop = true;
        if (curHeroLevel >= levelMax)
        {
            isNeedLoop = false;
        }
        if (curHeroLevel >= smallTeamLevel)
        {
            isNeedLoop = false;
        }
        if (oneUpLevelCoin >= totalNum)
        {
            isNeedLoop = false;
        }

        if (isNeedLoop)
        {
            return true;
        }

        List<EquipWeapon> myWeaponList = UiSaveDateManager.Static.getWeaponList(curHeroID);
        if (myWeaponList.Count > 1)
        {
            EquipWeapon equipWeaponTemp1 = myWeaponList[1];
            if (equipWeaponTemp1.getStarValue() > myWeaponList[0].getStarValue())
            {
                return true;
            }
        }
        List<EquipClothes> MyClothesList = UiSaveDateManager.Static.getClothesList(curHeroID);
        if (MyClothesList.Count > 1)
        {
            EquipClothes equipWeaponTemp1 = MyClothesList[1];
            if (equipWeaponTemp1.getStarValue() > MyClothesList[0].getStarValue())
            {
                return true;
            }
        }
        List<EquipWuLingSuo> MyWuLingSuoList = UiSaveDateManager.Static.getWuLingSuoList(curHeroID);
        if (MyWuLingSuoList.Count > 1)
        {
            EquipWuLingSuo equipWeaponTemp1 = MyWuLingSuoList[1];
            if (equipWeaponTemp1.getStarValue() > MyWuLingSuoList[0].getStarValue())
            {
                return true;
            }
        }
        List<EquipShoes> MyShoesList = UiSaveDateManager.Static.getShoesList(curHeroID);
        if (MyShoesList.Count > 1)
        {
            EquipShoes equipWeaponTemp1 = MyShoesList[1];
            if (equipWeaponTemp1.getStarValue() > MyShoesList[0].getStarValue())
            {
                return true;
            }

        }

        {
            //qianghua
            int wepon = UiSaveDateManager.Static.getHeroWeaponLevel(curHeroID);
            int clothres = UiSaveDateManager.Static.getHeroClothesLevel(curHeroID);
            int wuling = UiSaveDateManager.Static.getHeroWuLingSuoLevel(curHeroID);
            int shoes = UiSaveDateManager.Static.getHeroShoesLevel(curHeroID);
            int heroLevel = UiSaveDateManager.Static.getHeroLevel(curHeroID);
            int[] zhuangbeiArray = new int[] { wepon, clothres, wuling, shoes };
            int count = zhuangbeiArray.Length;
            int tempMin = zhuangbeiArray[0];
            int index = 0;
            for (int i = 0; i < count; i++)
            {
                if (tempMin > zhuangbeiArray[i])
                {
                    tempMin = zhuangbeiArray[i];
                    index = i;
                }
            }
            float QHstone = UiSaveDateManager.Static.getTotalStrengthenStone();


            if (index == 0)
            {
                int wepon1 = UiSaveDateManager.Static.getHeroWeaponLevel(curHeroID);
                if (wepon < heroLevel && QHstone >= GameValueTools.Static.getHeroWeaponLevelUpNeedStrengthStone(wepon))
                {
                    return true;
                }
            }
            else if (index == 1)
            {
                int jia1 = UiSaveDateManager.Static.getHeroClothesLevel(curHeroID);
                if (clothres < heroLevel && QHstone >= GameValueTools.Static.getHeroClothesLevelUpNeedStrengthStone(clothres))
                {
                    return true;
                }
            }
            else if (index == 2)
            {
                int ling1 = UiSaveDateManager.Static.getHeroWuLingSuoLevel(curHeroID);
                if (wuling < heroLevel && QHstone >= GameValueTools.Static.getHeroWuLingSuoLevelUpNeedStrengthStone(wuling))
                {
                    return true;
                }
            }
            else if (index == 3)
            {
                int xie1 = UiSaveDateManager.Static.getHeroShoesLevel(curHeroID);
                if (shoes < heroLevel && QHstone >= GameValueTools.Static.getHeroShoesLevelUpNeedStrengthStone(shoes))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Sets the four swap flags for the current hero. For each list it compares the sort value of
    /// the second entry's star value against the first entry's; a list with fewer than two entries
    /// never flags. Each slot dot and the one-tap swap dot are then turned on or off to match, and
    /// the method returns whether any slot has a better item.
    /// </summary>
    public bool checkCanReplaceEquip()
    {

        int curHeroID = GameDateShare.getCurRoleID();
        bool isTrue = false;

        clothesNeedEquip = false;
        weponNeedEquip = false;
        wuLingSuoNeedEquip = false;
        shoesNeedEquip = false;
        List<EquipWeapon> MyWeaponList = UiSaveDateManager.Static.getWeaponList(curHeroID);
        if (MyWeaponList.Count > 1)
        {
            EquipWeapon equipWeaponTemp1 = MyWeaponList[1];
            if (GameValueTools.Static.getEquipWeaponSortValue(equipWeaponTemp1.getStarValue()) > GameValueTools.Static.getEquipWeaponSortValue(MyWeaponList[0].getStarValue()))
            {
                weponNeedEquip = true;
            }
        }
        List<EquipClothes> MyClothesList = UiSaveDateManager.Static.getClothesList(curHeroID);
        if (MyClothesList.Count > 1)
        {
            EquipClothes equipWeaponTemp1 = MyClothesList[1];

            if (GameValueTools.Static.getEquipClothesSortValue(equipWeaponTemp1.getStarValue()) > GameValueTools.Static.getEquipClothesSortValue(MyClothesList[0].getStarValue()))
            {
                clothesNeedEquip = true;
            }
        }
        List<EquipWuLingSuo> MyWuLingSuoList = UiSaveDateManager.Static.getWuLingSuoList(curHeroID);
        if (MyWuLingSuoList.Count > 1)
        {
            EquipWuLingSuo equipWeaponTemp1 = MyWuLingSuoList[1];

            if (GameValueTools.Static.getEquipWuLingSuoSortValue(equipWeaponTemp1.getStarValue()) > GameValueTools.Static.getEquipWuLingSuoSortValue(MyWuLingSuoList[0].getStarValue()))
            {
                wuLingSuoNeedEquip = true;
            }
        }
        List<EquipShoes> MyShoesList = UiSaveDateManager.Static.getShoesList(curHeroID);
        if (MyShoesList.Count > 1)
        {
            EquipShoes equipWeaponTemp1 = MyShoesList[1];

            if (GameValueTools.Static.getEquipShoesSortValue(equipWeaponTemp1.getStarValue()) > GameValueTools.Static.getEquipShoesSortValue(MyShoesList[0].getStarValue()))
            {
                shoesNeedEquip = true;
            }
        }

        isTrue = clothesNeedEquip || weponNeedEquip || shoesNeedEquip || wuLingSuoNeedEquip;


        if (weponNeedEquip)
        {
            NGUITools.SetActive(weponRed.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(weponRed.gameObject, false);
        }
        if (clothesNeedEquip)
        {
            NGUITools.SetActive(clothesRed.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(clothesRed.gameObject, false);
        }
        if (wuLingSuoNeedEquip)
        {
            NGUITools.SetActive(wuLingSuoRed.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(wuLingSuoRed.gameObject, false);
        }
        if (shoesNeedEquip)
        {
            NGUITools.SetActive(shoesRed.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(shoesRed.gameObject, false);
        }

        if (isTrue)
        {
            NGUITools.SetActive(yijianhuanzhuangRed.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(yijianhuanzhuangRed.gameObject, false);
        }
        return isTrue;
    }

    /// <summary>
    /// Swap flags for the current hero. checkCanReplaceEquip recomputes them, and
    /// yijianhuanzhuangButtonClick clears each one as it equips.
    /// </summary>
    public bool weponNeedEquip = false;
    public bool clothesNeedEquip = false;
    public bool wuLingSuoNeedEquip = false;
    public bool shoesNeedEquip = false;

    public GameObject roleChangeObj;
    public GameObject roleUpdateObj;
    public GameObject testObj;
    public GameObject roleUpdatePanel;
    public GameObject shopPanel;
    public GameObject libaoPanel;
    public GameObject heroPanel;
    public GameObject tongjiPanel;
    public GameObject setPanel;
    public GameObject gamePanelMain;
    public UILabel teamLevelLabel;
    public UILabel teamFZnumLabel;
    public UISlider teamNumSlider;
    /// <summary>
    /// Opens ShangCheng with tag 0 unless a move or a transform is running; jiesuoHeroEnd completes
    /// the unlock afterwards.
    /// </summary>
    public void jiesuoButtonClick()
    {

        if (isHeroMoving || isChanging)
        {
            return;
        }
        if (isChanging)
        {
            return;
        }
        musicManager.Static.playButtonEffect();

        showShangchengPanel(0);
    }

    /// <summary>
    /// Completes an unlock. The hero ID comes from ShangCheng.lockHeroID, not from the current
    /// role. It marks that hero unlocked, removes the lock image on curHeroObject, swaps the unlock
    /// button for the two one-tap buttons and closes ShangCheng. The zhenxing panel and the shop
    /// are refreshed only if they are open.
    /// </summary>
    public void jiesuoHeroEnd()
    {
        ShangCheng shangchengCom = shangChengPanel.gameObject.GetComponent<ShangCheng>();
        int curHeroID = shangchengCom.lockHeroID;
        GameObject curHeroObject = this.curHeroObject.gameObject;
        Invoke("destoryTestObj", .8f);
        heroItem curHeroItem = curHeroObject.GetComponent<heroItem>();
        userDateManger.Static.setHeroHaslockByID(curHeroID, true);
        NGUITools.SetActive(curHeroItem.getLockImg().gameObject, false);
        curHeroItem.getLockImg().enabled = false;
        NGUITools.SetActive(bt_yijianhuanzhuang.gameObject, true);
        NGUITools.SetActive(bt_yijianqianghua.gameObject, true);

        NGUITools.SetActive(bt_jiesuo.gameObject, false);
        checkHeadLocked();
        NGUITools.SetActive(shangChengPanel.gameObject, false);

        if (NGUITools.GetActive(zhenxing_Panel.gameObject))
        {
            GameZhenxingPanel zhengxing = zhenxing_Panel.gameObject.GetComponent<GameZhenxingPanel>();
            zhengxing.Do_openItemCall(curHeroID);
        }

        if (NGUITools.GetActive(shopPanel.gameObject))
        {
            GameShopPanel shopCom = shopPanel.gameObject.GetComponent<GameShopPanel>();
            shopCom.UpdateWuqiWidgetIcon();
        }

    }

    /// <summary>
    /// Transform button. It ignores hero IDs 3 and 4, and takes the ID from curHeroIndex. A locked
    /// hero is unlocked and switched to its second form. Otherwise the heroItem's changed flag
    /// toggles and the children named GameObject1 and GameObject2 swap visibility. isChanging
    /// blocks further taps until destoryTestObj runs 0.8 seconds later.
    /// </summary>
    public void bianshenButtonClick()
    {
        if (isHeroMoving || isChanging)
        {
            return;
        }
        if (isChanging)
        {
            return;
        }
        int curHeroID = getCurHeroIDByIndex();
        if (curHeroID == 3 || curHeroID == 4)
        {
            return;
        }
        GameObject curHeroObject = this.curHeroObject.gameObject;
        isChanging = true;
        Invoke("destoryTestObj", .8f);
        heroItem curHeroItem = curHeroObject.GetComponent<heroItem>();
        if (!userDateManger.Static.getHeroHaslockByID(curHeroID))
        {

            bianshenLable.text = "变身";
            userDateManger.Static.setHeroHaslockByID(curHeroID, true);
            curHeroItem.getLockImg().enabled = false;
            NGUITools.SetActive(curHeroObject.transform.Find("GameObject1").gameObject, false);
            NGUITools.SetActive(curHeroObject.transform.Find("GameObject2").gameObject, true);
            curHeroItem.setChanged(true);
            showCurHeroDate();

            return;
        }

        bool isChanged = false;
        if (curHeroItem != null)
        {
            isChanged = curHeroItem.getChanged();
        }
        curHeroItem.setChanged(!isChanged);
        if (!isChanged)
        {
            NGUITools.SetActive(curHeroObject.transform.Find("GameObject1").gameObject, false);
            NGUITools.SetActive(curHeroObject.transform.Find("GameObject2").gameObject, true);
        }
        else
        {
            NGUITools.SetActive(curHeroObject.transform.Find("GameObject1").gameObject, true);
            NGUITools.SetActive(curHeroObject.transform.Find("GameObject2").gameObject, false);
        }
        showCurHeroDate();

    }

    /// <summary>
    /// Invoke target that destroys testObj and releases the isChanging lock.
    /// </summary>
    public void destoryTestObj()
    {
        Destroy(testObj);
        isChanging = false;
    }

    /// <summary>
    /// Ends a carousel move. It removes the tweens that moveHero or moveToSelectHero added to every
    /// hero, so the next move starts with fresh ones. It reloads both the snapshots and the
    /// displayed numbers for the new hero directly, so a switch does not start a count-up. Then it
    /// refreshes the view and clears isHeroMoving.
    /// </summary>
    public void OnMoveFinished()
    {
        for (int i = 0; i < listHeroObject.Count; i++)
        {
            TweenPosition tp = listHeroObject[i].GetComponent<TweenPosition>();
            TweenScale ts = listHeroObject[i].GetComponent<TweenScale>();
            if (tp)
            {
                Destroy(tp);
            }
            if (ts)
            {
                Destroy(ts);
            }
        }

        //设置属性
        int curHeroID = GameDateShare.getCurRoleID();
        curZhandouliNum = (int)UiSaveDateManager.Static.getHeroZhanDouLi(curHeroID);               //角色数据战斗力
        curShengmingzhiNum = (int)UiSaveDateManager.Static.getHeroTotalXueLiang(curHeroID);
        curGongjiliNum = (int)UiSaveDateManager.Static.getHeroTotalGongJi(curHeroID);
        curBaojiNum = (int)UiSaveDateManager.Static.getHeroTotalBaoJi(curHeroID);
        curGongsuiNum = (int)UiSaveDateManager.Static.getHeroTotalGongSu(curHeroID);
        lifeLabel.text = GameDateShare.SwitchToWord(curShengmingzhiNum);
        powerLabel.text = GameDateShare.SwitchToWord(curGongjiliNum);
        gongsuLabel.text = GameDateShare.SwitchToWord(curGongsuiNum);
        baojiLabel.text = GameDateShare.SwitchToWord(curBaojiNum);
        ZhandouliLabelNum = curZhandouliNum;
        BaojiLabelNum = curBaojiNum;
        ShengmingzhiLabelNum = curShengmingzhiNum;
        GongsuLabelNum = curGongsuiNum;
        GongjjiLabelNum = curGongjiliNum;

        showCurHeroDate();
        isHeroMoving = false;
    }

    /// <summary>
    /// Rebuilds the hero view from saved data: swap and strengthening dots, currency labels, the
    /// action buttons, name and level, star row, level-up button, equipment slots, head locks and
    /// the jinengWidget panel. Hero IDs up to 5 are treated as unlocked for the button choice. It
    /// ends by requesting a hint refresh.
    /// </summary>
    public void showCurHeroDate()
    {
        checkCanReplaceEquip();
        checkIsNeedYiJianQH();
        rightedgeNum = 3;
        initDataLabel();
        int curHeroID = GameDateShare.getCurRoleID();
        if (curHeroID <= 5)
        {
            NGUITools.SetActive(bt_yijianhuanzhuang.gameObject, true);
            NGUITools.SetActive(bt_yijianqianghua.gameObject, true);
            NGUITools.SetActive(bt_jiesuo.gameObject, false);
        }
        else
        {
            GameObject curHeroObject = this.curHeroObject.gameObject;
            heroItem curHeroItem = curHeroObject.GetComponent<heroItem>();
            if (userDateManger.Static.getHeroHaslockByID(curHeroID))
            {
                curHeroItem.getLockImg().enabled = false;
                NGUITools.SetActive(bt_yijianhuanzhuang.gameObject, true);
                NGUITools.SetActive(bt_yijianqianghua.gameObject, true);
                NGUITools.SetActive(bt_jiesuo.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(bt_yijianhuanzhuang.gameObject, false);
                NGUITools.SetActive(bt_yijianqianghua.gameObject, false);
                NGUITools.SetActive(bt_jiesuo.gameObject, true);
            }
        }

        string tablestr = "hero_" + curHeroID + ".json";
        int curHeroLevel = UiSaveDateManager.Static.getHeroLevel(curHeroID);
        // The name and the STRA star value both come from hero_id.json, keyed by hero ID.
        nameLabel.text = dateTableManger.Static.getValueByIDandItem("hero_id.json", curHeroID, "NAME") + " lv." + curHeroLevel;
        // int.Parse throws if the STRA entry for this hero is missing or not a number.
        int heroStarValue = int.Parse(dateTableManger.Static.getValueByIDandItem("hero_id.json", curHeroID, "STRA"));

        // Centres the star row using integer arithmetic. With 3 stars, (7 × 25) / 2 = 87 and 87 −
        // 26 = 61; with 5 stars, 125 / 2 = 62 and 62 − 26 = 36.
        float startwidgetScale = (10 - heroStarValue) * 25 / 2 - 26;
        starWidget.transform.localPosition = new Vector3(startwidgetScale, 220, 0);
        // Entries below the star value are enabled and the rest disabled, so 3 stars shows entries
        // 0 to 2.
        for (int i = 0; i < listStartSprite.Count; i++)
        {
            UISprite startSprite = listStartSprite[i];
            if (i < heroStarValue)
            {
                startSprite.enabled = true;
            }
            else
            {
                startSprite.enabled = false;
            }
        }

        if (userDateManger.Static.getHeroHaslockByID(curHeroID))
        {
            bianshenLable.text = "变身";
        }
        else
        {
            bianshenLable.text = "解锁";
        }

        initHeroLevelUpBtNum();
        if (isShowZhungbeiInfor)
        {
            initZhuangbeiWidgetInfor();
        }
        showCurZhuangbei();
        checkHeadLocked();
        isNeedCheckRedImg = true;

        if (isShowJiNeng)
        {
            jinengWidget jiNeng = jinengWidget.gameObject.GetComponent<jinengWidget>();
            jiNeng.InitHeroMessage(curHeroID);
        }
        isNeedCheckRedImg = true;
    }

    public UISprite zhubei0Img;
    public UISprite zhubei1Img;
    public UISprite zhubei2Img;
    public UISprite zhubei3Img;
    public UISprite heroBlackImg;


    /// <summary>
    /// Draws each of the four equipped items from its saved ID. The star value picks the icon
    /// background and frame, up to five star sprites, and a particle object when
    /// getIsHaveEffectByLevel asks for one. The four blocks differ only by slot; star sprites are
    /// named startImg0 to startImg4 under startContainer.
    /// </summary>
    public void showCurZhuangbei()
    {
        int curHeroID = GameDateShare.getCurRoleID();
        int bgID = UiSaveDateManager.Static.getHeroWeaponId(curHeroID);
        EquipWeapon equip = UiSaveDateManager.Static.getEquipWeapon(curHeroID, bgID);
        zhubei0Img.spriteName = equip.getIconInfo();

        zbPingJiBG0.spriteName = getZhuangBeiBGimg(equip.getStarValue());
        UISprite zhuangbeiSprite = zbPingJiBG0.transform.Find("Sprite").GetComponent<UISprite>();
        zhuangbeiSprite.spriteName = getZhuangBeiKuangimg(equip.getStarValue());
        int level = equip.getStarValue();
        // If getStarNumberByLevel returns 3, startImg0 to startImg2 are enabled with the level's
        // star image, and startImg3 and startImg4 are disabled.
        int startnum2 = GameEquipIconShowTools.Static.getStarNumberByLevel(level);
        UIWidget startWidget = zbPingJiBG0.transform.Find("startContainer").GetComponent<UIWidget>();
        for (int i = 0; i < 5; i++)
        {
            string startName = "startImg" + i;
            UISprite startSpirte = startWidget.transform.Find(startName).GetComponent<UISprite>();
            if (startnum2 > i)
            {
                startSpirte.spriteName = GameDateShare.getStarImgName(level);
                startSpirte.enabled = true;
            }
            else
            {
                startSpirte.enabled = false;
            }
        }
       bool isHaveLizi = GameEquipIconShowTools.Static.getIsHaveEffectByLevel(level);
       zbTexiao1.SetActive(isHaveLizi);



        bgID = UiSaveDateManager.Static.getHeroClothesId(curHeroID);
        EquipClothes equip1 = UiSaveDateManager.Static.getEquipClothes(curHeroID, bgID);
        zhubei1Img.spriteName = equip1.getIconInfo();

        zbPingJiBG1.spriteName = getZhuangBeiBGimg(equip1.getStarValue());
        zhuangbeiSprite = zbPingJiBG1.transform.Find("Sprite").GetComponent<UISprite>();
        zhuangbeiSprite.spriteName = getZhuangBeiKuangimg(equip1.getStarValue());

        level = equip1.getStarValue();
        isHaveLizi = GameEquipIconShowTools.Static.getIsHaveEffectByLevel(level);
        zbTexiao2.SetActive(isHaveLizi);
        startnum2 = GameEquipIconShowTools.Static.getStarNumberByLevel(level);
        startWidget = zbPingJiBG1.transform.Find("startContainer").GetComponent<UIWidget>();
        for (int i = 0; i < 5; i++)
        {
            string startName = "startImg" + i;
            UISprite startSpirte = startWidget.transform.Find(startName).GetComponent<UISprite>();
            if (startnum2 > i)
            {
                startSpirte.spriteName = GameDateShare.getStarImgName(level);
                startSpirte.enabled = true;
            }
            else
            {
                startSpirte.enabled = false;
            }
        }

        bgID = UiSaveDateManager.Static.getHeroWuLingSuoId(curHeroID);
        EquipWuLingSuo equip2 = UiSaveDateManager.Static.getEquipWuLingSuo(curHeroID, bgID);
        zhubei2Img.spriteName = equip2.getIconInfo();
        zbPingJiBG2.spriteName = getZhuangBeiBGimg(equip2.getStarValue());
        zhuangbeiSprite = zbPingJiBG2.transform.Find("Sprite").GetComponent<UISprite>();
        zhuangbeiSprite.spriteName = getZhuangBeiKuangimg(equip2.getStarValue());

        level = equip2.getStarValue();
        startnum2 = GameEquipIconShowTools.Static.getStarNumberByLevel(level);
        isHaveLizi = GameEquipIconShowTools.Static.getIsHaveEffectByLevel(level);
        zbTexiao3.SetActive(isHaveLizi);
        startWidget = zbPingJiBG2.transform.Find("startContainer").GetComponent<UIWidget>();
        for (int i = 0; i < 5; i++)
        {
            string startName = "startImg" + i;
            UISprite startSpirte = startWidget.transform.Find(startName).GetComponent<UISprite>();
            if (startnum2 > i)
            {
                startSpirte.enabled = true;
                startSpirte.spriteName = GameDateShare.getStarImgName(level);
            }
            else
            {
                startSpirte.enabled = false;
            }
        }

        bgID = UiSaveDateManager.Static.getHeroShoesId(curHeroID);
        EquipShoes equip3 = UiSaveDateManager.Static.getEquipShoes(curHeroID, bgID);
        zhubei3Img.spriteName = equip3.getIconInfo();

        zbPingJiBG3.spriteName = getZhuangBeiBGimg(equip3.getStarValue());
        zhuangbeiSprite = zbPingJiBG3.transform.Find("Sprite").GetComponent<UISprite>();
        zhuangbeiSprite.spriteName = getZhuangBeiKuangimg(equip3.getStarValue());

        level = equip3.getStarValue();
        startnum2 = GameEquipIconShowTools.Static.getStarNumberByLevel(level);
        isHaveLizi = GameEquipIconShowTools.Static.getIsHaveEffectByLevel(level);
        zbTexiao4.SetActive(isHaveLizi);
        startWidget = zbPingJiBG3.transform.Find("startContainer").GetComponent<UIWidget>();
        for (int i = 0; i < 5; i++)
        {
            string startName = "startImg" + i;
            UISprite startSpirte = startWidget.transform.Find(startName).GetComponent<UISprite>();
            if (startnum2 > i)
            {
                startSpirte.enabled = true;
                startSpirte.spriteName = GameDateShare.getStarImgName(level);
            }
            else
            {
                startSpirte.enabled = false;
            }
        }
    }
    /// <summary>
    /// Thin wrapper that takes the slot background sprite name from GameEquipIconShowTools by star
    /// value.
    /// </summary>
    public string getZhuangBeiBGimg(int starnum)
    {
        string bgSpriteName = "";
        bgSpriteName = GameEquipIconShowTools.Static.getBottomNameByLevel(starnum);
        return bgSpriteName;
    }

    /// <summary>
    /// Thin wrapper that takes the slot frame sprite name from GameEquipIconShowTools by star
    /// value.
    /// </summary>
    public string getZhuangBeiKuangimg(int starnum)
    {
        string bgSpriteName = "";
        bgSpriteName = GameEquipIconShowTools.Static.getFrameNameByLevel(starnum);
        return bgSpriteName;
    }


    /// <summary>
    /// Picks a colour by star value in bands of six: up to 6, 7 to 12, 13 to 18, 19 to 24 and 25 to
    /// 30. A value above 30 keeps the starting colour, which equals the last band. For example, 10
    /// falls in the second band.
    /// </summary>
    public Color getZBnameColor(int starnum)
    {
        Color color = new Color(255, 80, 73, 1);
        if (starnum <= 6)
        {
            color = new Color(189, 218, 59, 1);
        }
        else if (starnum <= 12)
        {
            color = new Color(23, 216, 209, 1);
        }
        else if (starnum <= 18)
        {
            color = new Color(254, 139, 255, 1);
        }
        else if (starnum <= 24)
        {
            color = new Color(255, 206, 73, 1);
        }
        else if (starnum <= 30)
        {
            color = new Color(255, 80, 73, 1);
        }

        return color;
    }

    /// <summary>
    /// Maps a carousel index to a hero ID: 0→11, 1→2, 2→1, 3→5, 4→12, 5→15, and any other index
    /// gives 1. It is the inverse of getHeroIndexByHeroID, and both must change together with the
    /// order of listHeroObject.
    /// </summary>
    public int getCurHeroIDByIndex()
    {
        int curHeroID = 1;
        if (curHeroIndex == 2)
        {
            curHeroID = 1;
        }
        else if (curHeroIndex == 1)
        {
            curHeroID = 2;
        }
        else if (curHeroIndex == 3)
        {
            curHeroID = 5;
        }
        else if (curHeroIndex == 4)
        {
            curHeroID = 12;
        }
        else if (curHeroIndex == 0)
        {
            curHeroID = 11;
        }
        else if (curHeroIndex == 5)
        {
            curHeroID = 15;
        }

        return curHeroID;
    }

    /// <summary>
    /// Finds the head button whose GameObject name is head followed by the ID, for example head12;
    /// it returns null when none matches.
    /// </summary>
    public UIButton getHeadButtonByHeroID(int id)
    {
        for (int i = 0; i < listHeadBt.Count; i++)
        {
            string head1name = listHeadBt[i].name;
            if (head1name == "head" + id)
            {
                return listHeadBt[i];
            }
        }

        return null;
    }


    /// <summary>
    /// Head button handler bound in addHeadCallFuc. It ignores taps during a move or on the head
    /// already selected, moves the highlight and maps the button name to a hero ID. If that ID
    /// differs from the current role, the new hero snaps from the right position to the middle and
    /// the old one to the left with 0.01-second tweens. The role ID then switches, and
    /// OnMoveFinished follows after 0.02 seconds. Names other than the six listed fall back to ID
    /// 1.
    /// </summary>
    public void moveToSelectHero(GameObject button)
    {
        musicManager.Static.playButtonEffect();
        if (isHeroMoving)
        {
            return;
        }
        string startname = button.name;
        if (curHeadButton)
        {
            string curname = curHeadButton.name;
            if (startname == curname)
            {
                return;
            }
            curHeadButton.transform.localScale = new Vector3(.9f, .9f, .9f);
            UISprite sprite = curHeadButton.transform.Find("selectQuan").GetComponent<UISprite>();
            NGUITools.SetActive(sprite.gameObject, false);
        }

        // The highlight changes before the ID check below, so tapping a head that maps to the
        // current role moves the ring but starts no move.
        button.transform.localScale = new Vector3(1, 1, 1);
        curHeadButton = button;
        UISprite spriteNew = curHeadButton.transform.Find("selectQuan").GetComponent<UISprite>();
        NGUITools.SetActive(spriteNew.gameObject, true);

        int startID = 1;
        if (startname == "head1")
        {
            startID = 1;
        }
        else if (startname == "head2")
        {
            startID = 2;
        }
        else if (startname == "head5")
        {
            startID = 5;
        }
        else if (startname == "head12")
        {
            startID = 12;
        }
        else if (startname == "head11")
        {
            startID = 11;
        }
        else if (startname == "head15")
        {
            startID = 15;
        }

        if (startID == GameDateShare.getCurRoleID())
        {
            return;
        }

        hiddenUpdateTeXiao();

        musicManager.Static.playCurHeroVoice(startID);

        isHeroMoving = true;
        // The target is placed at moveRightPos first, so its tween always starts from there
        // wherever the object was.
        GameObject moveToHero = listHeroObject[getHeroIndexByHeroID(startID)];
        moveToHero.transform.localPosition = moveRightPos;
        TweenPosition tp = moveToHero.AddComponent<TweenPosition>();
        tp.from = moveToHero.transform.localPosition;
        tp.to = moveMidPos;
        tp.duration = .01f;
        tp.PlayForward();
        heroItem moveToHeroItem = moveToHero.gameObject.GetComponent<heroItem>();
        // Plays the entrance action on the incoming hero's heroItem.
        moveToHeroItem.toActionChuchang();

        curHeroObject = listHeroObject[getHeroIndexByHeroID(GameDateShare.getCurRoleID())];
        TweenPosition tp1 = curHeroObject.AddComponent<TweenPosition>();
        tp1.from = curHeroObject.transform.localPosition;
        tp1.to = moveLeftPos;
        tp1.duration = .01f;
        tp1.PlayForward();
        GameDateShare.setCurRoleID(startID);
        curHeroObject = listHeroObject[getHeroIndexByHeroID(GameDateShare.getCurRoleID())];
        // As in showCurHeroDate, the lock image is checked only for IDs above 5. It is hidden here
        // when the new hero is already unlocked.
        if (GameDateShare.getCurRoleID() > 5)
        {
            GameObject curHeroObject = this.curHeroObject.gameObject;
            heroItem curHeroItem = curHeroObject.GetComponent<heroItem>();
            if (userDateManger.Static.getHeroHaslockByID(GameDateShare.getCurRoleID()))
            {
                curHeroItem.getLockImg().enabled = false;
            }
        }

        Invoke("OnMoveFinished", .02f);
        isNeedCheckRedImg = true;
        jinengWidget jiNeng = jinengWidget.gameObject.GetComponent<jinengWidget>();
        bool isCocol = jiNeng.CheckIsCanTouch(GameDateShare.getCurRoleID());
        Debug.LogError("技能 红点检测 " + isCocol + "  ID " + GameDateShare.getCurRoleID());
        if (jiNeng.CheckIsCanTouch(GameDateShare.getCurRoleID()))
        {
            NGUITools.SetActive(btSkillredImg.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(btSkillredImg.gameObject, false);
        }
    }

    /// <summary>
    /// Binds moveToSelectHero to every head button, with that button as its argument. It hides
    /// every ring and red dot and selects the head at index 1 as the start. It then records the
    /// left, right and middle positions from objects 0, 4 and 2 before moving every other hero to
    /// the right position. Moving first would record wrong positions, so this order must stay.
    /// </summary>
    public void addHeadCallFuc()
    {
        for (int i = 0; i < listHeadBt.Count; i++)
        {
            EventDelegate newClick = new EventDelegate(this, "moveToSelectHero");
            // parameters[0] is the bound method's single argument slot. The head's GameObject is
            // supplied there, and moveToSelectHero uses its name to find the hero.
            newClick.parameters[0] = new EventDelegate.Parameter()
            {
                obj = listHeadBt[i].gameObject,
                field = "headbt" + i
            };
            listHeadBt[i].onClick.Add(newClick);
            UISprite spriteNew = listHeadBt[i].gameObject.transform.Find("selectQuan").GetComponent<UISprite>();
            NGUITools.SetActive(spriteNew.gameObject, false);
            UISprite sprite = listHeadBt[i].gameObject.transform.Find("redSprite").GetComponent<UISprite>();
            NGUITools.SetActive(sprite.gameObject, false);

            if (i == 1)
            {
                curHeadButton = listHeadBt[i].gameObject;
                curHeadButton.transform.localScale = new Vector3(1, 1, 1);
                UISprite spriteNew11 = curHeadButton.transform.Find("selectQuan").GetComponent<UISprite>();
                NGUITools.SetActive(spriteNew11.gameObject, true);
            }
        }


        moveLeftPos = listHeroObject[0].transform.localPosition;
        moveRightPos = listHeroObject[4].transform.localPosition;
        moveMidPos = listHeroObject[2].transform.localPosition;
        for (int i = 0; i < listHeroObject.Count; i++)
        {
            if (i != 2)
            {
                listHeroObject[i].transform.localPosition = moveRightPos;
            }
        }


    }

    /// <summary>
    /// Hides the lock sprite of heroes 11, 12 and 15 once each is unlocked. It never shows them
    /// again, so a lock sprite can only go away.
    /// </summary>
    public void checkHeadLocked()
    {
        if (userDateManger.Static.getHeroHaslockByID(11))
        {
            NGUITools.SetActive(lockHead11.gameObject, false);
        }
        if (userDateManger.Static.getHeroHaslockByID(12))
        {
            NGUITools.SetActive(lockHead12.gameObject, false);
        }
        if (userDateManger.Static.getHeroHaslockByID(15))
        {
            NGUITools.SetActive(lockHead15.gameObject, false);
        }
    }

    /// <summary>
    /// Inverse of getCurHeroIDByIndex. Any unknown ID maps to index 0, the slot of hero 11.
    /// </summary>
    public int getHeroIndexByHeroID(int heroID)
    {
        int index = 0;
        if (heroID == 1)
        {
            index = 2;
        }
        else if (heroID == 2)
        {
            index = 1;
        }
        else if (heroID == 5)
        {
            index = 3;
        }
        else if (heroID == 11)
        {
            index = 0;
        }
        else if (heroID == 15)
        {
            index = 5;
        }
        else if (heroID == 12)
        {
            index = 4;
        }
        return index;
    }

    /// <summary>
    /// Rotates the carousel one step. dir 0 increments curHeroIndex and wraps to 0; dir 1
    /// decrements it and wraps to the last index. Each object then tweens over 0.3 seconds to the
    /// position and scale its neighbour had, except the edge object, which jumps straight there
    /// when there are more than three heroes. OnMoveFinished runs after 0.5 seconds.
    /// </summary>
    public void moveHero(int dir)
    {
        if (dir == 0)
        {
            // With six heroes and curHeroIndex 2, moving left makes index 0 the edge and the new
            // index 3. From index 1, the edge is 1 − 2 + 6 = 5.
            if (curHeroIndex - 2 >= 0)
            {
                edgeHeroIndex = curHeroIndex - 2;
            }
            else
            {
                edgeHeroIndex = curHeroIndex - 2 + listHeroObject.Count;
            }
            if (curHeroIndex == listHeroObject.Count - 1)
            {
                curHeroIndex = 0;
            }
            else
            {
                curHeroIndex++;
            }
        }
        else if (dir == 1)
        {
            // With six heroes, curHeroIndex 2 and rightedgeNum 3, moving right makes index 5 the
            // edge and the new index 1. From index 4, the edge is 4 + 3 − 6 = 1.
            if (curHeroIndex + rightedgeNum < listHeroObject.Count)
            {
                edgeHeroIndex = curHeroIndex + rightedgeNum;
            }
            else
            {
                edgeHeroIndex = curHeroIndex + rightedgeNum - listHeroObject.Count;
            }
            if (curHeroIndex == 0)
            {
                curHeroIndex = listHeroObject.Count - 1;
            }
            else
            {
                curHeroIndex--;
            }
        }
        curHeroObject = listHeroObject[curHeroIndex];
        setMoveToPosAndScale(dir);
        for (int i = 0; i < listHeroObject.Count; i++)
        {
            if (listHeroObject.Count > 3 && edgeHeroIndex == i)
            {
                listHeroObject[i].transform.localPosition = (Vector3)listHeroPosVector[i];
                listHeroObject[i].transform.localScale = (Vector3)listHeroScaleVector[i];
            }
            else
            {
                // AddComponent adds new tweens on each move. OnMoveFinished removes them, and
                // isHeroMoving prevents a second move from starting before then.
                TweenPosition tp = listHeroObject[i].AddComponent<TweenPosition>();
                tp.from = listHeroObject[i].transform.localPosition;
                tp.to = (Vector3)listHeroPosVector[i];
                tp.duration = .3f;
                tp.PlayForward();

                TweenScale ts = listHeroObject[i].AddComponent<TweenScale>();
                ts.from = listHeroObject[i].transform.localScale;
                ts.to = (Vector3)listHeroScaleVector[i];
                ts.duration = .3f;
                ts.PlayForward();
            }

        }


        Invoke("OnMoveFinished", .5f);
    }


    /// <summary>
    /// Captures the target transforms for every index before anything moves, so each object reads
    /// its neighbour's old position. For dir 0, object i takes object i−1's position and scale, and
    /// object 0 takes the last one's. For dir 1, object i takes object i+1's, and the last takes
    /// object 0's. The tables are cleared first because Hashtable.Add throws on a duplicate key.
    /// </summary>
    public void setMoveToPosAndScale(int dir)
    {
        listHeroPosVector.Clear();
        listHeroScaleVector.Clear();
        for (int i = 0; i < listHeroObject.Count; i++)
        {
            if (dir == 0)
            {
                if (i == 0)
                {
                    Vector3 vector = listHeroObject[listHeroObject.Count - 1].transform.localPosition;
                    listHeroPosVector.Add(i, vector);
                    Vector3 vectorScale = listHeroObject[listHeroObject.Count - 1].transform.localScale;
                    listHeroScaleVector.Add(i, vectorScale);
                }
                else
                {
                    Vector3 vector = listHeroObject[i - 1].transform.localPosition;
                    listHeroPosVector.Add(i, vector);
                    Vector3 vectorScale = listHeroObject[i - 1].transform.localScale;
                    listHeroScaleVector.Add(i, vectorScale);
                }
            }
            else if (dir == 1)
            {
                if (i == listHeroObject.Count - 1)
                {
                    Vector3 vector = listHeroObject[0].transform.localPosition;
                    listHeroPosVector.Add(i, vector);
                    Vector3 vectorScale = listHeroObject[0].transform.localScale;
                    listHeroScaleVector.Add(i, vectorScale);
                }
                else
                {
                    Vector3 vector = listHeroObject[i + 1].transform.localPosition;
                    listHeroPosVector.Add(i, vector);
                    Vector3 vectorScale = listHeroObject[i + 1].transform.localScale;
                    listHeroScaleVector.Add(i, vectorScale);
                }
            }

        }
    }


    /// <summary>
    /// Starts a battle. It stops the effect and the music. During the guide it also advances the
    /// guide and refills the player's HP through toFullPlayerHp, then it calls toBattle.
    /// toGameShowChaPing is invoked 0.8 seconds later.
    /// </summary>
    public void bt_zhandou()
    {
        musicManager.Static.playButtonEffect();
        hiddenUpdateTeXiao();
        musicManager.Static.stopBgMusic();

        if (GameDateShare.getIsUIGuide())
        {
            checkGuide();
            UiSaveDateManager.Static.toFullPlayerHp();
        }
        UiSaveDateManager.Static.toBattle();//进入战斗后	

        Invoke("toGameShowChaPing", 0.8f);

    }

    public void toGameShowChaPing()
    {
    }


    /// <summary>
    /// Shows zhengxing_Panel, a separate field from the zhenxing_Panel that bt_zhenxing_click
    /// opens.
    /// </summary>
    public void bt_zhenxing()
    {
        musicManager.Static.playButtonEffect();
        NGUITools.SetActive(zhengxing_Panel.gameObject, true);
    }

    /// <summary>
    /// Opens the equipment panel for slot 0. It records the slot in curZhuangbeiID and rebuilds the
    /// list. The slide-in tween plays only when isZhuangBeiWidgetMoving says the panel is not
    /// already up. The three handlers below differ only in slot number.
    /// </summary>
    public void bt_wepon_Click()
    {
        musicManager.Static.playButtonEffect();
        if (isHeroMoving)
        {
            return;
        }
        hiddenUpdateTeXiao();
        curZhuangbeiID = 0;
        initZhuangbeiWidgetInfor();
        if (!isZhuangBeiWidgetMoving)
        {
            TweenPosition TweenPositionScript = zhuangBeiWidget.gameObject.GetComponent<TweenPosition>();
            TweenPositionScript.PlayForward();
            musicManager.Static.playWidgetUpAndDownEffect();
        }
        isZhuangBeiWidgetMoving = true;
    }

    public void bt_clothes_Click()
    {
        musicManager.Static.playButtonEffect();
        if (isHeroMoving)
        {
            return;
        }
        hiddenUpdateTeXiao();
        curZhuangbeiID = 1;
        initZhuangbeiWidgetInfor();
        if (!isZhuangBeiWidgetMoving)
        {
            TweenPosition TweenPositionScript = zhuangBeiWidget.gameObject.GetComponent<TweenPosition>();
            musicManager.Static.playWidgetUpAndDownEffect();
            TweenPositionScript.PlayForward();
        }
        isZhuangBeiWidgetMoving = true;
    }

    public void bt_wulingsuo_Click()
    {
        musicManager.Static.playButtonEffect();
        if (isHeroMoving)
        {
            return;
        }
        hiddenUpdateTeXiao();
        curZhuangbeiID = 2;
        initZhuangbeiWidgetInfor();
        if (!isZhuangBeiWidgetMoving)
        {
            TweenPosition TweenPositionScript = zhuangBeiWidget.gameObject.GetComponent<TweenPosition>();
            musicManager.Static.playWidgetUpAndDownEffect();
            TweenPositionScript.PlayForward();
        }
        isZhuangBeiWidgetMoving = true;
    }

    public void bt_shoes_Click()
    {
        musicManager.Static.playButtonEffect();
        if (isHeroMoving)
        {
            return;
        }
        hiddenUpdateTeXiao();
        hiddenUpdateTeXiao();
        curZhuangbeiID = 3;
        initZhuangbeiWidgetInfor();
        if (!isZhuangBeiWidgetMoving)
        {
            TweenPosition TweenPositionScript = zhuangBeiWidget.gameObject.GetComponent<TweenPosition>();
            musicManager.Static.playWidgetUpAndDownEffect();
            TweenPositionScript.PlayForward();
        }
        isZhuangBeiWidgetMoving = true;
    }

    /// <summary>
    /// Slides the equipment panel back with the reverse tween and marks it closed, so
    /// showCurHeroDate stops rebuilding its list.
    /// </summary>
    public void bt_down_Click()
    {
        musicManager.Static.playButtonEffect();
        if (isHeroMoving)
        {
            return;
        }
        musicManager.Static.playWidgetUpAndDownEffect();
        TweenPosition TweenPositionScript = zhuangBeiWidget.gameObject.GetComponent<TweenPosition>();
        TweenPositionScript.PlayReverse();
        isShowZhungbeiInfor = false;
        isZhuangBeiWidgetMoving = false;
    }

    /// <summary>
    /// Clears the open flag, so the next slot button plays the slide-in tween again.
    /// </summary>
    public void zhuangbeiWidgetMoveEnd()
    {
        isZhuangBeiWidgetMoving = false;
    }
    public UIWidget zhuangBeiWidget;

    /// <summary>
    /// Slot shown in the equipment panel, from 0 to 3. It also selects the slot for
    /// do_qianghuaBTClick and do_item_zhuangbeiClick.
    /// </summary>
    public int curZhuangbeiID = 0;
    /// <summary>
    /// True while the equipment panel is open; showCurHeroDate rebuilds the panel's list on every
    /// refresh while it is set.
    /// </summary>
    public bool isShowZhungbeiInfor = false;
    public bool isZhuangBeiWidgetMoving = false;


    public GameObject ngui_grid;
    public GameObject ZBitemScrollView;


    /// <summary>
    /// Rebuilds the equipment panel for curZhuangbeiID. It resets the scroll view, removes old
    /// rows, and fills in the current and next-level values and the stone cost. It then adds one
    /// row per owned item from UIprafabs/bt_itemBg, with icon, name, stat, stars, particle,
    /// background, frame and a button named after the item's own ID. Only the first row keeps its
    /// check mark, and blank rows pad the grid to three.
    /// </summary>
    public void initZhuangbeiWidgetInfor()
    {
        ZBitemScrollView.transform.localPosition = new Vector3(0, -320, 0);
        UIPanel textName = ZBitemScrollView.transform.GetComponent<UIPanel>();
        textName.clipOffset = new Vector3(0, 0, 0);

        UIGrid myGrid = ngui_grid.gameObject.GetComponent<UIGrid>();
        int myChildCount = ngui_grid.transform.childCount;

        // DestroyImmediate removes the child at once, so childCount drops on each pass. Destroy
        // would only act at the end of the frame, leaving the count unchanged and the loop running
        // forever.
        while (ngui_grid.transform.childCount > 0)
        {
            DestroyImmediate(ngui_grid.transform.GetChild(0).gameObject);
        }

        int heroID = GameDateShare.getCurRoleID();
        int itemCount = 0;
        if (curZhuangbeiID == 0)//武器
        {
            int curlevel = UiSaveDateManager.Static.getHeroWeaponLevel(heroID);
            cur_ZB_levelLabel.text = "" + curlevel;
            cur_ZB_desLabel.text = "当前攻击力";
            next_ZB_desLabel.text = "强化后攻击力";
            // The current and next values come from Math_getZhuangbeiKuangNum for this level and
            // the next, so the pair shows what one strengthening adds to this slot.
            cur_ZB_numLabel.text = "" + GameDateShare.Math_getZhuangbeiKuangNum(curlevel, curZhuangbeiID);
            next_ZB_numLabel.text = "" + GameDateShare.Math_getZhuangbeiKuangNum(curlevel + 1, curZhuangbeiID);

            List<EquipWeapon> MyWeaponList = UiSaveDateManager.Static.getWeaponList(heroID);
            // The stone cost shown is the one for strengthening from the current level.
            int needQhStone = UiSaveDateManager.Static.getLevelUpWeaponNeedStrengthenStone(curlevel);
            cur_ZB_QHS_numLabel.text = "" + needQhStone;
            itemCount = MyWeaponList.Count;
            for (int i = 0; i < itemCount; i++)
            {
                EquipWeapon equipWeaponTemp1 = MyWeaponList[i];
                GameObject itemBgObj = NGUITools.AddChild(ngui_grid.gameObject, (GameObject)Resources.Load("UIprafabs/bt_itemBg"));
                itemBgObj.name = "Item" + i;
                itemBgObj.transform.localScale = new Vector3(.55f, .55f, .55f);
                UISprite duihaoImg = itemBgObj.transform.Find("duihaoImg").GetComponent<UISprite>();
                if (i > 0)
                {
                    NGUITools.SetActive(duihaoImg.gameObject, false);
                }

                UISprite itemImg = itemBgObj.transform.Find("itemImg").GetComponent<UISprite>();
                itemImg.spriteName = equipWeaponTemp1.getIconInfo();
                UILabel wuqiNameLabel = itemBgObj.transform.Find("wuqiNameLabel").GetComponent<UILabel>();
                wuqiNameLabel.text = equipWeaponTemp1.getName();
                UILabel gongjiNumLabel = itemBgObj.transform.Find("gongjiNumLabel").GetComponent<UILabel>();
                gongjiNumLabel.text = "" + (int)equipWeaponTemp1.getAttack();
                int star = equipWeaponTemp1.getStarValue();
                wuqiNameLabel.gradientTop = GameEquipIconShowTools.Static.getLabelColorByLevel(star);
                wuqiNameLabel.gradientBottom = wuqiNameLabel.gradientTop;
                int startnum2 = GameEquipIconShowTools.Static.getStarNumberByLevel(star);
                UIWidget startWidget = itemBgObj.transform.Find("startContainer").GetComponent<UIWidget>();
                // Stars beyond the count are disabled. Stars inside the count keep the prefab's
                // enabled state and get the level's star image.
                for (int qq = 0; qq < 5; qq++)
                {
                    string startName = "startImg" + qq;
                    UISprite startSpirte = startWidget.transform.Find(startName).GetComponent<UISprite>();
                    if (startnum2 > qq)
                    {
                        startSpirte.spriteName = GameDateShare.getStarImgName(star);
                    }
                    else
                    {
                        startSpirte.enabled = false;
                    }
                }
                UISprite liziSprite = itemBgObj.transform.Find("liziSprite").GetComponent<UISprite>();
                bool isLizi = GameEquipIconShowTools.Static.getIsHaveEffectByLevel(star);
                NGUITools.SetActive(liziSprite.gameObject, isLizi);
                UISprite itemImgbgSprite = itemBgObj.transform.Find("itemImgbg").GetComponent<UISprite>();
                itemImgbgSprite.spriteName = getZhuangBeiBGimg(star);
                UISprite itemIconSprite = itemImgbgSprite.transform.Find("Sprite").GetComponent<UISprite>();
                itemIconSprite.spriteName = getZhuangBeiKuangimg(star);


                UILabel gongjiLabel = itemBgObj.transform.Find("gongjiLabel").GetComponent<UILabel>();
                gongjiLabel.text = "攻击";
                UIButton ZBbt = itemBgObj.transform.Find("zhuangbeiBt").GetComponent<UIButton>();
                // The button name carries the item's own ID, which do_item_zhuangbeiClick reads
                // back with int.Parse, so the name must stay numeric.
                ZBbt.name = "" + equipWeaponTemp1.getOwnId();
                // Binds do_item_zhuangbeiClick with this row's button as its argument.
                EventDelegate newClick2 = new EventDelegate(this, "do_item_zhuangbeiClick");
                newClick2.parameters[0] = new EventDelegate.Parameter()
                {
                    obj = ZBbt.gameObject,
                        field = "toggleZB" + i
                };
                ZBbt.onClick.Add(newClick2);
                myGrid.Reposition();
            }
        }
        else if (curZhuangbeiID == 1)//衣服
        {
            int curlevel = UiSaveDateManager.Static.getHeroClothesLevel(heroID);
            cur_ZB_levelLabel.text = "" + curlevel;
            cur_ZB_desLabel.text = "当前血量";
            next_ZB_desLabel.text = "强化后血量";
            cur_ZB_numLabel.text = "" + GameDateShare.Math_getZhuangbeiKuangNum(curlevel, curZhuangbeiID);
            next_ZB_numLabel.text = "" + GameDateShare.Math_getZhuangbeiKuangNum(curlevel + 1, curZhuangbeiID);

            List<EquipClothes> MyClothesList = UiSaveDateManager.Static.getClothesList(heroID);
            int needQhStone = UiSaveDateManager.Static.getLevelUpClothesNeedStrengthenStone(curlevel);
            cur_ZB_QHS_numLabel.text = "" + needQhStone;
            itemCount = MyClothesList.Count;
            for (int i = 0; i < itemCount; i++)
            {
                EquipClothes equipWeaponTemp1 = MyClothesList[i];
                GameObject itemBgObj = NGUITools.AddChild(ngui_grid.gameObject, (GameObject)Resources.Load("UIprafabs/bt_itemBg"));
                itemBgObj.name = "Item" + i;
                itemBgObj.transform.localScale = new Vector3(.55f, .55f, .55f);
                UISprite duihaoImg = itemBgObj.transform.Find("duihaoImg").GetComponent<UISprite>();
                if (i > 0)
                {
                    NGUITools.SetActive(duihaoImg.gameObject, false);
                }

                UISprite itemImg = itemBgObj.transform.Find("itemImg").GetComponent<UISprite>();
                itemImg.spriteName = equipWeaponTemp1.getIconInfo();
                UILabel wuqiNameLabel = itemBgObj.transform.Find("wuqiNameLabel").GetComponent<UILabel>();
                wuqiNameLabel.text = equipWeaponTemp1.getName();
                UILabel gongjiNumLabel = itemBgObj.transform.Find("gongjiNumLabel").GetComponent<UILabel>();
                gongjiNumLabel.text = "" + (int)equipWeaponTemp1.getHp();
                int star = equipWeaponTemp1.getStarValue();
                wuqiNameLabel.gradientTop = GameEquipIconShowTools.Static.getLabelColorByLevel(star);
                wuqiNameLabel.gradientBottom = wuqiNameLabel.gradientTop;
                int startnum2 = GameEquipIconShowTools.Static.getStarNumberByLevel(star);
                UIWidget startWidget = itemBgObj.transform.Find("startContainer").GetComponent<UIWidget>();
                for (int qq = 0; qq < 5; qq++)
                {
                    string startName = "startImg" + qq;
                    UISprite startSpirte = startWidget.transform.Find(startName).GetComponent<UISprite>();
                    if (startnum2 > qq)
                    {
                        startSpirte.spriteName = GameDateShare.getStarImgName(star);
                    }
                    else
                    {
                        startSpirte.enabled = false;
                    }
                }
                UISprite liziSprite = itemBgObj.transform.Find("liziSprite").GetComponent<UISprite>();
                bool isLizi = GameEquipIconShowTools.Static.getIsHaveEffectByLevel(star);
                NGUITools.SetActive(liziSprite.gameObject, isLizi);
                UISprite itemImgbgSprite = itemBgObj.transform.Find("itemImgbg").GetComponent<UISprite>();
                itemImgbgSprite.spriteName = getZhuangBeiBGimg(star);
                UISprite itemIconSprite = itemImgbgSprite.transform.Find("Sprite").GetComponent<UISprite>();
                itemIconSprite.spriteName = getZhuangBeiKuangimg(star);

                UILabel gongjiLabel = itemBgObj.transform.Find("gongjiLabel").GetComponent<UILabel>();
                gongjiLabel.text = "血量";
                UIButton ZBbt = itemBgObj.transform.Find("zhuangbeiBt").GetComponent<UIButton>();
                ZBbt.name = "" + equipWeaponTemp1.getOwnId();
                EventDelegate newClick2 = new EventDelegate(this, "do_item_zhuangbeiClick");
                newClick2.parameters[0] = new EventDelegate.Parameter()
                {
                    obj = ZBbt.gameObject,
                        field = "toggleZB" + i
                };
                ZBbt.onClick.Add(newClick2);
                myGrid.Reposition();
            }
        }
        else if (curZhuangbeiID == 2)
        {
            int curlevel = UiSaveDateManager.Static.getHeroWuLingSuoLevel(heroID);
            cur_ZB_levelLabel.text = "" + curlevel;
            cur_ZB_desLabel.text = "当前防攻速";
            next_ZB_desLabel.text = "强化后攻速";
            cur_ZB_numLabel.text = "" + GameDateShare.Math_getZhuangbeiKuangNum(curlevel, curZhuangbeiID);
            next_ZB_numLabel.text = "" + GameDateShare.Math_getZhuangbeiKuangNum(curlevel + 1, curZhuangbeiID);

            List<EquipWuLingSuo> MyWuLingSuoList = UiSaveDateManager.Static.getWuLingSuoList(heroID);
            int needQhStone = UiSaveDateManager.Static.getLevelUpWuLingSuoNeedStrengthenStone(curlevel);
            cur_ZB_QHS_numLabel.text = "" + needQhStone;
            itemCount = MyWuLingSuoList.Count;
            for (int i = 0; i < itemCount; i++)
            {
                EquipWuLingSuo equipWeaponTemp1 = MyWuLingSuoList[i];
                GameObject itemBgObj = NGUITools.AddChild(ngui_grid.gameObject, (GameObject)Resources.Load("UIprafabs/bt_itemBg"));
                itemBgObj.name = "Item" + i;
                itemBgObj.transform.localScale = new Vector3(.55f, .55f, .55f);
                UISprite duihaoImg = itemBgObj.transform.Find("duihaoImg").GetComponent<UISprite>();
                if (i > 0)
                {
                    NGUITools.SetActive(duihaoImg.gameObject, false);
                }

                UISprite itemImg = itemBgObj.transform.Find("itemImg").GetComponent<UISprite>();
                itemImg.spriteName = equipWeaponTemp1.getIconInfo();
                UILabel wuqiNameLabel = itemBgObj.transform.Find("wuqiNameLabel").GetComponent<UILabel>();
                wuqiNameLabel.text = equipWeaponTemp1.getName();
                UILabel gongjiNumLabel = itemBgObj.transform.Find("gongjiNumLabel").GetComponent<UILabel>();
                gongjiNumLabel.text = "" + (int)equipWeaponTemp1.getAttackSpeed();
                int star = equipWeaponTemp1.getStarValue();
                wuqiNameLabel.gradientTop = GameEquipIconShowTools.Static.getLabelColorByLevel(star);
                wuqiNameLabel.gradientBottom = wuqiNameLabel.gradientTop;
                int startnum2 = GameEquipIconShowTools.Static.getStarNumberByLevel(star);
                UIWidget startWidget = itemBgObj.transform.Find("startContainer").GetComponent<UIWidget>();
                for (int qq = 0; qq < 5; qq++)
                {
                    string startName = "startImg" + qq;
                    UISprite startSpirte = startWidget.transform.Find(startName).GetComponent<UISprite>();
                    if (startnum2 > qq)
                    {
                        startSpirte.spriteName = GameDateShare.getStarImgName(star);
                    }
                    else
                    {
                        startSpirte.enabled = false;
                    }
                }
                UISprite liziSprite = itemBgObj.transform.Find("liziSprite").GetComponent<UISprite>();
                bool isLizi = GameEquipIconShowTools.Static.getIsHaveEffectByLevel(star);
                NGUITools.SetActive(liziSprite.gameObject, isLizi);
                UISprite itemImgbgSprite = itemBgObj.transform.Find("itemImgbg").GetComponent<UISprite>();
                itemImgbgSprite.spriteName = getZhuangBeiBGimg(star);
                UISprite itemIconSprite = itemImgbgSprite.transform.Find("Sprite").GetComponent<UISprite>();
                itemIconSprite.spriteName = getZhuangBeiKuangimg(star);

                UILabel gongjiLabel = itemBgObj.transform.Find("gongjiLabel").GetComponent<UILabel>();
                gongjiLabel.text = "攻速";
                UIButton ZBbt = itemBgObj.transform.Find("zhuangbeiBt").GetComponent<UIButton>();
                ZBbt.name = "" + equipWeaponTemp1.getOwnId();
                EventDelegate newClick2 = new EventDelegate(this, "do_item_zhuangbeiClick");
                newClick2.parameters[0] = new EventDelegate.Parameter()
                {
                    obj = ZBbt.gameObject,
                        field = "toggleZB" + i
                };
                ZBbt.onClick.Add(newClick2);
                myGrid.Reposition();
            }
        }
        else if (curZhuangbeiID == 3)//鞋子
        {
            int curlevel = UiSaveDateManager.Static.getHeroShoesLevel(heroID);
            cur_ZB_levelLabel.text = "" + curlevel;
            cur_ZB_desLabel.text = "当前暴击";
            next_ZB_desLabel.text = "强化后暴击";
            cur_ZB_numLabel.text = "" + GameDateShare.Math_getZhuangbeiKuangNum(curlevel, curZhuangbeiID);
            next_ZB_numLabel.text = "" + GameDateShare.Math_getZhuangbeiKuangNum(curlevel + 1, curZhuangbeiID);
            List<EquipShoes> MyShoesList = UiSaveDateManager.Static.getShoesList(heroID);
            int needQhStone = UiSaveDateManager.Static.getLevelUpShoesNeedStrengthenStone(curlevel);
            cur_ZB_QHS_numLabel.text = "" + needQhStone;
            itemCount = MyShoesList.Count;
            for (int i = 0; i < itemCount; i++)
            {
                EquipShoes equipWeaponTemp1 = MyShoesList[i];
                GameObject itemBgObj = NGUITools.AddChild(ngui_grid.gameObject, (GameObject)Resources.Load("UIprafabs/bt_itemBg"));
                itemBgObj.name = "Item" + i;
                itemBgObj.transform.localScale = new Vector3(.55f, .55f, .55f);
                UISprite duihaoImg = itemBgObj.transform.Find("duihaoImg").GetComponent<UISprite>();
                if (i > 0)
                {
                    NGUITools.SetActive(duihaoImg.gameObject, false);
                }

                UISprite itemImg = itemBgObj.transform.Find("itemImg").GetComponent<UISprite>();
                itemImg.spriteName = equipWeaponTemp1.getIconInfo();
                UILabel wuqiNameLabel = itemBgObj.transform.Find("wuqiNameLabel").GetComponent<UILabel>();
                wuqiNameLabel.text = equipWeaponTemp1.getName();
                UILabel gongjiNumLabel = itemBgObj.transform.Find("gongjiNumLabel").GetComponent<UILabel>();
                gongjiNumLabel.text = "" + (int)equipWeaponTemp1.getAttackCrit();
                int star = equipWeaponTemp1.getStarValue();
                wuqiNameLabel.gradientTop = GameEquipIconShowTools.Static.getLabelColorByLevel(star);
                wuqiNameLabel.gradientBottom = wuqiNameLabel.gradientTop;
                int startnum2 = GameEquipIconShowTools.Static.getStarNumberByLevel(star);
                UIWidget startWidget = itemBgObj.transform.Find("startContainer").GetComponent<UIWidget>();
                for (int qq = 0; qq < 5; qq++)
                {
                    string startName = "startImg" + qq;
                    UISprite startSpirte = startWidget.transform.Find(startName).GetComponent<UISprite>();
                    if (startnum2 > qq)
                    {
                        startSpirte.spriteName = GameDateShare.getStarImgName(star);
                    }
                    else
                    {
                        startSpirte.enabled = false;
                    }
                }
                UISprite liziSprite = itemBgObj.transform.Find("liziSprite").GetComponent<UISprite>();
                bool isLizi = GameEquipIconShowTools.Static.getIsHaveEffectByLevel(star);
                NGUITools.SetActive(liziSprite.gameObject, isLizi);
                UISprite itemImgbgSprite = itemBgObj.transform.Find("itemImgbg").GetComponent<UISprite>();
                itemImgbgSprite.spriteName = getZhuangBeiBGimg(star);
                UISprite itemIconSprite = itemImgbgSprite.transform.Find("Sprite").GetComponent<UISprite>();
                itemIconSprite.spriteName = getZhuangBeiKuangimg(star);


                UILabel gongjiLabel = itemBgObj.transform.Find("gongjiLabel").GetComponent<UILabel>();
                gongjiLabel.text = "暴击";
                UIButton ZBbt = itemBgObj.transform.Find("zhuangbeiBt").GetComponent<UIButton>();
                ZBbt.name = "" + equipWeaponTemp1.getOwnId();
                EventDelegate newClick2 = new EventDelegate(this, "do_item_zhuangbeiClick");
                newClick2.parameters[0] = new EventDelegate.Parameter()
                {
                    obj = ZBbt.gameObject,
                        field = "toggleZB" + i
                };
                ZBbt.onClick.Add(newClick2);
                myGrid.Reposition();
            }
        }
        myGrid.Reposition();
        myGrid.repositionNow = true;
        // One owned item adds two blank rows. Three or more add none, since the bound 3 −
        // itemCount is then zero or negative.
        for (int i = 0; i < 3 - itemCount; i++)
        {
            GameObject itemBgObj = NGUITools.AddChild(ngui_grid.gameObject, (GameObject)Resources.Load("UIprafabs/bt_itemBgNull"));
            itemBgObj.transform.localScale = new Vector3(.55f, .55f, .55f);
        }
        myGrid.Reposition();
        myGrid.repositionNow = true;
        totle_QHS_numLabel.text = "" + (int)UiSaveDateManager.Static.getTotalStrengthenStone();
        isNeedCheckRedImg = true;
        isShowZhungbeiInfor = true;
        ZBitemScrollView.transform.localPosition = new Vector3(0, -320, 0);
        textName.clipOffset = new Vector3(0, 0, 0);
        showCurZhuangbei();
    }



    /// <summary>
    /// Equips the tapped item in the open slot unless it is already equipped. It shows that slot's
    /// swap effect and gain label, starts the count-up, and rebuilds the list so the check mark and
    /// values follow. int.Parse throws if the button name is not a number.
    /// </summary>
    public void do_item_zhuangbeiClick(GameObject buttonTemp)
    {
        musicManager.Static.playButtonEffect();
        int heroID = GameDateShare.getCurRoleID();
        int wuqiTagTemp = int.Parse(buttonTemp.name);
        int curWuqiTag = 0;
        if (curZhuangbeiID == 0)
        {
            curWuqiTag = UiSaveDateManager.Static.getHeroWeaponId(heroID);

            if (wuqiTagTemp == curWuqiTag)
            {
                return;
            }
            UiSaveDateManager.Static.setHeroWeaponId(heroID, wuqiTagTemp);
            NGUITools.SetActive(weponTexiao.gameObject, true);
            NGUITools.SetActive(zhuangbeiAddLabelList[0].gameObject, true);
        }
        else if (curZhuangbeiID == 1)
        {
            curWuqiTag = UiSaveDateManager.Static.getHeroClothesId(heroID);
            if (wuqiTagTemp == curWuqiTag)
            {
                return;
            }
            NGUITools.SetActive(zhuangbeiAddLabelList[1].gameObject, true);
            NGUITools.SetActive(clothesTexiao.gameObject, true);
            UiSaveDateManager.Static.setHeroClothesId(heroID, wuqiTagTemp);
        }
        else if (curZhuangbeiID == 2)
        {
            curWuqiTag = UiSaveDateManager.Static.getHeroWuLingSuoId(heroID);
            if (wuqiTagTemp == curWuqiTag)
            {
                return;
            }
            NGUITools.SetActive(zhuangbeiAddLabelList[2].gameObject, true);
            NGUITools.SetActive(wulingsuoTexiao.gameObject, true);
            UiSaveDateManager.Static.setHeroWuLingSuoId(heroID, wuqiTagTemp);
        }
        else if (curZhuangbeiID == 3)
        {
            curWuqiTag = UiSaveDateManager.Static.getHeroShoesId(heroID);
            if (wuqiTagTemp == curWuqiTag)
            {
                return;
            }
            NGUITools.SetActive(zhuangbeiAddLabelList[3].gameObject, true);
            NGUITools.SetActive(shoesTexiao.gameObject, true);
            UiSaveDateManager.Static.setHeroShoesId(heroID, wuqiTagTemp);
        }
        musicManager.Static.playHuanzhuangEffect();
        Invoke("hiddenZBtexiao", .5f);
        isAddHeroShuxingNumFlash = true;
        showZhuangbeiAddLabelFlash(0, false);

        initZhuangbeiWidgetInfor();
    }


    /// <summary>
    /// Strengthens the open slot once. On failure it shows the level-limit message when the slot is
    /// at or above the hero level, and the stone message otherwise.
    /// </summary>
    public void do_qianghuaBTClick()
    {
        musicManager.Static.playButtonEffect();
        if (zhuangbeiUpdateOnce(curZhuangbeiID))
        {
            isAddHeroShuxingNumFlash = true;
            showCurHeroDate();
            showZhuangBeiUpdateTexiao();
            musicManager.Static.playZhuanbeiQHEffect();
        }
        else
        {
            musicManager.Static.playErrorEffect();
            int curHeroID = GameDateShare.getCurRoleID();
            string tishistr = "强化石不足！";
            int zhuangbeiLevel = 0;
            if (curZhuangbeiID == 0)
            {
                zhuangbeiLevel = UiSaveDateManager.Static.getHeroWeaponLevel(curHeroID);
            }
            else if (curZhuangbeiID == 1)
            {
                zhuangbeiLevel = UiSaveDateManager.Static.getHeroClothesLevel(curHeroID);
            }
            else if (curZhuangbeiID == 2)
            {
                zhuangbeiLevel = UiSaveDateManager.Static.getHeroWuLingSuoLevel(curHeroID);
            }
            else if (curZhuangbeiID == 3)
            {
                zhuangbeiLevel = UiSaveDateManager.Static.getHeroShoesLevel(curHeroID);
            }
            if (zhuangbeiLevel >= UiSaveDateManager.Static.getHeroLevel(curHeroID))
            {
                tishistr = "装备等级不能高于角色等级";
            }
            showLessResTishi(tishistr);
        }

    }
    public bool isShowZhuangbeiAddLabelFlash = false;
    public List<UILabel> zhuangbeiAddLabelList;
    public bool showZhuangbeiBack = false;
    public int showZBbackTime = 0;
    /// <summary>
    /// Guards showZhuangbeiAddLabelFlash: a new slide-in is ignored until
    /// hiddenZhuangbeiAddLabelFlashEnd clears the flag about 0.7 seconds later.
    /// </summary>
    public bool isShowIng = false;





    /// <summary>
    /// Fills the level-up gain panel. The ZhanDouLi gain goes into zhandouliUpLabel; the level,
    /// XueLiang, GongJi, BaoJi and GongSu gains go into listUpdateLabel indices 0, 2, 4, 6 and 8.
    /// Each gain is the saved value minus its snapshot, so a snapshot of 1200 and a new total of
    /// 1350 shows + and SwitchToWord(150). The panel is hidden first and shown at the end.
    /// </summary>
    public void showUpDateTexiao(int shengjiTag)//升级特效位置，---升级按钮点击后马上被调用显示升级效果
    {
        NGUITools.SetActive(heroBlackImg.gameObject, false);
        NGUITools.SetActive(updateTiShiPanenl.gameObject, false);
        NGUITools.SetActive(texiaoNextWidget.gameObject, false);

        int curHeroID = GameDateShare.getCurRoleID();
        int zhanli = (int)UiSaveDateManager.Static.getHeroZhanDouLi(curHeroID) - curZhandouliNum;
        zhandouliUpLabel.text = "" + GameDateShare.SwitchToWord(zhanli);


        //type0角色等级
        zhanli = (int)UiSaveDateManager.Static.getHeroLevel(curHeroID) - curUpHeroLevel;
        listUpdateLabel[0].text = "+" + GameDateShare.SwitchToWord(zhanli);

        //type1生命值
        zhanli = (int)UiSaveDateManager.Static.getHeroTotalXueLiang(curHeroID) - curShengmingzhiNum;
        listUpdateLabel[2].text = "+" + GameDateShare.SwitchToWord(zhanli);

        //type2攻击力
        zhanli = (int)UiSaveDateManager.Static.getHeroTotalGongJi(curHeroID) - curGongjiliNum;
        listUpdateLabel[4].text = "+" + GameDateShare.SwitchToWord(zhanli);

        //type3暴击力
        zhanli = (int)UiSaveDateManager.Static.getHeroTotalBaoJi(curHeroID) - curBaojiNum;
        listUpdateLabel[6].text = "+" + GameDateShare.SwitchToWord(zhanli);

        //type4攻速
        zhanli = (int)UiSaveDateManager.Static.getHeroTotalGongSu(curHeroID) - curGongsuiNum;
        listUpdateLabel[8].text = "+" + GameDateShare.SwitchToWord(zhanli);

        NGUITools.SetActive(updateTiShiPanenl.gameObject, true);
    }

    public bool needShowShuziFlash = false;
    public UIWidget texiaoNextWidget;
    /// <summary>
    /// Frame count of the level-up timeline in Update; playHeroUpdateAction and hiddenUpdateTeXiao
    /// reset it to 0.
    /// </summary>
    public int showTexiaoTime = 0;
    /// <summary>
    /// The level-up timeline in Update advances only while this is true.
    /// </summary>
    public bool showUpdateFlash = false;

    /// <summary>
    /// Timeline step at frame 20. It replaces any old alpha tweens on heroBlackImg and
    /// texiaoNextWidget with fresh 0-to-1 fades of 0.02 seconds and shows both widgets. The
    /// zhandouli icon and name label are hidden behind them. Removing the old tween first keeps two
    /// tweens from driving the same alpha.
    /// </summary>
    public void showTiShiPanenl()
    {
        needShowShuziFlash = true;
        TweenAlpha ta = heroBlackImg.gameObject.GetComponent<TweenAlpha>();
        if (ta)
        {
            Destroy(ta);
        }
        ta = heroBlackImg.gameObject.AddComponent<TweenAlpha>();
        ta.from = 0;
        ta.to = 1.0f;
        ta.duration = .02f;
        ta.PlayForward();

        TweenAlpha ta2 = texiaoNextWidget.gameObject.GetComponent<TweenAlpha>();
        if (ta2)
        {
            Destroy(ta2);
        }
        ta2 = texiaoNextWidget.gameObject.AddComponent<TweenAlpha>();
        ta2.from = 0;
        ta2.to = 1.0f;
        ta2.duration = .02f;
        ta2.PlayForward();


        NGUITools.SetActive(texiaoNextWidget.gameObject, true);
        NGUITools.SetActive(heroBlackImg.gameObject, true);
        NGUITools.SetActive(zhandouliImg.gameObject, false);
        NGUITools.SetActive(nameLabel.gameObject, false);
    }

    /// <summary>
    /// Timeline step at frame 56: switches on the highlight rows and starts the stat count-up in
    /// Update.
    /// </summary>
    public void addHeroShuxingNumFlash()
    {
        for (int i = 0; i < zhuxingTexiaoLiangDiList.Count; i++)
        {
            NGUITools.SetActive(zhuxingTexiaoLiangDiList[i].gameObject, true);
        }
        isAddHeroShuxingNumFlash = true;
    }



    public void showShuziFanzhuan()
    {
        string zhanliStr = listUpdateLabel[0].text;
        string[] ary_zhanLi = zhanliStr.Split('+');
        int zhanliNum = int.Parse(ary_zhanLi[0].ToString());
    }





    /// <summary>
    /// Timeline step at frame 40. It fades heroBlackImg and texiaoNextWidget from 1 to 0 over half
    /// a second and starts the liZiMoveTest move on the widget. The zhandouli icon and name label
    /// are brought back.
    /// </summary>
    public void hidddenupdateTiShiPanenl()
    {
        TweenAlpha ta = heroBlackImg.gameObject.GetComponent<TweenAlpha>();
        if (ta)
        {
            Destroy(ta);
        }
        ta = heroBlackImg.gameObject.AddComponent<TweenAlpha>();
        ta.from = 1.0f;
        ta.to = 0;
        ta.duration = .5f;
        ta.PlayForward();

        TweenAlpha ta2 = texiaoNextWidget.gameObject.GetComponent<TweenAlpha>();
        if (ta2)
        {
            Destroy(ta2);
        }
        ta2 = texiaoNextWidget.gameObject.AddComponent<TweenAlpha>();
        ta2.from = 1.0f;
        ta2.to = 0;
        ta2.duration = .5f;
        ta2.PlayForward();

        liZiMoveTest ta3 = texiaoNextWidget.gameObject.GetComponent<liZiMoveTest>();
        ta3.PlayLiziMoveFlash();
        NGUITools.SetActive(zhandouliImg.gameObject, true);
        NGUITools.SetActive(nameLabel.gameObject, true);
    }

    /// <summary>
    /// Switches the highlight rows off, the same loop that opens hidddenupdateTiShiPanenlEnd.
    /// </summary>
    public void showDibanTexiao()
    {
        for (int i = 0; i < zhuxingTexiaoLiangDiList.Count; i++)
        {
            NGUITools.SetActive(zhuxingTexiaoLiangDiList[i].gameObject, false);
        }
    }
    /// <summary>
    /// Final timeline step, and also the cancel path used by hiddenUpdateTeXiao. It hides every
    /// part of the level-up effect and restores the zhandouli icon and name. It also clears
    /// isAddZhandouli, so initDataLabel writes zhandouli_Label again.
    /// </summary>
    public void hidddenupdateTiShiPanenlEnd()
    {
        for (int i = 0; i < zhuxingTexiaoLiangDiList.Count; i++)
        {
            NGUITools.SetActive(zhuxingTexiaoLiangDiList[i].gameObject, false);
        }
        isAddZhandouli = false;
        needShowShuziFlash = false;

        NGUITools.SetActive(heroBlackImg.gameObject, false);
        NGUITools.SetActive(updateTiShiPanenl.gameObject, false);
        NGUITools.SetActive(texiaoNextWidget.gameObject, false);
        NGUITools.SetActive(zhandouliImg.gameObject, true);
        NGUITools.SetActive(nameLabel.gameObject, true);
    }


    public void bt_rewushuxingPannelColse()
    {
        musicManager.Static.playPannelExitEffect();
        NGUITools.SetActive(rewushuxingPannel.gameObject, false);
    }

    /// <summary>
    /// Fills rewushuxingPannel from saved data: the name from hero_id.json, the level, and a head
    /// sprite named headImage_ plus the ID. The five totals go in list order ZhanDouLi, XueLiang,
    /// GongJi, BaoJi, GongSu, formatted with getCoinLabelString rather than SwitchToWord.
    /// </summary>
    public void bt_rewushuxingPannelOpen()
    {
        musicManager.Static.playButtonEffect();
        int curHeroID = GameDateShare.getCurRoleID();
        string tablestr = "hero_" + curHeroID + ".json";

        int curHeroLevel = UiSaveDateManager.Static.getHeroLevel(curHeroID);

        shuxingNameLabel.text = dateTableManger.Static.getValueByIDandItem("hero_id.json", curHeroID, "NAME");
        shuxingLevelLabel.text = curHeroLevel + "级";
        shuxingHeadSprite.spriteName = "headImage_" + curHeroID;
        renwushuxingLabelList[0].text = GameValueTools.Static.getCoinLabelString(UiSaveDateManager.Static.getHeroZhanDouLi(curHeroID));
        renwushuxingLabelList[1].text = GameValueTools.Static.getCoinLabelString(UiSaveDateManager.Static.getHeroTotalXueLiang(curHeroID));
        renwushuxingLabelList[2].text = GameValueTools.Static.getCoinLabelString(UiSaveDateManager.Static.getHeroTotalGongJi(curHeroID));
        renwushuxingLabelList[3].text = GameValueTools.Static.getCoinLabelString(UiSaveDateManager.Static.getHeroTotalBaoJi(curHeroID));
        renwushuxingLabelList[4].text = GameValueTools.Static.getCoinLabelString(UiSaveDateManager.Static.getHeroTotalGongSu(curHeroID));
        musicManager.Static.playButtonEffect();
        NGUITools.SetActive(rewushuxingPannel.gameObject, true);
    }
    public UIPanel rewushuxingPannel;
    public UISprite shuxingHeadSprite;
    public UILabel shuxingNameLabel;
    public UILabel shuxingLevelLabel;
    public List<UILabel> renwushuxingLabelList;
    public UISprite zhandouliImg;

    /// <summary>
    /// Pulses a label. After a 0.2-second delay its scale follows a curve that reaches 1.5 at 20
    /// percent of 0.8 seconds and returns to the start size, since the curve begins and ends at 0.
    /// The old TweenScale is removed first so that pulses do not add up, and time scale is ignored.
    /// </summary>
    public void runHeroUpdateAction(GameObject obj)
    {
        TweenScale ts = obj.GetComponent<TweenScale>();
        if (ts)
        {
            Destroy(ts);
        }
        TweenScale ts1 = obj.AddComponent<TweenScale>();
        ts1.from = obj.transform.localScale;
        ts1.to = new Vector3(1.5f, 1.5f, 1.5f);
        ts1.duration = .8f;
        ts1.PlayForward();
        ts1.animationCurve = new AnimationCurve(new Keyframe(0f, 0), new Keyframe(.2f, 1), new Keyframe(1f, 0));
        ts1.style = UITweener.Style.Once;
        ts1.delay = .2f;
        ts1.tweenGroup = 0;
        ts1.ignoreTimeScale = true;
    }


    /// <summary>
    /// tag 0 builds the four slot gain labels and slides them in; tag 1 slides them back out. Gains
    /// are saved totals minus the displayed numbers, so they only mean something before the
    /// count-up in Update catches up. Each caller shown runs it in the same frame it sets
    /// isAddHeroShuxingNumFlash. A zero gain gives empty text, and a negative gain keeps its own
    /// minus sign.
    /// </summary>
    public void showZhuangbeiAddLabelFlash(int tag, bool isZhuangbeiKuangUpdate)
    {
        if (tag == 0 && isShowIng)
        {
            return;
        }
        isShowIng = true;
        int curHeroID = GameDateShare.getCurRoleID();
        // Label index follows the slot: 0 GongJi, 1 XueLiang, 2 GongSu, 3 BaoJi, matching the
        // weapon, clothes, WuLingSuo and shoes order.
        int shuxing = (int)UiSaveDateManager.Static.getHeroTotalXueLiang(curHeroID) - ShengmingzhiLabelNum;
        //type1生命值
        if (tag == 0)
        {
            string shuxingStr = string.Empty;

            if (shuxing != 0)
            {

                if (shuxing > 0)
                {
                    shuxingStr = "血量+" + GameDateShare.SwitchToWord(shuxing);
                }
                else
                {
                    shuxingStr = "血量" + GameDateShare.SwitchToWord(shuxing);
                }
            }
            zhuangbeiAddLabelList[1].text = shuxingStr;


            shuxing = (int)UiSaveDateManager.Static.getHeroTotalGongJi(curHeroID) - GongjjiLabelNum;

            shuxingStr = string.Empty;
            if (shuxing != 0)
            {
                if (shuxing > 0)
                {
                    shuxingStr = "攻击+" + GameDateShare.SwitchToWord(shuxing);
                }
                else
                {
                    shuxingStr = "攻击" + GameDateShare.SwitchToWord(shuxing);
                }
            }
            zhuangbeiAddLabelList[0].text = shuxingStr;




            shuxing = (int)UiSaveDateManager.Static.getHeroTotalBaoJi(curHeroID) - BaojiLabelNum;

            shuxingStr = string.Empty;
            if (shuxing != 0)
            {
                if (shuxing > 0)
                {
                    shuxingStr = "暴击+" + GameDateShare.SwitchToWord(shuxing);
                }
                else
                {
                    shuxingStr = "暴击" + GameDateShare.SwitchToWord(shuxing);
                }
            }
            zhuangbeiAddLabelList[3].text = shuxingStr;



            shuxing = (int)UiSaveDateManager.Static.getHeroTotalGongSu(curHeroID) - GongsuLabelNum;
            shuxingStr = string.Empty;
            if (shuxing != 0)
            {
                if (shuxing > 0)
                {
                    shuxingStr = "攻速+" + GameDateShare.SwitchToWord(shuxing);
                }
                else
                {
                    shuxingStr = "攻速" + GameDateShare.SwitchToWord(shuxing);
                }
            }

            zhuangbeiAddLabelList[2].text = shuxingStr;
        }

        // Each label slides between a point near its slot and a point further out, and labels 1
        // and 3 move toward more negative x. tag 0 also pulses the scale up to 1.2 and back over
        // 0.4 seconds.
        for (int i = 0; i < zhuangbeiAddLabelList.Count; i++)
        {
            Vector3 outPos = new Vector3(50, -20, -200);
            Vector3 inPos = new Vector3(50, -20, -200);
            if (i == 0)
            {
                outPos = new Vector3(50, -20, -200);
                inPos = new Vector3(120, -20, -200);
            }
            else if (i == 1)
            {
                outPos = new Vector3(-50, -20, -200);
                inPos = new Vector3(-130, -20, -200);
            }
            else if (i == 2)
            {
                outPos = new Vector3(50, 10, -200);
                inPos = new Vector3(120, 10, -200);
            }
            else if (i == 3)
            {
                outPos = new Vector3(-50, 10, -200);
                inPos = new Vector3(-130, 10, -200);
            }
            TweenPosition ta = zhuangbeiAddLabelList[i].gameObject.GetComponent<TweenPosition>();
            if (ta)
            {
                Destroy(ta);
            }
            ta = zhuangbeiAddLabelList[i].gameObject.AddComponent<TweenPosition>();
            if (tag == 0)
            {
                zhuangbeiAddLabelList[i].transform.localPosition = outPos;
                ta.from = outPos;
                ta.to = inPos;
                ta.duration = .2f;
                ta.style = UITweener.Style.Once;
                ta.PlayForward();

                TweenScale ts = zhuangbeiAddLabelList[i].gameObject.GetComponent<TweenScale>();
                if (ts)
                {
                    Destroy(ts);
                }
                ts = zhuangbeiAddLabelList[i].gameObject.AddComponent<TweenScale>();
                ts.from = zhuangbeiAddLabelList[i].gameObject.transform.localScale;
                ts.to = new Vector3(1.2f, 1.2f, 1.2f);
                ts.duration = .4f;
                ts.PlayForward();
                ts.animationCurve = new AnimationCurve(new Keyframe(0f, 0), new Keyframe(.5f, 1), new Keyframe(1f, 0));
                ts.style = UITweener.Style.Once;
                ts.tweenGroup = 0;
                ts.ignoreTimeScale = true;
            }
            else if (tag == 1)
            {
                zhuangbeiAddLabelList[i].transform.localPosition = inPos;

                ta.from = inPos;
                ta.to = outPos;
                ta.duration = .2f;
                ta.style = UITweener.Style.Once;
                ta.PlayForward();
            }

        }

        // The full run is tag 0, then tag 1 after 0.5 seconds, then
        // hiddenZhuangbeiAddLabelFlashEnd 0.2 seconds later, which hides the labels and releases
        // isShowIng.
        if (tag == 0)
        {
            Invoke("playZhuangbeiAddLabelFlashEnd", .5f);
        }
        else if (tag == 1)
        {
            Invoke("hiddenZhuangbeiAddLabelFlashEnd", .2f);
        }
    }
    public void playZhuangbeiAddLabelFlashEnd()
    {
        showZhuangbeiAddLabelFlash(1, false);
    }


    public void hiddenZhuangbeiAddLabelFlashEnd()
    {
        for (int i = 0; i < zhuangbeiAddLabelList.Count; i++)
        {
            NGUITools.SetActive(zhuangbeiAddLabelList[i].gameObject, false);
        }
        isShowIng = false;
    }
    public UIPanel tishiLessPanel;
    public UILabel tishiLessLabel;
    /// <summary>
    /// Shows a one-line hint for one second. A second call within that second replaces the text,
    /// but the first call's Invoke still hides the panel on its own schedule.
    /// </summary>
    public void showLessResTishi(string str)
    {
        tishiLessLabel.text = str;
        NGUITools.SetActive(tishiLessPanel.gameObject, true);
        Invoke("hiddenLessResTishi", 1f);
    }
    public void hiddenLessResTishi()
    {
        NGUITools.SetActive(tishiLessPanel.gameObject, false);
    }


    /// <summary>
    /// Opens the bag panel through beibaoRonglianPannel and sets isShowRonglian, which pauses the
    /// periodic hint refresh in Update.
    /// </summary>
    public void bt_beibao_click()
    {
        musicManager.Static.playButtonEffect();
        hiddenUpdateTeXiao();


        isShowRonglian = true;
        beibaoRonglianPannel beibao = beibaoPannel.gameObject.GetComponent<beibaoRonglianPannel>();
        beibao.bt_showPanel();
    }
    public UIPanel beibaoPannel;



    public UIPanel zhenxing_Panel;
    /// <summary>
    /// Opens zhenxing_Panel, initialises it, and hides the child found by the name
    /// renWuSlectWidget.
    /// </summary>
    public void bt_zhenxing_click()
    {
        musicManager.Static.playButtonEffect();
        hiddenUpdateTeXiao();
        NGUITools.SetActive(zhenxing_Panel.gameObject, true);
        GameZhenxingPanel zhengxing = zhenxing_Panel.gameObject.GetComponent<GameZhenxingPanel>();
        zhengxing.InitData();
        setRenwuSlectWidgetVisible(false);
    }

    public void setRenwuSlectWidgetVisible(bool isshow)
    {
        UIWidget widget = transform.Find("renWuSlectWidget").GetComponent<UIWidget>();
        NGUITools.SetActive(widget.gameObject, isshow);
    }


    public UIWidget jinengWidget;
    public bool isShowJiNeng = false;
    /// <summary>
    /// Opens the jinengWidget panel for the current hero and slides the equipment buttons and their
    /// dots away. isShowJiNeng makes Update tick the panel every frame and makes showCurHeroDate
    /// reload it on each hero change.
    /// </summary>
    public void bt_jineng_click()
    {
        musicManager.Static.playButtonEffect();
        hiddenUpdateTeXiao();

        isShowJiNeng = true;
        hiddenZhuangbeiKuang();
        int curHeroID = GameDateShare.getCurRoleID();
        jinengWidget jiNeng = jinengWidget.gameObject.GetComponent<jinengWidget>();
        jiNeng.InitHeroMessage(curHeroID);
        jiNeng.Do_ShowPanel();
    }

    /// <summary>
    /// Plays forward the TweenPosition on every equipment button and on the four swap dots;
    /// showZhuangbeiKuang plays the same tweens in reverse. Each of these objects must carry a
    /// TweenPosition, or GetComponent returns null and the call throws.
    /// </summary>
    public void hiddenZhuangbeiKuang()
    {
        for (int i = 0; i < zhuangbeiBT_list.Count; i++)
        {
            TweenPosition tw = zhuangbeiBT_list[i].gameObject.GetComponent<TweenPosition>();
            tw.PlayForward();
        }
        TweenPosition weponRedA = weponRed.gameObject.GetComponent<TweenPosition>();
        weponRedA.PlayForward();
        TweenPosition clothesRedA = clothesRed.gameObject.GetComponent<TweenPosition>();
        clothesRedA.PlayForward();
        TweenPosition wuLingSuoRedA = wuLingSuoRed.gameObject.GetComponent<TweenPosition>();
        wuLingSuoRedA.PlayForward();
        TweenPosition shoesRedA = shoesRed.gameObject.GetComponent<TweenPosition>();
        shoesRedA.PlayForward();
    }

    public void showZhuangbeiKuang()
    {
        for (int i = 0; i < zhuangbeiBT_list.Count; i++)
        {
            TweenPosition tw = zhuangbeiBT_list[i].gameObject.GetComponent<TweenPosition>();
            tw.PlayReverse();
        }
        TweenPosition weponRedA = weponRed.gameObject.GetComponent<TweenPosition>();
        weponRedA.PlayReverse();
        TweenPosition clothesRedA = clothesRed.gameObject.GetComponent<TweenPosition>();
        clothesRedA.PlayReverse();
        TweenPosition wuLingSuoRedA = wuLingSuoRed.gameObject.GetComponent<TweenPosition>();
        wuLingSuoRedA.PlayReverse();
        TweenPosition shoesRedA = shoesRed.gameObject.GetComponent<TweenPosition>();
        shoesRedA.PlayReverse();
    }

    public bool isInmainUI = false;
    public UILabel gongsuLabel;
    public UILabel baojiLabel;
    public UILabel nameLabel;
    public UILabel lifeLabel;
    public UILabel powerLabel;
    public UILabel bianshenLable;

    public UIButton bt_jiesuo;
    public UIButton bt_yijianhuanzhuang;
    public UIButton bt_yijianqianghua;
    public UIWidget starWidget;
    public UIPanel shangChengPanel;

    /// <summary>
    /// Opens ShangCheng with the given tag, then refreshes the hero view and saves.
    /// </summary>
    public void showShangchengPanel(int tag)
    {
        Debug.LogError("showShangchengPanel AAAAAAAAAAAA " + tag);
        ShangCheng shangchengcom = shangChengPanel.gameObject.GetComponent<ShangCheng>();
        shangchengcom.showPanel(tag);
        showCurHeroDate();
        UiSaveDateManager.Static.toSaveGame();
    }

    /// <summary>
    /// Returns false for IDs below 10 and for unlocked heroes. Otherwise it opens ShangCheng for
    /// that hero and returns true, which stops be_shenqiClick before the ShareUIpannel step.
    /// </summary>
    public bool isShowShangcheng(int heroID)
    {
        if (heroID < 10)
        {
            return false;
        }
        if (userDateManger.Static.getHeroHaslockByID(heroID))
        {
            return false;
        }
        if (!userDateManger.Static.getHeroHaslockByID(heroID))
        {
            ShangCheng shangchengcom = shangChengPanel.gameObject.GetComponent<ShangCheng>();
            shangchengcom.showPanelByHeroID(heroID);
        }

        return true;
    }
    /// <summary>
    /// Adds five levels to the current hero and refreshes the view. This path does not check the
    /// 500 cap or the team limit.
    /// </summary>
    public void buyChngZhangLibaoEnd()
    {
        int changzhangNum = 5;

        int curHeroID = GameDateShare.getCurRoleID();
        UiSaveDateManager.Static.toSaveGame();

        int curLevel = UiSaveDateManager.Static.getHeroLevel(curHeroID) + changzhangNum;              //角色等级
        UiSaveDateManager.Static.setHeroLevel(curHeroID, curLevel);

        showCurHeroDate();
    }

    /// <summary>
    /// Shows ad 9. The check on the same ID in Update swaps this button for bt_shenqi once the ad
    /// counts as watched.
    /// </summary>
    public void bt_ADshenqiClick()
    {
        musicManager.Static.playButtonEffect();
        ADviewUI.Static.show(9);
    }

    /// <summary>
    /// Locked heroes with an ID of 10 or more are sent to ShangCheng first. Any other hero opens
    /// ShareUIpannel at its shenZhuangUI_ID.
    /// </summary>
    public void be_shenqiClick()
    {
        musicManager.Static.playButtonEffect();

        Debug.LogError("神器点击..................");

        if (isShowShangcheng(GameDateShare.getCurRoleID()))
        {
            return;
        }

        ShareUIpannel.Static.showPanel(ShareUIpannel.Static.shenZhuangUI_ID);
    }

    public void be_targetClick()
    {
        musicManager.Static.playButtonEffect();
    }

    public void be_moreGame()
    {
        musicManager.Static.playButtonEffect();
        SDKUnityCore.moreGmae();
    }
}
