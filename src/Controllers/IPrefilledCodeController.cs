/*
 * Exposes the current and last code strings, plus a parameterless change signal.
 */
using Peldevio.Signals;

namespace Controllers
{
    public interface IPrefilledCodeController
    {
        Signal CodeChangeSignal { get; }

        string CurrentCode { get; }

        string LastCode { get; }
    }
}
