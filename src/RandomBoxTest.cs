using UnityEngine;

public class RandomBoxTest : MonoBehaviour 
{

	public int stage;




	public string str;



	// Use this for initialization
	void Start () 
	{

		// Tables are loaded at start so the test button has data.
		BoxDropManager.Static.loadBoxDropCsv();

		BoxDropEquipStarCreateManager.Static.loadEquipStarCsv();

	}
	
	// Update is called once per frame
	void Update () {
	
	}



	public void toTouchTestButton(){
		
		// The stage is set first, so the box is created for that stage.
		DalmebexGameSaveManager.Static.setCurrentPlayerStage(stage);

		RandomBoxCreator.Static.toCreateRandomBox(str);

	}
}
