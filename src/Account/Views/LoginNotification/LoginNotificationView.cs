/*
 * Shows a login notice dialog: Init caches the mapping and routes OK clicks to OKSignal,
 * UpdateView sets both texts, and the dialog pops in and out over 0.3 seconds.
 */
using Peldevio.Queues;
using Peldevio.Sections;
using Peldevio.Signals;
using Peldevio.UI;

namespace Account.Views.LoginNotification
{
	public class LoginNotificationView : SectionView
	{
		private LoginNotificationMapping ui;

		public readonly Signal OKSignal = new Signal();

		public LoginNotificationView() { }

		public override void Init()
		{
			// Must run before UpdateView or either transition, since both read ui.
			ui = GetComponent<LoginNotificationMapping>();

			UIHelper.DetectClick(ui.OKButton, OKSignal.Dispatch);
		}

		public void UpdateView(string title, string notificationText)
		{
			ui.TitleLabel.text            = title;
			ui.NotificationTextLabel.text = notificationText;
		}

		protected override IQueueable GetInTransition()  => CanvasGroupTransitions.Pop.In(ui.Dialog, 0.3f);

		protected override IQueueable GetOutTransition() => CanvasGroupTransitions.Pop.Out(ui.Dialog, 0.3f);
	}
}
