/*
 * Panel for a reward box that is unlocked by watching a video, with its cooldown kept in
 * DalmebexGameSaveManager2 under ownVideoIdStr. Opening it reads the remaining lock time and shows
 * either the claim button or a per-second countdown. A successful view records the view, starts a
 * new lock, builds the box through RandomBoxCreator and hides the panel.
 */
using UnityEngine;

/// <summary>
/// 领取宝箱界面对象
/// </summary>
public class RandomBox : MonoBehaviour {

	public static RandomBox Static;

	const int STATE_FREE = 1;
	const int STATE_COUNT = 2;


	int ownVideoIdStr;

	public GameObject buttonYes;
	public GameObject buttonNo;

	int currentState;

	int timeCountObjSecond;
	public UILabel timeCountLabel;


	float timeCount;

	// Use this for initialization
	void Awake () {
		Static = this;
		ownVideoIdStr = 8;
		this.gameObject.SetActive (false);
	}

	public void toBeginShow(){
		this.gameObject.SetActive (true);

		timeCount = 0;
		int second = DalmebexGameSaveManager2.Static.getVideoOpenNeedSecond(ownVideoIdStr);

		// Less than one second remaining counts as unlocked.
		if (second < 1) {
			this.toStateFree ();
		} else {
			this.toStateCount (second);
		}
	}

	void toStateFree(){
		currentState = STATE_FREE;
		buttonYes.SetActive (true);
		buttonNo.SetActive (false);
	}

	void toStateCount(int second){
		currentState = STATE_COUNT;
		buttonNo.SetActive (true);
		buttonYes.SetActive (false);
		timeCountObjSecond = second;
		string tsStr = DalmebexGameSaveManager.Static.getTimeStr(second);
		timeCountLabel.text = tsStr;
	}

	void Update(){
		if (currentState == STATE_COUNT) {
			timeCount += Time.deltaTime;
			// Counts down in whole seconds. From 3, the label reads 2, 1 and then 0, and at 0 the
			// claim button returns.
			if (timeCount >= 1) {
				timeCountObjSecond--;
				timeCountLabel.text = DalmebexGameSaveManager.Static.getTimeStr(timeCountObjSecond);

				timeCount = 0;
				if (timeCountObjSecond <= 0) {
					currentState = STATE_FREE;
					this.toStateFree ();
				}
			}
		}
	}

	public void toTouchButtonYes(){
		if (DalmebexADManager.Static.getIsForWindowsTest ()) {
			this.toSeeVideoSuccess ();
		} else {
			ADmanager.doShowAD (8);
		}
	}

	public void toTouchButtonClose(){
		this.gameObject.SetActive (false);
	}

	public void toSeeVideoSuccess(){
		DalmebexGameSaveManager2.Static.toAddOneDayVideoSeeCount (ownVideoIdStr);
		int time = DalmebexGameSaveManager2.Static.getVideoCoolTime (ownVideoIdStr);
		DalmebexGameSaveManager2.Static.setVideoLock (ownVideoIdStr, time);
		// The countdown is set while the panel is being hidden. Update does not run on an inactive
		// object, and toBeginShow reads the remaining time again on the next opening.
		this.toStateCount(time);

		RandomBoxCreator.Static.toCreateRandomBox ();

		this.gameObject.SetActive (false);
	}

	public void toSeeVideoFail(){

	}



}
