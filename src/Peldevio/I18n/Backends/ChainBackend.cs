using Peldevio.Collections;

namespace Peldevio.I18n.Backends
{
    /// <summary>
    /// Calls a chain of backends until one provides a translation. Therby
    /// the backend strings are tried in the given order. The first found
    /// translation will be returned.
    /// </summary>
    public class ChainBackend: IBackend
    {
        private List<IBackend> backends;

        /// <summary>
        /// Initializes a new instance of the <see cref="Peldevio.I18n.Backends.ChainBackend"/> class.
        /// </summary>
        /// <param name="backends">Backends.</param>
        public ChainBackend(params IBackend[] backends)
        {
            // Copies the array, so later changes to it do not affect the chain.
            this.backends = new List<IBackend>(backends);
        }

        /// <summary>
        /// Gets the specified key.
        /// </summary>
        /// <param name="key">Key.</param>
        public string Get(string key)
        {
            for (int i = 0, l = backends.Count; i < l; i++)
            {
                string s = backends[i].Get(key);
                // Order matters: the first non-null result wins, so a backend returning the key
                // itself ends the chain.
                if (s != null)
                {
                    return s;
                }
            }
            return null;
        }

        /// <summary>
        /// Determines if the key has a translation.
        /// </summary>
        /// <param name="key">Key.</param>
        public bool Has(string key)
        {
            for (int i = 0, l = backends.Count; i < l; i++)
            {
                if (backends[i].Has(key))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Changes the locale informs every backend which is handled.
        /// </summary>
        /// <param name="locale">Locale.</param>
        public void ChangeLocale(Locale locale)
        {
            // Every backend is told, even ones that ignore locale changes.
            backends.ForEach((IBackend backend) =>
            {
                backend.ChangeLocale(locale);
            });
        }
    }
}
