/*
 * Drives the login flows through the app against the in-process server and checks the session the
 * client holds. A wrong password must show its message and leave the session logged out, while a
 * good login makes the API ready and logs in the expected user. A restart must log in again with
 * no second Login call. The password-reset form must end on its notification and return to the
 * login screen, and the device token must reach the server account exactly once.
 */
using Account.Controllers;
using Peldevio.Sections;
using UnityEngine;
using Utils.Remote;
using Xunit;

namespace StickerAlbum.Tests
{
    public class AccountTests : Scene
    {
        private ISessionController Session => Binder.GetInstance<ISessionController>();

        [Fact]
        public void LoginWithGoodCredentialsConnectsAndWrongOnesShowTheError()
        {
            Start();
            Login("alice", "wrong");
            // The refusal arrives asynchronously, so the test waits for the message label to exist
            // before it reads the label.
            RunUntil(() => Text("MessageLabel") != null);
            Assert.Equal("Wrong name or password.", Text("MessageLabel"));
            Assert.False(Session.IsLoggedIn);
            // The error popup is dismissed before the second attempt, which is the no-argument
            // Login that the later Uid check shows logs in the seeded user.
            Tap("OkButton");

            Login();
            // Ready on the API is a later point than IsLoggedIn, so the login assertions below run
            // after the connection is fully up.
            RunUntil(() => Binder.GetInstance<IApi>().Ready);
            Assert.True(Session.IsLoggedIn);
            Assert.Equal("alice", Session.Current.Login.Uid);
        }

        [Fact]
        public void TheNextStartLogsInByItself()
        {
            Start();
            Login();
            RunUntil(() => Session.IsLoggedIn);

            // No Login follows the restart, so the wait below passes only if the session returns
            // by itself.
            Restart();
            RunUntil(() => Session.IsLoggedIn);
            Assert.Equal("alice", Session.Current.Login.Uid);
        }

        [Fact]
        public void PasswordResetShowsItsNotification()
        {
            Start();
            RunUntil(() => Find("PasswordResetButton") != null);
            Tap("PasswordResetButton");
            RunUntil(() => Find("Email") != null);
            Type("Username", "alice");
            Type("Email", "alice@example.com");
            Tap("PasswordResetButton");

            RunUntil(() => Text("NotificationTextLabel") != null);
            Assert.Equal("A link to set a new password was sent to alice@example.com.", Text("NotificationTextLabel"));
            Tap("OKButton");
            RunUntil(() => Binder.GetInstance<ISwitcher>().Current.Name == Screens.Account.Login);
        }

        [Fact]
        public void TheDeviceTokenIsSentOnceAfterLogin()
        {
            Start();
            Login();

            RunUntil(() => Server.State.Find(a => a.Name == "alice").DeviceTokens.Count > 0);
            // After the first token lands, three more seconds run so that a second send would have
            // time to arrive, and Assert.Single then catches any duplicate.
            Frames.RunSeconds(3f);
            Assert.Single(Server.State.Find(a => a.Name == "alice").DeviceTokens);
        }
    }
}
