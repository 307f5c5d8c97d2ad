/*
 * Controls when the discount gift-pack button is shown. It appears only from stage 4 on, and only
 * while hero locks 15 and 12 are both still in place; once either is released, the button hides
 * itself on the next check or tap. A tap opens the gift panel with one fixed pay id.
 */
using UnityEngine;

public class TeHuiLiBaoButton : MonoBehaviour {
    private bool isOpenButton;
    public static bool LiBao2IsShow = false;
    public static TeHuiLiBaoButton Static = null;
	// Use this for initialization
	void Awake () {
        Static = this;
        this.gameObject.SetActive(false);
        isOpenButton = true;
	}

    void Start()
    {
        LiBao2IsShow = true;
        print("礼包二显示" + LiBao2IsShow);
    }
	
    //开启按钮显示
    public void toShowTeHuiLiBaoButton()
    {
        // Before stage 4 nothing changes, so the button stays hidden as Awake left it.
        if (DalmebexGameSaveManager.Static.getCurrentStage() < 4)
        {
            return;
        }
        if (getIsOpenBingFengLu() == true)
        {
            gameObject.SetActive(false);
            return;
        }
        if (getIsOpenHuoYanHe() == true)
        {
            gameObject.SetActive(false);
            return;
        }
        if (isOpenButton == false)
        {
            return;
        }
        gameObject.SetActive(true);
    }

    

    //是否开启装备副本--冰封炉
    private bool getIsOpenBingFengLu()
    {
        // True once hero lock 15 is released.
        return !DalmebexGameSaveManager.Static.getIsHeroLock(15);
    }


    //是否开启装备副本--火熔炉
    private bool getIsOpenHuoYanHe()
    {
        return !DalmebexGameSaveManager.Static.getIsHeroLock(12);
    }

    /// <summary>
    /// Sets visibility directly, skipping the stage and unlock checks.
    /// </summary>
    public void setOpen(bool isP)
    {
        gameObject.SetActive(isP);
    }



    //触碰特惠按钮
    public void toTouchTeHuiButton()
    {
        // The unlocks are checked again on tap, so a button that should be gone hides instead of
        // opening the panel.
        if (getIsOpenBingFengLu() == true)
        {
            gameObject.SetActive(false);
            return;
        }
        if (getIsOpenHuoYanHe() == true)
        {
            gameObject.SetActive(false);
            return;
        }
        GameLiBaoPanel.Static.showPanel(gamePayManager.PAYID_libao_JSbfl_hyh);
    }
}
