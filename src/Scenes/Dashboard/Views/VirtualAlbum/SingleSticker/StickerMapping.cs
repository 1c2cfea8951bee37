/*
 * References for the sticker image and its show and hide marker transforms, whose pose StickerView
 * copies and tweens.
 */
using Peldevio.Mediation;
using UnityEngine;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.VirtualAlbum.SingleSticker
{
    public sealed class StickerMapping : ViewMapping
    {
        public RawImage ImageTexture;
        public RectTransform ImageTransform;
        public Transform HideMarker;
        public Transform ShowMarker;
    }
}
