/*
 * Drives the level start banner sprite. Two scale tweens, told apart only by component order, grow
 * and shrink it, and showing or hiding only turns the sprite's rendering on or off.
 */
using UnityEngine;

public class guanKaUiShow : MonoBehaviour {
	public static guanKaUiShow Static;

	public UISprite uiSprite;

	public TweenScale appearAnimation;
	public TweenScale disappearAnimation;

	void Start () {
		Static = this;
		uiSprite = gameObject.GetComponent<UISprite>();
		TweenScale[] ats = gameObject.GetComponents<TweenScale>();
		appearAnimation = ats[0];
		// The first TweenScale is the appear tween and the second is the disappear tween.
		disappearAnimation = ats[1];
	}

	public void toPlayAppear()
	{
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
		uiSprite.enabled = false;
	}

	public void toShowSelf()
	{
		uiSprite.enabled = true;
	}

	void Update () {
	
	}
}
