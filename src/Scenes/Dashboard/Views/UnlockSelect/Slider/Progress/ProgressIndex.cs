/*
 * Marks a collider-bearing object with a slide position; SlideView sets Index from the slide's
 * option index.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.UnlockSelect.Slider.Progress {

    [RequireComponent(typeof(BoxCollider2D))]
    public class ProgressIndex : MonoBehaviour {
        
        public int Index = 0;
        
    }

}
