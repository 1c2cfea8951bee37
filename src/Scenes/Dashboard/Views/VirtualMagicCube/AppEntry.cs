/*
 * Opens the VirtualMagicCube section through the switcher with a payload whose mode selects
 * scanning a code or entering one. Both entry points switch to the same section name.
 */
using Peldevio.Sections;
using Peldevio.Signals;

namespace Scenes.Dashboard.Views.VirtualMagicCube
{
  public class AppEntry : IEntry
  {

    #region Injectable members

    [Inject]
    public ISwitcher Switcher { get; set; }

    #endregion
 
    public void EnterForScanCode()
    {
      VirtualMagicCubePayload payload = new VirtualMagicCubePayload(VirtualMagicCubeMode.ScanCode);
      Switcher.To("VirtualMagicCube", payload);
    }

    public void EnterForEnterCode()
    {
      VirtualMagicCubePayload payload = new VirtualMagicCubePayload(isiOS ? VirtualMagicCubeMode.EnterCodeiOS : VirtualMagicCubeMode.EnterCodeAndroid);
      Switcher.To("VirtualMagicCube", payload);
    }

    /// <summary>
    /// Always false, so EnterForEnterCode always chooses EnterCodeAndroid.
    /// </summary>
    private static bool isiOS { get { return false; } }
  }
}
