using Models;
using Models.Mapper;
using Peldevio.Signals;
using Utils.Remote;

namespace Controllers
{
    /// <summary>
    /// Holds the user's own info, which the server sends on connect and whenever it changes.
    /// </summary>
    public class OwnUserInfoController : IOwnUserInfoController
    {
        [Inject] public IApi Api { get; set; }

        public UserInfo OwnUserInfo { get; private set; } = new UserInfo();

        public Signal OwnUserInfoUpdated { get; } = new Signal();

        [PostConstruct]
        public void PostConstruct()
        {
            Api.Dispatcher.AddSubscriber(Message.Basic.OwnUserInfo, response =>
            {
                if (response.HasError) return;
                OwnUserInfo = new UserInfoMapper().Read(response.Data);
                OwnUserInfoUpdated.Dispatch();
            });
        }
    }
}
