using UnityEngine;

namespace Ralmerex.Schedule
{
	/// <summary>
	/// Turns a transform from the rotation it has when the action starts to the target rotation,
	/// evenly over the duration.
	/// </summary>
	public class RotateTo : ScheduleAction
	{
		Transform _target;
		float _duration;
		Quaternion _to;
		Quaternion _from;
		float _elapsedTime;

		public static RotateTo Create(Transform target, float duration, Quaternion to)
		{
			RotateTo rotateTo = new RotateTo();
			rotateTo._target = target;
			rotateTo._duration = duration;
			rotateTo._to = to;
			return rotateTo;
		}

		protected override void OnStart()
		{
			if (_target == null)
			{
				return;
			}
			_from = _target.rotation;
			_elapsedTime = 0;
		}

		protected override bool OnStep(float deltaTime)
		{
			// A transform destroyed meanwhile ends the action.
			if (_target == null)
			{
				return true;
			}
			_elapsedTime += deltaTime;
			// A duration of 0 or less turns at once.
			float t = _duration > 0 ? Mathf.Clamp01(_elapsedTime / _duration) : 1;
			_target.rotation = Quaternion.Slerp(_from, _to, t);
			return t >= 1;
		}
	}
}
