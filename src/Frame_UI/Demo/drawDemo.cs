/*
 * Fills the screen each GUI pass with the texture, turning a pixel source rectangle into the
 * bottom-up, 0-to-1 coordinates GUI.DrawTextureWithTexCoords uses.
 */
using UnityEngine;

public class drawDemo : MonoBehaviour {

	public Texture tex;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	
	void OnGUI() {
		GUI.color = new Color(1f,1f,1f,1f);
		
		//这里换成    图片的宽高下，就可以按比例缩小图片，图片就能完整显示了。
		Rect destRect = new Rect(0, 0, Screen.width, Screen.height);
		//图片需要裁剪的区域
		Rect sourceRect = new Rect(0, 0, tex.width, tex.height);
		
		DrawTextureWithTexCoords(destRect, sourceRect ,tex);
	}
	
	private void DrawTextureWithTexCoords(Rect destRect, Rect sourceRect, Texture tex) {
		int width = tex.width;
		int height = tex.height;

		sourceRect.x = sourceRect.x / width;
		// Pixel y counts from the top and texture y from the bottom: a 256-high texture with y 0
		// and height 64 gives 1 - 64/256 = 0.75.
		sourceRect.y = 1f - (sourceRect.y + sourceRect.height) / height;
		sourceRect.width = sourceRect.width / width;
		sourceRect.height = sourceRect.height / height;
		GUI.DrawTextureWithTexCoords(destRect, tex, sourceRect, true); 
	}
}
