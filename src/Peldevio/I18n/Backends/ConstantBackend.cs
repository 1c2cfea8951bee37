using UnityEngine;

namespace Peldevio.I18n.Backends
{
    /// <summary>
    /// ConstantBackend loads its data from its own data structures
    /// which are in its code.
    /// </summary>
    public class ConstantBackend : StaticBackend
    {
        private Locale locale;

        /// <summary>
        /// Initializes a new instance of the <see cref="Peldevio.I18n.Backends.ConstantBackend"/> class.
        /// </summary>
        /// <param name="locale">Locale.</param>
        public ConstantBackend(Locale locale)
        {
            this.locale = locale;
            // Loads data for the fixed locale once; later ChangeLocale calls are ignored.
            base.ChangeLocale(locale);
        }

        /// <summary>
        /// Gets the specified key.
        /// </summary>
        /// <param name="key">Key.</param>
        public override string Get(string key)
        {
            // Replaces the requested locale prefix with the fixed one, e.g. "de.a.b" reads
            // "en.a.b"; keys without a dot return null.
            var first = key.IndexOf('.');
            if (first > -1){
                return base.Get(locale.PeldevioValue + key.Substring(first));
            }
            return null;
        }

        /// <summary>
        /// Nothing done.
        /// </summary>
        /// <param name="locale">Locale.</param>
        public override void ChangeLocale(Locale locale)
        {
            // Do nothing as the locale is fixed at construction.
        }
    }
}
