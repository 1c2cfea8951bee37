/*
 * Formats album completion either as a percentage or as a collected-of-total text.
 */
namespace Localizers
{
    public interface IAlbumCompletionLocalizer
    {
        string Percentage(long value);

        string Absolute(long collected, long total);
    }
}
