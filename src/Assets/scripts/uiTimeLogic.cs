/*
 * Drives an on-screen countdown built from ten child widgets: minute, second and hundredths digits
 * plus two frame sprites. toBeginShow loads a start value and shows the panel held in a begin
 * state. toTimePlay or toBeginCountDown then lets Update call msecLogic each playing frame, which
 * takes off one whole second per elapsed second and redraws the hundredths in between. At five
 * seconds or less the digits turn red, a scale tween restarts and a sound plays each second. Going
 * below zero enters the end state and calls playerManagerScript.Static.toTimeOver.
 */
using UnityEngine;

public class uiTimeLogic : MonoBehaviour
{
	private const int STATE_NULL 				=  0 ;
	private const int STATE_BEGIN_SHOW 			=  1 ;
	private const int STATE_COUNT_DOWN 			=  2 ;
	private const int STATE_TIME_PAUSE 			=  3 ;
	private const int STATE_TIME_END 			=  4 ;
	
	public static uiTimeLogic Static = null ;

	
	//时间显示的数字
	private UILabel minuteDecadeLabel;
	private UILabel minuteUnitLabel;
	//时间的冒号
	private UILabel minuteColon;
	//秒数显示
	private UILabel secondDecadeLabel;
	private UILabel secondUnitLabel;
	//秒钟之后的冒号
	private UILabel secondColon;
	//毫秒显示
	private UILabel msecDecadeLabel;
	private UILabel msecUnitLabel;
	//时间底框
	private UISprite timeMinute;
	private UISprite timeSecond;


	private int currentState;//当前状态
	private int totalSecond;//剩余的总秒数
	private float msecTimeCount;//毫秒计时


	private Color gradientTopColorA;//白色的颜色
	private Color gradientBottomColorA;//白色的颜色

	private Color gradientTopColorB;//红色的颜色
	private Color gradientBottomColorB;//红色的颜色

	private TweenScale bigAnimation;
	private TweenScale smallAnimation;

	private int beginShowTimeSecond;//时间

