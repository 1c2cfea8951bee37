/*
 * Horizontal rules for the wrap grid: indices run left to right, the content moves toward negative
 * x as it scrolls, and visibility and wrapping compare a slot's world x with the viewport's world
 * corners.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Peldevio.UI.ListView
{
    public sealed class UnityUIWrapHorizontalStrategy : UnityUIWrapAbstractStrategy, IUnityUIWrapStrategy
    {
        public UnityUIWrapHorizontalStrategy(ScrollRect scrollRect, Vector2 itemSize)
                    : base(scrollRect, itemSize, Horizontal)
        {
        }

        public Scrollbar.Direction ScrollbarDirection
        {
            get { return Scrollbar.Direction.LeftToRight; }
        }

        public bool IsInVisibleRange(Vector2 anchoredPosition)
        {
            var x = extractWorldValue(anchoredPosition);
            // A slot up to one item width left of the viewport still counts as visible.
            return x < TopRight.x && x > BottomLeft.x - WorldItemSize.x;
        }

        public bool NeedsWrap(Vector2 anchoredPosition)
        {
            var x = extractWorldValue(anchoredPosition);

            // Moving right, a slot wraps once a full item past the left edge; moving left, once it
            // reaches the right edge.
            if (IncreasingScroll)
                return x <= BottomLeft.x - WorldItemSize.x;
            return x >= TopRight.x;
        }

        public float PositionToScrollValue(Vector2 anchoredPosition)
        {
            var denom = Content.rect.width - Area.x;
            if (denom <= 0f) return 0f;

            return Mathf.Clamp01(-anchoredPosition.x / denom);
        }

        public Vector2 IndexToScrollPosition(int index, ScrollTarget target)
        {
            var result = -IndexToPosition(index);

            if (target == ScrollTarget.End)
                result.x += Area.x - ItemSize.x;
            result.y = 0f;
            return result;
        }

        public Vector2 ScrollValueToPosition(float value)
        {
            var denom = Content.rect.width - Area.x;
            var valueOnScale = -Mathf.Clamp01(value) * denom;
            // Clamped to one viewport width from the current position: content 3000, viewport
            // 1000, x at 0, value 1 maps to -2000 but yields -1000.
            var clampedValue = Mathf.Clamp(valueOnScale, Content.anchoredPosition.x - Area.x, Content.anchoredPosition.x + Area.x);
            return new Vector2(clampedValue, 0f);
        }

        private float extractWorldValue(Vector2 anchoredPosition)
        {
            return Content.TransformPoint(anchoredPosition).x;
        }
    }
}
