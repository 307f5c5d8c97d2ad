// Stand-in for the Android channel SDK bridge (own code, not the vendor's): SDK init, interstitial and banner ads, OPPO ad SDK.
// The game reaches it through gamePayManager (initSDK, initOppoADsdk, exitOppoADsdk, showAndroidChaPing, showAndroidBanner).
// It only logs the call; no ad is shown and nothing calls the game back.
using UnityEngine;

public static class SdkAndroid
{
	public static void call(string method)
	{
		record(method + "()");
	}

	public static void call(string method, int arg)
	{
		record(method + "(" + arg + ")");
	}

	static void record(string callStr)
	{
		Debug.Log("[android sdk stand-in] " + callStr);
	}
}
