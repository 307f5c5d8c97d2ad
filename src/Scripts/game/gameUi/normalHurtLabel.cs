/*
 * Shows one floating damage number. toAppear writes the value and starts the first scale tween,
 * and toAnimation1End chains the second. The label then hides itself, one second after toAppear or
 * 0.1 s after the second tween ends, whichever comes first.
 */
using UnityEngine;

public class normalHurtLabel : MonoBehaviour {
	UILabel ownLabel;
	TweenScale appearAnimation1;
	TweenScale appearAnimation2;
	// Use this for initialization
	void Start () {
		ownLabel = gameObject.GetComponent<UILabel>();

		TweenScale[] ts = gameObject.GetComponents<TweenScale>();

		appearAnimation1 = ts[0];

		appearAnimation2 = ts[1];

		gameObject.SetActive(false);
	}

	public void toAppear(float value)
	{

		//被弹反的情况下，不显示失血伤害
		if(!camerFollowScript.Static.getIsCanCreateHurtLabel()) {
			// When hurt labels are blocked, the pooled label that was just activated is turned off
			// again at once.
			toHideSelf();
			return;
		}

		ownLabel.text = GameValueTools.Static.getCoinLabelString(value);
		appearAnimation1.ResetToBeginning();
		appearAnimation1.Play();

		Invoke("toHideSelf",1f);
	}



	public void toAnimation1End()
	{
		appearAnimation2.ResetToBeginning();
		appearAnimation2.Play();
	}

	public void toAnimation2End()
	{
		Invoke("toHideSelf",0.1f);
	}

	void toHideSelf()
	{
		gameObject.SetActive(false);
	}
}
