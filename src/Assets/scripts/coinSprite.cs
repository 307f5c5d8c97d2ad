/*
 * Plays a grow-then-shrink pulse on the coin icon, using the first TweenScale to grow and the
 * second to shrink. A new pulse is ignored while one is running, and the state returns to normal
 * 0.3 seconds after the start. toAnimationBigEnd starts the shrink tween.
 */
using UnityEngine;

public class coinSprite : MonoBehaviour {
    private const int STATE_NORMAL = 1;
    private const int STATE_ANIMATION = 2;
    public static coinSprite Static;
    public TweenScale bigAnimation;
    public TweenScale smallAnimation;
    private int currentState;
	// Use this for initialization
	void Start () {
        Static = this;
        currentState = STATE_NORMAL;
        TweenScale[] a = gameObject.GetComponents<TweenScale>();
        bigAnimation = a[0];
        smallAnimation = a[1];
	}

    public void toPlayCoinScaleAnimation()
    {
        if (currentState != STATE_NORMAL)
        {
            return;
        }
        currentState = STATE_ANIMATION;
        bigAnimation.ResetToBeginning();
        bigAnimation.Play(true);
        // The state unlocks after a fixed 0.3 s, however long the tweens take.
        Invoke("toAnimationSmallEnd", 0.3f);//0.3f
    }

    public void toAnimationBigEnd()
    {
        smallAnimation.ResetToBeginning();
        smallAnimation.Play(true);
    }

    public void toAnimationSmallEnd()
    {
        currentState = STATE_NORMAL;
    }

	
}
