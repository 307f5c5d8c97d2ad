/*
 * Runs the video-ad revive prompt. It shares the five-second auto-fail countdown with fuHuoTypeA,
 * but reviving means watching a video instead of paying. When the panel opens it asks the save
 * manager how long the video stays locked: under 10 seconds the yes button is shown, otherwise a
 * cooldown label is shown. Update ticks both that cooldown and the countdown once per second.
 * Choosing yes pauses the game and either shows an ad or, in the Windows test mode, revives at
 * once. toBuyFuHuoSucess and toBuyFuHuoFailed both set the game playing again, and success also
 * records the view and locks the video for its cool time.
 */
using UnityEngine;

public class fuHuoTypeB : MonoBehaviour {
	const int FU_HUO_TIME = 5;

	const int STATE_NULL = 1;
	const int STATE_COUNT = 2;
	
	public static fuHuoTypeB Static;

	public UILabel labelCount;

	/// <summary>
	/// ownVideoIdStr is the id passed to every DalmebexGameSaveManager2 video call in this class.
	/// </summary>
	int ownVideoIdStr;

	int currentState;
	float timeCount;

	int currentSecondCount;

	int fuHuoCount;

	public GameObject bottomYesObj;
	public GameObject timeCountObj;
	/// <summary>
	/// Seconds of video cooldown shown in timeCountLabel; Update lowers it by one each tick.
	/// </summary>
	public int timeCountObjSecond;
	public UILabel timeCountLabel;
	public UILabel todayLabel;

	// Use this for initialization
	private void Awake () {
		Static = this;
		ownVideoIdStr = 5;
		gameObject.SetActive(false);
	}

	public void setFuHuoCount(int valueP)
	{
		fuHuoCount = valueP;
	}

	public int getFuHuoCount()
	{
		return fuHuoCount;
	}

	public void toBeginFuHuo()
	{
		MapMoveManager.Static.setIsMapMoving(false);
		GameStateManager.Static.toGameShowFuHuoUiState();
		gameObject.SetActive(true);
		currentSecondCount = FU_HUO_TIME;
		labelCount.text = string.Empty + currentSecondCount;
		gameNewSoundEffect.Static.toPlayLoseyy();
		timeCount = 0;
		currentState = STATE_COUNT;

		// timeCountLabel first gets the remaining daily views. toTypeCount then overwrites it with
		// the cooldown time when that branch runs.
		timeCountLabel.text = "今日剩余"+DalmebexGameSaveManager2.Static.getVideoTodayLeftCount(ownVideoIdStr) + "次";
		int secondCount = DalmebexGameSaveManager2.Static.getVideoOpenNeedSecond(ownVideoIdStr);
		// Example: 9 seconds left shows the yes button at once, while 30 seconds hides it and
		// shows a cooldown that Update counts down.
		if(secondCount<10)
		{
			toTypeOpen();
		}
        else
        {
			toTypeCount(secondCount);
		}
	}
	
	private void toTypeOpen()
	{
		bottomYesObj.SetActive(true);
		timeCountObj.SetActive(false);
	}
	
	private void toTypeCount(int second)
	{
		bottomYesObj.SetActive(false);
		timeCountObj.SetActive(true);
		
		timeCountObjSecond = second;
		string str = DalmebexGameSaveManager.Static.getTimeStr(second);
		timeCountLabel.text = str;
	}

	void Update()
	{
		if(currentState == STATE_COUNT)
		{
			timeCount += Time.deltaTime;
			if(timeCount >= 1)
			{
				timeCountObjSecond--;
				timeCountLabel.text = DalmebexGameSaveManager.Static.getTimeStr(timeCountObjSecond);
				timeCount = 0;
				currentSecondCount--;
				// The clamp keeps the shown value at 0 or above, so the equality test below still
				// fires.
				if( currentSecondCount  < 0)
				{
					currentSecondCount = 0;
				}
				labelCount.text = string.Empty + currentSecondCount;
				if(currentSecondCount == 0)
				{
					currentState = STATE_NULL;
					toTouchButtonNo();
				}
			}
		}
	}

	//购买复活成功
	public void toBuyFuHuoSucess()
	{
		// fuHuoCount is lowered here, but nothing in this class reads it to block a revive.
		fuHuoCount = fuHuoCount - 1;
		EnemyBulletCreator.Static.toClearAllBullet();
		gameObject.SetActive(false);
		
		//主角复活
		playerUiManager.Static.toFuHuo();
		playerManagerScript.Static.toFuHuo();
		
		//场景继续
		MapMoveManager.Static.setIsMapMoving(true);
		
		//游戏继续
		uiTimeLogic.Static.toFuHuo();
		gameNewSoundEffect.Static.toPlayFuHuo();


		DalmebexGameSaveManager2.Static.toAddOneDayVideoSeeCount(ownVideoIdStr);
		int cooltime = DalmebexGameSaveManager2.Static.getVideoCoolTime(ownVideoIdStr);
		// Records one view for today, then locks the video for its configured cool time, in that
		// order.
		DalmebexGameSaveManager2.Static.setVideoLock(ownVideoIdStr,cooltime);

		// Undoes the pause set in toTouchButtonYes.
		GameStateManager.Static.setIsGamePlaying(true);
	}

	//购买复活失败
	public void toBuyFuHuoFailed()
	{
		GameStateManager.Static.setIsGamePlaying(true);
		ShiBaiUi.Static.toBeginShow();
	}

	//点击购买
	public void toTouchButtonYes()
	{
		// Stopping the countdown first keeps Update from auto-failing while the ad plays.
		currentState = STATE_NULL;

		gameObject.SetActive(false);
		// The game is paused while the ad runs; both result methods set it back to playing.
		GameStateManager.Static.setIsGamePlaying(false);
		if(DalmebexADManager.Static.getIsForWindowsTest())
		{
			toBuyFuHuoSucess();
		}
        else
        {
			ADmanager.doShowAD(5);
		}
	}

	//点击不购买
	public void toTouchButtonNo()
	{
		currentState = STATE_NULL;

		gameObject.SetActive(false);
		ShiBaiUi.Static.toBeginShow();
	}
}
