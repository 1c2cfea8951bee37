/*
 * Sends a password reset request with the user name and email. The answer comes back through two
 * signals: the error on failure, or the answer's "message" text on success.
 */
using Peldevio.Signals;
using Utils.Remote;

namespace Account.Controllers
{
    /// <summary>
    /// Asks the server to send a password reset; the answer's message is the success text.
    /// </summary>
    public class PasswordResetController : IPasswordResetController
    {
        [Inject] public IMobileApi Api { get; set; }

        public Signal<string> ResetSuccessSignal { get; } = new Signal<string>();
        public Signal<global::Models.Error> ResetErrorSignal { get; } = new Signal<global::Models.Error>();

        [PostConstruct]
        public void PostConstruct()
        {
            Api.Dispatcher.AddSubscriber("password_reset", response =>
            {
                if (response.HasError) ResetErrorSignal.Dispatch(response.Error);
                else ResetSuccessSignal.Dispatch(Utils.Remote.Mapping.Reader.String(response.Data, "message", string.Empty));
            });
        }

        public void Reset(string username, string email)
        {
            Api.Send("password_reset", new ApiObject { { "username", username }, { "email", email } });
        }
    }
}
