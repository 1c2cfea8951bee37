/*
 * Declares one parameterless void action that enters the collectors team feature.
 */
namespace CollectorsTeam
{
    public interface IEntry
    {
        void EnterCollectorsTeam();
    }
}
