// Stand-in for the vendor SDK's core entry points (own code, not the vendor's): quit through the SDK and its "more games"
// page. Both only log.
using UnityEngine;

public static class SDKUnityCore
{
	public static void exitSDK()
	{
		Debug.Log("[sdk stand-in] exitSDK");
	}

	public static void moreGmae()
	{
		Debug.Log("[sdk stand-in] moreGmae");
	}
}
