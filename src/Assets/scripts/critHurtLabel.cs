/*
 * A pooled critical-damage label. toAppear sets its text from the damage value, starts the first
 * scale tween and hides the object one second later. toAnimation1End starts the second scale
 * tween, and toAnimation2End schedules a hide after 0.2 seconds. If the camera script does not
 * allow damage labels, the object hides at once.
 */
using UnityEngine;

public class critHurtLabel : MonoBehaviour {
    private TweenScale appearAnimation1;
    private TweenScale appearAnimation2;
    private UILabel ownLabel;
	// Use this for initialization
	void Start () {
        ownLabel = gameObject.GetComponent<UILabel>();
        TweenScale[] tw = gameObject.GetComponents<TweenScale>();
        appearAnimation1 = tw[0];
        appearAnimation2 = tw[1];
        // Pooled copies start inactive; the manager turns one on before sending toAppear.
        gameObject.SetActive(false);
	}
	
    public void toAppear(float value)
    {
        if (!camerFollowScript.Static.getIsCanCreateHurtLabel())
        {
            toHideSelf();
            return;
        }
        // The value is formatted with the same helper as coin amounts.
        ownLabel.text = GameValueTools.Static.getCoinLabelString(value);
        appearAnimation1.ResetToBeginning();
        appearAnimation1.Play();
        Invoke("toHideSelf", 1.0f);
    }

    public void toAnimation1End()
    {
        appearAnimation2.ResetToBeginning();
        appearAnimation2.Play();
    }

    public void toAnimation2End()
    {
        Invoke("toHideSelf", 0.2f);
    }


    private void toHideSelf()
    {
        gameObject.SetActive(false);
    }
}
