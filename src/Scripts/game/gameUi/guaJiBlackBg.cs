using UnityEngine;

public class guaJiBlackBg : MonoBehaviour {
	public static guaJiBlackBg Static;

	public GameObject blackObject;

	// Use this for initialization
	private void Awake () {
		Static = this;
		// blackObject must be assigned in the inspector, since Awake uses it at once.
		blackObject.SetActive(false);
	}

	public void toOpen()
	{
		blackObject.SetActive(true);
	}

	public void toClose()
	{
		blackObject.SetActive(false);
	}
}
