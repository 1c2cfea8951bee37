namespace Peldevio.UI.Detectors
{
    using Peldevio.Signals;
    using UnityEngine.EventSystems;


    /// <summary>
    /// Dispatches <see cref="ClickSignal"/> when user clicks on the view.
    /// </summary>
    public sealed class ClickDetector : BaseDetector, IPointerClickHandler
    {
        /// <summary>
        /// Dispatched once per Unity click, which fires only when press and release land on this
        /// object.
        /// </summary>
        public readonly Signal ClickSignal = new Signal();

        /// <summary>
        /// Unity invokes this only when press and release both hit this object.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            this.ClickSignal.Dispatch();
        }
    }
}
