/*
 * Tracking contract taking an action name and a string-keyed data dictionary.
 */
using Peldevio.Collections;

namespace Utils.Tracking.Adobe
{
  public interface IAdobeTracking
  {
    void Track(string action, Dictionary<string, object> data);
  }
}
