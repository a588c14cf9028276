/*
 * Applies inspector-configured Animator parameters in one step: triggers first, then bools, floats
 * and integers, and completes at once.
 */
using UnityEngine;

namespace Ralmerex.Performance
{
	public class PeSwtichAnimation : PeNode
	{
		public Animator _animator;
		/// <summary>
		/// Each name is fired with SetTrigger, in array order.
		/// </summary>
		public string[] _triggers;

		/// <summary>
		/// Serializable so each name and value pair can be edited in the inspector.
		/// </summary>
		[System.Serializable]
		public struct BoolVar
		{
			public string name;
			public bool value;
		}

		[System.Serializable]
		public struct FloatVar
		{
			public string name;
			public float value;
		}

		[System.Serializable]
		public struct IntegerVar
		{
			public string name;
			public int value;
		}

		public BoolVar[] _boolVar;
		public FloatVar[] _floatVar;
		public IntegerVar[] _integerVar;
		
		protected override void PerformanceStart()
		{
			base.PerformanceStart();

			foreach (var trigger in _triggers)
			{
				_animator.SetTrigger(trigger);
			}

			// Each array needs at least an empty entry in the inspector; a null array would throw
			// in foreach.
			foreach (var boolvar in _boolVar)
			{
				_animator.SetBool(boolvar.name, boolvar.value);
			}

			foreach (var floatvar in _floatVar)
			{
				_animator.SetFloat(floatvar.name, floatvar.value);
			}

			foreach (var integervar in _integerVar)
			{
				_animator.SetInteger(integervar.name, integervar.value);
			}
			// Completes in the same call, so the next node does not wait for any transition.
			PerformanceComplete();
		}
	}
}
