using UnityEngine;

/// <summary>
/// Moves in a straight line at dir times moveSpeed units per second. It hides once activeFalseTime
/// seconds of play have passed.
/// </summary>
public class pkHeroBulletLogic : MonoBehaviour
{
	
	public Vector3 dir ;
	public float moveSpeed ;
	private float timeCount ;
	public float activeFalseTime ;
	
	 
	// Use this for initialization
	void Start ()
	{
	}

	/// <summary>
	/// 初始化子弹
	/// </summary>
	/// <param name="beginPosition">Begin position.</param>初始化位置
	/// <param name="dirP">Dir p.</param> 方向
	/// <param name="speedP">Speed p.</param> 速度
	public void toInit(Vector3 beginPosition , Vector3 dirP , float speedP)
	{
		// toInit resets the clock, so a reinitialised bullet gets its full activeFalseTime.
		this.transform.position = beginPosition;
		dir = dirP;
		moveSpeed = speedP;

		timeCount = 0f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!GameStateManager.Static.getIsGamePlaying ())
		{
			return ;
		}
		timeCount += Time.deltaTime;
		// dir is not normalised here, so its length scales the speed. A dir of length 2 moves
		// twice as fast.
		this.transform.position += dir * Time.deltaTime * moveSpeed;
		if (timeCount > activeFalseTime)
		{
			this.gameObject.SetActive(false);
		}
	}
}
