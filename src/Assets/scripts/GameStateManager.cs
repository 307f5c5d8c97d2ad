/*
 * Holds the shared game state: whether play is running, which phase it is in, whether a boss fight
 * is on, and whether the first load is still going. Phases change only through the to... methods.
 * A boss fight survives a return to the normal phase, so toGamePlayingNormalState gives the boss
 * phase until a pass or toGameOverRestartEnd clears it. Game over stops play and, after the black
 * fade's length, asks gameLoadingScript to restart the stage.
 */
using UnityEngine;

//游戏状态管理：是否在游戏中（暂停开关）、当前状态（普通、boss、过关、复活界面、结束）、第一次加载
public class GameStateManager : MonoBehaviour {
	public static GameStateManager Static;

	//state.
	private const int STATE_NORMAL = 1;
	private const int STATE_BOSS = 2;
	private const int STATE_PASS = 3;
	private const int STATE_FUHUO_UI = 4;
	private const int STATE_OVER = 5;

	//读不到黑屏淡入时长时，gameover后等待多久重新开始
	private const float GAME_OVER_BLACK_TIME = 1.0f;

	private int currentState;

	//游戏是否进行中，为false时大部分Update不执行
	private bool isGamePlaying;

	//是否在挑战头目中（普通状态的切换不会清掉它，过关或gameover重来才清掉）
	private bool isBossFighting;

	//是否还在第一次加载中
	private bool isFirstBeginLoadingBegin;

	void Awake () {
		Static = this;
		this.currentState = STATE_NORMAL;
		this.isGamePlaying = false;
		this.isBossFighting = false;
		this.isFirstBeginLoadingBegin = true;
	}

	public bool getIsGamePlaying(){
		return this.isGamePlaying;
	}

	public void setIsGamePlaying(bool isP){
		this.isGamePlaying = isP;
	}

	//普通战斗状态（挑战头目中则保持boss状态）
	public void toGamePlayingNormalState(){
		if(this.isBossFighting){
			this.currentState = STATE_BOSS;
		}else{
			this.currentState = STATE_NORMAL;
		}
	}

	//boss出场
	public void toGameBoss(){
		this.isBossFighting = true;
		this.currentState = STATE_BOSS;
	}

	public bool getCurrentStateIsBossFighting(){
		return this.isBossFighting;
	}

	//挑战头目中，不可换阵
	public bool getIsCanChangeFormation(){
		return !this.isBossFighting;
	}

	//过关（游戏继续进行，掉落界面等需要Update）
	public void toGamePassState(){
		this.isBossFighting = false;
		this.currentState = STATE_PASS;
	}

	//复活界面（游戏继续进行，倒计时需要Update）
	public void toGameShowFuHuoUiState(){
		this.currentState = STATE_FUHUO_UI;
	}

	//gameover：停止游戏，黑屏淡入结束后本关重新开始
	public void toGameOverState(){
		this.currentState = STATE_OVER;
		this.isGamePlaying = false;
		// Cancelling first means a second game over before the fade ends restarts the wait instead
		// of queuing a second restart.
		CancelInvoke("toGameOverBlackEnd");
		Invoke("toGameOverBlackEnd", this.getGameOverBlackTime());
	}

	private float getGameOverBlackTime(){
		if(gameOverBlack.Static != null){
			TweenAlpha[] ats = gameOverBlack.Static.gameObject.GetComponents<TweenAlpha>();
			// Only the first TweenAlpha on the black screen counts: delay 0.2 plus duration 0.8
			// gives a 1.0 second wait, and a total of zero or less falls back to the constant.
			if(ats.Length > 0 && ats[0].delay + ats[0].duration > 0){
				return ats[0].delay + ats[0].duration;
			}
		}
		return GAME_OVER_BLACK_TIME;
	}

	private void toGameOverBlackEnd(){
		gameLoadingScript.Static.toGameOverRestart();
	}

	//gameover后重新开始完毕
	public void toGameOverRestartEnd(){
		this.isBossFighting = false;
		this.currentState = STATE_NORMAL;
	}

	public void toGameFirstBeginLoadingEnd(){
		this.isFirstBeginLoadingBegin = false;
	}

	public bool getIsFirstBeginLoadingBegin(){
		return this.isFirstBeginLoadingBegin;
	}

	//敌人子弹只在战斗中有效
	public bool judgeIsEnemyBulletCanEffect(){
		if(!this.isGamePlaying){
			return false;
		}
		// The pass, revive-screen and over phases all block enemy bullets, even while play is
		// running.
		return this.currentState == STATE_NORMAL || this.currentState == STATE_BOSS;
	}

	public void toSaveGame(){
		DalmebexGameSaveManager.Static.Save();
	}
}
