/*
 * On Awake, also in edit mode, renders the canvas in screen space through the camera tagged
 * BackgroundCamera.
 */
namespace Peldevio.UI
{
	using UnityEngine;


	[RequireComponent(typeof(Canvas))]
	[ExecuteInEditMode]
	public sealed class CanvasToBackgroundCamera: MonoBehaviour
	{
		private const string CameraTag = "BackgroundCamera";


		private void Awake()
		{
			var canvas = GetComponent<Canvas>();
			var cam = GameObject.FindWithTag(CameraTag).GetComponent<Camera>();
			canvas.worldCamera = cam;
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
		}

	}
}
