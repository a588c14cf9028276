using System.Collections.Generic;
using UnityEngine;

namespace Ralmerex.Performance
{
	/// <summary>
	/// special sequence. the children will play by their order.
	/// </summary>
	public class PeSequenceChildren : PeNode 
	{
		/// <summary>
		/// Rebuilt from the direct children on every start; only active children with a PeNode are
		/// kept.
		/// </summary>
		List<PeNode> _performanceList = new List<PeNode>();
		int _index;
		
		protected override void PerformanceStart()
		{
			base.PerformanceStart ();
			_index = 0;
			
			_performanceList.Clear();
			int childrenCount = transform.childCount;
			for (int i = 0; i < childrenCount; ++i)
			{
				PeNode node = transform.GetChild(i).GetComponent<PeNode>();
				
				if (node != null && node.gameObject.activeSelf )
				{
					// The prefix uses the child index, inactive children included, and it stacks
					// on every replay, for example "0_0_Move".
					_performanceList.Add(node);
					// globbering the name to have the play order show up
				    node.name = i + "_" + node.name;
				}
			}
			DoNext();
		}
		
		protected virtual void DoNext()
		{
			if( _index < _performanceList.Count)
			{
				PeNode node = _performanceList[_index];
				_index ++;
				node.Play(DoNext);
			}
			else
			{
				PerformanceComplete ();
			}
		}
	}
}
