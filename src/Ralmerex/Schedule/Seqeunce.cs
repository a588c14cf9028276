namespace Ralmerex.Schedule
{
	/// <summary>
	/// Runs its actions one after another. An action that follows a finished one starts in the
	/// same frame, so a CallFunc after a RotateTo runs the frame the rotation ends.
	/// </summary>
	public class Seqeunce : ScheduleAction
	{
		ScheduleAction[] _actions;
		int _index;

		public static Seqeunce Create(params ScheduleAction[] actions)
		{
			Seqeunce sequence = new Seqeunce();
			sequence._actions = actions;
			return sequence;
		}

		protected override void OnStart()
		{
			_index = 0;
		}

		protected override bool OnStep(float deltaTime)
		{
			while (_index < _actions.Length)
			{
				if (!_actions[_index].Step(deltaTime))
				{
					return false;
				}
				_index ++;
				// The frame's time went to the finished action.
				deltaTime = 0;
			}
			return true;
		}
	}
}
