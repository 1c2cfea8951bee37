/*
 * Vertical rules for the wrap grid: indices run top to bottom at negative y, the content moves
 * toward positive y as it scrolls, and checks compare a slot's world y with the viewport corners.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Peldevio.UI.ListView
{
    public sealed class UnityUIWrapVerticalStrategy : UnityUIWrapAbstractStrategy, IUnityUIWrapStrategy
    {
        public UnityUIWrapVerticalStrategy(ScrollRect scrollRect, Vector2 itemSize)
                     : base(scrollRect, itemSize, Vertical)
        {
        }

        public Scrollbar.Direction ScrollbarDirection
        {
            get { return Scrollbar.Direction.TopToBottom; }
        }

        public bool IsInVisibleRange(Vector2 anchoredPosition)
        {
            var y = extractWorldValue(anchoredPosition);
            // A slot up to one item height above the viewport top still counts as visible.
            return y < TopRight.y + WorldItemSize.y && y > BottomLeft.y;
        }

        public bool NeedsWrap(Vector2 anchoredPosition)
        {
            var y = extractWorldValue(anchoredPosition);

            // Moving down, a slot wraps once a full item above the top; moving up, once it reaches
            // the bottom edge.
            if (IncreasingScroll)
                return y >= TopRight.y + WorldItemSize.y;
            return y <= BottomLeft.y;
        }

        public float PositionToScrollValue(Vector2 anchoredPosition)
        {
            var denom = Content.rect.height - Area.y;
            if (denom <= 0f) return 0f;

            return Mathf.Clamp01(anchoredPosition.y / denom);
        }

        public Vector2 IndexToScrollPosition(int index, ScrollTarget target)
        {
            var result = -IndexToPosition(index);

            // For End the content is lowered by the viewport height minus one item: area 1000,
            // rows 300, index 5 in one column gives 1500 - 700 = 800.
            if (target == ScrollTarget.End)
                result.y -= Area.y - ItemSize.y;
            result.x = 0f;
            return result;
        }

        public Vector2 ScrollValueToPosition(float value)
        {
            var denom = Content.rect.height - Area.y;
            var valueOnScale = Mathf.Clamp01(value) * denom;
            var clampedValue = Mathf.Clamp(valueOnScale, Content.anchoredPosition.y - Area.y, Content.anchoredPosition.y + Area.y);
            return new Vector2(0f, clampedValue);
        }

        private float extractWorldValue(Vector2 anchoredPosition)
        {
            return Content.TransformPoint(anchoredPosition).y;
        }
    }
}
