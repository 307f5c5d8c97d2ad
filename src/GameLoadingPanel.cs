/*
 * Runs the start screen: Start wires the start, about and close buttons and shows a splash image,
 * which hiddenSplash removes three seconds later through Invoke. If getFirstIntoGame is true, the
 * buttons are hidden and the game starts automatically; either way the UC SDK, banner and
 * interstitial start shortly after. Do_PlayGame sets that flag, calls toBattle and deactivates the
 * panel.
 */
using UnityEngine;

public class GameLoadingPanel : MonoBehaviour {

	private UIButton _btnStart;
	private UIButton _btnAbout;
	private UIButton _btnClose;


	private GameObject _aboutWidget;

	#region 生命周期

	// Use this for initialization
	void Start () {

		_btnStart=this.gameObject.transform.Find("Panel/Btn_start").GetComponent<UIButton>();
		_btnAbout=this.gameObject.transform.Find("Panel/Btn_about").GetComponent<UIButton>();
		_btnClose=this.gameObject.transform.Find("Panel/aboutWidget/Btn_close").GetComponent<UIButton>();

		EventDelegate btnStart_delegate=new EventDelegate(delegate(){
			bt_startClick();
		});
		_btnStart.onClick.Add(btnStart_delegate);

		EventDelegate btnAbout_delegate=new EventDelegate(delegate(){
			Do_PanelShow_Alpha();
		});
		_btnAbout.onClick.Add(btnAbout_delegate);

		EventDelegate btnClose_delegate=new EventDelegate(delegate(){
			Do_PanelHidden_Alpha();
		});
		_btnClose.onClick.Add(btnClose_delegate);


		_aboutWidget=this.gameObject.transform.Find("Panel/aboutWidget").gameObject;
	

		// Runs last because hiddenSplash, invoked from here, uses the buttons found above.
		showSplash();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	#endregion

	public void hiddenSplash(){
		UISprite _splash=this.gameObject.transform.Find("Panel/logoInforImg").GetComponent<UISprite>();
		NGUITools.SetActive(_splash.gameObject,false);

		if(GameDateShare.getFirstIntoGame()){
			NGUITools.SetActive(_btnStart.gameObject,false);
			NGUITools.SetActive(_btnAbout.gameObject,false);
			// Invoke takes method names as strings, so renaming Do_PlayGame or Do_initUCsdk breaks
			// these calls without a compile error.
			Invoke("Do_PlayGame",0.03f);
		}
		Invoke ("Do_initUCsdk",0.02f);
	}

	//初始化UCsdk数据
	public void Do_initUCsdk()
	{
		UCsdkManager.initUCsdk();
		gamePayManager.showAndroidBanner ();
		gamePayManager.showAndroidChaPing (5);
	}

	//展示启动界面
	public void showSplash(){

		UISprite _splash=this.gameObject.transform.Find("Panel/logoInforImg").GetComponent<UISprite>();
		NGUITools.SetActive(_splash.gameObject,true);

		Invoke("hiddenSplash",3.0f);
	}

	//start按钮
	private void bt_startClick(){

		musicManager.Static.playButtonEffect();

		Do_PlayGame();

	}
	
	//进入游戏
	private void Do_PlayGame()
	{
		musicManager.Static.stopStartBgMusic();
		// Sets the flag that hiddenSplash checks, so a later hiddenSplash skips the buttons and
		// starts play directly.
		GameDateShare.setFirstIntoGame(true);

		UiSaveDateManager.Static.toBattle();

		this.gameObject.SetActive(false);
	
	}


	private void Do_PanelShow_Alpha(){

		UILabel _inforLabel=this.gameObject.transform.Find("Panel/aboutWidget/inforLabel").GetComponent<UILabel>();

		string fileName="gameInfor";
		// The EGAME channel reads EgameInfor text instead of gameInfor.
		if (GameDateShare.checkIsCurChanel (GameDateShare.CHANEL_EGAME)) {
			fileName="EgameInfor";
		}

		_inforLabel.text=dateTableManger.Static.getStringFronTXT(fileName);

		musicManager.Static.playButtonEffect();

		Debug.LogError("Do_PanelShow_Alpha..........................");
		TweenAlpha _alpha= _aboutWidget.GetComponent<TweenAlpha>();
		// Showing plays the tween in reverse and hiding plays it forward, so the tween must run
		// forward from visible to hidden.
		_alpha.PlayReverse();
	}

	private void Do_PanelHidden_Alpha(){

		musicManager.Static.playButtonEffect();
		Debug.LogError("Do_PanelHidden_Alpha..........................");
		TweenAlpha _alpha= _aboutWidget.GetComponent<TweenAlpha>();
		_alpha.PlayForward();
	}


}
