/// <summary>
/// A controller that retrieves the current status of the Remember Me.
/// </summary>
namespace Account.Controllers
{
    /// <summary>
    /// Exposes the stored remember-me data together with whether an automatic login can be
    /// attempted.
    /// </summary>
    public interface IRememberMeController
    {
        Account.Models.RememberMe Remember { get; }

        /// <summary>
        /// The value is read-only here, and DisableAutoLogin is the only member that can change it
        /// through this contract.
        /// </summary>
        bool AutoLoginAvailable { get; }

        void DisableAutoLogin();
    }
}
