/*
 * Keeps a small enemy health bar at an offset from its parent, bent through the curved-world
 * offset, and hides its two child graphics when the value is empty or full.
 */
using UnityEngine;

public class smallEnemyHpLogic : MonoBehaviour {


	Transform hpTop;

	Transform hpBottom;

	UISlider slider;

	public Vector3 localPosition = new Vector3(0f,1.2f,0f);

	void Start () 
	{
		this.hpTop = this.gameObject.transform.GetChild (0);
		this.hpBottom = this.gameObject.transform.GetChild (1);
		this.slider = this.gameObject.GetComponent<UISlider> ();
	}

	void Update () 
	{
		if (GameStateManager.Static.getIsGamePlaying () == false) 
		{
			return;
		}
		this.transform.position = DalmebexCurvedWorldTools.Static.getOffsetVector3 (this.transform.parent.position + localPosition);
		// Rotation is reset every playing frame, so the bar stays upright whatever its parent
		// does.
		this.transform.rotation = Quaternion.Euler (Vector3.zero);
	}

	/// <summary>
	/// 设置值当值不符合要求的时候隐藏UI
	/// </summary>
	/// <param name="valueP">Value p.</param>
	public void setValue(float valueP)
	{
		// Only values strictly between 0 and 1 show the bar; 0 or 1 hide it, yet the slider still
		// stores the value.
		if (valueP > 0f && valueP < 1f) {
			this.hpTop.gameObject.SetActive (true);
			this.hpBottom.gameObject.SetActive (true);
			this.slider.value = valueP;
		} else {
			this.hpTop.gameObject.SetActive (false);
			this.hpBottom.gameObject.SetActive (false);
			this.slider.value = valueP;
		}
	}

	/// <summary>
	/// 设置血条的位置
	/// </summary>
	/// <param name="p">P.</param>
	public void setHpPosition(Vector3 p)
	{
		localPosition = p;
	}
}
