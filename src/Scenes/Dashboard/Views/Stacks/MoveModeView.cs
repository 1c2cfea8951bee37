/*
 * Runs a move mode in which stickers from an opened stack are shown a page at a time and can be
 * dropped onto a closed stack. Init wires the signals, the child views and six layouters. It also
 * builds one LayoutablesContent holding the center, left, right and stack lists, shared with
 * OpenedStackView and ClosedStackView. Open shows the views, then snaps and animates everything
 * into place. A drop on the closed stack moves the sticker into the stack list, lets the opened
 * stack refill its page and replays the full layout. Overlapping layouts are counted so that only
 * the last one to end runs the finishing work.
 */
using DG.Tweening;
using Models;
using Peldevio.Collections;
using Peldevio.Mediation;
using Peldevio.Queues;
using Peldevio.Signals;
using Peldevio.Utilities;
using Scenes.Dashboard.Views.Base.DragAndDrop;
using Scenes.Dashboard.Views.Base.Pools;
using Scenes.Dashboard.Views.Layouters;
using Services;
using UnityEngine;
using Controllers;

namespace Scenes.Dashboard.Views.Stacks
{
	public sealed class MoveModeView : View
	{
		// Dependencies
		[Inject] public IStickerRepository StickerRepo { get; set; }
		[Inject] public IStackController StackController { get; set; }

		// Private fields
		private Signal<Sticker> moveStickerSignal;
		private Signal layoutStartSignal;
		private Signal layoutFinishedSignal;
		
		private MoveModeMapping ui;
		private OpenedStackView openedStackView;
		private ClosedStackView closedStackView;
		private LinkView linkView;
		private HintView hintView;
		private ILayouter startLayouter;
		private ILayouter leftLayouter;
		private ILayouter centerLayouter;
		private ILayouter rightLayouter;
		private ILayouter stackLayouterOrigin;
		private ILayouter stackLayouter;
		private LayoutablesContent layoutablesContent;
		/// <summary>
		/// Number of layoutAll runs started but not yet finished; reset to zero when the mode
		/// opens.
		/// </summary>
		private int layoutCount;
		
		public void Init(Signal<Sticker> moveStickerSignal, Signal openSignal, Signal<Sticker> linkSignal, Signal layoutStartSignal, Signal layoutFinishedSignal, Stack openedStack, Stack closedStack)
		{
			this.moveStickerSignal = moveStickerSignal;
			this.layoutStartSignal = layoutStartSignal;
			this.layoutFinishedSignal = layoutFinishedSignal;
			
			// The lambdas read ui when the signal is dispatched, so assigning ui below is enough
			// as long as nothing dispatches before that.
			layoutStartSignal.AddListener(() => ui.StickerBackdropOnArrows.blocksRaycasts = true);
			layoutFinishedSignal.AddListener(() => ui.StickerBackdropOnArrows.blocksRaycasts = false);
			
			ui = GetComponent<MoveModeMapping>();
			
			linkView = ui.Link.AddView<LinkView>();
			linkView.Init(linkSignal);

			hintView = ui.Hint.AddView<HintView>();
			hintView.Init();

			startLayouter = new StackLayouter(ui.StartLayouter);
			leftLayouter = new StackLayouter(ui.LeftLayouter);
			centerLayouter = new CenteredLayouter(ui.CenterLayouter);
			rightLayouter = new StackLayouter(ui.RightLayouter);
			stackLayouterOrigin = new StackLayouter(ui.StackLayouterOrigin);
			stackLayouter = new StackLayouter(ui.StackLayouter);
			
			// LayoutablesContent receives the two layout callbacks, so views that hold it can
			// trigger a center-only or full layout without a reference to this view.
			layoutablesContent = new LayoutablesContent(
				ui.OpenedStickerHolder,
				ui.ClosedStickerHolder,
				ui.DragParent,
				ui.StackLayouter.MaxRotations,
				leftLayouter, rightLayouter,
				() => layoutCenter().Play(),
				() => layoutAll().Play(),
				layoutStartSignal);

			closedStackView = ui.ClosedStack.AddView<ClosedStackView>();
			// Each drop reported by the closed stack runs switchStack.
			closedStackView.DropSignal.AddListener(switchStack);
			closedStackView.Init(openSignal, closedStack, layoutablesContent);

			openedStackView = ui.OpenedStack.AddView<OpenedStackView>();
			openedStackView.Init(openedStack, layoutablesContent);
		}

		// Layouter movements
		private IQueueable layoutCenter()
		{
			// Animates the center stickers to their slots and, in parallel, turns their
			// interaction back on.
			var layoutCenterRun = centerLayouter.BuildRun(layoutablesContent.CenterLayoutables);
			return Q.Parallel(layoutCenterRun.BuildQueue(), Q.Delegation(() =>
				layoutablesContent.CenterLayoutables.ForEach(l => l.SetInteractability(true))));
		}

