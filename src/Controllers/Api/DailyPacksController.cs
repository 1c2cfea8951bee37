using Models;
using Models.Mapper;
using Peldevio.Signals;
using Utils.Remote;

namespace Controllers.Api
{
    /// <summary>
    /// Asks for the daily packs timer and claims the packs; the server answers a claim with
    /// "received_packs" and a new status.
    /// </summary>
    public class DailyPacksController
    {
        [Inject] public IApi Api { get; set; }

        public DailyPacksInfo Info { get; private set; } = new DailyPacksInfo();

        public Signal DailyPacksStatusSignal { get; } = new Signal();

        [PostConstruct]
        public void PostConstruct()
        {
            Api.Dispatcher.AddSubscriber(Message.DailyPacks.DailyPacksStatus, response =>
            {
                if (response.HasError) return;
                Info = new DailyPacksInfoMapper().Read(response.Data);
                DailyPacksStatusSignal.Dispatch();
            });
        }

        public void GetDailyPackStatus()
        {
            Api.Send(Message.DailyPacks.DailyPacksStatus);
        }

        public void GetReceiveDailyPacks()
        {
            Api.Send(Message.DailyPacks.ReceiveDailyPacks);
        }
    }
}
