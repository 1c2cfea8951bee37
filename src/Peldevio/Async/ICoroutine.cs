namespace Peldevio.Async
{
    /// <summary>
    /// A handle on a running coroutine, given back by ICoroutineStarter.Add.
    /// </summary>
    public interface ICoroutine
    {
    }
}
