namespace Peldevio.I18n
{
    /// <summary>
    /// A language as Peldevio names it, e.g. "en" or "pt_BR". Obtain instances through
    /// Mapping.FromPeldevio, which hands out one instance per known locale.
    /// </summary>
    public class Locale
    {
        public Locale(string peldevioValue)
        {
            PeldevioValue = peldevioValue;
        }

        public string PeldevioValue { get; }

        public override string ToString() => PeldevioValue;
    }
}
