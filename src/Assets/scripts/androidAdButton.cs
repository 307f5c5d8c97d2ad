/*
 * Shows an ad button and checks its visibility every five seconds, starting ten seconds after
 * Start. It hides once gamePayManager's watch-limit flag is set. Otherwise it shows only after
 * enough seconds have passed since the recorded ad start time, and only during play. A tap calls
 * gamePayManager.showAndroidChaPing with 4.
 */
using UnityEngine;
using System;

public class androidAdButton : MonoBehaviour{
    public static androidAdButton Staitc;
    void Start()
    {
        Staitc = this;
        NGUITools.SetActive(this.gameObject,false);
        checkAndroidAdButtonShow();
    }

    void Update()
    {
       
    }
    public void toTouchSelfButton()
    {
        Debug.Log("android Ad Button");
        gamePayManager.showAndroidChaPing(4);
    }
    public void checkAndroidAdButtonShow()
    {
        this.InvokeRepeating("androidTimeRepeatCheck",10f, 5f);
    }

    public void androidTimeRepeatCheck()
    {
        if (gamePayManager.watchADtimesEnd)
        {
            NGUITools.SetActive(this.gameObject, false);
        }
        else
        {
            // Gives the current local time as whole seconds since the fixed point in d1, the same
            // scale as the value from getADstarttime.
            System.DateTime d1 = new System.DateTime(1990, 1, 1);
            System.DateTime d2 = System.DateTime.Now;
            System.TimeSpan d3 = d2 - d1;
            int timeN = (int)d3.TotalSeconds;
            // Compares the elapsed seconds with the delay from gamePayManager; below the delay the
            // button is hidden.
            if (timeN - gamePayManager.getADstarttime() >= gamePayManager.getShowAndroidADawardBtTime)
            {
                // If the delay has passed but play is not running, the visibility is left
                // unchanged.
                if (GameHcbManager.Static.getIsInGamePlaying())
                {
                    NGUITools.SetActive(this.gameObject, true);
                }
            }
            else
            {
                NGUITools.SetActive(this.gameObject, false);
            }
        }
    }
    public void setBtVisible(bool isView)
    {
        NGUITools.SetActive(this.gameObject, isView);
    }
}
