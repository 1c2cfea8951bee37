// Stand-in for Vuforia (AR plug-in not available here): only the members src/ calls; the camera sees what the Player or a test says (CameraFeed.See).
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public class Trackable { }

    public class TrackableBehaviour : MonoBehaviour
    {
        public enum Status { NO_POSE, DETECTED, TRACKED, EXTENDED_TRACKED }

        readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();
        internal Status status;
        public string TrackableName { get; internal set; }
        public Trackable Trackable { get; } = new Trackable();

        public void RegisterTrackableEventHandler(ITrackableEventHandler handler) { handlers.Add(handler); }

        internal void Report(Status next)
        {
            var previous = status;
            status = next;
            foreach (var h in handlers.ToArray()) h.OnTrackableStateChanged(previous, next);
        }
    }

    public class DataSet
    {
        internal string path;
        internal TrackableBehaviour trackable;
        public bool Load(string path) { this.path = path; return true; }
    }

    /// <summary>An active data set has one trackable here, which stands for whatever target the camera is shown.</summary>
    public class ObjectTracker
    {
        internal bool started;
        public bool Start() { started = true; return true; }
        public void Stop() { started = false; }
        public DataSet CreateDataSet() { return new DataSet(); }
        /// <summary>Only a deactivated data set can be destroyed.</summary>
        public bool DestroyDataSet(DataSet dataSet, bool destroyTrackables) { return dataSet.trackable == null; }

        public bool ActivateDataSet(DataSet dataSet)
        {
            if (dataSet.trackable != null) return true;
            dataSet.trackable = new GameObject(dataSet.path).AddComponent<TrackableBehaviour>();
            TrackerManager.Instance.GetStateManager().behaviours.Add(dataSet.trackable);
            return true;
        }

        public bool DeactivateDataSet(DataSet dataSet)
        {
            TrackerManager.Instance.GetStateManager().behaviours.Remove(dataSet.trackable);
            dataSet.trackable = null;
            return true;
        }
    }

    public class StateManager
    {
        internal readonly List<TrackableBehaviour> behaviours = new List<TrackableBehaviour>();

        public IEnumerable<TrackableBehaviour> GetTrackableBehaviours() { return behaviours.ToArray(); }

        public void DestroyTrackableBehavioursForTrackable(Trackable trackable, bool destroyGameObject)
        {
            foreach (var tb in behaviours.ToArray())
            {
                if (tb.Trackable != trackable) continue;
                behaviours.Remove(tb);
                Object.Destroy(destroyGameObject ? (Object)tb.gameObject : tb);
            }
        }
    }

    public class TrackerManager
    {
        static TrackerManager instance;
        readonly ObjectTracker tracker = new ObjectTracker();
        readonly StateManager stateManager = new StateManager();

        static TrackerManager() { Frames.Resetting += () => instance = null; }

        public static TrackerManager Instance { get { return instance ?? (instance = new TrackerManager()); } }
        public T GetTracker<T>() where T : class { return tracker as T; }
        public StateManager GetStateManager() { return stateManager; }
    }

    /// <summary>The AR camera, off until enabled; Vuforia reports its start on the first frame it runs enabled.</summary>
    public class VuforiaBehaviour : MonoBehaviour
    {
        static VuforiaBehaviour instance;
        bool running;

        public static VuforiaBehaviour Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameObject("ARCamera").AddComponent<VuforiaBehaviour>();
                    instance.enabled = false;
                }
                return instance;
            }
        }

        void Update()
        {
            if (running) return;
            running = true;
            VuforiaARController.Instance.started?.Invoke();
        }

        void OnDisable() { running = false; }
    }

    public class VuforiaARController
    {
        static VuforiaARController instance;
        internal System.Action started;

        static VuforiaARController() { Frames.Resetting += () => instance = null; }

        public static VuforiaARController Instance { get { return instance ?? (instance = new VuforiaARController()); } }
        public void RegisterVuforiaStartedCallback(System.Action callback) { started += callback; }
        public void UnregisterVuforiaStartedCallback(System.Action callback) { started -= callback; }
    }

    public class CameraDevice
    {
        public static CameraDevice Instance { get; } = new CameraDevice();
        public bool SetFlashTorchMode(bool on) { return true; }
    }

    /// <summary>What the device camera sees, told by the Player (`scan TARGET`) or a test.</summary>
    public static class CameraFeed
    {
        /// <summary>
        /// Each active data set's trackable loses what it showed and reports targetName as TRACKED to its handlers.
        /// False when the tracker is not running or no data set is active.
        /// </summary>
        public static bool See(string targetName)
        {
            if (!TrackerManager.Instance.GetTracker<ObjectTracker>().started) return false;
            var trackables = TrackerManager.Instance.GetStateManager().behaviours.ToArray();
            foreach (var tb in trackables)
            {
                if (tb.status != TrackableBehaviour.Status.NO_POSE) tb.Report(TrackableBehaviour.Status.NO_POSE);
                tb.TrackableName = targetName;
                tb.Report(TrackableBehaviour.Status.TRACKED);
            }
            return trackables.Length > 0;
        }
    }
}
