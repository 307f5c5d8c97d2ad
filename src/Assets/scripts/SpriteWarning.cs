/*
 * Shows one of three full-bag warnings with a five-second countdown that closes it automatically.
 * A show method works only from the waiting state, so a warning already on screen is never
 * replaced. Yes closes the popup and opens the smelt screen; No or the timeout only closes it.
 * isBagNotEnoughForBoss reports whether the bag has room for fewer than four more items.
 */
using UnityEngine;

public class SpriteWarning : MonoBehaviour
{
    private const int STATE_WAIT = 0;
    private const int STATE_SHOWING = 1;
    private const int STATE_COUNT = 2;
    public static SpriteWarning Static;
    public UILabel label;
    private float timeCount;
    private int currentTime;
    public UILabel timeLabel;
    private int currentState;

    void Awake()
    {
        Static = this;
        currentState = STATE_WAIT;
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (currentState == STATE_COUNT)
        {
            timeCount += Time.deltaTime;
            // For each full second that passes, the label shows the remaining count in brackets;
            // at zero the popup closes the same way as a tap on No.
            if (timeCount >= 1.0f)//1.0
            {
                timeCount -= 1.0f;
                currentTime -= 1;
                timeLabel.text = "(" + currentTime + ")";
                if (currentTime <= 0)
                {
                    toTouchButtonNo();
                }
            }
        }
    }

    public void toShowWordsA()
    {
        // Ignored while a warning is already counting down.
        if (currentState != STATE_WAIT)
        {
            return;
        }
        label.text = "背包空间不足！请熔炼清理！";
        gameObject.SetActive(true);
        toCountState();
    }
    public void toShowWordsB()
    {
        if (currentState != STATE_WAIT)
        {
            return;
        }
        label.text = "背包已满，拿不了更多了！";
        gameObject.SetActive(true);
        toCountState();
    }

    public void toShowWordsC()
    {
        if (currentState != STATE_WAIT)
        {
            return;
        }
        label.text = "背包不足，请清理后再挑战头目！";
        gameObject.SetActive(true);
        toCountState();
    }

    private void toCountState()
    {
        currentState = STATE_COUNT;
        // Every warning starts from five seconds, so the label reads (5) down to (0).
        currentTime = 5;
        timeCount = 0.0f;
        timeLabel.text = "(" + currentTime + ")";
    }

    public bool isBagNotEnoughForBoss()
    {
        int bagTotalSize = DalmebexGameSaveManager.Static.getBagTotal();
        int bagCurrentIndex = SmeltManager.Static.getGameSmeltEquipList().Count;
        // Example: with a total of 30 and 27 items, 31 > 30 gives true; with 26 items the sum is
        // exactly 30, so the result is false.
        if (bagCurrentIndex + 4 > bagTotalSize)
        {
            return true;
        }
        return false;
    }

    public void toTouchButtonYes()
    {
        gameObject.SetActive(false);
        // Going back to STATE_WAIT lets the next show call through.
        currentState = STATE_WAIT;
        GameHcbManager.Static.toTouchGamePlayingSmeltButton();
    }

    public void toTouchButtonNo()
    {
        gameObject.SetActive(false);
        currentState = STATE_WAIT;
    }

}
