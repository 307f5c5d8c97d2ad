/*
 * Shows a panel with a five-second countdown. When the count reaches zero, toTouchButtonQuit
 * closes the panel and puts the game into its over state, and the countdown only advances while
 * GameStateManager reports play in progress. Because isOpenTypeC is a constant true, toBeginShow
 * always ends by showing the type-C buttons, which spend 100 from the UiSaveDateManager diamond
 * balance or else open GameLiBaoPanel. The type-A buttons hand off to GamePlayingPayManager and
 * the type-B buttons request ads 6 and 7. The success handlers force five levels onto the middle,
 * left and right heroes and list the result in RewardPanel.
 */
using UnityEngine;

public class ShiBaiUi : MonoBehaviour 
{
    /// <summary>
    /// Countdown length in seconds; toBeginShow copies it into currentSecondCount.
    /// </summary>
    private const int DAO_SHU_TIME = 5;

    /// <summary>
    /// Update counts down only in STATE_COUNT. toBeginShow enters that state and toTouchButtonQuit
    /// returns to STATE_NULL.
    /// </summary>
    private const int STATE_NULL = 1;
    private const int STATE_COUNT = 2;

    public static ShiBaiUi Static;

    public UILabel labelCount;
    private int currentState;
    private int currentSecondCount;

    private const bool isOpenTypeC = true;

    public GameObject buttonB_TypeC;
    public GameObject buttonC_TypeC;
    private float timeCount;
    /// <summary>
    /// Diamond costs of the two type-C buttons. toOpenTypeC writes them onto the button labels, and
    /// the buttons' touch handlers check and deduct them.
    /// </summary>
    int buttonB_TypeC_zuanShi = 100;
    int buttonC_TypeC_zuanShi = 100;

    public GameObject buttonA;

    public GameObject buttonB_TypeA;
    private const int BUTTON_B_TYPE_A = 1;
    private const int BUTTON_B_TYPE_B = 2;

    public GameObject buttonC_TypeA;

    private const int BUTTON_C_TYPE_A = 1;
    private const int BUTTON_C_TYPE_B = 2;

    public UILabel priceLabelB;
    public UILabel priceLabelC;

    public GameObject buttonB_TypeB;
    public GameObject bottomYesObj_B;
    public GameObject timeCountObj_B;
    /// <summary>
    /// Seconds until the B video option opens. toTypeCount_B sets it, and Update lowers it by one
    /// on each countdown tick and refreshes timeCountLabel_B.
    /// </summary>
    public int timeCountObjSecond_B;
    public UILabel timeCountLabel_B;
    /// <summary>
    /// Whether a press of the B type-B button may go ahead. It is cleared on use, so repeated taps
    /// start at most one ad or grant until toJudgeButtonB_Type sets it again.
    /// </summary>
    private bool isOpen_B;


    public GameObject buttonC_TypeB;
    public GameObject bottomYesObj_C;
    public GameObject timeCountObj_C;
    public int timeCountObjSecond_C;
    public UILabel timeCountLabel_C;
    private bool isOpen_C;

    private int currentButtonB_Type;
    private int currentButtonC_Type;

    /// <summary>
    /// Video ids for the B and C options, passed to getVideoOpenNeedSecond. The type-B handlers
    /// pass the same numbers, 6 and 7, to ADmanager.doShowAD as literals.
    /// </summary>
    private int ownVideoIdStr_B;
    private int ownVideoIdStr_C;

    public GameObject mmShengJiObj;
    public UILabel mmShengJiPriceA;
    public UILabel mmShengJiPriceB;

    public GameObject mmZhuangBeiObj;
    public UILabel mmZhuangBeiPriceA;
    public UILabel mmZhuangBeiPriceB;

    void Awake()
    {
        Static = this;

        currentState = STATE_NULL;
        ownVideoIdStr_B = 6;
        ownVideoIdStr_C = 7;

        gameObject.SetActive(false);
    }

    void Update()
    {
        // While play is not in progress, neither timeCount nor the displayed counts move, so the
        // countdown pauses rather than running in the background.
        if (GameStateManager.Static.getIsGamePlaying() == false)
        {
            return;
        }

        if (currentState == STATE_COUNT)
        {
            timeCount += Time.deltaTime;
            if (timeCount >= 1.0f)
            {
                // Subtracting one second instead of zeroing keeps the remainder. A frame that
                // brings timeCount to 1.03 leaves 0.03 toward the next tick, so ticks do not drift
                // later over time.
                timeCount -= 1.0f;

                timeCountObjSecond_B--;
                timeCountLabel_B.text = DalmebexGameSaveManager.Static.getTimeStr(timeCountObjSecond_B) + "后开启";

                timeCountObjSecond_C--;
                timeCountLabel_C.text = DalmebexGameSaveManager.Static.getTimeStr(timeCountObjSecond_C) + "后开启";


                currentSecondCount--;

                // At zero the label shows 0, and toTouchButtonQuit runs 0.2 seconds later through
                // Invoke, which finds the method by this exact name.
                if (currentSecondCount <= 0)
                {
                    labelCount.text = "" + 0;
                    Invoke("toTouchButtonQuit", 0.2f);
                }
                else
                {
                    labelCount.text = "" + currentSecondCount;
                }
            } 
        }
    }

