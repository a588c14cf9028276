/*
 * Sends a NavMeshAgent toward a target object and completes when the agent comes close enough.
 */
using UnityEngine;

namespace Ralmerex.Performance
{
	public class PeNavMeshMove : PeNode 
	{
		public NavMeshAgent _agent;
		public GameObject _destinationObject;
		public float _arrivePrecision = 0.2f;

		protected override void PerformanceStart ()
		{
			base.PerformanceStart ();
			base.enabled = true;
			// The destination is taken once at start; later moves of the target do not change the
			// agent's path.
			_agent.SetDestination(_destinationObject.transform.position);
		}

		protected override void PerformancUpdate ()
		{
			base.PerformancUpdate ();
			// Straight-line distance, not path distance; with the default 0.2 the node completes
			// when the agent is within 0.2 units of the target.
			if(Vector3.Distance(_agent.transform.position, _destinationObject.transform.position) < _arrivePrecision)
			{
				PerformanceComplete();
			}
		}
	}
}
