using Models;
using Peldevio.Signals;

namespace Scenes.Dashboard.Views.UnlockSelect {

    /// <summary>
    /// Shared by the slides and the mediator: Select carries the option whose use button was tapped.
    /// </summary>
    public class UnlockSelectSignals {

        public readonly Signal<UnlockSelectInfo.Option> Select = new Signal<UnlockSelectInfo.Option>();

    }

}
