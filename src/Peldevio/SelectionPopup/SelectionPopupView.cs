/*
 * Builds a selection popup from a Resources prefab placed under the object tagged Sections and
 * wires its close button to CloseSignal. It then fills the list from the entries collection. Each
 * slot the base list view creates gets an ItemView whose choose callback dispatches ChooseSignal,
 * so the popup's listeners receive the chosen SelectionEntry.
 */
using Peldevio.Signals;
using Peldevio.UI;
using Peldevio.UI.ListView;
using UnityEngine;
using UnityEngine.UI;
using Utils.Models;

namespace Peldevio.SelectionPopup
{
    /// <summary>
    /// A list of options. Choosing one dispatches ChooseSignal, the close button CloseSignal; Close
    /// removes the popup without signalling.
    /// </summary>
    public class SelectionPopupView : RectTransformListView<SelectionEntry>
    {
        private const string PopupPrefab = "Peldevio/SelectionPopup/SelectionPopup";

        public readonly Signal CloseSignal = new Signal();
        public readonly Signal<SelectionEntry> ChooseSignal = new Signal<SelectionEntry>();

        public static SelectionPopupView CreateInstance(EventCollection<SelectionEntry> entries)
        {
            var instance = ViewHelper.AddChild(GameObject.FindWithTag("Sections"), Instantiator.AsPrefab(PopupPrefab));
            var view = instance.AddComponent<SelectionPopupView>();
            // The prefab must carry a SelectionPopupMapping; its CloseButton is wired before the
            // collection is set.
            UIHelper.DetectClick(instance.GetComponent<SelectionPopupMapping>().CloseButton, view.CloseSignal.Dispatch);
            view.InitCollection(entries);
            return view;
        }

        public void Close()
        {
            ViewHelper.Destroy(gameObject);
        }

        protected override RectTransformItemView<SelectionEntry> AddItemView(RectTransformSlotView slot)
        {
            var item = slot.gameObject.AddComponent<ItemView>();
            item.onChooseCallback = ChooseSignal.Dispatch;
            return item;
        }
    }

    /// <summary>
    /// Extends the list mapping with the close button that CreateInstance reads.
    /// </summary>
    public class SelectionPopupMapping : RectTransformListMapping
    {
        public Button CloseButton;
    }
}
