/*
 * Shows a preview of one sticker stack. On the first update it builds a fixed pool of
 * non-interactive sticker views under the layouter's transform. On every update it hides the whole
 * pool, fills and shows one view per given sticker, and animates them into place with the stack
 * layouter after a short delay. Init must run before UpdateStickersView, because it fetches the
 * mapping and creates the layouter that the update uses.
 */
using Behaviours;
using DG.Tweening;
using Peldevio.Collections;
using Peldevio.Mediation;
using Peldevio.Queues;
using Peldevio.Sections;
using Peldevio.UI;
using Scenes.Dashboard.Views.Base;
using Scenes.Dashboard.Views.Layouters;
using UnityEngine;
using UnityEngine.UI;
using Utils;
using Utils.Models;

namespace Scenes.Dashboard.Views.Main.Stacks
{
	public sealed class StickerOnStackMapping : ViewMapping
	{
		[Reference(ReferenceType.Required)] public CanvasGroup CanvasGroup;
		[Reference(ReferenceType.Required)] public UnityUIStickerImage Image;
	}

	public abstract class StackView : SubSectionView
	{
		private StackMapping ui;
		private ILayouter stackLayouter;

		// Stickers
		private List<ILayoutable> layoutableStickers;
		private const float LayoutTimeout = 0.45F;
		private const float ScaleInAmount = 0.07F;

		public override void Init()
		{
			ui = GetComponent<StackMapping>();
			stackLayouter = new StackLayouter(ui.StackLayouter);
		}
		
		public void UpdateStickersView(Models.Sticker[] lastStickers, int stackSize, int stackStickersCount)
		{
			// The pool is built only once, so the first call's stackStickersCount fixes its size
			// and later counts are ignored.
			if (layoutableStickers == null)
				layoutableStickers = createLayoutableStickers(stackStickersCount);

			configureLayoutableStickers(lastStickers);
			layoutStack();

			// Shows the full stack size, which can exceed the number of stickers drawn.
			ui.StickerAmount.text = stackSize.ToString();
			// The empty marker depends on the stickers passed in, not on stackSize.
			ui.NoStickersMarker.SetActive(lastStickers.Length == 0);
		}

		private List<ILayoutable> createLayoutableStickers(int total)
		{
			var result = new List<ILayoutable>();
			for (int i = 0, l = total; i < l; i++)
			{
				var instance = ViewHelper.AddChild(ui.StackLayouter.transform, ui.StickerPrefab);
				var sticker = instance.AddComponent<SimpleStickerView>();
				sticker.InitFromFactory();
				sticker.SetInteractability(false);
				result.Add(sticker);
			}
			return result;
		}

		private void configureLayoutableStickers(Models.Sticker[] lastStickers)
		{
			layoutableStickers.ForEach(l => l.Me.gameObject.SetActive(false));

			// lastStickers.Length must not exceed the pool size, or the list indexer throws.
			for (int i = 0, l = lastStickers.Length; i < l; i++)
			{
				var currentSticker = layoutableStickers[i] as SimpleStickerView;
				if (currentSticker == null) continue;
				
				currentSticker.Fill(new DirectStickerInfo(lastStickers[i], ui.StackLayouter.transform.position, false, null));
				currentSticker.Me.SetSiblingIndex(i);
				// Stickers sit slightly larger than the layouter scale; a Scale of 1.0 gives 1.07.
				var stickerScale = ui.StackLayouter.Scale + ScaleInAmount;
				currentSticker.Me.localScale = new Vector3(stickerScale, stickerScale, stickerScale);
				currentSticker.RotationRect.eulerAngles = Vector3.zero;
				currentSticker.gameObject.SetActive(true);
			}
		}

		private void layoutStack()
		{
			stackLayouter.ResetRotations();

			var run = stackLayouter.BuildRun(layoutableStickers, Ease.OutCubic, false);
			// Waits LayoutTimeout (0.45 s) before the layout run's queue plays.
			Q.Script(Q.Timeout(LayoutTimeout),
				run.BuildQueue()
			).Play();
		}
	}
}
