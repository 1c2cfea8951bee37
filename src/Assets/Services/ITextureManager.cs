using UnityEngine;

namespace Assets.Services
{
    /// <summary>
    /// Provides request access to remote images.
    /// </summary>
    public interface ITextureManager
    {
        /// <summary>
        ///  Cleans up the old and unused image files.
        /// </summary>
        void CleanUpCache();

        /// <summary>
        /// Gets a remote texture.
        /// </summary>
        /// <param name="done">Callback that provides the texture when the nows request is successfull.</param>
        void GetRemoteTexture(string url, System.Action<Texture2D> done);

        /// <summary>
        /// Clears the memory cache.
        /// </summary>
        void Clear();
    }
}
