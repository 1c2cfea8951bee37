/*
 * Shows the unlock-select dialog: Init builds the slider sub-view and wires the close button,
 * Render passes the info to the slider with its first available option, and the dialog pops in and
 * out with the section transitions.
 */
using Models;
using Peldevio.Queues;
using Peldevio.Sections;
using Peldevio.Signals;
using Peldevio.UI;
using Scenes.Dashboard.Views.UnlockSelect.Slider;

namespace Scenes.Dashboard.Views.UnlockSelect {

    /// <summary>
    /// The dialog with one slide per option, the first one current.
    /// </summary>
    public class UnlockSelectView : SectionView {

        public readonly Signal CloseSignal = new Signal();

        private UnlockSelectMapping ui;
        private SliderView slider;

        public override void Init() {
            ui = GetComponent<UnlockSelectMapping>();
            slider = ui.Slider.AddView<SliderView>();
            UIHelper.DetectClick(ui.CloseButton, CloseSignal.Dispatch);
        }

        public void Render(UnlockSelectInfo info) {
            // Init must run first, since the slider it builds is used here.
            slider.Render(info, info.AvailableOptions.First);
        }

        protected override IQueueable GetInTransition() => CanvasGroupTransitions.Pop.In(ui.Dialog);
        protected override IQueueable GetOutTransition() => CanvasGroupTransitions.Pop.Out(ui.Dialog);
    }

}
