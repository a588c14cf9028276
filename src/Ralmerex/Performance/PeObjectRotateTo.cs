/*
 * Turns an object toward a target over _duration seconds, using the Schedule sequence rather than
 * per-frame updates.
 */
using UnityEngine;

namespace Ralmerex.Performance
{
	public class PeObjectRotateTo : PeNode 
	{
		public GameObject _srcObject;
		public Transform _lookAtTarget;
		public float _duration;
		public bool _ignoreY;
		public float _afterDelay;

		protected override void PerformanceStart ()
		{
			base.PerformanceStart ();
			// With _ignoreY, the height difference is dropped, so the result turns only around the
			// vertical axis.
			Vector3 attackDir = _lookAtTarget.position - _srcObject.transform.position;
			if(_ignoreY)
			{
				attackDir.y = 0;
			}
			// The rotation is measured from world forward, so it is an absolute facing, not a turn
			// added to the current rotation.
			Quaternion attackRotation = Quaternion.FromToRotation(Vector3.forward, attackDir);

			// Completion comes from the scheduled sequence after RotateTo finishes.
			Ralmerex.Schedule.Seqeunce.Create(
				Ralmerex.Schedule.RotateTo.Create(_srcObject.transform, _duration, attackRotation), 
				Ralmerex.Schedule.CallFunc.CreateOnce(()=>{PerformanceComplete();})).Run();
		}
	}
}
