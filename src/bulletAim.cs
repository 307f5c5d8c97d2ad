using UnityEngine;

public class bulletAim : MonoBehaviour {

    private Transform gameA;
    private Transform gameB;

	// Use this for initialization
	void Start () {
        // Requires at least two children, because GetChild throws otherwise.
        gameA = this.transform.GetChild(0);
        gameB = this.transform.GetChild(1);
        
	}
	
	// Update is called once per frame
	void Update () {

        // Keeps the second child on the y = 0 plane under the first, with a fixed 90-degree x
        // rotation.
        gameB.position = new Vector3(gameA.position.x,0,gameA.position.z);
        gameB.rotation = Quaternion.Euler(90,0,0);
        
	}
}
