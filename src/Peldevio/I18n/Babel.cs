using System;
using Peldevio.Collections;
using Peldevio.I18n.Backends;
using Peldevio.Logging;

namespace Peldevio.I18n
{
    /// <summary>
    /// Babel is the method that converts text using a locale-dependent backend
    /// service.
    /// </summary>
    public class Babel : IBabel
    {
        private IBackend _Backend;
        /// <summary>
        /// Starts on "en", so lookups work before any locale is set.
        /// </summary>
        private Locale _CurrentLocale = Mapping.FromPeldevio("en");
        private readonly Logger logger = new Logger("Babel");

        /// <summary>
        /// Interpolates external values
        /// </summary>
        private readonly Interpolator interpolator = new Interpolator();

        /// <summary>
        /// Localizes entities
        /// </summary>
        private readonly Localizer localizer = new Localizer();

        /// <summary>
        /// Initializes
        /// </summary>
        public Babel()
        {
        }

        /// <summary>
        /// Initializes with the specified <see cref="Peldevio.I18n.Backends.IBackend"/>
        /// </summary>
        public Babel(IBackend Backend)
        {
            this._Backend = Backend;
        }

        /// <summary>
        /// Gets the backend of the service. In case there is a change, the new
        /// backend informed about the current locale.
        /// </summary>
        /// <value>The backend.</value>
        public IBackend Backend
        {
            get
            {
                return _Backend;
            }
            set
            {
                this._Backend = value;
                // Throws when assigned null because ChangeLocale is called on the new value.
                Backend.ChangeLocale(CurrentLocale);
            }
        }

        /// <summary>
        /// Gets and sets the current locale to be used when requesting a localized
        /// string. Note: You *must* set this before you can use Babel successfully.
        /// Locales can only be set from <see cref="Peldevio.I18n.Locale"/>.
        /// </summary>
        /// <value>The locale.</value>
        public Locale CurrentLocale
        {
            get
            {
                return _CurrentLocale;
            }
            set
            {
                // Unknown locales are rejected with a warning and the previous locale stays.
                if (isLocaleAvailable(value))
                {
                    updateCurrentLocale(value);
                }
                else
                {
                    logger.Warn("Halted to change locale to: " + value + ", because this locale isn't available");
                }
            }
        }

        /// <summary>
        /// Provide a method with which any outside system may set the new locale of
        /// the service using the internal PELDEVIO representation of a locale object.
        /// </summary>
        /// <param name="locale">Locale.</param>
        public void SetLocaleFromPeldevio(string locale)
        {
            // The mapped locale must be in Mapping.KnownLocales or nothing changes.
            CurrentLocale = Mapping.FromPeldevio(locale);
        }

        /// <summary>
        /// Gets a localized string.
        /// </summary>
        public string Get(string key)
        {
            // Keys are prefixed with the locale, e.g. "general.x" in "en" becomes "en.general.x".
            // Throws when no backend is set.
            return Backend.Get(CurrentLocale.PeldevioValue + '.' + key);
        }

        /// <summary>
        /// Determines if a key has a translation
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool Has(string key)
        {
            return Backend.Has(CurrentLocale.PeldevioValue + '.' + key);
        }

        /// <summary>
        /// Gets a localized string and interpolate external values.
        /// </summary>
        public string Get(string key, params object[] args)
        {
            return getInterpolated(key, args);
        }

        /// <summary>
        /// Gets a localized string and interpolate external values.
        /// </summary>
        public string Get(string key, Dictionary<string, string> args)
        {
            string localized = Get(key);
            return interpolator.Interpolate(localized, args);
        }

        /// <summary>
        /// Gets a localized month name.
        /// </summary>
        public string GetMonthName(int month)
        {
            return localizer.GetMonthName(month);
        }

        /// <summary>
        /// Localize an entity.
        /// </summary>
        public string Localize(object o)
        {
            return localizer.Localize(o);
        }

        /// <summary>
        /// Localize an entity.
        /// </summary>
        public String Localize(object o, string option)
        {
            return localizer.Localize(o, option);
        }

        /// <summary>
        /// Updates current locale
        /// </summary>
        /// <param name="locale"></param>
        private void updateCurrentLocale(Locale locale)
        {
            logger.Log(()=>
            {
                return "Set current locale to: " + locale;
            });
            
            _CurrentLocale = locale;
            localizer.ChangeLocale(locale);
            // The backend may be null when constructed without one; the localizer is still
            // updated.
            if (Backend != null)
            {
                Backend.ChangeLocale(locale);
            }
        }

        /// <summary>
        /// Determines whether the locale is available
        /// </summary>
        /// <param name="locale"></param>
        /// <returns></returns>
        private bool isLocaleAvailable(Locale locale)
        {
            return Mapping.KnownLocales.Contains(locale);
        }

        /// <summary>
        /// Gets the internationalized strings and interpolates it with the object provided.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private string getInterpolated(string key, object[] args)
        {
            string localized = Get(key);
            // Arguments are taken as name/value pairs; an odd count skips interpolation and
            // returns the raw text.
            return (args.Length % 2 == 0) ? interpolator.Interpolate(localized, args) : localized;
        }
    }
}
