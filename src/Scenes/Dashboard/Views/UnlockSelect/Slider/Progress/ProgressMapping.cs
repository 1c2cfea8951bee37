/*
 * References for the progress row: dots are cloned from ItemPrefab into Layout, and
 * CollisionDispatcher reports focus changes.
 */
using Peldevio.Mediation;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.UnlockSelect.Slider.Progress {

    public class ProgressMapping : ViewMapping {

        public GameObject ItemPrefab;
        public GameObject Layout;
        public CollisionDispatcher CollisionDispatcher;

    }

}
