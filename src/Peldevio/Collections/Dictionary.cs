using System;
using System.Collections.Generic;

namespace Peldevio.Collections
{
    /// <summary>
    /// A System dictionary with Has, a forgiving Get and ForEach over the pairs.
    /// </summary>
    public class Dictionary<K, V> : System.Collections.Generic.Dictionary<K, V>, IDictionary<K, V>
    {
        public Dictionary() { }

        /// <summary>
        /// A shallow copy of the given pairs.
        /// </summary>
        public Dictionary(System.Collections.Generic.IDictionary<K, V> copy) : base(copy) { }

        public bool IsEmpty => Count == 0;

        public bool Has(K key) => ContainsKey(key);

        /// <summary>
        /// The value for the key, or the default value when the key is missing.
        /// </summary>
        public V Get(K key)
        {
            V value;
            TryGetValue(key, out value);
            return value;
        }

        public void ForEach(Action<K, V> action)
        {
            foreach (var pair in this)
            {
                action(pair.Key, pair.Value);
            }
        }
    }
}
