/*
 * Declares the session requests: login by access token, by credentials, by device or by Tormetro
 * B2C token, and disconnect by access token. All of them return void.
 */
namespace Account.Controllers.Tellers
{
    public interface ISessionTeller
    {
        void LoginViaAccessToken(string accessToken);
        void LoginViaCredentials(string login, string password);
        void LoginViaDevice();
        void LoginViaTormetroB2C(string tormetroAccessToken);
        void Disconnect(string accessToken);
    }
}
