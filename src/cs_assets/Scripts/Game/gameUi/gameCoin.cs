/*
 * Shows the coin count and animates it toward a new total. toAddCoin and toGuaJiRefreshCoin set a
 * target and a speed that reaches it in animationTime seconds, and Update moves the shown value
 * only while the game is playing. setNumber jumps straight to a value with no animation. A falling
 * total snaps at once to the saved coin total instead of counting down.
 */
using UnityEngine;

public class gameCoin : MonoBehaviour {
	public static gameCoin Static;

	UILabel numLabel;

	public float currentCoin;
	public float targetCoin;

	public float animationTime;

	public float addSpeed;

	/// <summary>
	/// The last value written to the label; the text is only rebuilt when the shown value changes.
	/// </summary>
	float lastCoin;

	void Start () {
		Static = this;
		animationTime = 2f;
		numLabel = gameObject.transform.GetChild(0).GetComponent<UILabel>();
		gameObject.SetActive(false);
	}

	public void setNumber(float valueP)
	{
		numLabel.text = GameValueTools.Static.getCoinLabelString(valueP);
		currentCoin = valueP;
		targetCoin = valueP;
		addSpeed = 0;
		lastCoin = currentCoin;
	}

	public void toAddCoin(float valueP)
	{
		gameNewSoundEffect.Static.toPlayGetGold();
		coinSprite.Static.toPlayCoinScaleAnimation();

		targetCoin = valueP;
		// Example: current 100 and target 300 with a 2-second animation gives 100 coins per
		// second, and the total is reached after 2 seconds of play.
		addSpeed = (targetCoin - currentCoin) / animationTime;
	}

	public void toRefreshCoinByShengLi()
	{
		//高倍领取金币
		toAddCoin(DalmebexGameSaveManager.Static.getTotalCoin());
	}

	public void setIsShow(bool isP)
	{
		gameObject.SetActive(isP);
	}

	public void toGuaJiRefreshCoin()
	{
		coinSprite.Static.toPlayCoinScaleAnimation();
		targetCoin = DalmebexGameSaveManager.Static.getTotalCoin();
		addSpeed = (targetCoin - currentCoin) / animationTime;
	}
	
	void Update()
	{
		if(!GameStateManager.Static.getIsGamePlaying()) {
			return;
		}
		currentCoin += addSpeed * Time.deltaTime;
		if(addSpeed<0)
		{
			// A negative speed snaps straight to the saved total and skips the animated count.
			targetCoin = DalmebexGameSaveManager.Static.getTotalCoin();
			currentCoin = targetCoin;
			numLabel.text = GameValueTools.Static.getCoinLabelString(currentCoin);
			return;
		}
		if(currentCoin >= targetCoin)
		{
			// Clamping at the target stops the overshoot from the last frame's step.
			currentCoin = targetCoin;
		}
		if(currentCoin != lastCoin)
		{
			numLabel.text = GameValueTools.Static.getCoinLabelString(currentCoin);
			lastCoin = currentCoin;
		}
	}
}
