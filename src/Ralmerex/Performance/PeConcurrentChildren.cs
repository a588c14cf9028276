using System.Collections.Generic;
using UnityEngine;

namespace Ralmerex.Performance
{
	/// <summary>
	/// Plays every active direct child that carries a PeNode at once, and completes when each of
	/// them has called back (at once when there is none).
	/// </summary>
	public class PeConcurrentChildren : PeNode 
	{
		List<PeNode> _performanceList = new List<PeNode>();
		int _completeCount;

		protected override void PerformanceStart()
		{
			base.PerformanceStart ();
			_completeCount = 0;

			_performanceList.Clear();
			int childrenCount = transform.childCount;
			for (int i = 0; i < childrenCount; ++i)
			{
				PeNode node = transform.GetChild(i).GetComponent<PeNode>();
				if (node != null && node.gameObject.activeSelf)
				{
					_performanceList.Add(node);
				}
			}

			if (_performanceList.Count == 0)
			{
				PerformanceComplete();
				return;
			}
			// The list is complete before any child plays, so children that finish inside Play
			// cannot end this node early.
			foreach (PeNode node in _performanceList)
			{
				node.Play(OnSubPerformanceComplete);
			}
		}

		protected virtual void OnSubPerformanceComplete()
		{
			_completeCount ++;
			if (_completeCount == _performanceList.Count)
			{
				PerformanceComplete();
			}
		}
	}
}
