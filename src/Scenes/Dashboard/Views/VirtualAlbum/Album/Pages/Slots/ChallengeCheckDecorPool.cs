using Peldevio.Particles;

namespace Scenes.Dashboard.Views.VirtualAlbum.Album.Pages.Slots
{
    /// <summary>
    /// The decors played when a slot's content is checked in for a challenge.
    /// </summary>
    public sealed class ChallengeCheckDecorPool : DecorPool
    {
        public ChallengeCheckDecorPool(DecorMapping mapping) : base(mapping)
        {
        }
    }
}
