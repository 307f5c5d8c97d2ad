/*
 * Hands its inspector-assigned sprite to UISprite's static cutOffRect on Start, so that sprite
 * becomes the clipping rectangle shared by all UISprites.
 */
using UnityEngine;

public class CutOffSprite : MonoBehaviour {

	public static CutOffSprite Static = null;
	public UISprite cutOffSprite;//裁剪矩形

	void Start () {

		Static = this;
		
		UISprite.cutOffRect = this.cutOffSprite;
	}
}
