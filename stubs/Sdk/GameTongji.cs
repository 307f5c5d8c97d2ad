// Stand-in for the analytics SDK (Umeng "统计"; own code, not the vendor's): every event is logged, nothing is sent.
// Static is a ready instance, so no scene object is needed.
using UnityEngine;

public class GameTongji
{
	public enum Reason
	{
		REASON_DEAD,
		REASON_TIME_OVER,
	}

	public static GameTongji Static = new GameTongji();

	static void record(string eventStr)
	{
		Debug.Log("[tongji stand-in] " + eventStr);
	}

	public static void UM_startLevel(int stage)
	{
		record("UM_startLevel " + stage);
	}

	public static void UM_winLevel(int stage)
	{
		record("UM_winLevel " + stage);
	}

	public static void UM_OnPaySuccess(int payID)
	{
		record("UM_OnPaySuccess " + payID);
	}

	public void Count_OnChargeSuccess()
	{
		record("Count_OnChargeSuccess");
	}

	public void receiveMessageWinLevel(int stage)
	{
		record("receiveMessageWinLevel " + stage);
	}

	public void receiveMessageLoseLevel(int stage, Reason reason)
	{
		record("receiveMessageLoseLevel " + stage + " " + reason);
	}

	public void setCurPlayLevel(int stage, int teamLevel)
	{
		record("setCurPlayLevel " + stage + " " + teamLevel);
	}
}
