using Peldevio.Signals;

namespace Scenes.Dashboard.Views.VirtualMagicCube
{
  /// <summary>
  /// Signals of the section, shared with its sub-views.
  /// </summary>
  public class VirtualMagicCubeSignals
  {
    public readonly Signal Close = new Signal();
  }
}
