/*
 * Drives the black background sprite. Awake takes the first two TweenAlpha components on the
 * object as the appear and disappear fades, so their order on the object matters. Show and hide
 * only switch the sprite's enabled flag and leave the object active.
 */
using UnityEngine;

public class blackBgUiInfo : MonoBehaviour {
    public static blackBgUiInfo Static;
    public UISprite spriteUi;
    private TweenAlpha appearAnimation;
    private TweenAlpha disappearAnimation;
	// Use this for initialization
	void Awake () {
        Static = this;
        spriteUi = gameObject.GetComponent<UISprite>();
        TweenAlpha[] tw = gameObject.GetComponents<TweenAlpha>();
        appearAnimation = tw[0];
        disappearAnimation = tw[1];


	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void toPlayAppear()
    {
        // Resets the fade first, so calling it again replays from the start instead of continuing.
        appearAnimation.ResetToBeginning();
        appearAnimation.Play(true);
    }

    public void toPlayDisAppear()
    {
        disappearAnimation.ResetToBeginning();
        disappearAnimation.Play(true);
    }

    public void toHideSelf()
    {
        spriteUi.enabled =false;
    }

    public void toShowSelf()
    {
        spriteUi.enabled = true;
    }
}
