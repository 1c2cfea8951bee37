/*
 * Renderer for the sticker texture and the transform turned for rotated stickers.
 */
using Peldevio.Mediation;
using UnityEngine;

namespace Scenes.Dashboard.Views.VirtualMagicCube.MagicCube
{
  public sealed class StickerMapping : ViewMapping
  {
    public MeshRenderer Renderer;
    public Transform RotationTransform;
  }
}
