/*
 * Shows a modal list of stickers and reports the pick, or null on close, through the payload
 * callback. CreateInstance builds the dialog from a prefab under the object tagged Sections and
 * calls Init. Init renders the hint and one StickerView per payload sticker, then plays the entry
 * animation. Sticker taps and close buttons all dispatch the same signal. onSelection animates the
 * dialog out, invokes the callback and ends the swipe delay begun in Init.
 */
using Peldevio.Mediation;
using Peldevio.Signals;
using Peldevio.Queues;
using Peldevio.Gestures;
using Peldevio.UI;
using Peldevio.Sections;
using Peldevio.Annotations;
using UnityEngine;
using Models.StickerSelector;
using Models;
using Controllers;

namespace Dashboard.Views.StickerSelector {

    public class StickerSelectorView : View {

        private const string SectionsHolderTag = "Sections";

        [Inject]
        public ISwiping Swiping { get; set; }
        [Inject]
        public IStackController StackController { get; set; }

        private StickerSelectorMapping ui;
        private StickerSelectorPayload payload;

        /// <summary>
        /// Shared by every sticker tile and close button; a null sticker means the dialog was
        /// closed without a choice.
        /// </summary>
        private readonly Signal<Sticker> selectStickerSignal = new Signal<Sticker>();

        public static StickerSelectorView CreateInstance(StickerSelectorPayload payload) {
            var parentGo = GameObject.FindWithTag(SectionsHolderTag);
            var go = Instantiator.FromPrefab("Scenes/Dashboard/StickerSelector/Sticker Selector");
            // Precondition: an active object tagged Sections must exist, since its transform
            // becomes the dialog's parent.
            go.transform.parent = parentGo.transform;

            var view = go.AddComponent<StickerSelectorView>();
            view.Init(payload);
            return view;
        }

        private void Init(StickerSelectorPayload payload) {
            this.payload = payload;
            this.ui = GetComponent<StickerSelectorMapping>();

            renderHint(payload.InfoText);
            renderStickers();

            selectStickerSignal.AddOnce(onSelection);

            ui.CloseButtons.ForEach((btn) => {
                UIHelper.DetectClick(btn, onClose);
            });
            Q.Parallel(
                CanvasGroupTransitions.Move.In(ui.Dialog, Vector3.up),
                CanvasGroupTransitions.Fade.In(ui.Backdrop)
            ).Play();
            // Paired with Swiping.Finish in onSelection, both keyed on this view.
            Swiping.Delay(this);
        }

        private void onClose() {
            // Closing is reported as a selection of null, so the payload callback receives null.
            selectStickerSignal.Dispatch(null);
        }

        private void onSelection(Sticker sticker) {
            // Remove only starts the exit animation, and the object is destroyed when it finishes,
            // so the callback below runs while the dialog is still on screen.
            Remove();
            if (payload.Callback != null) {
                payload.Callback.Invoke(sticker);
            }
            Swiping.Finish(this);
        }

        private void renderStickers() {
            clearStickers();
            payload.Stickers.ForEach(createSticker);
        }

        private void createSticker(Sticker sticker) {
            var go = ViewHelper.AddChild(
                ui.StickerHolder,
                ui.StickerPrefab
            );
            var view = go.AddComponent<StickerView>();
            view.Render(
                sticker,
                selectStickerSignal.Dispatch,
                payload.IsFromSwap ? StackController.Info.Swap.Amounts.Get(sticker.id) : 0,
                stickerState(sticker, payload)
            );
        }

        private void clearStickers() {
            ViewHelper.EmptyTransform(this.ui.StickerHolder.transform);
        }

        private void renderHint(string hintText) {
            // With no hint text the hint object is hidden rather than left showing empty text.
            if (string.IsNullOrEmpty(hintText)) {
                this.ui.Hint.gameObject.SetActive(false);
            } else {
                this.ui.Hint.text = hintText;
            }
        }

        /// <summary>
        /// Disabled wins over Highlighted: a sticker that is not selectable is disabled even if the
        /// payload would highlight it.
        /// </summary>
        private StickerView.StickerState stickerState(
            Sticker sticker,
            StickerSelectorPayload payload
        ) {
            if (!payload.IsSelectable(sticker)) {
                return StickerView.StickerState.Disabled;
            }
            if (payload.IsHighlighted(sticker)) {
                return StickerView.StickerState.Highlighted;
            }
            return StickerView.StickerState.Default;

        }

        public void Remove() {
            Q.Parallel(
                CanvasGroupTransitions.Move.Out(ui.Dialog, Vector3.up),
                CanvasGroupTransitions.Fade.Out(ui.Backdrop)
            ).Play(() => {
                ViewHelper.Destroy(gameObject);
            });
        }
    }

}
