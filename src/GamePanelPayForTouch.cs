/*
 * Keeps a static handle to a popup that hides itself on Start and is otherwise shown or hidden
 * only by toggling its own game object.
 */
using UnityEngine;

/**
 * 点击付费弹窗
 * */
public class GamePanelPayForTouch : MonoBehaviour {
	
	public static GamePanelPayForTouch Static = null;

	void Start () {
		Static = this;
		//隐藏
		toHideTouch ();
	}


	
	/**
	 * 隐藏窗口
	 * */
	public void toHideTouch(){
		this.gameObject.SetActive (false);
	}
	
	/**
	 * 打开触屏
	 * */
	public void toOpenTouch(){
		this.gameObject.SetActive (true);
	}
}
