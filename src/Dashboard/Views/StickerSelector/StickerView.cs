/*
 * Renders one sticker tile and reports taps on it. PostConstruct clears the label, hides the
 * amount and hooks the button. Render later stores the sticker and callback and applies the label,
 * amount, interactability and state styling. A tap passes the stored sticker to the stored
 * callback.
 */
using Peldevio.Annotations;
using Peldevio.Mediation;
using Peldevio.UI;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Dashboard.Views.StickerSelector {

    public class StickerView : View {

        private Action<Models.Sticker> onSelect;

        private Models.Sticker current;

        public enum StickerState {
            Default,
            Highlighted,
            Disabled
        }

        private StickerMapping ui;

        [PostConstruct]
        public void PostConstruct() {
            ui = GetComponent<StickerMapping>();

            ui.Label.text = string.Empty;
            // Starts with the badge hidden until Render supplies an amount.
            renderAmount(0);

            UIHelper.DetectClick(ui.Button, onSelectSticker);
        }

        public void Render(
            Models.Sticker sticker,
            Action<Models.Sticker> selectSticker,
            int amount,
            StickerState state
        ) {
            this.current = sticker;
            // Until Render runs, onSelect stays null, so an early tap does nothing.
            this.onSelect = selectSticker;

            renderStickerInfo(sticker);
            renderAmount(amount);
            renderButton(state);
            renderBackground(state);
        }

        private void renderStickerInfo(Models.Sticker sticker) {
            ui.Label.text = sticker.label;
        }

        private void renderAmount(int amount) {
            ui.AmountLabel.text = amount.ToString();
            // The badge shows only for duplicates: an amount of 2 shows "2", while 0 or 1 hide it.
            ui.AmountHolder.SetActive(amount > 1);
        }

        private void renderButton(StickerState state) {
            // Only Disabled blocks clicks; Highlighted stays clickable.
            ui.Button.interactable = state != StickerState.Disabled;
        }

        private void renderBackground(StickerState state) {
            // Each state picks its own background asset and label colour from the mapping.
            switch (state) {
                case StickerState.Default:
                    ui.Background.vectorGraphics = ui.Background_Default;
                    ui.Label.color = ui.LabelColor_Default;
                    break;
                case StickerState.Disabled:
                    ui.Background.vectorGraphics = ui.Background_Disabled;
                    ui.Label.color = ui.LabelColor_Disabled;
                    break;
                case StickerState.Highlighted:
                    ui.Background.vectorGraphics = ui.Background_Highlighted;
                    ui.Label.color = ui.LabelColor_Highlighted;
                    break;
            }
        }

        private void onSelectSticker() {
            if (onSelect != null) {
                onSelect.Invoke(current);
            }
        }
    }

}
