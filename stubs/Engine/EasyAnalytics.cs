// Stand-in for the Google-analytics plug-in (the analytics service is not available here): keeps the tracking id, the views and the events it is sent.
using System.Collections.Generic;

public class EasyAnalytics
{
    public static readonly EasyAnalytics Instance = new EasyAnalytics();

    public string TrackingId { get; private set; }
    public readonly List<string> Views = new List<string>();
    public readonly List<string> Events = new List<string>();

    /// <summary>True once a tracking id is set.</summary>
    public bool Initialized { get { return TrackingId != null; } }

    public void trackerWithTrackingId(string id) { TrackingId = id; }

    public void sendView(string path) { Views.Add(path); }

    public void sendEventWith(string category, string action, string label, long value, bool resetCustomAfterEvent)
    {
        Events.Add(category + "/" + action + "/" + label + "/" + value + (resetCustomAfterEvent ? " (custom reset)" : ""));
    }
}
