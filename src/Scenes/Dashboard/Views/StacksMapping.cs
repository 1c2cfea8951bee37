/*
 * Serialized references for the stacks dialog, its close button, and the two move-mode screens
 * named Temp and Swap.
 */
using Peldevio.Mediation;
using Peldevio.UI;
using Scenes.Dashboard.Views.Stacks;
using UnityEngine;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views
{
	public sealed class StacksMapping : ViewMapping
	{
		[Reference(ReferenceType.Required)] public CanvasGroup Dialog;
		[Reference(ReferenceType.Required)] public Button CloseButtons;
				
		// Stickers
		[Reference(ReferenceType.Required)] public MoveModeMapping Temp;
		[Reference(ReferenceType.Required)] public MoveModeMapping Swap;
	}
}