    private void toOpenTypeC()
    {
        mmShengJiObj.SetActive(false);
        mmZhuangBeiObj.SetActive(false);

        buttonB_TypeA.SetActive(false);
        buttonB_TypeB.SetActive(false);
        buttonB_TypeC.SetActive(true);

        buttonC_TypeA.SetActive(false);
        buttonC_TypeB.SetActive(false);
        buttonC_TypeC.SetActive(true);

        // The type-C buttons were activated just above, so GetComponentInChildren, which skips
        // inactive objects by default, finds the first label under each to hold the cost text.
        UILabel ageLabel = buttonB_TypeC.GetComponentInChildren<UILabel>();
        ageLabel.text = buttonB_TypeC_zuanShi + "钻石购买";

        UILabel ageLabel2 = buttonC_TypeC.GetComponentInChildren<UILabel>();
        ageLabel2.text = buttonC_TypeC_zuanShi + "钻石购买";
    }

    public void toTouchButtonB_TypeC()
    {
        Debug.Log("to touch buttonB typeC");
        float totalDiamond = UiSaveDateManager.Static.getTotalDiamond();
        // A balance equal to the cost is enough: 100 diamonds buy the 100-diamond option and leave
        // 0. When the balance is short, nothing is deducted and GameLiBaoPanel opens with
        // PAYID_libao_zuanshi.
        if (totalDiamond >= buttonB_TypeC_zuanShi)
        {
            UiSaveDateManager.Static.setTotalDiamond(totalDiamond - buttonB_TypeC_zuanShi);
            GamePlayingPayManager.Static.toBuyXiaoDuiShengJiSucess();
        }
        else
        {
            GameLiBaoPanel.Static.showPanel(gamePayManager.PAYID_libao_zuanshi);
        }
    }

    public void toTouchButtonC_TypeC()
    {
        Debug.Log("to touch ButtonC TypeC");
        float totalDiamond = UiSaveDateManager.Static.getTotalDiamond();
        if (totalDiamond >= buttonC_TypeC_zuanShi)
        {
            UiSaveDateManager.Static.setTotalDiamond(totalDiamond - buttonC_TypeC_zuanShi);
            GamePlayingPayManager.Static.toBuyZhuangBeiQiangHuaSucess();
        }
        else
        {
            GameLiBaoPanel.Static.showPanel(gamePayManager.PAYID_libao_zuanshi);
        }
    }

    public void toBeginShow()
    {
        gameObject.SetActive(true);

        priceLabelB.text = "" + PriceManager.Static.getXiaoDuiShengJiPrice();
        priceLabelC.text = "" + PriceManager.Static.getZhuangBeiQiangHuaPrice();

        // Each show restarts the countdown at five with timeCount at zero, so the first tick lands
        // one second of play after showing.
        currentState = STATE_COUNT;

        timeCount = 0;

        currentSecondCount = DAO_SHU_TIME;
        labelCount.text = "" + currentSecondCount;

        if (isOpenTypeC == true)
        {
            toOpenTypeC();
            return;
        }
    }

    public void toJudgeButtonC_Type()
    {
        // Variant A is used when the ad manager reports this option closed, and B otherwise. For
        // B, under ten seconds left counts as open: 9 opens the button at once, while 10 or more
        // shows a countdown starting from that value.
        if (DalmebexADManager.Static.getIsLoseTeamEquipLevelUpOpen() == false)
        {
            currentButtonC_Type = BUTTON_C_TYPE_A;
        }
        else
        {
            currentButtonC_Type = BUTTON_C_TYPE_B;
        }

        if (currentButtonC_Type == BUTTON_C_TYPE_A)
        {
            buttonC_TypeA.SetActive(true);
            buttonC_TypeB.SetActive(false);
        }

        if (currentButtonC_Type == BUTTON_C_TYPE_B)
        {
            buttonC_TypeA.SetActive(false);
            buttonC_TypeB.SetActive(true);
            int second = DalmebexGameSaveManager2.Static.getVideoOpenNeedSecond(ownVideoIdStr_C);
            if (second < 10)
            {
                toTypeOpen_C();
            }
            else
            {
                toTypeCount_C(second);
            }
        }
    }

