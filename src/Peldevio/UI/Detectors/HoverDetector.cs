namespace Peldevio.UI.Detectors
{
    using Peldevio.Signals;
    using UnityEngine.EventSystems;


    /// <summary>
    /// Dispatches <see cref="HoverSignal"/> when user hovers over the control.
    /// </summary>
    public sealed class HoverDetector : BaseDetector, IPointerEnterHandler, IPointerExitHandler
    {
        /// <summary>
        /// True on enter, false on exit; no deduplication, so listeners receive every Unity enter
        /// and exit.
        /// </summary>
        public readonly Signal<bool> HoverSignal = new Signal<bool>();

        public void OnPointerEnter(PointerEventData eventData) => this.HoverSignal.Dispatch(true);

        public void OnPointerExit(PointerEventData eventData) => this.HoverSignal.Dispatch(false);
    }
}
