/*
 * Scene references for the cube: its transforms, highlight particles, inner light, the animator
 * that drives the open and close states, and the required content mapping.
 */
using Peldevio.Mediation;
using Peldevio.UI;
using UnityEngine;

namespace Scenes.Dashboard.Views.VirtualMagicCube.MagicCube
{

  public class MagicCubeMapping : ViewMapping
  {
    public Transform Cube;
    public Transform OpenHandle;
    public ParticleSystem Highlight;
    public GameObject InnerLight;
    public Animator Animator;

    [Reference(ReferenceType.Required)]
    public CubeContentMapping CubeContent;

  }
}
