/*
 * Scene references for the typed-code screen: the text input and its redeem button.
 */
using Peldevio.Mediation;
using TMPro;
using UnityEngine.UI;
namespace Scenes.Dashboard.Views.VirtualMagicCube.EnterCode
{
  public class EnterCodeMapping : ViewMapping
  {

    public TMP_InputField CodeInput;
    public Button RedeemButton;


  }



}
