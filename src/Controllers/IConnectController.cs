/*
 * Declares a single parameterless void Startup call.
 */
namespace Controllers
{
    public interface IConnectController
    {
        void Startup();
    }
}
