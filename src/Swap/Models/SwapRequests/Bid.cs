using Peldevio.Collections;

namespace Swap.Models.SwapRequests
{
	/// <summary>
	/// One side of a swap request: the rules for what is offered or demanded.
	/// </summary>
	public class Bid
	{
		public List<SwapRule> SwapRules = new List<SwapRule> ();
	}
}
