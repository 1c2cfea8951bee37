using Controllers.Tellers;
using Models.Boot;
using Peldevio.Signals;

namespace Controllers
{
    /// <summary>
    /// Loads the boot config through its teller into the bound Config, then signals whether the
    /// game goes on, is over, or could not be reached.
    /// </summary>
    public class BootConfigController : IBootConfigController
    {
        [Inject] public IBootConfigTeller Teller { get; set; }

        /// <summary>
        /// The instance bound for Models.Boot.Config, so every user sees the loaded values.
        /// </summary>
        [Inject] public Config Config { get; set; }

        public Signal GameIsOverSignal { get; } = new Signal();
        public Signal CommunicationErrorSignal { get; } = new Signal();
        public Signal GameConfigLoadedSignal { get; } = new Signal();

        public void Load()
        {
            Teller.Load();
        }
    }
}
