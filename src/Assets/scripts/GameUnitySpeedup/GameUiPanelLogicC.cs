/*
 * Drives a panel that slides in and out with two TweenPosition components on child 1, with its one
 * button at child 2. The button cannot be clicked until playApearAnimationEnd runs. Pressing it
 * locks the button again and plays the disappear tween. playDisApearAnimationEnd sends "disapear"
 * to GameUiPanelManager, which hides this panel and unlocks the first panel.
 */
using UnityEngine;

public class GameUiPanelLogicC : MonoBehaviour {
	
	public static GameUiPanelLogicC Static;
	public UIButton buttonA;
	public BoxCollider buttonColliderA;
	private TweenPosition appearAnimation;
	private TweenPosition disappearAnimation;
	// Use this for initialization
	void Start () {
		Static = this;
	}
	public void setIsShow(bool isP){
		gameObject.SetActive(isP);
	}
	public void toInitSelf(){
		buttonA = transform.GetChild(2).GetComponent<UIButton>();
		buttonColliderA = transform.GetChild(2).GetComponent<BoxCollider>();
		// The button starts unclickable and is unlocked by playApearAnimationEnd.
		buttonColliderA.enabled = false;
		// GetComponents returns the tweens in component order, so the first TweenPosition on child
		// 1 must be the appear tween and the second the disappear tween; fewer than two throws an
		// index error.
		TweenPosition[] anims = transform.GetChild(1).GetComponents<TweenPosition>();
		appearAnimation = anims[0];
		disappearAnimation = anims[1];
	}
	public void toAppear(){
		toPlayAppear();
	}
	public void toPlayAppear(){
		// Resetting first makes each call replay from the start, even if the tween already ran or
		// is partway through.
		appearAnimation.ResetToBeginning();
		appearAnimation.Play(true);
	}
	public void playApearAnimationEnd(){
		buttonColliderA.enabled = true;
		buttonA.SetState(UIButtonColor.State.Normal,true);
	}
	public void playDisApearAnimationEnd(){
		GameUiPanelManager.Static.toReceiveMessagePanelC("disapear");
	}
	public void toPlayDisAppear(){
		disappearAnimation.ResetToBeginning();
		disappearAnimation.Play(true);
	}
	public void setPanelDepth(int valueP){
		UIPanel p = gameObject.GetComponent<UIPanel>();
		p.depth = valueP;
	}
	// Update is called once per frame
	void Update () {
	}
	public void toReceiveMessage( string str){
		Debug.LogWarning("GameUiPanelLogicC receiveMessage:"+str);
		// The manager's panel C handler does not match this reply, so it is logged as an unknown
		// message.
		GameUiPanelManager.Static.toReceiveMessagePanelC("shou dao");
	}
	public void toPressButtonA(){
		// Locking the button first stops a second press from restarting the disappear tween.
		toCloseAllCollider();
		toPlayDisAppear();
	}
	public void toCloseAllCollider(){
		buttonA.SetState(UIButtonColor.State.Normal,true);
		buttonColliderA.enabled = false;
	}
	public void toOpenAllCollider(){
		buttonColliderA.enabled = true;
	}
}
