/*
 * Turns a GameObject on or off, then completes in the same start call, so the next node follows at
 * once.
 */
using UnityEngine;

namespace Ralmerex.Performance
{
	public class PeObjectActive : PeNode 
	{
		public enum ObjectControlTypeEnum
		{
			active,
			deactive
		}

		public GameObject _targetGameObject;
		public ObjectControlTypeEnum _controlType;
		
		protected override void PerformanceStart ()
		{
			base.PerformanceStart ();

			_targetGameObject.SetActive (_controlType == ObjectControlTypeEnum.active ? true : false );
			PerformanceComplete();
		}
	}
}
