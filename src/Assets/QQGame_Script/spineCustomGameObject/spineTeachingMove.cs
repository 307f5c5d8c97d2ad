/*
 * toBeginPlayTeachingAnimation waits one second, then opens teachSprite's A hint, shows this
 * object and its skeleton, and loops the animation clip. toStopTeachingAnimation clears the tracks
 * and hides both objects.
 */
using UnityEngine;

public class spineTeachingMove : MonoBehaviour {

	public static spineTeachingMove Static;

	public Spine.Unity.SkeletonAnimation animationTeaching;

	// Use this for initialization
	void Start () 
	{
		Static = this;
		this.gameObject.SetActive (false);
	}

	public void toBeginPlayTeachingAnimation()
	{
		this.Invoke ("toBeginAnimation", 1f);
	}

	public void toBeginAnimation()
	{
		teachSprite.Static.toOpenA ();
		this.gameObject.SetActive (true);
		this.animationTeaching.gameObject.SetActive (true);
		this.animationTeaching.AnimationState.AddAnimation (0, "animation", true, 0f);
	}

	public void toStopTeachingAnimation()
	{
		this.animationTeaching.AnimationState.ClearTracks();
		this.animationTeaching.gameObject.SetActive (false);
		this.gameObject.SetActive (false);
	}
}
