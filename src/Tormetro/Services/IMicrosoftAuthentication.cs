/*
 * LoginOrRegister takes a Tormetro locale and a country. Its outcome surfaces through the Success
 * or Error signals, which carry strings, or through Cancel.
 */
using Peldevio.Signals;

namespace Tormetro.Services
{
    public interface IMicrosoftAuthentication
    {
        Signal<string> Success { get; }

        Signal<string> Error { get; }

        Signal Cancel { get; }

        void LoginOrRegister(string tormetroLocale, string tormetroCountry);

        void Logout();
    }
}
