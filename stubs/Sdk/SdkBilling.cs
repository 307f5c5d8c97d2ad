// Stand-in for the vendor billing SDK (own code, not the vendor's). The game asks it to pay through gamePayManager.doGamePay;
// the real SDK answered later by calling back GameResult (UnitySendMessage "DoPayResult"). This stand-in never takes money:
// every order is answered "2" (not paid) on a later frame, unless a test has called SdkBilling.toPayNextOrder() first.
// A paid diamond pack (301-306) goes through GameShopPanel.ZuanShiPayOkDown (as the SDK's callback listener did), any other
// paid order through GameResult.DoPayResult("1").
// The answer goes to the scene object named "GameResult" (the object that carries the GameResult script).
using UnityEngine;

public static class SdkBilling
{
	public const string RESULT_OBJECT_NAME = "GameResult";

	static bool payNext;

	//for tests only: the next order is answered paid (once)
	public static void toPayNextOrder()
	{
		payNext = true;
	}

	public static void pay(int payID)
	{
		bool isPaid = payNext;
		payNext = false;
		Debug.Log("[billing stand-in] order " + payID + (isPaid ? " -> paid (test)" : " -> not paid"));
		GameObject answerObj = new GameObject("SdkBillingAnswer");
		answerObj.AddComponent<SdkBillingAnswer>().setOrder(payID, isPaid);
	}

	//the SDK's callback to the game
	internal static void answer(int payID, bool isPaid)
	{
		if (isPaid && payID >= 301 && payID <= 306)
		{
			GameShopPanel.Static.ZuanShiPayOkDown();
			return;
		}
		GameObject resultObj = GameObject.Find(RESULT_OBJECT_NAME);
		if (resultObj == null)
		{
			Debug.LogError("[billing stand-in] no active object named " + RESULT_OBJECT_NAME + " for the pay result of " + payID);
			return;
		}
		resultObj.GetComponent<GameResult>().DoPayResult(isPaid ? "1" : "2");
	}
}
