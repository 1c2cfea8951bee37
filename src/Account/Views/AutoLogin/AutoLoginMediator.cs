/*
 * Runs the remembered login when the section activates. With auto login available, it shows the
 * view and logs in with the stored token; a success loads the download, and a failure clears the
 * token and switches to the login screen. Without auto login available, it goes to the login
 * screen at once.
 */
using Account.Controllers;
using Peldevio.Sections;
using Services;

namespace Account.Views.AutoLogin
{
    /// <summary>
    /// Logs in with the remembered token and goes on to the download; without one, or when it is
    /// refused, the login screen takes over.
    /// </summary>
    public class AutoLoginMediator : SectionMediator
    {
        [Inject] public AutoLoginView View { get; set; }
        [Inject] public IRememberMeController RememberMeController { get; set; }
        [Inject] public ILoginController LoginController { get; set; }
        [Inject] public ILevelLoader LevelLoader { get; set; }

        public override ISectionView SectionView => View;

        protected override void Init(object data)
        {
            Listeners
                .Register(LoginController.SuccessLoginSignal, LevelLoader.LoadDownload)
                .Register<global::Models.Error>(LoginController.FailedLoginSignal, _ => toLogin());
        }

        protected override void Activate()
        {
            if (!RememberMeController.AutoLoginAvailable)
            {
                toLogin();
                return;
            }
            View.Show();
            LoginController.LoginViaAccessToken(RememberMeController.Remember.access_token);
        }

        private void toLogin()
        {
            // Clearing the token first keeps the next activation from retrying a token that was
            // refused or is absent.
            RememberMeController.DisableAutoLogin();
            Switcher.ForgetAndTo(Screens.Account.Login);
        }
    }
}
