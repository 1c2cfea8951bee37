/*
 * Turns a ScrollRect into a recycling list: a fixed pool of slots, as many as the strategy gives
 * (visible lines plus one), is moved along the scroll axis and refilled with new indices instead
 * of one view per item. Init must come first; it picks the horizontal or vertical strategy, takes
 * over the scroll bar and builds the cleared pool. Scrolling raises onClipMove, which wraps slots
 * that left the viewport, recomputes ActiveRange from slot positions and tells the config when it
 * changed. UpdateRanges and Refill push data changes in and resync the scroll bar.
 */
using System.Collections;
using Peldevio.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Peldevio.UI.ListView
{
    [RequireComponent(typeof(ScrollRect))]
    public class UnityUIItemWrapper : MonoBehaviour
    {
        private const float DecelerationRate = 0.135f;
        private const float Elasticity = 0.1f;

        private const float ScrollbarMinSize = 0.05f;
        private const float ScrollbarMaxSize = 0.95f;

        [System.NonSerialized] private ScrollRect scrollRect;
        [System.NonSerialized] private IUnityUIWrapStrategy strategy;
        [System.NonSerialized] private Scrollbar scrollbar;

        [System.NonSerialized] private List<ISlot> slots = new List<ISlot>(0);

        /// <summary>
        /// Whether the latest scroll left the view at its far end; calculateScrollPosition then
        /// aligns a jump to the viewport end.
        /// </summary>
        [System.NonSerialized] private bool wasAtEnd;
        /// <summary>
        /// Cleared while the wrapper sets the scroll bar itself, so onScrollbarChange ignores the
        /// change it raises.
        /// </summary>
        [System.NonSerialized] private bool shouldHandleOnScrollBarChange = true;
        /// <summary>
        /// Cleared while the config is told of a new active range, so an UpdateRanges call made
        /// from that callback updates ranges and scroll bar without repositioning slots mid-scroll.
        /// </summary>
        [System.NonSerialized] private bool shouldResetChilds = true;

        public UnityUIItemWrapper()
        {
            ActiveRange = Peldevio.Types.Range.Empty;
            TotalRange = Peldevio.Types.Range.Empty;
        }

        public IUnityWrapConfig Config { get; private set; }

        public Peldevio.Types.Range ActiveRange { get; private set; }
        public Peldevio.Types.Range TotalRange { get; private set; }

        /// <summary>
        /// The visible-slot properties, UpdateRanges and ScrollToIndex all dereference the
        /// strategy, which only exists after this runs.
        /// </summary>
        public void Init(IUnityWrapConfig config)
        {
            Config = config;

            ActiveRange = Peldevio.Types.Range.Empty;
            TotalRange = Peldevio.Types.Range.Empty;

            fillDependencies();
            fillCaches();
        }

        public int NumberOfVisibleSlots
        {
            get { return strategy.NumberOfVisibleSlots; }
        }

        public int NumberOfVisiblePrimarySlots
        {
            get { return strategy.NumberOfVisiblePrimarySlots; }
        }

        public int NumberOfVisibleSecondarySlots
        {
            get { return strategy.NumberOfVisibleSecondarySlots; }
        }

        /// <summary>
        /// isJump compares the scroll positions of the old and new first active index. Example,
        /// vertical list, 3 columns, 100-unit rows: moving the minimum from 0 to 2 stays in row 0,
        /// no jump; moving it to 5 lands in row 1 (scroll y 100), so resetChilds snaps the content
        /// there.
        /// </summary>
        public void UpdateRanges(Peldevio.Types.Range totalRange, Peldevio.Types.Range activeRange)
        {
            var oldScrollPosition = strategy.IndexToScrollPosition(ActiveRange.Minimum, ScrollTarget.Start);
            var newScrollPosition = strategy.IndexToScrollPosition(activeRange.Minimum, ScrollTarget.Start);
            bool isJump = oldScrollPosition != newScrollPosition;

            TotalRange = totalRange;

            ActiveRange = activeRange;

            updateContentSize();

            if (shouldResetChilds) resetChilds(isJump);
            updateScrollBar();
        }

        public void Refill()
        {
            refillChilds();
            updateActiveRange(false);
            updateScrollBar();
        }

        public void ScrollToIndex(int index, ScrollTarget target = ScrollTarget.Start)
        {
            hardScroll(strategy.IndexToScrollPosition(index, target));
        }

        private void fillDependencies()
        {
            scrollRect = GetComponent<ScrollRect>();
            scrollRect.inertia = true;
            scrollRect.decelerationRate = DecelerationRate;
            scrollRect.elasticity = Elasticity;
            scrollRect.onValueChanged.AddListener(onClipMove);
            scrollRect.movementType = ScrollRect.MovementType.Elastic;

            // Horizontal wins when both directions are enabled; the other one is switched off so
            // the strategy has a single scroll axis.
            if (scrollRect.horizontal)
            {
                scrollRect.vertical = false;
                strategy = new UnityUIWrapHorizontalStrategy(scrollRect, Config.ItemSize);
                hijackScrollbar(scrollRect.horizontalScrollbar);
                // Once taken over, the ScrollRect no longer drives this bar; updateScrollBar and
                // onScrollbarChange keep it in sync instead.
                scrollRect.horizontalScrollbar = null;
            }
            else
            {
                scrollRect.horizontal = false;
                strategy = new UnityUIWrapVerticalStrategy(scrollRect, Config.ItemSize);
                hijackScrollbar(scrollRect.verticalScrollbar);
                scrollRect.verticalScrollbar = null;
            }

            updateContentSize();
        }

        /// <summary>
        /// Lays the pool on the first grid cells and clears every slot, so each slot has a valid
        /// position before the first UpdateRanges.
        /// </summary>
        private void fillCaches()
        {
            var numberOfSlots = strategy.NumberOfSlots;
            slots = new List<ISlot>(numberOfSlots);

            for (int i = 0; i < numberOfSlots; ++i)
            {
                var child = Config.BuildSlot(scrollRect.content.gameObject);

                slots.Add(child);
                placeChild(child, strategy.IndexToPosition(i), i.ToString());

                Config.Clear(child);
            }
        }

        private void updateContentSize()
        {
            scrollRect.content.sizeDelta = strategy.ContentSize(TotalRange.Size);
        }

        private void onClipMove(Vector2 normalizedPosition)
        {
            strategy.UpdateScrollDirection(normalizedPosition);
            wasAtEnd = strategy.IsAtEnd;

            wrapChilds();
        }

        /// <summary>
        /// Hands slots out in pool order to the active indices, then parks the rest beside the
        /// active range: after it, or before it when the active range reaches the total's end.
        /// Example: total ending at 99, active 95 to 99, 8 slots: five are filled and the other
        /// three go to 94, 93 and 92; with active 10 to 14 they go to 15, 16 and 17.
        /// </summary>
        private void resetChilds(bool jump)
        {
            int processed = 0;

            if (!ActiveRange.IsEmpty)
            {
                ActiveRange.ForEach((index) =>
                {
                    if (processed >= slots.Count) return;

                    var child = slots[processed];
                    processed++;
                    placeChild(child, strategy.IndexToPosition(index), index.ToString());
                    updateChild(child, index);
                });
            }

            for (int i = 0, count = slots.Count - processed; i < count; ++i)
            {
                var cacheIndex = processed + i;
                // With either range empty a spare slot keeps its pool index; spare indices outside
                // TotalRange are cleared by updateChild.
                var childIndex = TotalRange.IsEmpty || ActiveRange.IsEmpty ? cacheIndex :
                                  (!TotalRange.IsEmpty && isActiveRangeAtEnd && ActiveRange.Minimum - i > 0) ? ActiveRange.Minimum - i - 1 :
                                  ActiveRange.Maximum + i + 1;

                var child = slots[cacheIndex];
                placeChild(child, strategy.IndexToPosition(childIndex), "F" + childIndex);
                updateChild(child, childIndex);
            }

            if (jump) hardScroll(calculateScrollPosition());
            updateActiveRange(false);
        }

        private void placeChild(ISlot child, Vector2 localPosition, string name)
        {
            child.LocalPosition = localPosition;
            child.DebugName = name;
        }

        private void refillChilds()
        {
            slots.ForEach((child) =>
            {
                var index = strategy.PositionToIndex(child.LocalPosition);
                updateChild(child, index);
            });
        }

        private void hijackScrollbar(Scrollbar scrollbar)
        {
            if (scrollbar == null) return;

            this.scrollbar = scrollbar;
            this.scrollbar.direction = strategy.ScrollbarDirection;
            this.scrollbar.onValueChanged.AddListener(onScrollbarChange);

            updateScrollBar();
        }

        private void updateScrollBar()
        {
            if (scrollbar == null) return;

            // Bar size runs from 0.05 to 0.95 with the share from RangeCalc.PercentageOf; the bar
            // is hidden, with size 0, when the content fits the viewport or nothing is active.
            var percentage = RangeCalc.PercentageOf(TotalRange, strategy.NumberOfVisibleSlots);
            var value = strategy.PositionToScrollValue(scrollRect.content.anchoredPosition);
            var needsScroll = strategy.NeedsScrollbar(TotalRange.Size) && !ActiveRange.IsEmpty;
            var size = needsScroll ? Mathf.Lerp(ScrollbarMinSize, ScrollbarMaxSize, percentage) : 0f;

            shouldHandleOnScrollBarChange = false;
            scrollbar.value = value;
            scrollbar.size = size;
            scrollbar.gameObject.SetActive(needsScroll);
            shouldHandleOnScrollBarChange = true;
        }

        /// <summary>
        /// A slot the strategy reports past the leading or trailing edge jumps one pool length
        /// along the scroll axis and is refilled for its new index; the active range is then
        /// recomputed with notification.
        /// </summary>
        private void wrapChilds()
        {
            slots.ForEach((child) =>
            {
                var currentPosition = child.LocalPosition;
                if (!strategy.NeedsWrap(currentPosition)) return;

                var newPosition = strategy.NewPosition(currentPosition);
                var newIndex = strategy.PositionToIndex(newPosition);

                placeChild(child, newPosition, newIndex.ToString());
                updateChild(child, newIndex);
            });

            updateActiveRange(true);
            updateScrollBar();
        }

        private void onScrollbarChange(float scrollbarValue)
        {
            if (!shouldHandleOnScrollBarChange) return;

            shouldHandleOnScrollBarChange = false;
            hardScroll(strategy.ScrollValueToPosition(scrollbarValue));
            shouldHandleOnScrollBarChange = true;
        }

        private void updateChild(ISlot child, int index)
        {
            if (TotalRange.ContainsValue(index))
                Config.Fill(child, index);
            else
                Config.Clear(child);
        }

        /// <summary>
        /// Derives ActiveRange from the slots themselves: the smallest and largest index among
        /// slots inside TotalRange and in the strategy's visible range, or Empty when none qualify.
        /// </summary>
        private void updateActiveRange(bool notify)
        {
            int min = int.MaxValue;
            int max = int.MinValue;

            slots.ForEach((child) =>
            {
                var index = strategy.PositionToIndex(child.LocalPosition);
                if (!TotalRange.ContainsValue(index) || !strategy.IsInVisibleRange(child.LocalPosition)) return;

                if (index < min) min = index;

                if (index > max) max = index;
            });

            var oldActiveRange = ActiveRange;

            if (min < int.MaxValue && max > int.MinValue)
                ActiveRange = new Peldevio.Types.Range(min, max);
            else
                ActiveRange = Peldevio.Types.Range.Empty;

            if (!notify || oldActiveRange.Equals(ActiveRange)) return;

            shouldResetChilds = false;
            if (Config != null) Config.NotifyActiveRange();
            shouldResetChilds = true;
        }

        /// <summary>
        /// Zeroing elasticity and velocity stops inertia and the elastic spring from pulling the
        /// content off the target; elasticity returns one frame later, or at once when the object
        /// is inactive, since a coroutine cannot start there.
        /// </summary>
        private void hardScroll(Vector2 to)
        {
            scrollRect.elasticity = 0f;
            scrollRect.velocity = Vector2.zero;
            scrollRect.content.anchoredPosition = to;

            if (gameObject.activeInHierarchy)
                StartCoroutine(recoverElasticity());
            else
                scrollRect.elasticity = Elasticity;
        }

        private IEnumerator recoverElasticity()
        {
            yield return null;
            scrollRect.elasticity = Elasticity;
        }

        /// <summary>
        /// Targets index 0 when a range is empty or the list is shorter than the pool; otherwise
        /// the last active index goes to the viewport end if the view was at its end, else the
        /// first active index to the start.
        /// </summary>
        private Vector2 calculateScrollPosition()
        {
            int index = 0;
            ScrollTarget scrollTarget = ScrollTarget.Start;
            if (!ActiveRange.IsEmpty && !TotalRange.IsEmpty && TotalRange.Size >= slots.Count)
            {
                if (wasAtEnd)
                {
                    scrollTarget = ScrollTarget.End;
                    index = ActiveRange.Maximum;
                }
                else
                {
                    index = ActiveRange.Minimum;
                }
            }

            return strategy.IndexToScrollPosition(index, scrollTarget);
        }

        private bool isActiveRangeAtEnd { get { return ActiveRange.Maximum >= TotalRange.Maximum; } }
    }
}
