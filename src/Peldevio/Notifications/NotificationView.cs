/*
 * Plain-text popup built like the error popup. CreateInstance parents the notification prefab
 * under the Sections holder. Init shows the given text and wires OK to Hide. CloseSignal fires
 * once the hide animation ends, just before the object is destroyed.
 */
using Peldevio.UI;
using Peldevio.Signals;
using UnityEngine;

namespace Peldevio.Notifications
{
	public class NotificationView : AbstractNotificationView
	{
		private const string POPUP_PREFAB = "Peldevio/Notifications/Notification";
		private NotificationMapping ui;
		public readonly Signal CloseSignal = new Signal();
		public static NotificationView CreateInstance()
		{
			GameObject prefab = Instantiator.AsPrefab(POPUP_PREFAB);
			var child = ViewHelper.AddChild(Holder, prefab);
			return child.AddComponent<NotificationView>();
		}
		public void Init(string notification)
		{
			Init();
			ui = gameObject.GetComponent<NotificationMapping>();
			UIHelper.DetectClick(ui.OkButton, Hide);
			ui.MessageLabel.text = notification;
		}
		protected override void OnHide() { CloseSignal.Dispatch(); }
	}
}
