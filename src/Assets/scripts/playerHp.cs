/*
 * Draws a health bar into a 512x32 texture and puts it on this object's renderer material. Columns
 * in proportion to currentHealth/startingHealth are red, and the rest are gray.
 */
using UnityEngine;

public class playerHp : MonoBehaviour {
	public Texture2D bloodBarRed;
	
	public Transform bloodBar;
	public float currentHealth;
	public float startingHealth;
	
	void Start () {
		bloodBar = transform;
		bloodBarRed = new Texture2D(512, 32);
		bloodBarRed.wrapMode = TextureWrapMode.Clamp;
		currentHealth = 100;
		startingHealth = 100;
		UpDateBloodBar();
	}
	
	
	void Update () {

	}
	
	public void UpDateBloodBar(){
		// The redraw runs 0.01 seconds later instead of at once.
		Invoke("UpDateBloodBarB",0.01f);
	}
	
	private void UpDateBloodBarB(){
		// Bucles for going trough the texture
		// turning certain % into red and the rest
		// into gray (the "background" color)
		float place = (currentHealth * bloodBarRed.width) / startingHealth;
		// With currentHealth 50 and startingHealth 100, place is 256, so columns 0 to 255 are red.
		for (int x = 0; x < bloodBarRed.width; x++)
		{
			for (int y = 0; y < bloodBarRed.height; y++)
			{
				if (x < place)
				{ 
					bloodBarRed.SetPixel(x, y, Color.red);
				}
				else
				{
					bloodBarRed.SetPixel(x, y, Color.gray);
				}
			}
		}
		bloodBarRed.Apply();
		bloodBar.gameObject.GetComponent<Renderer>().material.mainTexture = bloodBarRed;
	}
}
