/*
 * Turns Vuforia's status changes for one trackable into a detected-or-lost callback. A change that
 * keeps the trackable on the same side, such as DETECTED to TRACKED, calls nothing.
 */
using System;
using Vuforia;

namespace Assets.Features.Scanner.Scripts.Services
{
	/// <summary>
	/// Reports a trackable as detected or lost, once per change.
	/// </summary>
	public class VuforiaTrackNotifier : ITrackableEventHandler
	{
		private readonly TrackableBehaviour trackable;
		private readonly Action<TrackableBehaviour, bool> callback;

		public VuforiaTrackNotifier (TrackableBehaviour trackable, Action<TrackableBehaviour, bool> callback)
		{
			this.trackable = trackable;
			this.callback = callback;
		}

		public void OnTrackableStateChanged (TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
		{
			// Only a crossing is reported: a change from a status outside the three detected ones
			// to TRACKED calls back with true, and TRACKED to EXTENDED_TRACKED calls nothing.
			bool detected = isDetected (newStatus);
			if (detected != isDetected (previousStatus)) {
				callback (trackable, detected);
			}
		}

		private static bool isDetected (TrackableBehaviour.Status status)
		{
			return status == TrackableBehaviour.Status.DETECTED || status == TrackableBehaviour.Status.TRACKED || status == TrackableBehaviour.Status.EXTENDED_TRACKED;
		}
	}
}
