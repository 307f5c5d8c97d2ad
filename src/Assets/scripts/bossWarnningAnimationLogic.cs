/*
 * Runs the timed boss entrance, started by toBeginShowbossWarningInfo. That call switches the game
 * to the boss state and shows the black background, after which Update walks through states A to D
 * on countdown timers. B shows the warning effect and switches the music, C calls the warning's
 * disappear, and D fades out the background and starts the boss music. E hides the effects, spawns
 * the big boss and starts the boss time limit. The timers pause whenever the game is not playing.
 */
using UnityEngine;

public class bossWarnningAnimationLogic : MonoBehaviour {
    private const int STATE_NULL = 0;
    private const int STATE_A = 1;
    private const int STATE_B = 2;
    private const int STATE_C = 3;
    private const int STATE_D = 4;
    private const int STATE_E = 5;
    public static bossWarnningAnimationLogic Static;

    private int currentState;

    private float timeCount;
	// Use this for initialization
	void Start () {
        Static = this;
        currentState = STATE_NULL;
	    
	}
	
	// Update is called once per frame
	void Update () {
        if (GameStateManager.Static.getIsGamePlaying() == false)
        {
            return;
        }

        switch (currentState)
        {
            case STATE_A:
                timeCount -= Time.deltaTime;
                if (timeCount <= 0.0f)
                {
                    toStateB();
                }
                break;
            case STATE_B:
                timeCount -= Time.deltaTime;
                if (timeCount <= 0.0f)
                {
                    toStateC();
                }
                break;
            case STATE_C:
                timeCount -= Time.deltaTime;
                if (timeCount <= 0.0f)
                {
                    toStateD();
                }
                break;
            case STATE_D:
                timeCount -= Time.deltaTime;
                if (timeCount <= 0.0f)
                {
                    toStateE();
                    // E only runs its actions; the state goes straight back to NULL, so
                    // getIsCanBigSkill returns true again.
                    currentState = STATE_NULL;
                }
                break;
            default:
                break;
        }
	}

    /// <summary>
    /// True only outside the sequence: before it starts or after the boss has spawned.
    /// </summary>
    public bool getIsCanBigSkill()
    {
        if (currentState == STATE_NULL)
        {
            return true;
        }
        return false;
    }

    private void toStateB()
    {
        currentState = STATE_B;
        timeCount = 2.0f;

        bossWarningUiInfo.Static.toShowSelf();
        bossWarningUiInfo.Static.toPlayAppear();

        GameBgMusicManager.Static.toStopBgMusicNormal();
        GameBgMusicManager.Static.toPlayBossWarning();
    }

    private void toStateC()
    {
        currentState = STATE_C;
        timeCount = 0.5f;//0.5

        bossWarningUiInfo.Static.toPlayDisAppear();
    }

    private void toStateD()
    {
        currentState = STATE_D;
        timeCount = 1.0f;

        blackBgUiInfo.Static.toPlayDisAppear();

        GameBgMusicManager.Static.toPlayBossBgMusic();
    }

    private void toStateE()
    {
        currentState = STATE_E;

        blackBgUiInfo.Static.toHideSelf();
        bossWarningUiInfo.Static.toHideSelf();
        GameEnemyCreate.Static.toCreateBigBoss();
        // The boss countdown starts with the limit from GamePassManager, in seconds.
        uiTimeLogic.Static.toBeginShow(GamePassManager.Static.getBossTimeLimitSecond());
    }

    
    public void toBeginShowbossWarningInfo()
    {
        GameStateManager.Static.toGameBoss();
        currentState = STATE_A;
        // From start to boss spawn takes about 0.1 + 2.0 + 0.5 + 1.0 = 3.6 seconds of play time.
        timeCount = 0.1f;

        blackBgUiInfo.Static.toShowSelf();
        blackBgUiInfo.Static.toPlayAppear();

        
    }


}
