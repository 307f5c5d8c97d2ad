/*
 * Drives one reward slot on a drop board. Awake caches child widgets by fixed child order. One of
 * the toInit methods then fills the slot either as a currency amount or as an equipment piece, and
 * toPlayAnimation tweens it toward a target while scaling it. The four currency initializers
 * differ only in icon sprite and label format, and each hides all five stars. Equipment styling
 * (bottom, frame, star sprite and count, effect, name gradient) comes from GameEquipIconShowTools,
 * keyed by the equipment level.
 */
using UnityEngine;

/**
 * boss掉落
 * */
public class BossDropItem : MonoBehaviour {

	/// <summary>
	/// Although serialized, this is overwritten in Awake by the UISprite on the slot's own object.
	/// </summary>
	[SerializeField]
	private UISprite bottom;
	private UISprite icon;
	private UISprite frame;//边框
	private UILabel label;
	private UILabel equipNameLabel;//装备名字

	private TweenPosition tPosition;
	private TweenScale tScale;

	//星星
	private UISprite star1;
	private UISprite star2;
	private UISprite star3;
	private UISprite star4;
	private UISprite star5;

	private GameObject effectObj;//特效对象

	private void Awake(){
		this.bottom = this.gameObject.transform.GetComponent<UISprite>();
		// The hierarchy must keep this order: 0 icon, 1 frame, 2 amount label, 3 equipment name, 4
		// to 8 stars, 9 effect; reordering children breaks every lookup below.
		this.icon = this.gameObject.transform.GetChild(0).GetComponent<UISprite>();
		this.frame = this.gameObject.transform.GetChild(1).GetComponent<UISprite>();
		this.label = this.gameObject.transform.GetChild(2).GetComponent<UILabel>();
		this.equipNameLabel = this.gameObject.transform.GetChild(3).GetComponent<UILabel>();
		this.star1 = this.gameObject.transform.GetChild(4).GetComponent<UISprite>();
		this.star2 = this.gameObject.transform.GetChild(5).GetComponent<UISprite>();
		this.star3 = this.gameObject.transform.GetChild(6).GetComponent<UISprite>();
		this.star4 = this.gameObject.transform.GetChild(7).GetComponent<UISprite>();
		this.star5 = this.gameObject.transform.GetChild(8).GetComponent<UISprite>();
		this.effectObj = this.gameObject.transform.GetChild(9).gameObject;
		// The effect starts hidden; only toInitZhuangBei turns it on, depending on level.
		this.effectObj.SetActive (false);
		this.tPosition = this.gameObject.GetComponent<TweenPosition>();
		this.tScale = this.gameObject.GetComponent<TweenScale>();
	}

	/**开始播放动画*/
	public void toPlayAnimation(Vector3 position){
		// The effect is hidden before the fly-out, so the equipment glow does not travel with the
		// slot.
		this.effectObj.SetActive (false);
		// Both tweens are reset so the same slot can replay on every drop; the end point is
		// assigned after the reset, so each call gets its own target.
		this.tPosition.ResetToBeginning();
		this.tPosition.to = position;
		this.tPosition.Play(true);
		this.tScale.ResetToBeginning();
		this.tScale.Play(true);
	}

	/**初始化金币*/
	public void toInitJinBi(float valueP){
		this.bottom.spriteName = "b1";
		this.icon.spriteName = "jinBi";
		this.frame.spriteName = "b2";
		// Coins go through the shared coin formatter, while the other amounts are cast to int.
		this.label.text = GameValueTools.Static.getCoinLabelString (valueP);
		// Clearing the name and hiding the stars removes what an earlier equipment init left on
		// this reused slot.
		this.equipNameLabel.text = string.Empty;
		NGUITools.SetActive (this.star1.gameObject, false);
		NGUITools.SetActive (this.star2.gameObject, false);
		NGUITools.SetActive (this.star3.gameObject, false);
		NGUITools.SetActive (this.star4.gameObject, false);
		NGUITools.SetActive (this.star5.gameObject, false);
	}

	/**初始化钻石*/
	public void toInitZuanShi(float valueP){
		this.bottom.spriteName = "b1";
		this.icon.spriteName = "zuanShi";
		this.frame.spriteName = "b2";
		// The int cast truncates, so 12.9 diamonds shows as "12".
		this.label.text = string.Empty+(int)valueP;
		this.equipNameLabel.text = string.Empty;
		NGUITools.SetActive (this.star1.gameObject, false);
		NGUITools.SetActive (this.star2.gameObject, false);
		NGUITools.SetActive (this.star3.gameObject, false);
		NGUITools.SetActive (this.star4.gameObject, false);
		NGUITools.SetActive (this.star5.gameObject, false);
	}

