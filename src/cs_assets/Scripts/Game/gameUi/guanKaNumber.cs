using UnityEngine;

public class guanKaNumber : MonoBehaviour {
	public static guanKaNumber Static;
	
	public UILabel numLabel;

	void Start () {
		Static = this;
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// numLabel must be assigned in the inspector, since Start does not look it up.
	/// </summary>
	public void setNumber(int valueP)
	{
		numLabel.text = string.Empty + valueP;
	}
}
