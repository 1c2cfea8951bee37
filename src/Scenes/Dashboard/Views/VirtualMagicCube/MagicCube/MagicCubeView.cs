/*
 * Drives the cube's unlock sequence. Init creates the content view, and the build methods combine
 * animator cross-fades for opening and closing the lid with the pack or sticker animation from
 * CubeContentView. The close starts on its own timer rather than after the content finishes, so
 * the lid and content animations overlap.
 */
using Peldevio.Sections;
using Peldevio.UI;
using Babel = Peldevio.I18n.Babel;
using UnityEngine;
using Peldevio.Mediation;
using Peldevio.Queues;
using Peldevio.Collections;

namespace Scenes.Dashboard.Views.VirtualMagicCube.MagicCube
{
  public class MagicCubeView : View
  {

    public static readonly Dictionary<string, Vector3> Sides = new Dictionary<string, Vector3> {
        { ENTER_CODE, Vector3.zero },
      };


    private MagicCubeMapping ui;
    private CubeContentView CubeContent { get; set; }

    [PostConstruct]
    public void Init()
    {
      ui = gameObject.GetComponent<MagicCubeMapping>();
      // Init must run before any build method, since those methods use ui and CubeContent.
      CubeContent = ui.CubeContent.AddView<CubeContentView>();
    }

    public IQueueable BuildOpenCube(string lidAnimation)
    {
      // The base layer plays PacksOutStart while layer 1 plays the lid state, in parallel.
      return Q.Parallel(
          new AnimatorCrossFade(ui.Animator, PacksOutStartAnimation),
          new AnimatorCrossFade(ui.Animator, lidAnimation, layerIndex: 1));
    }

    public IQueueable BuildCloseCube(string lidAnimation)
    {
      return Q.Parallel(
        new AnimatorCrossFade(ui.Animator, PacksOutEndAnimation),
        new AnimatorCrossFade(ui.Animator, lidAnimation, layerIndex: 1),
        Q.Delegation(ui.Highlight.Stop));
    }

    public IQueueable InTransition()
    {
      return Q.Base(true);
    }

    public IQueueable OutTransition()
    {
      return Q.Base(true);
    }

    private IQueueable buildUnlockAnimation(long amount, IQueueable cubeContentAnimation)
    {
      return Q.Parallel(
        BuildOpenCube(CubeUnlockPacksLidOpen), // anim 1
        cubeContentAnimation, // anim 2
        Q.Script( // anim 3
          Q.Timeout(ui.CubeContent.OutOfCubeTimeout + ui.CubeContent.CloseCubeTimeout + (ui.CubeContent.TimeoutBetweenTweens * amount)),
          BuildCloseCube(CubeUnlockPacksLidClose)
        )
      );
    }
    
    public IQueueable BuildUnlockAnimationWithPacks(long amount)
    {
      return buildUnlockAnimation(amount, CubeContent.BuildPacksAnimations(amount));
    }

    public IQueueable BuildUnlockAnimationWithStickers(List<long> stickerIds)
    {
      // The sticker count sets the close delay the same way the pack amount does.
      long amount = stickerIds.Count;
      return buildUnlockAnimation(amount, CubeContent.BuildStickersAnimations(stickerIds));
    }
    //-------------------------------------------
    private const string ENTER_CODE = "enter_code";
    private readonly string PacksOutStartAnimation = "PacksOutStart";
    private readonly string PacksOutEndAnimation = "PacksOutEnd";
    private readonly string CubeUnlockPacksLidOpen = "CubeUnlockPacksLidOpen";
    private readonly string CubeUnlockPacksLidClose = "CubeUnlockPacksLidClose";
  }
}
