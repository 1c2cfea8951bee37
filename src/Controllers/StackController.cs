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
    /// Holds the stacks and the album: "init" gives their state and "received_stickers" adds its
    /// stickers to the stack that AppConfig names for them.
    /// </summary>
    public class StackController : IStackController
    {
        [Inject] public IApi Api { get; set; }
        [Inject] public IStickerRepository StickerRepository { get; set; }

        public StackControllerInfo Info { get; } = new StackControllerInfo();

        [PostConstruct]
        public void PostConstruct()
        {
            Api.Dispatcher.AddSubscriber(Message.Basic.Init, response => Info.Update(response.Data));
            Api.Dispatcher.AddSubscriber(Message.Packs.ReceivedStickers, response =>
                Info.AddStickersToStack(AppConfig.Stacks.AddReceivedStickersTo, Reader.Lists.Long(response.Data, "stickers", new List<long>(0))));
        }

        public Sticker[] LastFromSwapStack(int n) => last(Info.Swap, n);

        public Sticker[] LastFromTempStack(int n) => last(Info.Temp, n);

        /// <summary>
        /// Moving stickers between the stacks comes with the stacks screen, which is not built yet.
        /// </summary>
        public void MoveSticker(IStickerMovement movement)
        {
            throw new NotImplementedException();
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
