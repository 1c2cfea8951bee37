/*
 * Turns an unlock option into its text keys and image name; the three text methods share one key
 * builder, and the image name needs no lookup.
 */
using Models;
using Peldevio.I18n;

namespace Localizers
{
    /// <summary>
    /// Texts under "unlock_select.&lt;Option&gt;"; the image under Resources is named after the option.
    /// </summary>
    public class UnlockSelectLocalizer : IUnlockSelectLocalizer
    {
        [Inject] public IBabel Babel { get; set; }

        public string OptionTitle(UnlockSelectInfo.Option option) => text(option, "title");
        public string OptionInfo(UnlockSelectInfo.Option option) => text(option, "info");
        public string OptionUse(UnlockSelectInfo.Option option) => text(option, "use");
        public string OptionImage(UnlockSelectInfo.Option option) => option.ToString();

        /// <summary>
        /// For an option named Foo and part "title", the key is "unlock_select.Foo.title";
        /// concatenation uses the enum member's name.
        /// </summary>
        private string text(UnlockSelectInfo.Option option, string part) => Babel.Get("unlock_select." + option + "." + part);
    }
}
