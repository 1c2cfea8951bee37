/// <summary>
/// The controller responsible for managing an account session. An account may either be logged in
/// or logged out.
/// </summary>
namespace Account.Controllers
{
    /// <summary>
    /// A null Current is the documented state for no session.
    /// </summary>
    public interface ISessionController
    {
        /// <summary>
        /// The current account session or null if no session is established.
        /// </summary>
        Account.Models.Session Current { get; }

        /// <summary>
        /// A signal that will be activated as soon as the current account session changes.
        /// The session will either be established or it will be destroyed.
        /// </summary>
        Peldevio.Signals.Signal LogoutSignal { get; }

        /// <summary>
        /// This flag is declared separately from Current, and the contract does not state how the
        /// two relate.
        /// </summary>
        bool IsLoggedIn { get; }

        /// <summary>
        /// It returns void and LogoutSignal carries no payload, so listeners must read Current or
        /// IsLoggedIn to see the resulting state.
        /// </summary>
        void Logout();
    }
}
