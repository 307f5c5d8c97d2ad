/*
 * Shows the level read from the save manager and moves it through a chain of four TweenPosition
 * components. toBeginShow starts tween A, and each tweenPositionEnd method starts the next. C's
 * end plays the particle effect and schedules toBeginHide half a second later. D's end returns to
 * the idle state, so the display can be shown again.
 */
using UnityEngine;

public class xdsjUiManager : MonoBehaviour
{
	//各种动画效果
	private TweenPosition tpA;
	private TweenPosition tpB;
	private TweenPosition tpC;
	private TweenPosition tpD;

	public static xdsjUiManager Static = null ;
	/// <summary>
	/// 界面当前处在的状态类型
	/// </summary>
	private  const int STATE_NULL 				=  1 ;//1.隐藏状态
	private  const int STATE_ANIMATION 			=  2 ;//2.动画播放的时间状态
	
	//显示的文本
	public UILabel levelLabel;
	//粒子特效播放
	public ParticleSystem teamUpEffect;

	private int currentState;//当前状态

	public void setXiaoDuiDengJi(int level)
	{
		levelLabel.text = "" + level ;
	}

	//游戏开始的初始化方法
	void Awake()
	{
		Static = this;
		
		// Needs at least four TweenPosition components, taken in the order GetComponents returns
		// them.
		TweenPosition[] t = this.gameObject.GetComponents<TweenPosition>();
		tpA = t[0];
		tpB = t[1];
		tpC = t[2];
		tpD = t[3];

		currentState = STATE_NULL ;
	}

	public void toBeginShow()
	{
		// A call made while the chain runs is dropped rather than restarting it.
		if (currentState != STATE_NULL)
		{
			return ;
		}
		currentState = STATE_ANIMATION ;
		
		levelLabel.text = "" + DalmebexGameSaveManager.Static.getSmallTeamLevel ();
		
		tpA.ResetToBeginning ();
		tpA.Play (true);
	}
	
	public void tweenPositionEndA()
	{
		tpB.ResetToBeginning ();
		tpB.Play (true);
	}
	
	public void tweenPositionEndB()
	{
		tpC.ResetToBeginning ();
		tpC.Play (true);
	}
	
	public void tweenPositionEndC()
	{
		//播放粒子效果
		teamUpEffect.Play ();
		this.	Invoke ("toBeginHide",0.5f);
	}
	public void toBeginHide()
	{
		tpD.ResetToBeginning ();
		tpD.Play (true);
	}
	
	public void tweenPositionEndD()
	{
		currentState = STATE_NULL;
	}

}
