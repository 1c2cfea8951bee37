/*
 * GetVersion returns void. Its outcome can only surface through the match, mismatch or
 * communication error signals.
 */
using Peldevio.Signals;

namespace Controllers
{
    public interface IVersionController
    {
        Signal VersionMatchSignal { get; }

        Signal VersionMismatchSignal { get; }

        Signal CommunicationErrorSignal { get; }

        void GetVersion();
    }
}
