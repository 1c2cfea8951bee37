/*
 * Forwards pointer enter and exit on this object to the assigned HoverPlayer, which plays the
 * hover and return animations.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Scenes.Dashboard.Views.Titles {

    public sealed class HoverDetector : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
       
        public HoverPlayer HoverPlayer;

        public void OnPointerEnter(PointerEventData eventData) {
            HoverPlayer.Hover();
        }

        public void OnPointerExit(PointerEventData eventData) {
            HoverPlayer.Return();
        }
       
    }

}
