using DG.Tweening;
using Models.VirtualAlbum;
using Peldevio.Particles;
using Peldevio.Queues;
using Peldevio.UI;
using Scenes.Dashboard.Views.VirtualAlbum.Album.Pages;
using Scenes.Dashboard.Views.VirtualAlbum.Album.Pages.Slots;
using UnityEngine;

namespace Scenes.Dashboard.Views.VirtualAlbum.Album
{
    /// <summary>
    /// The 3D book on the object tagged "3DAlbum". The open pages lie on the left and right
    /// holders. A flip turns the leaf, which carries ghost copies of the page it covers and of the
    /// page it brings; the uncovered side gets its new page at once, the covered one when the leaf
    /// lands.
    /// </summary>
    public class AlbumView : MonoBehaviour
    {
        private const string PagesPath = "Dashboard/VirtualAlbum/Pages/";

        public Transform LeftPage;
        public Transform RightPage;
        public Transform Leaf;
        public Transform LeafFront;
        public Transform LeafBack;
        public DecorMapping GlueInDecor;
        public DecorMapping ChallengeCheckDecor;
        public float FlipDuration = .6f;

        private GlueInDecorPool glueInDecorPool;
        private ChallengeCheckDecorPool challengeCheckDecorPool;
        private Page leftPage;
        private Page rightPage;

        private void Awake()
        {
            glueInDecorPool = new GlueInDecorPool(GlueInDecor);
            challengeCheckDecorPool = new ChallengeCheckDecorPool(ChallengeCheckDecor);
        }

        public IQueueable FlipForward(Page pageA, Page pageB)
        {
            return flip(pageA, pageB, true);
        }

        public IQueueable FlipBackward(Page pageA, Page pageB)
        {
            return flip(pageA, pageB, false);
        }

        /// <summary>
        /// Takes the pages off, so the next opening starts from a closed book.
        /// </summary>
        public IQueueable CloseAlbum()
        {
            return Q.Delegation(() =>
            {
                leftPage = show(LeftPage, null, false);
                rightPage = show(RightPage, null, false);
            });
        }

        /// <summary>
        /// Forward, the leaf lies on the right and turns to the left; backward the other way round.
        /// </summary>
        private IQueueable flip(Page pageA, Page pageB, bool forward)
        {
            return Q.Script(
                Q.Delegation(() =>
                {
                    Leaf.localEulerAngles = new Vector3(0, forward ? 0 : 180, 0);
                    show(LeafFront, forward ? rightPage : pageB, true);
                    show(LeafBack, forward ? pageA : leftPage, true);
                    if (forward) rightPage = show(RightPage, pageB, false);
                    else leftPage = show(LeftPage, pageA, false);
                }),
                Q.Lazy(() => Q.Tween(Leaf.DOLocalRotate(new Vector3(0, forward ? 180 : 0, 0), FlipDuration))),
                Q.Delegation(() =>
                {
                    if (forward) leftPage = show(LeftPage, pageA, false);
                    else rightPage = show(RightPage, pageB, false);
                    show(LeafFront, null, true);
                    show(LeafBack, null, true);
                })
            );
        }

        /// <summary>
        /// Replaces what the holder shows with the view of the page, or with nothing.
        /// </summary>
        private Page show(Transform holder, Page page, bool isGhost)
        {
            ViewHelper.EmptyTransform(holder);
            if (page != null)
            {
                var instance = ViewHelper.AddChild(holder, Instantiator.AsPrefab(PagesPath + page.PrefabName));
                ((IPageView)instance.AddComponent(page.ViewClass)).Init(page, isGhost, glueInDecorPool, challengeCheckDecorPool);
            }
            return page;
        }
    }
}
