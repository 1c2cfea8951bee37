/*
 * Scene references for the swap dialog: two canvas groups, labels, the OK button, and per-side
 * centered and stack layouter settings. It also holds the sticker area and the animation settings.
 */
using UnityEngine;
using Peldevio.Mediation;
using TMPro;
using UnityEngine.UI;
using Peldevio.UI;
using Scenes.Dashboard.Views.Layouters;
using DG.Tweening;

namespace Swap.Views.ExecuteSwap.Swap
{
	public class SwapMapping : ViewMapping
	{
		public CanvasGroup ActionDialog;
		public CanvasGroup StickersDialog;

		public TMP_Text TitleLabel;

		public TMP_Text OfferTitleLabel;
		public TMP_Text DemandTitleLabel;

		public TMP_Text MyUsernameLabel;
		public TMP_Text OthersUsernameLabel;

		public Button OkButton;
		public TMP_Text OkButtonLabel;

		public TMP_Text CountdownLabel;

		public CenteredLayouterMapping OwnStickersLayouter;
		public CenteredLayouterMapping OthersStickersLayouter;

		public StackLayouterMapping OwnStickersStack;
		public StackLayouterMapping OthersStickersStack;

		public GameObject StickerArea;
		/// <summary>
		/// The ease used when stickers cross to the other side in ExecuteSwapAnimation.
		/// </summary>
		public Ease LayoutingEase = Ease.InOutSine;

		/// <summary>
		/// Each pooled sticker's Animator gets this controller. Its StickerReceive and StickerGive
		/// states are cross-faded by name.
		/// </summary>
		[Reference(ReferenceType.Required)]
		public RuntimeAnimatorController StickerSwapAnimatorController;
	}
}