        private void toTypeOpen_C()
        {
            bottomYesObj_C.SetActive(true);
            timeCountObj_C.SetActive(false);
            isOpen_C = true;
        }

        /// <summary>
        /// Only toTypeOpen_C sets isOpen_C. The button therefore stays closed through the countdown
        /// until toJudgeButtonC_Type runs again and sees under ten seconds.
        /// </summary>
        private void toTypeCount_C(int second)
        {
            bottomYesObj_C.SetActive(false);
            timeCountObj_C.SetActive(true);
            isOpen_C = false;

            timeCountObjSecond_C = second;
            string countTimeStr = DalmebexGameSaveManager.Static.getTimeStr(second) + "后开启";
            timeCountLabel_C.text = countTimeStr;
        }

    public void toJudgeButtonB_Type()
    {
        // Mirrors toJudgeButtonC_Type, using getIsLoseTeamPlayerLevelUpOpen and the wait for
        // ownVideoIdStr_B.
        if (DalmebexADManager.Static.getIsLoseTeamPlayerLevelUpOpen() == false)
        {
            currentButtonB_Type = BUTTON_B_TYPE_A;
        }
        else
        {
            currentButtonB_Type = BUTTON_B_TYPE_B;
        }

        if (currentButtonB_Type == BUTTON_B_TYPE_A)
        {
            buttonB_TypeA.SetActive(true);
            buttonB_TypeB.SetActive(false);
        }

        if (currentButtonB_Type == BUTTON_B_TYPE_B)
        {
            buttonB_TypeA.SetActive(false);
            buttonB_TypeB.SetActive(true);
            int second = DalmebexGameSaveManager2.Static.getVideoOpenNeedSecond(ownVideoIdStr_B);
            if (second < 10)
            {
                toTypeOpen_B();
            }
            else
            {
                toTypeCount_B(second);
            }
        }
    }

        private void toTypeOpen_B()
        {
            bottomYesObj_B.SetActive(true);
            timeCountObj_B.SetActive(false);
            isOpen_B = true;
        }

        private void toTypeCount_B(int second)
        {
            bottomYesObj_B.SetActive(false);
            timeCountObj_B.SetActive(true);
            isOpen_B = false;

            timeCountObjSecond_B = second;
            string countTimeStr = DalmebexGameSaveManager.Static.getTimeStr(second) + "后开启";
            timeCountLabel_B.text = countTimeStr;
        }

    public void toTouchButtonA()
    {
        // SendMessage calls toTouchButton on every script attached to buttonA and, with the
        // default options, logs an error if none has it. The other button handlers use the same
        // call.
        buttonA.SendMessage("toTouchButton");
        GameHcbManager.Static.toTouchShenQiIcon();
    }

    public void toTouchButtonB_TypeA()
    {
        buttonB_TypeA.SendMessage("toTouchButton");
        GamePlayingPayManager.Static.toBuyXiaoDuiShengJi();
    }

    public void toTouchButtonB_TypeB()
    {
        // Touch feedback is sent even when the option is closed. When it is open, the flag is
        // cleared before granting, so a second tap does nothing. When getIsForWindowsTest returns
        // true, the reward is granted directly instead of requesting ad 6.
        buttonB_TypeB.SendMessage("toTouchButton");
        if (isOpen_B == false)
        {
            return;
        }

        isOpen_B = false;

        if (DalmebexADManager.Static.getIsForWindowsTest() == true)
        {
            toBuyXiaoDuiShengJiSucess();
        }
        else
        {
            ADmanager.doShowAD(6);
        }
    }

    public void toBuyXiaoDuiShengJiSucess()
    {
        // Forces five levels onto each of these heroes, then rebuilds RewardPanel from scratch
        // with three entries. Three items choose the four-slot layout, so middle, left and right
        // take slots 0, 1 and 2.
        int middleHeroId = DalmebexGameSaveManager.Static.getMiddleHeroId();
        int leftHeroId = DalmebexGameSaveManager.Static.getLeftHeroId();
        int rightHeroId = DalmebexGameSaveManager.Static.getRightHeroId();

        int levelUpCount = 5;

        DalmebexGameSaveManager.Static.toForceLevelUpHeroLevel(middleHeroId, levelUpCount);
        DalmebexGameSaveManager.Static.toForceLevelUpHeroLevel(leftHeroId, levelUpCount);
        DalmebexGameSaveManager.Static.toForceLevelUpHeroLevel(rightHeroId, levelUpCount);

        RewardPanel.Static.toInitReward();
        RewardPanel.Static.toAddPlayerLevelUp(middleHeroId, levelUpCount);
        RewardPanel.Static.toAddPlayerLevelUp(leftHeroId, levelUpCount);
        RewardPanel.Static.toAddPlayerLevelUp(rightHeroId, levelUpCount);
        RewardPanel.Static.toBeginShowReward();
    }

