/*
 * Shows the diamond gift-pack button from stage 4 on and opens the gift panel with the diamond pay
 * id when tapped. It starts hidden in Awake, and setOpen forces visibility without the stage
 * check.
 */
using UnityEngine;

public class ZuanShiLiBaoButton : MonoBehaviour
{
    public static ZuanShiLiBaoButton Static;
    private bool isOpenButton;
    // Use this for initialization
    void Awake()
    {
        Static = this;
        this.gameObject.SetActive(false);
        isOpenButton = true;

    }




    //开启按钮显示
    public void toShowZuanShiLiBaoButton()
    {
        // Below stage 4 the call leaves the button in whatever state it is in.
        if (DalmebexGameSaveManager.Static.getCurrentStage() < 4)
        {
            return;
        }
        if (isOpenButton == false)
        {
            return;
        }
        gameObject.SetActive(true);
    }



    public void setOpen(bool isP)
    {
        gameObject.SetActive(isP);
    }



    //触碰钻石按钮
    public void toTouchZuanShiButton()
    {
        GameLiBaoPanel.Static.showPanel(gamePayManager.PAYID_libao_zuanshi);
    }
}
