/*
 * Invisible Graphic that marks a touch area. At runtime its mesh is empty, and on tablets Awake
 * replaces the RectTransform offsets with the large-device values. In the editor it draws two
 * outlines: magenta for the current rect and blue for the rect those large-device offsets would
 * give.
 */
namespace Peldevio.UI
{
    using System.Diagnostics.CodeAnalysis;
    using UnityEngine;
    using UnityEngine.UI;


    [AddComponentMenu("UI/HitArea")]
    public sealed class HitArea : Graphic
    {
        public static readonly Vector2 DefaultLargeDeviceScale = new Vector2(0.66f, 0.66f);

        public static readonly Vector2 DefaultSmallDeviceOffsetMin = new Vector2(-25f, -25f);
        public static readonly Vector2 DefaultSmallDeviceOffsetMax = new Vector2(25f, 25f);
        public static readonly Vector2 DefaultLargeDeviceOffsetMin = new Vector2(-10f, -10f);
        public static readonly Vector2 DefaultLargeDeviceOffsetMax = new Vector2(10f, 10f);
        public static readonly Color32 DebugColorForSmallDevices = new Color32(255, 0, 255, 127);
        public static readonly Color32 DebugColorForLargeDevices = new Color32(0, 120, 255, 127);

        public Vector2 LargeDeviceOffsetMin = DefaultLargeDeviceOffsetMin;
        public Vector2 LargeDeviceOffsetMax = DefaultLargeDeviceOffsetMax;

        public bool Adjusted = true;

        protected override void Awake()
        {
            base.Awake();
            // The isPlaying check stops Awake, when it runs in edit mode, from overwriting the
            // offsets authored in the scene.
            if (Application.isPlaying && ViewHelper.IsTablet)
            {
                this.rectTransform.offsetMin = LargeDeviceOffsetMin;
                this.rectTransform.offsetMax = LargeDeviceOffsetMax;
            }
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();

            // An empty mesh renders nothing, but the Graphic can still be hit by raycasts over its
            // rect.
            if (Application.isPlaying)
            {
                return;
            }

            drawRectOutline(this.GetPixelAdjustedRect(), vh, DebugColorForSmallDevices, 0);
            // The second outline's offset is the vertex count after the first, which is 16 (four
            // bars of four vertices each).
            drawRectOutline(this.GetLargeDeviceGetPixelAdjustedRect(), vh, DebugColorForLargeDevices, vh.currentVertCount);
        }

        [SuppressMessage("ReSharper", "BitwiseOperatorOnEnumWithoutFlags")]
        private static void drawRectOutline(Rect r, VertexHelper vh, Color32 color, int offset)
        {
            drawRect(new Rect(r.xMin - 1, r.yMin - 1, 2, r.height + 2), vh, color, offset);
            drawRect(new Rect(r.xMin - 1, r.yMin - 1, r.width + 2, 2), vh, color, offset + 4);
            drawRect(new Rect(r.xMax - 1, r.yMin - 1, 2, r.height + 2), vh, color, offset + 8);
            drawRect(new Rect(r.xMin - 1, r.yMax - 1, r.width + 2, 2), vh, color, offset + 12);
        }

        [SuppressMessage("ReSharper", "BitwiseOperatorOnEnumWithoutFlags")]
        private static void drawRect(Rect r, VertexHelper vh, Color32 color, int offset)
        {
            vh.AddVert(new Vector3(r.xMin, r.yMin), color, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax), color, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMax), color, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMin), color, new Vector2(1f, 0f));
            vh.AddTriangle(offset, 1 + offset, 2 + offset);
            vh.AddTriangle(2 + offset, 3 + offset, offset);
        }

        public Rect GetLargeDeviceGetPixelAdjustedRect()
        {
            // Each delta is how far the current offsets differ from the large-device ones, and the
            // rect is shifted by it. Example: with offsets ±25, large offsets ±10, x = -75 and
            // width 150, dmin.x = -15 and dmax.x = 15. That gives x = -60 and width = 150 - 15 -
            // 15 = 120.
            Vector2 largeDeviceOffsetMin = this.rectTransform.offsetMin - LargeDeviceOffsetMin;
            Vector2 largeDeviceOffsetMax = this.rectTransform.offsetMax - LargeDeviceOffsetMax;

            Rect pixelAdjusted = this.GetPixelAdjustedRect();
            var sx = pixelAdjusted.x - largeDeviceOffsetMin.x;
            var sy = pixelAdjusted.y - largeDeviceOffsetMin.y;
            var sw = pixelAdjusted.width + largeDeviceOffsetMin.x - largeDeviceOffsetMax.x;
            var sh = pixelAdjusted.height + largeDeviceOffsetMin.y - largeDeviceOffsetMax.y;
            return new Rect(sx, sy, sw, sh);
        }
    }
}
