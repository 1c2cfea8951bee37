// Stand-in for UnityEngine.EventSystems (engine not available here): only the members src/ calls, plus PointerInput, which delivers taps and drags to handlers.
using System;
using System.Linq;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
    }

    public class EventSystem : UIBehaviour
    {
        public int pixelDragThreshold = 10;
        public GameObject currentSelectedGameObject { get; private set; }
        public GameObject lastSelectedGameObject { get; private set; }
        public GameObject firstSelectedGameObject { get; set; }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            // Only records the change. Unity also sends OnDeselect to the old selection and
            // OnSelect to the new one.
            lastSelectedGameObject = currentSelectedGameObject;
            currentSelectedGameObject = selected;
        }
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
        public Vector2 screenPosition;
        public Vector3 worldPosition;
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public Vector2 position;
        public RaycastResult pointerCurrentRaycast;
        public GameObject pointerPress;
        public GameObject pointerDrag;
        public Camera pressEventCamera;
        public Camera enterEventCamera;
    }

    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler { void OnDrop(PointerEventData eventData); }

    /// <summary>
    /// The pointer of the Player and the tests. Events go, as in Unity, to the nearest object from the target up
    /// that handles them. The pointer stands at the centre of an object's rect.
    /// </summary>
    public static class PointerInput
    {
        /// <summary>Press and release on the target: PointerDown, PointerUp, PointerClick (a Button's onClick).</summary>
        public static void Click(GameObject target)
        {
            if (!CanvasGroup.Allows(target, g => g.blocksRaycasts)) return;
            var data = At(target);
            var click = Handler<IPointerClickHandler>(target);
            data.pointerPress = Send<IPointerDownHandler>(target, h => h.OnPointerDown(data)) ?? click;
            if (data.pointerPress == null) return;
            Deliver<IPointerUpHandler>(data.pointerPress, h => h.OnPointerUp(data));
            if (data.pointerPress == click) Deliver<IPointerClickHandler>(click, h => h.OnPointerClick(data));
        }

        /// <summary>Presses the item, drags it and releases it over onto: the pointer then stands on onto, which gets the drop.</summary>
        public static void Drag(GameObject item, GameObject onto)
        {
            var data = At(item);
            data.pointerPress = Send<IPointerDownHandler>(item, h => h.OnPointerDown(data));
            data.pointerDrag = item;
            var over = At(onto);
            data.position = over.position;
            data.pointerCurrentRaycast = over.pointerCurrentRaycast;
            Send<IBeginDragHandler>(item, h => h.OnBeginDrag(data));
            Send<IDragHandler>(item, h => h.OnDrag(data));
            if (data.pointerPress != null) Deliver<IPointerUpHandler>(data.pointerPress, h => h.OnPointerUp(data));
            Send<IDropHandler>(onto, h => h.OnDrop(data));
            Send<IEndDragHandler>(item, h => h.OnEndDrag(data));
        }

        static PointerEventData At(GameObject go)
        {
            var p = RectTransformUtility.Centre(go);
            var hit = new RaycastResult { gameObject = go, screenPosition = p, worldPosition = new Vector3(p.x, p.y, go.transform.position.z) };
            return new PointerEventData(null) { position = p, pointerCurrentRaycast = hit };
        }

        static T[] Live<T>(GameObject go)
        {
            return go.GetComponents<T>().Where(c => !(c is Behaviour b) || b.isActiveAndEnabled).ToArray();
        }

        static GameObject Handler<T>(GameObject go)
        {
            for (var t = go.transform; t != null; t = t.parent)
                if (Live<T>(t.gameObject).Length > 0) return t.gameObject;
            return null;
        }

        static GameObject Send<T>(GameObject go, Action<T> call)
        {
            go = Handler<T>(go);
            if (go != null) Deliver(go, call);
            return go;
        }

        static void Deliver<T>(GameObject go, Action<T> call)
        {
            foreach (var h in Live<T>(go))
            {
                try { call(h); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}
