using Models.VirtualAlbum;
using Peldevio.Signals;

namespace Scenes.Dashboard.Views.VirtualAlbum
{
    /// <summary>
    /// Dispatched by a page's slot when the player taps it to glue the sticker that fits there.
    /// </summary>
    public class SelectSlotSignal : Signal<Slot>
    {
    }
}
