/*
 * Keeps an effect pinned at a fixed offset from a followed transform and hides it after two
 * seconds of play time counted from toInit. The clock and the follow both stop while the game is
 * not in play.
 */
using UnityEngine;

public class pkEffectHero05FireLogic : MonoBehaviour
{

	float timeCount;
	
	private Transform followTransform;//跟随对象
	private Vector3 offsetPosition;//与玩家的相对位置关系

	// Use this for initialization
	void Start ()
	{
		timeCount = 0;
	}
	
	public void toInit(Transform obj , Vector3 pos , Quaternion qua)
	{
		followTransform = obj ;
		offsetPosition = pos ;
		this.gameObject.transform.position = obj.position + pos ;
		this.gameObject.transform.rotation = qua ;

		timeCount = 0;
	}


	// Update is called once per frame
	void Update ()
	{
		if (!GameStateManager.Static.getIsGamePlaying ())
		{
			return ;
		}
		// A destroyed or never-set target hides the effect at once, before its position is read.
		if (followTransform == null)
		{
			this.gameObject.SetActive(false);
			return ;
		}

		this.transform.position = followTransform.position + offsetPosition;
		
		timeCount += Time.deltaTime ;
		if (timeCount >= 2)
		{
			this.gameObject.SetActive(false);
		}
	}
}
