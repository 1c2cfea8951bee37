/*
 * Checks the dashboard after login. The pack label and the temp and swap stack counts must come
 * from the seeded state, and a received_stickers push must join the temp stack. Claiming the daily
 * packs raises the count and starts the countdown. A guest tapping Challenges gets the guest
 * popup. A More entry opens its link, and an empty swap stack answers a swap tap with a message.
 */
using System.Collections.Generic;
using Account.Views.Connect.Popup;
using Controllers;
using UnityEngine;
using Xunit;

namespace StickerAlbum.Tests
{
    public class DashboardTests : Scene
    {
        [Fact]
        public void AfterLoginTheDashboardShowsThePacksAndPilesAndReceivedStickersJoinTheTempPile()
        {
            // Only the pack count is seeded; by default the temp stack holds 4 stickers and the
            // swap stack holds 1.
            Start(state => state.CollectionOf(state.Find(a => a.Name == "alice")).Packs = 5);
            Login();
            RunUntil(() => Text("PackAmount") == "5");
            Assert.Equal("4", Label("TempStack", "StickerAmount"));
            Assert.Equal("1", Label("SwapStack", "StickerAmount"));

            // Pushing two sticker ids raises the temp count from 4 to 6.
            Server.Push(Server.State.Find(a => a.Name == "alice").Token, "received_stickers", new Dictionary<string, object> { { "stickers", new[] { 3L, 4L } } });
            RunUntil(() => Label("TempStack", "StickerAmount") == "6");
        }

        [Fact]
        public void ClaimingTheDailyPacksRaisesThePackCountAndStartsTheCountdown()
        {
            Start();
            Login();
            // Without a seed, the count starts at 3; the claim brings it to 5, and the countdown's
            // HoursDecadesLabel must then read 2.
            RunUntil(() => Text("PackAmount") == "3");
            Tap("GetPacksButton");
            RunUntil(() => Text("PackAmount") == "5");
            RunUntil(() => Text("HoursDecadesLabel") == "2");
        }

        [Fact]
        public void AGuestTappingChallengesGetsTheGuestPopup()
        {
            Start();
            RunUntil(() => Find("CloseButton") != null);
            // Closing the login prompt without logging in leaves the app in guest mode.
            Tap("CloseButton");
            RunUntil(() => Find("Challenges") != null);
            Tap("Challenges");
            RunUntil(() => Find("OkButton")?.GetComponentInParent<GuestPopupView>() != null);
        }

        [Fact]
        public void AMoreMenuEntryOpensItsPage()
        {
            Start();
            Login();
            RunUntil(() => Find("More") != null);
            Tap("More");
            RunUntil(() => Text("Label") == "Rules");
            Tap("Button");
            RunUntil(() => Application.OpenedUrls.Contains("https://stickeralbum.example/rules"));
        }

        [Fact]
        public void TheSwapAreaAsksForStickersWhenTheSwapStackIsEmpty()
        {
            Start(state => state.CollectionOf(state.Find(a => a.Name == "alice")).Swap.Clear());
            Login();
            RunUntil(() => Label("SwapStack", "StickerAmount") == "0");
            Tap("SwapArea");
            // With the swap stack cleared, a tap on the swap area gives this message instead of
            // starting a swap.
            RunUntil(() => Text("MessageLabel") == "Put stickers on your swap stack to ask for a swap.");
        }
    }
}
