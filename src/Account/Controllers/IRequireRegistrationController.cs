/// <summary>
/// A Feature that requires the registration completion. 
/// </summary>

namespace Account.Controllers
{
    /// <summary>
    /// This is the base of both the Account connect and login controllers, so the signal below is
    /// shared by every login and connect path.
    /// </summary>
    public interface IRequireRegistrationController
    {
        /// <summary>
        /// This Signal let's the Client know that the Registration is required to perform the current request.
        /// </summary>
        Peldevio.Signals.Signal<Models.SignupInfo> RequireRegistrationSignal { get; }
    }
}
