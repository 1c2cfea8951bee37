using Achievements.Models;

namespace Achievements.Controllers
{
    /// <summary>
    /// Unseen and all achievements are kept in separate lists, each with its own signal.
    /// </summary>
    public interface IAchievementController
    {
        /// <summary>
        /// Signal that gets fired when the user has successfully checked into an achievement.
        /// </summary>
        Peldevio.Signals.Signal ChangedAchievementsSignal { get; }

        /// <summary>
        /// Signal that gets fired when the user has received a new achievement. The
        /// MarkAchievementAsSeen method *must be called afterwards.
        /// </summary>
        Peldevio.Signals.Signal ReceivedUnseenAchievementSignal { get; }

        /// <summary>
        /// List of all the unseen achievements. *Only for internal use!*
        /// </summary>
        Peldevio.Collections.List<Achievement> UnseenAchievements { get; }

        /// <summary>
        /// Unlike UnseenAchievements, this list carries no internal-use restriction.
        /// </summary>
        Peldevio.Collections.List<Achievement> AllAchievements { get; }

        /// <summary>
        /// Used to mark the achievement as seen.
        /// </summary>
        /// <remarks>For internal use only by the AchievementInfoFeature.*</remarks>
        void MarkAchievementAsSeen();

        /// <summary>
        /// Has only returns a bool, so use Find when the Achievement object itself is needed.
        /// </summary>
        bool Has(string uid);

        /// <summary>
        /// Retrieves the Achievement with the given Uid.
        /// </summary>
        /// <returns>the achievement or null if no achievement with the Uid was found</returns>
        Achievement Find(string ui);
    }
}
