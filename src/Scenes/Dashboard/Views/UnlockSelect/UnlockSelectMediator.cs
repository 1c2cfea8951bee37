/*
 * Shows the unlock options passed in as section data and sends each chosen option to the entry
 * that opens it. The two code options go to the magic cube entry, the four scanning options to the
 * scanner entry, and closing goes back.
 */
using Models;
using Peldevio.Sections;

namespace Scenes.Dashboard.Views.UnlockSelect {

    /// <summary>
    /// Each option opens what its name says: the codes the magic cube, the scan contexts the object
    /// scanner.
    /// </summary>
    public class UnlockSelectMediator : SectionMediator {

        [Inject]
        public UnlockSelectView View { get; set; }
        [Inject]
        public UnlockSelectSignals Signals { get; set; }
        [Inject]
        public VirtualMagicCube.IEntry MagicCubeEntry { get; set; }
        [Inject]
        public Scanner.IEntry ScannerEntry { get; set; }

        public override ISectionView SectionView => View;

        protected override void Init(object data) {
            // The data must be an UnlockSelectInfo, or the cast throws.
            View.Render((UnlockSelectInfo)data);
            Listeners
                .Register<UnlockSelectInfo.Option>(Signals.Select, select)
                .Register(View.CloseSignal, Switcher.Back);
        }

        private void select(UnlockSelectInfo.Option option) {
            // Each option maps to exactly one entry call, and an option that matches no branch
            // does nothing.
            if (option == UnlockSelectInfo.Option.EnterCode) {
                MagicCubeEntry.EnterForEnterCode();
            } else if (option == UnlockSelectInfo.Option.QrCode) {
                MagicCubeEntry.EnterForScanCode();
            } else if (option == UnlockSelectInfo.Option.LocalStickers) {
                ScannerEntry.EnterForLocalStickers();
            } else if (option == UnlockSelectInfo.Option.CokeCans) {
                ScannerEntry.EnterForCokeCans();
            } else if (option == UnlockSelectInfo.Option.CokeProducts) {
                ScannerEntry.EnterForCokeProducts();
            } else if (option == UnlockSelectInfo.Option.EldalixCovers) {
                ScannerEntry.EnterForEldalixCovers();
            }
        }

    }

}
