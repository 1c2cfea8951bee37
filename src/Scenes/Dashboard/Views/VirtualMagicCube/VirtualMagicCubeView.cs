/*
 * Runs the code-entry section around the 3D magic cube. Init builds each sub-view and wires the
 * close button to the shared Close signal, and Show chooses which sub-views are active. The in
 * transition moves and turns the cube to the in marker while the window fades in. The out
 * transition returns the cube to its stored local pose while the window fades out. BuildUnlock
 * hands the pack animation to the cube's own view.
 */
using DG.Tweening;
using Peldevio.Queues;
using Peldevio.Sections;
using Peldevio.UI;
using Scenes.Dashboard.Views.VirtualMagicCube.EnterCode;
using Scenes.Dashboard.Views.VirtualMagicCube.MagicCube;
using Scenes.Dashboard.Views.VirtualMagicCube.ScanCode;

namespace Scenes.Dashboard.Views.VirtualMagicCube
{
  /// <summary>
  /// Brings the 3D cube to the in marker with the code window, and back to its pose in the scene.
  /// </summary>
  public class VirtualMagicCubeView : SectionView
  {

    #region Injectable members

    [Inject]
    public VirtualMagicCubeSignals Signals { get; set; }

    #endregion

    public override void Init()
    {
      ui = gameObject.GetComponent<VirtualMagicCubeMapping>();
      // Every sub-view gets its mediator now, while the section mediator registers; Show picks the
      // visible ones.
      ui.EnterCode.AddView<EnterCodeView>();
      ui.PreEnteredCode.AddView<PreenteredCodeView>();
      ui.ScanCode.AddView<ScanCodeView>();
      // Close only dispatches, and the mediator listening on Close takes the section back.
      UIHelper.DetectClick(ui.CloseButton, Signals.Close.Dispatch);
    }

    public void Show(bool enterCode, bool preEnteredCode, bool scanCode, bool iOSTextInfo)
    {
      ui.EnterCode.ActiveSelf = enterCode;
      ui.PreEnteredCode.ActiveSelf = preEnteredCode;
      ui.ScanCode.ActiveSelf = scanCode;
      ui.iOSTextInfo.ActiveSelf = iOSTextInfo;
    }

    public IQueueable BuildUnlock(long amount)
    {
      return ui.MagicCube.GetComponent<MagicCubeView>().BuildUnlockAnimationWithPacks(amount);
    }

    protected override IQueueable GetInTransition()
    {
      // Move, rotation and fade run in parallel over the same 0.4 seconds, so the cube lands as
      // the window becomes fully shown.
      return Q.Parallel(
        Q.Tween(ui.MagicCube.transform.DOMove(ui.InMarkerVirtualMagicCube.position, Duration)),
        Q.Tween(ui.MagicCube.transform.DORotateQuaternion(ui.InMarkerVirtualMagicCube.rotation, Duration)),
        CanvasGroupTransitions.Fade.In(ui.Window, Duration));
    }

    protected override IQueueable GetOutTransition()
    {
      // The out pose is set in local space, unlike the in marker's world position and rotation.
      return Q.Parallel(
        Q.Tween(ui.MagicCube.transform.DOLocalMove(ui.OutPositionVirtualMagicCube, Duration)),
        Q.Tween(ui.MagicCube.transform.DOLocalRotateQuaternion(ui.OutRotationVirtualMagicCube, Duration)),
        CanvasGroupTransitions.Fade.Out(ui.Window, Duration));
    }

    //---------------------------------------
    // Privates
    //---------------------------------------

    private const float Duration = 0.4f;
    private VirtualMagicCubeMapping ui;
  }
}
