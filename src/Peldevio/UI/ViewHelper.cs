using System;
using UnityEngine;

namespace Peldevio.UI
{
    /// <summary>
    /// Hierarchy helpers for views.
    /// </summary>
    public static class ViewHelper
    {
        /// <summary>
        /// Screens with an aspect ratio of at most 1.4 count as tablets.
        /// </summary>
        public static bool IsTablet
        {
            get { return (float)Math.Max(Screen.width, Screen.height) / Math.Min(Screen.width, Screen.height) <= 1.4f; }
        }

        /// <summary>
        /// Instantiates the prefab as the parent's last child.
        /// </summary>
        public static GameObject AddChild(this GameObject parent, GameObject prefab)
        {
            return AddChild(parent.transform, prefab);
        }

        public static GameObject AddChild(this Transform parent, GameObject prefab)
        {
            var child = UnityEngine.Object.Instantiate(prefab, parent, false);
            child.transform.localScale = Vector3.one;
            return child;
        }

        public static void Destroy(this GameObject gameObject)
        {
            UnityEngine.Object.Destroy(gameObject);
        }

        /// <summary>
        /// Destroys every child of the transform.
        /// </summary>
        public static void EmptyTransform(Transform transform)
        {
            foreach (Transform child in transform) Destroy(child.gameObject);
        }

        /// <summary>
        /// Looks for the component on the object itself, then on each ancestor.
        /// </summary>
        public static T GetComponentInParents<T>(this GameObject gameObject)
        {
            return gameObject.GetComponentInParent<T>();
        }

        public static void ForEachChildTransform(this RectTransform transform, Action<RectTransform> action)
        {
            foreach (Transform child in transform) action((RectTransform)child);
        }
    }
}
