/*
 * Shows a five-second countdown panel with three buttons, and when the count runs out it closes
 * itself and moves the game into its game-over state. toBeginShow turns the panel on. For each of
 * the two video offers, with ids 6 and 7, it asks the second save manager how many seconds are
 * left before the video may be watched, then shows either the ready button or a timer label. While
 * the game is playing, Update takes one second off the main count and off both offer timers each
 * time a second passes. Tapping B or C plays ad 6 or 7 when that offer is ready; its success
 * method levels up the three heroes or their equipment and locks the offer for 1800 seconds.
 */
using UnityEngine;

public class ShiBaiUiVideo : MonoBehaviour
{
    /// <summary>
    /// Number of seconds the panel counts down before toTouchButtonQuit runs.
    /// </summary>
    private const int DAO_SHU_TIME = 5;

    private const int STATE_NULL = 1;

    private const int STATE_COUNT = 2;

    /// <summary>
    /// Holds the last instance to run Awake; other scripts reach the panel through it.
    /// </summary>
    public static ShiBaiUiVideo Static;

    public UILabel labelCount;

    /// <summary>
    /// STATE_COUNT while the countdown runs; in STATE_NULL, Update does nothing.
    /// </summary>
    private int currentState;

    private int currentSecondCount;

    /// <summary>
    /// Collects frame time. Each time it passes 1.0, one second is taken off every counter and 1.0
    /// is subtracted, so the leftover fraction carries into the next second.
    /// </summary>
    private float timeCount;

    //购买按钮
    public GameObject buttonA;

    public GameObject buttonB;

    public GameObject buttonC;




    //小兑升级
    public GameObject bottomYesObj_B;

    public GameObject timeCountObj_B;

    /// <summary>
    /// Seconds left until offer B opens. toTypeCount_B sets it and each tick in Update lowers it by
    /// one.
    /// </summary>
    public int timeCountObjSecond_B;

    public UILabel timeCountLabel_B;

    /// <summary>
    /// True only while B's ready button is shown; toTouchButtonB ignores taps while it is false.
    /// </summary>
    private bool isOpen_B;



    //装备强化
    public GameObject bottomYesObj_C;

    public GameObject timeCountObj_C;

    public int timeCountObjSecond_C;

    public UILabel timeCountLabel_C;

    private bool isOpen_C;


    //视频时间
    private int ownVideoIdStr_B;

    private int ownVideoIdStr_C;




    // Use this for initialization
    void Awake()
    {
        Static = this;
        currentState = STATE_NULL;
        ownVideoIdStr_B = 6;
        ownVideoIdStr_C = 7;
        // The panel starts hidden until toBeginShow turns it on.
        gameObject.SetActive(false);

    }
    // Update is called once per frame
    void Update()
    {
        // Returning here freezes every countdown while play is stopped, because timeCount is not
        // advanced.
        if (GameStateManager.Static.getIsGamePlaying() == false)
        {
            return;
        }
        if (currentState == STATE_COUNT)
        {
            timeCount += Time.deltaTime;

            // Example: deltaTime of 0.3 over four frames brings timeCount to 1.2; one second is
            // used up and 0.2 carries over.
            if (timeCount >= 1.0f)//1.0
            {
                //小兑升级
                timeCountObjSecond_B--;
                // Both offer timers go down on every tick, whether or not the offer is already
                // open.
                timeCountLabel_B.text = DalmebexGameSaveManager.Static.getTimeStr(timeCountObjSecond_B) + "后开启";

                //装备强化
                timeCountObjSecond_C--;
                timeCountLabel_C.text = DalmebexGameSaveManager.Static.getTimeStr(timeCountObjSecond_C) + "后开启";
                timeCount -= 1.0f;
                currentSecondCount -= 1;
                // At zero the label shows 0 and quit runs 0.2 s later. Quit turns the object off,
                // so no further tick arrives.
                if (currentSecondCount <= 0)
                {
                    labelCount.text = string.Empty + 0;
                    Invoke("toTouchButtonQuit", 0.2f);
                }
                else
                {
                    labelCount.text = string.Empty + currentSecondCount;
                }


            }
        }
    }

    //开始
    public void toBeginShow()
    {
        gameObject.SetActive(true);
        currentState = STATE_COUNT;
        timeCount = 0.0f;
        // The count restarts from five each time the panel is shown, so the label reads 5, 4, 3,
        // 2, 1, 0 before quitting.
        currentSecondCount = DAO_SHU_TIME;
        labelCount.text = string.Empty + currentSecondCount;

        int yes_Cd_B = DalmebexGameSaveManager2.Static.getVideoOpenNeedSecond(ownVideoIdStr_B);
        // Fewer than ten seconds left counts as ready: 9 opens the button, while 10 shows a
        // 10-second timer.
        if (yes_Cd_B < 10)
        {
            toTypeOpen_B();
        }
        else
        {
            toTypeCount_B(yes_Cd_B);
        }

        int yes_Cd_C = DalmebexGameSaveManager2.Static.getVideoOpenNeedSecond(ownVideoIdStr_C);
        if (yes_Cd_C < 10)
        {
            toTypeOpen_C();
        }
        else
        {
            toTypeCount_C(yes_Cd_C);
        }
    }

