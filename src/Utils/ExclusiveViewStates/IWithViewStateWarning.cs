/*
 * Contract for anything that can hand out its view state warning.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Utils.ExclusiveViewStates
{
	public interface IWithViewStateWarning
	{
		ViewStateWarning GetViewStateWarning ();
	}
}
