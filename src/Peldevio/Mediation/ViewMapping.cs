using UnityEngine;

namespace Peldevio.Mediation
{
    /// <summary>
    /// Holds a prefab's serialized references; the view on the same object reads them.
    /// </summary>
    public class ViewMapping : MonoBehaviour
    {
        public bool ActiveSelf
        {
            get { return gameObject.activeSelf; }
            set { gameObject.SetActive(value); }
        }

        /// <summary>
        /// Adds the view to this mapping's own object, so it finds the mapping there.
        /// </summary>
        public T AddView<T>() where T : View
        {
            return gameObject.AddComponent<T>();
        }
    }
}
