namespace Peldevio.Collections
{
    /// <summary>
    /// A first-in, first-out queue; Add enqueues.
    /// </summary>
    public class Queue<T> : System.Collections.Generic.Queue<T>
    {
        public bool IsEmpty => Count == 0;

        public void Add(T item) => Enqueue(item);
    }
}
