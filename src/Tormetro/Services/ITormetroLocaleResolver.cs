namespace Tormetro.Services
{
    public interface ITormetroLocaleResolver
    {
        /// <summary>
        /// Returns the current Tormetro locale as a string.
        /// </summary>
        string CurrentTormetroLocale { get; }
    }
}
