/*
 * Groups the mappings of the swap, bonus and swaps-till-next-bonus sub-views, so that
 * ExecuteSwapView can attach a view to each.
 */
using Peldevio.Mediation;
using Swap.Views.ExecuteSwap.Swap;
using Swap.Views.ExecuteSwap.Bonus;
using Swap.Views.ExecuteSwap.SwapsTillNextBonusSticker;

namespace Swap.Views.ExecuteSwap
{
	public class ExecuteSwapMapping : ViewMapping
	{
		public SwapMapping Swap;
		public BonusMapping Bonus;
		public SwapsTillNextBonusStickerMapping SwapsTillNextBonusSticker;
	}
}
