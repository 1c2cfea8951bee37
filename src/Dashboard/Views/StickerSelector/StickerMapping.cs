/*
 * Inspector-wired references for one sticker tile, read by StickerView, which swaps the background
 * asset and label colour according to the tile's state.
 */
using Peldevio.Mediation;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using SVGImporter;

namespace Dashboard.Views.StickerSelector {

    public class StickerMapping : ViewMapping {

        public Button Button;
        public TMP_Text Label;
        public GameObject AmountHolder;
        public TMP_Text AmountLabel;

        public SVGImage Background;

        /// <summary>
        /// Each state pairs one background asset with one label colour, and renderBackground
        /// applies both together.
        /// </summary>
        [Header ("State > Default")]
        public SVGAsset Background_Default;
        public Color LabelColor_Default;

        [Header ("State > Disabled")]
        public SVGAsset Background_Disabled;
        public Color LabelColor_Disabled;

        [Header ("State > Highlighted")]
        public SVGAsset Background_Highlighted;
        public Color LabelColor_Highlighted;

    }

}
