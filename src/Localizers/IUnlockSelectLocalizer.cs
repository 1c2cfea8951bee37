/*
 * Maps an UnlockSelectInfo.Option to four strings: a title, an info text, a use text and an image
 * string.
 */
using Models;

namespace Localizers
{
    public interface IUnlockSelectLocalizer
    {
        string OptionTitle(UnlockSelectInfo.Option option);

        string OptionInfo(UnlockSelectInfo.Option option);

        string OptionUse(UnlockSelectInfo.Option option);

        string OptionImage(UnlockSelectInfo.Option option);
    }
}
