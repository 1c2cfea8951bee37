/*
 * Starts four kinds of login by passing each straight to the session teller. It turns the server's
 * "login" answer into signals: FailedLoginSignal with the error when the answer has one,
 * SuccessLoginSignal otherwise. The session controller subscribes to the same "login" answer and
 * builds the session from it, so listeners here learn only the outcome.
 */
using Account.Controllers.Tellers;
using Account.Models;
using Peldevio.Signals;
using Utils.Remote;

namespace Account.Controllers
{
    /// <summary>
    /// Logs in through the session teller and reports the "login" answer: success once the session
    /// controller holds the session, the error otherwise.
    /// </summary>
    public class LoginController : ILoginController
    {
        [Inject] public IMobileApi Api { get; set; }
        [Inject] public ISessionTeller Teller { get; set; }
        [Inject] public ISessionController SessionController { get; set; }

        public Signal SuccessLoginSignal { get; } = new Signal();
        public Signal<global::Models.Error> FailedLoginSignal { get; } = new Signal<global::Models.Error>();
        public Signal<SignupInfo> RequireRegistrationSignal { get; } = new Signal<SignupInfo>();

        [PostConstruct]
        public void PostConstruct()
        {
            // The subscription is made in PostConstruct, after injection, because Api must be set
            // first. Every "login" answer from the dispatcher reaches this handler, whichever
            // login method sent the request.
            Api.Dispatcher.AddSubscriber("login", response =>
            {
                if (response.HasError) FailedLoginSignal.Dispatch(response.Error);
                else SuccessLoginSignal.Dispatch();
            });
        }

        public void LoginViaAccessToken(string accessToken) => Teller.LoginViaAccessToken(accessToken);
        public void LoginViaDevice() => Teller.LoginViaDevice();
        public void LoginViaCredentials(string login, string password) => Teller.LoginViaCredentials(login, password);
        public void LoginViaTormetroB2C(string tormetroAccessToken) => Teller.LoginViaTormetroB2C(tormetroAccessToken);
    }
}
