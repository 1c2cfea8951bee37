using Account.Models;

namespace Account.Controllers
{
    /// <summary>
    /// Auto login is available while a token from an earlier login is remembered.
    /// </summary>
    public class RememberMeController : IRememberMeController
    {
        public RememberMe Remember { get; } = new RememberMe();

        public bool AutoLoginAvailable
        {
            get { return AppConfig.Account.UseAutoLogin && !string.IsNullOrEmpty(Remember.access_token); }
        }

        public void DisableAutoLogin()
        {
            Remember.access_token = null;
        }
    }
}
