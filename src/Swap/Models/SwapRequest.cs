using Swap.Models.SwapRequests;

namespace Swap.Models
{
	/// <summary>
	/// A swap the user asks other collectors for: what the user offers and what the user demands.
	/// </summary>
	public class SwapRequest
	{
		public Bid offer;
		public Bid demand;
	}
}
