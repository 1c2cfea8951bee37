using System;
using System.Collections.Generic;

namespace Peldevio.Async
{
    /// <summary>
    /// Memoizes an asynchronous loader. The loader runs once per key; callbacks that arrive while
    /// it runs wait for its result. A load finishing after Clear still answers its waiting
    /// callbacks, but its result is not kept.
    /// </summary>
    public class Cache<K, V>
    {
        private readonly Action<K, Action<V>> loader;
        private readonly Dictionary<K, V> values = new Dictionary<K, V>();
        private readonly Dictionary<K, List<Action<V>>> pending = new Dictionary<K, List<Action<V>>>();

        public Cache(Action<K, Action<V>> loader)
        {
            this.loader = loader;
        }

        public bool IsPending => pending.Count > 0;

        public void Get(K key, Action<V> callback)
        {
            V value;
            if (values.TryGetValue(key, out value))
            {
                callback(value);
                return;
            }
            List<Action<V>> waiting;
            if (pending.TryGetValue(key, out waiting))
            {
                waiting.Add(callback);
                return;
            }
            waiting = new List<Action<V>> { callback };
            pending[key] = waiting;
            loader(key, result =>
            {
                List<Action<V>> current;
                if (pending.TryGetValue(key, out current) && current == waiting)
                {
                    pending.Remove(key);
                    values[key] = result;
                }
                waiting.ForEach(done => done(result));
            });
        }

        public void ForEach(Action<V> action)
        {
            foreach (var value in values.Values)
            {
                action(value);
            }
        }

        public void Clear()
        {
            values.Clear();
            pending.Clear();
        }
    }
}
