using System.Collections.Generic;
using Peldevio.Signals;
using UnityEngine;

namespace Utils
{
	/// <summary>
	/// Signals the application's pause and resume, except while a pauser holds them off, e.g. while
	/// a native screen covers the app.
	/// </summary>
	public class ApplicationSignals : MonoBehaviour, IApplicationSignals
	{
		private readonly HashSet<object> pausers = new HashSet<object>();

		public Signal PauseSignal { get; } = new Signal();
		public Signal ResumeSignal { get; } = new Signal();

		public void DeactivateFor(object pauser) => pausers.Add(pauser);
		public void ActivateFor(object pauser) => pausers.Remove(pauser);

		private void OnApplicationPause(bool paused)
		{
			if (pausers.Count == 0) (paused ? PauseSignal : ResumeSignal).Dispatch();
		}
	}
}
