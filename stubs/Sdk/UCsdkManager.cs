// Stand-in for the UC channel SDK (own code, not the vendor's): its init only records and logs.
using UnityEngine;

public static class UCsdkManager
{
	public static bool isInit;

	public static void initUCsdk()
	{
		isInit = true;
		Debug.Log("[uc sdk stand-in] initUCsdk");
	}
}
