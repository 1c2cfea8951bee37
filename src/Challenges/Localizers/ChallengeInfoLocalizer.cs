/*
 * Picks localized hint texts for a challenge and its items based on task types. Sticker tasks are
 * album sticker, group or album tasks, or custom tasks that require a sticker check-in.
 * Achievement tasks are only custom tasks that require an achievement check-in. Items without a
 * task count as neither, and the text is empty when no type matches.
 */
using Peldevio.I18n;
using Challenges.Models;

namespace Challenges.Localizers {
    public class ChallengeInfoLocalizer : IChallengeInfoLocalizer {

        public ChallengeInfoLocalizer() {}

        [Inject]
        public IBabel Babel { get; set; }

        public string ChallengeActivationHint(Challenge challenge) {
            // Sticker comes first, so a challenge with both kinds of task gets the sticker hint.
            if (containsStickerTask(challenge)) {
                return Babel.Get("challenge.overview.single.hint_on_activate_sticker_for_challenge");
            }
            if (containsAchievementTask(challenge)) {
                return Babel.Get("challenge.overview.single.item.tip_achievement");
            }
            return string.Empty;
        }

        /// <summary>
        /// A custom task flagged for both check-ins is treated as a sticker task here.
        /// </summary>
        public string ChallengeItemInfo(ChallengeItem item) {
            if (isStickerTask(item)) {
                return Babel.Get("challenge.overview.single.item.tip_sticker");
            } else if (isAchievementTask(item)) {
                return Babel.Get("challenge.overview.single.item.tip_achievement");
            }
            return string.Empty;
        }

        private bool containsAchievementTask(Challenge challenge) {
            return (challenge.items.Find(isAchievementTask) != null);
        }

        private bool containsStickerTask(Challenge challenge) {
            return (challenge.items.Find(isStickerTask) != null);
        }

        private bool isStickerTask(ChallengeItem item) {
            ChallengeTask task = item.task;
            if (task == null) {
                return false;
            }
            // For a Custom task, custom must be non-null for its flag to be read.
            return ((task.TaskType == ChallengeTaskType.Custom && task.custom.requires_sticker_checkin)
                || task.TaskType == ChallengeTaskType.AlbumSticker
                || task.TaskType == ChallengeTaskType.AlbumStickerOfGroup
                || task.TaskType == ChallengeTaskType.AlbumEntireGroup
                || task.TaskType == ChallengeTaskType.AlbumEntireAlbum);
        }

        private bool isAchievementTask(ChallengeItem item) {
            ChallengeTask task = item.task;
            if (task == null) {
                return false;
            }
            return (task.TaskType == ChallengeTaskType.Custom && task.custom.requires_achievement_checkin);
        }
    }
}
