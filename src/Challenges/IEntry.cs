/*
 * Declares one parameterless void action that enters the challenges overview.
 */
namespace Challenges
{
    public interface IEntry
    {
        void EnterOverview();
    }
}
