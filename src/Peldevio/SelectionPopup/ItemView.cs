/*
 * Shows one SelectionEntry in a list and reports clicks on it. After construction it fetches its
 * ItemMapping and hooks the button's click. Fill stores the entry and shows its label, and a click
 * passes the stored entry to onChooseCallback if one is set.
 */
using System;
using Peldevio.Mediation;
using Peldevio.UI.ListView;
using Peldevio.Collections;
using Peldevio.UI;
using UnityEngine.UI;

namespace Peldevio.SelectionPopup
{
    public class ItemView : RectTransformItemView<SelectionEntry>
    {
        public Action<SelectionEntry> onChooseCallback;

        private ItemMapping ui;
        private Action onSelect;
        private SelectionEntry currentEntry;

        public ItemView() {}

        [PostConstruct]
        public void PostConstruct()
        {
            ui = gameObject.GetComponent<ItemMapping>();

            UIHelper.DetectClick(ui.Button, onClick);
        }

        private void onClick()
        {
            if (onChooseCallback != null)
            {
                onChooseCallback(currentEntry);
            }
        }

        public override void Fill(SelectionEntry entry, int index)
        {
            currentEntry = entry;
            ui.Label.text = currentEntry.Label;
        }

        public override void Clear()
        {
            // After Clear, a click before the next Fill passes null to the callback.
            ui.Label.text = string.Empty;
            currentEntry = null;
        }
    }
}
