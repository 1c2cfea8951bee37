/*
 * List slot that shows itself on Fill and hides itself on Clear. It exposes its RectTransform's
 * anchoredPosition, which is cached in Awake, as LocalPosition.
 */
namespace Peldevio.UI.ListView 
{
    using UnityEngine;

    [RequireComponent(typeof(RectTransform))]
    public class RectTransformSlotView : MonoBehaviour, ISlot
    {
        protected RectTransform Rect;

        private void Awake()
        {
            // Until Awake has run, Rect is null and LocalPosition cannot be used.
            this.Rect = GetComponent<RectTransform>();
        }

        public virtual void Fill(int index)
        {
            this.gameObject.SetActive(true);
        }

        public virtual void Clear()
        {
            this.gameObject.SetActive(false);
        }

        public Vector3 LocalPosition
        {
            get => this.Rect.anchoredPosition;
            // anchoredPosition is a Vector2, so a written z value is dropped.
            set => this.Rect.anchoredPosition = value;
        }

        public string DebugName { get => this.name; set => this.name = value; }
    }
}
