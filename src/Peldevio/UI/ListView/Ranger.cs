/*
 * Keeps a window, the active range, over an event collection, holds the items inside it and
 * dispatches a signal each time the window is set. On each collection change the window stays at
 * the end, follows the first held item to its new index, or falls back to the default. Every
 * window passes through updateActiveRange, which aligns it to chunks and clamps it before items
 * are recaptured.
 */
namespace Peldevio.UI.ListView
{
    using System;
    using Collections;
	using Peldevio.Signals;
    using Types;
    using Utils.Models;


    public class Ranger<T>
        where T: class, IIdentificable
    {
        private EventCollection<T> baseCollection;
        public readonly Signal RangeChangeSignal = new Signal();
        private readonly List<T> items = new List<T>();


        /// <summary>
        /// The collection must be set before the total range, and the total range before the
        /// default window, which is clamped against it.
        /// </summary>
        public Ranger(EventCollection<T> collection, int rangeSize, int chunkSize)
        {
            DefaultRangeSize = rangeSize;
            ChunkSize = chunkSize;
            activate(collection);
            updateTotalRange();
            updateActiveRange(defaultActiveRange);
        }


        public int DefaultRangeSize { get; private set; }
        public int ChunkSize { get; private set; }
        public Range ActiveRange { get; private set; }
        public Range TotalRange { get; private set; }


        public void ActivateRange(Range range)
        {
            updateActiveRange(range);
        }


        public void Reset()
        {
            updateActiveRange(defaultActiveRange);
        }


        public void Clear()
        {
            baseCollection.ChangeSignal.RemoveListener(onCollectionChange);
            baseCollection = null;
            items.Clear();
        }


        private void onCollectionChange()
        {
            // Read before the total range is updated, so it compares against the old count.
            var atEnd = RangeCalc.IsAtEnd(TotalRange, ActiveRange);
            updateTotalRange();
            if (baseCollection.IsEmpty) {
                updateActiveRange(Range.Empty);
            } else if (ActiveRange.IsEmpty || TotalRange.IsEmpty || items.IsEmpty) {
                resetActiveRange();
            } else if (atEnd) {
                // With 25 items and a default size of 10 this is 15..24; keepEnd lets chunk
                // alignment step forward instead of back.
                var range = new Range(TotalRange.Maximum - DefaultRangeSize + 1, TotalRange.Maximum);
                updateActiveRange(range, true);
            } else {
                for (int i = 0, iLen = items.Count; i < iLen; i++) {
                    var item = items[i];
                    int pos = getPositionInBaseCollection(item.uid);
                    if (pos > -1) {
                        shiftRangeTo(pos);
                        return;
                    }
                }
                resetActiveRange();
            }
        }


        private void resetActiveRange()
        {
            updateActiveRange(defaultActiveRange);
        }


        /// <summary>
        /// If the window would pass the last index, the start moves back by the overflow, not below
        /// 0, and updateActiveRange clamps the end: index 20, size 10, last 24 gives 15..29, then
        /// 15..24.
        /// </summary>
        private void shiftRangeTo(int index)
        {
            int end = index + (ActiveRange.Size - 1);
            if (end <= TotalRange.Maximum) {
                updateActiveRange(new Range(index, end));
            } else {
                int extend = end - TotalRange.Maximum;
                index = (index - extend <= 0) ? 0 : (index - extend);
                updateActiveRange(new Range(index, end));
            }
        }


        private void updateTotalRange()
        {
            if (baseCollection.IsEmpty) {
                TotalRange = Range.Empty;
            } else {
                TotalRange = new Range(0, baseCollection.Count - 1);
            }
        }


        /// <summary>
        /// The start snaps down to a multiple of ChunkSize, the end moving with it; keepEnd adds
        /// one chunk if the end is short of the last index, then both are clamped. Example: chunk
        /// 5, target 7..16, total 0..20 gives 5..14.
        /// </summary>
        private void updateActiveRange(Range target, bool keepEnd = false)
        {
            if (target.IsEmpty || TotalRange.IsEmpty) {
                target = Range.Empty;
            } else {
                int start = target.Minimum;
                int end = target.Maximum;
                if (ChunkSize > 1) {
                    int distance = start % ChunkSize;
                    start -= distance;
                    end -= distance;
                    if (keepEnd && (end < TotalRange.Maximum)) {
                        start += ChunkSize;
                        end += ChunkSize;
                    }
                }
                start = Math.Min(Math.Max(start, TotalRange.Minimum), TotalRange.Maximum);
                end = Math.Max(Math.Min(end, TotalRange.Maximum), TotalRange.Minimum);
                target = new Range(start, end);
            }
            ActiveRange = target;
            captureItems();
            RangeChangeSignal.Dispatch();
        }


        private void activate(EventCollection<T> collection)
        {
            baseCollection = collection;
            baseCollection.ChangeSignal.AddListener(onCollectionChange);
        }


        private void captureItems()
        {
            items.Clear();
            if (ActiveRange.IsEmpty) {
                return;
            }
            items.AddRange(baseCollection.Splice(ActiveRange.Minimum, ActiveRange.Maximum));
        }


        /// <summary>
        /// Returns the first index whose uid matches, skipping null entries, or -1.
        /// </summary>
        private int getPositionInBaseCollection(string refUid)
        {
            for (int i = 0, iLen = baseCollection.Count; i < iLen; i++) {
                T item = baseCollection[i];
                if ((item != null) && (item.uid == refUid)) {
                    return i;
                }
            }
            return -1;
        }


        private Range defaultActiveRange
        {
            get { return new Range(0, DefaultRangeSize - 1); }
        }

    }
}
