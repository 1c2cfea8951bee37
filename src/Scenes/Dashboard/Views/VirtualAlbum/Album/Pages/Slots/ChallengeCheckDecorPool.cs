namespace Scenes.Dashboard.Views.VirtualAlbum.Album.Pages.Slots
{
    /// <summary>
    /// The decors that mark a slot checked for a challenge.
    /// </summary>
    public sealed class ChallengeCheckDecorPool
    {
    }
}
