using System;

namespace Peldevio.Collections
{
    /// <summary>
    /// A collection that can run an action on each of its items.
    /// </summary>
    public interface ICollection<T> : System.Collections.Generic.ICollection<T>
    {
        void ForEach(Action<T> action);
    }
}
