/*
 * Reports real seconds since startup, unaffected by time scale.
 */
using UnityEngine;

namespace Peldevio.Timing
{
  public sealed class UnityTimeService: ITimeService
  {
    public float SecondsSinceStartup
    {
      get { return Time.realtimeSinceStartup; }
    }
  }
}
