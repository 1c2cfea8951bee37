namespace Peldevio.UI.Detectors
{
    using Peldevio.Signals;
    using UnityEngine.EventSystems;


    /// <summary>
    /// Dispatches <see cref="PressSignal"/> when user presses or releases the control.
    /// </summary>
    public sealed class PressDetector : BaseDetector, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// True on down, false on up; up arrives on the pressed object even if released elsewhere.
        /// </summary>
        public readonly Signal<bool> PressSignal = new Signal<bool>();

        public void OnPointerDown(PointerEventData eventData) => this.PressSignal.Dispatch(true);

        public void OnPointerUp(PointerEventData eventData) => this.PressSignal.Dispatch(false);
    }
}
