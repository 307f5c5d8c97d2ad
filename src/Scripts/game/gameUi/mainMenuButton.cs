/*
 * Runs the main menu button during play. A red dot on it is refreshed from
 * UiSaveDateManager.checkCanUpdate once per second of playing time. setIsShow refuses to show the
 * button until the main-button tutorial is finished, while toForTeachingShow shows it anyway with
 * a pointing-finger animation. Two scale tweens make it grow and then shrink. Start reports the
 * button's position to GamePanelManager before it hides itself.
 */
using UnityEngine;

public class mainMenuButton : MonoBehaviour {
	public static mainMenuButton Static;

	public TweenScale bigAnimation;
	public TweenScale smallAnimation;

	public UISprite redPoint;
	/// <summary>
	/// Seconds since the last red-dot check; it resets at 1, so the check runs about once a second.
	/// </summary>
	public float redPointTimeCount;

	public GameObject spineFinger;

	void Start () 
	{
		Static = this;
		TweenScale[] ats = gameObject.GetComponents<TweenScale>();
		bigAnimation = ats[0];
		smallAnimation = ats[1];

		spineFinger.SetActive(false);
		gameObject.SetActive(false);
		redPointTimeCount = 0;
		redPoint.enabled = false;

		// The position is read in Start so it is reported while the button is still laid out in
		// the scene.
		GamePanelManager.Static.setMainMenuPosition(gameObject.transform.position);
	}

	void Update()
	{
		if(!GameStateManager.Static.getIsGamePlaying()) {
			return;
		}
		redPointTimeCount += Time.deltaTime;
		if(redPointTimeCount >= 1)
		{
			redPointTimeCount = 0;
			redPoint.enabled = UiSaveDateManager.Static.checkCanUpdate();
		}
	}

	public void toCheckRedPoint()
	{
		redPoint.enabled = UiSaveDateManager.Static.checkCanUpdate();
	}
	
	public void setIsShow(bool isP)
	{
		// Only showing is blocked before the tutorial ends; hiding always goes through.
		if(isP && !DalmebexGameSaveManager.Static.getIsFinishTeachingMainButton())
		{
			return;
		}
		gameObject.SetActive(isP);
	}

	public void toForTeachingShow()
	{
		gameObject.SetActive(true);
		spineFinger.SetActive(true);
		spineMainButtonFinger.Static.toBeginPlayAnimation();
		teachSprite.Static.toOpenC();
	}

	public void toPlayBigSmallAnimation()
	{
		bigAnimation.ResetToBeginning();
		bigAnimation.Play(true);
	}

	/// <summary>
	/// toPlayBigSmallAnimation only starts the grow tween, and this method starts the shrink tween
	/// after it.
	/// </summary>
	public void scaleBigAnimationEnd()
	{
		smallAnimation.ResetToBeginning();
		smallAnimation.Play(true);
	}
}
