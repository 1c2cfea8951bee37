/*
 * Reads an established session from the login answer's data into two groups: login details and
 * flags for web views.
 */
using Peldevio.Collections;
using Utils.Remote.Mapping;

namespace Account.Models
{
    /// <summary>
    /// An established account session, read from the server's login answer.
    /// </summary>
    public class Session
    {
        public Session(Dictionary<string, object> data)
        {
            // Missing fields fall back, strings to null and flags to false. IsLoggedIn is set to
            // true whatever the data holds.
            Login = new LoginInfo
            {
                IsLoggedIn = true,
                AccessToken = Reader.String(data, "access_token", null),
                Uid = Reader.String(data, "uid", null),
                IsGuest = Reader.Bool(data, "guest", false)
            };
            // The web view details come from the same flat data object, not from a nested one.
            WebViews = new WebViewsInfo
            {
                HasProfile = Reader.Bool(data, "has_profile", false),
                completed_album_url = Reader.String(data, "completed_album_url", null)
            };
        }

        public LoginInfo Login { get; private set; }

        public WebViewsInfo WebViews { get; private set; }

        public class LoginInfo
        {
            public bool IsLoggedIn { get; set; }
            public string AccessToken { get; set; }
            public string Uid { get; set; }
            public bool IsGuest { get; set; }
        }

        public class WebViewsInfo
        {
            public bool HasProfile { get; set; }
            public string completed_album_url { get; set; }
        }
    }
}
