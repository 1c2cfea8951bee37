using Peldevio.Signals;
using Swap.Models;

namespace Swap.Controllers
{
	/// <summary>
	/// Keeps the swaps received from other collectors until they are executed.
	/// </summary>
	public class SwapController
	{
		public SwapControllerInfo Info { get; } = new SwapControllerInfo();

		public Signal<SwapInfo> ReceivedSwapSignal { get; } = new Signal<SwapInfo>();
	}
}
