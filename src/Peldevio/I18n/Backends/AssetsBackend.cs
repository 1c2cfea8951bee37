using Assets.Services;

namespace Peldevio.I18n.Backends
{
    /// <summary>
    /// AssetsBackend loads jsons as given in Babel folder of config
    /// folder.
    /// </summary>
    public sealed class AssetsBackend : StaticBackend
    {
        private readonly IAssetManager assets;

        /// <summary>
        /// Creates a new AssetsBackend
        /// </summary>
        /// <param name="assets">Asset manager providing the Babel assets</param>
        public AssetsBackend(IAssetManager assets)
        {
            this.assets = assets;
        }

        #region IBackend implementation

        public override void ChangeLocale(Locale locale)
        {
            // Expects a file named after the locale, e.g. "en.json", among Babel assets.
            var asset = locale.PeldevioValue + ".json";
            if (assets.IsAvailable(AssetType.Babel, asset))
            {
                setDataFromJsonText(assets.GetText(AssetType.Babel, asset));
            }
            else
            {
                // A missing file clears the previous translations rather than keeping them.
                data = EMPTY_DATA;
            }
        }

        #endregion
    }
}
