/*
 * Runs the level-start intro as a timed state machine and shows the in-level offer buttons.
 * toBeginShowGuanKaInfo shows the level banner and sets state A. Update then steps through four
 * timed states, but only while the game is playing: after 0.1 s the level info appears, 2 s later
 * it slides out, 0.1 s after that the banner shrinks away, and after 2 more seconds both are
 * hidden. setIsCanShowGuanKaAnimation can block the whole entry. The toTanLiBao methods pick which
 * pack panel to open from the results of getIsHeroLock.
 */
using UnityEngine;

public class guanKaAnimationLogic : MonoBehaviour {
	const int STATE_NULL = 0;
	const int STATE_A = 1;
	const int STATE_B = 2;
	const int STATE_C = 3;
	const int STATE_D = 4;
	const int STATE_E = 5;

	public static guanKaAnimationLogic Static;

	int currentState;
	float timeCount;

	/// <summary>
	/// When false, toBeginShowGuanKaInfo returns at once, so neither the banner nor the buttons
	/// appear.
	/// </summary>
	bool isCanShowGuanKaAnimation;

	/// <summary>
	/// True only until the first toBeginShowGuanKaInfo that gets past the guard. That call
	/// schedules tanLiBao and clears the flag, so the Invoke happens once per component lifetime.
	/// </summary>
	bool isTanLiBaoOpen;

	public void setIsCanShowGuanKaAnimation(bool isP)
	{
		isCanShowGuanKaAnimation = isP;
	}

	// Use this for initialization
	void Start () {
		Static = this;
		currentState = STATE_NULL;
		isCanShowGuanKaAnimation = true;
		// Both flags start true, so the first level intro plays and schedules tanLiBao.
		isTanLiBaoOpen = true;
	}
	
	// Update is called once per frame
	void Update () {

		if(!GameStateManager.Static.getIsGamePlaying()) {
			return;
		}
		switch(currentState)
		{
		case STATE_NULL:
			break;
		case STATE_A:
			timeCount -= Time.deltaTime;
			if(timeCount <= 0)
			{
                //可以显示下一个关卡的ui
                guanKaUiInfo.Static.toShowSelf();
                guanKaUiInfo.Static.toPlayAppear();
                // The info stays on screen for 2 seconds before its disappear tween.
                timeCount = 2f;

                currentState = STATE_B;
            }
			break;
		case STATE_B:
			timeCount -= Time.deltaTime;
			if(timeCount <= 0)
			{
				//可以小时下一个关卡的ui
				guanKaUiInfo.Static.toPlayDisAppear();
				timeCount = 0.1f;
				currentState = STATE_C;
			}
			break;
		case STATE_C:
			timeCount -= Time.deltaTime;
			if(timeCount <= 0)
			{
				guanKaUiShow.Static.toPlayDisAppear();
				// The banner's disappear tween gets 2 seconds before both UIs are switched off.
				timeCount = 2;
				currentState = STATE_D;
			}
			break;
		case STATE_D:
			timeCount -= Time.deltaTime;
			if(timeCount <= 0)
			{
				guanKaUiInfo.Static.toHideSelf();
				guanKaUiShow.Static.toHideSelf();
				// The machine returns to rest and waits for the next toBeginShowGuanKaInfo.
				currentState = STATE_NULL;
			}
			break;
		default:
			break;
		}
	}

	public void toBeginShowGuanKaInfo()
	{
		if(!isCanShowGuanKaAnimation) {
			return;
		}
		currentState = STATE_A;
		// The short 0.1 s delay lets the banner's appear tween start before the info slides in.
		timeCount = 0.1f;
		guanKaUiShow.Static.toShowSelf();
		guanKaUiShow.Static.toPlayAppear();


		//神装按钮显示
		shenZhuangButton.Static.toShowGamePlayingShenZhuangButton();

		// The random-reward video button appears only when that video option is open. The other
		// offer buttons are shown every time.
		if(DalmebexADManager.Static.getIsPlayingRandomBaoXiangVideoOpen())
		{
			randomVideoRewardButton.Static.toShowGamePlayingRadnomVideoRewardButton();
		}

		//变身礼包
		BianShenLiBaoButton.Static.toShowBianShenLiBaoButton();
		//特惠礼包
		TeHuiLiBaoButton.Static.toShowTeHuiLiBaoButton();
		//钻石礼包
		ZuanShiLiBaoButton.Static.toShowZuanShiLiBaoButton();

		if(isTanLiBaoOpen)
		{
			Invoke("tanLiBao",0.5f);
			isTanLiBaoOpen = false;
		}


	}

	void tanLiBao()
	{
	}

	bool getIsShouldTanLiBaoByQuDao()
	{
        return GameDateShare.getIsShowLibao();
	}

	public void toTanLiBao_BianShen()
	{
		// When getIsHeroLock(11) returns false, the diamond pack is shown instead.
		if(!DalmebexGameSaveManager.Static.getIsHeroLock(11))
		{
			toTanLiBao_ZuanShi();
		}
		else
		{
			// The current pack panel is hidden before the new one is shown, so only one pack is
			// open at a time.
			GameLiBaoPanel.Static.hiddenPanel();
			GameLiBaoPanel.Static.showPanel(gamePayManager.PAYID_libao_JStqh);
		}
	}
	
	public void toTanLiBao_TeHui()
	{
		// Both getIsHeroLock(15) and getIsHeroLock(12) must return true for this pack; if either
		// is false, the diamond pack is shown.
		if(!DalmebexGameSaveManager.Static.getIsHeroLock(15))
		{
			toTanLiBao_ZuanShi();
		}
        else
        {
			if(!DalmebexGameSaveManager.Static.getIsHeroLock(12))
			{
				toTanLiBao_ZuanShi();
			}
            else
            {
				GameLiBaoPanel.Static.hiddenPanel();
				GameLiBaoPanel.Static.showPanel(gamePayManager.PAYID_libao_JSbfl_hyh);
			}
			
		}
	}
	
	public void toTanLiBao_ZuanShi()
	{
		GameLiBaoPanel.Static.hiddenPanel();
		GameLiBaoPanel.Static.showPanel(gamePayManager.PAYID_libao_zuanshi);
	}
}
