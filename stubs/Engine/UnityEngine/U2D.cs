// Stand-in for UnityEngine.U2D's SpriteAtlas (engine not available here): only the members src/ calls.
namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        /// <summary>The atlas holds no art here: every name gives a blank sprite.</summary>
        public Sprite GetSprite(string name)
        {
            return new Sprite { name = name };
        }
    }
}
