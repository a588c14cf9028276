/*
 * Starts every node in _performanceList in the same call and completes once all of them have
 * reported back.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Ralmerex.Performance
{
	public class PeConcurrent : PeNode 
	{
		public List<PeNode> _performanceList;
		int _index;

		protected override void PerformanceStart ()
		{
			// Counts completions, not positions in the list.
			_index = 0;
			// With an empty list no callback arrives, so PerformanceComplete is not reached.
			foreach(PeNode node in _performanceList)
			{
				node.Play(OnSubPerformanceComplete);
			}
		}

		protected virtual void OnSubPerformanceComplete()
		{
			_index ++;
			if(_index == _performanceList.Count)
			{
				PerformanceComplete();
			}
			else if(_index > _performanceList.Count)
			{
				Debug.LogError("complet performance count is greate than list count");
			}
		}
	}
}
