/*
 * Flush reports through a start signal and an end signal that carries a bool and an Error. Slots
 * are glued from the stack, GlueSignal carries a long, and the glued or matching sticker is looked
 * up by Slot.
 */
using Models;
using Models.VirtualAlbum;
using Peldevio.Collections;
using Peldevio.Signals;

namespace Controllers
{
    public interface IVirtualAlbumController
    {
        Signal FlushingStartSignal { get; }

        Signal<bool, Error> FlushingEndSignal { get; }

        Signal<long> GlueSignal { get; }

        List<long> GlueableStickerIds { get; }

        Sticker FindGluedSticker(Slot slot);

        Sticker FindMatchingSticker(Slot slot);

        void Flush();

        void GlueSlotFromStack(Slot slot);

        void Sync();
    }
}
