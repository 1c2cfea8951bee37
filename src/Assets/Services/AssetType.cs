namespace Assets.Services
{
    /// <summary>
    /// The different types of assets.
    /// </summary>
    public enum AssetType
    {
        /// <summary>
        /// Babel is 0 and so is default(AssetType). These values select the asset kind in every
        /// IAssetManager call.
        /// </summary>
        Babel,
        Config,
        StickerImages,
    }
}
