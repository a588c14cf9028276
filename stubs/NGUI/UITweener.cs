// Stand-in for the NGUI UI kit: UITweener, the base of the tweens. While enabled, a tween waits
// `delay` seconds and then moves its factor between 0 (from) and 1 (to) over `duration` seconds of
// Time.deltaTime, applying the value every frame; at the end it applies the end value exactly and
// disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float delay;

	float mFactor;
	float mDirection = 1f;
	float mWaited;

	/// <summary>
	/// Plays from `from` towards `to`, from wherever the tween stands.
	/// </summary>
	public void PlayForward()
	{
		mDirection = 1f;
		enabled = true;
	}

	/// <summary>
	/// Plays from `to` back towards `from`, from wherever the tween stands.
	/// </summary>
	public void PlayReverse()
	{
		mDirection = -1f;
		enabled = true;
	}

	/// <summary>
	/// Puts the tween back at the start of its last direction (`from` after PlayForward, `to` after
	/// PlayReverse), applied at once; the delay is waited again on the next play.
	/// </summary>
	public void ResetToBeginning()
	{
		mWaited = 0f;
		mFactor = mDirection > 0f ? 0f : 1f;
		OnUpdate(mFactor);
	}

	void Update()
	{
		float delta = Time.deltaTime;

		if (mWaited < delay)
		{
			mWaited += delta;
			if (mWaited < delay) return;
			// The part of this frame past the delay already counts towards the tween.
			delta = mWaited - delay;
		}

		mFactor += mDirection * delta / duration;

		bool finished = (mDirection > 0f && mFactor >= 1f) || (mDirection < 0f && mFactor <= 0f);
		if (mFactor < 0f) mFactor = 0f;
		if (mFactor > 1f) mFactor = 1f;

		OnUpdate(mFactor);
		if (finished) enabled = false;
	}

	/// <summary>
	/// Applies the tweened value for a factor between 0 (from) and 1 (to).
	/// </summary>
	protected abstract void OnUpdate(float factor);
}
