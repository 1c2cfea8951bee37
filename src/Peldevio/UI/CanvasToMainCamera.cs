/*
 * On Awake, also in edit mode, puts the canvas in world space with the main camera.
 */
namespace Peldevio.UI
{
	using UnityEngine;


	[RequireComponent(typeof(Canvas))]
	[ExecuteInEditMode]
	public sealed class CanvasToMainCamera: MonoBehaviour
	{
		private void Awake()
		{
			var canvas = GetComponent<Canvas>();
			canvas.worldCamera = Camera.main;
			canvas.renderMode = RenderMode.WorldSpace;
		}

	}
}
