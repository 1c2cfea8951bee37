/*
 * View for the scan screen: button clicks dispatch ScanSignal or RedeemSignal, and Code sets the
 * label while enabling redeem only for a non-empty value.
 */
using UnityEngine.UI;
using Peldevio.Signals;
using Peldevio.Sections;
using Peldevio.UI;
using TMPro;

namespace Scenes.Dashboard.Views.VirtualMagicCube.ScanCode
{
  public class ScanCodeView : SubSectionView
  {

    /// <summary>
    /// Field initializers create both signals as soon as the view is constructed, unlike
    /// EnterCodeView, which creates its signal in Init.
    /// </summary>
    public readonly Signal ScanSignal = new Signal();
    public readonly Signal RedeemSignal = new Signal();

    #region Injectable members

    [Inject]
    public VirtualMagicCubeSignals ParentSignals { get; set; }

    #endregion

    public override void Init()
    {
      ui = gameObject.GetComponent<ScanCodeMapping>();
      UIHelper.DetectClick(ui.ScanButton, ScanSignal.Dispatch);
      UIHelper.DetectClick(ui.RedeemButton, RedeemSignal.Dispatch);
      Code = string.Empty;
    }
    //---------------------------------------


    public string Code
    {
      get { return ui.CodeLabel.text; }
      set
      {
        ui.CodeLabel.text = value;
        ui.RedeemButton.interactable = !string.IsNullOrEmpty(value);
      }
    }


    //---------------------------------------
    // Privates
    //---------------------------------------

    private ScanCodeMapping ui;
  }
}
