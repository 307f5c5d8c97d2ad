/*
 * Runs the boss-challenge button: position and scale tweens plus a Spine hint animation. Start
 * takes the first TweenPosition as the move-to-middle tween and the second as the move-back tween,
 * collects every TweenScale and hides the object. Each state method resets TimeCount and starts
 * one tween. In the wait state, Update calls to_STATE_MID after more than five seconds. The hint
 * animation plays only until the save data records the button tutorial as finished, which happens
 * on the first tap.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class bossButton : MonoBehaviour {
    public static bossButton Static;
    public GameObject buttonObject;
    public ParticleSystem touchEffect; 


    //动画制作=======================
    public SkeletonAnimation animation;
    public int cur_STATE;
    public int STATE_MID = 1;
    public int STATE_SHAKE = 2;
    public int STATE_BACK = 3;
    /// <summary>
    /// Never assigned, so it is 0, the same as cur_STATE's default; a shown button that has not
    /// changed state counts toward to_STATE_MID.
    /// </summary>
    public int STATE_WAITE;
    public int STATE_SHAKE2 = 4;
    public TweenPosition toMidTweenPos;
    public TweenPosition toBackTweenPos;

    public TweenScale[] tweenScal;

    public float TimeCount;
	// Use this for initialization
    void Start()
    {
        Static = this;
        TweenPosition[] tweenP = gameObject.GetComponents<TweenPosition>();
        toMidTweenPos = tweenP[0];
        toBackTweenPos = tweenP[1];

        tweenScal = gameObject.GetComponents<TweenScale>();
        toHideButton();

    }
    void Update()
    {
        if (cur_STATE == STATE_WAITE)
        {
            TimeCount += Time.deltaTime;
            // More than five seconds of waiting moves the button to the middle. to_STATE_MID
            // leaves the wait state, so this happens once per wait.
            if (TimeCount > 5.0f)//5
            {
                to_STATE_MID();
            }
        }
    }

    public void to_STATE_WAITE()
    {
        cur_STATE = STATE_WAITE;
        TimeCount = 0.0f;
    }

    public void to_STATE_MID()
    {
        cur_STATE = STATE_MID;
        TimeCount = 0.0f;
        toMidTweenPos.ResetToBeginning();
        toMidTweenPos.Play(true);
    }

    public void to_STATE_SHAKE()
    {
        cur_STATE = STATE_SHAKE;
        TimeCount = 0.0f;
        // The first TweenScale is the shake, and the second is used by toWaiteScale.
        tweenScal[0].ResetToBeginning();
        tweenScal[0].Play(true);
    }

    public void to_STATE_SHAKE2()
    {
        cur_STATE = STATE_SHAKE2;
        TimeCount = 0.0f;
        // The second scale tween starts 1.5 seconds after this state is entered.
        Invoke("toWaiteScale", 1.5f);//1.5  
    }
    public void toWaiteScale()
    {
        tweenScal[1].ResetToBeginning();
        tweenScal[1].Play(true);
    }

    public void to_STATE_BACK()
    {
        cur_STATE = STATE_BACK;
        TimeCount = 0.0f;
        toBackTweenPos.ResetToBeginning();
        toBackTweenPos.Play(true);
    }
	
    public void toHideButton()
    {
        gameObject.SetActive(false);
    }

    public void toShowButton()
    {
        gameObject.SetActive(true);
        buttonObject.SetActive(true);
        // Until the tutorial flag is set, the looping hint animation plays.
        if (DalmebexGameSaveManager.Static.getIsFinishTeachingBossButton() == false)
        {
            toBeginPlaySpineAnimation();
        }
        else
        {
            toStopSpineAnimation();
        }

    }

    public void toTouchBossButton()
    {
        // Hides the clickable child but keeps this object active, then plays the tap effect.
        buttonObject.SetActive(false);
        touchEffect.Play();
        if (DalmebexGameSaveManager.Static.getIsFinishTeachingBossButton() == false)
        {
            // Only the first tap records the tutorial, so later toShowButton calls skip the hint.
            DalmebexGameSaveManager.Static.setTeachingBossButtonFinish();
            toStopSpineAnimation();
        }
    }

    private void toBeginPlaySpineAnimation()
    {
        
        animation.gameObject.SetActive(true);
        // Queued on track 0, looping, with no delay.
        animation.AnimationState.AddAnimation(0, "dianji", true, 0);//dianji
    }

    private void toStopSpineAnimation()
    {
        animation.AnimationState.ClearTracks();
        animation.gameObject.SetActive(false);
    }
}
