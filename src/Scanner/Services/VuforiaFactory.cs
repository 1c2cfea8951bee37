using System;
using Vuforia;

namespace Assets.Features.Scanner.Scripts.Services
{
	/// <summary>
	/// Turns the AR camera on and off. Vuforia starts some time after the camera is enabled, so
	/// Enable calls back once it has started, unless Disable comes first.
	/// </summary>
	public static class VuforiaFactory
	{
		private static Action pending;

		public static void Enable (Action callback)
		{
			pending = callback;
			VuforiaARController.Instance.RegisterVuforiaStartedCallback (started);
			VuforiaBehaviour.Instance.enabled = true;
		}

		public static void Disable ()
		{
			pending = null;
			VuforiaARController.Instance.UnregisterVuforiaStartedCallback (started);
			VuforiaBehaviour.Instance.enabled = false;
		}

		private static void started ()
		{
			VuforiaARController.Instance.UnregisterVuforiaStartedCallback (started);
			Action callback = pending;
			pending = null;
			callback ();
		}
	}
}
