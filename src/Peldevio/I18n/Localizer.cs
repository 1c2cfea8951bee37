using System;
using System.Globalization;

namespace Peldevio.I18n
{
    /// <summary>
    /// Formats values for the current locale: month names, and numbers or dates through their
    /// format strings. A locale the runtime has no culture for formats as the invariant culture.
    /// </summary>
    public class Localizer
    {
        private CultureInfo culture = CultureInfo.InvariantCulture;

        public void ChangeLocale(Locale locale)
        {
            try
            {
                culture = new CultureInfo(locale.PeldevioValue.Replace('_', '-'));
            }
            catch (CultureNotFoundException)
            {
                culture = CultureInfo.InvariantCulture;
            }
        }

        /// <summary>
        /// The month's name, 1 being January.
        /// </summary>
        public string GetMonthName(int month) => culture.DateTimeFormat.GetMonthName(month);

        public string Localize(object o) => Localize(o, null);

        /// <summary>
        /// The option is the format string, e.g. "N0" or "d"; values that take no format use
        /// ToString.
        /// </summary>
        public string Localize(object o, string option)
        {
            var formattable = o as IFormattable;
            return formattable != null ? formattable.ToString(option, culture) : o?.ToString();
        }
    }
}
