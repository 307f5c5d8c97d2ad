using UnityEngine;

/// <summary>
/// Cycle is FULL, then WAIT after toStateWait, then ADD, then FULL again; HIDE and FULL do nothing
/// per frame.
/// </summary>
public class playerJumpUiLogic : MonoBehaviour {

	/// <summary>
	/// 隐藏状态
	/// </summary>
	public const int STATE_HIDE = 0;
	/// <summary>
	/// 完全状态
	/// </summary>
	public const int STATE_FULL = 1;
	/// <summary>
	/// 等待状态
	/// </summary>
	public const int STATE_WAIT = 2;
	/// <summary>
	/// 充能状态
	/// </summary>
	public const int STATE_ADD = 3;

	/// <summary>
	/// 当前显示的滑动条的值
	/// </summary>
	float currentSliderValue = 0f;
	/// <summary>
	/// 当前状态
	/// </summary>
	int currentState = 0;
	/// <summary>
	/// 当前等待的时间计数器
	/// </summary>
	float timeCount = 0f;
	/// <summary>
	/// 充满总共需要的时间，默认为5s
	/// </summary>
	float addFullNeedTime = 5f;

	Transform uiTop;

	Transform uiBottom;

	UISlider slider;

	void Start () 
	{
		// Child 0 and child 1 are the two bar parts; they must be cached before toStateFull hides
		// them.
		this.uiTop = base.gameObject.transform.GetChild (0);
		this.uiBottom = base.gameObject.transform.GetChild (1);
		this.slider = base.gameObject.GetComponent<UISlider> ();

		toStateFull ();
	}

	// Update is called once per frame
	void Update () 
	{
		switch (currentState) 
		{
		case STATE_HIDE:
			break;
		case STATE_FULL:
			break;
		case STATE_WAIT:
			timeCount -= Time.deltaTime;
			if (timeCount <= 0f) {
				toStateAdd ();
			}
			break;
		case STATE_ADD:
			// Fills from 0 to 1 over addFullNeedTime; at 5 s and 60 fps each frame adds about
			// 0.0033.
			currentSliderValue += Time.deltaTime / addFullNeedTime;
			setCurrentSliderValue (currentSliderValue);
			if (currentSliderValue >= 1f) {
				currentSliderValue = 1f;
				toStateFull ();
			}
			break;
		}
	}

	/// <summary>
	/// 设置，要充中需要的时间默认为5s
	/// </summary>
	/// <param name="valueP">Value p.</param>
	public void setAddFullNeedTime(float valueP)
	{
		// Must be positive; zero fills at once, and a negative value never fills.
		this.addFullNeedTime = valueP;
	}

	public int getCurrentState()
	{
		return this.currentState;
	}

	/// <summary>
	/// 转换到等待状态
	/// </summary>
	/// <param name="timeP">Time p.</param>
	public void toStateWait(float timeP)
	{
		// Visibility is left as it is, so coming from FULL the bar stays hidden while waiting.
		this.timeCount = timeP;
		this.currentState = STATE_WAIT;
	}

	/// <summary>
	/// 转换到隐藏状态
	/// </summary>
	public void toStateHide()
	{
		currentState = STATE_HIDE;
		this.uiTop.gameObject.SetActive (false);
		this.uiBottom.gameObject.SetActive (false);
	}

	/// <summary>
	/// 转换到充能状态
	/// </summary>
	public void toStateAdd()
	{
		currentState = STATE_ADD;
		this.currentSliderValue = 0f;
		this.slider.value = this.currentSliderValue;
		this.uiTop.gameObject.SetActive (true);
		this.uiBottom.gameObject.SetActive (true);
	}
	/// <summary>
	/// 添加当前滑动条的值
	/// </summary>
	/// <param name="valueP">Value p.</param>
	public void toAddCurrentSliderValue(float valueP)
	{
		// Updates only the field; the slider shows it on the next charging frame.
		currentSliderValue += valueP;
	}

	/// <summary>
	/// 放置当前滑动条的值
	/// </summary>
	/// <param name="valueP">Value p.</param>
	public void setCurrentSliderValue(float valueP)
	{
		this.currentSliderValue = valueP;
		this.slider.value = this.currentSliderValue;
	}

	/// <summary>
	/// 转换到充满状态
	/// </summary>
	public void toStateFull()
	{
		currentState = STATE_FULL;
		this.uiTop.gameObject.SetActive (false);
		this.uiBottom.gameObject.SetActive (false);
	}
}
