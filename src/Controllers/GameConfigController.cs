/*
 * Keeps the latest config from the game config message: PostConstruct subscribes, each error-free
 * answer is mapped into a new GameConfig that replaces GameConfigInfo, and then
 * GameConfigReceiveSignal fires. RequestGameConfig only sends; its answer comes back through that
 * same subscription.
 */
using Models.GameConfigs;
using Models.Mapper;
using Peldevio.Signals;
using Utils.Remote;

namespace Controllers
{
    /// <summary>
    /// Holds the game config that the server sends on connect or on request.
    /// </summary>
    public class GameConfigController : IGameConfigController
    {
        [Inject] public IApi Api { get; set; }

        public Signal GameConfigReceiveSignal { get; } = new Signal();

        public GameConfig GameConfigInfo { get; private set; } = new GameConfig();

        [PostConstruct]
        public void PostConstruct()
        {
            Api.Dispatcher.AddSubscriber(Message.Basic.GameConfig, response =>
            {
                // An error answer keeps the previous config and fires no signal.
                if (response.HasError) return;
                GameConfigInfo = new GameConfigMapper().Read(response.Data);
                GameConfigReceiveSignal.Dispatch();
            });
        }

        public void RequestGameConfig()
        {
            Api.Send(Message.Basic.GameConfig);
        }
    }
}
