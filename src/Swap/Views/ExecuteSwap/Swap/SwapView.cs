/*
 * Presents one swap between two players and animates the exchange. PresentSwap takes pooled
 * sticker views, snaps them onto the side stacks, and returns a script that centers them, shows
 * overlays, enables OK and waits for a click. ExecuteSwapAnimation then moves each set to the
 * other side with staggered animator cross-fades. The views stay in fields until the next
 * PresentSwap or GetOutTransition moves them back to the stacks and releases them to the pool. The
 * first swap opens the dialog, while later swaps squash and restore it around the text change.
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
using Peldevio.Debugging;
using Peldevio.Pooling;
using Peldevio.Sections;

using SList = Peldevio.Collections.List<Scenes.Dashboard.Views.Base.SimpleStickerView>;
using List = Peldevio.Collections.List<object>;

namespace Swap.Views.ExecuteSwap.Swap
{
	public class SwapView : View
	{
		[Inject] public ExecuteSwapSignals Signals { get; set; }
		[Inject] public IStackController StackController { get; set; }
		[Inject] public IBabel Babel { get; set; }

		/// <summary>
		/// Dispatched by the OK button and awaited by the presentation script.
		/// </summary>
		readonly Signal confirmSignal = new Signal();

		private SwapMapping ui;

		private CenteredLayouter ownLayouter;
		private CenteredLayouter othersLayouter;

		private StackLayouter ownStackLayouter;
		private StackLayouter othersStackLayouter;

		private SimpleStickerFactory stickerFactory = new SimpleStickerFactory();

		/// <summary>
		/// These hold the views of the current swap. They are null before the first PresentSwap and
		/// replaced on each call.
		/// </summary>
		SList givenStickerViews;
		SList receivedStickerViews;

		private Pool<SimpleStickerView> StickerPool;

		private Color activeColor;
		private Color inactiveColor;

		/// <summary>
		/// Cleared inside the script, so the dialog opens once and later swaps take the squash
		/// path.
		/// </summary>
		private bool firstSwap = true;

		[PostConstruct]
		public void Init()
		{
			ui = gameObject.GetComponent<SwapMapping>();

			UIHelper.DetectClick(ui.OkButton, confirmSignal.Dispatch);

			ui.MyUsernameLabel.text = string.Empty;
			ui.OthersUsernameLabel.text = string.Empty;

			ui.CountdownLabel.text = string.Empty;

			ui.OkButton.interactable = false;

			activeColor = ui.OfferTitleLabel.color;
			// Same RGB with a quarter of the alpha; an alpha of 1 becomes 0.25.
			inactiveColor = new Color(activeColor.r, activeColor.g, activeColor.b, activeColor.a / 4);

			ownLayouter = new CenteredLayouter(ui.OwnStickersLayouter);
			othersLayouter = new CenteredLayouter(ui.OthersStickersLayouter);

			ownStackLayouter = new StackLayouter(ui.OwnStickersStack);
			othersStackLayouter = new StackLayouter(ui.OthersStickersStack);

			// The pool builds views with createStickerView and destroys them with
			// destroyStickerView.
			StickerPool = new Pool<SimpleStickerView>(createStickerView, destroyStickerView);

			ui.ActiveSelf = false;
		}

		public IQueueable PresentSwap(List<global::Models.Sticker> givenStickers, List<global::Models.Sticker> receivedStickers, global::Models.UserInfo myself, global::Models.UserInfo tradingPartner, int currentSwapCount, int totalSwapCount)
		{
			// The previous swap's views are kept before the fields are overwritten, so the later
			// script can move them to the stacks and release them.
			var tempReceivedStickerViews = receivedStickerViews;
			var tempGivenStickerViews = givenStickerViews;

			// Prepare the sticker viewss
			receivedStickerViews = acquireStickerViews(receivedStickers, true, Signals.ShareSticker);
			// Only received stickers can show as new and be shared; given ones get neither.
			givenStickerViews = acquireStickerViews(givenStickers, false, null);

			// Reverse the given stickers:
			givenStickerViews.Reverse();

			// Both sets are placed on their stacks at once, so the centered layout animates from
			// there.
			ownStackLayouter.LayoutImmediate(givenStickerViews);
			othersStackLayouter.LayoutImmediate(receivedStickerViews);

			IQueueable presentQueue = Q.Delegation(() =>
			{
				// With a total of 3 and current 2, multiple-swap texts are used with amount 3,
				// current 2 and total 3. With a single swap the plain title is used and the
				// countdown is empty.
				if(totalSwapCount > 1)
				{
					ui.TitleLabel.text = Babel.Get("swap.receive.title_multiple", "amount", totalSwapCount);
					ui.CountdownLabel.text = Babel.Get("swap.receive.count_multiple", "current", currentSwapCount, "total", totalSwapCount);
				}
				else
				{
					ui.TitleLabel.text = Babel.Get("swap.receive.title");
					ui.CountdownLabel.text = string.Empty;
				}

				// The singular label is used only for exactly one received sticker; zero or
				// several use the plural.
				ui.OkButtonLabel.text = receivedStickers.Count == 1 ? 
					Babel.Get("swap.receive.btn_execute_sn") :
					Babel.Get("swap.receive.btn_execute_pl");

				ui.MyUsernameLabel.text = myself.label;
				ui.OthersUsernameLabel.text = tradingPartner.label;

				// Restores the titles that the previous confirmation dimmed.
				ui.OfferTitleLabel.color = activeColor;
				ui.DemandTitleLabel.color = activeColor;
			});

			IQueueable q = Q.Script(

				Q.Parallel(
					ownLayouter.BuildRun(givenStickerViews, Ease.OutCubic, true).BuildQueue(),
					othersLayouter.BuildRun(receivedStickerViews, Ease.OutCubic, false).BuildQueue()),

				Q.Delegation(() =>
					{
						givenStickerViews.ForEach(view => view.ShowOverlay());
						receivedStickerViews.ForEach(view => view.ShowOverlay());

						ui.OkButton.interactable = true;
					}),

				new AwaitSignal(confirmSignal),

				Q.Delegation(() =>
					{
						// Disabled right after the click, so the swap cannot be confirmed twice.
						ui.OkButton.interactable = false;

						ui.OfferTitleLabel.color = inactiveColor;
						ui.DemandTitleLabel.color = inactiveColor;
					})
			);

			if(firstSwap)
			{
				q = Q.Script(
					presentQueue,

					Q.Delegation(() =>
						{
							firstSwap = false;
							ui.ActiveSelf = true;
						}),

					Q.Parallel(
						CanvasGroupTransitions.Stretch.In(ui.StickersDialog, 0.5f),
						CanvasGroupTransitions.Fade.In(ui.ActionDialog, 0.5f)),

					q
				);
			}
			else
			{
				// For a later swap, the old views first return to the stacks and go back to the
				// pool. The dialog then squashes to 0.9 by 0.2 in 0.2 s, texts change while
				// squashed, and it grows back in 0.1 s.
				q = Q.Script(

					moveToStacks(tempReceivedStickerViews, tempGivenStickerViews),

					Q.Tween(ui.StickersDialog.transform.DOScale(new Vector3(0.9f, 0.2f, 1), 0.2f).SetRecyclable(true).SetEase(Ease.InOutSine)),

					presentQueue,

					Q.Tween(ui.StickersDialog.transform.DOScale(Vector3.one, 0.1f).SetRecyclable(true).SetEase(Ease.InOutSine)),

					q
				);
			}

			return q;
		}

		public IQueueable ExecuteSwapAnimation()
		{
			// Overlay hiding, both crossing layouts and both animator sequences all start
			// together. Received views go to the own side and given views to the other side.
			return Q.Script(

				Q.Parallel( 
					// Remove the overlays:
					Q.Delegation(() =>
						{
							givenStickerViews.ForEach(view => view.HideOverlay());
							receivedStickerViews.ForEach(view => view.HideOverlay());
						}),
						
					// Center the stickers
					ownLayouter.BuildRun(receivedStickerViews, ui.LayoutingEase, false).BuildQueue(), 
					othersLayouter.BuildRun(givenStickerViews, ui.LayoutingEase, true).BuildQueue(),

					// Animate the appearing stickers.
					buildReceiveStickersAnimation(),
					buildGivenStickersAnimation()
				)
				
			);
		}

		private const string StickerReceiveAnimation = "StickerReceive";
		private const string StickerGiveAnimation = "StickerGive";
		
		private IQueueable buildReceiveStickersAnimation()
		{
			Parallel q = new Parallel();

			float timeout = ui.OwnStickersLayouter.TimeBetweenCardsAddition;

			// Sticker i waits timeout * i, so with 0.1 s and 3 stickers the delays are 0, 0.1 and
			// 0.2 s.
			receivedStickerViews.ForEach((s, i) => 
			{
				q.Add(Q.Script(
					Q.Timeout(timeout * i),
					new AnimatorCrossFade(s.AnimatorObject.GetComponent<Animator>(), StickerReceiveAnimation)
				));
			});

			return q;
		}

		private IQueueable buildGivenStickersAnimation()
		{
			Parallel q = new Parallel();

			float timeout = ui.OthersStickersLayouter.TimeBetweenCardsAddition;

			givenStickerViews.ForEach((s, i) => 
			{
				// Delays run in reverse index order: with 3 given stickers, index 0 waits twice
				// the timeout and index 2 does not wait.
				q.Add(Q.Script(
					Q.Timeout(timeout * (givenStickerViews.Count - i - 1)),
					new AnimatorCrossFade(s.AnimatorObject.GetComponent<Animator>(), StickerGiveAnimation)
				));
			});

			return q;
		}

		public IQueueable GetOutTransition()
		{
			// With no swap shown there are no sticker views to move back.
			if(receivedStickerViews == null)
				return Q.Base(true);

			// Received views go to the own stack and given views to the other stack, matching
			// where the exchange left them.
			return Q.Script(
				moveToStacks(receivedStickerViews, givenStickerViews),
					
				Q.Parallel(
					CanvasGroupTransitions.Stretch.Out(ui.StickersDialog, 0.3f),
					CanvasGroupTransitions.Fade.Out(ui.ActionDialog, 0.4f))
			);
		}

		private IQueueable moveToStacks(SList toLeftStack, SList toRightStack)
		{
			return Q.Script(
				Q.Parallel( 
					ownStackLayouter.BuildRun(toLeftStack, Ease.OutCubic, false).BuildQueue(),
					othersStackLayouter.BuildRun(toRightStack, Ease.OutCubic, false).BuildQueue()),

				Q.Delegation(() =>
					{
						// Views are released only after both stack runs finish, so the pool never
						// hands out a view still in motion.
						releaseStickerViews(toLeftStack);
						releaseStickerViews(toRightStack);
					})
			);
		}

		private SimpleStickerView createStickerView()
		{
			// A new view is instantiated from the factory prefab under the sticker area and gets
			// an Animator using the swap controller.
			GameObject stickerView = ui.StickerArea.AddChild(SimpleStickerFactory.Prefab);
			SimpleStickerView view = stickerView.AddComponent<SimpleStickerView>();
			view.InitFromFactory();
			
			Animator animatorComponent = view.AnimatorObject.AddComponent<Animator>();
			animatorComponent.runtimeAnimatorController = ui.StickerSwapAnimatorController;

			return view;
		}

		private SList acquireStickerViews(Peldevio.Collections.List<global::Models.Sticker> stickers, bool withIsNew = false, Signal<global::Models.Sticker> shareSignal = null)
		{
			return stickers.ConvertAll(sticker =>
			{
				DirectStickerInfo info = new DirectStickerInfo(
					sticker,
					Vector3.zero,
					withIsNew && !StackController.Info.Album.HasSticker(sticker.id),
					shareSignal);

				SimpleStickerView view = StickerPool.Acquire();

				// Moving the view to the last sibling draws it above views acquired earlier.
				view.Transform.SetAsLastSibling();

				view.Fill(info);

				return view;
			});
		}

		private void destroyStickerView(Component stickerView)
		{
			ViewHelper.Destroy(stickerView.gameObject);
		}

		private void releaseStickerViews(SList stickers)
		{
			// Null occurs before the first swap has been presented.
			if(stickers == null)
				return;

			stickers.ForEach(sticker => { StickerPool.Release(sticker); });
		}

		protected override void OnDestroy()
		{
			// Views still held when the view is destroyed go back to the pool first.
			releaseStickerViews(receivedStickerViews);
			releaseStickerViews(givenStickerViews);

			base.OnDestroy();
		}

	}
}
