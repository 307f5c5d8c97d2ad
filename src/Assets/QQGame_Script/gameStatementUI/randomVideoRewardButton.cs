using UnityEngine;

public class randomVideoRewardButton : MonoBehaviour {

	public static randomVideoRewardButton Static;

	[System.Serializable]public enum RewardType
	{
		/// <summary>
		/// 金币
		/// </summary>
		TYPE_JIN_BI,
		/// <summary>
		/// 经验
		/// </summary>
		TYPE_JING_YAN,
		/// <summary>
		/// 强化石
		/// </summary>
		TYPE_QIANG_HUA_SHI,
		/// <summary>
		/// 钻石
		/// </summary>
		TYPE_ZUAN_SHI,
	}




	/// <summary>
	/// 自己绑定的视频的索引
	/// </summary>
	int ownVideoIdStr;

	/// <summary>
	/// 自己的类型
	/// </summary>
	RewardType ownType;

	/// <summary>
	/// 奖励的值
	/// </summary>
	float rewardValue = 0f;

	void Awake ()
	{
		// Set in Awake so the reference exists even though the object hides itself right after.
		Static = this;

		this.ownVideoIdStr = 8;
		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// 显示奖励按钮
	/// </summary>
	public void toShowGamePlayingRadnomVideoRewardButton()
	{
		// Stages below 4 never show the button; it stays hidden.
		if (DalmebexGameSaveManager.Static.getCurrentStage() < 4) {
			return;
		}
		this.gameObject.SetActive (true);
	}

	/// <summary>
	/// 点击显示随机宝箱
	/// </summary>
	public void toTouchRewardButton()
	{
		RandomBox.Static.toBeginShow ();
	}
}
