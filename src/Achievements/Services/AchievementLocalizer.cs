/*
 * Builds the text keys from the uid and looks them up in Babel; for example, uid "first" gives
 * "achievement.first.label" and "achievement.first.description".
 */
using Achievements.Models;
using Peldevio.I18n;

namespace Achievements.Services
{
    /// <summary>
    /// Texts under "achievement.&lt;uid&gt;": its label and its description.
    /// </summary>
    public class AchievementLocalizer : IAchievementLocalizer
    {
        [Inject] public IBabel Babel { get; set; }

        public string GetLabel(Achievement a) => GetLabel(a.uid);

        public string GetLabel(string uid) => Babel.Get("achievement." + uid + ".label");

        public string GetDescription(Achievement a) => GetDescription(a.uid);

        public string GetDescription(string uid) => Babel.Get("achievement." + uid + ".description");
    }
}
