using Models;
using Peldevio.Signals;
using Utils.Remote;
using Utils.Remote.Mapping;

namespace Controllers
{
    /// <summary>
    /// Counts the user's unopened packs: "init" tells how many there are, each "received_packs"
    /// adds its amount to Info, then ReceivedPacksSignal carries that amount.
    /// </summary>
    public class PackController
    {
        [Inject] public IApi Api { get; set; }

        public PackControllerInfo Info { get; } = new PackControllerInfo();

        public Signal<long> ReceivedPacksSignal { get; } = new Signal<long>();

        [PostConstruct]
        public void PostConstruct()
        {
            Api.Dispatcher.AddSubscriber(Message.Basic.Init, response => Info.Amount = Reader.Int(response.Data, "packs", 0));
            Api.Dispatcher.AddSubscriber(Message.Packs.ReceivedPacks, response =>
            {
                if (response.HasError) return;
                Info.Update(response.Data);
                ReceivedPacksSignal.Dispatch(Reader.Long(response.Data, "amount", 0));
            });
        }
    }
}
