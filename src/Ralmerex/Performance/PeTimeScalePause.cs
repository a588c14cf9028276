/*
 * Sets the global time scale to 0 on its first update, then completes.
 */
using UnityEngine;

namespace Ralmerex.Performance
{
	public class PeTimeScalePause : PeNode 
	{
		protected override void PerformancUpdate ()
		{
			base.PerformancUpdate ();
			
			Time.timeScale = 0;
			PerformanceComplete();
		}
	}
}
