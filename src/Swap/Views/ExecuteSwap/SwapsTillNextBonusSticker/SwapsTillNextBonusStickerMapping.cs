/*
 * Scene references for the swaps-till-next-bonus dialog: canvas groups, close buttons, labels, a
 * handle transform and an array of step transforms.
 */
using UnityEngine;
using Peldevio.Mediation;
using UnityEngine.UI;
using TMPro;

namespace Swap.Views.ExecuteSwap.SwapsTillNextBonusSticker
{
	public class SwapsTillNextBonusStickerMapping : ViewMapping
	{
		public CanvasGroup Dialog;
		public CanvasGroup Backdrop;

		public Button[] CloseButtons;
		public TMP_Text TitleLabel;
		public TMP_Text InfoLabel;

		public Transform UntilHandle;
		public Transform[] UntilSteps;
	}
}
