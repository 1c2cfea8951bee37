/*
 * Adapts IGoogleTracking to the EasyAnalytics singleton: each member passes its arguments
 * unchanged to EasyAnalytics.Instance, so Initialized reports that object's state and nothing is
 * stored here.
 */
using System;

namespace Utils.Tracking.Google
{
	public sealed class TrackerBridge : IGoogleTracking
	{
		#region Instance

		private static TrackerBridge _Instance;

		public TrackerBridge ()
		{
		}

		public static TrackerBridge Instance
		{
			get
			{
				// Creates the shared instance on first read and returns that same object
				// afterwards.
				if (_Instance == null)
				{
					_Instance = new TrackerBridge ();
				}
				return _Instance;
			}
		}

		#endregion

		public bool Initialized { get { return EasyAnalytics.Instance.Initialized; } }

		public void TrackerWithTrackingId (string id)
		{
			EasyAnalytics.Instance.trackerWithTrackingId (id);
		}

		public void SendView (String path)
		{
			EasyAnalytics.Instance.sendView (path);
		}

		public void SendEventWith (string category, string action, string buttonName, long aValue, bool resetCustomAfterEvent = true)
		{
			EasyAnalytics.Instance.sendEventWith (category, action, buttonName, aValue, resetCustomAfterEvent);
		}
	}
}
