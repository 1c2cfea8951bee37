namespace CollectorsTeam.Models
{
    /// <summary>
    /// What ITeamController last received, read after ReceivedTeamInfoSignal fires.
    /// </summary>
    public class TeamControllerInfo
    {
    }
}
