/*
 * Drives an Animator's speed from a curve over _duration seconds, then reports completion to the
 * PeNode flow.
 */
using UnityEngine;

namespace Ralmerex.Performance
{
	/// <summary>
	/// change the animation speed to target from current.
	/// </summary>
	public class PeChangeAnimatorSpeed : PeNode 
	{
		public Animator _targetAnimator;
		public float _duration;
		public AnimationCurve _curve;
		public bool _absoluteCurveTime;
		public float _currentAnimatorSpeed = 1;

		protected override void PerformancUpdate ()
		{
			base.PerformancUpdate ();
			// With _absoluteCurveTime off, the curve is sampled on a 0–1 scale; for example,
			// _duration 2 and 1 s elapsed give t = 0.5.
			float t = _absoluteCurveTime ? _elapsedTime : _elapsedTime / _duration;
			_targetAnimator.speed = _currentAnimatorSpeed = _curve.Evaluate(t);

			// Checked after the speed is written, so the last frame still applies a curve value.
			if (_elapsedTime > _duration)
			{
				PerformanceComplete();
			}
		}
	}
}
