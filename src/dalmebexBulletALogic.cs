using UnityEngine;

public class dalmebexBulletALogic : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Spins 720 degrees per second about x, independent of frame rate.
        this.transform.Rotate(new Vector3(-720 * Time.deltaTime,0,0));
        if (this.transform.position.z < 0)
        {
            Destroy(this.gameObject);
        }
	}
}