    /// <summary>
    /// Shows B's ready button, hides its timer and lets toTouchButtonB go through.
    /// </summary>
    private void toTypeOpen_B()
    {
        bottomYesObj_B.SetActive(true);
        timeCountObj_B.SetActive(false);
        isOpen_B = true;
    }

    /// <summary>
    /// Hides B's ready button and shows the timer label: the time formatted by getTimeStr, followed
    /// by the fixed suffix.
    /// </summary>
    private void toTypeCount_B(int second)
    {
        bottomYesObj_B.SetActive(false);
        timeCountObj_B.SetActive(true);
        isOpen_B = false;
        timeCountObjSecond_B = second;
        string temp = DalmebexGameSaveManager.Static.getTimeStr(second) + "后开启";
        timeCountLabel_B.text = temp;
    }

    private void toTypeOpen_C()
    {
        bottomYesObj_C.SetActive(true);
        timeCountObj_C.SetActive(false);
        isOpen_C = true;
    }

    private void toTypeCount_C(int second)
    {
        bottomYesObj_C.SetActive(false);
        timeCountObj_C.SetActive(true);
        isOpen_C = false;
        timeCountObjSecond_C = second;
        string temp = DalmebexGameSaveManager.Static.getTimeStr(second) + "后开启";
        timeCountLabel_C.text = temp;
    }

    //触碰点击 A按钮是神器
    public void toTouchButtonA()
    {
        // Passes the tap to the button object's own toTouchButton handler, then starts the action
        // through GameHcbManager.
        buttonA.SendMessage("toTouchButton");
        GameHcbManager.Static.toTouchShenQiIcon();
    }

    //触碰点击 B按钮是gou买
    public void toTouchButtonB()
    {
        buttonB.SendMessage("toTouchButton");
        if (isOpen_B == false)
        {
            return;
        }

        // Cleared before the ad request, so any further tap returns early until the offer is
        // reset.
        isOpen_B = false;
        // Ad id 6 is the same value as ownVideoIdStr_B.
        ADmanager.doShowAD(6);
    }

    //看完小兑升级视频
    public void toBuyXiaoDuiShengJiSucess()
    {

        int middleHeroId = DalmebexGameSaveManager.Static.getMiddleHeroId();
        int leftHeroId = DalmebexGameSaveManager.Static.getLeftHeroId();
        int rightHeroId = DalmebexGameSaveManager.Static.getRightHeroId();
        // Each of the middle, left and right heroes goes up by exactly one level.
        int toLevelUp = 1;
        DalmebexGameSaveManager.Static.toForceLevelUpHeroLevel(middleHeroId, toLevelUp);
        DalmebexGameSaveManager.Static.toForceLevelUpHeroLevel(leftHeroId, toLevelUp);
        DalmebexGameSaveManager.Static.toForceLevelUpHeroLevel(rightHeroId, toLevelUp);

        // Locks video 6 for 1800 seconds in the save data, then shows a 1799-second timer on the
        // panel.
        DalmebexGameSaveManager2.Static.setVideoLock(ownVideoIdStr_B, 1800);
        toTypeCount_B(1799);
    }

    //看完小兑升级视频看被关闭
    public void toBuyXiaoDuiShengJiFailed()
    {

    }

    //触碰点击 C按钮是gou买 装备强化
    public void toTouchButtonC()
    {
        buttonC.SendMessage("toTouchButton");
        if (isOpen_C == false)
        {
            return;
        }

        isOpen_C = false;
        ADmanager.doShowAD(7);
    }

    //看完装备强化视频
    public void toBuyZhuangBeiQiangHuaSucess()
    {



        int middleHeroId = DalmebexGameSaveManager.Static.getMiddleHeroId();
        int leftHeroId = DalmebexGameSaveManager.Static.getLeftHeroId();
        int rightHeroId = DalmebexGameSaveManager.Static.getRightHeroId();
        int toLevelUp = 1;
        // Each of the three heroes gets one level on all equipment, through the same save-manager
        // path as B.
        DalmebexGameSaveManager.Static.toForceLevelUpHeroAllEquipLevel(middleHeroId, toLevelUp);
        DalmebexGameSaveManager.Static.toForceLevelUpHeroAllEquipLevel(leftHeroId, toLevelUp);
        DalmebexGameSaveManager.Static.toForceLevelUpHeroAllEquipLevel(rightHeroId, toLevelUp);

        // Locks video 7 for 1800 seconds and shows the panel timer from 1799.
        DalmebexGameSaveManager2.Static.setVideoLock(ownVideoIdStr_C, 1800);
        toTypeCount_C(1799);

    }

    //看完装备强化失
    public void toBuyZhuangBeiQiangHuaFailed()
    {

    }

    /// <summary>
    /// Ends the countdown. It resets the state, hides the panel, blocks the stage animation, fades
    /// in the game-over black layer, switches GameStateManager to game over and hides the timer UI.
    /// </summary>
    public void toTouchButtonQuit()
    {
        currentState = STATE_NULL;
        gameObject.SetActive(false);

        guanKaAnimationLogic.Static.setIsCanShowGuanKaAnimation(false);

        gameOverBlack.Static.toShowSelf();
        gameOverBlack.Static.toPlayAppear();
        GameStateManager.Static.toGameOverState();

        uiTimeLogic.Static.toHideTime();
    }





}
