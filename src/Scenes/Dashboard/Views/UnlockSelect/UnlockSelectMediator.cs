using Models;
using Peldevio.Sections;

namespace Scenes.Dashboard.Views.UnlockSelect {

    /// <summary>
    /// Each option opens what its name says. The scan contexts lead to the object scanner, whose
    /// entry is not in the build yet, so they do nothing for now.
    /// </summary>
    public class UnlockSelectMediator : SectionMediator {

        [Inject]
        public UnlockSelectView View { get; set; }
        [Inject]
        public UnlockSelectSignals Signals { get; set; }
        [Inject]
        public VirtualMagicCube.IEntry MagicCubeEntry { get; set; }

        public override ISectionView SectionView => View;

        protected override void Init(object data) {
            View.Render((UnlockSelectInfo)data);
            Listeners
                .Register<UnlockSelectInfo.Option>(Signals.Select, select)
                .Register(View.CloseSignal, Switcher.Back);
        }

        private void select(UnlockSelectInfo.Option option) {
            if (option == UnlockSelectInfo.Option.EnterCode) {
                MagicCubeEntry.EnterForEnterCode();
            } else if (option == UnlockSelectInfo.Option.QrCode) {
                MagicCubeEntry.EnterForScanCode();
            }
        }

    }

}