	public int getTotalSecond()
	{
		return totalSecond;
	}
	/// <summary>
	/// Static and the cached widgets exist only after Start runs, so other scripts must not call in
	/// before then; Start then hides the object.
	/// </summary>
	void Start()
	{
		Static = this;

		// The first TweenScale is played by toBeginScaleBig, the second by toScaleBigEnd.
		TweenScale[] ts = this.gameObject.transform.GetComponents<TweenScale>();
		bigAnimation = ts[0];
		smallAnimation = ts[1];
		
		//对彩色进行计算
		gradientTopColorA = new Color (1, 1, 1, 1);
		gradientBottomColorA = new Color (179/255f, 179/255f, 179/255f, 1);
		
		gradientTopColorB = new Color (246/255f, 14/255f, 14/255f, 1);
		gradientBottomColorB = new Color (246/255f, 14/255f, 14/255f, 1);
	
		
		
		// Children 0-9 must stay in the order of the fields they fill: minute tens and units,
		// colon, second tens and units, colon, hundredths tens and units, then the two frame
		// sprites.
		minuteDecadeLabel = this.gameObject.transform.GetChild (0).GetComponent<UILabel>();
		minuteUnitLabel = this.gameObject.transform.GetChild (1).GetComponent<UILabel>();
		minuteColon = this.gameObject.transform.GetChild (2).GetComponent<UILabel>();
		
		secondDecadeLabel = this.gameObject.transform.GetChild (3).GetComponent<UILabel>();
		secondUnitLabel = this.gameObject.transform.GetChild (4).GetComponent<UILabel>();
		secondColon = this.gameObject.transform.GetChild (5).GetComponent<UILabel>();

		msecDecadeLabel = this.gameObject.transform.GetChild (6).GetComponent<UILabel>();
		msecUnitLabel = this.gameObject.transform.GetChild (7).GetComponent<UILabel>();

		timeMinute = this.gameObject.transform.GetChild (8).GetComponent<UISprite>();
		timeSecond = this.gameObject.transform.GetChild (9).GetComponent<UISprite>();

		currentState = STATE_NULL ;

		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// 将tui颜色设定在白色状态
	/// </summary>
	private void toColorTypeA()
	{
		// Minute labels are left out here and in toColorTypeB, so only seconds and hundredths
		// change color.
		secondDecadeLabel.gradientTop = gradientTopColorA;
		secondDecadeLabel.gradientBottom = gradientBottomColorA;
		
		secondUnitLabel.gradientTop = gradientTopColorA;
		secondUnitLabel.gradientBottom = gradientBottomColorA;
		
		
		secondColon.gradientTop = gradientTopColorA;
		secondColon.gradientBottom = gradientBottomColorA;
		
		msecDecadeLabel.gradientTop = gradientTopColorA;
		msecDecadeLabel.gradientBottom = gradientBottomColorA;
		
		msecUnitLabel.gradientTop = gradientTopColorA;
		msecUnitLabel.gradientBottom = gradientBottomColorA;
	}
	/// <summary>
	/// 将tui颜色设定在红色状态
	/// </summary>
	private void toColorTypeB()
	{
		secondDecadeLabel.gradientTop = gradientTopColorB;
		secondDecadeLabel.gradientBottom = gradientBottomColorB;
		
		secondUnitLabel.gradientTop = gradientTopColorB;
		secondUnitLabel.gradientBottom = gradientBottomColorB;
		
		
		secondColon.gradientTop = gradientTopColorB;
		secondColon.gradientBottom = gradientBottomColorB;
		
		msecDecadeLabel.gradientTop = gradientTopColorB;
		msecDecadeLabel.gradientBottom = gradientBottomColorB;
		
		msecUnitLabel.gradientTop = gradientTopColorB;
		msecUnitLabel.gradientBottom = gradientBottomColorB;
	}

	/// <summary>
	/// 倒计时结束，玩家复活重启之后，在进行一次开始播放,这个主要是对死亡的场景进行重新倒计时处理用的
	/// </summary>
	public void toBeginCountDown()
	{
		// Takes one second off before redrawing, so counting resumes from the next lower value;
		// from 0 this gives -1 and ends the timer at once.
		currentState = STATE_COUNT_DOWN;

		totalSecond --;
		refreshTimeValue (totalSecond);
	}
	/// <summary>
	/// 进入暂停状态
	/// </summary>
	public void toTimePasue()
	{
		// Pausing a hidden timer is ignored, so it cannot leave STATE_NULL without toBeginShow.
		if (currentState == STATE_NULL)
		{
			return;
		}
		currentState = STATE_TIME_PAUSE;
	}
	
	public void toFuHuo()
	{
		if (currentState == STATE_NULL)
		{
			return;
		}
		// Reloads the last start value and skips the begin state, so counting restarts on the next
		// playing frame.
		toBeginShow (beginShowTimeSecond);
		currentState = STATE_COUNT_DOWN;
	}
	/// <summary>
	/// 开始计时
	/// </summary>
	public void toTimePlay()
	{
		// There is no state check here, but Update does not run while the object is inactive.
		currentState = STATE_COUNT_DOWN;
	}
	
	/// <summary>
	/// 将时间显示隐藏
	/// </summary>
	public void toHideTime()
	{
		currentState = STATE_NULL;
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// 开始
	/// </summary>
	public void toBeginShow(int second)
	{
		beginShowTimeSecond = second;
		this.gameObject.SetActive(true);
		currentState = STATE_BEGIN_SHOW;
		totalSecond = second;
		refreshTimeValue (totalSecond);
		
		msecDecadeLabel.text = "0";
		msecUnitLabel.text = "0";
		msecTimeCount = 0;

		//判断是分开还是秒开
		if (totalSecond > 59)
		{
			timeSecond.enabled = false;
			timeMinute.enabled = true;
			minuteDecadeLabel.enabled = true;
			minuteUnitLabel.enabled = true;
			minuteColon.enabled = true;
		}
		else
		{
			timeSecond.enabled = true;
			timeMinute.enabled = false;
			minuteDecadeLabel.enabled = false;
			minuteUnitLabel.enabled = false;
			minuteColon.enabled = false;
		}
		toColorTypeA();
	}
	/// <summary>
	/// 刷新时间的标签显示
	/// </summary>
	private void refreshTimeValue(int secondTotal)
	{
		// Negative means the count ran past zero. Digits are forced to zero, and the end state
		// stops Update from counting, so the player manager is told once.
		if (secondTotal < 0)
		{
			//表示计时结束
			refreshMsecLabel(0);
			secondTotal = 0;
			updateMinuteLabel(0);
			updateSecondLabel(0);
			currentState = STATE_TIME_END ;
			
			playerManagerScript.Static.toTimeOver ();
		}
		else
		{
			//刷新分钟
			int minute = secondTotal / 60 ;
			//刷新秒钟
			int second = secondTotal - minute * 60 ;
			
			// For example, 125 seconds gives minute 2 and second 5, drawn as 0 2 and 0 5.
			updateMinuteLabel (minute);
			updateSecondLabel (second);
		}
	}
	
	//刷新分钟
	private void updateMinuteLabel(int valueP)
	{
		// Splits a 0-99 value into tens and units, so 37 gives 3 and 7.
		int decade = valueP / 10 ;
		int unit = valueP - decade * 10 ;
		
		minuteDecadeLabel.text = "" + decade ;
		minuteUnitLabel.text = "" + unit ;
	}
	
	//刷新秒钟
	private void updateSecondLabel(int valueP)
	{
		int decade = valueP / 10 ;
		int unit = valueP - decade * 10 ;
		
		secondDecadeLabel.text = "" + decade ;
		secondUnitLabel.text = "" + unit ;
	}
	
	void Update()
	{
		// Counting freezes whenever the game is not in play, in addition to the pause state.
		if(!GameStateManager.Static.getIsGamePlaying())
		{
			return ;
		}
		if (currentState == STATE_COUNT_DOWN)
		{
			msecLogic (Time.deltaTime);
		}
	}
	
	public void toCloseSelf()
	{
		currentState = STATE_NULL ;
		this.gameObject.SetActive (false);
	}
	
	//微秒的时间的情况。
	private void msecLogic(float timePassed)
	{
		msecTimeCount += timePassed ;
		// Once a full second has built up, one second is taken off and the remainder kept: 1.02
		// becomes 0.02 and the hundredths read 99 - 2 = 97.
		if (msecTimeCount >= 1)
		{
			totalSecond -- ;
			msecTimeCount -- ;
			
			refreshMsecLabel (99 - (int)(msecTimeCount * 100));
			//刷新标签
			refreshTimeValue (totalSecond);
			
			//如果倒计时小于一定时间，将变为红色
			if (totalSecond <= 5)
			{
				// Runs at every whole-second tick from five down, including the final -1 tick,
				// restarting the red color, the pulse and the sound each time. Only toBeginShow
				// sets the color back to white.
				toColorTypeB ();

				//开始放大动画
				toBeginScaleBig ();
				//开始倒计时声音
				gameNewSoundEffect.Static.toPlayCountDown ();
			}
		}
		else
		{
			// Between whole seconds the hundredths count down from 99; 0.25 s into a second shows
			// 74.
			refreshMsecLabel (99 - (int)(msecTimeCount * 100));
		}
	}
	/// <summary>
	/// Expects 0-99 from msecLogic and splits it into two digits the same way as minutes and
	/// seconds.
	/// </summary>
	private void refreshMsecLabel(int valueP)
	{
		int decade = valueP / 10;
		int unit = valueP - decade * 10;
		
		msecDecadeLabel.text = "" + decade ;
		msecUnitLabel.text = "" + unit ;
	}
	
	/// <summary>
	/// 开始界面放大
	/// </summary>
	private void toBeginScaleBig()
	{
		bigAnimation.ResetToBeginning ();
		bigAnimation.Play (true);
	}
	
	/// <summary>
	/// Restarts the second TweenScale from its beginning, following the one started by
	/// toBeginScaleBig.
	/// </summary>
	public void toScaleBigEnd()
	{
		smallAnimation.ResetToBeginning ();
		smallAnimation.Play (true);
	}
}
