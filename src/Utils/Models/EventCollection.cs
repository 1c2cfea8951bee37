using Peldevio.Collections;
using Peldevio.Signals;

namespace Utils.Models
{
    /// <summary>
    /// An observable list of models; an index outside the list reads as no model.
    /// </summary>
    public class EventCollection<T> where T : class, IIdentificable
    {
        private readonly List<T> items;

        public readonly Signal ChangeSignal = new Signal();

        public EventCollection(List<T> items)
        {
            this.items = items;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public bool IsEmpty
        {
            get { return items.IsEmpty; }
        }

        public T this[int index]
        {
            get { return HasItemAt(index) ? items[index] : null; }
        }

        public bool HasItemAt(int index)
        {
            return index >= 0 && index < items.Count;
        }

        /// <summary>
        /// The items from min to max, both included, without changing the collection.
        /// </summary>
        public List<T> Splice(int min, int max)
        {
            var result = new List<T>();
            for (int i = min; i <= max; i++)
            {
                if (HasItemAt(i)) result.Add(items[i]);
            }
            return result;
        }
    }
}
