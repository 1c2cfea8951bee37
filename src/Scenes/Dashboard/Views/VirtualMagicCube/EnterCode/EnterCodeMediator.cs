/*
 * Mediator for the enter-code subsection: the view's redeem signal sends the view's current code
 * to the unlocker, and UpdateCode writes prefilled or cleared codes back into the view.
 */
using Peldevio.Sections;

namespace Scenes.Dashboard.Views.VirtualMagicCube.EnterCode
{
  public class EnterCodeMediator : AbstractCodeRedeemMediator
  {

    public override ISubSectionView SubSectionView { get { return View; } }

    #region Injectable members

    [Inject]
    public IEnterCodeView View { get; set; }

    #endregion

    protected override void Init()
    {
      base.Init();
      Listeners.Register(View.RedeemSignal, onRedeem);
    }

    protected override void UpdateCode(string code)
    {
      View.Code = code;
    }

    private void onRedeem()
    {
      RedeemCode(View.Code);
    }

  }

}
