/*
 * Shows a prefilled code as a plain label and dispatches RedeemSignal when the redeem button is
 * clicked.
 */
using Peldevio.Signals;
using Peldevio.Sections;
using Peldevio.UI;

namespace Scenes.Dashboard.Views.VirtualMagicCube.EnterCode
{
  public sealed class PreenteredCodeView : SubSectionView, IEnterCodeView
  {
    public Signal RedeemSignal { get; private set; }

    public override void Init()
    {
      RedeemSignal = new Signal();
      ui = gameObject.GetComponent<PreEnteredCodeMapping>();
      UIHelper.DetectClick(ui.RedeemButton, RedeemSignal.Dispatch);
      Code = string.Empty;
    }

    public string Code
    {
      get
      {
        return ui.CodeLabel.text;
      }
      // Unlike EnterCodeView, setting the code leaves the redeem button's interactable state
      // unchanged.
      set
      {
        ui.CodeLabel.text = value;
      }
    }

    private PreEnteredCodeMapping ui;
  }

}
