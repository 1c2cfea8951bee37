/*
 * Execute does nothing. Injecting IScanController builds that singleton, which subscribes it to
 * scan responses.
 */
using Scanner.Controllers;
using strange.extensions.command.impl;

namespace Scanner.Commands
{
	public class BootCommand : EventCommand
	{
		public BootCommand ()
		{
		}

		[Inject]
		public IScanController ScanController { get; set; }

		public override void Execute ()
		{
		}
	}
}
