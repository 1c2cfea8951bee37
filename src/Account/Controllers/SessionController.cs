/*
 * Builds the current session from each successful "login" answer, stores its access token in the
 * remembered login and connects the other API with it; a failed answer leaves the session as it
 * was. Logout asks the teller to disconnect the token, drops the session, clears the remembered
 * token and then raises LogoutSignal.
 */
using Account.Controllers.Tellers;
using Account.Models;
using Peldevio.Signals;
using Utils.Remote;

namespace Account.Controllers
{
    /// <summary>
    /// Holds the current account session: a successful login establishes it, remembers its token
    /// and connects the API; Logout ends it.
    /// </summary>
    public class SessionController : ISessionController
    {
        [Inject] public IMobileApi MobileApi { get; set; }
        [Inject] public IApi Api { get; set; }
        [Inject] public ISessionTeller Teller { get; set; }
        [Inject] public IRememberMeController RememberMeController { get; set; }

        public Session Current { get; private set; }

        public Signal LogoutSignal { get; } = new Signal();

        public bool IsLoggedIn
        {
            // False before the first successful login and after Logout, because Current is null
            // then.
            get { return Current != null && Current.Login.IsLoggedIn; }
        }

        [PostConstruct]
        public void PostConstruct()
        {
            MobileApi.Dispatcher.AddSubscriber("login", response =>
            {
                if (response.HasError) return;
                Current = new Session(response.Data);
                RememberMeController.Remember.access_token = Current.Login.AccessToken;
                Api.Connect(Current.Login.AccessToken);
            });
        }

        public void Logout()
        {
            // Logging out twice, or before any login, does nothing and raises no signal.
            if (Current == null) return;
            Teller.Disconnect(Current.Login.AccessToken);
            Current = null;
            RememberMeController.DisableAutoLogin();
            LogoutSignal.Dispatch();
        }
    }
}
