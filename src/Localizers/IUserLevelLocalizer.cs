/*
 * Builds a level label and an explanation text from a long level value.
 */
namespace Localizers
{
    public interface IUserLevelLocalizer
    {
        string Level(long level);

        string Explanation(long level);
    }
}
