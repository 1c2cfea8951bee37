/*
 * Hosts the two stack panels of the stacks section and exposes their events as signals for
 * StacksMediator. Init attaches a MoveModeView to the temp panel and to the swap panel. InitModels
 * must run after Init and gives each panel the shared move and layout signals, its own open-other
 * and navigation signals, and its own stack followed by the other one. PresentTempStack and
 * PresentSwapStack close one panel before opening the other.
 */
using Models;
using Peldevio.Sections;
using Peldevio.Queues;
using Peldevio.UI;
using Peldevio.Signals;
using Scenes.Dashboard.Views.Stacks;

namespace Scenes.Dashboard.Views {

    public sealed class StacksView : SectionView {
        
        public readonly Signal CloseSignal = new Signal();
        public readonly Signal OpenTempSignal = new Signal();
        public readonly Signal OpenSwapSignal = new Signal();
        public readonly Signal<Sticker> ToSwapRequestsSignal = new Signal<Sticker>();
        public readonly Signal<Sticker> ToVirtualAlbumSignal = new Signal<Sticker>();
        public readonly Signal<Sticker> MoveStickerSignal = new Signal<Sticker>();
        public readonly Signal LayoutStartSignal = new Signal();
        public readonly Signal LayoutFinishedSignal = new Signal();

        private StacksMapping ui;
        private MoveModeView tempView;
        private MoveModeView swapView;

        public override void Init() {
            ui = gameObject.GetComponent<StacksMapping>();
            tempView = ui.Temp.gameObject.AddComponent<MoveModeView>();
            swapView = ui.Swap.gameObject.AddComponent<MoveModeView>();

            UIHelper.DetectClick(ui.CloseButtons, CloseSignal.Dispatch);
        }
        
        public void InitModels(Stack tempStack, Stack swapStack) {
            // The temp panel opens the swap stack and leads to the virtual album; its own stack
            // comes first.
            tempView.Init(
                MoveStickerSignal,
                OpenSwapSignal,
                ToVirtualAlbumSignal,
                LayoutStartSignal,
                LayoutFinishedSignal,
                tempStack,
                swapStack
            );
            // Mirror of the temp panel: it opens the temp stack and leads to swap requests, with
            // the two stacks in reverse order.
            swapView.Init(
                MoveStickerSignal,
                OpenTempSignal,
                ToSwapRequestsSignal,
                LayoutStartSignal,
                LayoutFinishedSignal,
                swapStack,
                tempStack
            );
        }

        /// <summary>
        /// Both transitions stretch the dialog over 0.25 seconds.
        /// </summary>
        protected override IQueueable GetInTransition() {
            return CanvasGroupTransitions.Stretch.In(ui.Dialog, 0.25f);
        }

        protected override IQueueable GetOutTransition() {
            return CanvasGroupTransitions.Stretch.Out(ui.Dialog, 0.25f);
        }

        public void PresentTempStack() {
            swapView.Close();
            tempView.Open();
        }

        public void PresentSwapStack() {
            tempView.Close();
            swapView.Open();
        }
        
    }

}
