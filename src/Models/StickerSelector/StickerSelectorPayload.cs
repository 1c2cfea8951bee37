/*
 * Carries what a sticker picker needs: the stickers to show, the subsets to highlight or allow
 * selecting, a callback for the chosen sticker, optional info text and a flag marking the swap
 * stack as the source.
 */
using Peldevio.Collections;
using System;

namespace Models.StickerSelector {

	public class StickerSelectorPayload
	{
		public StickerSelectorPayload (System.Action<Sticker> callback, List<Sticker> stickers, List<Sticker> highlightedStickers, List<Sticker> selectableStickers, string infoText = null, bool isFromSwap = false) {
			this.Callback = callback;
			this.Stickers = stickers;
			this.HighlightedStickers = highlightedStickers;
			this.SelectableStickers = selectableStickers;
			this.IsFromSwap = isFromSwap;
			// Null and empty text are both stored as string.Empty, so InfoText is never null.
			this.InfoText = string.IsNullOrEmpty(infoText) ? string.Empty : infoText;
		}

		public List<Sticker> Stickers { get; private set; }
		public List<Sticker> HighlightedStickers { get; private set; }
		public List<Sticker> SelectableStickers { get; private set; }
		public Action<Sticker> Callback { get; private set; }
		public bool IsFromSwap { get; private set; }
		public string InfoText { get; private set; }

		/// <summary>
		/// Sticker has no Equals override of its own, so pass the same instances used in Stickers
		/// when building these subsets.
		/// </summary>
		public bool IsHighlighted (Sticker sticker) {
			return this.HighlightedStickers.Contains(sticker);
		}

		public bool IsSelectable (Sticker sticker) {
			return this.SelectableStickers.Contains (sticker);
		}
	}
}
