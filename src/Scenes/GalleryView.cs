/*
 * Shows the images in Stats.images one at a time, with previous and next buttons and a page label.
 * Init must run first: it caches the mapping component and the placeholder texture and size, and
 * wires the button clicks. Show starts at the first image and refreshes the buttons, the labels
 * and the image. Each button press moves currentIndex by one and refreshes the same three parts.
 * Images load asynchronously, and the placeholder shows until each download arrives.
 */
using Assets.Services;
using Peldevio.I18n;
using Peldevio.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Scenes
{
    namespace Dashboard.Views.VirtualAlbum.SingleSticker
    {
        public class GalleryView : BaseView
        {
            /// <summary>
            /// Downloaded images are drawn at 1.6 times their pixel size, so a 100x50 texture
            /// becomes 160x80.
            /// </summary>
            private const float TextureScale = 1.6f;
            [Inject] public IBabel Babel      { get; set; }
            [Inject] public ITextureManager TextureManager { get; set; }
            private GalleryMapping ui;
            private int currentIndex;
            private Texture defaultTexture;
            private Vector2 defaultSize;

            public void Init()
            {
                ui = gameObject.GetComponent<GalleryMapping>();
                // The placeholder is captured once so that each image change can restore it while
                // the next download is pending.
                defaultTexture = ui.RemoteImage.mainTexture;
                defaultSize = ui.ImageTransform.sizeDelta;
                UIHelper.DetectClick(ui.PrevButton, toPrevious);
                UIHelper.DetectClick(ui.NextButton, toNext);
                // This only zeroes the index; nothing is drawn until Show.
                reset();
            }

            public void Show()
            {
                gameObject.SetActive(true);
                reset();
                updateContent();
                TrackSubView("popup-gallery");
            }

            public void Hide()
            {
                gameObject.SetActive(false);
            }

            private void reset()
            {
                currentIndex = 0;
            }

            private void updateContent()
            {
                updatePagination();
                updateLabels();
                updateImage();
            }

            private void updateLabels()
            {
                ui.ImageLabel.text = currentImage.label; 
                // The page number is 1-based, so index 0 of 5 images gives current "1" and total
                // 5.
                ui.GalleryInfo.text = Babel.Get("widget.detail.gallery_page", new object[] {"current", (currentIndex + 1).ToString(), "total", Stats.images.Count});
            }

            private void updatePagination()
            {
                ui.PrevButton.interactable = hasPrevious;
                ui.NextButton.interactable = hasNext;
            }

            private void updateImage()
            {
                // The placeholder and its size come back first, so the previous picture is not
                // left on screen while the new one loads.
                ui.RemoteImage.texture = defaultTexture;
                ui.ImageTransform.sizeDelta = defaultSize;
                // Stats and the index are captured so the callback can tell whether it still
                // matches the current request.
                var stats = Stats;
                var index = currentIndex;
                TextureManager.GetRemoteTexture(currentImage.url, texture =>
                {
                    // The download can finish after the popup is destroyed, or after another
                    // picture was asked for, and then the UI must not be touched.
                    if (IsDestroyed || stats != Stats || index != currentIndex)
                    {
                        return;
                    }
                    ui.ImageTransform.sizeDelta = new Vector2(
                        Mathf.Round(TextureScale * texture.width),
                        Mathf.Round(TextureScale * texture.height)
                    );
                    ui.RemoteImage.texture = texture;
                });
            }

            private bool hasPrevious => currentIndex > 0;
            /// <summary>
            /// With 3 images, index 2 is the last one and disables Next.
            /// </summary>
            private bool hasNext => Stats != null && currentIndex < Stats.images.Count-1;

            private void toPrevious()
            {
                if (hasPrevious)
                {
                    currentIndex--;
                    updateContent();
                }
            }

            private void toNext()
            {
                if (hasNext)
                {
                    currentIndex++;
                    updateContent();
                }
            }

            /// <summary>
            /// hasPrevious and hasNext keep currentIndex within 0 to Count-1 while navigating.
            /// </summary>
            private Models.StickerImage currentImage => Stats.images[currentIndex];
        }
    }
}
