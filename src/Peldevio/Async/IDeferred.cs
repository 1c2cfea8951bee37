namespace Peldevio.Async
{
    /// <summary>
    /// A handle on work scheduled through ITiming.
    /// </summary>
    public interface IDeferred
    {
    }
}
