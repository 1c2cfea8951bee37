/*
 * A draggable sticker in move mode. Pointer down lifts it under the drag parent, scales it up and
 * turns it upright, and dragging eases it toward the pointer. Ending a drag with no drop zone
 * fires the action registered by its layouter. Pointer up tweens it back and, if no drop zone is
 * set, returns it to its former parent and sibling slot.
 */
using Scenes.Dashboard.Views.Base;
using Scenes.Dashboard.Views.Base.DragAndDrop;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using Controllers;
using Peldevio.Signals;
using UnityEngine.Assertions;

namespace Scenes.Dashboard.Views.Stacks
{
	public sealed class StickerView : SimpleStickerView, Base.DragAndDrop.IStickerView, IEndDragHandler, IDragHandler, IPointerUpHandler, IBeginDragHandler
	{
		// Dependencies
		[Inject] public IStackController StackController { get; set; }
		
		//Dragging
		private Transform originalParent;
		private Transform dragParent;
		private RectTransform canvasRect;
		private Signal playMyLayouter { get; set; }
		public IDropZone DropZone { private get; set; }
		public int Index { get; set; }

		// Private fields
        private Transform dragTweenTransform => simpleUi.DragTweenTransform;
        private CanvasGroup overlaysGroup => simpleUi.OverlaysGroup;

        private SimpleStickerMapping simpleUi;
		/// <summary>
		/// Saved on pointer down and restored when the sticker returns without a drop zone.
		/// </summary>
		private int siblingIndex;

		private bool selected { get; set; }
		private bool dragging { get; set; }

		// Const
		private const float SelectionScaleAmount = 1.5f;
		private const float SelectionTweenTime = 0.1f;
		private const float LerpToPointerSpeed = 20f;
		private const float VanishScale = 0.3f;
		private const float VanishTime = 0.3f;

		[PostConstruct]
		public void PostConstruct()
		{
			simpleUi = GetComponent<SimpleStickerMapping>();
		}

		public void Init(Models.Sticker sticker, int index, Transform dragParent, bool showOverlay = true)
		{
			Index = index;
			this.dragParent = dragParent;
			canvasRect = dragParent.GetComponent<RectTransform>();

			// The last argument is true when the album lacks this sticker.
			Fill(new DirectStickerInfo(sticker, Vector3.zero, !StackController.Info.Album.HasSticker(sticker.id)));
			originalParent = Transform.parent;
			Me.SetParent(originalParent);
			
			// Views come from a pool, so overlay alpha and DropZone are reset here in case an
			// earlier use faded or set them.
			overlaysGroup.alpha = 1;
			
			DropZone = null;
			
			if (showOverlay) ShowOverlay();
			else HideOverlay();
		}

		// Mouse over
		public override void OnPointerExit(PointerEventData eventData)
		{
		}

		// Dragging
		public override void OnPointerDown(PointerEventData eventData)
		{
			// graphics
			base.OnPointerDown(eventData);
			
			selected = true;
			dragTweenTransform.DOKill();
			overlaysGroup.transform.DOKill();

			// Swap moved sticker to the highest hierarchy, so it appears in front
			siblingIndex = Me.GetSiblingIndex();
			Me.SetParent(dragParent);

			SetInteractability(false);
			
			//To have a good orientation of the stickers and their buttons while dragging them. Computed from the layout position.
			Vector3 targetRotation = this.targetRotation();
			
			dragTweenTransform.DOScale(SelectionScaleAmount, SelectionTweenTime);
			dragTweenTransform.DORotate(targetRotation, SelectionTweenTime);
			// Counter rotate buttons
			overlaysGroup.transform.DOLocalRotate(-targetRotation, SelectionTweenTime);
		}

		public void OnBeginDrag(PointerEventData eventData)
		{
			ShowLabel(false);
		}

		public void OnDrag(PointerEventData eventData)
		{
			dragging = true;
			// The lerp factor is deltaTime x 20; at 60 fps that is 1/3 of the remaining distance
			// each frame.
			if (RectTransformUtility.ScreenPointToWorldPointInRectangle(canvasRect, eventData.position,eventData.pressEventCamera, out var p))
				Me.position = Vector3.Lerp(Me.position, p, Time.deltaTime * LerpToPointerSpeed);
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			if (DropZone == null && playMyLayouter != null) playMyLayouter.Dispatch();
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			// graphics
			base.OnPointerUp(eventData);
			
			// A tap resets quickly and re-enables interaction; after a drag, interaction stays off
			// until a layout such as layoutCenter turns it back on.
			if (!dragging)
			{
				resetRotation(SelectionTweenTime);
				SetInteractability(true);
			}
			else
			{
				resetRotation(LayoutTime);
			}

			ShowLabel(false);
			dragging = false;
			selected = false;
		}

		public void AddPlayMyLayouterAction(System.Action playMyLayouter)
		{
			// A new signal is made on each call, so only the latest action is kept.
			this.playMyLayouter = new Signal();
			this.playMyLayouter.AddListener(playMyLayouter);
		}
		
		// remove
		public void Vanish(Vector3 position)
		{
			// Running tweens are killed so the shrink to 0.3 scale, the move and the fade take
			// over for 0.3 s.
			Me.DOKill();
			simpleUi.Group.DOKill();
			
			Me.DOScale(VanishScale, VanishTime);
			Me.DOMove(position, VanishTime);
			simpleUi.Group.DOFade(0, VanishTime);
		}
		
		public void FadeOverlay()
		{
			overlaysGroup.DOKill();
			overlaysGroup.DOFade(0, VanishTime);
		}

		// Helpers
		private void resetRotation(float tweenDuration)
		{
			dragTweenTransform.DOKill();
			overlaysGroup.transform.DOKill();
            
			dragTweenTransform.DOScale(Vector3.one, tweenDuration);
			overlaysGroup.transform.DOLocalRotate(Vector3.zero, tweenDuration);

			// Needed to back to original sibling order, so it's again behind top objects
			dragTweenTransform.DORotate(Vector3.zero, tweenDuration).OnComplete(() => {
				// DropZone is read when the tween completes; if it is set by then, the sticker
				// keeps its current parent.
				returnToOriginalParentAndSetSibling(DropZone);
			});
		}

		private void returnToOriginalParent()
		{
			// When we start setting siblings to left/right stickers, have to remove it here or remove recomputation of siblings
			Me.SetParent(originalParent);
		}
		
        private void returnToOriginalParentAndSetSibling(IDropZone dropZone)
        {
            if (dropZone != null) return;
            returnToOriginalParent();
            Me.SetSiblingIndex(siblingIndex);
            DropZone = null;
        }

        private Vector3 targetRotation()
        {
	        // Below 45 degrees the layout tilt is simply cancelled, so a sticker laid out at z =
	        // 10 turns by -10 and ends upright; steeper tilts add InducedRotation.
	        float posRotationZ = Mathf.Abs(LayoutRotation.z);
	        if (posRotationZ < 45) return -LayoutRotation;
	        return InducedRotation - LayoutRotation;
        }
	}
}
