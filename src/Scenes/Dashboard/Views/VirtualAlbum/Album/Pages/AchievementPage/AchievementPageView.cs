using Achievements.Controllers;
using Models.VirtualAlbum;
using Scenes.Dashboard.Views.VirtualAlbum.Album.Pages.Slots;

namespace Scenes.Dashboard.Views.VirtualAlbum.Album.Pages.AchievementPage
{
    /// <summary>
    /// A page of the achievements chapter: a slot, named after its uid, for each received
    /// achievement that falls on it.
    /// </summary>
    public class AchievementPageView : PageView
    {
        [Inject]
        public IAchievementController AchievementController { get; set; }

        public override void Init(Page page, bool isGhost, GlueInDecorPool glueInDecorPool, ChallengeCheckDecorPool challengeCheckDecorPool)
        {
            shareOf(page, AchievementController.AllAchievements).ForEach(achievement =>
                addSlot<AchievementSlotView>(achievement.uid).Init(achievement, isGhost, challengeCheckDecorPool));
        }
    }
}
