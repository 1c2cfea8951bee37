using Peldevio.Collections;

namespace Swap.Models
{
	/// <summary>
	/// The result of an executed swap: the bonuses it earned and how many swaps are left until the
	/// next bonus sticker.
	/// </summary>
	public class ExecutedSwapInfo
	{
		public List<SwapBonus> bonuses;
		public long swaps_till_next_bonus;
	}
}
