/*
 * Empty mapping; VirtualMagicCubeMapping keeps one as its iOSTextInfo reference.
 */
using Peldevio.Mediation;

namespace Scenes.Dashboard.Views.VirtualMagicCube.EnterCode
{
  public sealed class IOSTextInfoMapping : ViewMapping
  {
 
  }
}
