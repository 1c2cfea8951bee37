namespace Peldevio.Collections
{
    /// <summary>
    /// The dictionary contract under the Peldevio name, so code importing Peldevio.Collections can
    /// use it without System.Collections.Generic.
    /// </summary>
    public interface IDictionary<K, V> : System.Collections.Generic.IDictionary<K, V>
    {
    }
}
