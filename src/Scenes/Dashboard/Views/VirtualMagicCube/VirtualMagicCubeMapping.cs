/*
 * References for the whole section window, its subsection mappings and the cube markers. Awake
 * finds the object tagged MagicCube and records its starting local position and rotation.
 */
using Peldevio.Mediation;
using UnityEngine.UI;
using UnityEngine;
using Scenes.Dashboard.Views.VirtualMagicCube.EnterCode;
using Scenes.Dashboard.Views.VirtualMagicCube.ScanCode;

namespace Scenes.Dashboard.Views.VirtualMagicCube
{
  public class VirtualMagicCubeMapping : ViewMapping
  {

    public Button CloseButton;
    public CanvasGroup Window;

    public IOSTextInfoMapping iOSTextInfo;
    public EnterCodeMapping EnterCode;
    public PreEnteredCodeMapping PreEnteredCode;
    public ScanCodeMapping ScanCode;

    public Transform InMarkerVirtualMagicCube;

    public GameObject MagicCube { get; private set; }
    public Vector3 OutPositionVirtualMagicCube { get; private set; }
    public Quaternion OutRotationVirtualMagicCube { get; private set; }
    public void Awake() {
      // FindWithTag returns null when no object has the tag, and the next line then throws.
      this.MagicCube = GameObject.FindWithTag("MagicCube");
      OutPositionVirtualMagicCube = this.MagicCube.transform.localPosition;
      OutRotationVirtualMagicCube = this.MagicCube.transform.localRotation;
    }
  }
}
