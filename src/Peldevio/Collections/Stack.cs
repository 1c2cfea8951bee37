namespace Peldevio.Collections
{
    /// <summary>
    /// A last-in, first-out stack; Add pushes and Peek is the top item.
    /// </summary>
    public class Stack<T> : System.Collections.Generic.Stack<T>
    {
        public bool IsEmpty => Count == 0;

        public new T Peek => base.Peek();

        public void Add(T item) => Push(item);
    }
}
