/*
 * Tests received swaps from the dashboard's ReceivedSwapBubble. The first test seeds one more swap
 * pile sticker and a second received swap. It then steps through both swaps, sharing a received
 * sticker, and checks the bonus and countdown notices and the stack counts at the end. The second
 * test removes the swaps on the server after the bubble shows, so opening it gives the error and
 * returns to the dashboard. TapWhenReady waits for a button to become interactable, since a tap
 * before then would not act.
 */
using System.Collections.Generic;
using Server;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace StickerAlbum.Tests
{
    public class SwapTests : Scene
    {
        private static void TapWhenReady(string name)
        {
            RunUntil(() => Find(name)?.GetComponent<Button>().IsInteractable() == true);
            Tap(name);
        }

        [Fact]
        public void ExecutingTheReceivedSwapsExchangesTheirStickersOnBothStacksWithTheBonusAndTheCountdown()
        {
            Start(state =>
            {
                // Sticker 5 goes on the swap pile so the seeded swap has something to give.
                // Together with the swap already on the server this makes the bubble show 2.
                state.CollectionOf(state.Find(a => a.Name == "alice")).Swap.Add(5);
                state.ReceivedSwaps.Add(new ReceivedSwap { Given = new List<long> { 5 }, Received = new List<long> { 11 } });
            });
            Login();
            RunUntil(() => Label("ReceivedSwapBubble", "Amount") == "2");
            // Bubble is looked up under ReceivedSwapBubble so that no other object with the same
            // name is clicked.
            UnityEngine.EventSystems.PointerInput.Click(Child("ReceivedSwapBubble", "Bubble"));
            RunUntil(() => Text("CountdownLabel") == "Swap 1 of 2");
            // The received sticker can be shared.
            Tap("ShareButton");
            Assert.Contains("I got KSA 2 for my sticker album!", NativeShare.Shared);

            TapWhenReady("OkButton");
            RunUntil(() => Text("InfoLabel") == "Your swaps earned you a fan sticker.");
            // CloseButtons[0] is the object's literal name, which Find matches as it stands.
            TapWhenReady("CloseButtons[0]");
            RunUntil(() => Text("InfoLabel") == "3 more swaps until your next fan sticker.");
            TapWhenReady("CloseButtons[0]");
            RunUntil(() => Text("CountdownLabel") == "Swap 2 of 2");
            TapWhenReady("OkButton");
            RunUntil(() => Text("InfoLabel") == "2 more swaps until your next fan sticker.");
            TapWhenReady("CloseButtons[0]");

            // Both swaps give away their swap pile stickers, so the swap pile ends at 0 and the
            // bubble is gone.
            RunUntil(() => Label("SwapStack", "StickerAmount") == "0");
            Assert.Equal("7", Label("TempStack", "StickerAmount"));
            Assert.Null(Find("ReceivedSwapBubble"));
        }

        [Fact]
        public void ASwapNoLongerAvailableShowsTheErrorAndGoesBack()
        {
            Start();
            Login();
            RunUntil(() => Find("ReceivedSwapBubble") != null);
            // The swaps are cleared on the server after the bubble is already shown, so opening it
            // asks for a swap that no longer exists.
            Server.State.ReceivedSwaps.Clear();
            UnityEngine.EventSystems.PointerInput.Click(Child("ReceivedSwapBubble", "Bubble"));
            RunUntil(() => Text("MessageLabel") == "This swap is no longer available.");
            Tap("OkButton");
            RunUntil(() => Find("PackAmount") != null);
            // The refused swap leaves the swap pile at its starting count of 1.
            Assert.Equal("1", Label("SwapStack", "StickerAmount"));
        }
    }
}
