/*
 * Wraps the cube's Animator in queueable cross-fades to the PacksOutStart and PacksOutEnd states,
 * the same state names MagicCubeView uses. Each call builds a new AnimatorCrossFade.
 */
using Peldevio.Queues;
using Peldevio.Signals;
using UnityEngine;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.VirtualMagicCube.MagicCube
{
  public class MagicCubePlayer : MonoBehaviour
  {
    public Animator Animator;

    private readonly string PacksOutStartAnimation = "PacksOutStart";
    private readonly string PacksOutEndAnimation = "PacksOutEnd";

    // -----------Queueable cube partition to rotate into visible area -----
    public IQueueable BuildPacksOutStart()
    {
      return new AnimatorCrossFade(Animator, PacksOutStartAnimation);
    }
    public IQueueable BuildPacksOutEnd()
    {
      return new AnimatorCrossFade(Animator, PacksOutEndAnimation);
    }

  }

}
