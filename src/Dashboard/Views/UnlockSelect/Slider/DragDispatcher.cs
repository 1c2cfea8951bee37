/*
 * Turns Unity's begin-drag and end-drag events on this object into signals, which SliderView uses
 * to stop a running snap and to start a new one.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Peldevio.Signals;

namespace Dashboard.Views.UnlockSelect.Slider {

    public class DragDispatcher : MonoBehaviour, IEndDragHandler, IBeginDragHandler {
        
        public Signal DragEndSignal = new Signal();
        public Signal DragStartSignal = new Signal();


        public void OnBeginDrag(PointerEventData eventData) {
            DragStartSignal.Dispatch();
        }

        public void OnEndDrag(PointerEventData eventData) {
            DragEndSignal.Dispatch();
        }
        
    }

}
