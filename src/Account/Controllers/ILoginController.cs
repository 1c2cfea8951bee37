/// <summary>
/// A Controller that will create a session with the current active account. 
/// </summary>
namespace Account.Controllers
{
    /// <summary>
    /// All four login paths report through the same two signals and the inherited
    /// RequireRegistrationSignal, so listeners cannot tell from the signal alone which path was
    /// used.
    /// </summary>
    public interface ILoginController : IRequireRegistrationController
    {
        /// <summary>
        /// The signal that identifies that the login has been successful.
        /// </summary>
        Peldevio.Signals.Signal SuccessLoginSignal { get; }

        /// <summary>
        ///  The signal that idenfifies the cause of a failed login attempt.
        /// </summary>
        Peldevio.Signals.Signal<global::Models.Error> FailedLoginSignal { get; }

        /// <summary>
        /// Attempts to login the account with the given access token string. This implies logging
        /// in the session with an access token and therefore the right email is being used.
        /// </summary>
        /// <param name="accessToken">Access token.</param>
        void LoginViaAccessToken(string accessToken);

        /// <summary>
        /// Attempts to login an anonymous user that is identified by the device
        /// </summary>
        void LoginViaDevice();

        /// <summary>
        ///  Attempts to login an account with the specified login and password. The user will be
        ///  logged in with his username and password.
        /// </summary>
        /// <param name="login">Username or Email Login.</param>
        /// <param name="password">Password.</param>
        void LoginViaCredentials(string login, string password);

        /// <summary>
        /// Logins into Recharge using an Tormetro B2C authentication.
        /// </summary>
        /// <param name="tormetroAccessToken"></param>
        void LoginViaTormetroB2C(string tormetroAccessToken);
    }
}
