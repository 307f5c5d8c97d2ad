/*
 * Fades a black sprite in or out with two alpha tweens taken from its own components. The sprite
 * can also be turned on or off without changing whether the object is active.
 */
using UnityEngine;

public class gameOverBlack : MonoBehaviour {
	public static gameOverBlack Static;
	
	public UISprite spriteUi;

	TweenAlpha appearAnimation;
	TweenAlpha disappearAnimation;

	void Start () {
		Static = this;
		spriteUi = gameObject.GetComponent<UISprite>();
		TweenAlpha[] ats = gameObject.GetComponents<TweenAlpha>();
		// The two tweens are told apart only by component order: the first fades in and the second
		// fades out.
		appearAnimation = ats[0];
		disappearAnimation = ats[1];
	}
	
	void Update () {
	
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
		// Only rendering is turned off, so the object and its tweens stay active.
		spriteUi.enabled = false;
	}

	public void toShowSelf()
	{
		spriteUi.enabled = true;
	}
}
