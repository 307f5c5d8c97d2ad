/*
 * Shows the level number and text panel. Start finds the two labels and the sprite by child index,
 * so the children must be in the order number, text, sprite. Two position tweens on this object
 * slide it in and out, while showing and hiding only turn those three components' rendering on or
 * off.
 */
using UnityEngine;

public class guanKaUiInfo : MonoBehaviour {
	public static guanKaUiInfo Static;

	public UISprite spriteUi;

	public UILabel guanKaNum;
	public UILabel guanKaText;

	TweenPosition appearAnimation;
	TweenPosition disappearAnimation;

	void Start () {
		Static = this;
		// Child indexes 0, 1 and 2 replace any references set in the inspector.
		guanKaNum = gameObject.transform.GetChild(0).GetComponent<UILabel>();
		guanKaText = gameObject.transform.GetChild(1).GetComponent<UILabel>();
		spriteUi = gameObject.transform.GetChild(2).GetComponent<UISprite>();

		TweenPosition[] ats = gameObject.GetComponents<TweenPosition>();
		appearAnimation = ats[0];
		disappearAnimation = ats[1];
	}

	public void setGuanKaNumber(int number)
	{
		guanKaNum.text = string.Empty + number;
	}

	public void setGuanKaText(string words)
	{
		guanKaText.text = words;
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
		// The object stays active, so its tweens can still run while it is invisible.
		spriteUi.enabled = false;
		guanKaNum.enabled = false;
		guanKaText.enabled = false;
	}

	public void toShowSelf()
	{
		spriteUi.enabled = true;
		guanKaNum.enabled = true;
		guanKaText.enabled = true;
	}
}
