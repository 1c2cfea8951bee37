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

            Server.State.BootBroken = false;
            Tap("OkButton");
            RunUntil(() => Find("LoginButton") != null);
        }

        [Fact]
        public void AFailedDownloadShowsTheDownloadFailure()
        {
            Start(state => state.AssetsBroken = true);

            RunUntil(() => Text("MessageLabel") != null);
            Assert.Equal("The download failed. Please try again.", Text("MessageLabel"));
        }
    }
}
