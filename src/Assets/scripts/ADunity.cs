/*
 * Registers itself as Static in Start; ShowUnityAd does nothing and getIsUnityADisReady always
 * returns false.
 */
using UnityEngine;

public class ADunity : MonoBehaviour 
{
	public static ADunity Static;
	
	void Start () 
	{
		Static = this;
	}
	
	void Update ()
	{

	}
	
	
	public void ShowUnityAd()
	{
	}
	
	public bool getIsUnityADisReady()
	{
		
		return false;
	}
}
