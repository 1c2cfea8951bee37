using System;
using System.Collections.Generic;

namespace Peldevio.Collections
{
    /// <summary>
    /// A System list with a few conveniences; ConvertAll and FindAll return Peldevio lists.
    /// </summary>
    public class List<T> : System.Collections.Generic.List<T>, IList, ICollection<T>
    {
        public List() { }

        public List(int capacity) : base(capacity) { }

        public List(IEnumerable<T> items) : base(items) { }

        public bool IsEmpty => Count == 0;

        /// <summary>
        /// The first item, or the default value when the list is empty.
        /// </summary>
        public T First => Count > 0 ? this[0] : default(T);

        /// <summary>
        /// The last item, or the default value when the list is empty.
        /// </summary>
        public T Last => Count > 0 ? this[Count - 1] : default(T);

        public bool HasItemAt(int index) => index >= 0 && index < Count;

        /// <summary>
        /// Calls the action with each item and its index.
        /// </summary>
        public void ForEach(Action<T, int> action)
        {
            for (int i = 0; i < Count; i++)
            {
                action(this[i], i);
            }
        }

        public new List<TOut> ConvertAll<TOut>(Converter<T, TOut> converter)
        {
            var result = new List<TOut>(Count);
            ForEach(item => result.Add(converter(item)));
            return result;
        }

        public new List<T> FindAll(Predicate<T> match) => new List<T>(base.FindAll(match));

        /// <summary>
        /// A new list holding the items of every given list, in order.
        /// </summary>
        public static List<T> Combine(params List<T>[] lists)
        {
            var result = new List<T>();
            foreach (var list in lists)
            {
                result.AddRange(list);
            }
            return result;
        }
    }
}
