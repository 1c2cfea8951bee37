using UnityEngine;

namespace Peldevio.UI
{
    /// <summary>
    /// Instantiates a Resources prefab and returns its component of the given type, added when the
    /// prefab lacks it.
    /// </summary>
    public static class UnityFactory
    {
        public static T Create<T>(string prefabPath) where T : Component
        {
            var instance = Instantiator.FromPrefab(prefabPath);
            return instance.GetComponent<T>() ?? instance.AddComponent<T>();
        }
    }
}
