// Stand-in for UnityEngine.UI, UnityEngine.Events, CanvasGroup and RectTransformUtility (engine not available here): only the members src/ calls, plain data holders with their events.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine
{
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
        public bool ignoreParentGroups;

        /// <summary>False when a group on the object or above it (up to one that ignores its parents) has the flag off.</summary>
        internal static bool Allows(GameObject go, Func<CanvasGroup, bool> flag)
        {
            for (var t = go.transform; t != null; t = t.parent)
            {
                foreach (var g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled) continue;
                    if (!flag(g)) return false;
                    if (g.ignoreParentGroups) return true;
                }
            }
            return true;
        }
    }

    /// <summary>Screen points are world points here: an object's screen position is the centre of its rect.</summary>
    public static class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            // The camera and the rect's plane are ignored and the answer is always true here;
            // Unity casts a ray through the camera onto the rect's plane and returns false when it
            // misses.
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam = null)
        {
            var c = new Vector3[4];
            rect.GetWorldCorners(c);
            return screenPoint.x >= Math.Min(c[0].x, c[2].x) && screenPoint.x <= Math.Max(c[0].x, c[2].x)
                && screenPoint.y >= Math.Min(c[0].y, c[2].y) && screenPoint.y <= Math.Max(c[0].y, c[2].y);
        }

        internal static Vector2 Centre(GameObject go)
        {
            var c = new Vector3[4];
            ((RectTransform)go.transform).GetWorldCorners(c);
            return (c[0] + c[2]) / 2f;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void RemoveListener(UnityAction call) { calls.Remove(call); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { calls.Remove(call); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public Material material;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
        /// <summary>
        /// Gives the rect as it is; Unity snaps it to whole pixels when the canvas is pixel
        /// perfect.
        /// </summary>
        public Rect GetPixelAdjustedRect() { return rectTransform.rect; }
        protected virtual void OnPopulateMesh(VertexHelper vh) { }
    }

    public class Image : Graphic { }

    public class RawImage : Graphic
    {
        public Texture texture;
        /// <summary>
        /// A null texture gives null here, unlike Unity, which falls back to the material's main
        /// texture or a white texture.
        /// </summary>
        public Texture mainTexture { get { return texture; } }
    }

    /// <summary>Counts the vertices a graphic adds; nothing is drawn here.</summary>
    public class VertexHelper
    {
        public int currentVertCount { get; private set; }
        public void Clear() { currentVertCount = 0; }
        public void AddVert(Vector3 position, Color32 color, Vector2 uv0) { currentVertCount++; }
        public void AddTriangle(int idx0, int idx1, int idx2) { }
    }

    /// <summary>Takes the pointer's press and release itself, so its click is not lost to a parent that handles them.</summary>
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public bool interactable = true;

        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }

        /// <summary>Interactable itself and not turned off by a CanvasGroup above it.</summary>
        public bool IsInteractable() { return interactable && CanvasGroup.Allows(gameObject, g => g.interactable); }

        // There is no navigation layout here.
        public Selectable FindSelectableOnUp() { return null; }
        public Selectable FindSelectableOnDown() { return null; }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            // Any pointer button clicks here and the button's active state is not checked; Unity
            // clicks only on the left button of an active, interactable button.
            if (IsInteractable()) onClick.Invoke();
        }
    }

    public class Slider : Selectable
    {
        public float value;
    }

    public class Scrollbar : Selectable
    {
        public enum Direction { LeftToRight, TopToBottom }

        float valueField;
        public Direction direction;
        public float size;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get { return valueField; }
            set
            {
                if (valueField == value) return;
                valueField = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public enum MovementType { Elastic }

        Vector2 position;
        public RectTransform content;
        public RectTransform viewport;
        public Scrollbar horizontalScrollbar;
        public Scrollbar verticalScrollbar;
        public bool horizontal = true;
        public bool vertical = true;
        public MovementType movementType;
        public bool inertia = true;
        public float decelerationRate = 0.135f;
        public float elasticity = 0.1f;
        public Vector2 velocity;
        public UnityEvent<Vector2> onValueChanged = new UnityEvent<Vector2>();

        public Vector2 normalizedPosition
        {
            get { return position; }
            set
            {
                // Only the stored value changes here; Unity's setter also moves the content so the
                // view shows that position.
                if (position == value) return;
                position = value;
                onValueChanged.Invoke(value);
            }
        }

        public float horizontalNormalizedPosition
        {
            get { return position.x; }
            set { normalizedPosition = new Vector2(value, position.y); }
        }
    }

    public class InputField : Selectable
    {
        public void OnPointerClick(PointerEventData eventData) { }
    }

    public class VerticalLayoutGroup : UIBehaviour
    {
        public float spacing;
    }
}
