using System.Collections.Generic;

namespace Peldevio.Collections
{
    /// <summary>
    /// A hash set; TryAdd tells whether the item was new.
    /// </summary>
    public class Set<T> : HashSet<T>
    {
        public bool IsEmpty => Count == 0;

        public bool TryAdd(T item) => Add(item);
    }
}
