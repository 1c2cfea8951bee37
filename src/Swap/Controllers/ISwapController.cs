/*
 * Swap controller contract. ExecuteSwap returns nothing, so outcomes surface through three signals
 * carrying an error, a received swap or an executed swap.
 */
using Models;
using Peldevio.Signals;
using Swap.Models;

namespace Swap.Controllers
{
	public interface ISwapController
	{
		SwapControllerInfo Info{ get; }

		void ExecuteSwap (SwapInfo swap);

		Signal<Error> ExecutionErrorSignal { get; }
		Signal<SwapInfo> ReceivedSwapSignal { get; }
		Signal<ExecutedSwapInfo> SwapExecutedSignal { get; }
	}
}
