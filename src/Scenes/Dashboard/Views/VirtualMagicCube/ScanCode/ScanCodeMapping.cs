/*
 * Scene references for the scan screen: scan button, scanned-code label and redeem button.
 */
using Peldevio.Mediation;
using UnityEngine.UI;
using TMPro;

namespace Scenes.Dashboard.Views.VirtualMagicCube.ScanCode
{
  public class ScanCodeMapping : ViewMapping
  {

    public Button ScanButton;
    public TMP_Text CodeLabel;
    public Button RedeemButton;

  }
}
