/*
 * One transaction lists sticker ids to remove from and add to a named stack, and
 * StickerTransactions is a plain list of them.
 */
using Peldevio.Collections;

namespace Models {

	public sealed class StickerTransaction
	{
		public string stack { get; set; }
		public List<long> remove { get; set; }
		public List<long> add { get; set; }
	}

	public sealed class StickerTransactions : List<StickerTransaction>
	{ }

}
