/*
 * Push manager that does nothing. Registration at once reports a null type and token, so nothing
 * is sent.
 */
using System;

namespace Push.Services
{
	public class NullPushManager : IPushManager
	{
		public NullPushManager ()
		{
		}

		public void ClearAllNotifications ()
		{
		}

		public void RegisterForRemoteNotifications (Action<string, string> done)
		{
			done (null, null);
		}
	}
}
