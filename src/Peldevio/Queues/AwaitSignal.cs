/*
 * A queue step that completes on the next dispatch of the given signal and ignores the signal's
 * arguments; the parameterless Play does nothing.
 */
using strange.extensions.signal.api;

namespace Peldevio.Queues
{
    public class AwaitSignal : IQueueable
    {
        private IBaseSignal signal;

        public AwaitSignal(IBaseSignal signal)
        {
            this.signal = signal;
        }

        public void Play(QueueCallback done)
        {
            signal.AddOnce((ignore, unused) => done());
        }

        public void Play() {}
    }
}
