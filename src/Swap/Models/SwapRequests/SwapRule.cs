namespace Swap.Models.SwapRequests
{
	/// <summary>
	/// One rule of a bid; SwapRequestValidator counts the rules of each type.
	/// </summary>
	public class SwapRule
	{
		public SwapRuleType Type;
	}
}
