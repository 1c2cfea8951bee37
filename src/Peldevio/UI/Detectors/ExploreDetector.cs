namespace Peldevio.UI.Detectors
{
    using Peldevio.Signals;
    using UnityEngine;
    using UnityEngine.EventSystems;


    /// <summary>
    /// Dispatches <see cref="ExploreSignal"/> when the control is pressed or entered while a press is ongoing, emulating touch like behaviour.
    /// The <see cref="ActionSignal"/> is dispatched on a click released shortly after the press.
    /// </summary>
    public sealed class ExploreDetector : BaseDetector, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
    {
        public readonly Signal<bool> ExploreSignal = new Signal<bool>();
        public readonly Signal ActionSignal = new Signal();

        private const float ReleaseLimit = 0.2f;

        private bool isExploring;
        private bool pendingPress;
        private float lastPress;

        /// <summary>
        /// Closes an open explore so listeners never stay in the exploring state after the object
        /// is gone.
        /// </summary>
        private void OnDestroy()
        {
            if (this.isExploring)
            {
                this.isExploring = false;
                this.dispatchExplore();
            }
        }

        /// <summary>
        /// Entering with a press held elsewhere starts exploring, so dragging a finger across
        /// controls explores each in turn.
        /// </summary>
        public void OnPointerEnter(PointerEventData eventData)
        {
            // Explore on enter only while an element is pressed
            if (eventData.pointerPress == null)
            {
                return;
            }

            // Explore only if not already exploring
            if (this.isExploring)
            {
                return;
            }

            this.isExploring = true;
            this.dispatchExplore();
        }

        /// <summary>
        /// Always dispatches true, even if already exploring, and records the press time for the
        /// action check.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            this.isExploring = true;
            // Unscaled time keeps the release window correct when the game's time scale is paused
            // or slowed.
            this.lastPress = Time.unscaledTime;
            this.dispatchExplore();
        }

        /// <summary>
        /// A click ends exploring; the action follows only if release came under 0.2 seconds after
        /// the last press.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            this.isExploring = false;
            this.dispatchExplore();

            // Dispatch action only if the click was released quickly after the press
            if (Time.unscaledTime - this.lastPress < ReleaseLimit)
            {
                this.dispatchAction();
            }
        }

        /// <summary>
        /// Guard avoids a false dispatch when the pointer leaves without having started exploring.
        /// </summary>
        public void OnPointerExit(PointerEventData eventData)
        {
            if (!this.isExploring)
            {
                return;
            }

            this.isExploring = false;
            this.dispatchExplore();
        }

        private void dispatchExplore() => this.ExploreSignal.Dispatch(this.isExploring);

        private void dispatchAction() => this.ActionSignal.Dispatch();
    }
}
