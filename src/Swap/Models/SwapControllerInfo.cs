using Peldevio.Collections;

namespace Swap.Models
{
	/// <summary>
	/// The received swaps that wait to be executed, oldest first.
	/// </summary>
	public class SwapControllerInfo
	{
		public List<SwapInfo> ReceivedSwaps { get; } = new List<SwapInfo>();

		public bool HasReceivedSwaps
		{
			get { return ReceivedSwaps.Count > 0; }
		}
	}
}
