namespace Assets.Services
{
    /// <summary>
    /// Provides url and application paths for the download and location of remote files.
    /// </summary>
    public interface ILocationResolver
    {
        /// <summary>
        /// Local paths exist for both downloaded files and bundled streaming assets.
        /// </summary>
        string DownloadedAssetsPath(string name);

        string StreamingAssetsPath(string name);

        /// <summary>
        /// The manifest has its own URL and path methods, apart from the per-asset ones.
        /// </summary>
        string ManifestUrl();

        string AssetUrl(string name);

        string ManifestPath();

        string AssetPath(string name);
    }
}
