using Models;
using Peldevio.Collections;
using Peldevio.Signals;
using Utils.Remote;
using Utils.Remote.Mapping;

namespace Controllers
{
    /// <summary>
    /// Counts the user's unopened packs: "init" tells how many there are, each "received_packs"
    /// adds its amount to Info, then ReceivedPacksSignal carries that amount. Opening a pack sends
    /// "open_pack"; its answer takes one pack and puts the pack's stickers on the stack that
    /// AppConfig names for received stickers, then OpenedSignal carries them.
    /// </summary>
    public class PackController
    {
        [Inject] public IApi Api { get; set; }
        [Inject] public IStackController StackController { get; set; }

        public PackControllerInfo Info { get; } = new PackControllerInfo();

        public Signal<long> ReceivedPacksSignal { get; } = new Signal<long>();

        public Signal<List<long>> OpenedSignal { get; } = new Signal<List<long>>();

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
            Api.Dispatcher.AddSubscriber(Message.Packs.OpenPack, response =>
            {
                if (response.HasError) return;
                var stickers = Reader.Lists.Long(response.Data, "stickers", new List<long>(0));
                Info.UpdateAmount(-1);
                StackController.Info.AddStickersToStack(AppConfig.Stacks.AddReceivedStickersTo, stickers);
                OpenedSignal.Dispatch(stickers);
            });
        }

        public void OpenPack()
        {
            Api.Send(Message.Packs.OpenPack);
        }
    }
}
