using Peldevio.Mediation;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.VirtualAlbum.SingleSticker
{
    /// <summary>
    /// The gallery's remote image with its transform, the paging buttons and the image's label and
    /// page info.
    /// </summary>
    public sealed class GalleryMapping : ViewMapping
    {
        public RawImage RemoteImage;
        public RectTransform ImageTransform;
        public Button PrevButton;
        public Button NextButton;
        public TMP_Text ImageLabel;
        public TMP_Text GalleryInfo;
    }
}
