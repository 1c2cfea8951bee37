/*
 * GetStickerStats returns void, so StickerStats can arrive only through StatsLoadedSignal.
 */
using Models;
using Peldevio.Signals;

namespace Controllers
{
    public interface IStickerStatsController
    {
        void GetStickerStats(long StickerId);

        Signal<StickerStats> StatsLoadedSignal { get; }
    }
}
