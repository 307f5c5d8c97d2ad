/*
 * Switches between the main hero menu and battle. Showing the menu sets panelManager and
 * GameDateShare flags, activates GamePanelMain and mutes the background music and sounds; hiding
 * it reverses the panel state. The isTeachingFuHuoWaiting flag links the two: the first
 * main-button press during the tutorial sets it, and the next hide starts revival.
 */
using UnityEngine;

//主界面（英雄界面GamePanelMain）与战斗界面之间的切换
public class GameHcbManager : MonoBehaviour {
	public static GameHcbManager Static;

	//主界面是否显示着（开始时显示，与panelManager一致）
	private bool isHcbUiShow;

	//主按钮引导是在全队阵亡时弹出的，回到战斗后再进入复活流程
	private bool isTeachingFuHuoWaiting;

	void Awake () {
		Static = this;
		this.isHcbUiShow = true;
		this.isTeachingFuHuoWaiting = false;
	}

	//隐藏主界面，回到战斗
	public void toSetHcbUiHide(){
		this.isHcbUiShow = false;
		if(GamePanelMain.Static != null){
			GamePanelMain.Static.gameObject.SetActive(false);
		}
		panelManager.Static.setIsPanelShowHcb(false);

		// The flag is cleared before revival starts, so later hides do not start it again.
		if(this.isTeachingFuHuoWaiting){
			this.isTeachingFuHuoWaiting = false;
			fuHuo.Static.toBeginFuHuo();
		}
	}

	//显示主界面，GamePanelMain.Update根据GameDateShare的标识刷新并打开对应页面
	private void toSetHcbUiShow(){
		this.isHcbUiShow = true;
		panelManager.Static.setIsPanelShowHcb(true);
		GameDateShare.setIsToUIscene(true);
		GamePanelMain.Static.gameObject.SetActive(true);
		// Music and sound rates go to 0 while the menu is open. This method does not restore them.
		GameBgMusicManager.Static.setMusicRate(0f);
		GameBgMusicManager.Static.setSoundRate(0f);
	}

	//战斗中点击主按钮
	public void toTouchGamePlayingMainIcon(){
		if(!DalmebexGameSaveManager.Static.getIsFinishTeachingMainButton()){
			//主按钮引导：点击即完成
			DalmebexGameSaveManager.Static.setTeachingMainButtonFinish();
			mainMenuButton.Static.spineFinger.SetActive(false);
			spineMainButtonFinger.Static.toStopAnimation();
			teachSprite.Static.toClose();
			//主界面的新手引导（guideHand：升级、一键强化、一键换装、战斗）
			GameDateShare.setIsUIGuide(true);
			this.isTeachingFuHuoWaiting = true;
		}
		this.toSetHcbUiShow();
	}

	//神器：打开商城第2页
	public void toTouchShenQiIcon(){
		// The flag is set before the menu opens so that GamePanelMain sees it as soon as it
		// becomes active.
		GameDateShare.setIsToUIBuyShenZhuang(true);
		this.toSetHcbUiShow();
	}

	//熔炼：打开背包
	public void toTouchGamePlayingSmeltButton(){
		GameDateShare.setIsToUIronglian(true);
		this.toSetHcbUiShow();
	}

	//是否在战斗界面
	public bool getIsInGamePlaying(){
		// True only after a hide; it starts false because Awake marks the menu as shown.
		return !this.isHcbUiShow;
	}
}
