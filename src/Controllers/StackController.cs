using System;
using System.Linq;
using Models;
using Models.StickerMovement;
using Peldevio.Collections;
using Services;
using Utils.Remote;
using Utils.Remote.Mapping;

namespace Controllers
{
    /// <summary>
    /// Holds the stacks and the album: "init" gives their state, "received_stickers" adds its
    /// stickers to the stack that AppConfig names for them, and movements move stickers.
    /// </summary>
    public class StackController : IStackController
    {
        [Inject] public IApi Api { get; set; }
        [Inject] public IStickerRepository StickerRepository { get; set; }

        // No Message constant names the move; the server answers it under this name.
        private const string MoveStickers = "move_stickers";
        private readonly Queue<IStickerMovement> moving = new Queue<IStickerMovement>();

        public StackControllerInfo Info { get; } = new StackControllerInfo();

        [PostConstruct]
        public void PostConstruct()
        {
            Api.Dispatcher.AddSubscriber(Message.Basic.Init, response => Info.Update(response.Data));
            Api.Dispatcher.AddSubscriber(Message.Packs.ReceivedStickers, response =>
                Info.AddStickersToStack(AppConfig.Stacks.AddReceivedStickersTo, Reader.Lists.Long(response.Data, "stickers", new List<long>(0))));
            Api.Dispatcher.AddSubscriber(MoveStickers, response => moved(moving.Dequeue(), response));
        }

        public Sticker[] LastFromSwapStack(int n) => last(Info.Swap, n);

        public Sticker[] LastFromTempStack(int n) => last(Info.Temp, n);

        /// <summary>
        /// An empty movement finishes at once. Otherwise the server gets it as "move_stickers"; its
        /// answers come in the order of the requests, so each one finishes the oldest movement
        /// still waiting, after the stacks and the album took the move over.
        /// </summary>
        public void MoveSticker(IStickerMovement movement)
        {
            if (movement.IsEmpty)
            {
                movement.Finish();
                return;
            }
            movement.Start();
            moving.Enqueue(movement);
            Api.Send(MoveStickers, movement.ToApiObject());
        }

        private void moved(IStickerMovement movement, ApiResponse response)
        {
            if (response.HasError)
            {
                movement.Finish(response.Error);
                return;
            }
            Info.RemoveStickersFromStack(movement.FromStack, movement.StickerIds);
            if (movement.ToStack == StackType.Album) movement.Positions.ForEach(Info.GlueStickerToAlbum);
            else Info.AddStickersToStack(movement.ToStack, movement.StickerIds);
            movement.Finish();
        }

        /// <summary>
        /// The n stickers added last, oldest first, so the newest ends up on top of a pile.
        /// </summary>
        private Sticker[] last(Stack stack, int n)
        {
            var ids = stack.AllStickerIds;
            return ids.Skip(Math.Max(0, ids.Count - n)).Select(StickerRepository.Get).ToArray();
        }
    }
}
