/*
 * Plays the sequence that follows a cleared level as a timed state machine. Update advances it
 * only while the game is playing, so pausing also pauses the timeline. The public entry
 * toBeginShowGamePassInfo starts at state D, which fades out the black background. One second
 * later state E hides the background and the win popup and asks the enemy creator to begin the
 * next level. The machine then rests in STATE_NULL.
 */
using UnityEngine;

public class gamePassAnimationLogic : MonoBehaviour {
	const int STATE_NULL = 0;
	const int STATE_A = 1;
	const int STATE_B = 2;
	const int STATE_C = 3;
	const int STATE_D = 4;
	const int STATE_E = 5;

	public static gamePassAnimationLogic Static;

	int currentState;
	/// <summary>
	/// Seconds left in the current state; it counts down by the frame time.
	/// </summary>
	float timeCount;

	void Start () {
		Static = this;
		currentState = STATE_NULL;
	}

	// Update is called once per frame
	void Update () {

		if(!GameStateManager.Static.getIsGamePlaying()) {
			return;
		}
		switch(currentState)
		{
		case STATE_A:
			timeCount -= Time.deltaTime;
			if(timeCount <= 0)
			{
				toStateB();
			}
			break;
		case STATE_B:
			timeCount -= Time.deltaTime;
			if(timeCount <= 0)
			{
				toStateC();
			}
			break;
		case STATE_C:
			timeCount -= Time.deltaTime;
			if(timeCount <= 0)
			{
				//弹出层消失了
				toStateD();
			}
			break;
		case STATE_D:
			timeCount -= Time.deltaTime;
			if(timeCount <= 0)
			{
				toStateE();
				// Overrides the STATE_E set inside toStateE, so the machine stops here and Update
				// does nothing until the next entry call.
				currentState = STATE_NULL;
			}
			break;
		default:
			break;
		}
	}

	void toStateB()
	{
		currentState = STATE_B;
		// Keeps the win popup fully shown for one second before the fade-out starts.
		timeCount = 1f;

		//WIN弹层动画
		gamePassUiInfo.Static.toShowSelf();
		gamePassUiInfo.Static.toPlayAppear();

		GameBgMusicManager.Static.toStopBossBgMusic();
		GameBgMusicManager.Static.toStopBgMusicNormal();
		GameBgMusicManager.Static.toPlayWinBgMusic();

	}

	void toStateC()
	{
		currentState = STATE_C;
		// Gives the popup's fade-out half a second before the black background fades.
		timeCount = 0.5f;

		//WIN弹层动画消失
		gamePassUiInfo.Static.toPlayDisAppear();
	}

	void toStateD()
	{
		currentState = STATE_D;
		timeCount = 1f;
		//黑色背景渐消失
		blackBgUiInfo.Static.toPlayDisAppear();
	}

	void toStateE()
	{
		currentState = STATE_E;
		
		//黑色背景渐消失动画停止
		blackBgUiInfo.Static.toHideSelf();
		//弹层消失
		gamePassUiInfo.Static.toHideSelf();
		//生成下一个关卡的敌人
		GameEnemyCreate.Static.toStateBeginPass();
	}

	public void toBeginShowGamePassInfo()
	{
		toStateD();
	}

}
