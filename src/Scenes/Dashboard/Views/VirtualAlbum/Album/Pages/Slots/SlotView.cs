using Challenges.Models;
using Controllers;
using Models;
using Models.VirtualAlbum;
using Peldevio.UI;
using Scenes.Dashboard.Services.VirtualAlbum;
using TMPro;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.VirtualAlbum.Album.Pages.Slots
{
    /// <summary>
    /// A sticker's place on a page: it shows the glued sticker's label, or the place's number while
    /// empty. An empty place whose sticker can be glued takes a tap and dispatches SelectSlotSignal;
    /// the glue plays the glue-in decor. The glued sticker is what the challenges look at.
    /// </summary>
    public class SlotView : ChallengeSlotView
    {
        [Inject]
        public IVirtualAlbumController VirtualAlbumController { get; set; }
        [Inject]
        public SelectSlotSignal SelectSlotSignal { get; set; }

        private Slot slot;
        private string number;
        private bool isGhost;
        private GlueInDecorPool glueInDecorPool;
        private StickerResolver resolver;

        public void Init(Slot slot, string number, bool isGhost, GlueInDecorPool glueInDecorPool, ChallengeCheckDecorPool challengeCheckDecorPool)
        {
            this.slot = slot;
            this.number = number;
            this.isGhost = isGhost;
            this.glueInDecorPool = glueInDecorPool;
            show();
            Listeners.Register<long>(VirtualAlbumController.GlueSignal, onGlue);
            Init(isGhost, challengeCheckDecorPool);
            if (isGhost) return;
            resolver = () => glued;
            PageContentHelper.RegisterStickerResolver(resolver);
            UIHelper.DetectClick(GetComponent<Button>(), () => SelectSlotSignal.Dispatch(slot));
        }

        protected override IInChallengeStatus Status
        {
            get { return ChallengeController.GetStatus(glued); }
        }

        protected override void CheckIn()
        {
            ChallengeController.CheckIn(glued);
        }

        protected override void OnDestroy()
        {
            PageContentHelper.UnregisterStickerResolver(resolver);
            base.OnDestroy();
        }

        private Sticker glued
        {
            get { return VirtualAlbumController.FindGluedSticker(slot); }
        }

        /// <summary>
        /// Every slot shows again, since a glue can leave others without a sticker to glue.
        /// </summary>
        private void onGlue(long stickerId)
        {
            show();
            if (glued != null && glued.id == stickerId)
            {
                glueInDecorPool.Play(transform).Play();
            }
        }

        private void show()
        {
            var sticker = glued;
            GetComponent<TMP_Text>().text = sticker == null ? number : sticker.label;
            GetComponent<Button>().interactable = !isGhost && sticker == null && VirtualAlbumController.FindMatchingSticker(slot) != null;
        }
    }
}
