using Peldevio.Mediation;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.VirtualAlbum.SingleSticker
{
    /// <summary>
    /// The popup's three partials, its tab buttons with their holders, the close and share buttons,
    /// the title and the dialog and backdrop that fade in and out.
    /// </summary>
    public sealed class SingleStickerMapping : ViewMapping
    {
        public GalleryMapping Gallery;
        public StickerMapping Sticker;
        public StatisticsMapping Statistics;
        public Button[] CloseButtons;
        public Button NormalStickerButton;
        public Button StickerGalleryButton;
        public Button StatisticsButton;
        public Button ShareButton;
        public GameObject NormalStickerButtonHolder;
        public GameObject StickerGalleryButtonHolder;
        public GameObject StatisticsButtonHolder;
        public TMP_Text Title;
        public CanvasGroup Dialog;
        public CanvasGroup Backdrop;
    }
}
