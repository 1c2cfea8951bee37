/*
 * Base for popup notifications. Init must run first, because it fetches the mapping that Show and
 * Hide animate. Show pops the window in and fades the backdrop in together over 0.3 s, then calls
 * OnShow. Hide plays both out, then calls OnHide before destroying the popup's object.
 */
using Peldevio.Mediation;
using Peldevio.Queues;
using Peldevio.Sections;
using Peldevio.UI;
using UnityEngine;

namespace Peldevio.Notifications
{
	public abstract class AbstractNotificationView : View
	{
		private AbstractNotificationMapping _ui;
		/// <summary>
		/// Looked up by tag on every access; subclasses parent new popups under it.
		/// </summary>
		protected static GameObject Holder { get { return GameObject.FindWithTag("Sections"); } }
		protected AbstractNotificationView() { }
		protected void Init() { _ui = gameObject.GetComponent<AbstractNotificationMapping>(); }
		public void Show()
		{
			Q.Parallel(
				CanvasGroupTransitions.Pop.In(_ui.NotificationWindow, 0.3f),
				CanvasGroupTransitions.Fade.In(_ui.NotificationBackdrop, 0.3f)
			).Play(OnShow);
		}
		public void Hide()
		{
			Q.Parallel(
				CanvasGroupTransitions.Pop.Out(_ui.NotificationWindow, 0.3f),
				CanvasGroupTransitions.Fade.Out(_ui.NotificationBackdrop, 0.3f)
			).Play(delegate() { OnHide(); ViewHelper.Destroy(gameObject); });
		}
		protected virtual void OnHide() { }
		protected virtual void OnShow() { }
	}
}
