/*
 * Error popup. CreateInstance loads the error prefab, parents it under the Sections holder and
 * attaches this view. Init shows the localized message and wires OK to Hide. CloseSignal fires
 * once the hide animation ends, before the object is destroyed.
 */
using Models;
using Peldevio.UI;
using strange.extensions.injector.api;
using UnityEngine;

namespace Peldevio.Notifications
{
	public class ErrorView : AbstractNotificationView
	{
		private const string POPUP_PREFAB = "Peldevio/Notifications/Error";
		private ErrorMapping ui;
		public readonly Signals.Signal CloseSignal = new Signals.Signal();
		/// <summary>
		/// Init reads this for the label text, so it must be set before Init runs.
		/// </summary>
		[Inject] public Localizers.IErrorLocalizer ErrorLocalizer { get; set; }
		public static ErrorView CreateInstance()
		{
			GameObject prefab = Instantiator.AsPrefab(POPUP_PREFAB);
			var child = ViewHelper.AddChild(Holder, prefab);
			return child.AddComponent<ErrorView>();
		}
		public void Init(Error error)
		{
			Init();
			ui = gameObject.GetComponent<ErrorMapping>();
			UIHelper.DetectClick(ui.OkButton, Hide);
			ui.MessageLabel.text = ErrorLocalizer.Message(error);
		}
		protected override void OnHide() { CloseSignal.Dispatch(); }
	}
}
