/*
 * Per-hero list entry that stores its index and a changed flag for other code, exposes its lock
 * sprite, and can restart the entrance animation.
 */
using UnityEngine;

public class heroItem : MonoBehaviour {
	public int curIndex;

	public UISprite 	lockSprite;
	public Animator playerAnimator;
	int ani_chuchangState = Animator.StringToHash ("chuChang");
	private bool hasChange;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setCurIndex(int index) {
		curIndex = index;
	}

	public int getCurIndex() {
		return curIndex;
	}

	public bool getChanged() {
		return hasChange;
	}

	public void setChanged(bool isC) {
		hasChange = isC;
	}

	public UISprite getLockImg() {
		return  lockSprite;
	}
	public void toActionChuchang(){
		if (playerAnimator == null) {
			return ;
		}
		// Plays the cached state hash on layer 0 from normalized time 0, so the entrance animation
		// restarts even if it is already running.
		playerAnimator.Play(ani_chuchangState,0,0);

	}
}
