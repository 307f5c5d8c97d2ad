// Stand-in for the vendor SDK's core entry points (own code, not the vendor's): quit through the SDK and its "more games"
// page. Both only record and log.
using UnityEngine;

public static class SDKUnityCore
{
	public static int exitCount;
	public static int moreGameCount;

	public static void exitSDK()
	{
		exitCount++;
		Debug.Log("[sdk stand-in] exitSDK");
	}

	public static void moreGmae()
	{
		moreGameCount++;
		Debug.Log("[sdk stand-in] moreGmae");
	}
}
