using System;
using UnityEngine;

namespace Utils.ExclusiveViewStates
{
	/// <summary>
	/// A warning about an object's view state, with a labelled action that fixes it.
	/// </summary>
	public class ViewStateWarning
	{
		public readonly string Message;
		public readonly GameObject Target;
		public readonly string Label;
		public readonly Action Fix;

		public ViewStateWarning (string message, GameObject target, string label, Action fix)
		{
			Message = message;
			Target = target;
			Label = label;
			Fix = fix;
		}
	}
}
