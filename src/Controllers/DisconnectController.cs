using Account.Controllers;
using Services;

namespace Controllers
{
    /// <summary>
    /// After a critical error the session ends and the app starts over on the main level.
    /// </summary>
    public class DisconnectController : IDisconnectController
    {
        [Inject] public ISessionController SessionController { get; set; }
        [Inject] public ILevelLoader LevelLoader { get; set; }

        public void OnDisconnect()
        {
            SessionController.Logout();
            LevelLoader.LoadMain();
        }
    }
}
