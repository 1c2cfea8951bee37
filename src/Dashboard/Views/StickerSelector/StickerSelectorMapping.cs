/*
 * References for the sticker picker dialog: StickerSelectorView animates Dialog and Backdrop,
 * wires each close button and fills StickerHolder with copies of StickerPrefab.
 */
using Peldevio.Mediation;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Dashboard.Views.StickerSelector {

    public class StickerSelectorMapping : ViewMapping {

        public CanvasGroup Dialog;
        public CanvasGroup Backdrop;

        public Button[] CloseButtons;

        public GameObject StickerHolder;
        public GameObject StickerPrefab;

        public TMP_Text Hint;

    }

}
