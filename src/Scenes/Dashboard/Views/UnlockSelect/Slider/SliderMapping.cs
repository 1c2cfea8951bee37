/*
 * References for the option slider. SliderView uses SingleItemPivot when there is one slide and
 * MultiItemPivot otherwise, and snaps ScrollRect after drags reported by DragDispatcher.
 */
using Peldevio.Mediation;
using Scenes.Dashboard.Views.UnlockSelect.Slider.Progress;
using UnityEngine;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.UnlockSelect.Slider {

    public class SliderMapping : ViewMapping {

        public GameObject SlideHolder;
        public GameObject SlidePrefab;
        
        public ProgressMapping Progress;
        public ScrollRect ScrollRect;
        
        /// <summary>
        /// Default pivots: centred for one slide, left edge for several.
        /// </summary>
        public Vector2 SingleItemPivot = new Vector2(0.5f, 0.5f);
        public Vector2 MultiItemPivot = new Vector2(0f, 0.5f);
        public global::Dashboard.Views.UnlockSelect.Slider.DragDispatcher DragDispatcher;
        public CollisionDispatcher CollisionDispatcher;
    }

}
