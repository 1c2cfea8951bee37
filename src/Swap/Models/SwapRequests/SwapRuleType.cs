/*
 * The five kinds a swap request rule can take.
 */
namespace Swap.Models.SwapRequests
{
	public enum SwapRuleType
	{
		Sticker,
		Group,
		OnlyMissing,
		EntireSwapStack,
		AllowDuplicates
	}
}