		/// <summary>
		/// Returns the oldest stack stickers to the pool, always in whole multiples of
		/// MaxRotations, while keeping at least MaxRotations in the stack.
		/// </summary>
		private void releaseStackBottomStickers()
		{
			int bottomOfTheStack = ui.StackLayouter.MaxRotations;
			int numberOfSticker = layoutablesContent.StackLayoutables.Count;
			// With MaxRotations = 5 and 12 stack stickers: 12 >= 10, so 7 are surplus; 7 - 7 % 5 =
			// 5, so the first five are released and seven remain. Below 10 stickers, nothing is
			// released.
			if (numberOfSticker < bottomOfTheStack * 2) return;
			int numberOfStickersToClear = numberOfSticker - bottomOfTheStack;
			// Math.Floor((count - bottomOfTheStack)/ bottomOfTheStack) * bottomOfTheStack
			for (int index = 0, count = numberOfStickersToClear - numberOfStickersToClear % bottomOfTheStack; index < count; index++)
			{
				// First is read again on each pass, so the loop always removes from the front of
				// the list.
				var view = layoutablesContent.StackLayoutables.First as StickerView;
				layoutablesContent.StickerPool.Release(view);
				layoutablesContent.StackLayoutables.Remove(view);
			}
		}

		private IQueueable layoutAll()
		{
			var layoutLeftRun = leftLayouter.BuildRun(layoutablesContent.LeftLayoutables);
			var layoutRightRun = rightLayouter.BuildRun(layoutablesContent.RightLayoutables);
			var stackRun = stackLayouter.BuildRun(layoutablesContent.StackLayoutables);

			// The first step animates all four groups and, alongside that, disables side and stack
			// stickers, dispatches layoutStartSignal and counts this run. The closing step
			// decrements the count. Only a run that still sees 1, meaning no other run is
			// outstanding, trims the stack and dispatches layoutFinishedSignal.
			return Q.Script(Q.Parallel(
					layoutCenter(),
					layoutLeftRun.BuildQueue(),
					layoutRightRun.BuildQueue(),
					stackRun.BuildQueue(),
					Q.Delegation(() =>
					{
						layoutablesContent.LeftLayoutables.ForEach(l => l.SetInteractability(false));
						layoutablesContent.RightLayoutables.ForEach(l => l.SetInteractability(false));
						layoutablesContent.StackLayoutables.ForEach(l => l.SetInteractability(false));
						layoutStartSignal.Dispatch();
						layoutCount++;
					})),
				Q.Delegation(() =>
					{
						if (layoutCount == 1)
						{
							releaseStackBottomStickers();
							layoutFinishedSignal.Dispatch();
						}

						layoutCount--;
					}));
		}

		private void switchStack(IStickerView stickerView)
		{
			// The sticker leaves the center list before StickerMoved, so the refill there works on
			// a center list that no longer holds it.
			var layoutable = stickerView as ILayoutable;
			layoutablesContent.CenterLayoutables.Remove(layoutable);
			layoutablesContent.StackLayoutables.Add(layoutable);

			moveStickerSignal.Dispatch(stickerView.Sticker);
			openedStackView.StickerMoved(stickerView.Index);
			
			Q.Script(
				layoutAll(),
				Q.Delegation(() =>
				{
					// Reparenting waits until layoutAll has finished; being the last sibling puts
					// the sticker on top of the closed holder's other children.
					stickerView.Transform.SetParent(ui.ClosedStickerHolder);
					stickerView.Transform.SetAsLastSibling();
				})).Play();
		}
		
		private void layoutStart()
		{
			// Restarts the count so that the layoutAll below counts as the only run.
			layoutCount = 0;
			// Snaps center stickers to the start pose and stack stickers to the origin pose
			// without animation, so the animations that follow start from there.
			startLayouter.LayoutImmediate(layoutablesContent.CenterLayoutables);
			stackLayouterOrigin.LayoutImmediate(layoutablesContent.StackLayoutables);			
			stackLayouter.BuildRun(layoutablesContent.StackLayoutables).BuildQueue().Play();
			
			layoutAll().Play();
		}

		// Mode open / close
		public void Open()
		{
			openedStackView.Show();
			closedStackView.Show();
			linkView.Show();
			hintView.Show();

			// OpenedStackView.OnShow has filled the center list by now, so layoutStart has
			// stickers to place.
			layoutStart();
		}
		
		public void Close()
		{
			// Each Hide runs the view's cleanup, which for the opened stack releases its pooled
			// stickers.
			openedStackView.Hide();
			closedStackView.Hide();
			linkView.Hide();
			hintView.Hide();
		}
	}
}
