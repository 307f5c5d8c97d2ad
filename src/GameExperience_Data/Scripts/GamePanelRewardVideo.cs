/*
 * Popup that offers a reward for watching a video. Awake registers the single instance and hides
 * it, and toOpen fills it in and shows it. Either button hides it again, and the watch button also
 * requests an ad through ADmanager.
 */
using UnityEngine;

public class GamePanelRewardVideo : MonoBehaviour {

	public static GamePanelRewardVideo Static;

	public UISprite spriteType;
	public UILabel labelValue;
	float rewardValue;
	randomVideoRewardButton.RewardType rewardType;

	// Use this for initialization
	void Awake () {
		Static = this;
		this.gameObject.SetActive( false );
	}

	/// <summary>
	/// Stores the type and the amount, then formats the amount with GameValueTools for the label. A
	/// type outside the four checked here keeps whichever sprite was shown last.
	/// </summary>
	public void toOpen( randomVideoRewardButton.RewardType type , float valueP ){
		this.gameObject.SetActive (true);
		rewardType = type;
		rewardValue = valueP;
		this.labelValue.text = GameValueTools.Static.getCoinLabelString (valueP);


		if (type == randomVideoRewardButton.RewardType.TYPE_JING_YAN) {
			spriteType.spriteName = "jingYan";
		} else if (type == randomVideoRewardButton.RewardType.TYPE_JIN_BI) {
			spriteType.spriteName = "jinBi";
		} else if (type == randomVideoRewardButton.RewardType.TYPE_QIANG_HUA_SHI) {
			spriteType.spriteName = "qiangHuaShi";
		} else if (type == randomVideoRewardButton.RewardType.TYPE_ZUAN_SHI) {
			spriteType.spriteName = "zuanShi";
		}
	}

	public void toTouchButtonClose(){
		this.gameObject.SetActive (false);
	}

	public void toTouchButtonSeeVideo(){
		this.gameObject.SetActive (false);
		ADmanager.doShowAD (8);
	}



}
