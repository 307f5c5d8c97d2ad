// Stand-in for the UC channel SDK (own code, not the vendor's): its init only logs.
using UnityEngine;

public static class UCsdkManager
{
	public static void initUCsdk()
	{
		Debug.Log("[uc sdk stand-in] initUCsdk");
	}
}
