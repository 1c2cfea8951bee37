/*
 * Displays one sticker's image and slides it between the show and hide marker poses. Init caches
 * the placeholder texture and size. Prepare restores them, snaps the image to the show marker and,
 * when a large image exists, downloads it. Hide tweens to the hide marker, and Show tweens back
 * only after a Hide, so a freshly prepared image does not animate.
 */
using Models;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Assets.Services;

namespace Scenes.Dashboard.Views.VirtualAlbum.SingleSticker
{
    public sealed class StickerView : BaseView
    {
        [Inject]
        public ITextureManager TextureManager { get; set; }

        private const float TransitionDuration = 0.5f;
        /// <summary>
        /// Factor applied to the downloaded texture size: a 300 by 450 texture gets a 600 by 900
        /// rect.
        /// </summary>
        private const float TextureScale = 2f;
        private StickerMapping ui;
        private Texture defaultTexture;
        private Vector2 defaultSize;
        /// <summary>
        /// Set by Hide and cleared by Prepare; Show animates only while it is true.
        /// </summary>
        private bool wasHidden;

        public void Init()
        {
            ui = gameObject.GetComponent<StickerMapping>();
            defaultTexture = ui.ImageTexture.mainTexture;
            defaultSize = ui.ImageTransform.sizeDelta;
        }

        public override void Prepare(Sticker sticker, StickerStats stats)
        {
            base.Prepare(sticker, stats);
            wasHidden = false;
            updateContent();
        }

        public void Show()
        {
            if (wasHidden)
            {
                animateTo(ui.ShowMarker);
            }

            TrackSubView("popup-photo");
        }

        public void Hide()
        {
            wasHidden = true;
            animateTo(ui.HideMarker);
        }

        private void updateContent()
        {
            ui.ImageTransform.localRotation = ui.ShowMarker.localRotation;
            ui.ImageTransform.localScale = ui.ShowMarker.localScale;
            ui.ImageTransform.localPosition = ui.ShowMarker.localPosition;
            ui.ActiveSelf = false;
            ui.ActiveSelf = true;

            // Restores the placeholder so that a sticker with no large image, or one still
            // downloading, does not show the previous sticker's picture.
            ui.ImageTexture.texture = defaultTexture;
            ui.ImageTransform.sizeDelta = defaultSize;

            if (!Stats.HasLargeImage) return;

            var stats = Stats;
            TextureManager.GetRemoteTexture(Stats.large_image_url, (texture) =>
            {
                // The download can finish after the view is destroyed; touching ui then would
                // throw. It can also finish after another sticker was prepared, whose image stays.
                if (IsDestroyed || stats != Stats) return;
                ui.ImageTransform.sizeDelta = new Vector2(
                    Mathf.Round(TextureScale * texture.width), 
                    Mathf.Round(TextureScale * texture.height)
                );
                ui.ImageTexture.texture = texture;
            });
        }

        private void animateTo(Transform target)
        {
            // Kills running tweens first, so a Show during an unfinished Hide, or the reverse,
            // does not leave two tweens on one property.
            ui.ImageTransform.DOKill();
            ui.ImageTransform.DOLocalMove(target.localPosition, TransitionDuration);
            ui.ImageTransform.DOScale(target.localScale, TransitionDuration);
            ui.ImageTransform.DOLocalRotateQuaternion(target.localRotation, TransitionDuration);
        }
    }
}
