/*
 * Scene references for the bonus dialog: its dialog and backdrop canvas groups, close buttons,
 * labels, and the sticker area with its layouter settings.
 */
using Peldevio.Mediation;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Scenes.Dashboard.Views.Layouters;

namespace Swap.Views.ExecuteSwap.Bonus
{
	public class BonusMapping : ViewMapping
	{
		public CanvasGroup Dialog;
		public CanvasGroup Backdrop;

		public Button[] CloseButtons;
		public TMP_Text TitleLabel;
		public TMP_Text InfoLabel;

		public GameObject StickerArea;
		public CenteredLayouterMapping StickerLayouter;
	}
}
