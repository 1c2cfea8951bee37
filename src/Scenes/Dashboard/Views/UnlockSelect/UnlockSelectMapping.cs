/*
 * References for the unlock selection dialog: its canvas group, close button and the nested
 * slider's mapping.
 */
using Peldevio.Mediation;
using Scenes.Dashboard.Views.UnlockSelect.Slider;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.UnlockSelect {

    public class UnlockSelectMapping : ViewMapping {

        public CanvasGroup Dialog;

        public Button CloseButton;

        public SliderMapping Slider;

    }

}
