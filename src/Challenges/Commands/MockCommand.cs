/*
 * Command bound to the START event together with BootCommand; its Execute does nothing.
 */
using strange.extensions.command.impl;

namespace Challenges.Commands
{
    public class MockCommand : Command
    {
        public override void Execute()
        {
        }
    }
}
