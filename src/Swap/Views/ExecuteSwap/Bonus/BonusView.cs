/*
 * Shows one swap bonus as a modal dialog built as a queue script. PresentBonus clears and shows
 * the dialog, sets localized texts from the bonus type, and stretches the dialog in while fading
 * in the backdrop. It then builds views for the bonus sticker ids and lays them out centered. The
 * close buttons stay disabled until that layout is done. A click on any close button dispatches
 * closeSignal, which the script awaits before animating out and hiding. Init must run first,
 * because it fetches the mapping, wires the buttons and creates the layouter.
 */
using Peldevio.Collections;
using Peldevio;
using Peldevio.Mediation;
using Peldevio.Signals;
using DG.Tweening;
using Scenes.Dashboard.Views.Layouters;
using Scenes.Dashboard.Views.Base;
using Peldevio.Queues;
using Controllers;
using Services;
using Swap.Models;
using UnityEngine;
using UnityEngine.UI;
using Peldevio.I18n;
using Peldevio.UI;
using TMPro;
using Models;
using Peldevio.Sections;

namespace Swap.Views.ExecuteSwap.Bonus
{
	public class BonusView : View
	{
		[Inject] public IStickerRepository StickerRepo { get; set; }
		[Inject] public IBabel Babel { get; set; }
		[Inject] public ExecuteSwapSignals Signals { get; set; }
		[Inject] public IStackController StackController { get; set; }

		private BonusMapping ui;
		private CenteredLayouter stickerLayouter;
		/// <summary>
		/// There is one signal for all close buttons, so any of them ends the dialog.
		/// </summary>
		private Signal closeSignal = new Signal();
		private SimpleStickerFactory stickerFactory = new SimpleStickerFactory();

		[PostConstruct]
		public void Init()
		{
			ui = gameObject.GetComponent<BonusMapping>();

			ui.CloseButtons.ForEach(listenToCloseButton);

			stickerLayouter = new CenteredLayouter(ui.StickerLayouter);

			ui.ActiveSelf = false;
		}

		public IQueueable PresentBonus(SwapBonus bonus)
		{
			return Q.Script(

				Q.Lazy(() => Q.Delegation(() =>
				{
				// Clean the sticker area:
				ViewHelper.EmptyTransform(ui.StickerArea.transform);
					
				ui.ActiveSelf = true;
					
				ui.CloseButtons.ForEach(closeButton =>
					{
						// The buttons are blocked while the stickers are still being laid out.
						// They are enabled again just before the script awaits closeSignal.
						closeButton.interactable = false;
					});
					
				// Keys are composed from the bonus type, so type T reads
				// "swap.receive.bonus.T.title" and "swap.receive.bonus.T.info".
				ui.TitleLabel.text = Babel.Get("swap.receive.bonus." + bonus.type + ".title");
					ui.InfoLabel.text = Babel.Get("swap.receive.bonus." + bonus.type + ".info");
				})),


				Q.Parallel(
					CanvasGroupTransitions.Stretch.In(ui.Dialog, 0.25f),
					CanvasGroupTransitions.Fade.In(ui.Backdrop, 0.3f)),

				Q.Lazy(() =>
				{
				// Convert the Ids into the stickers
				List<global::Models.Sticker> stickers = bonus.sticker_ids.ConvertAll(StickerRepo.Get);

				List<SimpleStickerView> stickerViews = buildStickerObjects(stickers, Vector3.zero);

				// Prepare the animations:
				return Q.Script(
						stickerLayouter.BuildRun(stickerViews, Ease.OutCubic, false).BuildQueue(),

						Q.Delegation(() =>
						{
							// Overlays appear only after the centered layout run has finished.
							stickerViews.ForEach(v => v.ShowOverlay());
						})
					);
				}),

				Q.Delegation(() =>
				{
					ui.CloseButtons.ForEach(closeButton => closeButton.interactable = true);
				}),

				new AwaitSignal(closeSignal),

				Q.Parallel(
					CanvasGroupTransitions.Stretch.Out(ui.Dialog, 0.25f),
					CanvasGroupTransitions.Fade.Out(ui.Backdrop, 0.3f)),

				Q.Delegation(() =>
				{
					ui.ActiveSelf = false;
				})

			);
		}

		/// <summary>
		/// Each view is marked as new when the album lacks that sticker, and shares through
		/// Signals.ShareSticker. It is parented under the sticker area.
		/// </summary>
		private List<SimpleStickerView> buildStickerObjects(List<global::Models.Sticker> stickers, Vector3 position)
		{
			return stickers.ConvertAll(sticker =>
			{
				SimpleStickerView stickerView = stickerFactory.BuildView(new DirectStickerInfo(
					sticker,
					Vector3.zero,
					!StackController.Info.Album.HasSticker(sticker.id),
					Signals.ShareSticker),
					ui.StickerArea);
				stickerView.Transform.localPosition = position;
				// The two-argument Vector3 sets z to 0, so the view starts at a fifth of full size
				// in x and y.
				stickerView.Transform.localScale = new Vector3(0.2f, 0.2f);
				return stickerView;
			});
		}

		private void listenToCloseButton(Button closeButton)
		{
			UIHelper.DetectClick(closeButton, closeSignal.Dispatch);
		}

	}
}
