/*
 * Calls a named method on a target through SendMessage, then completes at once.
 */
using UnityEngine;

namespace Ralmerex.Performance
{
	public class PeSendMessage : PeNode 
	{
		public GameObject _targetGameObject;
		public string _methodName;
		public GameObject _sendObject;

		protected override void PerformanceStart ()
		{
			base.PerformanceStart ();

			// With _sendObject set, it is passed as the method's single argument.
			if( _sendObject == null )
			{
				_targetGameObject.SendMessage( _methodName );
			}
			else
			{
				_targetGameObject.SendMessage( _methodName, _sendObject );
			}
			PerformanceComplete ();
		}
	}
}
