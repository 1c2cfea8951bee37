using Controllers;
using Models;
using Peldevio.Queues;
using Peldevio.Sections;

namespace Scenes.Dashboard.Views.VirtualMagicCube
{
  /// <summary>
  /// Shows the sub-views the data asks for: one mode of a VirtualMagicCubePayload, or each option
  /// of an UnlockSelectInfo. Packs received here fly out of the cube, then the section closes.
  /// </summary>
  public class VirtualMagicCubeMediator : SectionMediator
  {

    public override ISectionView SectionView { get { return View; } }

    #region Injectable members

    [Inject]
    public VirtualMagicCubeView View { get; set; }

    [Inject]
    public VirtualMagicCubeSignals Signals { get; set; }

    [Inject]
    public IPrefilledCodeController PrefilledCodeController { get; set; }

    [Inject]
    public PackController PackController { get; set; }

    #endregion

    protected override void Init(object data)
    {
      bool enterCode = offers(data, VirtualMagicCubeMode.EnterCodeAndroid, UnlockSelectInfo.Option.EnterCode);
      // A prefilled code takes the place of the input.
      bool prefilled = !string.IsNullOrEmpty(PrefilledCodeController.CurrentCode);
      View.Show(enterCode && !prefilled, enterCode && prefilled,
        offers(data, VirtualMagicCubeMode.ScanCode, UnlockSelectInfo.Option.QrCode),
        offers(data, VirtualMagicCubeMode.EnterCodeiOS, UnlockSelectInfo.Option.EnterCodeHintForiOS));

      Listeners
        .Register(Signals.Close, Switcher.Back)
        .Register<long>(PackController.ReceivedPacksSignal, onReceivedPacks);
    }

    private static bool offers(object data, VirtualMagicCubeMode mode, UnlockSelectInfo.Option option)
    {
      UnlockSelectInfo info = data as UnlockSelectInfo;
      return info != null ? info.AvailableOptions.Contains(option) : ((VirtualMagicCubePayload)data).Mode == mode;
    }

    private void onReceivedPacks(long amount)
    {
      Q.Script(View.BuildUnlock(amount), Q.Delegation(Switcher.Back)).Play();
    }
  }
}
