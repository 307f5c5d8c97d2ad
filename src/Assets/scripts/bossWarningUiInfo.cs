/*
 * Spawns a copy of the boss-appear effect under this object on toPlayAppear and destroys it on
 * toHideSelf. The field named gameObject hides the component's own property, so in this class it
 * means the spawned copy; the other two methods do nothing.
 */
using UnityEngine;

public class bossWarningUiInfo : MonoBehaviour {
    public static bossWarningUiInfo Static;
    public GameObject bossAppearEffect_Mould;
    private GameObject gameObject;
	// Use this for initialization
	void Start () {
        Static = this;
	    
	}
	

    

    public void toPlayAppear()
    {
        gameObject = (GameObject)Instantiate(bossAppearEffect_Mould);
        gameObject.transform.parent = this.transform;
    }

    public void toPlayDisAppear()
    {
       
    }

    public void toShowSelf()
    {
       
    }

    public void toHideSelf()
    {
        Destroy(gameObject);
    }
}
