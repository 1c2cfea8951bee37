using Services;
using strange.extensions.command.impl;

namespace Main
{
    /// <summary>
    /// Starts the app on the main level, which checks the boot config.
    /// </summary>
    public class StartCommand : Command
    {
        [Inject] public ILevelLoader LevelLoader { get; set; }

        public override void Execute()
        {
            LevelLoader.LoadMain();
        }
    }
}
