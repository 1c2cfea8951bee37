/*
 * Runs one coroutine through CoroutineStarter that waits on real time, unaffected by
 * Time.timeScale, and dispatches BeatSignal after each interval. Begin stops any running coroutine
 * first, so repeated calls restart the cycle rather than adding a second beat.
 */
using System.Collections;
using Peldevio.Async;
using Peldevio.Signals;
using UnityEngine;

namespace Peldevio.Timing
{
  /// <summary>
  /// Dispatches BeatSignal every interval of real time, from Begin until Abort or Remove.
  /// </summary>
  public sealed class Beat : IBeat
  {
    private ICoroutine running;

    public Signal BeatSignal { get; } = new Signal();

    public float BeatInterval { get; private set; }

    public void Begin(float BeatIntervalInSeconds = 1f)
    {
      Abort();
      BeatInterval = BeatIntervalInSeconds;
      running = CoroutineStarter.Instance.Add(beat());
    }

    public void Abort()
    {
      if (running != null)
      {
        CoroutineStarter.Instance.Remove(running);
        running = null;
      }
    }

    public void Remove()
    {
      Abort();
    }

    private IEnumerator beat()
    {
      while (true)
      {
        // Each deadline is taken after the previous dispatch, so listener time and frame
        // granularity push later beats back instead of catching up.
        var next = Time.realtimeSinceStartup + BeatInterval;
        yield return new WaitUntil(() => Time.realtimeSinceStartup >= next);
        BeatSignal.Dispatch();
      }
    }
  }
}
