/*
 * One row of the pickup notifier that GetInfoManagerTypeB drives. The show methods swap which
 * icon-and-label group is visible, setMovePosition stores a path, and toPlayAction replays the
 * row's fade and move tweens along that path. The roll methods interpolate y in the same way as
 * GetInfo.
 */
using UnityEngine;

public class GetInfoTypeB : MonoBehaviour {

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

	TweenAlpha alphaAction;
	TweenPosition positionAction;
	Vector3 movePositionBegin;
	Vector3 movePositionEnd;

	// Use this for initialization
	void Start () {
		// Takes the first TweenAlpha and the first TweenPosition on the object. Each must be
		// present, or indexing [0] throws.
		var a1 = this.gameObject.GetComponents<TweenAlpha> ();
		this.alphaAction = a1 [0];

		var a2 = this.gameObject.GetComponents<TweenPosition> ();
		this.positionAction = a2 [0];

		this.toHideAll ();
		bgSprite.enabled = false;
	}

	public void setMovePosition(Vector3 b, Vector3 e){
		this.movePositionBegin = b;
		this.movePositionEnd = e;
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
		// These show methods do not touch bgSprite, so it stays disabled from Start or toClear.
		this.toHideAll ();
		this.zhuangBei.SetActive (true);
		this.zhuangBeiStringLabel.text = str;
	}

	public void toShowJinBi( string str ){
		this.toHideAll ();
		this.jinBi.SetActive (true);
		this.jinBiStringLabel.text = str;
	}

	public void toShowQiangHuaShi( string str ){
		this.toHideAll ();
		this.qiangHuaShi.SetActive (true);
		this.qiangHuaShiStringLabel.text = str;
	}

	public void toShowJingYan( string str ){
		this.toHideAll ();
		this.jingYan.SetActive (true);
		this.jingYanStringLabel.text = str;
	}


	// 开始滚动
	public void toBeginRoll( float height ){
		beginHeight = this.transform.localPosition.y;
		targetHeight = beginHeight + height;
	}

	public void toMovePercent( float valueP ){
		float a = this.beginHeight + ( this.targetHeight - this.beginHeight ) * valueP;
		this.transform.localPosition = new Vector3 (0f,a,0f);
	}

	public void toPlayAction(){
		// Both tweens are rewound before playing, so a reused row restarts its animation.
		// setMovePosition has to be called first, because its endpoints are read here.
		this.alphaAction.ResetToBeginning ();
		this.alphaAction.Play ();

		this.positionAction.ResetToBeginning ();
		this.positionAction.from = this.movePositionBegin;
		this.positionAction.to = this.movePositionEnd;
		this.positionAction.Play ();
	}


}
