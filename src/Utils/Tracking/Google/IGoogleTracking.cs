/*
 * Analytics tracker contract: Initialized reports its setup, a tracking id is set, then views and
 * events are sent, with events resetting custom values by default.
 */
using UnityEngine;

namespace Utils.Tracking.Google
{
	public interface IGoogleTracking
	{
		bool Initialized { get; }

		void TrackerWithTrackingId(string id);

		void SendView(string path);

		void SendEventWith(string category, string action, string buttonName, long aValue, bool resetCustomAfterEvent = true);
	}
}
