// Part of the small NGUI replacement written from the game's calls: UITweener, the base of
// TweenPosition, TweenScale and TweenAlpha. A tweener plays from when it is added or enabled:
// it waits out `delay` without writing anything, then moves its value from `from` to `to` over
// `duration` (zero jumps to `to`). Once disables itself at the end; Loop and PingPong repeat.
// Time is the engine's Time.deltaTime (ignoreTimeScale is kept but changes nothing here).
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut,
	}

	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public bool ignoreTimeScale = true;

	float mFactor;
	float mDirection = 1f;
	float mWaited;
	bool mStarted;

	// Rewinds to the start: the next play begins at `from` (at `to` when playing backward) and
	// waits out the delay again. Writes nothing.
	public void Reset()
	{
		mStarted = false;
		mWaited = 0f;
		mFactor = (mDirection < 0f) ? 1f : 0f;
	}

	// Enables the tweener and plays it forward (toward `to`) or backward (toward `from`),
	// carrying on from where it is, or from the start when it already ended in that direction.
	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		if (forward ? mFactor >= 1f : mFactor <= 0f) Reset();
		enabled = true;
	}

	public void PlayForward()
	{
		Play(true);
	}

	void Update()
	{
		float dt = Time.deltaTime;
		if (!mStarted)
		{
			mWaited += dt;
			if (mWaited < delay) return;
			dt = mWaited - delay;
			mStarted = true;
		}
		mFactor += (duration > 0f ? dt / duration : 1f) * mDirection;

		bool finished = false;
		if (style == Style.Once)
		{
			if (mFactor >= 1f || mFactor <= 0f)
			{
				finished = (mDirection > 0f) ? mFactor >= 1f : mFactor <= 0f;
				mFactor = Mathf.Clamp01(mFactor);
			}
		}
		else if (style == Style.Loop)
		{
			if (mFactor > 1f || mFactor < 0f) mFactor -= (float)System.Math.Floor(mFactor);
		}
		else
		{
			if (mFactor > 1f)
			{
				mFactor = Mathf.Clamp01(2f - mFactor);
				mDirection = -1f;
			}
			else if (mFactor < 0f)
			{
				mFactor = Mathf.Clamp01(-mFactor);
				mDirection = 1f;
			}
		}

		Sample(Ease(mFactor));
		if (finished) enabled = false;
	}

	float Ease(float f)
	{
		const float halfPi = (float)(System.Math.PI * 0.5);
		switch (method)
		{
			case Method.EaseIn: return 1f - (float)System.Math.Sin(halfPi * (1f - f));
			case Method.EaseOut: return (float)System.Math.Sin(halfPi * f);
			case Method.EaseInOut: return f - (float)System.Math.Sin(4f * halfPi * f) / (4f * halfPi);
			default: return f;
		}
	}

	// Writes the value at factor f (0 is `from`, 1 is `to`).
	protected abstract void Sample(float f);
}
