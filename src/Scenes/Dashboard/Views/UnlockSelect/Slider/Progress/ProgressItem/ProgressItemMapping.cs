/*
 * Reference to the marker that ProgressItemView shows only for the focused slide.
 */
using Peldevio.Mediation;
using TMPro;
using UnityEngine;

namespace Scenes.Dashboard.Views.UnlockSelect.Slider.Progress.ProgressItem {

    public class ProgressItemMapping : ViewMapping {
        
        public GameObject IsActive;
        
    }

}
