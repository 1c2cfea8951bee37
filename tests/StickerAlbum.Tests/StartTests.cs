/*
 * Starts the app against seeded server states and checks what the boot sequence shows. A normal
 * start downloads the assets and reaches the login screen. Seeds that break the boot config, the
 * asset manifest or the asset files each lead to their own message, and a broken boot config can
 * be retried from the OK button. A game-over config shows a notice whose OK opens its link while
 * the notice stays up and login never appears.
 */
using Assets.Models;
using Assets.Services;
using Peldevio.Sections;
using UnityEngine;
using Xunit;

namespace StickerAlbum.Tests
{
    public class StartTests : Scene
    {
        [Fact]
        public void BootsThroughTheDownloadToTheSigninLevel()
        {
            Start();
            var assets = Binder.GetInstance<IAssetManager>();
            var shown = 0f;
            // Mathf.Max keeps the highest percentage any change signal reported, so the assertion
            // checks that the progress reached 1 at some point.
            assets.Info.ChangeSignal.AddListener(() => shown = Mathf.Max(shown, assets.Info.Percentage));

            var switcher = Binder.GetInstance<ISwitcher>();
            RunUntil(() => switcher.Current?.Name == Screens.Account.Login);

            Assert.Equal(DownloadState.Finish, assets.Info.State);
            Assert.Equal(1f, shown);
            Assert.True(assets.IsAvailable(AssetType.Babel, "en.json"));
        }

        [Fact]
        public void AFailedBootConfigShowsTheCommunicationErrorAndRetries()
        {
            Start(state => state.BootBroken = true);

            RunUntil(() => Text("MessageLabel") != null);
            Assert.Equal("The server can't be reached. Please try again.", Text("MessageLabel"));

            // The server is repaired before OK is tapped, so the retry succeeds and login appears.
            Server.State.BootBroken = false;
            Tap("OkButton");
            RunUntil(() => Find("LoginButton") != null);
        }

        /// <summary>
        /// One case breaks only the manifest and the other only the files, and both must produce
        /// the same message.
        /// </summary>
        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void AFailedDownloadShowsTheDownloadFailure(bool manifest, bool files)
        {
            Start(state => { state.AssetsBroken = manifest; state.AssetFilesBroken = files; });

            RunUntil(() => Text("MessageLabel") != null);
            Assert.Equal("The download failed. Please try again.", Text("MessageLabel"));
        }

        [Fact]
        public void AGameOverConfigShowsItsNoticeWhoseOkOpensItsUrlAndTheNoticeStays()
        {
            Start(state => state.GameOver = new Server.GameOver { Title = "Game over", Text = "Thanks for collecting.", Url = "https://stickeralbum.example/over" });

            RunUntil(() => Text("MessageLabel") != null);
            Assert.Equal("Game over\nThanks for collecting.", Text("MessageLabel"));
            Tap("OkButton");
            RunUntil(() => Application.OpenedUrls.Contains("https://stickeralbum.example/over"));
            // Two more seconds of frames show that opening the link neither closes the notice nor
            // moves on to login.
            Frames.RunSeconds(2f);
            Assert.Equal("Game over\nThanks for collecting.", Text("MessageLabel"));
            Assert.Null(Find("LoginButton"));
        }
    }
}
