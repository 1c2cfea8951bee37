using Models;
using Models.Mapper;
using Peldevio.Signals;
using Utils.Remote;

namespace Controllers
{
    /// <summary>
    /// Asks the server for a sticker's stats; the answer comes through StatsLoadedSignal.
    /// </summary>
    public class StickerStatsController : IStickerStatsController
    {
        [Inject] public IApi Api { get; set; }

        // No Message constant names the request; the server would answer it under this name.
        private const string GetStats = "sticker_stats";

        public Signal<StickerStats> StatsLoadedSignal { get; } = new Signal<StickerStats>();

        [PostConstruct]
        public void PostConstruct()
        {
            Api.Dispatcher.AddSubscriber(GetStats, response =>
            {
                if (response.HasError) return;
                StatsLoadedSignal.Dispatch(new StickerStatsMapper().Read(response.Data));
            });
        }

        public void GetStickerStats(long StickerId)
        {
            Api.Send(GetStats, new ApiObject { { "sticker", StickerId } });
        }
    }
}
