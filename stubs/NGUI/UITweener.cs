// Stand-in for NGUI's UITweener, TweenPosition, TweenScale and TweenAlpha (own code written from the game's calls, not the
// vendor's). A tween runs over its duration in Update (after its delay), samples from->to through animationCurve (linear when
// none), then, style Once, disables itself and executes onFinished. Play(true/false) runs it forward or back from where it is.
using System;
using System.Collections.Generic;
using UnityEngine;

[StandIn]
public class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }
	public static UITweener current;

	public Style style = Style.Once;
	public AnimationCurve animationCurve;
	public bool ignoreTimeScale = true;
	public float delay = 0f;
	public float duration = 1f;
	public int tweenGroup = 0;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	[NonSerialized] bool mStarted = false;
	[NonSerialized] float mStartTime = 0f;
	[NonSerialized] float mDuration = 0f;
	[NonSerialized] float mAmountPerDelta = 1000f;
	[NonSerialized] float mFactor = 0f;

	float amountPerDelta
	{
		get
		{
			if (duration == 0f) return 1000f;
			if (mDuration != duration) { mDuration = duration; mAmountPerDelta = Mathf.Abs(1f / duration) * (mAmountPerDelta < 0f ? -1f : 1f); }
			return mAmountPerDelta;
		}
	}

	protected virtual void Start() { DoUpdate(); }
	protected void Update() { DoUpdate(); }

	void DoUpdate()
	{
		// Time.deltaTime and Time.time are used even when ignoreTimeScale is true, so
		// Time.timeScale slows or stops this stub's tweens, unlike NGUI's UITweener, which uses
		// its real-time clock when ignoreTimeScale is set.
		float delta = Time.deltaTime, time = Time.time;
		if (!mStarted) { delta = 0f; mStarted = true; mStartTime = time + delay; }
		if (time < mStartTime) return;
		mFactor += duration == 0f ? 1f : amountPerDelta * delta;
		if (style == Style.Loop) { if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor); }
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - Mathf.Floor(mFactor)); mAmountPerDelta = -mAmountPerDelta; }
			else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= Mathf.Floor(mFactor); mAmountPerDelta = -mAmountPerDelta; }
		}
		if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			if (current != this)
			{
				UITweener before = current;
				current = this;
				try { EventDelegate.Execute(onFinished); }
				finally { current = before; }
			}
		}
		else Sample(mFactor, false);
	}

	void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		OnUpdate(animationCurve != null ? animationCurve.Evaluate(val) : val, isFinished);
	}

	public void Play(bool forward = true)
	{
		mAmountPerDelta = Mathf.Abs(amountPerDelta);
		if (!forward) mAmountPerDelta = -mAmountPerDelta;
		if (!enabled) { enabled = true; mStarted = false; }
		DoUpdate();
	}

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = amountPerDelta < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	protected virtual void OnUpdate(float factor, bool isFinished) { }
}

[StandIn]
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished) { transform.localPosition = from * (1f - factor) + to * factor; }
}

[StandIn]
public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor, bool isFinished) { transform.localScale = from * (1f - factor) + to * factor; }
}

// sets the alpha of the widget or panel on the same object
[StandIn]
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	[NonSerialized] UIRect mRect;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		if (mRect == null) mRect = GetComponent<UIRect>();
		if (mRect != null) mRect.alpha = Mathf.Lerp(from, to, factor);
	}
}
