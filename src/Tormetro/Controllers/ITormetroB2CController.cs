using Models;
using Peldevio.Signals;

namespace Tormetro.Controllers
{
    public interface ITormetroB2CController
    {
        /// <summary>
        /// The token exposed here is the one passed to the Account Tormetro B2C login and connect
        /// methods.
        /// </summary>
        string AccessToken { get; }

        Signal LoginSignal { get; }

        Signal<Error> ErrorSignal { get; }


        void LoginOrRegister();

        void Logout();
    }
}