    public void toBuyXiaoDuiShengJiFailed()
    {

    }

    public void toTouchButtonC_TypeA()
    {
        buttonC_TypeA.SendMessage("toTouchButton");
        GamePlayingPayManager.Static.toBuyZhuangBeiQiangHua();
    }

    public void toTouchButtonC_TypeB()
    {
        buttonC_TypeB.SendMessage("toTouchButton");
        if (isOpen_C == false)
        {
            return;
        }

        isOpen_C = false;
        if (DalmebexADManager.Static.getIsForWindowsTest() == true)
        {
            toBuyZhuangBeiQiangHuaSucess();
        }
        else
        {
            ADmanager.doShowAD(7);
        }
    }

    public void toBuyZhuangBeiQiangHuaSucess()
    {
        // Same sequence as toBuyXiaoDuiShengJiSucess, but raises every equipment level of each
        // hero by five and adds zhuangBeiShengJi entries to RewardPanel.
        int middleHeroId = DalmebexGameSaveManager.Static.getMiddleHeroId();
        int leftHeroId = DalmebexGameSaveManager.Static.getLeftHeroId();
        int rightHeroId = DalmebexGameSaveManager.Static.getRightHeroId();

        int levelUpCount = 5;

        DalmebexGameSaveManager.Static.toForceLevelUpHeroAllEquipLevel(middleHeroId, levelUpCount);
        DalmebexGameSaveManager.Static.toForceLevelUpHeroAllEquipLevel(leftHeroId, levelUpCount);
        DalmebexGameSaveManager.Static.toForceLevelUpHeroAllEquipLevel(rightHeroId, levelUpCount);

        RewardPanel.Static.toInitReward();
        RewardPanel.Static.toAddEquipLevelUp(middleHeroId, levelUpCount);
        RewardPanel.Static.toAddEquipLevelUp(leftHeroId, levelUpCount);
        RewardPanel.Static.toAddEquipLevelUp(rightHeroId, levelUpCount);
        RewardPanel.Static.toBeginShowReward();
    }

    public void toBuyZhuangBeiQiangHuaFailed()
    {

    }

    public void toTouchButtonQuit()
    {
        Debug.LogError("是不是去刷怪");
        // With currentState back at STATE_NULL, a later activation counts down only after
        // toBeginShow sets STATE_COUNT again.
        currentState = STATE_NULL;
        gameObject.SetActive(false);

        guanKaAnimationLogic.Static.setIsCanShowGuanKaAnimation(false);

        gameOverBlack.Static.toShowSelf();
        gameOverBlack.Static.toPlayAppear();
        GameStateManager.Static.toGameOverState();

        uiTimeLogic.Static.toHideTime();

        gamePayManager.showAndroidChaPing(1);
    }

    //MM
    public void toJudgeQuDaoMM()
    {
        // Hides the A and B variants and shows exactly one of the two offers. Random.Range(0, 100)
        // returns 0 to 99, so 0 to 49 picks mmShengJiObj and 50 to 99 picks mmZhuangBeiObj, an
        // even split; both price label pairs are filled either way.
        buttonB_TypeA.SetActive(false);
        buttonB_TypeB.SetActive(false);

        buttonC_TypeA.SetActive(false);
        buttonC_TypeB.SetActive(false);

        mmShengJiPriceA.text = "" + PriceManager.Static.getXiaoDuiShengJiPrice() + "元购买";
        mmShengJiPriceB.text = "" + PriceManager.Static.getXiaoDuiShengJiPrice() + "元";

        mmZhuangBeiPriceA.text = "" + PriceManager.Static.getZhuangBeiQiangHuaPrice() + "元购买";
        mmZhuangBeiPriceB.text = "" + PriceManager.Static.getZhuangBeiQiangHuaPrice() + "元";

        int index = Random.Range(0, 100);
        if (index < 50)
        {
            mmShengJiObj.SetActive(true);
            mmZhuangBeiObj.SetActive(false);
        }
        else
        {
            mmShengJiObj.SetActive(false);
            mmZhuangBeiObj.SetActive(true);
        }
    }

    public void toTouch_MM_xiaoDuiShengJi()
    {
        GamePlayingPayManager.Static.toBuyXiaoDuiShengJi();
    }

    public void toTouch_MM_zhuangBeiShengJi()
    {
        GamePlayingPayManager.Static.toBuyZhuangBeiQiangHua();
    }
}
