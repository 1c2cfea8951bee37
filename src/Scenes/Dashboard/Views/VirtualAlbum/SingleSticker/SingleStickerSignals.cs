using Models;
using Peldevio.Signals;

namespace Scenes.Dashboard.Views.VirtualAlbum.SingleSticker
{
    /// <summary>
    /// What the single-sticker popup asks of whoever shows it: to close it, or to share its sticker.
    /// </summary>
    public class SingleStickerSignals
    {
        public readonly Signal Close = new Signal();
        public readonly Signal<Sticker> Share = new Signal<Sticker>();
    }
}
