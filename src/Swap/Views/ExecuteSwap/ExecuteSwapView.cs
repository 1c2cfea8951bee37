/*
 * A section view that owns the swap, bonus and countdown sub-views and hands out their queueable
 * presentations. Init attaches each sub-view to its mapping, so it must run before any Present
 * call. PresentSwap chains the swap presentation with the exchange animation, which runs after the
 * OK click. Bonus and countdown presentations are forwarded unchanged.
 */
using Peldevio.Collections;
using Peldevio;
using Peldevio.Mediation;
using Peldevio.Queues;
using Peldevio.Sections;
using Swap.Models;
using Services;
using Swap.Views.ExecuteSwap.Swap;
using Swap.Views.ExecuteSwap.Bonus;
using Swap.Views.ExecuteSwap.SwapsTillNextBonusSticker;

namespace Swap.Views.ExecuteSwap
{
	public class ExecuteSwapView : SectionView
	{
		private ExecuteSwapMapping ui;

		private SwapView swapView;
		private BonusView bonusView;
		private SwapsTillNextBonusStickerView swapsTillNextBonusStickerView;

		public override void Init()
		{
			ui = gameObject.GetComponent<ExecuteSwapMapping>();

			swapView = ui.Swap.AddView<SwapView>();
			bonusView = ui.Bonus.AddView<BonusView>();
			swapsTillNextBonusStickerView = ui.SwapsTillNextBonusSticker.AddView<SwapsTillNextBonusStickerView>();
		}

		public IQueueable PresentSwap(List<global::Models.Sticker> givenStickers, List<global::Models.Sticker> receivedStickers, global::Models.UserInfo myself, global::Models.UserInfo tradingPartner, int currentSwapCount, int totalSwapCount)
		{
			return Q.Script(

				swapView.PresentSwap(givenStickers, receivedStickers, myself, tradingPartner, currentSwapCount, totalSwapCount),

				swapView.ExecuteSwapAnimation()
			);
		}

		public IQueueable PresentBonus(SwapBonus bonus)
		{
			return bonusView.PresentBonus(bonus);
		}

		public IQueueable PresentSwapsTillNextBonusSticker(ExecutedSwapInfo swap)
		{
			return swapsTillNextBonusStickerView.PresentSwapsTillNextBonusSticker(swap);
		}

		/// <summary>
		/// Leaving the section reuses the swap view's out transition, which moves its stickers back
		/// to the stacks before closing.
		/// </summary>
		protected override IQueueable GetOutTransition()
		{
			return swapView.GetOutTransition();
		}
	}
}
