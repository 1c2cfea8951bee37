using Models;
using Utils.Tracking.Signals;

namespace Scenes.Dashboard.Views.VirtualAlbum.SingleSticker
{
    /// <summary>
    /// A partial of the single-sticker popup: keeps the sticker and stats it shows and tracks
    /// itself under the sticker's group.
    /// </summary>
    public abstract class BaseView : Peldevio.Mediation.View
    {
        [Inject]
        public ITracker Tracker { get; set; }

        private Sticker sticker;

        protected StickerStats Stats { get; private set; }

        public virtual void Prepare(Sticker sticker, StickerStats stats)
        {
            this.sticker = sticker;
            Stats = stats;
        }

        protected void TrackSubView(string partial)
        {
            Tracker.SingleSticker(sticker.group_uid, partial);
        }
    }
}
