/*
 * Three swap screen name constants, each valued the same as its field name.
 */
using Utils.Views;

namespace Screens
{
	public static class Swap
	{
		public const string ExecuteSwap = "ExecuteSwap";
		public const string SwapRequests = "SwapRequests";
		public const string EditOrCreateSwapRequest = "EditOrCreateSwapRequest";
	}
}
