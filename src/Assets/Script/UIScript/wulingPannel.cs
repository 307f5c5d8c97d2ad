using UnityEngine;

public class wulingPannel : MonoBehaviour {
	
	
	
	
	
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	public void zhandouButtonClick()
	{
		print("mainMenuSetting zhandouButtonClick() ");
		
		// Loads the battle scene by name asynchronously. The scene must be in the build settings.
		Application.LoadLevelAsync("zhuzhuXiaDemo");
	}
	
	

}
