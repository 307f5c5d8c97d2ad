/*
 * Logs the vector DalmebexMathTools.getPositionOffset returns for a fixed offset and three fixed
 * numbers, one second after the scene starts.
 */
using UnityEngine;

public class mathTest : MonoBehaviour {


	public	GameObject	gameObjectA;


	void Start () {
	
		Invoke("test", 1f);
	}

    void test()
    {
    	Vector3 result = DalmebexMathTools.Static.getPositionOffset(new Vector3(-0.5f,2f,1f), 10f,20f,30f);

    	Debug.Log("x : " + result.x  + " y : " + result.y + " z : " + result.z);
    }


	void Update () {
	
	}
}
