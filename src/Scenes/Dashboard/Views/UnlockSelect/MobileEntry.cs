/*
 * Opens an unlock screen only when there is something to offer. Each entry point builds
 * UnlockSelectInfo from the boot and game config and switches section only if that info is not
 * empty.
 */
using Models;
using Peldevio.Annotations;
using Peldevio.Sections;
using Controllers;

namespace Scenes.Dashboard.Views.UnlockSelect {
    
    public sealed class MobileEntry : IEntry {

        [Inject]
        public IBootConfigController BootConfigController { get; set; }
        [Inject]
        public IGameConfigController GameConfigController { get; set; }
        [Inject]
        public ISwitcher Switcher { get; set; }

        public void EnterForEnterCode() {
            var info = UnlockSelectInfo.ForEnterCode(BootConfigController.Config, GameConfigController.GameConfigInfo);
            // An empty info leaves the user on the current section with no navigation.
            if (!info.IsEmpty) {
                Switcher.To("VirtualMagicCube", info);
            }
        }

        public void EnterForScanObject() {
            var info = UnlockSelectInfo.ForScanContent(BootConfigController.Config, GameConfigController.GameConfigInfo);
            if (!info.IsEmpty) {
                Switcher.To("UnlockSelect", info);
            }
        }
        
    }

}
