/*
 * Forwards every revive call to one of two prompts. toBeginFuHuo chooses diamond type A when the
 * revive video is off and video type B when it is on. It also reports the loss reason and opens
 * that prompt. Every later call goes to the type chosen last. Until toBeginFuHuo has run,
 * currentType is 0, so the other methods do nothing.
 */
using UnityEngine;

public class fuHuo : MonoBehaviour {
	const int TYPE_A = 1;
	const int TYPE_B = 2;//variableVideo版

	public static fuHuo Static;

	int currentType;

	// Use this for initialization
	private void Awake () {
		Static = this;
	}

	/// <summary>
	/// The type is decided again on every revive start, so a change in the video setting takes
	/// effect at the next death.
	/// </summary>
	void toJudgeType()
	{
		if (!DalmebexADManager.Static.getIsFuHuoVideoOpen())
		{
			currentType = TYPE_A;
		}
		else
		{
			currentType = TYPE_B;
		}
	}

	public void toBeginFuHuo()
	{
		toJudgeType();
		//已死亡
		if(uiTimeLogic.Static.getTotalSecond()>0)
		{
			GameTongji.Static.receiveMessageLoseLevel(DalmebexGameSaveManager.Static.getCurrentStage(),GameTongji.Reason.REASON_DEAD);
		}
		else
		{
			GameTongji.Static.receiveMessageLoseLevel(DalmebexGameSaveManager.Static.getCurrentStage(),GameTongji.Reason.REASON_TIME_OVER);
		}
		if(currentType == TYPE_A) {
			fuHuoTypeA.Static.toBeginFuHuo();
		}
		else if(currentType == TYPE_B) {
			fuHuoTypeB.Static.toBeginFuHuo();
		}
	}

	public void toResetFuHuoCount()
	{
		if(currentType == TYPE_A) {
			fuHuoTypeA.Static.toResetFuHuoCount();
		}
		else if(currentType == TYPE_B) {
		}
	}

	/// <summary>
	/// The result callbacks go only to the prompt chosen by the latest toBeginFuHuo.
	/// </summary>
	public void toBuyFuHuoSucess()
	{
		if(currentType == TYPE_A) {
			fuHuoTypeA.Static.toBuyFuHuoSucess();
		}
		else if(currentType == TYPE_B) {
			fuHuoTypeB.Static.toBuyFuHuoSucess();
		}
	}

	public void toBuyFuHuoFailed()
	{
		if(currentType == TYPE_A) {
			fuHuoTypeA.Static.toBuyFuHuoFailed();
		}
		else if(currentType == TYPE_B) {
			fuHuoTypeB.Static.toBuyFuHuoFailed();
		}
	}

	public void toTouchButtonYes()
	{
		if(currentType == TYPE_A) {
			fuHuoTypeA.Static.toTouchButtonYes();
		}
		else if(currentType == TYPE_B) {
			fuHuoTypeB.Static.toTouchButtonYes();
		}
	}

	public void toTouchButtonNo()
	{
		if(currentType == TYPE_A) {
			fuHuoTypeA.Static.toTouchButtonNo();
		}
		else if(currentType == TYPE_B) {
			fuHuoTypeB.Static.toTouchButtonNo();
		}
	}
}
