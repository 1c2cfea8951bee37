/*
 * Registers the push services and runs BootCommand on context start.
 */
using Push.Commands;
using Push.Controllers;
using Push.Services;
using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace Push
{
	public static class Bindings
	{
		public static void Perform (IInjectionBinder injectionBinder, IMediationBinder mediationBinder, ICommandBinder commandBinder)
		{
			// Reading Instance here finds or creates the persistent AndroidPushManager object at
			// binding time, and that one component is the value injected everywhere.
			injectionBinder.Bind<IPushManager> ().ToValue (AndroidPushManager.Instance);

			injectionBinder.Bind<INotificationController> ().To<NotificationController> ().ToSingleton ();

			injectionBinder.Bind<LoginObserver> ().ToSingleton ();

			commandBinder.GetBinding (ContextEvent.START)
				.To<BootCommand>();
		}
	}
}
