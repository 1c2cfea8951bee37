/*
 * Implements IAdobeTracking by only writing each tracked action and its data, serialized as JSON,
 * to a named logger, and offers a lazily created shared instance.
 */
using System.Text;
using Peldevio;
using Peldevio.Collections;
using Peldevio.Logging;

namespace Utils.Tracking.Adobe {
    public class DebugAdobeTracking : IAdobeTracking {
        readonly Logger logger = new Logger("DebugAdobeTracking");
        static DebugAdobeTracking _instance;

        public DebugAdobeTracking() {
        }

        /// <summary>
        /// Created on first read and reused afterwards; the public constructor still lets callers
        /// make separate instances.
        /// </summary>
        public static DebugAdobeTracking Instance {
            get {
                if (_instance == null) {
                    _instance = new DebugAdobeTracking();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Writes a single line of the form "Action: &lt;action&gt; Data: &lt;json of data&gt;".
        /// </summary>
        public void Track(string action, Dictionary<string, object> data) {
            logger.Log(
                new StringBuilder()
                    .Append("Action: ")
                    .Append(action)
                    .Append(" Data: ")
                    .Append(Json.Serialize(data))
                        .ToString()
            );
        }
    }
}
