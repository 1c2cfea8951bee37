using UnityEngine;
using UnityEngine.U2D;

namespace Peldevio.UI
{
    /// <summary>
    /// Sprite lookup that can fall back to a second name when the first sprite is missing.
    /// </summary>
    public class SpriteAtlasHelper
    {
        /// <summary>
        /// Returns the been wanted Sprite of the atlas.
        /// If the Sprite was not found, it returns the Sprite speciefied by the fallback parameter.
        /// </summary>
        /// <param name="atlas">The SpriteAtlas.</param>
        /// <param name="spriteName">The Sprite name.</param>
        /// <param name="fallbackName">The fallnack sprite name.</param>
        public static Sprite GetSprite(SpriteAtlas atlas, string spriteName, string fallbackName = null)
        {
            Sprite result = atlas.GetSprite(spriteName);
            // Only one fallback is tried because the recursive call passes null as its fallback.
            // If the fallback is also missing, the result is null.
            return result == null && !string.IsNullOrEmpty(fallbackName) ? GetSprite(atlas, fallbackName, null) : result;
        }
    }
}
