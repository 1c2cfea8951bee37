/*
 * Places one achievement on the achievements page. Init stores the achievement, shows its
 * localized label and hands the ghost flag to the base slot setup, which reads Status at once. A
 * slot that is not a ghost also registers a resolver with the page content helper, and OnDestroy
 * removes that resolver again.
 */
using Achievements.Models;
using Achievements.Services;
using Challenges.Models;
using Scenes.Dashboard.Services.VirtualAlbum;
using Scenes.Dashboard.Views.VirtualAlbum.Album.Pages.Slots;
using TMPro;

namespace Scenes.Dashboard.Views.VirtualAlbum.Album.Pages.AchievementPage
{
    /// <summary>
    /// An achievement's place on the achievements page, showing its label; the achievement is what
    /// the challenges look at.
    /// </summary>
    public class AchievementSlotView : ChallengeSlotView
    {
        [Inject]
        public IAchievementLocalizer AchievementLocalizer { get; set; }

        private Achievement achievement;
        private AchievementResolver resolver;

        public void Init(Achievement achievement, bool isGhost, ChallengeCheckDecorPool challengeCheckDecorPool)
        {
            // Stored before the base Init, because that call refreshes at once and reads Status,
            // which needs the achievement.
            this.achievement = achievement;
            GetComponent<TMP_Text>().text = AchievementLocalizer.GetLabel(achievement);
            Init(isGhost, challengeCheckDecorPool);
            if (isGhost) return;
            // A ghost slot returns above, so its resolver stays null.
            resolver = () => achievement;
            PageContentHelper.RegisterAchievementResolver(resolver);
        }

        protected override IInChallengeStatus Status
        {
            get { return ChallengeController.GetStatus(achievement); }
        }

        protected override void CheckIn()
        {
            ChallengeController.CheckIn(achievement);
        }

        protected override void OnDestroy()
        {
            PageContentHelper.UnregisterAchievementResolver(resolver);
            base.OnDestroy();
        }
    }
}
