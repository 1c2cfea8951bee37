/*
 * Declares one parameterless void Enter action for the communication error feature.
 */
namespace Main
{
    public interface ICommunicationErrorEntry
    {
        void Enter();
    }
}
