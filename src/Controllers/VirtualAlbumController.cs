using Models;
using Models.StickerMovement;
using Models.VirtualAlbum;
using Peldevio.Collections;
using Peldevio.Signals;
using Services;

namespace Controllers
{
    /// <summary>
    /// Glues stickers from the stack AppConfig names into copies of that stack and of the album,
    /// collecting them in a movement; Flush saves the movement through the stack controller's move
    /// into the album.
    /// </summary>
    public class VirtualAlbumController : IVirtualAlbumController
    {
        [Inject] public IStackController StackController { get; set; }
        [Inject] public ISlotInAlbumResolver SlotInAlbumResolver { get; set; }

        private readonly TransientAlbum album = new TransientAlbum();
        private readonly TransientStack stack = new TransientStack();
        private AlbumMovement movement;

        public Signal FlushingStartSignal { get; } = new Signal();

        public Signal<bool, Error> FlushingEndSignal { get; } = new Signal<bool, Error>();

        public Signal<long> GlueSignal { get; } = new Signal<long>();

        /// <summary>
        /// The stickers on the stack that are not in the album yet.
        /// </summary>
        public List<long> GlueableStickerIds
        {
            get { return stack.StickerIds.FindAll(id => !album.HasSticker(id)); }
        }

        public Sticker FindGluedSticker(Slot slot)
        {
            return SlotInAlbumResolver.FindGluedSticker(slot, album);
        }

        public Sticker FindMatchingSticker(Slot slot)
        {
            return SlotInAlbumResolver.FindMatchingSticker(slot, stack);
        }

        /// <summary>
        /// A new movement takes the next glues, since one in flight takes no more. FlushingEndSignal
        /// follows even when nothing was glued, as the stack controller finishes an empty movement
        /// at once.
        /// </summary>
        public void Flush()
        {
            var flushing = movement;
            movement = newMovement();
            FlushingStartSignal.Dispatch();
            StackController.MoveSticker(flushing);
        }

        public void GlueSlotFromStack(Slot slot)
        {
            var sticker = FindMatchingSticker(slot);
            var position = SlotInAlbumResolver.BuildSlotInAlbum(slot);
            movement.GlueInSticker(sticker.id, position);
            album.GlueSticker(sticker.id, position);
            stack.RemoveSticker(sticker.id);
            GlueSignal.Dispatch(sticker.id);
        }

        public void Sync()
        {
            album.Sync(StackController.Info.Album);
            stack.Sync(StackController.Info.GetStack(AppConfig.Stacks.GlueIntoAlbumFrom));
            movement = newMovement();
        }

        private AlbumMovement newMovement()
        {
            return new AlbumMovement(AppConfig.Stacks.GlueIntoAlbumFrom,
                () => FlushingEndSignal.Dispatch(true, null),
                error => FlushingEndSignal.Dispatch(false, error));
        }
    }
}
