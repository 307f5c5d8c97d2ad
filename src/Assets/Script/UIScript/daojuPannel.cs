/*
 * Switches an item panel between two scroll lists found by name at start, and loads the battle
 * scene on request.
 */
using UnityEngine;

public class daojuPannel : MonoBehaviour {

	GameObject daojuScollPannel;
	GameObject suipianScollPannel;
	
	// Use this for initialization
	void Start () {
		
		// GameObject.Find matches only active objects, so both panels must be active when Start
		// runs or the fields stay null.
		daojuScollPannel=GameObject.Find("daojuScollPanel");
		suipianScollPannel=GameObject.Find("suipianScollPanel");
		print("daojuScollPannel "+daojuScollPannel);

		NGUITools.SetActive(suipianScollPannel, false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The two handlers always show one list and hide the other.
	/// </summary>
	public void daojuButtonClick()
	{
		NGUITools.SetActive(daojuScollPannel, true);
		NGUITools.SetActive(suipianScollPannel, false);

	}

	public void suipianButtonClick()
	{
		NGUITools.SetActive(daojuScollPannel, false);
		NGUITools.SetActive(suipianScollPannel, true);

		
	}


	public void zhandouButtonClick()
	{
		print("mainMenuSetting zhandouButtonClick() ");
		
		Application.LoadLevelAsync("zhuzhuXiaDemo");
	}





}
