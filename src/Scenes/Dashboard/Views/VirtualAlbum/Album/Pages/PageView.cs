using Models.VirtualAlbum;
using Peldevio.Mediation;
using Scenes.Dashboard.Views.VirtualAlbum.Album.Pages.Slots;

namespace Scenes.Dashboard.Views.VirtualAlbum.Album.Pages
{
    /// <summary>
    /// One album page with its sticker slots.
    /// </summary>
    public class PageView : View, IPageView
    {
        public Page Page { get; private set; }

        public virtual void Init(Page page, bool isGhost, GlueInDecorPool glueInDecorPool, ChallengeCheckDecorPool challengeCheckDecorPool)
        {
            Page = page;
        }
    }
}
