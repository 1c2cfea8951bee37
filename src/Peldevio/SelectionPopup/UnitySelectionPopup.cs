/*
 * Shows a selection popup and routes its outcome. Ask builds a view over the entries and
 * subscribes once to the view's close and choose signals. A close signal or Abort closes the view
 * and runs the abort callbacks, while a choice closes the view and runs the chosen entry's
 * callback. closeView clears the view field, so a second close does not close it again.
 */
using System;
using Peldevio.Collections;
using Utils.Models;

namespace Peldevio.SelectionPopup
{
    public class UnitySelectionPopup : ISelectionPopup
    {
        private SelectionPopupView view;

        public UnitySelectionPopup() {}

        private event Action onAbort;

        public void Ask(List<SelectionEntry> entries)
        {
            view = buildView(new EventCollection<SelectionEntry>(entries));
        }

        public void OnAbort(Action callback)
        {
            // Callbacks accumulate, and each registered one runs on every abort.
            onAbort += callback;
        }

        public void Abort()
        {
            handleClose();
        }

        private void handleClose()
        {
            closeView();

            if (onAbort != null)
            {
                onAbort();
            }
        }

        private void handleChoose(SelectionEntry entry)
        {
            closeView();

            entry.Callback();
        }

        private void closeView()
        {
            if (view != null)
            {
                view.Close();
                view = null;
            }
        }

        private SelectionPopupView buildView(EventCollection<SelectionEntry> entries)
        {
            var view = SelectionPopupView.CreateInstance(entries);

            view.CloseSignal.AddOnce(handleClose);
            view.ChooseSignal.AddOnce(handleChoose);

            return view;
        }
    }
}
