/*
 * Shows one dot per slide and marks the focused one. Render adds a dot for each focusable, keyed
 * by that slide object, and marks the first. After that, each collision reported by the dispatcher
 * becomes the new focus and every dot is re-rendered.
 */
using Peldevio.Collections;
using Peldevio.Annotations;
using Peldevio.Mediation;
using Peldevio.UI;
using Scenes.Dashboard.Views.UnlockSelect.Slider.Progress.ProgressItem;
using UnityEngine;

namespace Scenes.Dashboard.Views.UnlockSelect.Slider.Progress {

    public class ProgressView : View {

        private ProgressMapping ui;
        private GameObject focusElement;
        private readonly Dictionary<GameObject, ProgressItemView> items = new Dictionary<GameObject, ProgressItemView>();

        [PostConstruct]
        public void PostConstruct() {
            ui = GetComponent<ProgressMapping>();
            ui.CollisionDispatcher.CollisionSignal.AddListener(onMainElementChanged);
        }
        
        public void Render(List<GameObject> focusables) {
            for (int i = 0; i < focusables.Count; i++) {
                var item = ViewHelper.AddChild(ui.Layout.gameObject, ui.ItemPrefab);
                var itemView = item.AddComponent<ProgressItemView>();
                items[focusables[i]] = itemView;
            }

            // With one slide or none the row is hidden, and focusElement is set only when there
            // are two or more slides.
            if (focusables.Count > 1) {
                focusElement = focusables.First;
                ui.ActiveSelf = true;
            } else {
                ui.ActiveSelf = false;
            }

            // A dot is active only when its slide object equals the focus.
            items.ForEach((GameObject go, ProgressItemView item) => {
                item.Render(focusElement == go);
            });
        }

        private void onMainElementChanged(GameObject focused) {
            focusElement = focused;
            items.ForEach((GameObject focusable, ProgressItemView progressItemView) => {
                progressItemView.Render(focusable == focusElement);
            });
        }
    }

}
