/*
 * Drives the section that plays back received swaps one at a time. Activate records the received
 * swap count and asks the controller to execute a swap. On each executed swap, a script presents
 * the swap, every bonus and the swaps-till-next-bonus step, then asks for the next swap. An
 * execution error shows a notification and leaves the section. totalSwapCount and currentSwapCount
 * are shared state between these callbacks.
 */
using Controllers;
using Models;
using Peldevio.Notifications;
using Peldevio.Queues;
using Peldevio.Sections;
using Social.Services.Share;
using Services;
using Swap.Controllers;
using Swap.Models;
using Peldevio.Collections;


using List = Peldevio.Collections.List<object>;

namespace Swap.Views.ExecuteSwap
{
public class ExecuteSwapMediator : SectionMediator
	{
		[Inject] public INotifier Notifier { get; set; }
		[Inject] public SwapController SwapController { get; set; }
		[Inject] public IStickerRepository StickerRepo { get; set; }
		[Inject] public ISharingService SharingService { get; set; }
		[Inject] public ExecuteSwapSignals ViewSignals { get; set; }

		[Inject] public ExecuteSwapView View { get; set; }

		public override ISectionView SectionView { get { return View; } }

		int totalSwapCount;
		int currentSwapCount;

		SwapInfo currentSwap;
		
		protected override void Init(object data)
		{
			// The controller signals go through EarlyListeners, while the share signal goes
			// through Listeners.
			EarlyListeners
				.Register<Error>(SwapController.ExecutionErrorSignal, onSwapError)
				.Register<ExecutedSwapInfo>(SwapController.SwapExecutedSignal, onSwapExecuted);

			Listeners.Register<global::Models.Sticker>(ViewSignals.ShareSticker, onShareSticker);
		}

		protected override void Activate()
		{
			totalSwapCount = SwapController.Info.ReceivedSwaps.Count;

			currentSwapCount = 0;

			askForNextReceivedSwap();
		}

		private void askForNextReceivedSwap()
		{
			// This always executes the first entry. The counter ends the loop after totalSwapCount
			// swaps even if the list still holds some: with 3 at activation, the fourth call goes
			// back.
			if(currentSwapCount < totalSwapCount && SwapController.Info.HasReceivedSwaps)
			{
				currentSwap = SwapController.Info.ReceivedSwaps[0];
				SwapController.ExecuteSwap(currentSwap);
			}
			else
			{
				Switcher.Back();
			}
		}

		private void onSwapError(Error error)
		{
			// Switcher.Back is the notification's callback, so the section is left only after the
			// error has been shown.
			Notifier.ShowError(error, Switcher.Back);
		}

		private void onSwapExecuted(ExecutedSwapInfo executedSwap)
		{
			Script queue = Q.Script(presentSwap());

			executedSwap.bonuses.ForEach(bonus => 
			{ 
				queue.Add(View.PresentBonus(bonus)); 
			});

			queue.Add(View.PresentSwapsTillNextBonusSticker(executedSwap));

			queue.Play(askForNextReceivedSwap);
		}

		private IQueueable presentSwap()
		{
			// The count goes up before presenting, so the first swap displays as 1 of the total.
			currentSwapCount++;

			return View.PresentSwap(
				currentSwap.given.ConvertAll(StickerRepo.Get),
				currentSwap.received.ConvertAll(StickerRepo.Get),
				currentSwap.myself,
				currentSwap.trading_partner,
				currentSwapCount, 
				totalSwapCount
			);
		}

		private void onShareSticker(global::Models.Sticker sticker)
		{
			// The single sticker id is passed to ShareOpenPack as a one-element list.
			SharingService.ShareOpenPack(new Peldevio.Collections.List<long>() {sticker.id});
		}

	}
}
