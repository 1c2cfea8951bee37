/*
 * Holds the button and text label that ItemView fetches from its own game object.
 */
using Peldevio.Mediation;
using Peldevio.UI.ListView;
using Peldevio.Collections;
using Peldevio.UI;
using UnityEngine.UI;
using UnityEngine;
using TMPro;

namespace Peldevio.SelectionPopup
{
    public class ItemMapping : ViewMapping
    {
        public Button Button;
        public TMP_Text Label;
    }
}
