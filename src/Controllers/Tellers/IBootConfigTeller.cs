/*
 * Declares a single parameterless void Load request.
 */
namespace Controllers.Tellers
{
    public interface IBootConfigTeller
    {
        void Load();
    }
}
