/*
 * Serialized references that MoveModeView reads to build its move-mode screen: the two stack
 * views, the link and hint widgets, holders for opened and closed stickers plus a drag parent, and
 * six layouter setups that become runtime layouters.
 */
using Peldevio.Mediation;
using Peldevio.UI;
using UnityEngine;
using UnityEngine.UI;
using Scenes.Dashboard.Views.Layouters;

namespace Scenes.Dashboard.Views.Stacks
{
	public sealed class MoveModeMapping : ViewMapping
	{
		// Stickers
		[Reference(ReferenceType.Required)] public ClosedStackMapping ClosedStack;
		[Reference(ReferenceType.Required)] public OpenedStackMapping OpenedStack;

		// Ui
		[Reference(ReferenceType.Required)] public LinkMapping Link;
		[Reference(ReferenceType.Required)] public HintMapping Hint;

		// Holders
		[Reference(ReferenceType.Required)] public Transform OpenedStickerHolder;
		[Reference(ReferenceType.Required)] public Transform ClosedStickerHolder;
		[Reference(ReferenceType.Required)] public Transform DragParent;

		// Layouters
		[Header("Layouters")]
		[Reference(ReferenceType.Required)] public StackLayouterMapping StartLayouter;
		[Reference(ReferenceType.Required)] public StackLayouterMapping LeftLayouter;
		[Reference(ReferenceType.Required)] public CenteredLayouterMapping CenterLayouter;
		[Reference(ReferenceType.Required)] public StackLayouterMapping RightLayouter;
		/// <summary>
		/// MoveModeView uses this to snap stack stickers to a starting pose before they animate to
		/// StackLayouter.
		/// </summary>
		[Reference(ReferenceType.Required)] public StackLayouterMapping StackLayouterOrigin;
		[Reference(ReferenceType.Required)] public StackLayouterMapping StackLayouter;

		/// <summary>
		/// MoveModeView sets blocksRaycasts to true when a layout starts and to false when the last
		/// one finishes.
		/// </summary>
		[Reference(ReferenceType.Required)] public CanvasGroup StickerBackdropOnArrows;
	}
}
