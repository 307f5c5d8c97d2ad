/*
 * Battle-scene button that picks its sprite once at start from an ad setting. It stays hidden
 * until toShowGamePlayingShenZhuangButton passes its stage, pack and open-flag checks, and a tap
 * sends the player either to ad slot 9 or to the shen-qi handler.
 */
using UnityEngine;

public class shenZhuangButton : MonoBehaviour {

	public static shenZhuangButton Static;

	bool isOpenButton;

	void Start () 
	{
		Static = this;
		UISprite sprite = this.gameObject.GetComponent<UISprite> ();
		if (DalmebexADManager.Static.getIsShenQiVideoOpen () == false) {
			sprite.spriteName = "shenQi2";
		}else{
			sprite.spriteName = "mfcz";	
		}
		this.gameObject.SetActive (false);
		this.isOpenButton = true;
	}

	/// <summary>
	/// 在战斗场景弹出这个接口
	/// </summary>
	public void toShowGamePlayingShenZhuangButton()
	{
		if (DalmebexGameSaveManager.Static.getCurrentStage() < 4) {
			return;
		}
		if (gamePayManager.IS_TEST_PACK) {
			return;
		}
		if (this.isOpenButton == false) {
			return;
		}
		this.gameObject.SetActive (true);
	}

	/// <summary>
	/// 在战斗场景隐藏掉
	/// </summary>
	public void toHideGamePlayingShenZhuangButton()
	{
		this.gameObject.SetActive (false);
	}

	public void toTouchShenZhuangButton()
	{
		// Ad slot 9 is shown while ads are on and its shown count has not passed the needed count;
		// otherwise the handler runs.
		if (ADmanager.getIsOpenAD () && ADmanager.getShowADtimes (9)  <= ADmanager.getADneedWatchNum (9)) 
		{
			ADviewUI.Static.show (9);
			return;
		}
		GameHcbManager.Static.toTouchShenQiIcon ();
	}

}
