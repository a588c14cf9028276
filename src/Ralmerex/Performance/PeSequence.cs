/*
 * Plays the nodes in _behaviourList one after another, each starting when the previous one reports
 * completion.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Ralmerex.Performance
{
	/// <summary>
	/// complex sequence
	/// </summary>
	public class PeSequence : PeNode
	{
		public List<PeNode> _behaviourList;
		int _index;

		protected override void PerformanceStart ()
		{
			base.PerformanceStart ();
			_index = 0;
			DoNext ();
		}
		
		protected virtual void DoNext()
		{
			// An empty list completes at once; otherwise each node's completion comes back here
			// through the callback.
			if( _index < _behaviourList.Count)
			{
				PeNode node = _behaviourList[_index];
				// Advanced before Play, so a node that completes during Play moves on to the next
				// entry rather than the same one.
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
