using Peldevio.Sections;

namespace CollectorsTeam
{
    /// <summary>
    /// Leads to the screen where the user joins or creates a team.
    /// </summary>
    public class AppEntry : IEntry
    {
        [Inject] public ISwitcher Switcher { get; set; }

        public void EnterCollectorsTeam()
        {
            Switcher.To(Screens.CollectorsTeam.Participate);
        }
    }
}
