using UnityEngine;

namespace Assets.Services
{
    /// <summary>
    /// Interface for loading there respective bundles from the downloaded asset files.
    /// </summary>
    public interface IAssetLoader
    {
        /// <summary>
        /// The parameter is a bundle path, not an AssetType, because this layer works below
        /// IAssetManager.
        /// </summary>
        bool IsAvailable(string bundlePath);

        /// <summary>
        /// Loads the Text asset from the bundle.
        /// </summary>
        /// <returns>The raw text.</returns>
        /// <param name="path">Path.</param>
        string LoadText(string path);

        /// <summary>
        /// Unlike LoadText, textures and sprites arrive through a callback, so callers must not
        /// expect the result when the call returns.
        /// </summary>
        void LoadTexture(string bundlePath, string textureName, System.Action<Texture2D> callback);

        /// <summary>
        /// The callback receives a Sprite, which allows it to be used without converting from a
        /// Texture2D.
        /// </summary>
        void LoadSprite(string bundlePath, string spriteName, System.Action<Sprite> callback);

        /// <summary>
        /// Resets the assetloader states/caches to their initial state.
        /// </summary>
        void Reset();
    }
}
