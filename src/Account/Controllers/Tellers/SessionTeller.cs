/*
 * Sends each kind of login as a "login" request that differs only in its one field: an access
 * token, a login and password, this device's unique identifier, or a Tormetro token. Disconnect
 * sends the access token as a "disconnect" request.
 */
using Utils.Remote;

namespace Account.Controllers.Tellers
{
    /// <summary>
    /// Sends the login and disconnect requests; the controllers take the "login" answer.
    /// </summary>
    public class SessionTeller : ISessionTeller
    {
        [Inject] public IMobileApi Api { get; set; }

        public void LoginViaAccessToken(string accessToken) => Api.Send("login", new ApiObject { { "access_token", accessToken } });

        public void LoginViaCredentials(string login, string password) => Api.Send("login", new ApiObject { { "login", login }, { "password", password } });

        public void LoginViaDevice() => Api.Send("login", new ApiObject { { "device_id", UnityEngine.SystemInfo.deviceUniqueIdentifier } });

        public void LoginViaTormetroB2C(string tormetroAccessToken) => Api.Send("login", new ApiObject { { "tormetro_token", tormetroAccessToken } });

        public void Disconnect(string accessToken) => Api.Send("disconnect", new ApiObject { { "access_token", accessToken } });
    }
}
