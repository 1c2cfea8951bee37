/*
 * Holds the album section's UI references. In Awake it records the tagged 3D album's starting
 * position, rotation and scale as the out pose. The in pose is identity rotation, unit scale and a
 * position chosen by screen aspect ratio.
 */
using Peldevio.Mediation;
using UnityEngine;
using UnityEngine.UI;
using Scenes.Dashboard.Views.VirtualAlbum.SingleSticker;

namespace Scenes.Dashboard.Views.VirtualAlbum
{
    public class VirtualAlbumMapping : ViewMapping
    {
        public CanvasGroup Dialog;
        public Button CloseButton;
        public Button NextButton;
        public Button PreviousButton;
        public PeldevioGroupSelector GroupSelector;
        public CanvasGroup SaveIndicator;
        public SingleStickerMapping SingleSticker;

        public GameObject VirtualAlbum { get; private set; }
        public Vector3 InPositionVirtualAlbumPhone = new Vector3(.0f, .0f, -.32f);
        public Vector3 InPositionVirtualAlbumTablet = new Vector3(.0f, -.06f, .05f);
        /// <summary>
        /// Re-evaluated on every read, so it follows the screen size at the time of use.
        /// </summary>
        public Vector3 InPositionVirtualAlbum { get { return useTabletPosition ? InPositionVirtualAlbumTablet : InPositionVirtualAlbumPhone; }}
        public Vector3 OutPositionVirtualAlbum { get; private set; }
        public Quaternion InRotationVirtualAlbum { get; private set; }
        public Quaternion OutRotationVirtualAlbum { get; private set; }
        public Vector3 InScaleVirtualAlbum { get; private set; }
        public Vector3 OutScaleVirtualAlbum { get; private set; }

        public void Awake()
        {
            // Needs an active object tagged 3DAlbum in the scene; without one, FindWithTag returns
            // null and the next line throws.
            VirtualAlbum = GameObject.FindWithTag("3DAlbum");
            OutPositionVirtualAlbum = VirtualAlbum.transform.position;
            InRotationVirtualAlbum = Quaternion.identity;
            OutRotationVirtualAlbum = VirtualAlbum.transform.rotation;
            InScaleVirtualAlbum = Vector3.one;
            OutScaleVirtualAlbum = VirtualAlbum.transform.localScale;
        }

        private static bool useTabletPosition
        {
            get
            {
                float width = Screen.width;
                float height = Screen.height;
                // A 1920 by 1080 screen gives 1.78, so the phone position is used; 2048 by 1536
                // gives 1.33, so the tablet position is used.
                return (width / height <= 1.4f);
            }
        }
    }
}
