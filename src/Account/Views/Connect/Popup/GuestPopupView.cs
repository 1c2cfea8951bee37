using Peldevio.Notifications;
using Peldevio.Signals;
using Peldevio.UI;
using UnityEngine;

namespace Account.Views.Connect.Popup
{
	/// <summary>
	/// Tells a guest that the feature needs an account. CloseSignal fires after the hide
	/// transition ends.
	/// </summary>
	public class GuestPopupView : AbstractNotificationView
	{
		private const string POPUP_PREFAB = "Account/Connect/GuestPopup";
		public readonly Signal CloseSignal = new Signal();
		public static GuestPopupView CreateInstance()
		{
			var child = ViewHelper.AddChild(Holder, Instantiator.AsPrefab(POPUP_PREFAB));
			return child.AddComponent<GuestPopupView>();
		}
		public new void Init()
		{
			base.Init();
			UIHelper.DetectClick(gameObject.GetComponent<NotificationMapping>().OkButton, Hide);
		}
		protected override void OnHide() { CloseSignal.Dispatch(); }
	}
}
