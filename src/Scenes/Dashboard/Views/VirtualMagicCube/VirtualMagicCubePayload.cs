namespace Scenes.Dashboard.Views.VirtualMagicCube
{
  /// <summary>
  /// Section data: the mode picks the sub-view the section shows.
  /// </summary>
  public class VirtualMagicCubePayload
  {
    public VirtualMagicCubePayload(VirtualMagicCubeMode mode)
    {
      Mode = mode;
    }

    public VirtualMagicCubeMode Mode { get; private set; }
  }
}
