using UnityEngine;

namespace Ralmerex.Performance
{
	/// <summary>
	/// Base of every performance node. Play starts the node; while it plays, Update advances
	/// _elapsedTime and calls PerformancUpdate until the node calls PerformanceComplete, which
	/// calls back the one who played it, once.
	/// </summary>
	public class PeNode : MonoBehaviour 
	{
		/// <summary>
		/// Advance with unscaled time, so the node keeps running while Time.timeScale is 0.
		/// </summary>
		public bool _ignoreTimeScale;

		protected float _elapsedTime;

		bool _playing;
		System.Action _onComplete;

		public void Play(System.Action onComplete)
		{
			_onComplete = onComplete;
			_elapsedTime = 0;
			// Set before PerformanceStart, so a node that completes inside it ends stopped.
			_playing = true;
			PerformanceStart();
		}

		/// <summary>
		/// Called once by Play. Nodes that act at once override it.
		/// </summary>
		protected virtual void PerformanceStart()
		{
		}

		/// <summary>
		/// Called every frame while playing, after _elapsedTime has been advanced.
		/// </summary>
		protected virtual void PerformancUpdate()
		{
		}

		protected void PerformanceComplete()
		{
			if (!_playing)
			{
				return;
			}
			_playing = false;
			// Cleared before the call, so a callback that plays this node again keeps its own.
			System.Action onComplete = _onComplete;
			_onComplete = null;
			if (onComplete != null)
			{
				onComplete();
			}
		}

		void Update()
		{
			if (!_playing)
			{
				return;
			}
			_elapsedTime += _ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
			PerformancUpdate();
		}
	}
}
