/*
 * Scale-tween card. Start takes the first TweenScale component as the small animation and the
 * second as the big one, so their order on the object matters. smallAnimationEnd hands control to
 * mainMenuButton.
 */
using UnityEngine;

/// <summary>
/// 装备掉落卡片UI
/// </summary>
public class uiEquipDropCard : MonoBehaviour {

	public static uiEquipDropCard StaticOld;


	public TweenScale bigAnimation;
	public TweenScale smallAnimation;

	void Start () 
	{
		uiEquipDropCard.StaticOld = this;
		TweenScale[] tweens = this.gameObject.GetComponents<TweenScale>();
		this.smallAnimation = tweens[0];
		this.bigAnimation = tweens[1];
	}

	public void setPlayerName(string nameP)
	{
		UISprite sprite = this.gameObject.transform.GetChild (0).GetComponent<UISprite> ();
		sprite.spriteName = nameP;
	}
		

	public void playBigAnimation()
	{
		this.bigAnimation.ResetToBeginning ();
		// Resetting first makes each play restart from the tween's start instead of resuming.
		this.bigAnimation.Play (true);
	}

	public void playSmallAnimation()
	{
		this.smallAnimation.ResetToBeginning ();
		this.smallAnimation.Play (true);
	}

	public void smallAnimationEnd()
	{
		mainMenuButton.Static.toPlayBigSmallAnimation ();
	}
}
