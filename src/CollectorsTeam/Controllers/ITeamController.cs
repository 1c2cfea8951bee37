/*
 * Declares void team operations: create, join, update, leave, kick and message handling. Their
 * results surface only through ReceivedTeamInfoSignal and the Info property.
 */
using CollectorsTeam.Models;

namespace CollectorsTeam.Controllers
{
    public interface ITeamController
    {
        void CreateTeam(Team team);

        void GetTeamInfo();

        void JoinTeam(string uid, string password);

        void KickFromTeam(int memberId);

        void LeaveTeam();

        void UpdateTeam(Team team);

        void UpdateTeamMessages(string sendMessage = null);

        void DeleteTeamMessage(int messageId);

        Peldevio.Signals.Signal ReceivedTeamInfoSignal { get; }

        TeamControllerInfo Info { get; }
    }
}
