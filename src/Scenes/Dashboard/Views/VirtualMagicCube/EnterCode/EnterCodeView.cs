/*
 * View for typing a code: clicks on the redeem button dispatch RedeemSignal, and the button is
 * enabled only while the input holds text.
 */
using Peldevio.Signals;
using Peldevio.Sections;
using Peldevio.UI;
using UnityEngine;

namespace Scenes.Dashboard.Views.VirtualMagicCube.EnterCode
{
  public class EnterCodeView : SubSectionView, IEnterCodeView
  {

    #region Injectable members

    [Inject]
    public VirtualMagicCubeSignals ParentSignals { get; set; }

    #endregion

    public Signal RedeemSignal { get; private set; }

    public override void Init()
    {
      RedeemSignal = new Signal();
      // Init must run before Code is read or set, since both go through this mapping.
      ui = gameObject.GetComponent<EnterCodeMapping>();
      UIHelper.DetectClick(ui.RedeemButton, RedeemSignal.Dispatch);
      // Each edit the user makes rechecks the button state; the argument is ignored because Code
      // reads the field directly.
      UIHelper.DetectInputChange(ui.CodeInput, (_)=> updateButtonState());
      Code = string.Empty;
    }
    //---------------------------------------

    public string Code
    {
      get { return ui.CodeInput.text; }
      set
      {
        ui.CodeInput.text = value;
        updateButtonState();
      }
    }

    //---------------------------------------
    // Privates
    //---------------------------------------

    private EnterCodeMapping ui;

    private void updateButtonState()
    {
      ui.RedeemButton.interactable = !string.IsNullOrEmpty(Code);
    }

  }
}
