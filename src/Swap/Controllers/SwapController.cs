/*
 * Subscribes to the two server messages, sends the execution request for one swap and, on its
 * answer, updates the waiting list and the sticker stacks before telling listeners. The swap being
 * executed is held in a field between the send and the answer, since the answer names only bonuses
 * and the counter.
 */
using Controllers;
using Models;
using Peldevio.Signals;
using Swap.Mappers;
using Swap.Models;
using Utils.Remote;
using Utils.Remote.Mapping;
using Utils.Tracking.Signals;

namespace Swap.Controllers
{
	/// <summary>
	/// Keeps the swaps received from other collectors until they are executed: "received_swaps"
	/// gives all that wait, "execute_swap" carries one out. An executed swap takes its given
	/// stickers off the swap stack and adds the received and bonus stickers where received
	/// stickers go.
	/// </summary>
	public class SwapController : ISwapController
	{
		private const string ReceivedSwaps = "received_swaps";
		private const string Execute = "execute_swap";

		[Inject] public IApi Api { get; set; }
		[Inject] public IStackController StackController { get; set; }
		[Inject] public ITracker Tracker { get; set; }

		public SwapControllerInfo Info { get; } = new SwapControllerInfo();

		public Signal<Error> ExecutionErrorSignal { get; } = new Signal<Error>();
		public Signal<SwapInfo> ReceivedSwapSignal { get; } = new Signal<SwapInfo>();
		public Signal<ExecutedSwapInfo> SwapExecutedSignal { get; } = new Signal<ExecutedSwapInfo>();

		private SwapInfo executing;

		[PostConstruct]
		public void PostConstruct()
		{
			Api.Dispatcher.AddSubscriber(ReceivedSwaps, onReceivedSwaps);
			Api.Dispatcher.AddSubscriber(Execute, onExecuted);
		}

		public void ExecuteSwap(SwapInfo swap)
		{
			executing = swap;
			Api.Send(Execute, new ApiObject { { "uid", swap.uid } });
		}

		private void onReceivedSwaps(ApiResponse response)
		{
			// Each message lists every waiting swap, so the list is rebuilt rather than appended
			// to; a signal goes out per swap after it is added.
			Info.ReceivedSwaps.Clear();
			Reader.Lists.OfType(response.Data, "swaps", new SwapInfoMapper()).ForEach(swap =>
			{
				Info.ReceivedSwaps.Add(swap);
				ReceivedSwapSignal.Dispatch(swap);
			});
		}

		private void onExecuted(ApiResponse response)
		{
			// On an error the swap stays in the waiting list and no stack changes.
			if (response.HasError)
			{
				ExecutionErrorSignal.Dispatch(response.Error);
				return;
			}
			var executed = new ExecutedSwapInfo
			{
				bonuses = Reader.Lists.OfType(response.Data, "bonuses", new SwapBonusMapper()),
				swaps_till_next_bonus = Reader.Long(response.Data, "swaps_till_next_bonus", 0)
			};
			var stacks = StackController.Info;
			// The list is updated before SwapExecutedSignal so listeners such as the swap bubble
			// count the remaining swaps; bonus stickers go to the same stack as received ones.
			Info.ReceivedSwaps.Remove(executing);
			stacks.RemoveStickersFromStack(StackType.Swap, executing.given);
			stacks.AddStickersToStack(AppConfig.Stacks.AddReceivedStickersTo, executing.received);
			executed.bonuses.ForEach(bonus => stacks.AddStickersToStack(AppConfig.Stacks.AddReceivedStickersTo, bonus.sticker_ids));
			Tracker.ExecuteSwap();
			SwapExecutedSignal.Dispatch(executed);
		}
	}
}
