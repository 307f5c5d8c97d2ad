/*
 * Drives the win popup, whose visuals are the first child object. Two position tweens on that
 * child slide it in and out, and showing or hiding sets the child active or inactive.
 */
using UnityEngine;

public class gamePassUiInfo : MonoBehaviour {
	public static gamePassUiInfo Static;

	public GameObject spriteUi;

	TweenPosition appearAnimation;
	TweenPosition disappearAnimation;

	void Start () {
		Static = this;
		// The child is found by index 0, so the popup must be the first child. This also replaces
		// any reference assigned in the inspector.
		spriteUi = gameObject.transform.GetChild(0).gameObject;
		TweenPosition[] ats = spriteUi.GetComponents<TweenPosition>();
		appearAnimation = ats[0];
		disappearAnimation = ats[1];
	}
	
	// Update is called once per frame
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
		spriteUi.SetActive(false);
	}
	
	public void toShowSelf()
	{
		spriteUi.SetActive(true);
	}
}
