/*
 * Drives one hero portrait card. Start finds its hp slider, anger slider and anger effect at child
 * indexes 1, 3 and 5, and setPlayerName picks the portrait sprite on child 0 and records a hero
 * id. playerUiManager creates these cards and updates them through SendMessage, and toTouchIcon
 * forwards a tap to playerManagerScript with the card's site.
 */
using UnityEngine;

public class playerUiLogic : MonoBehaviour {

	public UISlider hpSlider;

	public UISlider angerSlider;

	public GameObject angerEffect;

	/// <summary>
	/// 1代表中间位置，2代表左边位置，3代表右边位置
	/// </summary>
	public int playerSite = 0;
	/// <summary>
	/// Set only by setPlayerName; it stays 0 for unmatched names and for several of the matched
	/// ones.
	/// </summary>
	private int heroId;//获取UI图片顺便将英雄标识记录下

	void Start () 
	{
		
		// These lookups depend on the prefab's child order, and they overwrite whatever the public
		// fields held.
		this.hpSlider = this.transform.GetChild (1).GetComponent<UISlider> ();
		this.angerSlider = this.transform.GetChild (3).GetComponent<UISlider> ();
		this.angerEffect = this.transform.GetChild (5).gameObject;
	}

	/// <summary>
	/// 设置当前背包栏位
	/// </summary>
	/// <param name="siteP">Site p.</param>
	public void setPlayerSite(int siteP)
	{
		this.playerSite = siteP;
	}
	/// <summary>
	/// 获取当前背包栏位
	/// </summary>
	/// <returns>The player site.</returns>
	public int getPlayerSite()
	{
		return this.playerSite;
	}

	public int getHeroId()
	{
		return this.heroId;
	}

	/// <summary>
	/// 设置英雄的ui图片
	/// </summary>
	/// <param name="nameP">Name p.</param>
	public void setPlayerName(string nameP)
	{
		UISprite sprite = this.gameObject.transform.GetChild (0).GetComponent<UISprite> ();
		// A name that matches no branch leaves both the sprite and heroId unchanged.
		if (nameP.CompareTo ("hero01") == 0) {
			heroId = 1;
			sprite.spriteName = "ProfileImage_10005";
		}
		else if (nameP.CompareTo ("hero02") == 0) {
			heroId = 2;
			sprite.spriteName = "ProfileImage_10003";
		}
		else if (nameP.CompareTo ("hero03") == 0) {
			heroId = 0;
			sprite.spriteName = "ProfileImage_10001";
		}
		else if (nameP.CompareTo ("hero04") == 0) {
			heroId = 0;
			sprite.spriteName = "ProfileImage_10002";
		}
		else if (nameP.CompareTo ("hero05") == 0) {
			heroId = 5;
			sprite.spriteName = "ProfileImage_10004";
		}
		else if(nameP.CompareTo("hero11") == 0)
		{
			heroId = 11;
			sprite.spriteName = "ProfileImage_10006";
		}
		else if(nameP.CompareTo("hero12") == 0)
		{
			heroId = 12;
			sprite.spriteName = "ProfileImage_10008";
		}
		else if(nameP.CompareTo("hero13") == 0)
		{
			heroId = 0;
			sprite.spriteName = "ProfileImage_10009";
		}
		else if(nameP.CompareTo("hero14") == 0)
		{
			heroId = 0;
			sprite.spriteName = "ProfileImage_10010";
		}
		else if(nameP.CompareTo("hero15") == 0)
		{
			heroId = 15;
			sprite.spriteName = "ProfileImage_10007";
		}
	}

	void Update () 
	{
	
	}

	/// <summary>
	/// 设置角色头像血条的值
	/// </summary>
	public void toSetHpValue(float valueP)
	{
		if (this.hpSlider != null) {
			this.hpSlider.value = valueP;
		}
	}

	/// <summary>
	/// 设置角色头像怒气条的值
	/// </summary>
	/// <param name="valueP">Value p.</param>
	public void toSetAngerValue(float valueP)
	{
		if (this.angerSlider != null) {
			this.angerSlider.value = valueP;
		}
	}
	/// <summary>
	/// 获取当前角色头像怒气条的值
	/// </summary>
	/// <returns>The anger value.</returns>
	public float getAngerValue()
	{
		return this.angerSlider.value;
	}
	/// <summary>
	/// 设置当前角色怒气预警特效是否显示
	/// </summary>
	/// <param name="isP">If set to <c>true</c> is p.</param>
	public void toSetAngerEffectActive(bool isP)
	{
		// playerUiManager turns this on while the card's site is flagged as full of anger.
		this.angerEffect.SetActive (isP);
	}

	/// <summary>
	/// 触发这个角色的释放技能（如果怒气满的话）
	/// </summary>
	public void toTouchIcon()
	{
		// Taps are ignored unless panelManager reports that the gameplay panel is up with no hcb
		// or boss-drop panel over it.
		if (panelManager.Static.getIsCanTouchGamePlayingButton () == false) 
		{
			return;
		}
		playerManagerScript.Static.toPlayerSkill (this.playerSite);
	}
}
