/*
 * Controls a panel whose one back button is child 1; pressing it asks GameUiPanelManager to hide
 * this panel, show the first panel and unlock its buttons.
 */
using UnityEngine;

public class GameUiPanelLogicB : MonoBehaviour {
	
	public static GameUiPanelLogicB Static;
	public UIButton buttonA;
	public BoxCollider buttonColliderA;
	// Use this for initialization
	void Start () {
		Static = this;
	}
	public void toInitSelf(){
		buttonA = transform.GetChild(1).GetComponent<UIButton>();
		buttonColliderA = transform.GetChild(1).GetComponent<BoxCollider>();
	}
	public void setIsShow(bool isP){
		gameObject.SetActive(isP);
	}
	public void setPanelDepth(int valueP){
		UIPanel p = gameObject.GetComponent<UIPanel>();
		p.depth = valueP;
	}
	// Update is called once per frame
	void Update () {
	}
	public void toCloseAllCollider(){
		buttonA.SetState(UIButtonColor.State.Normal,true);
		buttonColliderA.enabled = false;
	}
	public void toOpenAllCollider(){
		// Unlike toCloseAllCollider, this turns the collider back on without resetting the
		// button's look.
		buttonColliderA.enabled = true;
	}
	public void toPressButtonA(){
		GameUiPanelManager.Static.toReceiveMessagePanelB("toPressButtonBack");
	}
	public void toReceiveMessage( string str){
		Debug.LogWarning("GameUiPanelLogicB receiveMessage:"+str);
		// The manager's panel B handler acts only on toPressButtonBack, so this reply only shows
		// up in its log.
		GameUiPanelManager.Static.toReceiveMessagePanelB(" ok ");
	}
}
