/*
 * Declares a single parameterless void callback named OnDisconnect.
 */
namespace Controllers
{
    public interface IDisconnectController
    { 
        void OnDisconnect();
    }
}
