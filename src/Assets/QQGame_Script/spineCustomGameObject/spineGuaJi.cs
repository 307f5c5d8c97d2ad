/*
 * Shows the skeleton object and queues shengli once and then daiji looping on track 0; stopping
 * clears the tracks and hides the object again.
 */
using UnityEngine;

public class spineGuaJi : MonoBehaviour {

	public static spineGuaJi Static;

	public Spine.Unity.SkeletonAnimation animation;

	void Start () 
	{
		Static = this;
	}

	public void toBeginPlayAnimation()
	{
		this.animation.gameObject.SetActive (true);
		this.animation.AnimationState.AddAnimation (0, "shengli", false, 0f);
		this.animation.AnimationState.AddAnimation (0, "daiji", true, 0f);
	}
	public void toStopAnimation()
	{
		this.animation.AnimationState.ClearTracks();
		this.animation.gameObject.SetActive (false);
	}
}
