namespace Ralmerex.Schedule
{
	/// <summary>
	/// Calls a function when the action starts and finishes in the same step.
	/// </summary>
	public class CallFunc : ScheduleAction
	{
		System.Action _func;

		public static CallFunc CreateOnce(System.Action func)
		{
			CallFunc callFunc = new CallFunc();
			callFunc._func = func;
			return callFunc;
		}

		protected override void OnStart()
		{
			_func();
		}

		protected override bool OnStep(float deltaTime)
		{
			return true;
		}
	}
}
