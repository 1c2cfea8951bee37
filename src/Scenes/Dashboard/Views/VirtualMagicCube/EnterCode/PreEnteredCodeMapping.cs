/*
 * References for the prefilled-code screen: a read-only code label and a redeem button.
 */
using Peldevio.Mediation;
using TMPro;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.VirtualMagicCube.EnterCode
{
  public class PreEnteredCodeMapping : ViewMapping
  {

    public TMP_Text CodeLabel;
    public Button RedeemButton;

  }
}
