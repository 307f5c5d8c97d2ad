/*
 * Shows a Spine tutorial hand that loops its "dianji" animation on track 0, and clears and hides
 * it on stop.
 */
using UnityEngine;
using Spine.Unity;


public class guideHand : MonoBehaviour {

    public static guideHand Static;
    public SkeletonAnimation animation;
	// Use this for initialization
	void Start () {
        // Static is set in Start, not Awake, so it stays null until this object's first frame.
        Static = this;
	}

    public void toBeginPlayAnimation()
    {
        this.animation.gameObject.SetActive(true);
        this.animation.AnimationState.AddAnimation(0, "dianji", true, 0f);
    }

    public void toStopAnimation()
    {
        this.animation.AnimationState.ClearTracks();
        this.animation.gameObject.SetActive(false);
    }
}
