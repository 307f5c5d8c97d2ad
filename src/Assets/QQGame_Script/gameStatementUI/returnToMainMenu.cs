using UnityEngine;

public class returnToMainMenu : MonoBehaviour {

	public static returnToMainMenu Static;

	// Use this for initialization
	void Start () 
	{
		// Stays null until this object has been active once, since only Start sets it.
		Static = this;	
	}

	/// <summary>
	/// 设置是否显示
	/// </summary>
	/// <param name="isP">If set to <c>true</c> is p.</param>
	public void setIsShow(bool isP)
	{
		this.gameObject.SetActive (isP);
	}
}
