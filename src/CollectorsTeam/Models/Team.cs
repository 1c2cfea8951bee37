namespace CollectorsTeam.Models
{
    /// <summary>
    /// A collectors team, as created or updated through ITeamController.
    /// </summary>
    public class Team
    {
    }
}
