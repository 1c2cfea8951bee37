/*
 * Clears all notifications at boot. LoginObserver is injected though Execute never uses it, which
 * makes the injector build that singleton; its PostConstruct then subscribes to the post-login
 * hook.
 */
using Peldevio.Logging;
using Push.Controllers;
using strange.extensions.command.impl;

namespace Push.Commands
{
	public class BootCommand : EventCommand
	{
		private readonly Logger logger = new Logger ("Push");

		public BootCommand ()
		{
		}

		[Inject]
		public INotificationController NotificationController { get; set; }
		[Inject]
		public LoginObserver LoginObserver { get; set; }

		public override void Execute ()
		{
			logger.Log (() => "Booting Push, clearing all notifications");
			NotificationController.ClearAll ();
		}
	}
}
