/*
 * Supplies the list wrapper with slot views copied from one prefab and forwards fill, clear and
 * active-range events to optional callbacks, any of which may be null. BuildSlot adds a prefab
 * copy under the given holder and returns its RectTransformSlotView, adding that component when
 * the copy has none. Fill lets the view fill itself before the callback runs; Clear runs the
 * callback first, so the callback still sees the filled view.
 */
using UnityEngine;

namespace Peldevio.UI.ListView
{
    public class RectTransformWrapConfig : IUnityWrapConfig
    {
        private readonly GameObject prefab;
        private readonly System.Action<RectTransformSlotView, int> onFill;
        private readonly System.Action<RectTransformSlotView> onClear;
        private readonly System.Action onActiveRangeChanged;

        public RectTransformWrapConfig(Vector2 itemSize, GameObject prefab, System.Action<RectTransformSlotView, int> onFill = null, System.Action<RectTransformSlotView> onClear = null, System.Action onActiveRangeChanged = null)
        {
            ItemSize = itemSize;

            this.prefab = prefab;
            this.onFill = onFill;
            this.onClear = onClear;
            this.onActiveRangeChanged = onActiveRangeChanged;
        }

        public Vector2 ItemSize { get; private set; }

        public ISlot BuildSlot(GameObject holder)
        {
            var go = holder.transform.AddChild(prefab);
            return go.GetComponent<RectTransformSlotView>() ?? go.AddComponent<RectTransformSlotView>();
        }

        public void Fill(ISlot slot, int index)
        {
            // Expects a slot made by BuildSlot; for any other ISlot the as-cast yields null.
            var rectSlot = slot as RectTransformSlotView;

            rectSlot.Fill(index);
            if (onFill != null) onFill(rectSlot, index);
        }

        public void Clear(ISlot slot)
        {
            var rectSlot = slot as RectTransformSlotView;

            if (onClear != null) onClear(rectSlot);
            rectSlot.Clear();
        }

        public void NotifyActiveRange()
        {
            if (onActiveRangeChanged != null) onActiveRangeChanged();
        }
    }
}
