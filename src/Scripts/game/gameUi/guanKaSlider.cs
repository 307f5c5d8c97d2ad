/*
 * Runs the level progress bar at the top of the screen. setPercent fills it in reverse and uses
 * the normal top-bar sprite. toPlayDownAnimation switches to the boss sprite and slides the bar.
 * When tweenPositionEndActionEnd is called, Update fills the slider from 0 to 1 over needTime
 * seconds. The two tweens are told apart only by component order.
 */
using UnityEngine;

public class guanKaSlider : MonoBehaviour {
	const int STATE_NULL = 0;
	const int STATE_ANIMATION = 1;
	/// <summary>
	/// Fill time in seconds. Dividing the float frame time by it keeps the division in floating
	/// point.
	/// </summary>
	const int needTime = 1;

	public static guanKaSlider Static;
	
	UISlider slider;

	public UISprite topUiBar;

	TweenPosition tpUp;

	TweenPosition tpDown;

	int currentSliderState;
	float sliderTimeCount;

	void Start () {
		Static = this;
		currentSliderState = STATE_NULL;
		TweenPosition[] tps = gameObject.GetComponents<TweenPosition>();
		tpUp = tps[0];
		tpDown = tps[1];
		slider = gameObject.GetComponent<UISlider>();
		gameObject.SetActive(false);
	}

	void Update()
	{
		if(currentSliderState == STATE_ANIMATION)
		{
			// Example: with needTime 1 and frames of 0.25 s, the value goes 0.25, 0.5, 0.75, 1,
			// then it is clamped and the animation stops.
			sliderTimeCount += Time.deltaTime / needTime;
			if(sliderTimeCount >= 1)
			{
				currentSliderState = STATE_NULL;
				sliderTimeCount = 1;
			}
			slider.value = sliderTimeCount;
		}
	}

	public void setPercent(float valueP)
	{
		//指向Boss的设置
		toUiTopBarTypeA();

		// The fill is inverted. Example: 0.25 passed in shows as 0.75, so the bar shrinks as the
		// value rises.
		slider.value = (1 - valueP);
	}

	public void setBossPercent(float valueP)
	{
		slider.value = valueP;
	}
	
	public void setIsShow(bool isP)
	{
		gameObject.SetActive(isP);
	}


	public void toPlayUpAnimation()
	{
		tpUp.ResetToBeginning();
		tpUp.Play();
	}

	public void toPlayDownAnimation()
	{
		//指向Boss的设置
		toUiTopBarTypeB();


		tpDown.ResetToBeginning();
		tpDown.Play();
	}

	public GameObject getGameObject()
	{
		return gameObject;
	}
	
	public void setIsBossShow(bool isP)
	{
		if(!isP) {
			// Only hiding resets the fill to 0; showing leaves the value as it is.
			slider.value = 0;
		}
	}

	public void tweenPositionUpActionEnd()
	{
		slider.value = 0;
	}

	public void tweenPositionEndActionEnd()
	{
		toBeginSliderAnimation();
	}

	void toBeginSliderAnimation()
	{
		currentSliderState = STATE_ANIMATION;
		sliderTimeCount = 0;
	}

	public void toUiTopBarTypeA()
	{
		topUiBar.spriteName = "Interface01_Direnjindu01";
	}

	public void toUiTopBarTypeB()
	{
		topUiBar.spriteName = "Interface01_Direnjinduboss";
	}
}
