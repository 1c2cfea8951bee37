/*
 * Sets a dialog's height to a base height plus the heights of the active children of a vertical
 * layout group, with spacing, one frame after the call.
 */
namespace Peldevio.UI
{
	using Async;
	using System.Collections;
	using UnityEngine;
	using UnityEngine.UI;


	public static class DialogHelper
	{

		public static void Resize(this RectTransform dialog, float baseHeight, VerticalLayoutGroup content)
		{
			content.StartCoroutine(lazyResize(dialog, baseHeight, content));
		}


		private static IEnumerator lazyResize(RectTransform dialog, float baseHeight, VerticalLayoutGroup content)
		{
            yield return null;

			var height = baseHeight;
			content
				.GetComponent<RectTransform>()
				.ForEachChildTransform(child => {
					if (child.gameObject.activeSelf) {
						height += child.rect.height;
						// Example: base 100, three active children of height 40 and spacing 10
						// give 100 + 120 + 20 = 240.
						if (child.GetSiblingIndex() != 0) {
							height += content.spacing;
						}
					}
				});

			dialog.sizeDelta = new Vector2(dialog.sizeDelta.x, height);
		}

	}
}
