/*
 * Load returns void, so its outcome can only surface through the three signals and the settable
 * Config property.
 */
using Models.Boot;
using Peldevio.Signals;

namespace Controllers
{
    public interface IBootConfigController
    {
        Signal GameIsOverSignal { get; }

        Signal CommunicationErrorSignal { get; }

        Signal GameConfigLoadedSignal { get; }

        Config Config { get; set; }

        void Load();
    }
}
