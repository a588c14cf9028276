using System.Collections.Generic;
using UnityEngine;

namespace Ralmerex.Schedule
{
	/// <summary>
	/// Runs the scheduled actions of the scene, one step per frame each, and drops those that
	/// have finished.
	/// </summary>
	public class Scheduler : MonoBehaviour 
	{
		static Scheduler _instance;

		List<ScheduleAction> _actions = new List<ScheduleAction>();

		/// <summary>
		/// The scheduler of the scene, or null when the scene holds none.
		/// </summary>
		public static Scheduler GetInstance()
		{
			return _instance;
		}

		void Awake()
		{
			_instance = this;
		}

		void OnDestroy()
		{
			if (_instance == this)
			{
				_instance = null;
			}
		}

		public void Add(ScheduleAction action)
		{
			_actions.Add(action);
		}

		void Update()
		{
			// Actions added while stepping start on the next frame.
			ScheduleAction[] actions = _actions.ToArray();
			float deltaTime = Time.deltaTime;
			foreach (ScheduleAction action in actions)
			{
				if (action.Step(deltaTime))
				{
					_actions.Remove(action);
				}
			}
		}
	}
}
