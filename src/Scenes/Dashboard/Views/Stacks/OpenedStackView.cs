/*
 * Pages through an opened stack's stickers. The center shows the window rightIndex..leftIndex over
 * an ID list sorted in descending order. A page switch shifts that window and snaps incoming
 * stickers to a side layouter. Outgoing stickers go to the opposite side list, and the shared
 * content then animates the change. When a sticker is moved away, later indices are renumbered and
 * one more sticker is pulled into view. The paging buttons are re-enabled after each layout
 * signal.
 */
using Controllers;
using Models;
using Peldevio.Collections;
using Peldevio.Mediation;
using Peldevio.UI;
using Scenes.Dashboard.Views.Base.Pools;
using Scenes.Dashboard.Views.Layouters;
using Services;
using UnityEngine;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.Stacks
{
	public sealed class OpenedStackMapping : ViewMapping
	{
		[Reference(ReferenceType.Required)] public Button PreviousButton;
		[Reference(ReferenceType.Required)] public Button NextButton;		
	}
	
	public class OpenedStackView : StackStateView
	{
		// Const
		private const float StickersPerScreenRatio = 4f;
		
		// Dependencies
		[Inject] public IStackController StackController { get; set; }
		[Inject] public IStickerRepository StickerRepo { get; set; }
		
		// Private fields
		private int stickersPerPage;
		private int leftIndex;
		private int rightIndex;
		private Stack stack;
		private LayoutablesContent content;
		private List<long> stickerIDs;
		private OpenedStackMapping ui;
		
		public void Init(Stack openedStack, LayoutablesContent layoutablesContent)
		{
			// Round(4 x width / height): on 1920x1080 this is round(7.11) = 7; on 1080x1920 it is
			// round(2.25) = 2.
			stickersPerPage = Mathf.RoundToInt(StickersPerScreenRatio * Screen.width / Screen.height);
			stack = openedStack;
			content = layoutablesContent;
			layoutablesContent.LayoutSignal.AddListener(() =>
			{
				// ui is read when the layout signal fires, after Init has assigned it.
				ui.PreviousButton.interactable = hasPreviousPage;
				ui.NextButton.interactable = hasNextPage;
			});
			
			ui = GetComponent<OpenedStackMapping>();
			
			// Clicks
			UIHelper.DetectClick(ui.PreviousButton, onPreviousButtonClick);
			UIHelper.DetectClick(ui.NextButton, onNextButtonClick);
			
			Hide(true);
		}

        public void StickerMoved(int movedStickerIndex)
        {
	        removeStickerFromIndex(movedStickerIndex);
        }

        protected override void OnShow()
        {
	        initCenterIndices();
	        // Counting down puts the center list in descending index order, with entry 0 holding
	        // leftIndex; page switches and removeStickerFromIndex rely on that order.
	        for (int index = leftIndex; index >= rightIndex; index--)
	        {
		        content.CenterLayoutables.Add(instantiateStickerInHolder(stickerIDs[index], index, content.OpenedHolder, true));
	        }
        }
        
        protected override void OnCleanup()
        {
	        // Only the side and center lists are released here; the stack list is left to the
	        // other views.
	        releaseAndClearAll(content.LeftLayoutables);
	        releaseAndClearAll(content.CenterLayoutables);
	        releaseAndClearAll(content.RightLayoutables);
	        content.StickerPool.ShrinkToMinimum();
        }

        private void initCenterIndices()
        {
	        stickerIDs = stack.AllStickerIds;
	        // Sorted in descending order, so the window starts where the smallest IDs are. With 10
	        // IDs and 7 per page it is 3..9; with 4 IDs it is 0..3.
	        stickerIDs.Sort((x, y) => y.CompareTo(x));
	        leftIndex = stickerIDs.Count - 1;
	        rightIndex = Mathf.Max(stickerIDs.Count - stickersPerPage, 0);
        }
        
        /// <summary>
        /// Shifts the window by offset, clamped to the list, keeping its width, and returns the
        /// actual signed shift. With window 3..9 of 10 and offset -7, rightIndex clamps to 0, the
        /// step is -3 and the window becomes 0..6; +7 then gives min(13, 9) = 9, a step of 3 and
        /// 3..9 again.
        /// </summary>
        private int moveCenterIndices(int offset)
        {
	        int offsetStep = 0;
	        if (offset > 0)
	        {
		        int lastLeftIndex = leftIndex;
		        leftIndex = Mathf.Min(leftIndex + offset, stickerIDs.Count - 1);
		        offsetStep = leftIndex - lastLeftIndex; // Offset may be limited by the list bounds
		        rightIndex += offsetStep;
	        }
	        else
	        {
		        int lastRightIndex = rightIndex;
		        rightIndex = Mathf.Max(rightIndex + offset, 0);
		        offsetStep = rightIndex - lastRightIndex; // Offset may be limited by the list bounds
		        leftIndex += offsetStep;
	        }

	        return offsetStep;
        }
        
		private bool hasPreviousPage => stickerIDs != null && leftIndex < stickerIDs.Count - 1;
		private bool hasNextPage => rightIndex > 0;

		private void onPreviousButtonClick()
		{
			switchToPreviousPage();
			content.LayoutAll();
		}

		private void onNextButtonClick()
		{
			switchToNextPage();
			content.LayoutAll();
		}

		private void switchToPreviousPage()
		{
			if (!hasPreviousPage) return;

			int step = moveCenterIndices(stickersPerPage);
			
			// release end edge sticker
			releaseAndClearAll(content.LeftLayoutables);
			
			// instantiate and layout new left outer sticker
			for (int index = step - 1; index >= 0; index--)
			{
				int stickerIndex = leftIndex - index;
				content.LeftLayoutables.Insert(0, instantiateStickerInHolder(
					stickerIDs[stickerIndex],
					stickerIndex, content.OpenedHolder, false));
			}
			content.LayoutLeftImmediate();

			// release clear the scene stickers
			releaseAndClearAll(content.RightLayoutables);
			
			// moving all center stickers to right central layouter
			int indexSplit = content.CenterLayoutables.Count - step;
			for (int i = 0; i < step; i++)
			{
				content.RightLayoutables.Add(content.CenterLayoutables[indexSplit + i]);
			}

			content.CenterLayoutables.RemoveRange(indexSplit, step);
			
			// inserting all left stickers to the center list
			content.CenterLayoutables.InsertRange(0, content.LeftLayoutables);
			
			// ditching the leftOuthers list
			content.LeftLayoutables.Clear();
		}
		
		private void switchToNextPage()
		{
			if (!hasNextPage) return;

			int step = Mathf.Abs(moveCenterIndices(-1 * stickersPerPage));
			
			// releasing stickers at the end of right outer
			releaseAndClearAll(content.RightLayoutables);
			
			// instantiate and layout new right outer sticker
			for (int index = step - 1; index >= 0; index--)
			{
				int stickerIndex = rightIndex + index;
				content.RightLayoutables.Add(instantiateStickerInHolder(
					stickerIDs[stickerIndex], stickerIndex, content.OpenedHolder, true));
			}
			content.LayoutRightImmediate();
			
			// release clear the scene stickers
			releaseAndClearAll(content.LeftLayoutables);
			
			// moving all center stickers to left central layouter
			for (int i = 0; i < step; i++)
			{
				content.LeftLayoutables.Add(content.CenterLayoutables[i]);
			}
			
			content.CenterLayoutables.RemoveRange(0, step);
			
			// inserting all right stickers to the center list
			content.CenterLayoutables.AddRange(content.RightLayoutables);

			// ditching the rightOuthers list
			content.RightLayoutables.Clear();
		}
		
		/// <summary>
		/// Example: window 3..9 of 10, remove index 5. The center entries for 9, 8, 7 and 6 become
		/// 8, 7, 6 and 5. The next page exists, so the window becomes 2..8, and index 2 is built at
		/// the right and appended.
		/// </summary>
		private void removeStickerFromIndex(int stickerIndexToRemove)
		{
			// Read before RemoveAt, because the removal lowers Count.
			bool leftIndexWasChanged = hasPreviousPage;
			// The center entry at offset holds index leftIndex - offset; those above the removed
			// index slide down by one.
			for (int offset = 0; leftIndex - offset > stickerIndexToRemove; offset++)
			{
				(content.CenterLayoutables[offset] as StickerView).Index--;
			}
			
			stickerIDs.RemoveAt(stickerIndexToRemove);

			// if switching to the prev page automatically increase right and leftIndex, hence leftIndex change
			if(hasNextPage)
			{
				moveCenterIndices(-1);
				
				releaseAndClearAll(content.RightLayoutables);

				content.RightLayoutables.Add(instantiateStickerInHolder(
					stickerIDs[rightIndex], rightIndex, content.OpenedHolder, true));
				content.LayoutRightImmediate();
				        
				// moving all center stickers to right centralOthers layouter
				content.CenterLayoutables.Add(content.RightLayoutables[0]);
				content.RightLayoutables.Clear();
			}
			else if (leftIndexWasChanged)
			{
				releaseAndClearAll(content.LeftLayoutables);

				content.LeftLayoutables.Add(instantiateStickerInHolder(
					stickerIDs[leftIndex], leftIndex, content.OpenedHolder, false));
				content.LayoutLeftImmediate();
				
				// inserting all left stickers to the center list
				content.CenterLayoutables.Insert(0, content.LeftLayoutables[0]);
				content.LeftLayoutables.Clear();
			}
			else
			{
				// There is no page on either side, so the window just shrinks by one.
				leftIndex--;
			}
		}
		
		/// <summary>
		/// Acquires a pooled view and parents it. First sibling draws it behind the holder's other
		/// children and last sibling draws it in front, since later UI siblings render on top.
		/// </summary>
		private StickerView instantiateStickerInHolder(long id, int index, Transform holder, bool firstSibling, bool showOverlay = true)
		{
			var sticker = StickerRepo.Get(id);
			var view = content.StickerPool.Acquire();
			view.transform.SetParent(holder);
			
			if (firstSibling)
				view.transform.SetAsFirstSibling();
			else
				view.transform.SetAsLastSibling();
				
			view.Init(sticker, index, content.DragParent, showOverlay);
			return view;
		}

        /// <summary>
        /// Returns every view to the pool and empties the list; an empty list returns at once.
        /// </summary>
        private void releaseAndClearAll(List<ILayoutable> oldStickersList)
        {
	        if (oldStickersList.IsEmpty) return;

	        oldStickersList.ForEach(oldStickersView => content.StickerPool.Release(oldStickersView as StickerView));
	        oldStickersList.Clear();
        }
	}
}
