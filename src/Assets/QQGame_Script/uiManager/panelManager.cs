using UnityEngine;

public class panelManager : MonoBehaviour {

	public static panelManager Static;

	private bool isPanelShow_hcb;
	private bool isPanelShow_bossDropUi;
	private bool isPanelShow_gamePlaying;

	// Use this for initialization
	void Start () 
	{
		Static = this;
		// The hcb panel counts as shown at start, so gameplay buttons stay blocked until it is
		// cleared.
		isPanelShow_hcb = true;
		isPanelShow_bossDropUi = false;
		isPanelShow_gamePlaying = false;
	}

	public void setIsPanelShowHcb(bool isP)
	{
		isPanelShow_hcb = isP;
	}
	public void setIsPanelShowBossDropUi(bool isP)
	{
		isPanelShow_bossDropUi = isP;
	}
	public void setIsPanelShowGamePlaying(bool isP)
	{
		isPanelShow_gamePlaying = isP;
	}

	/// <summary>
	/// 当前是否可以触发gamePlaying界面中的按钮
	/// </summary>
	/// <returns><c>true</c>, if can touch game playing button was gotten, <c>false</c> otherwise.</returns>
	public bool getIsCanTouchGamePlayingButton()
	{
		// All three must hold: hcb hidden, boss drop hidden, gameplay shown.
		if (isPanelShow_hcb == true) {
			return false;
		}
		if (isPanelShow_bossDropUi == true) {
			return false;
		}
		return isPanelShow_gamePlaying;
	}
}
