/*
 * One row of the pickup ticker that GetInfoManager drives. The show methods display one of four
 * icon-and-label groups with the background, and toClear blanks the row. Calling toBeginRoll and
 * then toMovePercent slides the row up by a given height.
 */
using UnityEngine;

public class GetInfo : MonoBehaviour {

	public UISprite bgSprite;
	public GameObject zhuangBei;
	public GameObject jinBi;
	public GameObject qiangHuaShi;
	public GameObject jingYan;

	public UILabel zhuangBeiStringLabel;
	public UILabel jinBiStringLabel;
	public UILabel qiangHuaShiStringLabel;
	public UILabel jingYanStringLabel;

	float beginHeight;
	float targetHeight;

	// Use this for initialization
	void Start () {
		this.toHideAll ();
		bgSprite.enabled = false;
	}


	public void toClear(){
		this.toHideAll ();
		bgSprite.enabled = false;
	}

	public void toHideAll(){
		this.zhuangBei.SetActive (false);
		this.jinBi.SetActive (false);
		this.qiangHuaShi.SetActive (false);
		this.jingYan.SetActive (false);
	}

	public void toShowZhuangBei( string str ){
		// Hiding every group first leaves only the requested group visible, whatever was shown
		// before.
		this.toHideAll ();
		bgSprite.enabled = true;
		this.zhuangBei.SetActive (true);
		this.zhuangBeiStringLabel.text = str;
	}

	public void toShowJinBi( string str ){
		this.toHideAll ();
		bgSprite.enabled = true;
		this.jinBi.SetActive (true);
		this.jinBiStringLabel.text = str;
	}

	public void toShowQiangHuaShi( string str ){
		this.toHideAll ();
		bgSprite.enabled = true;
		this.qiangHuaShi.SetActive (true);
		this.qiangHuaShiStringLabel.text = str;
	}

	public void toShowJingYan( string str ){
		this.toHideAll ();
		bgSprite.enabled = true;
		this.jingYan.SetActive (true);
		this.jingYanStringLabel.text = str;
	}


	// 开始滚动
	public void toBeginRoll( float height ){
		// Records the current y as the start point. It must run before toMovePercent in each roll,
		// because the interpolation starts from it.
		beginHeight = this.transform.localPosition.y;
		targetHeight = beginHeight + height;
	}

	public void toMovePercent( float valueP ){
		// Linear interpolation, with x and z reset to 0. For example, begin -80, height 32 and
		// valueP 0.5 give -80 + 32 * 0.5 = -64.
		float a = this.beginHeight + ( this.targetHeight - this.beginHeight ) * valueP;
		this.transform.localPosition = new Vector3 (0f,a,0f);
	}


}
