/*
 * Moves a GameObject along a local-space direction at a speed shaped by a curve, for _duration
 * seconds.
 */
using UnityEngine;

namespace Ralmerex.Performance
{
	/// <summary>
	/// object move.
	/// </summary>
	public class PeObjectMove : PeNode
	{
		public GameObject _targetGameObject;
		public float _duration;
		public Vector3 _direction;
		public AnimationCurve _speedCurve;
		public bool _absoluteCurveTime;
		public float _baseSpeed = 1;
		
		protected override void PerformancUpdate ()
		{
			base.PerformancUpdate ();

			if( _elapsedTime <= _duration )
			{
				// The curve time is in seconds when _absoluteCurveTime is set, otherwise a
				// fraction of _duration.
				float _exactCurveTime = _absoluteCurveTime ? _elapsedTime : _elapsedTime / _duration;
				float _exactBaseSpeed = _baseSpeed;
				
				// A curve with no keys leaves the speed at _baseSpeed; for example, _baseSpeed 2
				// and a curve value of 0.5 give 1 unit per second.
				if(_speedCurve.length != 0)
				{
					_exactBaseSpeed *= _speedCurve.Evaluate(_exactCurveTime);
				}
				
				Vector3 mov = (_targetGameObject.transform.TransformDirection(_direction.normalized)) * _exactBaseSpeed;
				// Scaled by deltaTime, so the speed is in units per second whatever the frame
				// rate.
				_targetGameObject.transform.position += mov * Time.deltaTime;
			}
			else
			{
				PerformanceComplete();
			}
		}
	}
}
