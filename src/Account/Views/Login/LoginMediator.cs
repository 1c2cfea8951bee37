using Account.Controllers;
using Peldevio.Notifications;
using Peldevio.Sections;
using Peldevio.Suspending;
using Services;

namespace Account.Views.Login
{
    /// <summary>
    /// Logs in with the given name and password, or as a guest on this device when the dialog is
    /// closed; a success goes on to the download, a failure shows its error.
    /// </summary>
    public class LoginMediator : SectionMediator
    {
        [Inject] public LoginView View { get; set; }
        [Inject] public ILoginController LoginController { get; set; }
        [Inject] public ILevelLoader LevelLoader { get; set; }
        [Inject] public INotifier Notifier { get; set; }
        [Inject] public ISuspender Suspender { get; set; }

        public override ISectionView SectionView => View;

        protected override void Init(object data)
        {
            Listeners
                .Register<string, string>(View.LoginSignal, login)
                .Register(View.CloseSignal, loginAsGuest)
                .Register(View.PasswordResetSignal, () => Switcher.To(Screens.Account.PasswordReset))
                .Register(LoginController.SuccessLoginSignal, onSuccess)
                .Register<global::Models.Error>(LoginController.FailedLoginSignal, onFailure);
        }

        private void login(string name, string password)
        {
            Suspender.Delay(this);
            LoginController.LoginViaCredentials(name, password);
        }

        private void loginAsGuest()
        {
            Suspender.Delay(this);
            LoginController.LoginViaDevice();
        }

        private void onSuccess()
        {
            Suspender.Finish(this);
            LevelLoader.LoadDownload();
        }

        private void onFailure(global::Models.Error error)
        {
            Suspender.Finish(this);
            Notifier.ShowError(error);
        }
    }
}
