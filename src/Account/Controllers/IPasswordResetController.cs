namespace Account.Controllers
{
    /// <summary>
    /// Unlike the login and connect controllers, this contract does not inherit
    /// IRequireRegistrationController.
    /// </summary>
    public interface IPasswordResetController
    {
        /// <summary>
        /// Send a password reset for the given email.
        /// </summary>
        /// <param name="username">Username.</param>
        /// <param name="email">Email.</param>
        void Reset(string username, string email);

        /// <summary>
        /// Success carries a string payload and failure carries a Models.Error, so each needs its
        /// own handler signature.
        /// </summary>
        Peldevio.Signals.Signal<string> ResetSuccessSignal { get; }

        Peldevio.Signals.Signal<global::Models.Error> ResetErrorSignal { get; }
    }
}
