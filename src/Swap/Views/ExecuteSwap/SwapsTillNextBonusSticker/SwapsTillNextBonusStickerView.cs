using Peldevio.I18n;
using Peldevio.Mediation;
using Peldevio.Queues;
using Peldevio.Sections;
using Peldevio.Signals;
using Peldevio.UI;
using Swap.Models;

namespace Swap.Views.ExecuteSwap.SwapsTillNextBonusSticker
{
	/// <summary>
	/// Dialog that tells how many swaps are left until the next bonus sticker, with the handle on
	/// the step reached, and waits for the player to close it.
	/// </summary>
	public class SwapsTillNextBonusStickerView : View
	{
		[Inject] public IBabel Babel { get; set; }

		private SwapsTillNextBonusStickerMapping ui;
		private readonly Signal closeSignal = new Signal();

		[PostConstruct]
		public void Init()
		{
			ui = gameObject.GetComponent<SwapsTillNextBonusStickerMapping>();
			UIHelper.DetectClick(ui.CloseButtons, closeSignal.Dispatch);
			ui.ActiveSelf = false;
		}

		public IQueueable PresentSwapsTillNextBonusSticker(ExecutedSwapInfo swap)
		{
			return Q.Script(
				Q.Delegation(() =>
				{
					ui.ActiveSelf = true;
					// The buttons wait for the dialog to be in, so a close is not lost before the wait.
					ui.CloseButtons.ForEach(button => button.interactable = false);
					ui.TitleLabel.text = Babel.Get("swap.receive.till_next_bonus.title");
					ui.InfoLabel.text = Babel.Get("swap.receive.till_next_bonus.info", "amount", swap.swaps_till_next_bonus);
					// The last step is one swap away from the bonus; right after a bonus the handle
					// is back on the first.
					ui.UntilHandle.position = ui.UntilSteps[ui.UntilSteps.Length - (int)swap.swaps_till_next_bonus].position;
				}),

				Q.Parallel(
					CanvasGroupTransitions.Stretch.In(ui.Dialog, 0.25f),
					CanvasGroupTransitions.Fade.In(ui.Backdrop, 0.3f)),

				Q.Delegation(() => ui.CloseButtons.ForEach(button => button.interactable = true)),

				new AwaitSignal(closeSignal),

				Q.Parallel(
					CanvasGroupTransitions.Stretch.Out(ui.Dialog, 0.25f),
					CanvasGroupTransitions.Fade.Out(ui.Backdrop, 0.3f)),

				Q.Delegation(() => ui.ActiveSelf = false)
			);
		}
	}
}
