/*
 * Holds one shared hint background and three labels. Each toOpen call moves the background to that
 * label's preset local position and shows both, while toClose hides all four.
 */
using UnityEngine;

public class teachSprite : MonoBehaviour {

	public static teachSprite Static;

	public GameObject bgSprite;
	public GameObject aLabel;
	public GameObject bLabel;
	public GameObject cLabel;

	public Vector3 aVector;
	public Vector3 bVector;
	public Vector3 cVector;

	void Start () {
		Static = this;
	}

	/// <summary>
	/// Opening a label leaves any other label as it was, so call toClose first when switching
	/// between A, B and C.
	/// </summary>
	public void toOpenA ()
	{
		this.bgSprite.transform.localPosition = aVector;
		this.bgSprite.SetActive (true);
		this.aLabel.SetActive (true);
	}
	public void toOpenB ()
	{
		this.bgSprite.transform.localPosition = bVector;
		this.bgSprite.SetActive (true);
		this.bLabel.SetActive (true);
	}
	public void toOpenC ()
	{
		this.bgSprite.transform.localPosition = cVector;
		this.bgSprite.SetActive (true);
		this.cLabel.SetActive (true);
	}
	public void toClose()
	{
		this.bgSprite.SetActive (false);
		this.aLabel.SetActive (false);
		this.bLabel.SetActive (false);
		this.cLabel.SetActive (false);
	}
}
