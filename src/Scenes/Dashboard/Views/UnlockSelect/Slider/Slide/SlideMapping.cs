/*
 * References for one option slide; the EnterCodeHintForiOS option shows Hint instead of UseButton,
 * and ProgressPosition receives the slide's index.
 */
using Peldevio.Mediation;
using Scenes.Dashboard.Views.UnlockSelect.Slider.Progress;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.UnlockSelect.Slider.Slide {

    public class SlideMapping : ViewMapping {

        public TMP_Text Title;
        public TMP_Text Info;
        public TMP_Text Use;
        public RawImage Image;
        public Button UseButton;
        public TMP_Text Hint;
        public ProgressIndex ProgressPosition;

    }

}
