using UnityEngine;

public class zhanliLabel : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Removes the label 1.5 s after it appears.
		Invoke ("DestroyLabel",1.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void DestroyLabel(){
		Destroy (gameObject);
	}
}
