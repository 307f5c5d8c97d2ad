using UnityEngine;


/// <summary>
/// 子弹旋转
/// </summary>
public class bulletRotate : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// 360 degrees per second about local X: one full turn per second, regardless of frame
		// rate.
		transform.Rotate (new Vector3 (360*Time.deltaTime, 0, 0));
	}
}
