namespace Assets.Services
{
    /// <summary>
    /// Interface for remotely message fetching and handling downloaded data.
    /// </summary>
    public interface IFileDownloader
    {
        /// <summary>
        /// The error callback carries no details, so the cause of a failure is not visible to the
        /// caller.
        /// </summary>
        void Download(string url, string path, System.Action<float> progress, System.Action finished, System.Action error);

        /// <summary>
        /// Directories and single files are removed through separate calls.
        /// </summary>
        void RemoveDirectory(string path);

        void RemoveFile(string path);
    }
}
