/*
 * Creates three UI panels from prefabs a moment after startup and routes the string messages they
 * send back. Each panel is set up by SendMessage in the order toInitSelf, setPanelDepth,
 * setIsShow; A starts shown, and B and C start hidden. A message from A starts the battle, one
 * from B returns to A, and one from C hides C and unlocks A.
 */
using UnityEngine;

public class GameUiPanelManager : MonoBehaviour {
	/// <summary>
	/// Panel A's depth is far above B's and C's, so in NGUI it draws on top of both.
	/// </summary>
	private const int PANEL_A_DEPTH = 10001;
	private const int PANEL_B_DEPTH = 2;
	private const int PANEL_C_DEPTH = 3;

	public static GameUiPanelManager Static;
	public GameObject uiPanelMouldA;
	public GameObject uiPanelMouldB;
	public GameObject uiPanelMouldC;

	private GameObject uiPanelA;
	private GameObject uiPanelB;
	private GameObject uiPanelC;

	// Use this for initialization
	void Start () {
		Static = this;
		Debug.Log("toFirst 1");
		// The panels are built only after this short delay, so uiPanelA to uiPanelC stay null
		// until then and any message routed earlier would throw.
		Invoke("firstInitGame",0.01f);
	}
	public void firstInitGame(){
		Debug.Log("toFirst");
		firstInitPanelA();
		firstInitPanelB();
		firstInitPanelC();
	}
	private void firstInitPanelA(){
		uiPanelA = Instantiate(uiPanelMouldA) as GameObject;
		uiPanelA.transform.parent = gameObject.transform;
		// SendMessage reaches each script on the panel's root object that has this method.
		// toInitSelf must come first because the collider methods use the button fields it fills.
		uiPanelA.SendMessage("toInitSelf");
		uiPanelA.SendMessage("setPanelDepth",PANEL_A_DEPTH);
		uiPanelA.SendMessage("setIsShow",true);
	}
	private void firstInitPanelB(){
		uiPanelB = Instantiate(uiPanelMouldB) as GameObject;
		uiPanelB.transform.parent = gameObject.transform;
		uiPanelB.SendMessage("toInitSelf");
		uiPanelB.SendMessage("setPanelDepth",PANEL_B_DEPTH);
		uiPanelB.SendMessage("setIsShow",false);

	}
	private void firstInitPanelC(){
		uiPanelC = Instantiate(uiPanelMouldC) as GameObject;
		uiPanelC.transform.parent = gameObject.transform;
		uiPanelC.SendMessage("toInitSelf");
		uiPanelC.SendMessage("setPanelDepth",PANEL_C_DEPTH);
		uiPanelC.SendMessage("setIsShow",false);
	}
	private void sendMessageTest(){
		uiPanelA.SendMessage("toReceiveMessage","aTest");
		uiPanelB.SendMessage("toReceiveMessage","bTest");
	}

	// Update is called once per frame
	void Update () {
	}
	public int getDepthPanelA(){
		return PANEL_A_DEPTH; 
	}
	public int getDepthPanelB(){
		return PANEL_B_DEPTH;
	}
	public int getDepthPanelC(){
		return PANEL_C_DEPTH;
	}
	/**
	 * get message from panelA
	 */
	public void toReceiveMessagePanelA(string str){
		if(judgeIsMessge("pressButtonStartGame",str)){
		 	// Panel A's buttons are locked and A is hidden before control passes to the battle
		 	// loader.
		 	uiPanelA.SendMessage("toCloseAllCollider");
			uiPanelA.SetActive(false);
			gameLoadingScript.Static.toTouchBeginBattle();
		}else if(judgeIsMessge("pressButtonInfo",str)){
		}else{
			Debug.LogError("this messge not found "+str);
		}
	}
	/**
	 * get message from panelB
	 */
	public void toReceiveMessagePanelB(string str){
		Debug.Log("receiveMessagePannelB "+str);
		if(judgeIsMessge("toPressButtonBack",str)){
			uiPanelB.SendMessage("toCloseAllCollider");
			uiPanelB.SetActive(false);
			uiPanelA.SetActive(true);
			uiPanelA.SendMessage("toOpenAllCollider");
		}else{
		}
	}
	public void toReceiveMessagePanelC(string str){
		Debug.Log("receiveMessagePannelC "+str);
		if(judgeIsMessge("disapear",str)){
			uiPanelC.SetActive(false);
			uiPanelA.SendMessage("toOpenAllCollider");
		}else{
			Debug.LogError("this messge not found "+str);
		}
	}
	/// <summary>
	/// string.CompareTo returns 0 only for equal strings under a culture-aware comparison. A null
	/// obj2 gives false, and a null obj1 throws.
	/// </summary>
	public bool judgeIsMessge(string obj1,string obj2){
		if(obj1.CompareTo(obj2)==0){
			return true;
		}else{
			return false;
		}
	}
	public void toTouchGamePlayingMainIcon()
	{
		// Brings panel A back with its buttons unlocked, then saves the game.
		uiPanelA.SetActive(true);
		uiPanelA.SendMessage("toOpenAllCollider");
		DalmebexGameSaveManager.Static.Save();
	}
}
