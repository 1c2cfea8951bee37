/// <summary>
/// A controller that initiates a connection with Recharge and establishes a session.
/// </summary>
namespace Account.Controllers
{
    /// <summary>
    /// This contract inherits RequireRegistrationSignal, so a connect attempt can end on that
    /// signal as well as on success or failure.
    /// </summary>
    public interface IConnectController : IRequireRegistrationController
    {
        /// <summary>
        /// The Signal for a successful connection. The session is now accessible via the ISessionController.
        /// </summary>
        Peldevio.Signals.Signal SuccessSignal { get; }

        /// <summary>
        ///  The signal that identifies an error during the connection process.
        /// </summary>
        Peldevio.Signals.Signal<global::Models.Error> FailureSignal { get; }

        /// <summary>
        /// Only the Tormetro token is passed here, and the method returns nothing, so every outcome
        /// arrives through the signals above.
        /// </summary>
        void ConnectWithTormetroB2C(string tormetroAccessToken);
    }
}
