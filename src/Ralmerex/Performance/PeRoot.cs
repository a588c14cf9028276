/*
 * Top-level PeNode that starts its tree and copies its _ignoreTimeScale flag to every PeNode below
 * it.
 */
using UnityEngine;
using Ralmerex.Schedule;

namespace Ralmerex.Performance
{
	public class PeRoot : PeConcurrentChildren 
	{
		public bool _autoStart;

		// Use this for initialization
		void Start () 
		{
			if( _autoStart )
			{
				// Runs before the flag copy below, within the same Start.
				Play ();
			}
		    
		    Scheduler scheduler = Scheduler.GetInstance ();
		    if (scheduler == null)
		    {
		        Debug.LogError("scheduler has not been added to the scene!!!!!!!!!!!!!!");
		    }
		
	        // GetComponentsInChildren includes this object's own PeNode too.
	        PeNode[] nodes = this.GetComponentsInChildren<PeNode>();
		    foreach (PeNode node in nodes)
		    {
		        node._ignoreTimeScale = _ignoreTimeScale;
		    }
		}

		public void Play()
		{
			// A null callback means no one is notified when the root completes.
			Play (null);
		}
	}
}
