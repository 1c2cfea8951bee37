// Stand-in for the game's backend (not available here): accounts, logins, password resets and device tokens.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Server
{
    public sealed class Account
    {
        public string Name, Password, Email, DeviceId;
        public bool HasProfile;
        public string Token = Guid.NewGuid().ToString("N");
        public readonly List<string> DeviceTokens = new List<string>();
        public bool Guest => Name == null;
    }

    public sealed partial class State
    {
        public readonly List<Account> Accounts = new List<Account> { new Account { Name = "alice", Password = "secret", Email = "alice@example.com", HasProfile = true } };

        public Account Find(Func<Account, bool> match)
        {
            return Accounts.Find(a => match(a));
        }
    }

    public sealed partial class GameServer
    {
        /// <summary>The account of a connected session: init's token names it.</summary>
        public Account AccountOf(Session session)
        {
            return State.Find(a => a.Token == session.Token);
        }

        private void AccountHandlers()
        {
            Handlers["login"] = (session, data) => Login(data);
            Handlers["disconnect"] = (session, data) => new Dictionary<string, object>();
            Handlers["password_reset"] = (session, data) =>
            {
                var account = State.Find(a => a.Name == (string)data["username"] && a.Email == (string)data["email"]);
                return account == null
                    ? Error("password_reset.unknown")
                    : new Dictionary<string, object> { { "message", "A link to set a new password was sent to " + account.Email + "." } };
            };
            Handlers["register_device_token"] = (session, data) =>
            {
                var account = AccountOf(session);
                if (account == null) return Error("session.unknown");
                account.DeviceTokens.Add((string)data["device_token"]);
                return new Dictionary<string, object>();
            };
        }

        /// <summary>By name and password, by a former login's token, or as this device's guest; with the account's web views.</summary>
        private object Login(JsonObject data)
        {
            Account account;
            if (data["login"] != null)
            {
                account = State.Find(a => a.Name == (string)data["login"] && a.Password == (string)data["password"]);
            }
            else if (data["access_token"] != null)
            {
                account = State.Find(a => a.Token == (string)data["access_token"]);
            }
            else
            {
                var device = (string)data["device_id"];
                account = State.Find(a => a.Guest && a.DeviceId == device);
                if (account == null && device != null)
                {
                    account = new Account { DeviceId = device };
                    State.Accounts.Add(account);
                }
            }
            if (account == null) return Error("login.invalid");
            var uid = account.Name ?? account.Token;
            return new Dictionary<string, object>
            {
                { "access_token", account.Token }, { "uid", uid }, { "guest", account.Guest },
                { "has_profile", account.HasProfile }, { "completed_album_url", "https://stickeralbum.example/albums/" + uid + "/wallpaper" },
            };
        }

        private static Dictionary<string, object> Error(string message)
        {
            return new Dictionary<string, object> { { "error", message } };
        }
    }
}
