/*
 * Scene references for the pack-opening screen that shows received stickers. They include the
 * dialog, anchors, the pack animator, the sticker animator controller, a centered layouter for
 * showing stickers and a stack layouter for moving them out, plus three timing values set in the
 * inspector.
 */
using Peldevio.Mediation;
using Peldevio.UI;
using Scenes.Dashboard.Views.Layouters;
using UnityEngine;

namespace Scenes.Dashboard.Views.OpenPack
{
	public class ReceivedStickersMapping : ViewMapping
	{
		public CanvasGroup Dialog;
		public Transform PackStickerPosition;
		public GameObject StickerArea;

		[Header("Animation")] 
		[Reference(ReferenceType.Required)] public Animator PackAnimator;
		[Reference(ReferenceType.Required)] public RuntimeAnimatorController StickerAnimatorController;

		[Reference(ReferenceType.Required)] public CenteredLayouterMapping ShowLayouter;
		[Reference(ReferenceType.Required)] public StackLayouterMapping OutLayouter;
		public float LayoutTimeout;
		public float OutLayoutTimeout;
		public float FadeOutTimeout;
	}
}
