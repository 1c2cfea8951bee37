/*
 * Base for a list view that binds an EventCollection to a slot-recycling ItemWrapper.
 * InitCollection hands the wrapper its fill, clear and active-range callbacks, then builds a
 * Ranger over the collection. The wrapper reports its ActiveRange to the Ranger, and the Ranger's
 * RangeChangeSignal leads to onCollectionChange. That pushes total and active ranges back to the
 * wrapper and toggles the empty indicator. InitCollection must run before slots are filled, since
 * OnSlotFill indexes Collection.
 */
namespace Peldevio.UI.ListView 
{
    using System;
    using Peldevio.Types;
    using Peldevio.Mediation;
    using UnityEngine;
    using Utils.Models;


    public abstract class RectTransformListView<T> : View where T : class, IIdentificable
    {
        protected EventCollection<T> Collection { get; private set; }
        protected Ranger<T> Ranger { get; private set; }

        private RectTransformListMapping _ListUi;

        public virtual void InitCollection(EventCollection<T> collection)
        {
            this.Collection = collection;

            // If the wrapper reports an active range during Init, it is ignored, because the
            // Ranger is still null in OnActiveRangeChanged.
            this.ListUi.ItemWrapper.Init(new RectTransformWrapConfig(
                    this.ListUi.SlotAndItemDimensions,
                    this.ListUi.SlotAndItemPrefab,
                    OnSlotFill,
                    OnSlotClear,
                    OnActiveRangeChanged));

            this.Ranger = new Ranger<T>(collection, this.ListUi.ItemWrapper.NumberOfVisibleSlots, this.ListUi.ItemWrapper.NumberOfVisibleSecondarySlots);
            this.Ranger.RangeChangeSignal.AddListener(onCollectionChange);

            // Pushes the initial ranges and empty state without waiting for a range change.
            onCollectionChange();
        }

        public virtual void CleanUp()
        {
            // Ranger is set to null, so later calls, including the one from OnDestroy, do nothing
            // more. Collection is kept.
            if (this.Ranger != null)
            {
                this.Ranger.RangeChangeSignal.RemoveListener(onCollectionChange);
                this.Ranger.Clear();
                this.Ranger = null;
            }
        }

        public virtual void Refill() => this.ListUi.ItemWrapper.Refill();

        public virtual void ScrollBack() => this.ListUi.ItemWrapper.ScrollToIndex(0, ScrollTarget.Start);

        protected override void OnDestroy()
        {
            CleanUp();
            base.OnDestroy();
        }

        protected virtual void OnSlotFill(RectTransformSlotView slot, int index)
        {
            RectTransformItemView<T> item = ensureItemView(slot);

            // A null entry clears both the slot and its item view instead of filling them.
            T model = this.Collection[index];
            if (model == null)
            {
                slot.Clear();
                item.Clear();
            }
            else
            {
                item.Fill(model, index);
            }
        }

        protected virtual void OnSlotClear(RectTransformSlotView slot) => ensureItemView(slot).Clear();

        protected virtual void OnActiveRangeChanged() 
        {
            // Returns early before InitCollection has created the Ranger, or when the mapping or
            // wrapper is missing.
            if(this.Ranger == null 
            || this.ListUi == null
            || this.ListUi.ItemWrapper == null)
            {
                return;
            }

            this.Ranger.ActivateRange(this.ListUi.ItemWrapper.ActiveRange);
        }

        /// <summary>
        /// Called only when the slot has no RectTransformItemView&lt;T&gt;. Unless the returned
        /// view is found by GetComponent on the slot next time, a new view is made on every fill.
        /// </summary>
        protected abstract RectTransformItemView<T> AddItemView(RectTransformSlotView slot);

        protected virtual void UpdateRanges(Peldevio.Types.Range totalRange, Peldevio.Types.Range activeRange)
        {
            this.ListUi.ItemWrapper.UpdateRanges(totalRange, activeRange);
        }

        protected virtual void UpdateCollection(bool isEmpty)
        {
            if (ListUi.EmptyCollectionIndicator != null)
            {
                ListUi.EmptyCollectionIndicator.SetActive(isEmpty);
            }
        }

        protected virtual RectTransformListMapping ListUi
        {
            get
            {
                // The result is cached. A missing mapping logs an error and returns null, and
                // every later read repeats the lookup and the log.
                if (_ListUi == null)
                {
                    _ListUi = GetComponent<RectTransformListMapping>();
                    if (_ListUi == null)
                    {
                        Debug.LogError($"RectTransformListView is missing a RectTransformListMapping", this);
                    }
                }
                return _ListUi;
            }
        }

        private void onCollectionChange()
        {
            // An empty collection sends Range.Empty for both ranges instead of the Ranger's
            // ranges.
            if (this.Collection.IsEmpty)
            {
                UpdateRanges(Peldevio.Types.Range.Empty, Peldevio.Types.Range.Empty);
            }
            else
            {
                UpdateRanges(this.Ranger.TotalRange, this.Ranger.ActiveRange);
            }
            // Runs on both branches, so the indicator follows every change.
            UpdateCollection(this.Collection.IsEmpty);
        }

        /// <summary>
        /// Item view is created on first use for a slot and reused afterwards. The engine's null
        /// check is used, since a missing component may be a fake null object in the editor.
        /// </summary>
        private RectTransformItemView<T> ensureItemView(RectTransformSlotView slot)
        {
            var item = slot.GetComponent<RectTransformItemView<T>>();
            return item != null ? item : AddItemView(slot);
        }

    }
}