	/**初始化强化石*/
	public void toInitQiangHuaShi(float valueP){
		this.bottom.spriteName = "b1";
		this.icon.spriteName = "qiangHuaShi";
		this.frame.spriteName = "b2";
		this.label.text = string.Empty+(int)valueP;
		this.equipNameLabel.text = string.Empty;
		NGUITools.SetActive (this.star1.gameObject, false);
		NGUITools.SetActive (this.star2.gameObject, false);
		NGUITools.SetActive (this.star3.gameObject, false);
		NGUITools.SetActive (this.star4.gameObject, false);
		NGUITools.SetActive (this.star5.gameObject, false);
	}

	/**初始化技能石*/
	public void toInitJiNengShi(float valueP){
		this.bottom.spriteName = "b1";
		this.icon.spriteName = "jiNengShi";
		this.frame.spriteName = "b2";
		this.label.text = string.Empty+(int)valueP;
		this.equipNameLabel.text = string.Empty;
		NGUITools.SetActive (this.star1.gameObject, false);
		NGUITools.SetActive (this.star2.gameObject, false);
		NGUITools.SetActive (this.star3.gameObject, false);
		NGUITools.SetActive (this.star4.gameObject, false);
		NGUITools.SetActive (this.star5.gameObject, false);
	}

	/**初始化装备*/
	public void toInitZhuangBei(string iconName,int star,string equipName){
		this.icon.spriteName = iconName;
		int level = star;
		// The level drives every visual. realStar is the visible star count and may be 0, which
		// toInitStar treats as five.
		int realStar = GameEquipIconShowTools.Static.getStarNumberByLevel(level);
		string starSpriteName = GameEquipIconShowTools.Static.getStarNameByLevel(level);
		this.effectObj.SetActive (GameEquipIconShowTools.Static.getIsHaveEffectByLevel(level));
		this.bottom.spriteName = GameEquipIconShowTools.Static.getBottomNameByLevel(level);
		this.frame.spriteName = GameEquipIconShowTools.Static.getFrameNameByLevel(level);
		this.label.text = string.Empty;
		this.equipNameLabel.text = equipName;
		// Top and bottom use the same colour, so the name shows as a flat tint rather than a
		// gradient.
		this.equipNameLabel.gradientTop = GameEquipIconShowTools.Static.getLabelColorByLevel(level);
		this.equipNameLabel.gradientBottom = GameEquipIconShowTools.Static.getLabelColorByLevel(level);

		toInitStar(realStar,starSpriteName);
	}

	/**初始化星星*/
	private void toInitStar(int star,string nameP){
		// A count of 0 lights all five stars instead of none.
		if (star == 0) {
			star = 5;
		}
		// All five stars share one sprite name; the switch below only decides which ones are
		// visible.
		this.star1.spriteName = nameP;
		this.star2.spriteName = nameP;
		this.star3.spriteName = nameP;
		this.star4.spriteName = nameP;
		this.star5.spriteName = nameP;
		// Counts outside 1 to 5 match no case and leave star visibility as it already was.
		switch(star){
		case 1:
			NGUITools.SetActive(this.star1.gameObject,true);
			NGUITools.SetActive(this.star2.gameObject,false);
			NGUITools.SetActive(this.star3.gameObject,false);
			NGUITools.SetActive(this.star4.gameObject,false);
			NGUITools.SetActive(this.star5.gameObject,false);
			break;
		case 2:
			NGUITools.SetActive(this.star1.gameObject,true);
			NGUITools.SetActive(this.star2.gameObject,true);
			NGUITools.SetActive(this.star3.gameObject,false);
			NGUITools.SetActive(this.star4.gameObject,false);
			NGUITools.SetActive(this.star5.gameObject,false);
			break;
		case 3:
			NGUITools.SetActive(this.star1.gameObject,true);
			NGUITools.SetActive(this.star2.gameObject,true);
			NGUITools.SetActive(this.star3.gameObject,true);
			NGUITools.SetActive(this.star4.gameObject,false);
			NGUITools.SetActive(this.star5.gameObject,false);
			break;
		case 4:
			NGUITools.SetActive(this.star1.gameObject,true);
			NGUITools.SetActive(this.star2.gameObject,true);
			NGUITools.SetActive(this.star3.gameObject,true);
			NGUITools.SetActive(this.star4.gameObject,true);
			NGUITools.SetActive(this.star5.gameObject,false);
			break;
		case 5:
			NGUITools.SetActive(this.star1.gameObject,true);
			NGUITools.SetActive(this.star2.gameObject,true);
			NGUITools.SetActive(this.star3.gameObject,true);
			NGUITools.SetActive(this.star4.gameObject,true);
			NGUITools.SetActive(this.star5.gameObject,true);
			break;
		}
	}

	/**显示*/
	public void toShow(){
		this.gameObject.SetActive (true);
	}

	/**隐藏*/
	public void toHide(){
		this.gameObject.SetActive (false);
	}
}
