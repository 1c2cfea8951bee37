/*
 * Reports a fade's start with false and its finish with true.
 */
using Peldevio.Signals;

namespace Peldevio.Sections
{
    public class FadeSignal : Signal<bool>
    {
        public void DispatchStart() => Dispatch(false);

        public void DispatchFinish() => Dispatch(true);
    }
}
