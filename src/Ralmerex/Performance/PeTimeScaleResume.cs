/*
 * Restores the global time scale to _resumeTo on its first update, then completes.
 */
using UnityEngine;

namespace Ralmerex.Performance
{
	public class PeTimeScaleResume : PeNode 
	{
		/// <summary>
		/// 1 is normal speed; values above 1 speed the game up.
		/// </summary>
		public float _resumeTo = 1;

		protected override void PerformancUpdate ()
		{
			base.PerformancUpdate ();
			
			Time.timeScale = _resumeTo;
			PerformanceComplete();
		}
	}
}
