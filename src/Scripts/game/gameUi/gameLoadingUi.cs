/*
 * Shows or hides a loading progress bar and sets its slider value through a singleton.
 */
using UnityEngine;

public class gameLoadingUi : MonoBehaviour {

	public static gameLoadingUi Static;

	UISlider slider;

	void Start () {
		Static = this;
		slider = gameObject.GetComponent<UISlider>();
	}

	public void setIsShow(bool isP)
	{
		gameObject.SetActive(isP);
	}

	public void setPercent(float valueP)
	{
		slider.value = valueP;
	}
}
