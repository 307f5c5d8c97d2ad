/*
 * Controls a panel with two buttons at children 1 and 2, sends their presses as strings to
 * GameUiPanelManager.Static, and lets the manager show, layer, lock or unlock it. The manager
 * calls toInitSelf, setPanelDepth and setIsShow by SendMessage right after it creates the panel,
 * so the button fields are filled before any collider method runs.
 */
using UnityEngine;

public class GameUiPanelLogicA : MonoBehaviour {
	
	public static GameUiPanelLogicA Static;
	public UIButton buttonA;
	public BoxCollider buttonColliderA;
	public UIButton buttonB;
	public BoxCollider buttonColliderB;
	// Use this for initialization
	void Start () {
		Static = this;
	}
	public void setIsShow(bool isP){
		gameObject.SetActive(isP);
	}
	public void toInitSelf(){
		// Children are found by index, with child 1 as button A and child 2 as button B, so
		// reordering the prefab's children breaks these lookups.
		buttonA = transform.GetChild(1).GetComponent<UIButton>();
		buttonColliderA = transform.GetChild(1).GetComponent<BoxCollider>();
		buttonB = transform.GetChild(2).GetComponent<UIButton>();
		buttonColliderB = transform.GetChild(2).GetComponent<BoxCollider>();
	}
	public void setPanelDepth(int valueP){
		UIPanel p = gameObject.GetComponent<UIPanel>();
		p.depth = valueP;
	}
	// Update is called once per frame
	void Update () {
	}
	public void toReceiveMessage( string str){
		Debug.LogWarning("GameUiPanelLogicA receiveMessage:"+str);
		// The manager's panel A handler does not match this reply, so the manager logs it as an
		// unknown message.
		GameUiPanelManager.Static.toReceiveMessagePanelA("shou dao");
	}
	public void toPressButtonStartGame(){
		GameUiPanelManager.Static.toReceiveMessagePanelA("pressButtonStartGame");
	}
	public void toPressButtonInfo(){
		GameUiPanelManager.Static.toReceiveMessagePanelA("pressButtonInfo");
	}
	public void toCloseAllCollider(){
		// Each button is reset to its normal look before its collider is turned off, so it is not
		// left drawn as pressed or hovered while it cannot be clicked.
		buttonA.SetState(UIButtonColor.State.Normal,true);
		buttonColliderA.enabled = false;
		buttonB.SetState(UIButtonColor.State.Normal,true);
		buttonColliderB.enabled = false;
	}
	public void toOpenAllCollider(){
		buttonA.SetState(UIButtonColor.State.Normal,true);
		buttonColliderA.enabled = true;
		buttonB.SetState(UIButtonColor.State.Normal,true);
		buttonColliderB.enabled = true;
	}
}
