/*
 * Plays a looping dianji Spine animation on a skeleton that starts hidden; the skeleton is
 * revealed 0.1 seconds after the animation is queued.
 */
using UnityEngine;

public class spineMainButtonFinger : MonoBehaviour {

	public static spineMainButtonFinger Static;

	public Spine.Unity.SkeletonAnimation animation;

	// Use this for initialization
	void Start () 
	{
		Static = this;
		this.animation.gameObject.SetActive (false);
	}

	public void toBeginPlayAnimation()
	{
		this.animation.AnimationState.AddAnimation (0, "dianji", true, 0f);
		// Invoke calls setActiveTrue by name, so renaming that method breaks the delayed reveal.
		this.Invoke ("setActiveTrue", 0.1f);
	}

	public void setActiveTrue()
	{
		this.animation.gameObject.SetActive (true);
	}

	public void toStopAnimation()
	{
		this.animation.AnimationState.ClearTracks();
		this.animation.gameObject.SetActive (false);
	}
}
