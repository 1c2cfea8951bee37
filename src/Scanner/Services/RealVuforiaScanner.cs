/*
 * Runs Vuforia object tracking for a scan. Start creates a hidden marker and enables Vuforia. Once
 * Vuforia is enabled, it loads and activates the context's dataset and attaches a notifier to each
 * trackable. Detections move the marker onto the detected trackable and are forwarded through
 * DetectSignal with the trackable name. Stop undoes this: it stops forwarding, destroys the
 * marker, removes the trackables, deactivates the dataset and disables Vuforia. The running flag
 * gates detections, so events that arrive before setup completes or after Stop are ignored.
 */
using System;
using Assets.Features.Scanner.Scripts.Services;
using Peldevio.Collections;
using Peldevio.Logging;
using Peldevio.Signals;
using Peldevio.UI;
using Scanner.Models;
using UnityEngine;
using Vuforia;

namespace Scanner.Services
{
	public class RealVuforiaScanner : IVuforiaScanner
	{
		private readonly Peldevio.Logging.Logger logger = new Peldevio.Logging.Logger ("Vuforia");
		private bool running = false;
		private DataSet dataSet;
		private GameObject marker;
		private ObjectTracker tracker;

		public RealVuforiaScanner ()
		{
		}

		public Signal<string, bool> DetectSignal { get; private set; }

		[PostConstruct]
		public void PostConstruct ()
		{
			DetectSignal = new Signal<string, bool> ();
		}

		public void Start (ScanContext context, ScanMode mode)
		{
			prepareMarker (mode);
			prepareVuforia (() => {
				useDataSet (context.DataSet);
				applyNotifiers ();
				// Set last, so detections pass only once the dataset and notifiers are in place.
				running = true;
			});
		}

		public void Stop ()
		{
			// Cleared first so a late detection cannot touch the marker destroyed next.
			running = false;
			cleanupMarker ();
			removeTrackables ();
			cleanupVuforia ();
		}

		private static void prepareVuforia (Action callback)
		{
			VuforiaFactory.Enable (callback);
		}

		private void cleanupVuforia ()
		{
			if (tracker != null) {
				// The tracker is stopped before the dataset is deactivated and destroyed, matching
				// the stop-then-change order in useDataSet.
				tracker.Stop ();
				if (dataSet != null) {
					// Deactivates and destroys it before the reference is dropped. A failure is only
					// logged.
					if (!tracker.DeactivateDataSet (dataSet)) {
						logger.Warn ("Could not deactivate dataset");
					}
					if (!tracker.DestroyDataSet (dataSet, false)) {
						logger.Warn ("Could not destroy dataset");
					}
					dataSet = null;
				}
				tracker = null;
			}
			VuforiaFactory.Disable ();
		}

		private void prepareMarker (ScanMode mode)
		{
			marker = MarkerFactory.Create (mode);
			// Hidden until a trackable is detected.
			marker.SetActive (false);
		}

		private void cleanupMarker ()
		{
			if (marker != null) {
				marker.Destroy ();
				marker = null;
			}
		}

		private void useDataSet (string path)
		{
			tracker = TrackerManager.Instance.GetTracker<ObjectTracker> ();
			// Stopped while the dataset is created and activated, then started again below. Each
			// failure is only logged, and the steps continue.
			tracker.Stop ();
			dataSet = tracker.CreateDataSet ();
			if (!dataSet.Load (path)) {
				logger.Warn ("Could not load dataset:", path);
			}
			if (!tracker.ActivateDataSet (dataSet)) {
				logger.Warn ("Could not activate dataset:", path);
			}
			if (!tracker.Start ()) {
				logger.Warn ("Could not start tracker");
			}
		}

		private void detection (TrackableBehaviour tb, bool detected)
		{
			if (!running) {
				return;
			}
			
			updateMarker (tb, detected);
			DetectSignal.Dispatch (tb.TrackableName, detected);
		}

		private void applyNotifiers ()
		{
			StateManager stateManager = TrackerManager.Instance.GetStateManager ();
			foreach (TrackableBehaviour tb in stateManager.GetTrackableBehaviours()) {
				var notifier = new VuforiaTrackNotifier (tb, detection);
				tb.RegisterTrackableEventHandler (notifier);
			}
		}

		private void updateMarker (TrackableBehaviour tb, bool detected)
		{
			marker.SetActive (detected);
			if (!detected) {
				return;
			}

			var trans = marker.transform;
			// Parenting to the trackable and resetting the local transform places the marker
			// exactly on the detected target.
			trans.parent = tb.transform;
			trans.localPosition = Vector3.zero;
			trans.localRotation = Quaternion.identity;
			trans.localScale = Vector3.one;
		}

		private void removeTrackables ()
		{
			StateManager stateManager = TrackerManager.Instance.GetStateManager ();
			// Copied into a list first so destroying behaviours does not change the collection
			// being walked.
			List<TrackableBehaviour> behaviours = new List<TrackableBehaviour> (stateManager.GetTrackableBehaviours ());
			behaviours.ForEach ((tb) => {
				stateManager.DestroyTrackableBehavioursForTrackable (tb.Trackable, true);
			});
		}

		private void setLight (bool on)
		{
			if (!CameraDevice.Instance.SetFlashTorchMode (on)) {
				logger.Log ("Couldn't toggle light");
			}
		}
	}
}
