/*
 * A labelled choice that carries the action to run when it is picked. Its uid is the label itself,
 * so two entries with the same label share one identity.
 */
using System;
using Utils.Models;

namespace Peldevio.SelectionPopup
{
    public sealed class SelectionEntry : Model, IIdentificable
    {
        public SelectionEntry(string label, Action callback)
        {
            Label = label;
            Callback = callback;
        }

        public string Label
        {
            get;
            private set;
        }

        public Action Callback
        {
            get;
            private set;
        }

        #region IIdentificable implementation

        public string uid
        {
            get
            {
                return Label;
            }
        }

        #endregion
    }
}
