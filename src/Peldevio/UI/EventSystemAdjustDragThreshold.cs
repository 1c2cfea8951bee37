/*
 * Scales the EventSystem's pixel drag threshold once, in Awake, by screen DPI relative to 96, so a
 * drag covers a similar physical distance on denser screens.
 */
namespace Peldevio.UI
{
    using UnityEngine;
    using UnityEngine.EventSystems;


    [RequireComponent(typeof(EventSystem))]
    public class EventSystemAdjustDragThreshold : MonoBehaviour
    {
        private const float ReferenceDpi = 96f;

        private void Awake() => updateDragThreshold();

        private void updateDragThreshold()
        {
            EventSystem system = GetComponent<EventSystem>();
            // Example: at 192 dpi a threshold of 10 becomes round(2 × 10) = 20 pixels.
            system.pixelDragThreshold = Mathf.RoundToInt((Screen.dpi / ReferenceDpi) * system.pixelDragThreshold);
        }
    }
}
