using Peldevio.Particles;

namespace Scenes.Dashboard.Views.VirtualAlbum.Album.Pages.Slots
{
    /// <summary>
    /// The decors played when a sticker is glued into a slot.
    /// </summary>
    public sealed class GlueInDecorPool : DecorPool
    {
        public GlueInDecorPool(DecorMapping mapping) : base(mapping)
        {
        }
    }
}
