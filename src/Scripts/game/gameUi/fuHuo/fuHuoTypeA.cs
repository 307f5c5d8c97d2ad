/*
 * Runs the diamond-paid revive prompt. toBeginFuHuo freezes the map, shows the panel and starts a
 * five-second countdown that Update ticks once per second of real frame time. Update calls
 * toTouchButtonNo when the countdown reaches zero, and the player can also choose yes or no before
 * then. Paying with toTouchButtonYes deducts diamonds and calls toBuyFuHuoSucess, which spends one
 * revive, clears enemy bullets, revives the player and resumes the map and the level timer.
 * fuHuoCount starts at 3, and once it reaches 0 toBeginFuHuo skips the panel and goes straight to
 * the fail screen.
 */
using UnityEngine;

public class fuHuoTypeA : MonoBehaviour {
	const int FU_HUO_TIME = 5;

	const int STATE_NULL = 1;
	const int STATE_COUNT = 2;
	
	public static fuHuoTypeA Static;

	public UILabel labelCount;
	public UILabel fuHuoCountLabel;
	public UILabel fuHuoPriceLabel;

	/// <summary>
	/// Seconds left on the visible countdown, from FU_HUO_TIME down to 0.
	/// </summary>
	int currentSecondCount;

	int currentState;
	/// <summary>
	/// Time gathered toward the next whole second; it is reset to 0 on each tick, so time past one
	/// second in a frame is dropped.
	/// </summary>
	float timeCount;

	/// <summary>
	/// Revives left in this level. toResetFuHuoCount and setFuHuoCount overwrite it, and each
	/// successful purchase lowers it by one.
	/// </summary>
	int fuHuoCount;

	/// <summary>
	/// When true, Update returns early and the countdown freezes. toTouchButtonYes sets it in its
	/// shop branch so the prompt does not time out while the shop is open.
	/// </summary>
	public bool stopTime;

	// Use this for initialization
	private void Awake () {
		Static = this;
		fuHuoCount = 3;
		// The panel stays hidden until toBeginFuHuo activates it.
		gameObject.SetActive(false);
	}

	public void toResetFuHuoCount()
	{
		fuHuoCount = 3;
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
		// With no revives left, the prompt is skipped and the fail screen is shown at once.
		if (fuHuoCount <= 0)
		{
			toTouchButtonNo();
			return;
		}
		MapMoveManager.Static.setIsMapMoving(false);
		GameStateManager.Static.toGameShowFuHuoUiState();
		gameObject.SetActive(true);
		currentSecondCount = FU_HUO_TIME;

		fuHuoCountLabel.text = "本关还可复活" + fuHuoCount+"次";
		fuHuoPriceLabel.text = "仅需" + PriceManager.Static.getFuHuoZuanShi() + "钻石";
		labelCount.text = string.Empty + currentSecondCount;
		// The state is set last, after the labels are filled, so the first Update tick already
		// sees the full five seconds. Example: the label shows 5, then 4 after about one second,
		// and at 0 the panel hides and the fail screen opens.
		currentState = STATE_COUNT;
		timeCount = 0;
		gameNewSoundEffect.Static.toPlayLoseyy();
	}

	void Update()
	{
		if(stopTime) {
			return;
		}
		if(currentState == STATE_COUNT)
		{
			timeCount += Time.deltaTime;
			if(timeCount >= 1)
			{
				timeCount = 0;
				currentSecondCount--;
				labelCount.text = string.Empty + currentSecondCount;
				// The countdown only auto-fails at exactly zero. Each tick lowers it by one from a
				// fresh 5, so it lands on 0.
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
		fuHuoCount = fuHuoCount - 1;
		EnemyBulletCreator.Static.toClearAllBullet();
		// Deactivating the GameObject also stops Update, so the countdown halts without any change
		// to currentState.
		gameObject.SetActive(false);
		
		//主角复活
		playerUiManager.Static.toFuHuo();
		playerManagerScript.Static.toFuHuo();
		
		//场景继续
		MapMoveManager.Static.setIsMapMoving(true);
		
		//游戏继续
		uiTimeLogic.Static.toFuHuo();
		gameNewSoundEffect.Static.toPlayFuHuo();
	}

	//购买复活失败
	public void toBuyFuHuoFailed()
	{
		
	}

	//点击购买
	public void toTouchButtonYes()
	{
		//先判断钻石够不够
		int needZuanshi = PriceManager.Static.getFuHuoZuanShi();
		// Diamonds are stored as a float and compared with the integer price. Example: 50 diamonds
		// and a price of 20 saves 30 and revives the player.
		float totalDiamond = DalmebexGameSaveManager.Static.getTotalDiamond();
		if(totalDiamond>=needZuanshi)
		{
			//钻石够
			DalmebexGameSaveManager.Static.setTotalDiamond(totalDiamond-needZuanshi);
			toBuyFuHuoSucess();
		}
        else
        {
			//钻石不够
            if(GameDateShare.checkIsCurChanel(GameDateShare.CHANEL_UNICOM))
            {
				// In this channel the payment step is not sent to a pay SDK. The in-game shop is
				// opened and the countdown is frozen instead.
				Debug.LogError("购买，所以，这里，不用通知付费SDK，而是自行处理了");

				GameHcbManager.Static.toTouchGamePlayingMainIcon();
				GameShopPanel.Static.setShowByGmaeIn(true);
				GamePanelMain.Static.bt_shopClick();
				stopTime = true;
			}
            else
            {
				// In other channels a diamond pack panel is shown. The prompt stays open and keeps
				// counting down unless stopTime is set.
				GameLiBaoPanel.Static.showPanel(gamePayManager.PAYID_libao_zuanshi);
				GameLiBaoPanel.Static.setIsColseShowAD(true);
			}
			
		}
	}

	//点击不购买
	public void toTouchButtonNo()
	{
		gameObject.SetActive(false);
		ShiBaiUi.Static.toBeginShow();
	}
}
