/*
 * Exposes the own UserInfo read-only, plus a parameterless update signal.
 */
using Models;
using Peldevio.Signals;

namespace Controllers
{
    public interface IOwnUserInfoController
    {
        UserInfo OwnUserInfo { get; }  

        Signal OwnUserInfoUpdated { get; }
    }
}
