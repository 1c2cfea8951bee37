using Peldevio.Logging;

namespace Peldevio.I18n.Backends
{
    /// <summary>
    /// Backend when nothing has been found by the translations
    /// </summary>
    public class MissingBackend : IBackend
    {
        /// <summary>
        /// The logging instance
        /// </summary>
        private Logger logger = new Logger("I18n.MissingBackend");

        #region IBackend implementation

        public string Get(string key)
        {
            // Returns the key itself, so it always ends a chain and should be placed last.
            logger.Warn("Missing key: " + key);
            return key;
        }

        public void ChangeLocale(Locale locale)
        {
        }

        public bool Has(string key)
        {
            // Reports false even though Get returns a value, so Has checks never count it.
            return false;
        }

        #endregion
    }
}
