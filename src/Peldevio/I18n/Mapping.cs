using Peldevio.Collections;

namespace Peldevio.I18n
{
    /// <summary>
    /// The locales the app ships texts for, and the lookup from Peldevio names to them.
    /// </summary>
    public static class Mapping
    {
        public static readonly List<Locale> KnownLocales = new List<Locale>
        {
            new Locale("en"), new Locale("de"), new Locale("es"), new Locale("fr"),
            new Locale("it"), new Locale("ru"), new Locale("pt_BR")
        };

        /// <summary>
        /// The known locale with that name; an unknown name gives a new locale that is not in
        /// KnownLocales.
        /// </summary>
        public static Locale FromPeldevio(string value) =>
            KnownLocales.Find(locale => locale.PeldevioValue == value) ?? new Locale(value);
    }
}
