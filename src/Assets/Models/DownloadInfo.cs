using Peldevio.Signals;

namespace Assets.Models
{
    /// <summary>
    /// The state and progress of the asset download; ChangeSignal fires on each change.
    /// </summary>
    public class DownloadInfo
    {
        public readonly Signal ChangeSignal = new Signal();

        public DownloadState State { get; private set; }

        /// <summary>
        /// From 0 to 1.
        /// </summary>
        public float Percentage { get; private set; }

        public void Change(DownloadState state, float percentage)
        {
            State = state;
            Percentage = percentage;
            ChangeSignal.Dispatch();
        }
    }
}
