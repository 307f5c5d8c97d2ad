using UnityEngine;


/// <summary>
/// Holds inspector values only; it has no behaviour of its own.
/// </summary>
public class GameMapControllerA : MonoBehaviour {

	//主角和摄像机
	public Transform cameraTransform;
	
	//盒子长度
	public float length;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
}
