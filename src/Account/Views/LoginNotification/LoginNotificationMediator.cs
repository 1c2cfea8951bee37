using Peldevio.Sections;

namespace Account.Views.LoginNotification
{
	/// <summary>
	/// Shows the notification it was opened with; OK goes back.
	/// </summary>
	public class LoginNotificationMediator : SectionMediator
	{
		[Inject] public LoginNotificationView View { get; set; }

		public override ISectionView SectionView => View;

		protected override void Init(object data)
		{
			var payload = (LoginNotificationPayload)data;
			View.UpdateView(payload.Title, payload.Text);
			Listeners.Register(View.OKSignal, Switcher.Back);
		}
	}
}
