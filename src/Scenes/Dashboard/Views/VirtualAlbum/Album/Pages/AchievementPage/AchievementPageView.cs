namespace Scenes.Dashboard.Views.VirtualAlbum.Album.Pages.AchievementPage
{
    /// <summary>
    /// The album page that shows the achievements.
    /// </summary>
    public class AchievementPageView : PageView
    {
    }
}
