namespace Assets.Models
{
    /// <summary>
    /// The asset download states.
    /// </summary>
    public enum DownloadState
    {
        /// <summary>
        /// Ready is the first member, so it is also default(DownloadState).
        /// </summary>
        Ready,
        Prepare,
        Start,
        Download,
        Finish,
        /// <summary>
        /// Error is a separate member rather than a flag, so a download is in exactly one state at
        /// a time, including failure.
        /// </summary>
        Error
    }
}
