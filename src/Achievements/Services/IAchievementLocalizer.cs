/*
 * Declares label and description lookups, each accepting either an Achievement or a uid string.
 */
using Achievements.Models;

namespace Achievements.Services
{
    public interface IAchievementLocalizer
    {
        string GetLabel(Achievement a);

        string GetLabel(string uid);

        string GetDescription(Achievement a);

        string GetDescription(string uid);

    }
}
