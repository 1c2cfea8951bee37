/*
 * Wires the reset screen. The view's reset signal goes to the controller and close goes back. A
 * success replaces this screen with the login notification, titled from the
 * "account.password_reset.title" text and showing the server's message. An error is shown by the
 * notifier while the screen stays.
 */
using Account.Controllers;
using Account.Views.LoginNotification;
using Peldevio.I18n;
using Peldevio.Notifications;
using Peldevio.Sections;

namespace Account.Views.PasswordReset
{
	/// <summary>
	/// Sends the reset; its success replaces this screen with the login notification, its error
	/// is shown here.
	/// </summary>
	public sealed class PasswordResetMediator : SectionMediator
	{
		[Inject] public PasswordResetView View { get; set; }
		[Inject] public IPasswordResetController PasswordResetController { get; set; }
		[Inject] public INotifier Notifier { get; set; }
		[Inject] public IBabel Babel { get; set; }

		public override ISectionView SectionView => View;

		protected override void Init(object data)
		{
			Listeners
				.Register<string, string>(View.ResetSignal, PasswordResetController.Reset)
				.Register(View.CloseSignal, Switcher.Back)
				.Register<string>(PasswordResetController.ResetSuccessSignal, message =>
					Switcher.ForgetAndTo(Screens.Account.LoginNotification, new LoginNotificationPayload(Babel.Get("account.password_reset.title"), message)))
				.Register<global::Models.Error>(PasswordResetController.ResetErrorSignal, error => Notifier.ShowError(error));
		}
	}
}
