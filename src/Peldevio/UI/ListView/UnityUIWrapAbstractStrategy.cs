/*
 * Maps list indices to slot positions on a grid whose primary axis is the scroll direction and
 * whose secondary axis holds items side by side, and tracks scroll direction and end state for the
 * wrapper. The constructor measures the viewport and canvas scale once to size the grid and the
 * slot pool; nothing here measures them again. Subclasses add the axis-specific visibility, wrap
 * and scroll-value rules.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Peldevio.UI.ListView
{
    public abstract class UnityUIWrapAbstractStrategy
    {
        protected static readonly Axis Horizontal = new Axis(0, 1, false);
        /// <summary>
        /// Vertical counts indices downward, so its item positions grow negative in y.
        /// </summary>
        protected static readonly Axis Vertical = new Axis(1, 0, true);

        private readonly Axis axis;

        private Vector2 lastNormalizedScrollPosition;

        protected UnityUIWrapAbstractStrategy(ScrollRect scrollRect, Vector2 itemSize, Axis axis)
        {
            ItemSize = itemSize;
            this.axis = axis;

            var canvas = scrollRect.gameObject.GetComponentInParents<Canvas>();
            // World item size lets subclasses compare slot positions with the viewport's world
            // corners.
            WorldItemSize = Vector2.Scale(itemSize, canvas.transform.localScale);
            Content = scrollRect.content;

            IncreasingScroll = true;
            initViewport(scrollRect.viewport);
            lastNormalizedScrollPosition = scrollRect.normalizedPosition;
        }

        public int NumberOfSlots { get; private set; }
        public int NumberOfVisibleSlots { get; private set; }
        public int NumberOfVisiblePrimarySlots { get; private set; }
        public int NumberOfVisibleSecondarySlots { get; private set; }
        public Vector2 Area { get; private set; }

        protected Vector2 BottomLeft { get; private set; }
        protected Vector2 TopRight { get; private set; }
        protected Vector2 ItemSize { get; private set; }
        protected Vector2 WorldItemSize { get; private set; }

        protected bool IncreasingScroll { get; private set; }
        protected RectTransform Content { get; private set; }

        /// <summary>
        /// IncreasingScroll means moving toward higher indices: rightward for horizontal, downward
        /// for vertical, where normalized y falls. No movement counts as not increasing.
        /// </summary>
        public void UpdateScrollDirection(Vector2 normalizedPosition)
        {
            if (axis.Negative)
                IncreasingScroll = normalizedPosition[axis.Primary] < lastNormalizedScrollPosition[axis.Primary];
            else
                IncreasingScroll = normalizedPosition[axis.Primary] > lastNormalizedScrollPosition[axis.Primary];

            lastNormalizedScrollPosition = normalizedPosition;
        }

        public bool IsAtEnd
        {
            get
            {
                // Content shorter than the viewport is never at its end; otherwise the last 2
                // percent of the normalized range counts as the end.
                if (Content.sizeDelta[axis.Primary] < Area[axis.Primary]) return false;

                if (axis.Negative)
                    return lastNormalizedScrollPosition[axis.Primary] <= 0.02f;
                return lastNormalizedScrollPosition[axis.Primary] >= 0.98f;
            }
        }

        /// <summary>
        /// Example: 25 items in 2 columns of 200 by 300 give 13 rows, so the content is 400 wide
        /// and 3900 tall.
        /// </summary>
        public Vector2 ContentSize(int totalItems)
        {
            var numberOfPrimarySlots = Mathf.CeilToInt(totalItems / (float)NumberOfVisibleSecondarySlots);

            var result = new Vector2();
            result[axis.Primary] = ItemSize[axis.Primary] * numberOfPrimarySlots;
            result[axis.Secondary] = ItemSize[axis.Secondary] * NumberOfVisibleSecondarySlots;

            return result;
        }

        public bool NeedsScrollbar(int totalItems)
        {
            var contentSize = ContentSize(totalItems);
            return contentSize[axis.Primary] > Area[axis.Primary];
        }

        /// <summary>
        /// Moves a slot one pool length, visible lines plus one. Example, vertical, 300-unit rows,
        /// 4 visible: a slot at y -300 moving toward higher indices goes to -1800, from row 1 to
        /// row 6.
        /// </summary>
        public Vector2 NewPosition(Vector2 anchoredPosition)
        {
            float offset = ItemSize[axis.Primary] * (NumberOfVisiblePrimarySlots + 1);
            if (IncreasingScroll ^ !axis.Negative) offset = -offset;

            return new Vector2
            {
                [axis.Primary] = anchoredPosition[axis.Primary] + offset,
                [axis.Secondary] = anchoredPosition[axis.Secondary]
            };
        }

        public Vector2 IndexToPosition(int index)
        {
            var grid = GridIndices(index);
            return new Vector2(grid[0] * ItemSize.x, grid[1] * ItemSize.y * -1f);
        }

        public int PositionToIndex(Vector2 anchoredPosition)
        {
            return GridIndex(anchoredPosition);
        }

        protected int[] GridIndices(int index)
        {
            var result = new int[2];

            result[axis.Primary] = index / NumberOfVisibleSecondarySlots;
            result[axis.Secondary] = index - (result[axis.Primary] * NumberOfVisibleSecondarySlots);

            return result;
        }

        /// <summary>
        /// Inverse of IndexToPosition for grid-aligned positions: (200, -600) gives row 2 after
        /// negation and column 1, so index 5.
        /// </summary>
        protected int GridIndex(Vector2 anchoredPosition)
        {
            int primary = Mathf.FloorToInt(anchoredPosition[axis.Primary] / ItemSize[axis.Primary]);
            if (axis.Negative) primary *= -1;

            int secondary = Math.Abs(Mathf.FloorToInt(anchoredPosition[axis.Secondary] / ItemSize[axis.Secondary]));

            return primary * NumberOfVisibleSecondarySlots + secondary;
        }

        private void initViewport(RectTransform viewport)
        {
            var corners = new Vector3[4];
            viewport.GetWorldCorners(corners);

            BottomLeft = corners[0];
            TopRight = corners[2];
            Area = new Vector2(viewport.rect.width, viewport.rect.height);

            // Primary rounds up so a partly shown line counts; secondary rounds down so only whole
            // items sit side by side. A 400 by 1000 vertical viewport with 200 by 300 items gives
            // 4 by 2 visible and 10 slots.
            NumberOfVisiblePrimarySlots = Math.Max(1, Mathf.CeilToInt(Area[axis.Primary] / ItemSize[axis.Primary]));
            NumberOfVisibleSecondarySlots = Math.Max(1, Mathf.FloorToInt(Area[axis.Secondary] / ItemSize[axis.Secondary]));
            NumberOfVisibleSlots = NumberOfVisiblePrimarySlots * NumberOfVisibleSecondarySlots;

            NumberOfSlots = (NumberOfVisiblePrimarySlots + 1) * NumberOfVisibleSecondarySlots;
        }

        protected struct Axis
        {
            public readonly int Primary;
            public readonly int Secondary;
            public readonly bool Negative;
            public Axis(int primary, int secondary, bool negative)
            {
                Primary = primary;
                Secondary = secondary;
                Negative = negative;
            }
        }
    }
}
