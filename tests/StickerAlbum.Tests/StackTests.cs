/*
 * Drives the temp, swap and closed stacks on the dashboard and checks the server's piles after
 * each move. DragOntoSwapStack opens the temp stack, drags its first sticker onto the closed
 * stack, closes, and returns the sticker's id. The tests cover a completed move, a move the server
 * refuses, and closing with no move. The last test sends two StackMovements straight to the stack
 * controller and checks that their callbacks arrive in the order sent.
 */
using System.Collections.Generic;
using Controllers;
using Models;
using Models.StickerMovement;
using Scenes.Dashboard.Views.Stacks;
using UnityEngine.EventSystems;
using Xunit;

namespace StickerAlbum.Tests
{
    public class StackTests : Scene
    {
        /// <summary>
        /// This is evaluated on each access, so assertions read the server's collection as it is at
        /// that moment.
        /// </summary>
        private global::Server.Collection Alice { get { return Server.State.CollectionOf(Server.State.Find(a => a.Name == "alice")); } }

        private static string Amount(string pile)
        {
            return Label(pile, "StickerAmount");
        }

        /// <summary>
        /// Opens the temp stack from the dashboard, drags its first sticker onto the swap stack and
        /// closes.
        /// </summary>
        private static long DragOntoSwapStack()
        {
            Tap("TempStack");
            RunUntil(() => Find("OpenedStickerHolder")?.transform.childCount > 0);
            var sticker = Find("OpenedStickerHolder").transform.GetChild(0).gameObject;
            // The id is read before the drag so the test can look for it on the server's swap pile
            // afterwards.
            var id = sticker.GetComponent<StickerView>().Sticker.id;
            PointerInput.Drag(sticker, Find("ClosedStack"));
            Tap("CloseButtons");
            return id;
        }

        [Fact]
        public void AStickerDraggedOntoTheSwapStackMovesThereWhenTheStacksClose()
        {
            Start();
            Login();
            RunUntil(() => Find("TempStack") != null && Amount("TempStack") == "4");
            var id = DragOntoSwapStack();
            RunUntil(() => Find("TempStack") != null && Amount("TempStack") == "3");
            Assert.Equal("2", Amount("SwapStack"));
            // The swap pile starts with sticker 2, and the dragged id is appended after it. That
            // moves the temp count from 4 to 3 and the swap count from 1 to 2.
            Assert.Equal(new[] { 2L, id }, Alice.Swap);
            Assert.Equal(3, Alice.Temp.Count);
        }

        [Fact]
        public void AMoveTheServerRefusesShowsTheCriticalError()
        {
            Start();
            Login();
            RunUntil(() => Find("TempStack") != null && Amount("TempStack") == "4");
            // Emptying the server's temp pile while the screen still shows four stickers makes the
            // server refuse the move. The swap pile therefore stays [2].
            Alice.Temp.Clear();
            DragOntoSwapStack();
            RunUntil(() => Text("MessageLabel") == "These stickers can't be moved any more.");
            Assert.Equal(new[] { 2L }, Alice.Swap);
        }

        [Fact]
        public void ClosingWithoutAMoveGoesBackAtOnce()
        {
            Start();
            Login();
            RunUntil(() => Find("TempStack") != null);
            Tap("TempStack");
            RunUntil(() => Find("CloseButtons") != null);
            Tap("CloseButtons");
            RunUntil(() => Find("TempStack") != null);
        }

        [Fact]
        public void MovesInFlightFinishInTheOrderTheyWereSent()
        {
            Start();
            Login();
            RunUntil(() => Find("TempStack") != null && Amount("TempStack") == "4");
            var finished = new List<string>();
            // Each callback appends to finished, so the list records the order in which the moves
            // completed. Sticker 7 is not on the swap pile, which holds only 2, so the first move
            // is expected to fail.
            var refused = new StackMovement(StackType.Swap, StackType.Temp, () => finished.Add("swap moved"), e => finished.Add(e.message));
            var moved = new StackMovement(StackType.Temp, StackType.Swap, () => finished.Add("moved"), e => finished.Add(e.message));
            refused.MoveSticker(7);
            moved.MoveSticker(9);
            Binder.GetInstance<IStackController>().MoveSticker(refused);
            Binder.GetInstance<IStackController>().MoveSticker(moved);
            // Both moves are sent before waiting. The expected order shows the refused move
            // finishing first, and the swap count of 2 shows the second move landed.
            RunUntil(() => finished.Count == 2);
            Assert.Equal(new[] { "move_stickers.impossible", "moved" }, finished);
            Assert.Equal("2", Amount("SwapStack"));
        }
    }
}
