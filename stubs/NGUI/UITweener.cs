// Stand-in for NGUI's UITweener (plug-in not available): plays a factor from 0 to 1 (or back) over duration seconds of
// real time (or game time when ignoreTimeScale is off) after a delay, eased by method, once, looping or ping-ponging;
// a finished one-way play disables the tween and runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
	public enum Style { Once, Loop, PingPong }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public bool ignoreTimeScale = true;
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted;
	float mWaited;
	float mFactor;
	float mSign = 1f;

	protected void Update()
	{
		float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
		if (!mStarted) { mStarted = true; mWaited = 0f; }
		if (mWaited < delay)
		{
			mWaited += delta;
			if (mWaited < delay) return;
			delta = mWaited - delay;
		}
		mFactor += (duration > 0f ? 1f / duration : 1000f) * mSign * delta;
		if (style == Style.Loop)
		{
			if (mFactor > 1f || mFactor < 0f) mFactor -= (float)System.Math.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 2f - mFactor; mSign = -mSign; }
			else if (mFactor < 0f) { mFactor = -mFactor; mSign = -mSign; }
		}
		if (style == Style.Once && (duration == 0f || (mSign > 0f ? mFactor >= 1f : mFactor <= 0f)))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
		else Sample(mFactor, false);
	}

	protected void OnDisable() { mStarted = false; }

	public void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		if (method == Method.EaseIn) val = 1f - (float)System.Math.Sin(0.5f * System.Math.PI * (1f - val));
		else if (method == Method.EaseOut) val = (float)System.Math.Sin(0.5f * System.Math.PI * val);
		else if (method == Method.EaseInOut) val = val - (float)System.Math.Sin(val * 2f * System.Math.PI) / (2f * (float)System.Math.PI);
		OnUpdate(val, isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	public void Play(bool forward)
	{
		mSign = forward ? 1f : -1f;
		if (!enabled) { mStarted = false; enabled = true; }
	}

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mSign < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }

	public virtual void SetStartToCurrentValue() { }
	public virtual void SetEndToCurrentValue() { }

	// Starts a one-way tween of type T on go over duration seconds, from the beginning.
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.mFactor = 0f;
		comp.mSign = 1f;
		comp.duration = duration;
		comp.style = Style.Once;
		comp.enabled = true;
		return comp;
	}
}
