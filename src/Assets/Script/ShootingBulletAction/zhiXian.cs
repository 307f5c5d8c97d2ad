using UnityEngine;

public class zhiXian:MonoBehaviour{
	
	 
	 public int valueTest;
	 
	 
	 /// <summary>
	 /// Writes valueTest; the field is public, so it can also be set directly.
	 /// </summary>
	 public void setValueTest(int a){
		 valueTest=a;
	 }
	 

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
