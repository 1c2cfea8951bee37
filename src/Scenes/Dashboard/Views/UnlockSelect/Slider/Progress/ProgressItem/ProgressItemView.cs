/*
 * One progress dot: Render toggles its active marker on or off, and ProgressView calls it with
 * true only for the focused slide.
 */
using Peldevio.Mediation;
using Peldevio.Annotations;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Scenes.Dashboard.Views.UnlockSelect.Slider.Progress.ProgressItem {
    public class ProgressItemView : View {
        
        private ProgressItemMapping ui;
        
        [PostConstruct]
        public void PostConstruct() {
            ui = GetComponent<ProgressItemMapping>();
        }

        public void Render(bool active) {
            ui.IsActive.SetActive(active);
        }

    }

}
