/*
 * Base for code-redeem mediators: Prepare shows the prefilled code through the abstract
 * UpdateCode, RedeemCode passes a code to the pack unlocker, and every unlock clears the code.
 */
using Peldevio.Sections;
using Services;
using Controllers;

namespace Scenes.Dashboard.Views.VirtualMagicCube
{
  public abstract class AbstractCodeRedeemMediator : SubSectionMediator
  {
    [Inject]
    public IPackUnlocker PackUnlocker { get; set; }

    [Inject]
    public IPrefilledCodeController PrefilledCodeController { get; set; }

    protected override void Init()
    {
      // Subclasses that override Init must call base.Init, or unlocks stop clearing the code.
      EarlyListeners.Register(PackUnlocker.UnlockSignal, onUnlock);
    }

    protected override void Prepare()
    {
      UpdateCode(PrefilledCodeController.CurrentCode);
    }

    protected abstract void UpdateCode(string code);

    protected void RedeemCode(string code)
    {
      PackUnlocker.RedeemCode(code);
    }

    private void onUnlock()
    {
      UpdateCode(string.Empty);
    }

  }

}
