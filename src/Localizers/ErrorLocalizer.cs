using Models;
using Peldevio.I18n;

namespace Localizers
{
    /// <summary>
    /// An error's message is a text key; its args fill the text. A message without a text is shown
    /// as it is.
    /// </summary>
    public class ErrorLocalizer : IErrorLocalizer
    {
        [Inject] public IBabel Babel { get; set; }

        public string Message(Error error)
        {
            return Babel.Has(error.message) ? Babel.Get(error.message, error.args) : error.message;
        }
    }
}
