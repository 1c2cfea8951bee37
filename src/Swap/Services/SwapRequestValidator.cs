/*
 * Static checks on swap requests and bids. Each check counts a bid's swap rules of one type and
 * compares the count with zero, one or a configured maximum.
 */
using Swap.Models.SwapRequests;

namespace Swap.Services
{
	public class SwapRequestValidator
	{
		public static bool Validate(Models.SwapRequest request)
		{
			// A request passes only when both the offer and the demand hold at least one rule.
			return !request.offer.SwapRules.IsEmpty && !request.demand.SwapRules.IsEmpty;
		}

		public static bool ValidateDemandExactlyOneSticker(Models.SwapRequest request)
		{
			return rulesByType(request.demand, SwapRuleType.Sticker) == 1;
		}

		public static bool TakesMoreGroups(Models.SwapRequests.Bid bid)
		{
			// True while the bid has fewer group rules than MaxGroups. For example, with a maximum
			// of 3 and 2 group rules, it returns true.
			return rulesByType(bid, SwapRuleType.Group) < AppConfig.SwapRequests.MaxGroups;
		}

		public static bool TakesMoreStickers(Models.SwapRequests.Bid bid)
		{
			return rulesByType(bid, SwapRuleType.Sticker) < AppConfig.SwapRequests.MaxStickers;
		}

		public static bool TakesEntireStack(Models.SwapRequests.Bid bid)
		{
			// True only when the bid has no EntireSwapStack rule.
			return rulesByType(bid, SwapRuleType.EntireSwapStack) == 0;
		}

		public static bool TakesAllowDuplicates(Models.SwapRequests.Bid bid)
		{
			return rulesByType(bid, SwapRuleType.AllowDuplicates) == 0;
		}

		// Helpers:

		private static int rulesByType(Models.SwapRequests.Bid bid, SwapRuleType type)
		{
			// FindAll builds a new list on each call, only to count its matches.
			return bid.SwapRules.FindAll(rule => rule.Type == type).Count;
		}

	}
}
