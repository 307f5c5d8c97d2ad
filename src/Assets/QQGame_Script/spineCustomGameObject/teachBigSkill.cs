using UnityEngine;




public class teachBigSkill : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// 播放动画
	/// </summary>
	public void toBeginPlayAnimation()
	{
	}
}
