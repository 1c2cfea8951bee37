using Models;
using Peldevio.Mediation;
using Peldevio.Signals;
using Peldevio.UI;
using Scenes.Dashboard.Views.Base.DragAndDrop;
using Scenes.Dashboard.Views.Base.Pools;
using Services;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.Stacks
{
	public sealed class ClosedStackMapping : ViewMapping
	{
		[Reference(ReferenceType.Required)] public Button OpenButton;
	}

	/// <summary>
	/// The other stack, shown as a pile of its last stickers: a sticker dropped on it joins the
	/// pile, and a tap opens it.
	/// </summary>
	public sealed class ClosedStackView : StackStateView, IDropZone, IDropHandler
	{
		// Dependencies
		[Inject] public IStickerRepository StickerRepo { get; set; }

		public readonly Signal<IStickerView> DropSignal = new Signal<IStickerView>();

		// Private fields
		private Stack stack;
		private LayoutablesContent content;

		public void Init(Signal openSignal, Stack closedStack, LayoutablesContent layoutablesContent)
		{
			stack = closedStack;
			content = layoutablesContent;
			UIHelper.DetectClick(GetComponent<ClosedStackMapping>().OpenButton, openSignal.Dispatch);

			Hide(true);
		}

		/// <summary>
		/// The sticker keeps this drop zone, so it stays on the pile instead of going back to its
		/// page.
		/// </summary>
		public void OnDrop(PointerEventData eventData)
		{
			var stickerView = eventData.pointerDrag.GetComponent<IStickerView>();
			stickerView.DropZone = this;
			stickerView.FadeOverlay();
			DropSignal.Dispatch(stickerView);
		}

		protected override void OnShow()
		{
			var stickerIDs = stack.AllStickerIds;
			for (int index = Mathf.Max(stickerIDs.Count - content.StackBottomSize, 0); index < stickerIDs.Count; index++)
			{
				var view = content.StickerPool.Acquire();
				view.transform.SetParent(content.ClosedHolder);
				view.transform.SetAsLastSibling();
				view.Init(StickerRepo.Get(stickerIDs[index]), index, content.DragParent, false);
				content.StackLayoutables.Add(view);
			}
		}

		protected override void OnCleanup()
		{
			content.StackLayoutables.ForEach(view => content.StickerPool.Release(view as StickerView));
			content.StackLayoutables.Clear();
		}
	}
}
