/*
 * Command bound to context start whose Execute performs no work.
 */
using strange.extensions.command.impl;

namespace Scanner.Commands
{
	public class MockCommand : Command
	{
		public MockCommand ()
		{
		}

		public override void Execute ()
		{
		}
	}
}
