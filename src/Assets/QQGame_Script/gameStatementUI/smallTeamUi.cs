/*
 * Drives a progress slider for a small-team value and hides itself at start. toRefreshLabel reads
 * the current and total values from the save manager and sets the slider to their ratio, and
 * setIsShow toggles the whole object.
 */
using UnityEngine;

public class smallTeamUi : MonoBehaviour {

	public static smallTeamUi Static;

	UILabel smallTeamLabel;
	UILabel levelLabel;
	public UISlider smallTeamSlider;
	// Use this for initialization
	void Start () 
	{
		Static = this;
		smallTeamLabel = this.gameObject.GetComponent<UILabel>();
		levelLabel = this.gameObject.transform.GetChild(0).GetComponent<UILabel>();
		smallTeamLabel.text = string.Empty;
		levelLabel.text = string.Empty;
		this.gameObject.SetActive (false);
	}

	public void toRefreshLabel()
	{
		float currentValue = DalmebexGameSaveManager.Static.getSmallTeamCurrentValue();
		float totalValue = DalmebexGameSaveManager.Static.getSmallTeamTotalValue();
		// For example, current 3 and total 12 give 0.25.
		this.smallTeamSlider.value = currentValue / totalValue;
	}

	/// <summary>
	/// 设置是否显示
	/// </summary>
	/// <param name="isP">If set to <c>true</c> is p.</param>
	public void setIsShow(bool isP)
	{
		this.gameObject.SetActive (isP);
	}
}
