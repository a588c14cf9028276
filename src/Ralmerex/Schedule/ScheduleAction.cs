using UnityEngine;

namespace Ralmerex.Schedule
{
	/// <summary>
	/// Base of the scheduled actions. The scheduler (or an enclosing sequence) steps an action
	/// every frame until Step reports it done.
	/// </summary>
	public abstract class ScheduleAction
	{
		bool _started;

		/// <summary>
		/// Begins the action on its first step, then advances it by deltaTime seconds. Returns
		/// true once the action has finished.
		/// </summary>
		public bool Step(float deltaTime)
		{
			if (!_started)
			{
				_started = true;
				OnStart();
			}
			return OnStep(deltaTime);
		}

		/// <summary>
		/// Hands the action to the scene's scheduler, which starts it on its next update.
		/// </summary>
		public void Run()
		{
			Scheduler scheduler = Scheduler.GetInstance();
			if (scheduler == null)
			{
				Debug.LogError("scheduler has not been added to the scene!!!!!!!!!!!!!!");
				return;
			}
			scheduler.Add(this);
		}

		protected abstract void OnStart();

		protected abstract bool OnStep(float deltaTime);
	}
}
