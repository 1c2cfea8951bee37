using Peldevio;
using Peldevio.Collections;
using Peldevio.Network.Http;

namespace Controllers.Tellers
{
    /// <summary>
    /// Gets the boot config from the boot server. A failed request or an invalid config is a
    /// communication error; a config with a game over message ends the game.
    /// </summary>
    public class BootConfigTeller : IBootConfigTeller
    {
        [Inject] public IClient Client { get; set; }

        [Inject] public IBootConfigController Controller { get; set; }

        public void Load()
        {
            Client.Get(AppConfig.Build.CurrentConfig.BootServer + "/boot", response =>
            {
                var data = response.Error == null && response.Status == 200 ? Json.Deserialize(response.Text) as Dictionary<string, object> : null;
                if (data != null) Controller.Config.Update(data);

                if (data == null || !Controller.Config.IsValid) Controller.CommunicationErrorSignal.Dispatch();
                else if (Controller.Config.HasGameOver) Controller.GameIsOverSignal.Dispatch();
                else Controller.GameConfigLoadedSignal.Dispatch();
            });
        }
    }
}
