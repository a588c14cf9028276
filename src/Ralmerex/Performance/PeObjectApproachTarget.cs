/*
 * Moves a Transform each frame along _direction, rotated into the object's local frame, for
 * _duration seconds.
 */
using UnityEngine;

namespace Ralmerex.Performance
{
	/// <summary>
	/// object move to target position in "forword" direction.
	/// </summary>
	public class PeObjectApproachTarget : PeNode
	{
		public Transform _srcObject;
		public float _duration;
		public Vector3 _direction;
		public AnimationCurve _speedCurve;
		
		protected override void PerformancUpdate ()
		{
			base.PerformancUpdate ();

			if( _elapsedTime <= _duration )
			{
				// The curve is sampled with elapsed seconds, not a 0–1 fraction, so its keys must
				// span 0 to _duration.
				float speed = _speedCurve.Evaluate(_elapsedTime);
	            // A zero _direction normalizes to zero, and then the object does not move.
	            Vector3 mov = _srcObject.transform.TransformDirection(_direction.normalized) * speed * Time.deltaTime;
	            _srcObject.transform.position += mov;

			}
			else
			{
				// Completion happens on the first update after _duration, which moves nothing.
				PerformanceComplete();
			}
		}
	}
}
