/*
 * This command is bound to the START event and declares injections of three challenge controllers.
 * Resolving the command therefore resolves those singletons, and Execute does nothing further.
 */
using Challenges.Controllers;
using Challenges.Services;
using Challenges.Views.Challenge;
using strange.extensions.command.impl;

namespace Challenges.Commands
{
    public class BootCommand : Command
    {
        [Inject]
        public IChallengeController ChallengeController { get; set; }

        [Inject]
        public IStickerChallengeController StickerChallengeController { get; set; }

        [Inject]
        public IVirtualAlbumChallengeController VirtualAlbumChallengeController { get; set; }

        public override void Execute()
        {
        }
    }
}
