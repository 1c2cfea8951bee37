using Assets.Models;
using UnityEngine;

namespace Assets.Services
{
    /// <summary>
    /// Interface for fetching prerequired data and resources.
    /// </summary>
    public interface IAssetManager
    {
        /// <summary>
        /// Download progress is read through Info, because FetchMissingFiles returns nothing.
        /// </summary>
        DownloadInfo Info { get; }

        /// <summary>
        /// Because this is a params array, it can be called with no types at all.
        /// </summary>
        void FetchMissingFiles(params AssetType[] types);

        void GetTexture(AssetType type, string bundleKey, string textureName, System.Action<Texture2D> done);

        void GetSprite(AssetType type, string bundleKey, string spriteName, System.Action<Sprite> done);

        /// <summary>
        /// Text is returned synchronously, whereas textures and sprites are delivered through
        /// callbacks.
        /// </summary>
        string GetText(AssetType type, string key);

        /// <summary>
        /// Lets callers check for an asset before requesting it.
        /// </summary>
        bool IsAvailable(AssetType type, string key);

        /// <summary>
        /// Removes all caches and downloaded asset data.
        /// </summary>
        void RemoveAll();
    }
}
